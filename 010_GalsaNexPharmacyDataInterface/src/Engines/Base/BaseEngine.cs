/*
 * Abstract base for import engines. It runs one import pass, reports status and progress through
 * events, and collects log lines, counters and flags into an ImportLog record. BeginProcessing is
 * the entry point. It waits out a running engine of the same concrete type, prepares the log, and
 * calls the subclass's OnBeginProcessing. It then always calls OnEndProcessing, builds the summary
 * in FinishImportLog and saves the log. While running, subclasses report through FireStatusEvent,
 * TraceMessage and FireProgressEvent, which also honour a cancel request from StopSync by throwing
 * ProcessingCancelledException. Helpers cover HL7 parsing, saving with retry and string
 * formatting.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DortaRex.GalsaNex.Core;
using LogLevel = GalsaNex.Pharmacy.DataInterface.ActivityLog.LogLevel;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using NHapi.Base.Model;
using NHapi.Base.Parser;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Processors.Base;
using GalsaNex.Pharmacy.DataInterface.Util;

namespace GalsaNex.Pharmacy.DataInterface.Engines.Base
{
    /// <summary>
    /// Each instance supports a single BeginProcessing call. Per-run state (log entries, counters,
    /// processed GUIDs, flags) lives in instance fields, and FinishImportLog resets that state at
    /// the end.
    /// </summary>
    public abstract class BaseEngine : ITraceProvider
    {
        #region Events

        /// <summary>
        /// Counts of status events indexed by the integer value of StatusType. Every StatusType
        /// value used must therefore be below 10, or the increment in FireStatusEvent throws
        /// IndexOutOfRangeException.
        /// </summary>
        private int[] _statusTypeCount = new int[10];
        public delegate void StatusUpdatedEvent(BaseEngine sender, string statusMessage, int indentlevel, StatusType statusType);
        public event StatusUpdatedEvent StatusUpdated;
        public delegate void ProgressUpdatedEvent(BaseEngine sender, string statusMessage, int currentIndex, int totalCount, int totalPercent);
        public event ProgressUpdatedEvent ProgressUpdated;
        #endregion


        /// <summary>
        /// Static, so the lock and the dictionary it guards are shared by every engine instance in
        /// the process.
        /// </summary>
        private static object _singleProcessLock = new object();
        /// <summary>
        /// Keyed by concrete engine type: two engines of different subclasses can run at once,
        /// while a second engine of the same type waits in BeginProcessing.
        /// </summary>
        private static Dictionary<Type, bool> _currentlyProcessing = new Dictionary<Type, bool>();
        private bool _saveValid;
        private bool _cancel;
        /// <summary>
        /// Indent of the last remembered status message, used by TraceMessage when no indent is
        /// given, so trace lines nest under the current status line.
        /// </summary>
        private int _lastIndentLevel;
        private ImportLog _importLog;
        private DateTime _startTime;
        private UploadStatsCounter _stats;
        private UploadStatsCounter _facilStats;

        private List<ProcessingFlags> _importFlags = new List<ProcessingFlags>();
        private bool? _isUKMode;
        private int? _origTraceLevel;
        private int? _origImportLogTraceLevel;

        private List<Guid> _processedFacilities = new List<Guid>();
        private List<Guid> _processedPatients = new List<Guid>();
        /// <summary>
        /// One collected log line with its type. The message already carries its indent spaces.
        /// </summary>
        private struct LogEntriesStruct
        {
            public StatusType StatusType;
            public string Message;
        }

        /// <summary>
        /// Last exception passed to FireStatusException. FinishImportLog copies its details into
        /// the import log and then clears it.
        /// </summary>
        private System.Exception _fatalException;
        /// <summary>
        /// Null outside a run. While null, FireStatusEvent and TraceMessage collect nothing;
        /// BeginProcessing creates the list and sets it back to null in its finally block.
        /// </summary>
        private List<LogEntriesStruct> _logEntryStruct;
        private DortaRex.GalsaNex.Objects.Business.Pharmacy _pharmacy;
        private int _pharmacyId;
        private UpdateDataResult _commandResult;

        public abstract void OnBeginProcessing();

        public abstract void OnEndProcessing();

        public DortaRex.GalsaNex.Objects.Business.Pharmacy Pharmacy
        {
            get
            {
                // Loaded lazily from the cache and kept until PharmacyId is set again.
                if (_pharmacy == null)
                {
                    _pharmacy = UploadSupportDataCache.GetPharmacy(this.PharmacyId);
                } 
                return _pharmacy;
            }
        }
        public int PharmacyId
        {
            get
            {
                ActivityLog.Trace(LogLevel.DetailedInfo, $"Getting PharmacyId = {_pharmacyId}");
                return _pharmacyId;
            }
            set
            {
                ActivityLog.Trace(LogLevel.DetailedInfo, $"Setting PharmacyId to {value}");
                _pharmacyId = value;
                // Clearing the cached pharmacy makes the next Pharmacy read load the one matching
                // the new id.
                _pharmacy = null;
            }
        }

        public ImportLog ImportLog
        {
            get { return _importLog;}
            set { _importLog = value; }
        }

        public string UploadProgramName { get; set; }

        public string UploadProgramVersion { get; set; }

        public bool IsScheduledRun { get; set; }

        /// <summary>
        /// When true, BeginProcessing neither finishes nor saves the import log, and
        /// FinishImportLog skips its 100% progress event. The caller drives FinishImportLog itself.
        /// </summary>
        public bool IsMultiImportLogMode = false;

        public bool ValidateAll { get; set; }

        public bool SaveAll { get; set; }

        public bool SaveValid
        {
            // SaveAll implies SaveValid, so SaveValid reads true whenever SaveAll is set, whatever
            // was assigned to it.
            get => _saveValid || SaveAll;
            set => _saveValid = value;
        }

        public bool AllowSimultaneousProcessing { get; set; }

        public string SourceEventMessage { get; set; }

        public string ProviderName { get; protected set; }

        public string FacilityCodeList { get; set; }

        protected bool UKInterfaceMode
        {
            // Compares the configured mode once and caches the result. An explicit set overrides
            // the config value.
            get => _isUKMode ?? (bool)(_isUKMode = AppConfig.InterfaceMode == "UK");
            set => _isUKMode = value;
        }

        /// <summary>
        /// Per-facility counters, as opposed to TotalStats for the whole run. Both are replaced at
        /// the start of a run and again at the end of FinishImportLog.
        /// </summary>
        public UploadStatsCounter CurrentStats => _facilStats;

        public UploadStatsCounter TotalStats => _stats;

        protected void SetFlag(ProcessingFlags flag)
        {
            // Keeps flags unique. They stay in the order first set, which is the order ResultFlags
            // reports them.
            if (!_importFlags.Contains(flag))
            {
                _importFlags.Add(flag);
            }
        }

        public void ClearOrderFlags()
        {
            // Only flags below the first order-level flag survive. The order-level flags are
            // dropped, while the earlier order of the kept flags stays the same.
            var data = _importFlags.Where(f => f < ProcessingFlags.OrderMatchByUniqueId).ToList();
            _importFlags.Clear();
            _importFlags.AddRange(data);
        }

        /// <summary>
        /// Enum names of the set flags, e.g. "OrderMatchByUniqueId". FinishImportLog joins them
        /// with commas for the summary and the log's ProcessingFlags column.
        /// </summary>
        public string[] ResultFlags => _importFlags.Select(x => x.ToString()).ToArray();

        public string Tag { get; set; }

        protected void SetFlag(ProcessingFlags flag1, ProcessingFlags flag2)
        {
            SetFlag(flag1);
            SetFlag(flag2);

        }
        protected bool HasFlag(ProcessingFlags flag)
        {
            return _importFlags.Contains(flag);
        }
        private bool CurrentlyProcessing
        {
            get
            {
                lock (_singleProcessLock)
                {
                    // A type with no entry counts as not processing, so the first run of any
                    // engine type never waits.
                    return _currentlyProcessing.ContainsKey(this.GetType()) && _currentlyProcessing[this.GetType()];
                }
            }
            set
            {
                lock (_singleProcessLock)
                {
                    _currentlyProcessing[this.GetType()] = value;
                }
            }
        }
        public UpdateDataResult CommandResult
        {
            get
            {
                // Lazily builds a default result whose parameters ask for trace data. Assigning
                // null makes the next read build a fresh default.
                if (_commandResult == null)
                {
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.LoadXml("<UploadResult><Parameters><ReturnTraceData>1</ReturnTraceData></Parameters></UploadResult>");
                    _commandResult = new UpdateDataResult(xdoc.DocumentElement);
                }
                return _commandResult;
            }
            set
            {
                _commandResult = value;
            }
        }
        protected virtual void SetResultException(System.Exception ex)
        {
            if (CommandResult != null)
            {
                // Network failures (WebException) are reported as NetworkErrors; every other
                // exception type as CriticalAppErrors.
                CommandResult.SetStatus(ex is System.Net.WebException ? StatusCodeEnum.NetworkErrors : StatusCodeEnum.CriticalAppErrors,
                                                    ex.GetType().Name,
                                                    ExceptionLoggingCommand.GetExceptionTitle(ex, false),
                                                    ex.StackTrace,
                                                    ExceptionLoggingCommand.GetExceptionDetails(ex, Thread.CurrentThread));
            }
        }


        public void BeginProcessing()
        {
            this._cancel = false;
            _logEntryStruct = new List<LogEntriesStruct>();

            // A fresh instance has _startTime at DateTime.MinValue, so any later value means
            // BeginProcessing already ran. This throw happens before the try block, so no
            // end-of-run handling occurs.
            if (_startTime > new DateTime(2000, 1, 1))
            {
                // already called once.  need to create new instance;
                throw new InvalidOperationException("DataEngine classes can only be processed once.");
            }

            _startTime = DateTime.Now;
            // Counters and stats are reset here before SetupImportLog and OnBeginProcessing run,
            // so nothing from construction time is counted.
            _statusTypeCount = new int[10];
            _stats = new UploadStatsCounter();
            _facilStats = new UploadStatsCounter();

            // Set once this run holds the flag, so a run that gave up waiting leaves the flag of
            // the run it waited for.
            var holdsFlag = false;
            try
            {
                if (!this.AllowSimultaneousProcessing)
                {
                    // Polls once a second for about 30 seconds while another engine of the same
                    // type holds the flag, then gives up with an exception. The catch block below
                    // reports it as a critical error.
                    var waitEnd = DateTime.Now.AddSeconds(30);
                    while (this.CurrentlyProcessing)
                    {
                        if (DateTime.Now > waitEnd)
                        {
                            throw new Exception("Another Update is currently running.  Wait for that one to complete and try again.");
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                }

                this.CurrentlyProcessing = true;
                holdsFlag = true;

                // SetupImportLog clears the log entries and status counts again and restarts
                // _startTime, so the reported duration is measured from here.
                SetupImportLog();

                OnBeginProcessing();
            }
            catch (ProcessingCancelledException)
            {
                this._cancel = false;   // allow this engine to be run again
                // _cancel was reset on the line above because FireStatusEvent itself throws while
                // _cancel is set; without the reset this message would raise a second
                // cancellation.
                FireStatusEvent(" --- Processing Cancelled by User! ---", 0, StatusType.Summary);
            }
            catch (Exception ex)
            {
                FireStatusException("ERROR", ex, 0, StatusType.Critical);
                ExceptionLoggingCommand.LogException(ex, Thread.CurrentThread);
                ActivityLog.Trace(LogLevel.NoLimit, $"BaseEngine.BeginProcessing() ERROR: {ex} ");
                // An error status already placed on CommandResult, e.g. by SetResultException, is
                // kept rather than overwritten by this generic one.
                if (string.IsNullOrEmpty(CommandResult.ErrorDescription))
                {
                    CommandResult.SetStatus(StatusCodeEnum.CriticalAppErrors, "CoreProcessingError", ex.Message, ex.StackTrace);
                }
            }
            finally
            {
                try
                {
                    // OnEndProcessing runs whether OnBeginProcessing succeeded, failed or was
                    // cancelled. Its own errors are only logged, so the flag release and log save
                    // below still happen.
                    this.OnEndProcessing();
                }
                catch (Exception ex)
                {
                    ActivityLog.Trace(LogLevel.NoLimit, $"BaseEngine.BeginProcessing().finally.OnEndProcessing: ERROR: {ex} ");
                    ExceptionLoggingCommand.LogException(ex, Thread.CurrentThread);
                }
                if (holdsFlag)
                {
                    this.CurrentlyProcessing = false;
                }

                try
                {
                    // In multi-log mode the caller finishes and saves logs itself, so only the
                    // single-log case is completed here.
                    if (ImportLog != null && !IsMultiImportLogMode)
                    {
                        FinishImportLog();
                        // The log is only saved when FinishImportLog produced entries.
                        // FinishImportLog writes its summary lines as Summary events, and those
                        // are always collected.
                        if (_importLog != null && _logEntryStruct != null && _logEntryStruct.Count > 0)
                        {
                            var defaultServerGroup = AppConfig.CurrentThreadServerGroup;
                            // set the server context to the facility setting to save the ImportLog on the facility sp implicitly
                            if (!string.IsNullOrEmpty(this.Pharmacy.ServerInstance) && defaultServerGroup != this.Pharmacy.ServerInstance)
                            {
                                // The current thread's server group is switched to the pharmacy's
                                // server instance before saving, so the save goes to that server.
                                AppConfig.CurrentThreadServerGroup = this.Pharmacy.ServerInstance;
                            }
                            try
                            {
                                if (!string.IsNullOrEmpty(_importLog.ParsedMessageXml) || !string.IsNullOrEmpty(_importLog.SourceEventMessage))
                                {
                                    // Save returns the saved instance, which replaces the field. A
                                    // log carrying neither a parsed message nor a source message
                                    // is not saved.
                                    _importLog = _importLog.Save();
                                }
                            }
                            catch
                            {
                                // A failed synchronous save falls back to an asynchronous save of
                                // the same object.
                                _importLog.SaveAsync();
                            }
                        }
                    }
                    _logEntryStruct = null;
                }
                catch (Exception ex)
                {
                    ActivityLog.Trace(LogLevel.NoLimit, $"BaseEngine.BeginProcessing().FinishImportLog() ERROR: {ex} ");
                    ExceptionLoggingCommand.LogException(ex, System.Threading.Thread.CurrentThread);
                }
            }

        }

        public void StopSync()
        {
            // Only sets a flag. The next FireProgressEvent, FireStatusEvent or TraceMessage call
            // throws ProcessingCancelledException, which BeginProcessing catches.
            this._cancel = true;
        }

        protected void MarkFacilityProcessed(Guid facilGuid)
        {
            // Empty GUIDs and repeats are ignored. The count of distinct facilities drives the
            // final progress event and decides whether the log gets a single facility GUID or a
            // multi-facility summary.
            if (!_processedFacilities.Contains(facilGuid) && facilGuid != Guid.Empty)
            {
                _processedFacilities.Add(facilGuid);
            }
        }
        protected void MarkPatientProcessed(Guid patientGuid)
        {
            // Same rule as for facilities. The log receives a patient GUID only when exactly one
            // distinct patient was processed.
            if (!_processedPatients.Contains(patientGuid) && patientGuid != Guid.Empty)
            {
                _processedPatients.Add(patientGuid);
            }
        }

        public int TraceLevel { get; set; }

        public int ImportLogTraceLevel { get; set; }
        protected void FireProgressEvent(string msg, int curIndex, int totalCount, int totalPercent)
        {
            // Checked before raising the event, so a cancel request stops work at the next
            // progress report.
            if (_cancel) throw new ProcessingCancelledException("Processing Cancelled.");
            this.ProgressUpdated?.Invoke(this, msg, curIndex, totalCount, totalPercent);
        }

        protected void FireStatusEvent(string msg, int level=0)
        {
            FireStatusEvent(msg, level, StatusType.Debug);
        }

        public void FireStatusEvent(string msg, int level, StatusType statusType)
        {
            FireStatusEvent(msg, level, statusType, true);
        }

        public void FireStatusException(string msgFormat, Exception ex, int level, StatusType statusType)
        {
            _fatalException = ex;
            FireStatusEvent(msgFormat + ": " + GetExceptionDescription(ex), level, statusType);
        }

        protected virtual void FireStatusEvent(string msg, int level, StatusType statusType, bool rememberIndent)
        {

            // The count is raised before the cancel check, so a message that ends in cancellation
            // is still counted.
            _statusTypeCount[(int)statusType]++;
            if (_cancel) throw new ProcessingCancelledException("Processing Cancelled.");

            // Only remembered indents are used later by TraceMessage. TraceMessage passes false so
            // trace lines never shift the indent of later traces.
            if (rememberIndent)
            {
                _lastIndentLevel = level;
            }
            this.StatusUpdated?.Invoke(this, msg, level, statusType);
            // Only types that sort below Debug, plus Summary, go into the import log details.
            // Each entry is indented three spaces per level.
            if (_logEntryStruct != null && (((int)statusType) < (int)StatusType.Debug || (statusType == StatusType.Summary)))
            {
                // Example: level 2 and message "Saved" give the entry "      Saved", with six
                // leading spaces.
                this._logEntryStruct.Add(new LogEntriesStruct() { StatusType = statusType, Message = new string(' ', level * 3) + msg });
            }

        }

        public void TraceMessage(int level, int? indentLevel, string traceMessage)
        {
            // A trace is shown only when the engine's TraceLevel is at least the message level.
            // Its indent is the given or last indent plus the level, so with last indent 2 and
            // level 1 the line sits at indent 3, or nine spaces.
            if (TraceLevel >= level)
            {
                FireStatusEvent(traceMessage, (indentLevel ?? _lastIndentLevel) + level, StatusType.Debug, false);
                // The FireStatusEvent call above never collects Debug entries, so this explicit
                // add, gated by ImportLogTraceLevel, is the only way trace lines reach the import
                // log details.
                if (_logEntryStruct != null && ImportLogTraceLevel >= level)
                {
                    this._logEntryStruct.Add(new LogEntriesStruct()
                    {
                        StatusType = StatusType.Debug,
                        Message = new string(' ', ((indentLevel ?? _lastIndentLevel) + level) * 3) + traceMessage
                    });
                }
                // ActivityLog receives the trace at level + 2 whenever the TraceLevel test passes,
                // whether or not it reaches the import log.
                ActivityLog.Trace(level + 2, traceMessage);  // (always log trace to activity log)
            }
            else
            {
                // Even a suppressed trace honours a pending cancel, so loops that only emit trace
                // messages still stop after StopSync.
                if (_cancel)
                {
                    throw new ProcessingCancelledException("Processing Cancelled.");
                }
            }
        }

        public int GetStatusCount(StatusType statType)
        {
            // Returns zero for a type not reported since the last ResetStatusCounter.
            return _statusTypeCount[(int)statType];
        }

        public void ResetStatusCounter()
        {
            _statusTypeCount = new int[10];
        }

        public void ResetLogEntrys()
        {
            // Requires the entry list to exist. BeginProcessing creates it before calling
            // SetupImportLog, and any exception here is swallowed by SetupImportLog's catch.
            _logEntryStruct.Clear();
        }

        public void SetupImportLog(bool forceNewInstance = false)
        {
            try
            {
                this.ResetLogEntrys();
                this.ResetStatusCounter();

                // An existing ImportLog, e.g. one assigned through the property, is reused unless
                // forceNewInstance asks for a new one.
                if (this._importLog == null || forceNewInstance)
                {
                    if (!string.IsNullOrEmpty(this.UploadProgramVersion))
                    {
                        _importLog = ImportLog.Create(null, this.UploadProgramName, this.UploadProgramVersion);
                    }
                    else
                    {
                        _importLog = ImportLog.Create(null);
                    }
                }

                _importLog.ImportType = this.IsScheduledRun ? "SCHEDULED" : "MANUAL";
                System.Diagnostics.Trace.WriteLine("ImportLog created with ID: " + _importLog.ImportLogId);

                var appDir = AppConfig.ApplicationDirectory ?? AppConfig.ConfigDirectory;
                // A missing log directory is created when possible. A failure to create it does
                // not stop setup.
                var logDir = AppConfig.LogDirectory ?? Path.Combine(appDir, "ImportLog");
                if (!Directory.Exists(logDir))
                {
                    try
                    {
                        Directory.CreateDirectory(logDir);
                    }
                    catch (Exception ex)
                    {
                        // not a critical error.  just bail out
                    }
                }

                List<string> importOptions = new List<string>();
                // Example: SaveValid set, ValidateAll off and FacilityCodeList "A,B" produce "Save
                // VALID;Validate NEW Only;Selected Facilities: A,B".
                importOptions.Add(this.SaveAll ? "Save ALL" : (this.SaveValid ? "Save VALID" : "Save NONE"));
                importOptions.Add(this.ValidateAll ? "Validate ALL" : "Validate NEW Only");
                // "Update Only" is only listed for DataConnection engines that have UpdateOnly
                // set.
                if (this is DataConnection && ((DataConnection)this).UpdateOnly) importOptions.Add("Update Only");

                if (!string.IsNullOrEmpty(this.FacilityCodeList))
                {
                    importOptions.Add("Selected Facilities: " + this.FacilityCodeList);
                }

                _importLog.ImportOptions = string.Join(";", importOptions.ToArray());

                _startTime = DateTime.Now;
            }
            catch (Exception ex)
            {
                // swallow log errors.  we can ignore them at the setup
            }

        }

        public void PrintFacilitySummary(string facilityName, bool clearStats)
        {
            // The facility block is only printed when more than one distinct patient was
            // processed, and it reads the per-facility CurrentStats.
            if (this._processedPatients.Count > 1)
            {
                this.FireStatusEvent(
                    $"Facility '{facilityName}' Update Completed.  [ {DateTime.Now.ToString("M/d/yy HH:mm:ss")} ]", 0, StatusType.Summary);
                this.FireStatusEvent("----------------------- Results ----------------------------", 0, StatusType.Summary);
                this.FireStatusEvent($"|    Patients:   {this.CurrentStats.Patients.Added} New, {this.CurrentStats.Patients.Updated} Changed, {this.CurrentStats.Patients.Saved} Saved",0,StatusType.Summary);
                this.FireStatusEvent($"|    Orders:     {this.CurrentStats.Orders.Added} New, {this.CurrentStats.Orders.Updated} Changed, {this.CurrentStats.Orders.Deleted} Discontinued {this.CurrentStats.Orders.Saved} Saved",0,StatusType.Summary);
                this.FireStatusEvent("------------------------------------------------------------", 0, StatusType.Summary);

            }

        }

        protected void SetCustomTraceLevels(ImportSettings importSettings)
        {
            // The original levels are captured only on the first call, so several calls followed
            // by RestoreTraceLevels return to the levels in force before any of them.
            if (!_origTraceLevel.HasValue)
            {
                this._origTraceLevel = TraceLevel;
                this._origImportLogTraceLevel = this.ImportLogTraceLevel;
            }

            // Settings can only raise a level. Example: TraceLevel 1 with FileTraceLevel 3 becomes
            // 3, while a FileTraceLevel of 0 leaves it at 1.
            if (importSettings.FileTraceLevel.HasValue && importSettings.FileTraceLevel.Value > this.TraceLevel)
            {
                TraceLevel = importSettings.FileTraceLevel.Value;
                TraceMessage(1, null, "Increasing File Trace Level to " + importSettings.FileTraceLevel.Value);
            }

            if (importSettings.ImportLogTraceLevel.HasValue && importSettings.ImportLogTraceLevel.Value > this.ImportLogTraceLevel)
            {
                ImportLogTraceLevel = importSettings.ImportLogTraceLevel.Value;
                TraceMessage(1, null, "Increasing Import Log Trace Level to " + importSettings.ImportLogTraceLevel.Value);
            }

        }

        protected void RestoreTraceLevels()
        {
            // Does nothing unless SetCustomTraceLevels captured the originals first.
            if (this._origTraceLevel.HasValue && this._origImportLogTraceLevel.HasValue)
            {
                this.TraceLevel = this._origTraceLevel.Value;
                this.ImportLogTraceLevel = this._origImportLogTraceLevel.Value;
            }
        }


        public void FinishImportLog(bool clearFlags = true)
        {
            if (!this.IsMultiImportLogMode)
            {
                // Reports the processed-facility count as both current and total at 100%. This
                // also raises ProcessingCancelledException if a cancel is pending.
                FireProgressEvent("Update Complete!", this._processedFacilities.Count, _processedFacilities.Count, 100);

            }

            List<string> summary = new List<string>();

            // Measured from the latest SetupImportLog or BeginProcessing start time.
            TimeSpan duration = DateTime.Now.Subtract(this._startTime);
            summary.Add($"Processing Complete!  ( {duration.Minutes} Minutes, {duration.Seconds} Seconds elapsed )");

            if (!string.IsNullOrEmpty(this.Tag))
            {
                summary.Add(this.Tag);
            }

            try
            {
                // The results block is only added for runs that touched more than one facility.
                // Single-facility runs get just the completion line and the optional Tag.
                if (this._processedFacilities != null && this._processedFacilities.Count > 1)
                {
                    UpdateStats pStats = this.TotalStats.Patients;
                    UpdateStats oStats = this.TotalStats.Orders;

                    summary.Add("----------------------- Results Summary ------------------------------");
                    summary.Add("|                  (See Log for more details)");
                    summary.Add($"|    {GetStatusCount(StatusType.Critical)} Critical Errors, {GetStatusCount(StatusType.Error)} Data Errors, {GetStatusCount(StatusType.Warning)} Warnings");
                    summary.Add($"|    Patients:    {pStats.Added} New, {pStats.Updated} Changed, {pStats.Saved} Saved");
                    summary.Add($"|    Orders:      {oStats.Added} New, {oStats.Updated} Changed, {oStats.Deleted} Discontinued {oStats.Saved} Saved");
                    summary.Add("----------------------------------------------------------------------");
                }

                foreach (var sm in summary)
                {
                    // Summary lines go out as Summary events, so they are also collected into the
                    // log details read below.
                    this.FireStatusEvent(sm, 0, StatusType.Summary);
                }
            }
            catch (Exception ex)
            {
                this.FireStatusEvent("Error in building summary: " + ex.Message, 0, StatusType.Summary);
                ExceptionLoggingCommand.LogException(ex, System.Threading.Thread.CurrentThread);
            }
            try
            {
                if (this._importFlags != null && this._importFlags.Count > 0)
                {
                    this.FireStatusEvent("FLAGS: " + string.Join(",", this.ResultFlags), 0, StatusType.Summary);
                }
            }
            catch (Exception ex)
            {
                ExceptionLoggingCommand.LogException(ex, System.Threading.Thread.CurrentThread);
            }

            if(_importLog != null) 
            { 
                try
                {
                    // Patient and order counts are written only when something was saved. A run
                    // that saved nothing leaves them as they were.
                    if (TotalStats.Patients.Saved > 0)
                    {
                        this._importLog.PatientInsertCount = TotalStats.Patients.Added;
                        _importLog.PatientUpdateCount = TotalStats.Patients.Updated;
                    }

                    if (TotalStats.Orders.Saved > 0)
                    {
                        this._importLog.NewOrderCount = TotalStats.Orders.Added;
                        this._importLog.UpdateOrderCount = TotalStats.Orders.Updated;
                        this._importLog.DCOrderCount = TotalStats.Orders.Deleted;
                    }

                    this._importLog.DataErrorCount = GetStatusCount(StatusType.Error);
                    this._importLog.CriticalErrorCount = GetStatusCount(StatusType.Critical);
                    this._importLog.FinishDateTime = DateTime.Now;
                    this._importLog.ContactGUID = UserIdentity.LoggedInUser.ContactGUID;

                    if (this._importFlags.Count > 0)
                    {
                        // The joined flag names are cut to 200 characters.
                        this._importLog.ProcessingFlags = TruncateString(string.Join(",",ResultFlags),200);
                    }
                    this._importLog.PharmacyId = this.PharmacyId;

                    if (string.IsNullOrEmpty(this._importLog.ImportSource)) _importLog.ImportSource = ProviderName;

                    // An existing SourceEventMessage is kept. Otherwise the segregated message is
                    // preferred over the engine's SourceEventMessage, with line endings made
                    // uniform.
                    if (string.IsNullOrEmpty(this._importLog.SourceEventMessage))
                    {
                        // CR/LF normalization
                        _importLog.SourceEventMessage = NormalizeToCrLf(_importLog.SegregatedSourceEventMessage ?? this.SourceEventMessage);
                    }
                    if (!string.IsNullOrEmpty(this._importLog.SourceEventMessage) && _importLog.SourceEventMessage.Length > 100)
                    {
                        // Only messages longer than 100 characters that start with '<' are treated
                        // as XML and reformatted.
                        if (_importLog.SourceEventMessage[0].Equals('<')) _importLog.SourceEventMessage = XMLUtil.BeautifyXml(_importLog.SourceEventMessage);
                    }

                    _importLog.SegregatedSourceEventMessage = null;



                    // A null or empty facility GUID counts as unset. It is filled only when
                    // exactly one facility was processed; otherwise it is set to null.
                    if (this._importLog.AssistedLivingCenterGUID == null || (this._importLog.AssistedLivingCenterGUID != null && this._importLog.AssistedLivingCenterGUID == Guid.Empty))
                    {
                        this._importLog.AssistedLivingCenterGUID = this._processedFacilities.Count == 1 ? this._processedFacilities[0] : (Guid?)null;
                    }

                    if (this._importLog.PatientGUID == null || (this._importLog.PatientGUID != null && this._importLog.PatientGUID == Guid.Empty))
                    {
                        this._importLog.PatientGUID = this._processedPatients.Count == 1 ? this._processedPatients[0] : (Guid?)null;
                    }

                    _importLog.Details = GetDetails().Trim();

                    // A recorded exception supplies the error id, details and stack-trace hash.
                    // Without one, the first collected Critical line becomes the error details.
                    if (_fatalException != null)
                    {
                        _importLog.ErrorId = ExceptionLoggingCommand.GetExceptionId(_fatalException);
                        _importLog.ErrorDetails = ExceptionLoggingCommand.GetExceptionDetails(_fatalException, System.Threading.Thread.CurrentThread);
                        _importLog.ErrorStackTraceHash = _fatalException.StackTrace.GetHashCode();
                    }
                    else if (GetStatusCount(StatusType.Critical) > 0)
                    {
                        // if we didn't get a fatalException, try to get one out of the log entries
                        _importLog.ErrorDetails = this._logEntryStruct.FirstOrDefault(l => l.StatusType == StatusType.Critical).Message.Trim();
                    }

                }
                catch (Exception ex)
                {
                    ExceptionLoggingCommand.LogException(ex, System.Threading.Thread.CurrentThread);
                    ActivityLog.Trace(LogLevel.NoLimit, $"BaseEngine. FinishImportLog() ERROR:  {ex}");
                }
                finally
                {
                    // Runs whether or not the log update failed, so the same engine can record
                    // another log in multi-log mode without carrying over facilities, patients,
                    // stats or, by default, flags.
                    this._fatalException = null;
                    this._processedFacilities.Clear();
                    this._processedPatients.Clear();
                    if (clearFlags)
                        this._importFlags.Clear();

                    this._stats = new UploadStatsCounter();
                    this._facilStats = new UploadStatsCounter();
                    this.TotalStats.Clear();
                    this.CurrentStats.Clear();
                }
            }
        }
        /// <summary>
        /// Collected log lines joined with CRLF. Subclasses can override it to shape the Details
        /// text written in FinishImportLog.
        /// </summary>
        protected virtual string GetDetails()
        {
            string detail = string.Empty;
            if (this._logEntryStruct.Count > 0)
            {
                detail = string.Join("\r\n", this._logEntryStruct.Select(m => m.Message));
            }
            return detail;
        }
        /// <summary>
        /// Normalize to CR LF
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string NormalizeToCrLf(string value)
        {
            const string crlf = "\r\n";   // U + 000D · U + 000A
            const string tmp = "\x0001";  // for preventing CRLF confliction
            // Example: "a\nb\r\nc\rd" becomes "a\r\nb\r\nc\r\nd". Pairs are collapsed to the
            // placeholder first so an existing CRLF is not doubled. Null becomes an empty string.
            return (value ?? string.Empty).Replace(crlf, tmp).Replace("\r", tmp).Replace("\n", tmp).Replace(tmp, crlf);
        }
        protected static string TruncateString(string value, int maxLen)
        {
            // Example: "ABCDEFG" with maxLen 3 returns "ABC". Null is returned unchanged.
            if (value == null) return null;

            if (value.Length <= maxLen)
            {
                return value;
            }
            else
            {
                return value.Substring(0, maxLen);
            }
        }
        protected static string TruncateString(string value, int maxLen, out bool truncated)
        {
            // Same cut as the overload above, also reporting through truncated whether characters
            // were dropped.
            if (value.Length > maxLen)
            {
                truncated = true;
                return value.Substring(0, maxLen);
            }
            else
            {
                truncated = false;
                return value;
            }
        }

        protected static string GetExceptionDescription(Exception ex)
        {
            string errDesc = "";
            try
            {
                // Example result: "InvalidOperationException: x (Root Error: IOException: y)
                // (first stack line)". The root part follows InnerException to the deepest
                // exception.
                errDesc = ex.GetType().Name + ": " + ex.Message;
                if (ex.InnerException != null)
                {
                    Exception rootEx = ex.InnerException;
                    while (rootEx.InnerException != null) rootEx = rootEx.InnerException;
                    errDesc += " (Root Error: " + rootEx.GetType().Name + ": " + rootEx.Message + ")";
                }
                if (ex.StackTrace != null)
                {
                    // Only the first line of the stack trace is kept.
                    errDesc += " (" + ex.StackTrace.Split(new char[] { '\n' })[0] + ")";
                }
            }
            catch (Exception innerEx)
            {
                // ignore it
            }
            return errDesc;
        }

        protected T SaveObjectWithRetry<T>(DortaRex.GalsaNex.Objects.Business.Base.BusinessBase<T> objToSave, int retryCount, int level)
            where T : DortaRex.GalsaNex.Objects.Business.Base.BusinessBase<T>
        {
            int retry = 0;
            var isNew = objToSave.IsNew;
            // Each saved object is stamped with the current ImportLog's GUID, so ImportLog must be
            // set before calling this.
            objToSave.ImportLogId = this.ImportLog.ImportLogGuid;

            // Local runs make a single attempt in the loop.
            if (AppConfig.RunLocal) retryCount = 0;
            // Up to retryCount + 1 attempts are caught here, 500 ms apart. With retryCount 2 that
            // is three caught attempts, then one more Save after the loop whose exception reaches
            // the caller.
            while (retry <= retryCount)
            {
                try
                {
                    return objToSave.Save();
                }
                catch (System.Exception ex)
                {
                    // Applies only to objects that were new before the first attempt. A timeout
                    // message on such an insert is rethrown at once without retrying.
                    if (isNew && (ex.Message.ToLower().Contains("timed") || ex.Message.ToLower().Contains("timeout"))) throw;  // if our insert already timedOut, don't retry

                    retry++;
                    // Only the attempt that uses up the retries is traced, at the given indent
                    // level.
                    if (retry > retryCount)
                    {
                        this.TraceMessage(1, level, $"{typeof(T).Name} failed to save with error {ex.GetType().Name}: {ex.Message} [Attempt {retry + 1} of {retryCount + 1}]");

                    }
                    Thread.Sleep(500);
                }
            }
            return objToSave.Save();
        }

        public static IMessage ParseHl7Message(string rawMsg)
        {
            try
            {
                // Only text with "MSH|" within its first 10 characters is parsed. Shorter input
                // makes Substring throw, which the catch turns into a null result.
                if (rawMsg.Substring(0, 10).Contains("MSH|"))
                {
                    // Strips the vertical-tab and 0x1C control characters that MLLP uses to frame
                    // HL7 messages.
                    rawMsg = rawMsg.Replace("\v", "");
                    rawMsg = rawMsg.Replace(new string('\x1c', 1), "");
                    var pipeParser = new PipeParser();
                    string ver = pipeParser.GetVersion(rawMsg);
                    // Sub-versions are mapped to their major version for the parser, e.g. "2.5.1"
                    // becomes "2.5". Other versions such as "2.3.1" pass through unchanged.
                    ver = ver.StartsWith("2.2") ? "2.2" : ver;
                    ver = ver.StartsWith("2.4") ? "2.4" : ver;
                    ver = ver.StartsWith("2.5") ? "2.5" : ver;

                    return pipeParser.Parse(rawMsg, ver);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
            }

            // Returned for non-HL7 text and for any parse failure, so callers must handle null.
            return null;
        }
    }

}
