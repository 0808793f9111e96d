using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Themes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("GalsaNex.Tests")]

namespace DortaRex.GalsaNex
{
    static class Program
    {
        /// <summary>
        /// The program's start: the configuration (App.config, read through Core's AppConfig), one
        /// running copy when the user's preference asks for it, the splash (not when the program
        /// restarts itself after a logout, with "nosplash"), a SQLite database given its schema on
        /// first use, then the main window, whose Load signs the user in.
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
            CreateDatabaseSchema();

            var mainForm = new MainForm(args);
            splash?.Close();
            Application.Run(mainForm);
        }

        private static bool IsAlreadyRunning()
        {
            var current = Process.GetCurrentProcess();
            return Process.GetProcessesByName(current.ProcessName).Any(p => p.Id != current.Id);
        }

        /// <summary>
        /// A SQLite database without tables (the file SQLite creates at the first connection) gets
        /// the schema that ships beside the program, Database/GalsaNex.sql.
        /// </summary>
        internal static void CreateDatabaseSchema()
        {
            if (AppConfig.GetConfigValue("NHibernate", "hibernate.dialect", "").IndexOf("SQLite", StringComparison.OrdinalIgnoreCase) < 0)
                return;

            using (IDbConnection conn = DBMgr.GetDBConnection())
            using (IDbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table'";
                if (Convert.ToInt32(cmd.ExecuteScalar()) > 0)
                    return;
                cmd.CommandText = File.ReadAllText(Path.Combine(AppConfig.ApplicationDirectory, "Database", "GalsaNex.sql"));
                cmd.ExecuteNonQuery();
            }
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
