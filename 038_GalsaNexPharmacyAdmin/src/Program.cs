/*
 * Starts the WinForms admin application. It sets up visual styles, installs global handlers for
 * unhandled exceptions and applies the theme. It then forces TLS 1.2 and runs AdminForm as the
 * main window. Any exception that escapes, whether on the UI thread or elsewhere, ends in an error
 * dialog, with a plain message box as fallback.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.ServiceProcess;
using DortaRex.GalsaNex.Core;
using System.Threading;
using DortaRex.GalsaNex.Controls.Forms;
using System.Diagnostics;
using DortaRex.GalsaNex.Controls.Themes;
using DortaRex.GalsaNex.Controls.Simple;
using System.Net;

namespace GalsaNexPharmacyAdmin
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, which is why it comes ahead of the theme
            // and the form.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.VisualStyleState = VisualStyleState.ClientAreaEnabled;

            // ThreadException catches exceptions raised in the message loop; the AppDomain handler
            // covers the rest, such as a failure while AdminForm is built before Run starts.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            AppConfig.OfflineEnabled = false;

            GalsaNex_Theme.UseAsDefault();

            SetTlsSettings();

            Application.Run(new AdminForm());
        }

        private static void SetTlsSettings()
        {
            try
            {
                // This replaces the whole protocol set with TLS 1.2 alone, process-wide, before
                // the form opens any connection.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12; //TLS 1.2
            }
            catch (Exception e)
            {
                // A failure is only traced and swallowed, and even a tracing failure is ignored,
                // so startup goes on with the default protocols.
                try
                {
                    Trace.WriteLine("TLS Error: " + e.Message);
                }
                catch { }
            }
        }

        #region Exception Handlers

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed object and need not be an Exception, so anything else is
            // shown as text.
            if (e.ExceptionObject != null && e.ExceptionObject is Exception)
            {
                DisplayUnhandledException((Exception)e.ExceptionObject);
            }
            else //Should never Get here but here in case.
            {
                MessageBox.Show(e.ExceptionObject == null ? "Unknown Exception has ocurred." : e.ExceptionObject.ToString(),
                    "GalsaNex Application Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            DisplayUnhandledException(e.Exception);
        }

        private static void DisplayUnhandledException(Exception ex)
        {
            try
            {
                Console.WriteLine("Thread Exception: " + ex.ToString());
                // If the custom dialog itself throws, the plain message box below still shows the
                // original exception.
                ExceptionDialog.DisplayException(ex, null);
            }
            catch (Exception)
            {
                MessageBox.Show(ex.ToString(), "GalsaNex Application Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
