using System;
using GalsaNex.Pharmacy.DataInterface;
using System.ServiceProcess;
using JalleZa.Forms;
using System.IO;
using System.Net;
using System.Diagnostics;
using DortaRex.GalsaNex.Objects.Commands;

namespace JalleZa
{
    /// <summary>
    /// This is the entry point. It runs either the interactive admin window or the Windows service.
    /// </summary>
    static class Program
    {
        //store command-line args globally
        internal static string[] _commandLineArgs;

        /// <summary>
        /// The main entry point for the application.
        /// 
        /// pass in command line argument:
        ///   -dev for development
        ///   -live for production....
        /// </summary>
        static void Main(string[] args)
        {
            // With no arguments the admin window opens with UI exception handlers. With arguments
            // the process runs as the service and keeps the arguments so OnStart can read the
            // environment from them.
            try
            {
                //no args, so run interactively
                if (args.Length == 0)
                {
                    // Add the event handler for handling UI thread exceptions to the event.
                    AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                    System.Windows.Forms.Application.ThreadException += Application_ThreadException;

                    //set TLS settings
                    SetTlsSettings();

                    System.Windows.Forms.Application.Run(new MultServiceAdmin());
                }
                else
                {
                    //must run as service
                    _commandLineArgs = args;

                    //set TLS settings
                    SetTlsSettings();

                    RunProgram();
                }
            }
            catch (Exception exm)
            {
                // This is the last-resort record when even startup fails. The file is appended,
                // never overwritten.
                using (var sw = new StreamWriter(@"C:\error.log", true))
                {
                    sw.WriteLine(exm.ToString());
                }
            }
        }

        private static void SetTlsSettings()
        {
            try
            {
                // Outgoing connections made through ServicePointManager use TLS 1.2. A failure is
                // only traced, and startup continues.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            }
            catch (Exception exTls)
            {
                try
                {
                    System.Diagnostics.Trace.WriteLine("TLS Error: " + exTls.Message);
                }
                catch { }
            }
        }

        private static void RunProgram()
        {
            // A service has no UI thread, so only the domain-wide handler is needed here.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            ServiceBase.Run(new ServiceBase[] { new InterfaceService() });
        }

        /// <summary>
        /// Unhandled exceptions go to the activity log and then the database. A failed database
        /// write is ignored so this handler never throws.
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if ((e.ExceptionObject != null) && (e.ExceptionObject is Exception))
            {
                try
                {
                    var ex = (Exception)e.ExceptionObject;

                    //log activity
                    ActivityLog.Trace(TraceLevel.Error, "Unhandled Exception: " + ex.ToString());

                    //log error to database
                    ExceptionLoggingCommand.LogException(ex, System.Threading.Thread.CurrentThread);
                }
                catch
                {
                    //do nothing, just means writing to the database is not possible....
                }
            }
        }

        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            if (e.Exception != null && e.Exception != null)
            {
                try
                {
                    var ex = e.Exception;

                    //log activity
                    ActivityLog.Trace(TraceLevel.Error, "Unhandled Exception: " + ex.ToString());

                    //log error to database
                    ExceptionLoggingCommand.LogException(ex, System.Threading.Thread.CurrentThread);
                }
                catch
                {
                    //do nothing, just means writing to the database is not possible....
                }
            }
        }
    }
}
