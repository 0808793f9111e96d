/*
 * Maps one patient intake or output event to the PatientIntakeOutput table and moves it between
 * the database, an offline local repository and serialized state. Five categorical values are
 * stored as strings in mapped fields and exposed as enums, each parsed once and kept in an
 * unmapped nullable field. Save sends the entry to the local repository while offline and to the
 * base save otherwise. Get falls back to the local repository when the data portal finds nothing.
 * ToLocalItemCache and the ICachedItem constructor convert to and from PatientIntakeOutputData,
 * keeping the new or existing state so a later save becomes an insert or an update.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Utils;

using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business {
    /// <summary>
    /// ChangeTracking names private fields by string, so renaming _id, _patientId, _note or
    /// _version also means changing the matching string here. SelectBeforeUpdate makes NHibernate
    /// read the row before an update to check whether anything changed.
    /// </summary>
    [OfflineClass(CanCreate = true, PreferSaveLocal = false)]
    [ClassAttribute(0, Table = "PatientIntakeOutput", Lazy = false, SelectBeforeUpdate = true)]
    [ChangeTracking(TypeName = "PatientIntakeOutput", Enabled = true,
        GUIDMember = "_id",
        ParentGUIDMember = "_patientId",
        NoteMember = "_note",
        VersionMember = "_version")]
    [Serializable]
    public class PatientIntakeOutput : BusinessBase<PatientIntakeOutput>, ISaveLocal<PatientIntakeOutput> {

        #region Properties

        /// <summary>
        /// Access is field and Id has no setter, so the value comes only from the private
        /// constructor, the cached data or the mapping.
        /// </summary>
        [IdAttribute(Name = "_id",
            Column = "Id",
            Type = "Guid",
            UnsavedValue = "{00000000-0000-0000-0000-000000000000}",
            Access = "field")]
        [GeneratorAttribute(1, Class = "guid.comb")]
        protected Guid _id;

        [PropertyAttribute(Column = "PatientId", Type = "Guid", Access = "field", NotNull = true)]
        private Guid _patientId;

        [PropertyAttribute(Column = "EventDateTime", Type = "Timestamp", Access = "field", NotNull = true)]
        private DateTime _eventDateTime;

        [PropertyAttribute(Column = "EventType", Type = "String", Length = 50, Access = "field", NotNull = false)]
        private string _eventType;

        [PropertyAttribute(Column = "IntakeRoute", Type = "String", Length = 100, Access = "field", NotNull = false)]
        private string _intakeRoute;

        [PropertyAttribute(Column = "IntakeType", Type = "String", Length = 50, Access = "field", NotNull = false)]
        private string _intakeType;

        /// <summary>
        /// Null means no volume was entered, and the column allows nulls to match; ConsumedPct
        /// below follows the same rule.
        /// </summary>
        [PropertyAttribute(Column = "VolumeInML", Type = "Int32", Access = "field", NotNull = false)]
        private int? _volumeInML;

        [PropertyAttribute(Column = "ConsumedPct", Type = "Int32", Access = "field", NotNull = false)]
        private int? _consumedPct;

        [PropertyAttribute(Column = "OutputType", Type = "String", Length = 50, Access = "field", NotNull = false)]
        private string _outputType;

        [PropertyAttribute(Column = "OutputMethod", Type = "String", Length = 50, Access = "field", NotNull = false)]
        private string _outputMethod;

        [PropertyAttribute(Column = "Note", Type = "String", Length = 1000, Access = "field", NotNull = false)]
        private string _note;

        [PropertyAttribute(Column = "CreatedByUserId", Type = "Guid", Access = "field", NotNull = true)]
        private Guid _createdByUserId;

        [PropertyAttribute(Column = "CreatedDateTime", Access = "field", Type = "Timestamp", NotNull = true)]
        private DateTime _createdDateTime;

        [PropertyAttribute(Column = "LastModifiedUserId", Type = "Guid", Access = "field", NotNull = true)]
        private Guid _lastModifiedUserId;

        [PropertyAttribute(Column = "LastModifiedDateTime", Access = "field", Type = "Timestamp", NotNull = true)]
        private DateTime _lastModifiedDateTime;

        /// <summary>
        /// Only the mapping and RegisterState touch _version; it is not copied to or from the
        /// offline cache data.
        /// </summary>
        [PropertyAttribute(Column = "Version", Access = "field", Type = "Int32", NotNull = true)]
        private int _version;

        /// <summary>
        /// These hold the parsed forms of the five string columns and are not mapped. Null means
        /// the string has not been parsed yet, and every setter fills both the string and its enum
        /// so the two stay in step.
        /// </summary>
        private IntakeOutputType? _eventTypeEnum;
        private IntakeRoute? _intakeRouteEnum;
        private IntakeType? _intakeTypeEnum;
        private OutputType? _outputTypeEnum;
        private OutputMethod? _outputMethodEnum;

        public Guid Id {
            get { return _id; }
        }

        public Guid PatientId {
            get { return _patientId; }
        }

        public DateTime EventDateTime {
            get { return _eventDateTime; }
            set {
                SetPropertyValue(ref _eventDateTime, value, "EventDateTime");
            }
        }

        public IntakeOutputType EventType {
            get {
                // Parses _eventType on the first read, with Intake given to TryParse as the
                // fallback, and serves later reads from the cached value. This enum has no
                // Undefined value here, so the default is Intake.
                if (!_eventTypeEnum.HasValue) _eventTypeEnum = _eventType.TryParse(IntakeOutputType.Intake);
                return _eventTypeEnum.Value;
            }
            set {
                _eventTypeEnum = value;
                // The enum name is written to the column for every value, whereas the other four
                // enum setters store null for Undefined.
                SetPropertyValue(ref _eventType, value.ToString(), "EventType");
            }
        }

        public IntakeRoute IntakeRoute {
            get {
                if (!_intakeRouteEnum.HasValue) _intakeRouteEnum = _intakeRoute.TryParse(IntakeRoute.Undefined);
                return _intakeRouteEnum.Value;
            }
            set {
                _intakeRouteEnum = value;
                // Undefined is written as null rather than as its name, which leaves the column
                // empty; on reload the getter passes Undefined as the fallback for that string.
                SetPropertyValue(ref _intakeRoute, value == IntakeRoute.Undefined ? null : value.ToString(), "IntakeRoute");
            }
        }

        public IntakeType IntakeType {
            get {
                if (!_intakeTypeEnum.HasValue) _intakeTypeEnum = _intakeType.TryParse(IntakeType.Undefined);
                return _intakeTypeEnum.Value;
            }
            set {
                _intakeTypeEnum = value;
                SetPropertyValue(ref _intakeType, value == IntakeType.Undefined ? null : value.ToString(), "IntakeType");
            }
        }

        public int? VolumeInML {
            get { return _volumeInML; }
            set {
                SetPropertyValue(ref _volumeInML, value, "VolumeInML");
            }
        }

        public int? ConsumedPct {
            get { return _consumedPct; }
            set {
                SetPropertyValue(ref _consumedPct, value, "ConsumedPct");
            }
        }

        public OutputType OutputType {
            get {
                if (!_outputTypeEnum.HasValue) _outputTypeEnum = _outputType.TryParse(OutputType.Undefined);
                return _outputTypeEnum.Value;
            }
            set {
                _outputTypeEnum = value;
                SetPropertyValue(ref _outputType, value == OutputType.Undefined ? null : value.ToString(), "OutputType");
            }
        }

        public OutputMethod OutputMethod {
            get {
                if (!_outputMethodEnum.HasValue) _outputMethodEnum = _outputMethod.TryParse(OutputMethod.Undefined);
                return _outputMethodEnum.Value;
            }
            set {
                _outputMethodEnum = value;
                SetPropertyValue(ref _outputMethod, value == OutputMethod.Undefined ? null : value.ToString(), "OutputMethod");
            }
        }

        public string Note {
            get { return _note; }
            set {
                SetPropertyValue(ref _note, value, "Note");
            }
        }

        #endregion

        #region Domain logic

        /// <summary>
        /// Runs inside DataPortal.Create. Because of the chained assignment, DateTime.Now is read
        /// once, so the created and modified timestamps start out identical, and the logged-in user
        /// becomes both creator and last modifier.
        /// </summary>
        protected override void DataPortal_Create() {
            _createdByUserId = _lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
            _createdDateTime = _lastModifiedDateTime = DateTime.Now;
        }

        /// <summary>
        /// The modifier and time are stamped before the base update runs, so the new stamps are in
        /// place when the base class writes the row.
        /// </summary>
        protected override void DataPortal_Update() {
            _lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
            _lastModifiedDateTime = DateTime.Now;
            base.DataPortal_Update();
        }

        /// <summary>
        /// While offline, the entry is stored in the local repository under Id, and whatever
        /// SaveItem returns is handed back. MarkAsNotChild is called only on the online path.
        /// </summary>
        public override PatientIntakeOutput Save() {
            if (OfflineMonitor.CurrentlyOffline)
                return OfflineMonitor.LocalRepository.SaveItem(this, Id);
            else {
                MarkAsNotChild();
                return base.Save();
            }
        }

        protected override object GetIdValue() {
            return _id;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// A comb GUID is assigned at construction, so a new entry already has the Id that Save
        /// uses as its local repository key while offline.
        /// </summary>
        private PatientIntakeOutput() {
            _id = Database.GenerateCombGUID();
        }

        /// <summary>
        /// DataPortal.Create runs DataPortal_Create for the audit stamps before the patient key is
        /// set. PatientId has no setter, so apart from the cache constructor, this is the only
        /// place here that sets it.
        /// </summary>
        public static PatientIntakeOutput Create(Guid patientId) {
            PatientIntakeOutput intakeOutput = DataPortal.Create<PatientIntakeOutput>();
            intakeOutput._patientId = patientId;
            return intakeOutput;
        }

        public static PatientIntakeOutput Get(Guid id) {
            // An empty id returns null without calling the data portal or the local repository.
            if (id == Guid.Empty) return null;

            PatientIntakeOutput inner = DataPortal.Fetch<PatientIntakeOutput>(new IdentityCriteria(typeof(PatientIntakeOutput), id));
            // The local repository is searched only when the data portal returns null and offline
            // support is enabled. The search is a linear scan of all PatientIntakeOutputData items
            // for a matching GUID.
            if (inner != null)
                return inner;
            else if (OfflineMonitor.OfflineEnabled) {
                PatientIntakeOutputData item = ((ISplitRepository)OfflineMonitor.LocalRepository).GetItems<PatientIntakeOutputData>().FirstOrDefault(x => x.GUID == id);
                if (item != null)
                    return new PatientIntakeOutput(item);
            }

            return null;
        }

        public ICachedItem[] ToLocalItemCache() {
            // DateTime.SpecifyKind keeps each clock value and only resets its kind; for example,
            // 08:15 marked Local is stored as 08:15 Unspecified. IsNew is copied so the cache
            // constructor can restore insert or update behaviour. CaregiverFullName is the user
            // logged in at caching time, not looked up from _createdByUserId.
            ICachedItem[] saveLocalData = new PatientIntakeOutputData[] {
                new PatientIntakeOutputData {
                    Id = Id,
                    PatientId = PatientId,
                    EventDateTime = DateTime.SpecifyKind(EventDateTime, DateTimeKind.Unspecified),
                    EventType = EventType,
                    IntakeRoute = IntakeRoute,
                    IntakeType = IntakeType,
                    VolumeInML = VolumeInML,
                    ConsumedPct = ConsumedPct,
                    OutputType = OutputType,
                    OutputMethod = OutputMethod,
                    Note = Note,
                    CreatedByUserId = _createdByUserId,
                    CreatedDateTime = DateTime.SpecifyKind(_createdDateTime, DateTimeKind.Unspecified),
                    LastModifiedUserId = _lastModifiedUserId,
                    LastModifiedDateTime = DateTime.SpecifyKind(_lastModifiedDateTime, DateTimeKind.Unspecified),
                    IsNew = this.IsNew,
                    CaregiverFullName = UserIdentity.LoggedInUser.FullName
                }
            };

            return saveLocalData;
        }

        /// <summary>
        /// Calls the base save directly, skipping both the offline check and the MarkAsNotChild
        /// call that Save makes.
        /// </summary>
        public PatientIntakeOutput SaveNormal() {
            return base.Save();
        }

        /// <summary>
        /// Any cached item that is not PatientIntakeOutputData yields null instead of an entry with
        /// default fields.
        /// </summary>
        public PatientIntakeOutput FromLocalItemCache(ICachedItem item) {
            if (item is PatientIntakeOutputData)
                return new PatientIntakeOutput(item);
            else
                return null;
        }

        /// <summary>
        /// Rebuilds an entry from cached data and keeps its cached new or old state, so a later save
        /// is treated as an insert or an update. A non-matching item leaves every field at its default.
        /// </summary>
        public PatientIntakeOutput(ICachedItem item) {
            PatientIntakeOutputData data = item as PatientIntakeOutputData;
            if (data != null) {
                _id = data.Id;
                _patientId = data.PatientId;
                _eventDateTime = data.EventDateTime;

                // Each string field is set together with its enum, so the getters return the
                // stored enum without parsing. Enum names are stored here even for Undefined,
                // whereas the property setters store null for it.
                _eventType = data.EventType.ToString(); _eventTypeEnum = data.EventType;
                _intakeRoute = data.IntakeRoute.ToString(); _intakeRouteEnum = data.IntakeRoute;
                _intakeType = data.IntakeType.ToString(); _intakeTypeEnum = data.IntakeType;

                _volumeInML = data.VolumeInML;
                _consumedPct = data.ConsumedPct;

                _outputType = data.OutputType.ToString(); _outputTypeEnum = data.OutputType;
                _outputMethod = data.OutputMethod.ToString(); _outputMethodEnum = data.OutputMethod;

                _note = data.Note;
                _createdByUserId = data.CreatedByUserId;
                _createdDateTime = data.CreatedDateTime;
                _lastModifiedUserId = data.LastModifiedUserId;
                _lastModifiedDateTime = data.LastModifiedDateTime;

                if (data.IsNew)
                    MarkNew();
                else
                    MarkOld();
            }
        }

        #endregion

        #region Serialization

        /// <summary>
        /// The base state is handled first. Then each field is passed by reference with a string
        /// key and the getState flag, so one list of calls serves both directions. The enum fields
        /// are included, so a restored object keeps its parsed values. Keys must stay identical for
        /// writing and reading.
        /// </summary>
        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false) {
            base.RegisterState(info, getState);

            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_patientId", ref _patientId, getState);
            GetOrSet(info, "_eventDateTime", ref _eventDateTime, getState);
            GetOrSet(info, "_eventType", ref _eventType, getState);
            GetOrSet(info, "_intakeRoute", ref _intakeRoute, getState);
            GetOrSet(info, "_intakeType", ref _intakeType, getState);
            GetOrSet(info, "_volumeInML", ref _volumeInML, getState);
            GetOrSet(info, "_consumedPct", ref _consumedPct, getState);
            GetOrSet(info, "_outputType", ref _outputType, getState);
            GetOrSet(info, "_outputMethod", ref _outputMethod, getState);
            GetOrSet(info, "_note", ref _note, getState);
            GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
            GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
            GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
            GetOrSet(info, "_version", ref _version, getState);

            GetOrSet(info, "_eventTypeEnum", ref _eventTypeEnum, getState);
            GetOrSet(info, "_intakeRouteEnum", ref _intakeRouteEnum, getState);
            GetOrSet(info, "_intakeTypeEnum", ref _intakeTypeEnum, getState);
            GetOrSet(info, "_outputTypeEnum", ref _outputTypeEnum, getState);
            GetOrSet(info, "_outputMethodEnum", ref _outputMethodEnum, getState);
        }

        #endregion

    }
}
