/*
 * Shows an exception report in a read-only text box, with Close and copy-to-clipboard actions. The
 * Exception constructor builds the report text and passes it to the string constructor. That
 * constructor creates the controls and fills the box. The report holds the exception, the saved
 * graphics settings and an XML dump of device information. After that, configuration and
 * type-initialization failures bring up a prompt that can open a download page in the browser.
 */
using System;
using System.Configuration;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using AViD.Properties;

namespace AViD
{
    public partial class UnhandledExceptionForm : Form
    {
        public const string DIRECT_X_UPDATE_URL = "http://www.microsoft.com/downloads/details.aspx?familyid=2da43d38-db71-4c1b-bc6a-9b6652cd92a3";

        /// <summary>
        /// The chained string constructor runs first, so the form and its text exist before the
        /// Yes/No prompt appears. The prompt defaults to No.
        /// </summary>
        public UnhandledExceptionForm( Exception ex )
            : this( _ExtractInfoFromException( ex ) )
        {
            // Only the direct inner exception is checked; a type-initialization failure nested
            // more deeply does not trigger the prompt.
            if ( ex is ConfigurationException || ex is TypeInitializationException
                || ( ex.InnerException != null && ex.InnerException is TypeInitializationException ) )
            {
                if ( MessageBox.Show( this, "Do you want to open a browser to download missing components?",
                    "Missing Necessary DirectX Components", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2 )
                    == System.Windows.Forms.DialogResult.Yes )
                {
                    Process.Start( DIRECT_X_UPDATE_URL );
                }
            }
        }
        
        public UnhandledExceptionForm( string strInfo )
        {
            // This call must come first, because txtInfo is null until the designer code creates
            // it.
            this.InitializeComponent();
            this.txtInfo.Text = strInfo;
        }

        /// <summary>
        /// Settings are read outside the try block, so a failure there propagates to the caller.
        /// Only the device-information section falls back to a placeholder.
        /// </summary>
        private static string _ExtractInfoFromException( Exception e )
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat( "---------------- Exception ----------------{0}{0}", Environment.NewLine );
            // Bare line feeds become the platform newline so the multiline box breaks lines.
            sb.AppendFormat( "{1}{0}{0}", Environment.NewLine, e.ToString().Replace( "\n", Environment.NewLine ) );
            sb.AppendFormat( "------------- Current Settings ------------{0}{0}", Environment.NewLine );
            sb.AppendFormat( "BackBufferFormat: {1}{0}DepthStencilFormat: {2}{0}DeviceType: {3}{0}MultiSample: {4}{0}PresentationInterval: {5}{0}VertexProcessingFlag: {6}{0}{0}",
                Environment.NewLine,
                Settings.Default.BackBufferFormat.ToString(),
                Settings.Default.DepthStencilFormat.ToString(),
                Settings.Default.DeviceType.ToString(),
                Settings.Default.MultiSample.ToString(),
                Settings.Default.PresentationInterval.ToString(),
                Settings.Default.VertexProcessingFlag.ToString() );
            sb.AppendFormat( "-------- Available Device Settings --------{0}{0}", Environment.NewLine );
            try
            {
                DeviceInfo di = DeviceInfo.GetDeviceInfo( true );
                // The writer wraps sb, so the XML is appended straight into the report. Disposing
                // the writer leaves sb usable.
                using ( StringWriter sw = new StringWriter( sb ) )
                    di.WriteXml( sw );
                sb.AppendLine();
                sb.AppendLine();
            }
            catch ( System.Exception )
            {
                // If WriteXml fails partway, the partial XML stays and the placeholder follows it.
                sb.AppendFormat( "<<Unable to obtain device settings>>{0}{0}", Environment.NewLine );
            }

            return sb.ToString();
        }

        private void UnhandledExceptionForm_Shown( object sender, EventArgs e )
        {
            // Leaves no text highlighted and gives Close the keyboard focus.
            this.txtInfo.DeselectAll();
            this.btnClose.Focus();
        }

        private void lnkCopyToClipboard_Click( object sender, EventArgs e )
        {
            Clipboard.SetText( this.txtInfo.Text, TextDataFormat.Text );
        }

        private void btnClose_Click( object sender, EventArgs e )
        {
            this.Close();
        }
    }
}
