/*
 * Records a single data-import run as a row in tblImportLog, mapped through NHibernate attributes
 * on private fields. Callers get an instance from Create, which stamps it with the machine,
 * process, program and logged-in user. They then fill in the message text and counters and persist
 * it with Save, or with SaveAsync, which retries on a background thread and reports through two
 * static events. PostEntry does the whole sequence in one synchronous call, and Get loads an
 * existing row, going through the pharmacy's server instance when one is configured. The
 * persistence override computes and caches a hash of the source message before the row is written,
 * and RegisterState exposes the same fields by name for the mobile serialization path.
 */
using System;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business.Security;
using System.Diagnostics;
using System.Threading;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Core.Extensions;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// Lazy=false loads the entity eagerly. SelectBeforeUpdate=true has NHibernate read the current
    /// row before issuing an update.
    /// </summary>
    [Serializable]
    [NHibernate.Mapping.Attributes.Class(0 ,Table = "tblImportLog", Lazy=false, SelectBeforeUpdate=true)]
	public class ImportLog : BusinessBase<ImportLog>
	{
		#region Constructors
        /// <summary>
        /// Private, so code outside the class obtains instances through Create or Get rather than
        /// with new.
        /// </summary>
        private ImportLog() { }

        #endregion //Constructors

        #region Database Fields
        /// <summary>
        /// The generator is "assigned", so NHibernate uses the GUID produced by GenerateCombGUID at
        /// construction as the primary key, and Save passes that same value explicitly.
        /// </summary>
        [NHibernate.Mapping.Attributes.Id(0 ,Name = "_importLogGuid", Type = "Guid", Column = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [NHibernate.Mapping.Attributes.Generator(1, Class = "assigned")]
        private Guid _importLogGuid = Database.GenerateCombGUID();
        /// <summary>
        /// Mapped as the NHibernate version column, which NHibernate uses for optimistic
        /// concurrency. IncrementVersion is the only code here that changes it.
        /// </summary>
        [NHibernate.Mapping.Attributes.Version(Name="_recordVersion", Access = "field", Column = "Version", Type = "Int32")]
        private int _recordVersion;
        [NHibernate.Mapping.Attributes.Property(Column = "UserName", Type = "String", Access = "field", Length=50)]
        private string _userName = string.Empty;
        [NHibernate.Mapping.Attributes.Property(Column = "ImportStartDate", Type = "DateTime", Access = "field")]
        private DateTime _importStartDate;
        [NHibernate.Mapping.Attributes.Property(Column = "ImportSource", Type = "String", Access = "field", Length=50)]
        private string _importSource = string.Empty;
        [NHibernate.Mapping.Attributes.Property(Column = "ComputerName", Type = "String", Access = "field", Length=50)]
        private string _computerName = string.Empty;
        [NHibernate.Mapping.Attributes.Property(Column = "ProgramName", Type = "String", Access = "field", Length=50)]
        private string _programName = string.Empty;
        [NHibernate.Mapping.Attributes.Property(Column = "ProgramVersion", Type = "String", Access = "field", Length=20)]
        private string _programVersion = string.Empty;
        [NHibernate.Mapping.Attributes.Property(Column = "ProcessId", Type = "Int32", Access = "field")]
        private int _processId;
        [NHibernate.Mapping.Attributes.Property(Column = "ImportType", Type = "String", Access = "field", Length=20)]
        private string _importType = string.Empty;
        [NHibernate.Mapping.Attributes.Property(Column = "ProviderVersion", Type = "String", Access = "field", Length=20)]
        private string _providerVersion = string.Empty;
        [NHibernate.Mapping.Attributes.Property(Column = "ImportOptions", Type = "String", Access = "field", Length=100)]
        private string _importOptions = string.Empty;
        [NHibernate.Mapping.Attributes.Property(Column = "ContactGUID", Type = "Guid", Access = "field", NotNull=false)]
        private Guid? _contactGUID;
        [NHibernate.Mapping.Attributes.Property(Column = "FinishDateTime", Type = "DateTime", Access = "field", NotNull=false)]
        private DateTime? _finishDateTime;
        /// <summary>
        /// The counters start at zero and are written as non-null integers. PostEntry sets the
        /// order and error counts; the patient counts keep their defaults unless set through the
        /// properties.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "PatientInsertCount", Type = "Int32", Access = "field")]
        private int _patientInsertCount=0;
        [NHibernate.Mapping.Attributes.Property(Column = "PatientUpdateCount", Type = "Int32", Access = "field")]
        private int _patientUpdateCount = 0;
        [NHibernate.Mapping.Attributes.Property(Column = "NewOrderCount", Type = "Int32", Access = "field")]
        private int _newOrderCount=0;
        [NHibernate.Mapping.Attributes.Property(Column = "UpdateOrderCount", Type = "Int32", Access = "field")]
        private int _updateOrderCount=0;
        [NHibernate.Mapping.Attributes.Property(Column = "DCOrderCount", Type = "Int32", Access = "field")]
        private int _dCOrderCount=0;
        [NHibernate.Mapping.Attributes.Property(Column = "DataErrorCount", Type = "Int32", Access = "field")]
        private int _dataErrorCount=0;
        [NHibernate.Mapping.Attributes.Property(Column = "CriticalErrorCount", Type = "Int32", Access = "field")]
        private int _criticalErrorCount = 0;
        [NHibernate.Mapping.Attributes.Property(Column = "PharmacyId", Type = "Int32", Access="field", NotNull=false)]
        private int? _pharmacyId;
        [NHibernate.Mapping.Attributes.Property(Column = "AssistedLivingCenterGUID", Type = "Guid", Access = "field", NotNull=false)]
        private Guid? _assistedLivingCenterGUID;
        [NHibernate.Mapping.Attributes.Property(Column = "PatientGUID", Type = "Guid", Access = "field", NotNull=false)]
        private Guid? _patientGUID;
        /// <summary>
        /// The column allows 8000 characters, but the SourceEventMessage setter passes 7990 to
        /// Truncate.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "SourceEventMessage", Type = "String", Access = "field", Length=8000, NotNull=false)]
        private string _sourceEventMessage;
        [NHibernate.Mapping.Attributes.Property(Column = "ProcessingFlags", Type = "String", Access = "field", Length=200, NotNull=false)]
        private string _processingFlags;
        [NHibernate.Mapping.Attributes.Property(Column = "Details", Type = "String", Access = "field", Length=8000, NotNull=false)]
        private string _details;
        [NHibernate.Mapping.Attributes.Property(Column = "ErrorId", Type = "String", Access = "field", Length=100, NotNull=false)]
        private string _errorId;
        [NHibernate.Mapping.Attributes.Property(Column = "ErrorDetails", Type = "String", Access = "field", Length = 8000, NotNull = false)]
        private string _errorDetails;
        [NHibernate.Mapping.Attributes.Property(Column = "ErrorStackTraceHash", Type = "Int32", Access="field", NotNull=false)]
        private int? _errorStackTraceHash;
        [NHibernate.Mapping.Attributes.Property(Column = "SourceMessageHash", Type = "Int32", Access="field", NotNull=false)]
        private int? _sourceMessageHash;
        [NHibernate.Mapping.Attributes.Property(Column = "SourceMessageDescription", Type = "String", Access = "field", Length=1000, NotNull=false)]
        private string _sourceMessageDescription;
        /// <summary>
        /// Mapped with a length of 200000; the ParsedMessageXml setter passes the same limit to
        /// Truncate.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "ParsedMessageXml", Type = "String", Access = "field", Length=200000, NotNull=false)]
        private string _parsedMessageXml;
        /// <summary>
        /// These two have no mapping attribute, so they are not written to the table.
        /// [NonSerialized] keeps them out of field-based serialization, yet RegisterState still
        /// lists them by name.
        /// </summary>
        [NonSerialized]
        public DateTime? LastSaveAttemptTime;
        [NonSerialized]
        public Guid? SaveRetryReferenceId;
        /// <summary>
        /// Not mapped to any column; it is carried only through RegisterState and its property.
        /// </summary>
        private string _segregatedSourceEventMessage;
        #endregion //Database Fields
        
        #region Events
        /// <summary>
        /// Handlers receive the log being saved and the exception from a failed attempt, or null on
        /// completion.
        /// </summary>
        public delegate void ImportLogSaveAsyncEventHandler(ImportLog log, Exception ex);
        /// <summary>
        /// Static, so a subscriber hears about every ImportLog instance. SaveAsyncCallback raises
        /// it once per failed attempt and once more if the worker itself throws.
        /// </summary>
        public static event ImportLogSaveAsyncEventHandler SaveFailed;
        /// <summary>
        /// Raised at most once per SaveAsync call, with a null exception, after a retry attempt
        /// succeeds.
        /// </summary>
        public static event ImportLogSaveAsyncEventHandler SaveCompleted;
        #endregion //Events

        #region Properties
        /// <summary>
        /// Shared by all instances; SaveAsync uses it only to number the background threads it
        /// names.
        /// </summary>
        [NonSerialized]
        private static int _saveThreadSeqNo = 0;
        #endregion

        #region Public Properties
        public Guid? ContactGUID
        {
            get { return _contactGUID; }
            set { _contactGUID = value; }
        }
        
        public DateTime? FinishDateTime
        {
            get { return _finishDateTime; }
            set { _finishDateTime = value; }

        }

        public int PatientInsertCount
        {
            get { return _patientInsertCount; }
            set { _patientInsertCount = value; }
        }

        public int PatientUpdateCount
        {
            get { return _patientUpdateCount; }
            set { _patientUpdateCount = value; }
        }

        public int NewOrderCount
        {
            get { return _newOrderCount; }
            set { _newOrderCount = value; }
        }

        public int UpdateOrderCount
        {
            get { return _updateOrderCount; }
            set { _updateOrderCount = value; }
        }

        public int DCOrderCount
        {
            get { return _dCOrderCount; }
            set { _dCOrderCount = value; }
        }

        public int DataErrorCount
        {
            get { return _dataErrorCount; }
            set { _dataErrorCount = value; }
        }

        public int CriticalErrorCount
        {
            get { return _criticalErrorCount; }
            set { _criticalErrorCount = value; }
        }

        public int? PharmacyId
        {
            get { return _pharmacyId; }
            set { _pharmacyId = value; }
        }

        public Guid? AssistedLivingCenterGUID
        {
            get { return _assistedLivingCenterGUID; }
            set { _assistedLivingCenterGUID = value; }
        }

        public Guid? PatientGUID
        {
            get { return _patientGUID; }
            set { _patientGUID = value; }  
        }

        public string ProcessingFlags
        {
            get { return _processingFlags; }
            set { _processingFlags = value; }
        }
        
        public string ErrorId
        {
            get { return _errorId; }
            set { _errorId = value; }
        }

        public string ErrorDetails
        {
            get { return _errorDetails; }
            set { _errorDetails = value; }
        }

        public int? ErrorStackTraceHash
        {
            get { return _errorStackTraceHash; }
            set { _errorStackTraceHash = value; }
        }
        
        #endregion //Public Properties

        #region Properties (cont)
        public DateTime ImportStartDate
        {
            get { return _importStartDate; }
            set { _importStartDate = value; }
        }

        /// <summary>
        /// Read-only. It is set once in Create from the logged-in user, or left empty when nobody
        /// is logged in.
        /// </summary>
        public string UserName
        {
            get { return _userName; }
        }

        public string ImportSource
        {
            get { return _importSource; }
            set { _importSource = value; }
        }

        public string ImportType
        {
            get { return _importType; }
            set { _importType = value; }
        }

        public string ProviderVersion
        {
            get { return _providerVersion; }
            set { _providerVersion = value; }
        }

        public string ImportOptions
        {
            get { return _importOptions; }
            set { _importOptions = value; }
        }
        #endregion //Properties (cont)

        #region Business Methods
        /// <summary>
        /// Uses the assigned GUID as the business identity, the same value NHibernate uses as the
        /// key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _importLogGuid;
        }
        #endregion //Business Methods

        #region Data Access
        /// <summary>
        /// Bumps the version field by hand and marks the object changed so a later save writes it.
        /// </summary>
        public void IncrementVersion()
        {
            _recordVersion++;
            PropertyHasChanged();
        }

        public Guid ImportLogGuid
        {
            get { return _importLogGuid; }
        }

        public string SourceEventMessage
        {
            get { return _sourceEventMessage; }
            // The limit is 10 below the 8000-character column. The SourceMessageHash getter reads
            // this stored, truncated value.
            set { _sourceEventMessage = value.Truncate(7990); }
        }

        public string SegregatedSourceEventMessage
        {
            get { return _segregatedSourceEventMessage; }
            set { _segregatedSourceEventMessage = value; }
        }

        public string SourceMessageDescription
        {
            get { return _sourceMessageDescription; }
            // Capped at 1000, matching the SourceMessageDescription column length.
            set { _sourceMessageDescription = value.Truncate(1000); }
        }

        public string ParsedMessageXml
        {
            get { return _parsedMessageXml; }
            set { _parsedMessageXml = value.Truncate(200000); }
        }

        /// <summary>
        /// Lazily derived and cached: the first read with a qualifying message stores the hash, and
        /// later reads return it unchanged. Assigning SourceEventMessage afterwards does not clear
        /// the cache.
        /// </summary>
        public int? SourceMessageHash
        {
            get
            { 
                // No hash is computed when the message is null, empty, or five characters or
                // shorter. In those cases the stored value, possibly null, is returned.
                if (_sourceMessageHash == null && !String.IsNullOrEmpty(this.SourceEventMessage) && this.SourceEventMessage.Length > 5)
                {
                    // Only the first five characters are checked for "MSH|". A message like
                    // "MSH|^~...\nPID|..." takes the first branch, while "XMSH|..." also matches
                    // because Contains searches the whole five-character prefix.
                    if (this.SourceEventMessage.Substring(0, 5).Contains("MSH|"))
                    {
                        // IndexOf returns -1 when there is no newline, so i becomes 0 and the
                        // whole message is hashed. Otherwise hashing starts just after the first
                        // '\n', so two messages that differ only in their first line get the same
                        // hash.
                        var i = this.SourceEventMessage.IndexOf('\n') + 1;
                        var b = this.SourceEventMessage.Substring(i);
                        _sourceMessageHash = b.GetHashCode();
                    }
                    else
                    {
                        // Messages without the prefix are hashed in full.
                        _sourceMessageHash = this.SourceEventMessage.GetHashCode();
                    }
                }
                return _sourceMessageHash;
            }
            set { _sourceMessageHash = value; }
        }

        public string Details
        {
            get { return _details; }
            // Truncated to 8000, the column length. ErrorDetails and ProcessingFlags have no such
            // cap in their setters.
            set { _details = value.Truncate(8000); }
        }

        public string ProgramVersion
        {
            get { return _programVersion; }
            set { _programVersion = value; }
        }

        protected override void AddBusinessRules()
        {
        }
        
        /// <summary>
        /// Builds a log through the three-argument Create, fills in the supplied fields, saves it
        /// synchronously on the calling thread, and returns it. The optional strings default to ""
        /// and the counts to 0.
        /// </summary>
        public static ImportLog PostEntry(string importSource, string appName, string appVersion, string sourceMessage, Guid? patientGuid,
            int? pharmacyId, Guid? alcGuid, string details, string sourceMessageDescription, string parsedMessageXml="",
            string errorDetails = "", int newOrderCount=0, int updateOrderCount=0, int dcOrderCount=0, int dataErrorCount=0, DateTime? importStartDate = null,
            DateTime? finishedTime = null, string importType = "SCHEDULED")
        {
            var log = Create(importSource, appName, appVersion);
            // Null-conditional access: when no user is logged in, ContactGUID stays null instead
            // of throwing.
            log.ContactGUID = UserIdentity.LoggedInUser?.ContactGUID;
            log.ImportType = importType;
            // Create has already stamped the current time; this replaces it with the caller's
            // value when one is given.
            log.ImportStartDate = importStartDate != null ? (DateTime)importStartDate : DateTime.Now;
            log.SourceEventMessage = sourceMessage;
            log.PatientGUID = patientGuid;
            log.PharmacyId = pharmacyId;
            log.AssistedLivingCenterGUID = alcGuid;
            log.Details = details;
            log.SourceMessageDescription = sourceMessageDescription;
            log.NewOrderCount = newOrderCount;
            log.UpdateOrderCount = updateOrderCount;
            log.DCOrderCount = dcOrderCount;
            log.DataErrorCount= dataErrorCount;
            log.ErrorDetails = errorDetails;
            log.ParsedMessageXml = parsedMessageXml;
            // A null finishedTime falls back to now, so a posted entry always has a finish time.
            log.FinishDateTime = finishedTime != null ? (DateTime?)finishedTime : DateTime.Now;
            log.Save();
            return log;
        }
        /// <summary>
        /// Reads the program name and version from the running process before delegating to the
        /// three-argument overload.
        /// </summary>
        public static ImportLog Create(string importSource)
        {
            string appVersion = String.Empty;
            var appName = "";
            try
            {
                appVersion = EnvironmentInfo.ApplicationVersion ?? "";
                // GetEntryAssembly can return null in some hosts, and the resulting exception is
                // caught below. By that point appVersion may already hold the value read on the
                // previous line.
                appName = System.Reflection.Assembly.GetEntryAssembly().GetName().Name;
            }
            catch (Exception e)
            {
                Trace.WriteLine(String.Format("ImportLog.Create(): ProgramName or ProgramVersion is null: {0}", e.Message));
                // This fallback name matters beyond logging: SaveAsync checks for exactly
                // "Rx-UnitTest" and saves synchronously when it finds it.
                appName = "Rx-UnitTest";
            }
            return Create(importSource, appName, appVersion);
        }

        /// <summary>
        /// Creates the object through the data portal, whose DataPortal_Create below does nothing,
        /// then writes the environment stamps straight into the fields, bypassing the properties.
        /// </summary>
        public static ImportLog Create(string importSource, string appName, string appVersion)
        {
            var ret = DataPortal.Create<ImportLog>();
            ret._importSource = importSource;
            ret._importStartDate = DateTime.Now;
            ret._computerName = Environment.MachineName;
            ret._programName = appName;
            ret._programVersion = appVersion;
            // Empty string rather than null when no user is logged in, matching the field's
            // initial value.
            ret._userName = UserIdentity.LoggedInUser != null ? UserIdentity.LoggedInUser.UserName : String.Empty;
            ret._processId = Process.GetCurrentProcess().Id;
            ret._importLogId = ret._importLogGuid;
            Trace.WriteLine("ImportLog.Created, GUID is " + ret._importLogGuid.ToString());
            return ret;
        }

        /// <summary>
        /// When the current pharmacy names a server instance, the fetch runs inside ExecuteOnServer
        /// for that instance. Otherwise it fetches directly. The captured local log carries the
        /// result out of the delegate.
        /// </summary>
        public static ImportLog Get(Guid importLogGuid)
        {
            ImportLog log = null;
            if (EnvironmentInfo.CurrentPharmacy != null && !String.IsNullOrWhiteSpace(EnvironmentInfo.CurrentPharmacy.ServerInstance))
            {
                MultiServerUtils.ExecuteOnServer(EnvironmentInfo.CurrentPharmacy.ServerInstance,
                    delegate()
                    {
                        log = DataPortal.Fetch<ImportLog>(new IdentityCriteria(typeof(ImportLog), importLogGuid));
                    });
            }
            else
            {
                log = DataPortal.Fetch<ImportLog>(new IdentityCriteria(typeof(ImportLog), importLogGuid));
            }

            return log;
        }

        /// <summary>
        /// [RunLocal] with an empty body: the field initializers and Create supply all initial
        /// values.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
        }

        /// <summary>
        /// Returns at once in the normal case; the save happens on a new thread, and outcomes
        /// arrive only through SaveCompleted and SaveFailed.
        /// </summary>
        public void SaveAsync()
        {
            if (_programName.Equals("Rx-UnitTest"))
            {
                this.Save();
            }
            else
            {
                // The number is formatted to three digits, so sequence 7 gives the thread name
                // "ImportLog_Save_007".
                var t1 = new Thread(SaveAsyncCallback) { Name = String.Format("ImportLog_Save_{0:000}", _saveThreadSeqNo++) };
                t1.Start();
            }
        }

        /// <summary>
        /// Runs on the background thread started by SaveAsync. Failures from Save or from event
        /// handlers are caught here, traced or passed to SaveFailed, and not rethrown.
        /// </summary>
        private void SaveAsyncCallback()
        {
            try
            {
                var success = false;
                int tryNum = 0;
                // tryNum is incremented before the comparison, so the attempts run with tryNum 1
                // through 9: at most nine saves. Once success is true, the && short-circuits and
                // the counter is not touched again.
                while (!success && ( ++tryNum  < 10))
                {
                    try
                    {
                        this.Save();
                        success = true;
                    }
                    catch (Exception ex)
                    {
                        // Waits 300 ms after each failure before notifying subscribers, so nine
                        // failures add about 2.7 seconds of sleep before the loop gives up.
                        System.Threading.Thread.Sleep(300);
                        if (SaveFailed != null)
                        {
                            SaveFailed(this, ex);
                        }
                    }
                }

                // Handler exceptions from SaveCompleted are swallowed by the empty catch, so they
                // never reach the outer handler or fail the thread.
                try
                {
                    if (success)
                    {
                        if (SaveCompleted != null)
                        {
                            SaveCompleted(this, null);
                        }
                    }
                    else
                    {
                        System.Diagnostics.Trace.WriteLine("ImportLog Failed to save");
                    }
                }
                catch { }
            }
            catch (Exception ex)
            {
                var s = ex.Message;
                Trace.WriteLine("ImportLog.SaveAsyncCallback(): " + s);
                try
                {
                    if (SaveFailed != null)
                    {
                        SaveFailed(this, ex);
                    }
                }
                catch { }
                Trace.Write("Unable to save ImportLog with Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Invoked with an open NHibernate session; this override always inserts with session.Save
        /// and never issues an update.
        /// </summary>
        public override void Save(NHibernate.ISession session)
        {
            // Reading the property forces the lazy hash computation, so the cached value is in the
            // field when NHibernate reads the mapped fields during the save.
            if (!this.SourceMessageHash.HasValue)
            {
                Trace.WriteLine("No SourceMessageHash");
            }
            // Passes the assigned GUID as the identifier, consistent with the "assigned" generator
            // on the Id mapping.
            session.Save(this, this._importLogGuid);
            AcceptChanges();
        }

        /// <summary>
        /// Exchanges every field with the serialization info by string key, in one list used for
        /// both directions, with getState choosing the direction. This includes the unmapped and
        /// [NonSerialized] fields, so those travel through this path even though NHibernate and
        /// field-based serialization skip them.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_importLogGuid", ref _importLogGuid, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
            GetOrSet(info, "_importStartDate", ref _importStartDate, getState);
            GetOrSet(info, "_userName", ref _userName, getState);
            GetOrSet(info, "_importSource", ref _importSource, getState);
            GetOrSet(info, "_computerName", ref _computerName, getState);
            GetOrSet(info, "_programName", ref _programName, getState);
            GetOrSet(info, "_programVersion", ref _programVersion, getState);
            GetOrSet(info, "_processId", ref _processId, getState);
            GetOrSet(info, "_importType", ref _importType, getState);
            GetOrSet(info, "_providerVersion", ref _providerVersion, getState);
            GetOrSet(info, "_importOptions", ref _importOptions, getState);
            GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
            GetOrSet(info, "_finishDateTime", ref _finishDateTime, getState);
            GetOrSet(info, "_patientInsertCount", ref _patientInsertCount, getState);
            GetOrSet(info, "_patientUpdateCount", ref _patientUpdateCount, getState);
            GetOrSet(info, "_newOrderCount", ref _newOrderCount, getState);
            GetOrSet(info, "_updateOrderCount", ref _updateOrderCount, getState);
            GetOrSet(info, "_dCOrderCount", ref _dCOrderCount, getState);
            GetOrSet(info, "_dataErrorCount", ref _dataErrorCount, getState);
            GetOrSet(info, "_criticalErrorCount", ref _criticalErrorCount, getState);
            GetOrSet(info, "_pharmacyId", ref _pharmacyId, getState);
            GetOrSet(info, "_assistedLivingCenterGUID", ref _assistedLivingCenterGUID, getState);
            GetOrSet(info, "_patientGUID", ref _patientGUID, getState);
            GetOrSet(info, "_sourceEventMessage", ref _sourceEventMessage, getState);
            GetOrSet(info, "_processingFlags", ref _processingFlags, getState);
            GetOrSet(info, "_details", ref _details, getState);
            GetOrSet(info, "_errorId", ref _errorId, getState);
            GetOrSet(info, "_errorDetails", ref _errorDetails, getState);
            GetOrSet(info, "_errorStackTraceHash", ref _errorStackTraceHash, getState);
            GetOrSet(info, "_sourceMessageHash", ref _sourceMessageHash, getState);
            GetOrSet(info, "_sourceMessageDescription", ref _sourceMessageDescription, getState);
            GetOrSet(info, "_parsedMessageXml", ref _parsedMessageXml, getState);
            // The public fields are exchanged under their property-style names, without the
            // underscore prefix used for the private fields.
            GetOrSet(info, "LastSaveAttemptTime", ref LastSaveAttemptTime, getState);
            GetOrSet(info, "SaveRetryReferenceId", ref SaveRetryReferenceId, getState);
            GetOrSet(info, "_segregatedSourceEventMessage", ref _segregatedSourceEventMessage, getState);
        }
        #endregion //Data Access
    }
}
