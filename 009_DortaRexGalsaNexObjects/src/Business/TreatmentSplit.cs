using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate;
using NHibernate.Linq;
using NHibernate.Mapping.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Objects.Commands;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// Represents a split of a <see cref="Treatment"/>. Each <see cref="Treatment"/> is required to have at least one split. A split is also
    /// where <see cref="TreatmentSchedule"/>s are defined.
    /// 
    /// When a <see cref="Treatment"/> is split into more than one record using <c>Add Other Treatments</c> on the Treatment Orders screen, 
    /// the resulting list is used to create multiple <see cref="Treatment"/>s. Multiple <see cref="Treatment"/>s are placed in a
    /// collection and had separate schedules and manage their own administrations.The idea here is that though the instructions or 
    /// overall directions for giving the medication might be the same, how it is being given may be different in some way, (i.e. giving
    /// part of the medication via an IV and the rest via PO but on the same orders for example).
    /// </summary>
    [ChangeTracking(TypeName = "Split", Enabled = true, GUIDMember = "_guid", VersionMember = "_recordVersion", ParentGUIDMember = "_treatmentGuid")]
    [Serializable]
    [Class(Table = "tblTreatmentSplit", Lazy = false)]
    public class TreatmentSplit : BusinessBase<TreatmentSplit>
    {
        #region Members

        /// <summary>
        /// UnsavedValue is the empty GUID, so NHibernate treats a split whose _guid is Guid.Empty
        /// as unsaved; MarkAsNew relies on this by clearing the GUID.
        /// </summary>
        [Id(0, Name = "_guid", Column = "GUID", Access = "field", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _guid;

        /// <summary>
        /// NHibernate increments this version on each update; CreateUpdateChangeLogData logs
        /// _recordVersion + 1 to match the version the pending save will write.
        /// </summary>
        [Version(Name = "_recordVersion", Column = "Version", Access = "field", Type = "Int32")]
        private int _recordVersion;

        [Property(Column = "TreatmentGUID", Access = "field", Type = "Guid")]
        private Guid _treatmentGuid;

        [Property(Column = "SequenceNo", Access = "field", Type = "Int32")]
        private int _sequenceNo;

        [Property(Column = "Instructions", Access = "field", Type = "String", Length = 1000)]
        private string _instructions;

        [Property(Column = "StartDate", Access = "field", Type = "DateTime", NotNull = false)]
        private DateTime? _startDate;

        [Property(Column = "EndDate", Access = "field", Type = "DateTime", NotNull = false)]
        private DateTime? _endDate;

        [Property(Column = "EndDateOverride", Access = "field", Type = "DateTime", NotNull = false)]
        private DateTime? _endDateOverride;

        [Property(Column = "PRN", Type = "YesNo", Access = "field")]
        private bool _prn;

        [Property(Column = "PharmacyUniqueId", Access = "field", Type = "String", Length = 50)]
        private string _pharmacyUniqueId;

        [Property(Column = "UpdatedByContactGUID", Type = "Guid", Access = "field")]
        private Guid _updatedByContactGUID;

        [Property(Column = "FacilityNote", Type = "String", Length = 1000, Access = "field")]
        private string _facilityNote;

        [Property(Column = "InstructionsOverride", Type = "String", Length = 1000, Access = "field")]
        private string _instructionsOverride;

        [Property(Column = "IsManual", Type = "Boolean", Access = "field")]
        private bool isManual;


        [Property(Column = "MinPRNDosage", Type = "Decimal", Access = "field", NotNull = false)]
        private decimal? _minPRNDosage;

        [Property(Column = "MaxPRNDosage", Type = "Decimal", Access = "field", NotNull = false)]
        private decimal? _maxPRNDosage;

        [Property(Column = "IsSlidingScaleSplit", Type = "Boolean", Access = "field", NotNull = false)]
        private bool? _slidingScale;

        [Property(Column = "CalculatorXML", Type = "String", Length = 2000, Access = "field", NotNull = false)]
        private string _calculatorXml;

        private TreatmentSchedules _treatmentSchedules;

        #endregion Members

        #region Constructors

        /// <summary>
        /// INTERNAL USE ONLY
        /// 
        /// Handles construction as a child of another object.
        /// </summary>
        internal TreatmentSplit() { }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// This is required by MarkableBase. This should NOT be used by external classes, instead use <see cref="GUID"/>.
        /// </summary>
        /// <returns><see cref="GUID"/></returns>
        protected override object GetIdValue() { return _guid; }

        /// <summary>
        /// Gets the GUID for the current <see cref="TreatmentSplit"/>.
        /// </summary>
        public Guid GUID { get { return _guid; } }

        internal void GenerateGuid()
        {
            // Only a new split with an empty GUID may get one, so an existing row is never given a
            // second identity.
            if ((!this.IsNew) || (_guid != Guid.Empty)) throw new InvalidOperationException("Can only create new GUID for new Split with no GUID assigned.");

            _guid = Database.GenerateCombGUID();
        }

        /// <summary>
        /// Gets the parent <see cref="Treatment"/> GUID.
        /// </summary>
        public Guid TreatmentGuid
        {
            get { return GetPropertyValue(_treatmentGuid); }
            set { SetPropertyValue(ref _treatmentGuid, value); }
        }
        /// <summary>
        /// Gets the Split Sequence No
        /// </summary>
        public int SequenceNo
        {
            get { return GetPropertyValue(_sequenceNo); }
            set { SetPropertyValue(ref _sequenceNo, value); }
        }

        /// <summary>
        /// Gets or sets the History (or whatever) Instructions.
        /// </summary>

        public string Instructions
        {
            get { return GetPropertyValue(_instructions); }
            set { SetPropertyValue(ref _instructions, value); }
        }

        /// <summary>
        /// Gets or sets the Physicians Instructions. This is done so we can support 
        /// overriding the History data with the Physicians data.
        /// </summary>
        public string InstructionsOverride
        {
            get { return GetPropertyValue(_instructionsOverride); }
            set { SetPropertyValue(ref _instructionsOverride, value, "InstructionsOverride"); }
        }

        public bool IsManual
        {
            get { return GetPropertyValue(isManual); }
            set { SetPropertyValue(ref isManual, value, "IsManual"); }
        }

        /// <summary>
        /// Gets or sets the Facilities Instructions/Notes.  This is done so we can support 
        /// including instructions from both the Physicians Order and Pharmacy.
        /// </summary>
        public string FacilityNote
        {
            get { return GetPropertyValue(_facilityNote); }
            set { SetPropertyValue(ref _facilityNote, value); }
        }

        /// <summary>
        /// Gets or sets the Pharmacy Link Id.
        /// </summary>
        public string PharmacyUniqueId
        {
            get { return GetPropertyValue(_pharmacyUniqueId); }
            set { SetPropertyValue(ref _pharmacyUniqueId, value); }
        }

        /// <summary>
        /// Gets or sets the start date and time.
        /// </summary>
        public DateTime? StartDateTime
        {
            get { return GetPropertyValue(_startDate); }
            set { SetPropertyValue(ref _startDate, value); }
        }

        /// <summary>
        /// Gets or sets the end date and time.
        /// </summary>
        public DateTime? EndDateTime
        {
            get { return GetPropertyValue(_endDate); }
            set
            {
                SetPropertyValue(ref _endDate, value);
            }
        }

        /// <summary>
        /// Gets or sets this if we need to override the EndDateTime
        /// </summary>
        public DateTime? EndDateOverride
        {
            get { return GetPropertyValue(_endDateOverride); }
            set { SetPropertyValue(ref _endDateOverride, value); }
        }

        /// <summary>
        /// Gets or sets if this is a PRN split.
        /// </summary>
        public virtual bool PRN
        {
            get { return GetPropertyValue(_prn); }
            set
            {
                // The schedules are cleared only when PRN actually changes to true; setting true
                // again, or setting false, leaves them untouched.
                if (SetPropertyValue(ref _prn, value, "PRN") && value == true)
                {
                    // need to clear schedules
                    if (TreatmentSchedules.Count > 0)
                    {
                        // Clearing the list here means a split that becomes PRN loses its saved
                        // schedules on its next save.
                        TreatmentSchedules.Clear();
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the lower bound of the PRN dosage range.
        /// </summary>
        public decimal? MinPRNDosage
        {
            // Unlike the other getters, this returns the field directly and does not go through
            // GetPropertyValue.
            get { return _minPRNDosage; }
            set
            {
                SetPropertyValue(ref _minPRNDosage, value, "MinPRNDosage");
            }
        }

        /// <summary>
        /// Gets or sets the upper bound of the PRN dosage range.
        /// </summary>
        public decimal? MaxPRNDosage
        {
            get { return _maxPRNDosage; }
            set
            {
                SetPropertyValue(ref _maxPRNDosage, value, "MaxPRNDosage");
            }
        }

        /// <summary>
        /// Returns a list of <see cref="TreatmentSchedule"/> objects that are part of this <see cref="TreatmentSplit"/>.
        /// </summary>
        public TreatmentSchedules TreatmentSchedules
        {
            get
            {
                if (_treatmentSchedules == null)
                {
                    // Schedules are fetched lazily on first access using the current treatment and
                    // split GUIDs. On a new split both GUIDs can still be empty when this runs,
                    // and the cached list is not refetched after they change.
                    _treatmentSchedules = TreatmentSchedules.Get(_treatmentGuid, _guid);
                }
                return _treatmentSchedules;
            }
        }

        #endregion Properties

        #region Methods

        internal void MarkAsNew()
        {
            // The schedules are loaded, if needed, and marked new before the GUIDs are cleared, so
            // they are still fetched under the old keys.
            foreach (TreatmentSchedule schedule in this.TreatmentSchedules)
            {
                schedule.MarkAsNew();
            }

            // An empty GUID matches the mapping's UnsavedValue, so the next save inserts a new row
            // instead of updating the old one.
            _guid = Guid.Empty;

            _treatmentGuid = Guid.Empty;

            // MarkNew runs last, after every key has been cleared.
            MarkNew();
        }

        /// <summary>
        /// Returns true if the <see cref="TreatmentSplit"/> passes all validity rules.
        /// </summary>
        public override bool IsValid
        {
            // The split is valid only if its own rules pass and its schedule list is valid too.
            // Reading this property loads the schedules if they are not loaded yet.
            get { return base.IsValid && TreatmentSchedules.IsValid; }
        }

        /// <summary>
        /// Returns true if the <see cref="TreatmentSplit"/> has changed or if the <see cref="TreatmentSchedules"/> are dirty.
        /// </summary>
        public override bool IsDirty
        {
            // A change to a schedule alone is enough to make the split dirty, so
            // TreatmentSplits.Save writes a change log for it.
            get { return base.IsDirty || TreatmentSchedules.IsDirty; }
        }



        /// <summary>
        /// Gets the <see cref="TreatmentResultList"/> for the <see cref="TreatmentSplit"/>.  This list represents historical
        /// administrations for the <see cref="TreatmentSplit"/>.
        /// </summary>
        public TreatmentResultList GetHistory()
        {
            return TreatmentResultList.Get(_treatmentGuid, _guid);
        }
        public bool IsSlidingScale
        {
            // A null stored value reads as false.
            get { return GetPropertyValue(_slidingScale ?? false); }
            set
            {
                // False is stored as null rather than false, so the nullable column only ever
                // holds true or null.
                if (value)
                {
                    SetPropertyValue(ref _slidingScale, value, "IsSlidingScaleSplit");
                }
                else
                {
                    SetPropertyValue(ref _slidingScale, null, "IsSlidingScaleSplit");
                }
            }
        }

        /// <summary>
        /// Assign a string with name/value pairs seperated by equals signs.
        /// Name/Value pairs are seperated by the delimiter character
        /// which is a "tilde" (~)  
        /// It's imperitive that this prop is not loaded with unneeded user input
        /// like line feeds or other special characters.  This is to keep the
        /// footprint small.  If you overload this with junk, the resulting string
        /// might be too long to insert (2000 character limit on db)
        /// </summary>
        public string CalculatorXML
        {
            get { return GetPropertyValue(_calculatorXml); }
            set
            {
                // The column holds at most 2000 characters, so an oversized value can fail on
                // insert.
                SetPropertyValue(ref _calculatorXml, value, "CalculatorXML", false);
            }
        }

        /// <summary>
        /// Call this to break down the string into an object
        /// </summary>
        public CalculatorList Calculators
        {
            get
            {
                // A new CalculatorList is parsed from CalculatorXML on every read, so changes made
                // to the returned list are not written back.
                CalculatorList list = new CalculatorList(this.CalculatorXML);
                return list;
            }
        }

        #endregion Methods

        internal void SetContactGUID(Guid updatedByContactGUID)
        {
            this._updatedByContactGUID = updatedByContactGUID;
        }

        internal LogChangesCommand CreateUpdateChangeLogData(DateTime asOfDate)
        {

            ChangeTrackingAttribute tracking = ChangeTrackingAttribute.FromType(this.GetType());

            // "U" marks an update, and the version is the one this save will produce. The entry
            // records the logged-in user, not _updatedByContactGUID.
            LogChangesCommand logData = new LogChangesCommand(_guid, _recordVersion + 1, "Split", "U", _treatmentGuid,
                UserIdentity.LoggedInUser.ContactGUID, null, asOfDate, null, this.ImportLogId);

            this.PopulateChangedValues(logData);

            // Returns null when no tracked value changed, so callers skip logging.
            if (logData.Count > 0) return logData;
            else return null;

        }


        #region BusinessBase

        /// <summary>
        /// INTERNAL - This overridden method is called from a <see cref="TreatmentSplits"/> parent object.
        /// </summary>
        /// <param name="session">Session</param>
        public override void Save(ISession session)
        {
            Save(session, DateTime.Now);
        }

        public void Save(ISession session,DateTime editDateTime)
        {        
            // Calculator data is kept only for sliding-scale splits and is discarded on save
            // otherwise.
            if (!_slidingScale.GetValueOrDefault())
            {
                _calculatorXml = null;
            }

            // The split is saved before its schedules, because the save can assign the split GUID
            // that the schedules are then stamped with.
            base.Save(session);

            // after save because we may get a new guid.
            foreach (TreatmentSchedule schedule in this.TreatmentSchedules)
            {
                // Existing schedules already tied to this split keep their keys. New ones, and
                // ones moved from another split, are re-keyed to this split.
                if ((!schedule.IsNew) && (schedule.SplitGuid == _guid))
                    continue;

                schedule.TreatmentGuid = _treatmentGuid;
                schedule.SplitGuid = _guid;
            }

            // The backing field is used here; the loop above has already loaded it through the
            // property.
            this._treatmentSchedules.Save(session, editDateTime);
        }

        /// <summary>
        /// Creates a new <see cref="TreatmentSplit"/> as a child to another object.
        /// </summary>
        internal static TreatmentSplit CreateChild()
        {
            TreatmentSplit split = DortaRex.GalsaNex.Core.DataPortal.Create<TreatmentSplit>();
            // The split is marked as a child so that it is saved through its parent list rather
            // than on its own.
            split.MarkAsChild();

            return split;
        }

        /// <summary>
        /// Creates a new <see cref="TreatmentSplit"/>. This method should not be called by a normal client.
        /// </summary>
        protected override void DataPortal_Create()
        {
        }

        #endregion BusinessBase Overrides

        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_sequenceNo", ref _sequenceNo, getState);
            GetOrSet(info, "_instructions", ref _instructions, getState);
            GetOrSet(info, "_startDate", ref _startDate, getState);
            GetOrSet(info, "_endDate", ref _endDate, getState);
            GetOrSet(info, "_endDateOverride", ref _endDateOverride, getState);
            GetOrSet(info, "_prn", ref _prn, getState);
            GetOrSet(info, "_pharmacyUniqueId", ref _pharmacyUniqueId, getState);
            GetOrSet(info, "_updatedByContactGUID", ref _updatedByContactGUID, getState);
            GetOrSet(info, "_facilityNote", ref _facilityNote, getState);
            GetOrSet(info, "_instructionsOverride", ref _instructionsOverride, getState);
            GetOrSet(info, "isManual", ref isManual, getState);
            GetOrSet(info, "_minPRNDosage", ref _minPRNDosage, getState);
            GetOrSet(info, "_maxPRNDosage", ref _maxPRNDosage, getState);
            GetOrSet(info, "_slidingScale", ref _slidingScale, getState);
            GetOrSet(info, "_calculatorXml", ref _calculatorXml, getState);
            // The loaded schedule list is serialized along with the split, so it is not fetched
            // again after deserialization.
            GetOrSet(info, "_treatmentSchedules", ref _treatmentSchedules, getState);
        }
    }
}
