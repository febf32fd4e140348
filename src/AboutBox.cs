/*
 * A fixed dialog that shows the program's name, version, copyright and description. All four are
 * read from the assembly's attributes, so they always match the build. The OK button is both the
 * AcceptButton and a DialogResult button, so it or Enter closes the dialog.
 */
using System.Reflection;
using System.Windows.Forms;

namespace AViD
{
    /// <summary>
    /// Class that shows the about box of the program.
    /// </summary>
    public partial class AboutBox : Form
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of the form, filled from the assembly's attributes.
        /// </summary>
        public AboutBox()
        {
            InitializeComponent();

            Assembly assembly = Assembly.GetExecutingAssembly();
            this.Text = "About " + assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title;
            lblProductName.Text = assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
            lblVersion.Text = "Version " + assembly.GetName().Version;
            lblCopyright.Text = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright;
            lblDescription.Text = assembly.GetCustomAttribute<AssemblyDescriptionAttribute>().Description;
        }

        #endregion
    }
}
