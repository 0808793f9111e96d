/*
 * Watches one folder for command files, answers each with a results file written beside it, and
 * now and then deletes old command and result pairs. A timer fires first after five seconds and
 * then every DelaySeconds. Each tick lists the files and writes error or skip results for the ones
 * it drops. It passes the rest to ProcessCommandFile, oldest first. In simple mode that method
 * queues the file on a FileMonitorServer, which writes the result later; otherwise it raises
 * UpdateData and writes the returned result itself. A file counts as answered once its results
 * file is at least as new as it, which CanProcessFile checks each time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using System.Diagnostics;
using System.Timers;
using System.Threading;

using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;

namespace GalsaNex.Pharmacy.DataProvider.FileMonitor
{
    public class FileMonitorDataProvider : IEventMonitorDataProvider
    {
        private FileMonitorServer _server;
        /// <summary>
        /// Null means the monitor is stopped. IsMonitorActive and the tick handler's restart both
        /// test for null, and StopMonitor clears it under _timerLock.
        /// </summary>
        private System.Timers.Timer _fileScanTimer;
        private ConfigurationPanel _configPanel;
        /// <summary>
        /// Starts at construction time, so the first archive pass can begin only on a tick more
        /// than five minutes after the provider was created.
        /// </summary>
        private DateTime _lastArchiveTime = DateTime.Now;
        private ConfigData _configData;
        /// <summary>
        /// Volatile because ArchiveFiles clears it on its own background thread while the timer
        /// thread reads it to decide whether to start another pass.
        /// </summary>
        private volatile bool _isArchiveThreadActive;
        /// <summary>
        /// Keeps StopMonitor from disposing and nulling the timer between the tick handler's null
        /// check and its restart.
        /// </summary>
        private readonly object _timerLock = new object();

        public FileMonitorDataProvider()
        {

        }

        public string MonitorFolder { get { return this.Config.GetValue("MonitorFolder", ""); } set { Config.SetValue("MonitorFolder", value); } }
        public string FileExtension { get { return Config.GetValue("FileExtension", "command"); } set { Config.SetValue("FileExtension", value); } }
        /// <summary>
        /// Used both as the settle time in CanProcessFile and as the rescan interval; the default
        /// "30" gives 30 seconds for each. int.Parse throws on a stored value that is not a number.
        /// </summary>
        public int DelaySeconds { get { return int.Parse(Config.GetValue("DelaySeconds", "30")); } set { Config.SetValue("DelaySeconds", value.ToString()); } }
        /// <summary>
        /// Zero turns deletion off in ArchiveFiles; the default 24 deletes command files last
        /// written more than a day ago.
        /// </summary>
        public int ArchiveHours { get { return int.Parse(Config.GetValue("ArchiveHours", "24")); } set { Config.SetValue("ArchiveHours", value.ToString()); } }
        public bool ProcessKeywords { get { return Config.GetValue("ProcessKeywords", "N") == "Y"; } set { Config.SetValue("ProcessKeywords", value ? "Y" : "N"); } }
        public bool EnableImportLogSplit { get { return Config.GetValue("EnableImportLogSplit", "N") == "Y"; } set { Config.SetValue("EnableImportLogSplit", value ? "Y" : "N"); } }
        public bool RecordWhenNoChangesDetected { get { return Config.GetValue("RecordWhenNoChangesDetected", "N") == "Y"; } set { Config.SetValue("RecordWhenNoChangesDetected", value ? "Y" : "N"); } }
        public bool UseSimpleModeProcessing { get { return Config.GetValue("UseSimpleModeProcessing", "Y") == "Y"; } set { Config.SetValue("UseSimpleModeProcessing", value ? "Y" : "N"); } }
        public bool IsFullProfile { get { return Config.GetValue("IsFullProfile", "Y") == "Y"; } set { Config.SetValue("IsFullProfile", value ? "Y" : "N"); } }
        public bool IsFileIsPartialProfile { get { return Config.GetValue("IsFileIsPartialProfile", "N") == "Y"; } set { Config.SetValue("IsFileIsPartialProfile", value ? "Y" : "N"); } }
        public bool SkipFileIfNewerExists { get { return Config.GetValue("SkipFileIfNewerExists", "N") == "Y"; } set { Config.SetValue("SkipFileIfNewerExists", value ? "Y" : "N"); } }

        /// <summary>
        /// Created on first use with this provider and kept; every setting property above reads and
        /// writes through it on each access.
        /// </summary>
        public ConfigData Config { get { if (_configData == null) _configData = new ConfigData(this); return _configData; } }
        public void Reset()
        {

        }
        public event UpdateDataEventHandler UpdateData;
        public event TraceMessageEventHandler TraceMessage;
        public event LogExceptionEventHandler LogException;

        public bool IsMonitorActive { get { return _fileScanTimer != null; } }
        /// <summary>
        /// Creates the timer once and only re-enables it on later calls. The handler resets the
        /// interval to DelaySeconds after each scan.
        /// </summary>
        public void StartMonitor()
        {
            if (_fileScanTimer == null)
            {
                _fileScanTimer = new System.Timers.Timer(5000);
                _fileScanTimer.Elapsed += new ElapsedEventHandler(_fileScanTimer_Elapsed);
            }
            _fileScanTimer.Enabled = true;
        }

        private void _fileScanTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping the timer first keeps ticks from overlapping while a slow scan runs; the
            // finally block starts it again.
            try
            {
                ((System.Timers.Timer)sender).Stop();
                DirectoryInfo dirInfo = new DirectoryInfo(MonitorFolder);
                List<FileInfo> filesToProcess = new List<FileInfo>();

                // The returned list already excludes files that CanProcessFile refused and files
                // answered with an error or skip result during the scan.
                filesToProcess = GetFilesToProcess(dirInfo);

                ActivityLog.Trace(0, string.Format("File Scan Timer triggered. {0} files to process.", filesToProcess.Count));

                // Each file is checked again because time has passed since the scan, and a results
                // file may exist by now.
                foreach (var fileInfo in filesToProcess.OrderBy(f => f.LastWriteTimeUtc))
                {
                    if (CanProcessFile(fileInfo.FullName))
                    {
                        // A failure on one file is logged, and the loop moves on to the next.
                        try
                        {
                            ProcessCommandFile(fileInfo.FullName);
                        }
                        catch (Exception ex)
                        {
                            ActivityLog.Trace(0, "ProcessCommandFile Loop Error: " + ex.Message);
                        }
                    }
                    else
                    {
                        ActivityLog.Trace(0, "Cannot process file: " + fileInfo.FullName);
                    }
                }

                // A pass starts once five minutes have passed since _lastArchiveTime and none is
                // running. The flag is set here, before the thread starts, so the next tick cannot
                // start a second pass.
                if (_lastArchiveTime.AddMinutes(5) < DateTime.Now && !_isArchiveThreadActive)
                {
                    _isArchiveThreadActive = true;
                    Thread t = new Thread(ArchiveFiles);
                    t.IsBackground = true;
                    t.Start();
                }
            }
            catch (Exception ex)
            {
                ActivityLog.Trace(0, "Error Fetching or Processing Files... " + ex.Message);
            }
            finally
            {
                // The restart happens only if StopMonitor has not removed the timer during the
                // scan.
                lock (_timerLock)
                {
                    if (_fileScanTimer != null)
                    {
                        // The interval is read again on every tick, so a changed DelaySeconds
                        // applies from the next scan; 30 gives 30000 ms.
                        _fileScanTimer.Interval = DelaySeconds * 1000;
                        _fileScanTimer.Start();
                    }
                }
            }
        }

        private class FileProperties
        {
            public FileInfo Info { get; set; }
            public string FacilityId { get; set; }
        }

        /// <summary>
        /// Without SkipFileIfNewerExists, every file that passes CanProcessFile and has a facility
        /// ID is returned. With it, only the newest file per facility is returned. Example:
        /// A.command for facility 7 written first, then B.command for facility 7: A is added, then
        /// B writes a skip result for A and takes its place.
        /// </summary>
        private List<FileInfo> GetFilesToProcess(DirectoryInfo dirInfo)
        {
            List<FileProperties> fList = new List<FileProperties>();
            List<FileInfo> files = new List<FileInfo>();
            // Holds the current path so the catch can name the file that failed.
            string file = "";

            try
            {
                files.AddRange(dirInfo.GetFiles("*." + FileExtension, SearchOption.TopDirectoryOnly));
                // Files are walked oldest first, so when two files share a facility ID the later
                // one in the loop is always the newer one and replaces the entry kept so far. Files written
                // at one time go by name, as Windows lists a folder (Mono lists a Linux folder in hash order).
                foreach (FileInfo fileinfo in files.OrderBy(f => f.LastWriteTimeUtc).ThenBy(f => f.Name, StringComparer.OrdinalIgnoreCase))
                {
                    file = fileinfo.FullName;
                    if (CanProcessFile(fileinfo.FullName))
                    {
                        string error;
                        string facId = GetFacilityIdFromFile(fileinfo, out error);
                        // A null attribute, or a root that is not a Facility element with
                        // attributes, gives an empty ID with no error. Such files get the "missing
                        // the Facility ID Node" result below.
                        if (!string.IsNullOrEmpty(facId) && string.IsNullOrEmpty(error))
                        {
                            // Facility IDs are matched with ordinal, case-sensitive string
                            // equality.
                            var existingFile = fList.FirstOrDefault(f => f.FacilityId.Equals(facId));
                            if (SkipFileIfNewerExists && existingFile != null)
                            {
                                // write an error result for the older file
                                string result = @"<?xml version=""1.0"" encoding=""utf-8""?>
<UpdateFacilityData>
  <Parameters>
    <SaveData>All</SaveData>
    <ProcessAdminTimeKeywords>N</ProcessAdminTimeKeywords>
    <Tag>File: " + SecurityElement.Escape(existingFile.Info.Name) + @"</Tag>
  </Parameters>
  <Results>Skipped because newer file discovered</Results>
</UpdateFacilityData>";
                                // The skip result is newer than the older command file, so
                                // CanProcessFile refuses that file on later ticks and ArchiveFiles
                                // removes the pair once it is old enough.
                                WriteResultFile(existingFile.Info.FullName, result);
                                // replace the older info with the newer info
                                existingFile.Info = fileinfo;
                            }
                            else
                            {
                                fList.Add(new FileProperties { Info = fileinfo, FacilityId = facId });
                            }
                        }
                        else
                        {
                            // A non-empty error here holds the read or parse exception message
                            // from GetFacilityIdFromFile.
                            if (string.IsNullOrEmpty(error))
                            {
                                error = "Skipped because it is missing the Facility ID Node";
                            }
                            // SecurityElement.Escape turns XML special characters in the name and
                            // message into entities, so the result stays well formed.
                            string result = @"<?xml version=""1.0"" encoding=""utf-8""?>
<UpdateFacilityData>
  <Parameters>
    <SaveData>All</SaveData>
    <ProcessAdminTimeKeywords>N</ProcessAdminTimeKeywords>
    <Tag>File: " + SecurityElement.Escape(fileinfo.Name) + @"</Tag>
  </Parameters>
  <Results>" + SecurityElement.Escape(error) + @"</Results>
</UpdateFacilityData>";
                            WriteResultFile(fileinfo.FullName, result);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ActivityLog.Trace(0, "GetFacilityIdFromFile error on file: " + Path.GetFileName(file) + ", " + ex.Message);
                // On these two network errors the whole list is dropped, so nothing from a share
                // that went away is processed. On any other exception, the files collected before
                // the failure are still returned.
                if (ex.Message.Contains("The specified network name is no longer available.") ||
                    ex.Message.Contains("The network path was not found."))
                {
                    // clear entire collection, big problem here!
                    fList.Clear();
                }
            }

            return fList.Select(f => f.Info).ToList();
        }

        /// <summary>
        /// Reads only up to the root element. If the root is named Facility in any case and has
        /// attributes, it returns the FacilityId attribute, which is null when that attribute is
        /// missing; otherwise it returns empty. A read or parse failure returns empty, with the
        /// message in error.
        /// </summary>
        private string GetFacilityIdFromFile(FileInfo fileinfo, out string error)
        {
            string facilityId = "";
            error = "";

            try
            {
                using (XmlReader reader = XmlReader.Create(fileinfo.FullName))
                {
                    // Move to the Root Element

                    if (reader.MoveToContent() == XmlNodeType.Element &&
                        reader.Name.Equals("Facility", StringComparison.OrdinalIgnoreCase) &&
                        reader.HasAttributes)
                    {
                        return reader.GetAttribute("FacilityId");
                    }
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                ActivityLog.Trace(0, "GetFacilityIdFromFile error on file: " + Path.GetFileName(fileinfo.FullName) + ", " + ex.Message);
            }
            return facilityId;
        }

        /// <summary>
        /// Simple mode only queues the file here, and the server writes its result later. The other
        /// mode parses the file, raises UpdateData and writes the result itself. Any failure is
        /// logged, reported through LogException and turned into a CriticalAppErrors result.
        /// </summary>
        public void ProcessCommandFile(string fileName)
        {
            string results = null;
            UpdateDataCommand command = null;
            var fileInfo = new FileInfo(fileName);
            try
            {
                if (UseSimpleModeProcessing)
                {
                    // Created on first use and reused. StopMonitor drops it, so the first file
                    // after a restart gets a new server.
                    if (_server == null) _server = new FileMonitorServer(this);
                    // AddToQueue reads and parses the file on this thread, so a malformed file
                    // throws into the catch below and is answered with an error result.
                    _server.AddToQueue(fileName);
                }
                else
                {
                    Trace(3, "Processing File '" + fileInfo.Name + "'...");

                    command = UpdateDataCommand.LoadCommandData(File.ReadAllText(fileName));
                    command.ProcessAdminTimeKeywords = ProcessKeywords;
                    command.Tag = "File: " + Path.GetFileName(fileName);

                    // results stays null when no handler is attached, and WriteResultFile then
                    // leaves an empty results file.
                    results = UpdateData?.Invoke(this, command.GetType().Name, command.ToXMLString());

                    Trace(3, "Done Processing File: " + fileName);
                }
            }
            catch (Exception ex)
            {
                ProviderUtils.SaveErrorImportLog(1, this.GetType().Name, "Unable to process file '" + fileName + "'\r\nError Details:" + ex.ToString());
                Trace(3, "Error Processing File:" + ex.Message);
                LogException?.Invoke(this, ex);

                // When the file could not be parsed there is no command, so an
                // UpdateFacilityCommand is created only to build an error result.
                if (command == null) command = new UpdateFacilityCommand("???");
                // A result already returned by UpdateData before a later failure is kept rather
                // than replaced.
                if (command != null && results == null)
                {
                    var result = command.CreateResults();
                    result.SetStatus(StatusCodeEnum.CriticalAppErrors, ex.GetType().Name, ex.Message, ex.StackTrace);
                    results = result.ToXMLString();
                }
            }
            // In simple mode the queue writes the result; writing one here would make CanProcessFile
            // reject the file before the queue gets to it. A file the queue could not take (the
            // catch set its error result) is answered here, as in the other mode.
            if (!UseSimpleModeProcessing || results != null)
            {
                WriteResultFile(fileName, results);
            }
        }

        /// <summary>
        /// Writes the results XML, indented, to the name from GetResultsFileName, replacing any
        /// earlier file. Null results leave an empty file, which still marks the command as
        /// answered for CanProcessFile. Results that are not well-formed XML throw to the caller.
        /// </summary>
        public void WriteResultFile(string fileName, string results)
        {
            XmlWriter writer = null;
            try
            {
                var settings = new XmlWriterSettings { Indent = true };
                string resultFileName = GetResultsFileName(fileName);

                ActivityLog.Trace(0, "Writing Result to filename: " + resultFileName);

                using (writer = XmlWriter.Create(resultFileName, settings))
                {
                    if (results != null)
                    {
                        using (XmlReader reader = XmlReader.Create(new StringReader(results)))
                        {
                            // With defattr false, nodes are copied as read, without adding default
                            // attributes from a DTD.
                            writer.WriteNode(reader, false);
                            reader.Close();
                        }
                    }
                }

            }
            finally
            {
                if (writer != null) writer.Close();
            }
        }
        /// <summary>
        /// Appends the local time as .yyyyMMddHHmmss to the name; a failed move is traced and not
        /// thrown.
        /// </summary>
        private void RenameFile(string fileName)
        {
            try
            {
                string newName = fileName + DateTime.Now.ToString(".yyyyMMddHHmmss");
                File.Move(fileName, newName);
            }
            catch (Exception ex)
            {
                Trace(0, "Unable to rename file '" + fileName + "' with the error: " + ex.Message);
            }
        }


        /// <summary>
        /// Reaches listeners only when TraceMessage has a subscriber; the rest of the class logs
        /// straight to ActivityLog.
        /// </summary>
        private void Trace(int level, string msg)
        {
            TraceMessage?.Invoke(this, level, msg);
        }

        /// <summary>
        /// Cuts FileExtension's length off the end and appends "results"; with the default
        /// extension, a.command becomes a.results.
        /// </summary>
        private string GetResultsFileName(string cmdFileName)
        {
            return cmdFileName.Substring(0, cmdFileName.Length - FileExtension.Length) + "results";
        }
        /// <summary>
        /// True only when the command file exists, has no results file or an older one, and was
        /// last written more than DelaySeconds ago. For example, with DelaySeconds 30, a file
        /// written 10 seconds ago is refused until a later tick.
        /// </summary>
        public bool CanProcessFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                var cmdInfo = new FileInfo(fileName);
                var resInfo = new FileInfo(GetResultsFileName(fileName));

                if (!resInfo.Exists || resInfo.LastWriteTime < cmdInfo.LastWriteTime)
                {
                    if (cmdInfo.LastWriteTime.AddSeconds(DelaySeconds) < DateTime.Now)
                        return true;
                }

            }
            return false;
        }
        /// <summary>
        /// Runs on a background thread started by the tick handler. It deletes each command file
        /// older than ArchiveHours and then its results file, setting attributes to Normal first so
        /// read-only files can be deleted. An error on one file is logged and the rest continue.
        /// The finally block clears the flag so a later tick can start another pass.
        /// </summary>
        private void ArchiveFiles()
        {
            try
            {
                if (ArchiveHours == 0) return;

                string[] commandFiles = Directory.GetFiles(MonitorFolder, "*." + FileExtension, SearchOption.TopDirectoryOnly);
                // Stamped only after the listing succeeds. A zero ArchiveHours returns before this
                // line, so _lastArchiveTime keeps its earlier value.
                _lastArchiveTime = DateTime.Now;
                foreach (var fileName in commandFiles)
                {
                    try
                    {
                        if (File.GetLastWriteTime(fileName).AddHours(ArchiveHours) < DateTime.Now)
                        {
                            File.SetAttributes(fileName, FileAttributes.Normal);
                            File.Delete(fileName);

                            var resultFile = GetResultsFileName(fileName);
                            if (File.Exists(resultFile))
                            {
                                File.SetAttributes(resultFile, FileAttributes.Normal);
                                File.Delete(resultFile);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ActivityLog.Trace(0, string.Format("Archive Files Error: {0}", ex));
                    }
                    Thread.Sleep(1);
                }
            }
            catch (Exception ex)
            {
                ActivityLog.Trace(0, string.Format("Archive Files Error: {0}", ex));
            }
            finally
            {
                _isArchiveThreadActive = false;
            }
        }

        /// <summary>
        /// Disposes the timer under the same lock the tick handler uses for its restart, so a scan
        /// already running does not restart a disposed timer.
        /// </summary>
        public void StopMonitor()
        {
            lock (_timerLock)
            {
                if (this._fileScanTimer != null)
                {
                    _fileScanTimer.Stop();
                    _fileScanTimer.Elapsed -= new ElapsedEventHandler(_fileScanTimer_Elapsed);
                    _fileScanTimer.Dispose();
                    _fileScanTimer = null;
                }
            }
            // Stopping the server also empties its queue and its list of files already added; its
            // workers end, so the next file starts a new server.
            if (_server != null) { _server.Stop = true; _server = null; }
        }
        // Not used because we work on File-Name extensions
        public string[] ActiveFacilityIDs { get; set; }
        public string[] UploadEnabledFacilityIds { get; set; }
        public string GetUploadEventData(ref string eventData) { throw new NotImplementedException(); }
        public string GetHl7Response(UpdateDataResult result)
        {
            return "";
        }
        public string Title { get { return "File Monitor Provider"; } }

        /// <summary>
        /// Created on first request and reused, so every caller edits the same panel bound to this
        /// provider.
        /// </summary>
        public UserControl ConfigurationPanel
        {
            get
            {
                if (_configPanel == null)
                {
                    _configPanel = new ConfigurationPanel(this);
                }
                return _configPanel;
            }
        }

        /// <summary>
        /// Converts a raw message into an xml version.  This is just a pass-thru function.
        /// </summary>
        /// <param name="rawMessage"></param>
        /// <returns></returns>
        public string ConvertToXML(string rawMessage)
        {
            return rawMessage;
        }
    }
}
