/*
 * Writes timestamped, thread-tagged trace lines to one log file per day and deletes old log files.
 * The static constructor resolves the log and work directories once, before any member is used.
 * Each Trace call is filtered against the shared TraceLevel and then handed to AppendToLog.
 * AppendToLog serialises writers on one lock and retries failed writes. DeleteOldFiles is separate
 * cleanup: it prunes .log and .rtf files by age, walking down through subfolders.
 */
using DortaRex.GalsaNex.Core;
using System;
using System.IO;
using System.Threading;

namespace GalsaNex.Pharmacy.DataInterface
{
    public class ActivityLog
    {
        /// <summary>
        /// Set once by the static constructor and never changed afterwards.
        /// </summary>
        private static string _logDir;
        private static string _workDir;
        private static int _traceLevel;
        private static object _logThreadLock;
        
        static ActivityLog()
        {
            // The lock object is created before anything else, so AppendToLog always has a lock to
            // take.
            _logThreadLock = new object();

            _logDir = AppConfig.LogDirectory;
            // With no configured directory, logs go to an ImportLog folder under the application
            // directory.
            if (_logDir == null)
                _logDir = Path.Combine(AppConfig.ApplicationDirectory, "ImportLog");

            if (!Directory.Exists(_logDir))
            {
                try
                {
                    // A failed create is ignored; later Trace calls then fail inside their own
                    // catch, and nothing is logged.
                    Directory.CreateDirectory(_logDir);
                }
                catch (Exception) { }
            }

            if (!String.IsNullOrEmpty(AppConfig.ApplicationDirectory))
            {
                // When the application directory is null or empty, WorkDirectory stays null.
                _workDir = Path.Combine(AppConfig.ApplicationDirectory, "Work");
            }
        }

        #region Trace levels

        // The level names the callers pass to Trace. A message is written when its level is at or
        // below TraceLevel: 0 always, then 1 basic, 2 detail, 3 verbose and 4 diagnostic output.
        public const int TraceAll = 0;
        /// <summary>
        /// NoLimit, Disabled and Error are all 0, so any of them passed to Trace is written at
        /// every trace level of zero or higher.
        /// </summary>
        public static class LogLevel { public const int NoLimit = 0, Disabled = 0, Error = 0, Basic = 1, DetailedInfo = 2, Verbose = 3; }
        public static class LogLevelEnum { public const int Error = 0; }
        public static class TracingLevel { public const int ERROR = 0, WORK = 1, WORK_DETAIL = 2; }
        public static class DetailLevels { public const int Verbose = 3, DiagnosticVerbose = 4; }

        /// <summary>
        /// Takes a System.Diagnostics level: Error is always written, Warning, Info and Verbose
        /// from trace level 1, 2 and 3.
        /// </summary>
        public static void Trace(System.Diagnostics.TraceLevel level, string msg)
        {
            // Off maps to -1, which is clamped to 0, so Off is logged just like Error.
            Trace(Math.Max(0, (int)level - 1), msg);
        }

        #endregion

        public static int TraceLevel
        {
            get { return _traceLevel; }
            // The change is logged at level 0, so it is recorded whenever the new level is zero or
            // higher.
            set { _traceLevel = value; Trace(0, "Trace Level set to " + _traceLevel.ToString()); }
        }

        public static string LogDirectory
        {
            get { return _logDir; }
        }

        public static string WorkDirectory
        {
            get { return _workDir; }
        }

        public static void Trace(int level, string msg)
        {
            try
            {
                // A negative level is written at any non-negative trace level.
                if (level <= TraceLevel)
                {
                    // The file name comes from the current date, so a new file starts each day.
                    string logFileName = Path.Combine(LogDirectory, "ActivityLog_" +
                        DateTime.Now.ToString("yyyyMMdd") + ".log");

                    Thread currThread = Thread.CurrentThread;
                    // Unnamed threads are identified by their managed thread id.
                    string threadName = currThread.Name ?? currThread.ManagedThreadId.ToString();

                    string senderInfo = threadName.PadLeft(10);

                    string logMessage = DateTime.Now.ToString("[HH:mm:ss][") +
                        senderInfo + "]  " +
                        msg.PadLeft(msg.Length + (level * 4));

                    // Any failure here, including a null msg, is swallowed, so the caller never
                    // sees a logging error.
                    AppendToLog(logFileName, logMessage, 2);
                }
            }
            catch { }
        }


        internal static void AppendToLog(string fileName, string logMessage, int retryCount)
        {
            // With retryCount 2 there are at most three attempts, and it returns on the first
            // success.
            for (int n = 0; n <= retryCount; ++n)
            {
                try
                {
                    // The lock serialises writers within this process only; other processes can
                    // still collide, which the retry covers.
                    lock (_logThreadLock)
                    {
                        File.AppendAllText(fileName, logMessage + "\r\n");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Try again after a wait
                    Console.WriteLine("Error AppendToLog: " + ex.Message);
                    // The sleep runs after the lock has been released; if every attempt fails, the
                    // message is silently dropped.
                    Thread.Sleep(250);
                }
            }
        }

        public static void DeleteOldFiles(int maxAgeDays)
        {
            DirectoryInfo logDir = new DirectoryInfo(LogDirectory);
            if (logDir.Exists)
            {
                DeleteFiles(logDir, maxAgeDays, "*.log");
                DeleteFiles(logDir, maxAgeDays, "*.rtf");
            }
            else
            {
                Console.WriteLine("Directory {0} not found.", logDir);
            }
        }

        private static void DeleteFiles(DirectoryInfo dir, int maxAgeDays, string fileFilter)
        {
            foreach (FileInfo file in dir.GetFiles(fileFilter))
            {
                // The file is deleted once it is older than maxAgeDays; with 30, a file last
                // written 31 days ago goes.
                if (file.LastWriteTime.AddDays(maxAgeDays) < DateTime.Now)
                {
                    Console.WriteLine("Deleting File {0} : {1} days old.", file.FullName, (int)(DateTime.Now.Subtract(file.LastWriteTime).TotalDays));
                    try
                    {
                        // A file that cannot be deleted is reported and skipped, and the scan
                        // carries on.
                        file.Delete();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("    Error:{0} - {1}", ex.GetType().Name, ex.Message);
                    }
                }
            }

            foreach (DirectoryInfo subDir in dir.GetDirectories())
            {
                // GetFiles only searches one directory, so this recursion applies the same filter
                // to every subfolder.
                DeleteFiles(subDir, maxAgeDays, fileFilter);
            }
        }
    }
}
