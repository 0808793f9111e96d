/*
 * Watches a configured folder for HL7 message files, passes each ready file's text to the
 * inherited HL7 handler, and writes the reply beside it as a ".results" file. A five-second timer
 * drives each pass: it processes files whose results file is missing or older and that have been
 * unchanged for DelaySeconds. At most every five minutes the pass also deletes message and results
 * files older than ArchiveHours. The timer is stopped while a pass runs and restarted only if it
 * is still current, checked under a lock shared with StopMonitor.
 */
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Providers;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Schema;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Standard
{
    public class HL7FileMonitorDataProvider : GalsaNexHL7DataProvider
    {
        public HL7FileMonitorDataProvider()
            : base()
        {
        }

        public string MonitorFolder
        {
            get { return Config.GetValue("MonitorFolder", ""); }
            set { Config.SetValue("MonitorFolder", value); }
        }

        public int DelaySeconds
        {
            // The stored string is parsed on every read, so a non-numeric setting makes int.Parse
            // throw here and in ArchiveHours.
            get { return int.Parse(Config.GetValue("DelaySeconds", "30")); }
            set { Config.SetValue("DelaySeconds", value.ToString()); }
        }

        public int ArchiveHours
        {
            get { return int.Parse(Config.GetValue("ArchiveHours", "24")); }
            set { Config.SetValue("ArchiveHours", value.ToString()); }
        }

        public string FileExtension
        {
            get { return Config.GetValue("FileExtension", "HL7"); }
            set { Config.SetValue("FileExtension", value); }
        }

        public override void Reset()
        {
            
        }

        /// <summary>
        /// Active simply means a timer exists: StartMonitor creates it and StopMonitor sets it back
        /// to null.
        /// </summary>
        public override bool IsMonitorActive => (_fileScanTimer != null);
        System.Timers.Timer _fileScanTimer;
        private readonly object _timerLock = new object();
        /// <summary>
        /// Starts at construction time, so the first archive pass comes on the first tick more than
        /// five minutes later.
        /// </summary>
        DateTime _lastArchiveTime = DateTime.Now;

        public override void StartMonitor()
        {
            // Repeated calls reuse the existing timer and only re-enable it, so the Elapsed
            // handler is never attached twice.
            if (_fileScanTimer == null)
            {
                _fileScanTimer = new System.Timers.Timer(5000);
                _fileScanTimer.Elapsed += _fileScanTimer_Elapsed;
            }
            _fileScanTimer.Enabled = true;
        }

        private void _fileScanTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            var timer = (System.Timers.Timer)sender;
            try
            {
                // Stops the timer during the scan so a slow pass cannot overlap the next tick. The
                // finally block restarts it unless StopMonitor has released this timer.
                timer.Stop();
                var files = System.IO.Directory.GetFiles(MonitorFolder, "*." + FileExtension);
                // Taken by name, as Windows lists a folder, so messages are imported in the order they were named
                // (Mono lists a Linux folder in its own hash order).
                Array.Sort(files, StringComparer.OrdinalIgnoreCase);
                foreach (var f in files)
                {
                    if (CanProcessFile(f))
                    {
                        ProcessCommandFile(f);
                    }
                }
                if (_lastArchiveTime.AddMinutes(5) < DateTime.Now)
                {
                    ArchiveFiles();
                }
                
            }
            finally
            {
                lock (_timerLock)
                {
                    // A timer that StopMonitor disposed during this pass is no longer the field's
                    // value, so it is not restarted.
                    if (_fileScanTimer == timer)
                    {
                        timer.Start();
                    }
                }
            }
            
        }

        private void ProcessCommandFile(string fileName)
        {
            string reply = null;
            string fileContents = null;
            try
            {
                FileInfo info = new FileInfo(fileName);
                Trace(0, "Processing File '" + info.Name + "'...");
                fileContents = System.IO.File.ReadAllText(fileName);
                reply = HandleRawHL7Message(fileContents);
                Trace(1, "Done Processing File");
               
            }
            catch (Exception ex)
            {
                // A reply is still built when reading or handling fails, marked unsuccessful and
                // carrying the exception's type, message and stack trace; fileContents is null if
                // the read itself failed.
                reply = GetReplyMsg(fileContents, false, new BaseHL7EventProvider.ErrorInfo() { Name = ex.GetType().Name, Details = ex.StackTrace, Title = ex.Message  });
                ProviderUtils.SaveErrorImportLog(1, GetType().Name, "Unable to process file '" + fileName + "'\r\nError Details:" + ex.ToString());
                Trace(0, "Error Processing File:" + ex.Message);
            }
            try
            {
                // Write errors are ignored; with no fresh results file, CanProcessFile selects the
                // same message again on a later tick.
                System.IO.File.WriteAllText(GetResultsFileName(fileName), reply);
            }
            catch (Exception)
            {
            }
        }

        private string GetResultsFileName(string cmdFileName)
        {
            // Cuts the extension's length from the end and appends "results", so
            // "C:\In\msg001.HL7" with extension "HL7" becomes "C:\In\msg001.results".
            string resFileName = cmdFileName.Substring(0, cmdFileName.Length - FileExtension.Length) + "results";
            return resFileName;
        }

        private bool CanProcessFile(string fileName)
        {
            FileInfo finfo = new FileInfo(fileName);
            FileInfo done = new FileInfo(GetResultsFileName(fileName));
            // The results file marks a message as done; a message rewritten after its results file
            // is processed again. It must also be unchanged for DelaySeconds: written at 10:00:00
            // with 30 seconds, it is taken on the first tick after 10:00:30.
            if (!done.Exists || done.LastWriteTime < finfo.LastWriteTime)
            {
                if (finfo.LastWriteTime.AddSeconds(DelaySeconds) < DateTime.Now)
                {
                    return true;
                }
            }
            return false;
        }

        private void ArchiveFiles()
        {
            var files = System.IO.Directory.GetFiles(MonitorFolder, "*." + FileExtension);
            // Stamped before deleting anything, so a slow or partly failing pass still waits five
            // minutes before the next.
            _lastArchiveTime = DateTime.Now;
            Trace(2, "Archiving old files...");
            foreach (var f in files)
            {
                try
                {
                    if (System.IO.File.GetLastWriteTime(f).AddHours(ArchiveHours) < DateTime.Now)
                    {
                        // Attributes are reset so read-only files can be deleted; errors are
                        // swallowed per file so one locked file doesn't stop the rest.
                        System.IO.File.SetAttributes(f, System.IO.FileAttributes.Normal);
                        System.IO.File.Delete(f);
                        var results = GetResultsFileName(f);
                        if (System.IO.File.Exists(results))
                        {
                            System.IO.File.SetAttributes(results, System.IO.FileAttributes.Normal);
                            System.IO.File.Delete(results);
                        }
                    }
                }
                catch
                {

                }
                              
            }
        }

        public override void StopMonitor()
        {
            // Same lock as the restart check in the Elapsed handler, so a pass cannot restart a
            // timer being released here.
            lock (_timerLock)
            {
           if (_fileScanTimer != null)
            {
                _fileScanTimer.Stop();
                _fileScanTimer.Elapsed -= _fileScanTimer_Elapsed;
                _fileScanTimer.Dispose();
                _fileScanTimer = null;
            }
            }
        }

        public override string Title => "HL7 File Monitor Provider";
    }
}
