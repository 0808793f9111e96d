/*
 * A patient chart note mapped to tblPatientChartNote, with change tracking and offline support.
 * The mapped fields hold the patient, an optional treatment, the category, the author contact, the
 * entry and event times and the text. Three unmapped strings hold display names that Init fills in
 * from lookup lists. Save chooses a path: when offline it hands the note to the local repository,
 * and when online it clears the child mark and saves through the base class. The ISaveLocal
 * members ToLocalItemCache and FromLocalItemCache convert the note to and from a ChartNoteData
 * cache record.
 */
namespace DortaRex.GalsaNex.Objects.Business
{
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;

    using DortaRex.GalsaNex.Core;
    using DortaRex.GalsaNex.Core.Offline;
    using DortaRex.GalsaNex.Core.Offline.UploadCache;
    using DortaRex.GalsaNex.Core.Serialization.Mobile;
    using DortaRex.GalsaNex.Core.Sql.Filtration;
    using DortaRex.GalsaNex.Objects.Attributes;
    using DortaRex.GalsaNex.Objects.Business.Base;
    using DortaRex.GalsaNex.Objects.Business.Facility;
    using DortaRex.GalsaNex.Objects.Business.Security;
    using DortaRex.GalsaNex.Objects.Offline;
    using DortaRex.GalsaNex.Objects.Offline.UploadCache;
    using DortaRex.GalsaNex.Objects.Utils;

    using NHibernate;
    using NHibernate.Mapping.Attributes;

    using GalsaNex.Objects.ReadOnly;

    [Serializable]
    [Class(0, Table = "tblPatientChartNote", Lazy = false)] // Lazy is false b/c this has reference properties - otherwise proxy created
    [ChangeTracking(TypeName = "PatientChartNote", Enabled = true, GUIDMember = "_guid")]
    [OfflineClass(CanCreate = true, PreferSaveLocal = false)]
    public class PatientChartNote : BusinessBase<PatientChartNote>, ISaveLocal<PatientChartNote>
    {
        #region Property Backing Vars

        [Id(1, Name = "_guid", Column = "GUID", Type = "Guid", Access = "field", UnsavedValue = ("{" + "00000000-0000-0000-0000-000000000000" + "}"))]
        [Generator(2, Class = "guid.comb")]
        private Guid _guid = Guid.Empty;

        [Property(3, Column = "PatientGUID", Type = "Guid", Access = "field")]
        private Guid _patientGUID;

        /// <summary>
        /// The treatment is nullable, so a note need not belong to a treatment; Init resolves a
        /// description only when one is set.
        /// </summary>
        [Property(4, Column = "TreatmentGUID", Type = "Guid", Access = "field")]
        private Guid? _treatmentGUID;

        [Property(5, Column = "ChartNoteCategoryGUID", Type = "Guid", Access = "field")]
        private Guid _chartNoteCategoryGUID;

        [Property(6, Column = "EnteredDateTime", Type = "DateTime", Access = "field")]
        private DateTime _enteredDateTime;

        [Property(7, Column = "NoteText", Type = "String", Length = 3000, Access = "field")]
        private string _noteText;

        [Property(8, Column = "ContactGUID", Type = "Guid", Access = "field")]
        private Guid _contactGUID;

        /// <summary>
        /// Save sets this to true for any note that is not new, and it drives IsModifiedImage; it
        /// is not copied into the local cache record.
        /// </summary>
        [Property(9, Column = "IsModified", Type = "Boolean", Access = "field", NotNull = false)]
        private bool _isModified = false;

        [Property(10, Column = "EventDateTime", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _eventDateTime;

        /// <summary>
        /// These display strings are not mapped to columns. They stay null until Init fills them or
        /// RegisterState restores them.
        /// </summary>
        private string _chartNoteCategory;
        private string _contact;

        private string _treatmentDescription;

        #endregion Property Backing Vars

        #region Public Properties

        public Guid GUID
        {
            get { return _guid; }
        }

        public Guid PatientGUID
        {
            get { return GetPropertyValue<Guid>(_patientGUID); }
            set
            {
                SetPropertyValue(ref _patientGUID, value, false);
            }
        }

        public Guid? TreatmentGUID
        {
            get
            {
                return GetPropertyValue<Guid?>(_treatmentGUID);
            }
            set
            {
                SetPropertyValue(ref _treatmentGUID, value, false);
            }
        }

        public string TreatmentDescription
        {
            get
            {
                return _treatmentDescription;
            }
            set
            {
                _treatmentDescription = value;
            }
        }

        [ChangeTrackingProperty(FriendlyName = "Category", TableName = "tblChartNoteCategory", TableKeyField = "GUID", TableNameField = "CategoryTitle")]
        public Guid ChartNoteCategoryGUID
        {
            get
            {
                return GetPropertyValue<Guid>(_chartNoteCategoryGUID);
            }
            set
            {
                SetPropertyValue(ref _chartNoteCategoryGUID, value, "Category");
            }
        }

        public string ChartNoteCategory
        {
            get
            {
                return _chartNoteCategory;
            }
        }

        public DateTime EnteredDateTime
        {
            get
            {
                return GetPropertyValue<DateTime>(_enteredDateTime);
            }
            set
            {
                SetPropertyValue(ref _enteredDateTime, value, "EnteredDateTime");
            }
        }

        public string NoteText
        {
            get
            {
                return GetPropertyValue<string>(_noteText);
            }
            set
            {
                SetPropertyValue(ref _noteText, value, "NoteText");
            }
        }

        [ChangeTrackingProperty(FriendlyName = "Caregiver", TableName = "tblContact", TableKeyField = "GUID", TableNameField = "FirstName + ' ' + LastName", UseForDelete = true)]
        public Guid ContactGUID
        {
            get
            {
                return GetPropertyValue<Guid>(_contactGUID);
            }
            set
            {
                SetPropertyValue(ref _contactGUID, value, "ContactGUID");
            }
        }

        [ChangeTrackingProperty(PropertyName = "EventDateTime")]
        public DateTime? EventDateTime
        {
            get { return GetPropertyValue<DateTime?>(_eventDateTime); }
            set
            {
                SetPropertyValue(ref _eventDateTime, value, "EventDateTime");
            }
        }

        /// <summary>
        /// The event time is used when present and the entry time otherwise. For example, a note
        /// entered at 10:00 about an event at 08:00 reports 08:00, and the same note with no event
        /// time reports 10:00.
        /// </summary>
        public DateTime ObservedDateTime
        {
            get
            {
                return EventDateTime ?? EnteredDateTime;
            }
        }

        public string Contact
        {
            get
            {
                return _contact;
            }
        }

        public System.Drawing.Image IsModifiedImage
        {
            get
            {
                // The pencil icon is returned only for notes that were saved again after creation;
                // every other note yields null.
                if (!_isModified)
                    return null;
                return Properties.Resources.fa_pencil;
            }
        }

        #endregion Public Properties

        #region Business Methods

        protected override object GetIdValue()
        {
            return _guid;
        }

        protected override void AddBusinessRules()
        {
        }

        /// <summary>
        /// Creates a new child note for the given patient, entered by the logged in user.
        /// </summary>
        /// <param name="patientGUID"></param>
        /// <returns></returns>
        internal static PatientChartNote CreateChild(Guid patientGUID)
        {
            // The patient key is written to the field, while the author is set through the
            // ContactGUID setter from the logged-in user.
            PatientChartNote cn = DataPortal.Create<PatientChartNote>();

            cn.MarkAsChild();

            cn.ContactGUID = UserIdentity.LoggedInUser.ContactGUID;
            cn._patientGUID = patientGUID;

            return cn;
        }

        protected override void DataPortal_Create()
        {
        }

        public override PatientChartNote Save()
        {
            if (!IsNew)
            {
                // Any save of an already stored note flags it as edited, whether or not its
                // content changed.
                this._isModified = true;
            }

            // An entry time before year 2000 is replaced with the current time. This includes
            // DateTime.MinValue (year 1) on a note whose EnteredDateTime was never set.
            if (_enteredDateTime.Year < 2000)
                _enteredDateTime = DateTime.Now;

            PatientChartNote result = null;
            // Offline, the note goes to the local repository keyed by GUID, and the result of that
            // call is returned instead of a server save.
            if (OfflineMonitor.CurrentlyOffline)
            {
                result = OfflineMonitor.LocalRepository.SaveItem(this, GUID);
            }
            else
            {
                // Notes from CreateChild are child objects, so the child mark is cleared before
                // the base save is called on the note itself.
                MarkAsNotChild();
                result = base.Save();
            }

            return result;
        }

        public override void Save(ISession session)
        {
            base.Save(session);
        }

        #endregion Business Methods

        /// <summary>
        /// Based off the current categoryguid,userguid,treatmentguid lets grab their displayable names
        /// </summary>
        public void Init(ChartNoteCategories categories, UserInfo_Name user, TreatmentList treatments)
        {
            // An unknown category gives a null name. The user is taken as given and not matched
            // against ContactGUID, so a null user clears the contact name.
            ChartNoteCategory cat = categories.FirstOrDefault(c => c.GUID == _chartNoteCategoryGUID);

            _chartNoteCategory = cat != null ? cat.CategoryTitle : null;

            _contact = user != null ? user.FullName : null;

            if (TreatmentGUID.HasValue)
            {
                // If the treatment list is null or has no match, the description becomes "?".
                // Notes without a treatment keep their current description.
                TreatmentInfo tInfo = treatments != null ? treatments.FirstOrDefault(t => t.GUID == TreatmentGUID.Value) : null;

                TreatmentDescription = tInfo?.Description ?? "?";
            }
        }

        public ICachedItem[] ToLocalItemCache()
        {
            var result = new ChartNoteData();

            // A comb GUID is assigned here when the note has none, so the cached record and this
            // note share the same key before any server insert.
            if (_guid == Guid.Empty)
                _guid = Database.GenerateCombGUID();

            result.GUID = _guid;
            // Carrying IsNew lets the cache record whether the note already existed in the
            // database.
            result.IsNew = IsNew;
            result.ChartCategoryGUID = _chartNoteCategoryGUID;
            result.ContactGUID = _contactGUID;
            // SpecifyKind only relabels the kind and does not shift the clock value, so a local
            // 14:30 is stored as an unspecified 14:30.
            result.EnteredDateTime = DateTime.SpecifyKind(_enteredDateTime, DateTimeKind.Unspecified);
            result.NoteText = _noteText;
            result.PatientGUID = _patientGUID;
            result.TreatmentGUID = _treatmentGUID;

            return new ICachedItem[] { result };
        }

        /// <summary>
        /// This goes straight to the base save and skips the offline check, the edit flag and the
        /// entry-time fix that Save applies.
        /// </summary>
        public PatientChartNote SaveNormal()
        {
            return base.Save();
        }

        public PatientChartNote FromLocalItemCache(ICachedItem item)
        {
            // The cast throws InvalidCastException for any item that is not a ChartNoteData.
            ChartNoteData d = (ChartNoteData)item;
            _guid = d.GUID;
            _contactGUID = d.ContactGUID;
            _patientGUID = d.PatientGUID;
            _enteredDateTime = d.EnteredDateTime;
            _noteText = d.NoteText;
            _chartNoteCategoryGUID = d.ChartCategoryGUID;
            // EventDateTime, the edit flag and the display names are not restored from the cache,
            // so they keep their current values.
            _treatmentGUID = d.TreatmentGUID;

            // Marking the note old makes later saves treat it as an existing row rather than an
            // insert.
            this.MarkOld();

            return this;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_patientGUID", ref _patientGUID, getState);
            GetOrSet(info, "_treatmentGUID", ref _treatmentGUID, getState);
            GetOrSet(info, "_chartNoteCategoryGUID", ref _chartNoteCategoryGUID, getState);
            GetOrSet(info, "_enteredDateTime", ref _enteredDateTime, getState);
            GetOrSet(info, "_noteText", ref _noteText, getState);
            GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
            GetOrSet(info, "_isModified", ref _isModified, getState);
            GetOrSet(info, "_eventDateTime", ref _eventDateTime, getState);

            // The unmapped display names are serialized too, so names resolved by Init survive a
            // transfer without calling Init again.
            GetOrSet(info, "_chartNoteCategory", ref _chartNoteCategory, getState);
            GetOrSet(info, "_contact", ref _contact, getState);
            GetOrSet(info, "_treatmentDescription", ref _treatmentDescription, getState);
        }
    }
}
