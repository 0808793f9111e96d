/*
 * Queues parsed command files and works through them on background tasks, writing each one's
 * result through the provider. AddToQueue runs on the caller's thread. It parses a file, remembers
 * its path so repeated scans do not queue it twice, and enqueues it. ProcessQueue loops poll the
 * queue until Stop is set. Each UpdateFacilityCommand runs through a DataConnection, with up to
 * five attempts on certain transient errors, and gets a results file.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Engines;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;

namespace GalsaNex.Pharmacy.DataProvider.FileMonitor
{
    /// <summary>
    /// Pairs the parsed command with the path of its command file, which WriteResultFile uses to
    /// name the results file.
    /// </summary>
    internal class QueueCommand
    {
        public UpdateDataCommand Command { get; set; }
        public string FileName { get; set; }
    }

    class FileMonitorServer
    {
        readonly FileMonitorDataProvider _provider;
        /// <summary>
        /// Starts one worker in simple mode and four otherwise. The provider creates a server only
        /// while simple mode is on, so a single worker working on one command at a time is the
        /// usual case.
        /// </summary>
        public FileMonitorServer(FileMonitorDataProvider provider)
        {
            _provider = provider;

            Task.Factory.StartNew(ProcessQueue);
            if(!_provider.UseSimpleModeProcessing)
            {
                Task.Factory.StartNew(ProcessQueue);
                Task.Factory.StartNew(ProcessQueue);
                Task.Factory.StartNew(ProcessQueue);
            }
        }

        /// <summary>
        /// A public field that Stop replaces; each worker reads it again on every pass of its loop.
        /// </summary>
        public ConcurrentQueue<QueueCommand> Queue = new ConcurrentQueue<QueueCommand>();
        /// <summary>
        /// Paths already queued, so a file seen on several ticks before its results file appears is
        /// queued once. It is trimmed from the front to the 1000 most recent paths.
        /// </summary>
        private List<string> _previouslyAddedFiles = new List<string>();
        bool _stop = false;
        /// <summary>
        /// Setting it true empties the queue and the remembered paths. Workers leave their loops
        /// after their current command or sleep, which can be up to fifteen seconds.
        /// </summary>
        public bool Stop
        {
            get { return _stop; }
            set { _stop = value;
                if (value)
                {
                    _previouslyAddedFiles.Clear();
                    Queue = new ConcurrentQueue<QueueCommand>();
                }
            }
        }
        public event BaseEngine.ProgressUpdatedEvent ProgressUpdate;
        public event BaseEngine.StatusUpdatedEvent StatusUpdate;
        public event EventHandler ProcessingStarted;
        public event EventHandler ProcessingCompleted;

        /// <summary>
        /// The path is remembered only after parsing and enqueueing succeed, so a file that failed
        /// to parse is tried again on a later scan.
        /// </summary>
        public void AddToQueue(string fileName)
        {
            if (!_previouslyAddedFiles.Contains(fileName))
            {
                ActivityLog.Trace(0, "Adding file to queue: " + fileName);
                var commandData = UpdateDataCommand.LoadCommandData(File.ReadAllText(fileName));
                commandData.ProcessAdminTimeKeywords = _provider.ProcessKeywords;
                commandData.Tag = "File: " + Path.GetFileName(fileName);

                Queue.Enqueue(new QueueCommand() { Command = commandData, FileName = fileName });

                _previouslyAddedFiles.Add(fileName);
                while (_previouslyAddedFiles.Count > 1000) { _previouslyAddedFiles.RemoveAt(0); }
            }
        }

        /// <summary>
        /// Polls instead of blocking. It waits one second after each dequeue attempt while items
        /// are waiting and fifteen seconds when the queue is empty, so a new file may wait up to
        /// fifteen seconds before its turn.
        /// </summary>
        private void ProcessQueue()
        {
            while (!Stop)
            {
                if (!Queue.IsEmpty)
                {
                    QueueCommand cmd;
                    // This can fail when another worker took the item between the emptiness check
                    // and this call.
                    if (Queue.TryDequeue(out cmd))
                    {
                        ProcessCommand(cmd);
                    }
                    Thread.Sleep(1000);
                }
                else
                {
                    Thread.Sleep(15000);
                }
            }
        }

        /// <summary>
        /// Dispatches on the command's type name. Other command types are only traced and get no
        /// results file.
        /// </summary>
        public void ProcessCommand(QueueCommand cmd)
        {
            try
            {
                switch (cmd.Command.GetType().Name)
                {
                    case "UpdateFacilityCommand":
                        UpdateFacilityCommand(cmd);
                        break;
                    default:
                        ActivityLog.Trace(0, "Command Type not recognized " + cmd.Command.GetType().Name);
                        break;
                }
            }
            catch (Exception ex)
            {
                ActivityLog.Trace(0, "ERROR ProcessCommand: " + cmd.FileName + ", " + ex.Message + ", " + ex.StackTrace + " ");
            }
        }

        private void UpdateFacilityCommand(QueueCommand cmd)
        {
            int maxRetryCount = 5;
            try
            {
                // Checked again when the command is dequeued, since the file may have been
                // answered after it was queued. A refused file gets no result here.
                if (!_provider.CanProcessFile(cmd.FileName))
                {
                    ActivityLog.Trace(0, "Can not process file: " + cmd.FileName);
                    return;
                }

                do
                {
                    // reload the command data from the file so we can change any attributes if we need to retry
                    string updateCommandXml = cmd.Command.ToXMLString();
                    // Each attempt builds a fresh command from the stored command's XML, so the
                    // connection never reuses a command object from an earlier attempt.
                    var ufCommand = (DataInterface.Commands.UpdateFacilityCommand)UpdateDataCommand.LoadCommandData(updateCommandXml);

                    DataConnection conn = new DataConnection(_provider);
                    SetupConnection(conn, ufCommand.SaveMode == SaveModeEnum.All, ufCommand.TraceLevel, ufCommand.UpdateAllRxFilter);

                    // These replace the defaults SetupConnection just set: SaveValid and
                    // ValidateAll come from the command's modes, and TraceLevel below comes from
                    // ActivityLog instead of the command.
                    conn.SaveValid = ufCommand.SaveMode == SaveModeEnum.All || ufCommand.SaveMode == SaveModeEnum.Valid;
                    conn.ValidateAll = (ufCommand.ValidateMode == ValidateModeEnum.All);
                    conn.UpdateOnly = (ufCommand.UpdateMode == UpdateModeEnum.Update);

                    conn.FacilityDataInput = ufCommand.Facility;
                    // Falls back to the command's own XML when the command carries no source event
                    // message.
                    conn.SourceEventMessage = string.IsNullOrEmpty(ufCommand.SourceEventMessage) ? updateCommandXml : ufCommand.SourceEventMessage;
                    conn.Tag = ufCommand.Tag;
                    conn.ProcessAdminTimeKeywords = ufCommand.ProcessAdminTimeKeywords;
                    conn.TraceLevel = ActivityLog.TraceLevel;

                    conn.CommandResult = ufCommand.CreateResults();
                    if (ufCommand.IsFullProfile) conn.IsFullPatientProfile = true;

                    if (ProcessingStarted != null) ProcessingStarted(this, EventArgs.Empty);
                    conn.BeginProcessing();
                    if (ProcessingCompleted != null) ProcessingCompleted(this, EventArgs.Empty);

                    // Only these error names are retried, after a 15-second wait. The counter
                    // starts at 5, so the fifth failing attempt drops it to 0, ends the loop and
                    // writes that attempt's error result.
                    if (!string.IsNullOrEmpty(conn.CommandResult.ErrorDescription))
                    {
                        if (conn.CommandResult.ErrorDescription.Contains("DataPortalException") ||
                            conn.CommandResult.ErrorDescription.Contains("WebException") ||
                            conn.CommandResult.ErrorDescription.Contains("TimeoutException") ||
                            conn.CommandResult.ErrorDescription.Contains("ThreadAbortException"))
                        {
                            System.Threading.Thread.Sleep(15000); // 15 seconds
                            if (--maxRetryCount > 0) continue;
                        }
                    }

                    // Ends the loop after a success or an error that is not retried, so the result
                    // is written exactly once per command.
                    maxRetryCount = 0;

                    // Write the results
                    _provider.WriteResultFile(cmd.FileName, conn.CommandResult.ToXMLString());
                } 
                while (maxRetryCount > 0);
            }
            catch (Exception ex)
            {
                ActivityLog.Trace(0, "FileMonitorServer: " + ex.Message);
                // The error is written as a command result so the client receives a valid result.
                var errorResult = cmd.Command.CreateResults();
                errorResult.SetStatus(StatusCodeEnum.CriticalAppErrors, ex.GetType().Name, ex.Message, ex.StackTrace);
                _provider.WriteResultFile(cmd.FileName, errorResult.ToXMLString());
            }
        }

        /// <summary>
        /// Removing each handler before adding it keeps a connection from getting the same handler
        /// twice if setup runs on it again.
        /// </summary>
        private void SetupConnection(DataConnection conn, bool uploadAll, int traceLevel, string rxFilter)
        {
            conn.StatusUpdated -= conn_StatusUpdated;
            conn.StatusUpdated += conn_StatusUpdated;
            conn.ProgressUpdated -= conn_ProgressUpdated;
            conn.ProgressUpdated += conn_ProgressUpdated;
            conn.AllowSimultaneousProcessing = true;

            conn.ValidateAll = false;
            conn.SaveAll = uploadAll;
            conn.SaveValid = true;
            conn.TraceLevel = traceLevel;
            conn.UpdateAllRxFilter = rxFilter;
            conn.IsScheduledRun = true;
            conn.FacilityCodeList = "<-ALL_SCHEDULED->";
        }
        /// <summary>
        /// Forwards the connection's progress and status events to this server's own subscribers,
        /// if any.
        /// </summary>
        void conn_ProgressUpdated(BaseEngine sender, string statusMessage, int currentIndex, int totalCount, int percentComplete)
        {
            if (ProgressUpdate != null) ProgressUpdate(sender, statusMessage, currentIndex, totalCount, percentComplete);
        }

        void conn_StatusUpdated(BaseEngine sender, string statusMessage, int indentlevel, StatusType statusType)
        {
            if (StatusUpdate != null) StatusUpdate(sender, statusMessage, indentlevel, statusType);
        }
    }
}
