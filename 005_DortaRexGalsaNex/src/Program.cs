using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Themes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("GalsaNex.Tests")]
// The program's GUID: the dashboards of 006 (BaseDashboardControl.Organization) read it from the entry assembly and show
// the current facility's data for this one.
[assembly: System.Runtime.InteropServices.Guid("fc1f363a-b07d-4ef0-be98-93f823678b6a")]

namespace DortaRex.GalsaNex
{
    static class Program
    {
        /// <summary>
        /// The program's start: the configuration (App.config, read through Core's AppConfig), one
        /// running copy when the user's preference asks for it, the splash (not when the program
        /// restarts itself after a logout, with "nosplash"), then the main window, whose Load signs
        /// the user in.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Attached before any form exists, so failures during startup are reported too.
            Application.ThreadException += (s, e) => DisplayUnhandledException(e.Exception);
            AppDomain.CurrentDomain.UnhandledException += (s, e) => DisplayUnhandledException(e.ExceptionObject as Exception);

            if (AppUserPreferences.SingleProgramInstance && IsAlreadyRunning())
            {
                MessageBox.Show("GalsaNex is already running on this computer.", "GalsaNex", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            SplashFrm splash = null;
            if (!args.Contains("nosplash", StringComparer.OrdinalIgnoreCase))
            {
                splash = new SplashFrm();
                splash.Show();
                Application.DoEvents();
            }

            GalsaNex_Theme.UseAsDefault();

            var mainForm = new MainForm(args);
            splash?.Close();
            Application.Run(mainForm);
        }

        private static bool IsAlreadyRunning()
        {
            var current = Process.GetCurrentProcess();
            return Process.GetProcessesByName(current.ProcessName).Any(p => p.Id != current.Id);
        }

        private static void DisplayUnhandledException(Exception ex)
        {
            try
            {
                Trace.WriteLine("Unhandled exception: " + ex);
                ExceptionDialog.DisplayException(ex, null);
            }
            catch (Exception)
            {
                // The exception dialog itself failed: a plain message box still reports the error.
                MessageBox.Show(ex?.ToString() ?? "Unknown error.", "GalsaNex Application Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
