/*
 * Entry point. It creates the main AViD form, initialises graphics and then either runs a manual
 * render loop or runs a DirectX test. Any exception that escapes is shown in an
 * UnhandledExceptionForm.
 */
using System;
using System.Windows.Forms;

namespace AViD
{
    /// <summary>
    /// Main entry point of the program
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        /// Requiring a single-thread apartment is the only way for 
        /// multi-threaded DirectX applications to avoid crashing on exit!
        [STAThread]
        public static void Main(string[] args)
        {
            bool blnTest = false;
            string strFile = null;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Only a single argument equal to "-Test" selects test mode. For "-Test extra", there
            // are two arguments, so "-Test" is taken as a file to open.
            if (args.Length == 1 && args[0] == "-Test") { blnTest = true; } else if (args.Length > 0) { strFile = args[0]; }

            try
            {
                using (AViD avid = new AViD())
                {
                    avid.InitializeGraphics();

                    if (!blnTest)
                    {
                        avid.Show();

                        if (!string.IsNullOrEmpty(strFile)) { avid.Open(strFile); }

                        // The loop renders, pumps window messages and sleeps 10 ms, and it ends
                        // when closing the shown form disposes it.
                        while (!avid.IsDisposed)
                        {
                            avid.Render();
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(10);
                        }
                    }
                    else { avid.TestDirectX(); }
                }
            }
            catch (Exception err)
            {
                using (UnhandledExceptionForm form = new UnhandledExceptionForm(err))
                {
                    form.ShowDialog();
                }
            }
        }
    }
}
