/*
 * Holds one wound in a patient's history as an NHibernate-mapped business object whose columns are
 * read and written straight to fields. Three enum-valued properties (Status, Type,
 * SuspectedSource) are stored as strings and parsed lazily into nullable cache fields, with a
 * fixed fallback when the stored text does not parse. Editable setters go through
 * SetPropertyValue. Read-only strings such as FullLocation, Age, WoundTitle and CareProviders are
 * composed from stored fields for display. CreateChild and Get go through DataPortal, and
 * RegisterState moves every declared field, caches included, in and out of SerializationInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business
{

    /// <summary>
    /// Represents a wound in a Patient's history when used in the context of saving changes back to the database. 
    /// </summary>
    [Serializable]
    [Class(0, Lazy = false, SelectBeforeUpdate = true, Table = "PatientWound")]
    [ChangeTracking(TypeName = "PatientWound", Enabled = true, GUIDMember = "_id", VersionMember = "_recordVersion", ParentGUIDMember = "_patientId", NoteMember = "_notes")]
    public class PatientWound : BusinessBase<PatientWound>
    {


        #region Business Properties

        /// <summary>
        /// The mapped guid.comb generator supplies the identifier, and GetIdValue returns this
        /// field as the object's identity.
        /// </summary>
        [Id(Name = "_id", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Type = "Guid", Access = "field", Column = "Id")]
        [GeneratorAttribute(1, Class = "guid.comb")]
        protected Guid _id;

        /// <summary>
        /// NHibernate version column used for optimistic concurrency; it is read-only to callers
        /// through Version.
        /// </summary>
        [Version(Name = "_recordVersion", Column = "Version", Type = "Int32", Access = "field")]
        protected int _recordVersion;

        /// <summary>
        /// Only CreateChild sets this, writing the field directly, and ChangeTracking names it as
        /// the parent GUID member.
        /// </summary>
        [Property(Column = "PatientId", Type = "Guid", Access = "field")]
        private Guid _patientId;

        [Property(Column = "AquiredDateTime", Type = "Timestamp", Access = "field")]
        private DateTime _aquiredDateTime;

        [Property(Column = "Status", Length = 100, Type = "String", Access = "field")]
        private string _status;

        [Property(Column = "Type", Length = 100, Type = "String", Access = "field")]
        private string _type;

        [Property(Column = "Notes", Length = 100, Type = "String", Access = "field")]
        private string _notes;

        [Property(Column = "LocationArea", Length = 25, Type = "String", Access = "field")]
        private string _locationArea;

        [Property(Column = "LocationGeneral", Length = 100, Type = "String", Access = "field")]
        private string _locationGeneral;

        [Property(Column = "LocationDetail", Length = 100, Type = "String", Access = "field")]
        private string _locationDetail;

        [Property(Column = "InitialSizeDesc", Length = 200, Type = "String", Access = "field")]
        private string _initialSizeDesc;

        [Property(Column = "DrainageDesc", Length = 200, Type = "String", Access = "field")]
        private string _drainageDesc;

        [Property(Column = "TreatmentApplied", Length = 200, Type = "String", Access = "field")]
        private string _treatmentApplied;

        [Property(Column = "SuspectedSource", Length = 100, Type = "String", Access = "field")]
        private string _suspectedSource;

        /// <summary>
        /// Defaults to true, so a new wound lists "Facility" in CareProviders until a caller clears
        /// it.
        /// </summary>
        [Property(Column = "IsCareByFacility", Type = "Boolean", Access = "field")]
        private bool _isCareByFacility = true;

        [Property(Column = "IsCareByOutsideAgency", Type = "Boolean", Access = "field")]
        private bool _isCareByOutsideAgency;

        /// <summary>
        /// Nullable column; when null on a resolved wound, Age measures up to today instead.
        /// </summary>
        [Property(Column = "ResolvedDateTime", NotNull =false, Type = "Timestamp", Access = "field")]
        private DateTime? _resolvedDateTime;

        [Property(Column = "ResolvedReason", Length = 100, Type = "String", Access = "field")]
        private string _resolvedReason;

        [Property(Column = "ResolvedNotes", Length = 1000, Type = "String", Access = "field")]
        private string _resolvedNotes;


        /// <summary>
        /// Creator and last-modifier fields are stamped together in DataPortal_Create; nothing in
        /// this class updates them later.
        /// </summary>
        [Property(Column = "CreatedByUserId", Type = "Guid", Access = "field")]
        private Guid _createdByUserId;
        [Property(Column = "CreatedDateTime", Type = "Timestamp", Access = "field")]
        private DateTime _createdDateTime;


        [Property(Column = "LastModifiedUserId", Type = "Guid", Access = "field")]
        private Guid _lastModifiedUserId;
        [Property(Column = "LastModifiedDateTime", Type = "Timestamp", Access = "field")]
        private DateTime _lastModifiedDateTime;
        #endregion


        public DateTime AquiredDateTime
        {
            get { return _aquiredDateTime; }
            set { SetPropertyValue(ref _aquiredDateTime, value); }
        }

        /// <summary>
        /// Passes "Status" as the property name so change notification reports the public property,
        /// not this private wrapper.
        /// </summary>
        private string InnerStatus
        {
            get { return _status; }
            set { SetPropertyValue(ref _status, value, "Status"); }
        }

        /// <summary>
        /// Parsed cache of _status; null means it has not been parsed yet.
        /// </summary>
        private WoundStatus? _woundStatus;
        public WoundStatus Status
        {
            get
            {
                // Parses once, ignoring case, so "resolved" becomes WoundStatus.Resolved; null or
                // unrecognised text falls back to WoundStatus.New and stays cached.
                if (_woundStatus == null)
                {
                    WoundStatus value;
                    if (Enum.TryParse(_status, true, out value))
                        _woundStatus = value;
                    else
                        _woundStatus = WoundStatus.New;
                }
                return _woundStatus.Value;
            }
            set
            {
                // The cache is set first and the string second, so a later get never reparses
                // stale text.
                _woundStatus = value;
                InnerStatus = value.ToString();
            }
        }

        /// <summary>
        /// Copies the descriptive fields through their setters so each change is tracked; ids,
        /// patient, resolution and audit fields are not copied.
        /// </summary>
        public void CopyFields(PatientWound wound)
        {
            AquiredDateTime = wound.AquiredDateTime;
            Status = wound.Status;
            Type = wound.Type;
            LocationArea = wound.LocationArea;
            LocationGeneral = wound.LocationGeneral;
            LocationDetail = wound.LocationDetail;
            InitialSizeDesc = wound.InitialSizeDesc;
            DrainageDesc = wound.DrainageDesc;
            TreatmentApplied = wound.TreatmentApplied;
            SuspectedSource = wound.SuspectedSource;
            IsCareByFacility = wound.IsCareByFacility;
            IsCareByOutsideAgency = wound.IsCareByOutsideAgency;
            Notes = wound.Notes;
        }


        private string InnerType
        {
            get { return _type; }
            set { SetPropertyValue(ref _type, value, "Type"); }

        }
        /// <summary>
        /// Parsed cache of _type; null until first read or write.
        /// </summary>
        private WoundType? _woundType;
        public WoundType Type
        {
            get
            {
                // Same lazy, case-insensitive parse as Status; an unparseable or null value falls
                // back to WoundType.ArterialUlcer.
                if (_woundType == null)
                {
                    WoundType value;
                    if (Enum.TryParse(_type, true, out value))
                        _woundType = value;
                    else
                        _woundType = WoundType.ArterialUlcer;
                }
                return _woundType.Value;
            }
            set
            {
                _woundType = value;
                // The nullable is known to hold a value here, so ToString yields the enum name
                // that is stored.
                InnerType = _woundType.ToString();
            }
        }


        public string Notes
        {
            get { return _notes; }
            set { SetPropertyValue(ref _notes, value); }
        }

        public string FullLocation
        {
            get
            {
                // Blank parts are dropped before joining; for example Area "Leg", General null and
                // Detail "Heel" give "Leg - Heel", and all blank gives "".
                return String.Join(" - ", new[] { LocationArea, LocationGeneral, LocationDetail }.Where(x => !String.IsNullOrWhiteSpace(x)));
            }
        }

        public string LocationArea
        {
            get { return _locationArea; }
            set { SetPropertyValue(ref _locationArea, value); }
        }

        public string LocationGeneral
        {
            get { return _locationGeneral; }
            set { SetPropertyValue(ref _locationGeneral, value); }
        }

        public string LocationDetail
        {
            get { return _locationDetail; }
            set { SetPropertyValue(ref _locationDetail, value); }
        }

        public string InitialSizeDesc
        {
            get { return _initialSizeDesc; }
            set { SetPropertyValue(ref _initialSizeDesc, value); }
        }

        /// <summary>
        /// Gets or sets the DrainageDescription.
        /// </summary>
        /// <value>The DrainageDescription.</value>
        public string DrainageDesc
        {
            get { return _drainageDesc; }
            set { SetPropertyValue(ref _drainageDesc, value); }
        }

        /// <summary>
        /// Gets or sets the TreatmentApplied.
        /// </summary>
        /// <value>The TreatmentApplied.</value>
        public string TreatmentApplied
        {
            get { return _treatmentApplied; }
            set { SetPropertyValue(ref _treatmentApplied, value); }
        }

        /// <summary>
        /// gets or sets the suspected source
        /// </summary>
        private string InnerSuspectedSource
        {
            get { return _suspectedSource; }
            set { SetPropertyValue(ref _suspectedSource, value, "SuspectedSource"); }
        }

        /// <summary>
        /// Parsed cache of _suspectedSource; null until first read or write.
        /// </summary>
        private WoundSuspectedSource? _woundSuspectedSource;
        public WoundSuspectedSource SuspectedSource
        {
            get
            {
                // Unparseable or null stored text falls back to WoundSuspectedSource.Accident.
                if (_woundSuspectedSource == null)
                {
                    WoundSuspectedSource value;
                    if (Enum.TryParse(_suspectedSource, true, out value))
                        _woundSuspectedSource = value;
                    else
                        _woundSuspectedSource = WoundSuspectedSource.Accident;
                }
                return _woundSuspectedSource.Value;
            }
            set
            {
                _woundSuspectedSource = value;
                InnerSuspectedSource = _woundSuspectedSource.ToString();
            }
        }

        public bool IsCareByFacility
        {
            get { return _isCareByFacility; }
            set { SetPropertyValue(ref _isCareByFacility, value); }
        }

        public bool IsCareByOutsideAgency
        {
            get { return _isCareByOutsideAgency; }
            set { SetPropertyValue(ref _isCareByOutsideAgency, value); }
        }

        public DateTime CreatedDateTime
        {
            get { return _createdDateTime; }
        }

        public DateTime? ResolvedDateTime
        {
            get { return _resolvedDateTime; }
            set { SetPropertyValue(ref _resolvedDateTime, value); }
        }

        public string ResolvedReason
        {
            get { return _resolvedReason; }
            set { SetPropertyValue(ref _resolvedReason, value); }
        }

        public string ResolvedNotes
        {
            get { return _resolvedNotes; }
            set { SetPropertyValue(ref _resolvedNotes, value); }
        }

        public string Age
        {
            get
            {
                // An unsaved wound has no age to show, so it returns an empty string.
                if (IsNew)
                    return "";
                
                var endDate = DateTime.Today;
                
                // A resolved wound stops aging at its resolution date; if that date is missing,
                // the end stays at today.
                if (Status == WoundStatus.Resolved)
                {
                    if (ResolvedDateTime.HasValue)
                        endDate = ResolvedDateTime.Value.Date;
                }

                // Both ends are cut to the date, so time of day is ignored; a wound acquired ten
                // days before today gives a ten-day span to PeriodInDays.
                return TimeExtensions.PeriodInDays(endDate - AquiredDateTime.Date);
            }
        }

        public string WoundTitle
        {
            get
            {
                // With no location parts, FullLocation is empty and the title ends in "; ".
                return Type.Description() + "; " + FullLocation;
            }
        }

        public string CareProviders
        {
            get
            {
                List<string> values = new List<string>();
                if (IsCareByFacility)
                    values.Add("Facility");
                if (IsCareByOutsideAgency)
                    values.Add("Home Health/Outside Agency");

                // Joined with a bare comma; when both flags are false the result is "".
                return String.Join(",", values);
            }
        }


        #region Database Constructors




        /// <summary>
        /// Initializes a new instance of the <see cref="PatientWound"/> class.
        /// </summary>
        public PatientWound()
        {
        }


        #endregion

        #region Public BLL Members

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public Guid Id { get { return _id; } }

        /// <summary>
        /// Returns no image unless HasDocumentAttachments is set, so a grid cell stays blank for
        /// wounds without documents.
        /// </summary>
        public Image AttachmentFlag
        {
            get
            {
                if (!HasDocumentAttachments)
                    return null;
                return Resources.paperclip_small;
            }
        }

        /// <summary>
        /// Not mapped to a column; callers set it, and it travels only through RegisterState.
        /// </summary>
        private bool _hasDocumentAttachments;
        public bool HasDocumentAttachments
        {
            get { return _hasDocumentAttachments; }
            set { _hasDocumentAttachments = value; }
        }

        public int Version { get { return _recordVersion; } }

        #endregion

        #region Behavior
        /// <summary>
        /// The creator and modifier both get the logged-in user's ContactGUID and the same local
        /// DateTime.Now reading.
        /// </summary>
        protected override void DataPortal_Create()
        {
            _createdByUserId = _lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
            _createdDateTime = _lastModifiedDateTime = DateTime.Now;
        }



        protected override object GetIdValue()
        {
            return _id;
        }


        #endregion

        #region Database Factory Methods

        /// <summary>
        /// Creates the specified new child.
        /// </summary>
        /// <param name="patientGuid">The patient id.</param>
        /// <returns>PatientWound.</returns>
        public static PatientWound CreateChild(Guid patientGuid)
        {
            // DataPortal.Create runs DataPortal_Create, and the object is then marked as a child
            // before the patient id is written straight to the field, bypassing SetPropertyValue.
            var toRetun = DataPortal.Create<PatientWound>();
            toRetun.MarkAsChild();
            toRetun._patientId = patientGuid;
            return toRetun;
        }

        public static PatientWound Get(Guid id)
        {
            // An empty id returns null without calling the data portal.
            if (id == Guid.Empty)
                return null;

            return DataPortal.Fetch<PatientWound>(new IdentityCriteria(typeof(PatientWound), id));
        }
        #endregion

        /// <summary>
        /// One method serves both directions: getState picks whether values are written to or read
        /// from info, so key names must match on both sides. The base state goes first, and the
        /// parsed enum caches are included, so they arrive already filled.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
            GetOrSet(info, "_patientId", ref _patientId, getState);
            GetOrSet(info, "_aquiredDateTime", ref _aquiredDateTime, getState);
            GetOrSet(info, "_status", ref _status, getState);
            GetOrSet(info, "_type", ref _type, getState);
            GetOrSet(info, "_notes", ref _notes, getState);
            GetOrSet(info, "_locationArea", ref _locationArea, getState);
            GetOrSet(info, "_locationGeneral", ref _locationGeneral, getState);
            GetOrSet(info, "_locationDetail", ref _locationDetail, getState);
            GetOrSet(info, "_initialSizeDesc", ref _initialSizeDesc, getState);
            GetOrSet(info, "_drainageDesc", ref _drainageDesc, getState );
            GetOrSet(info, "_treatmentApplied", ref _treatmentApplied, getState);
            GetOrSet(info, "_suspectedSource", ref _suspectedSource, getState);
            GetOrSet(info, "_isCareByFacility", ref _isCareByFacility, getState );
            GetOrSet(info, "_isCareByOutsideAgency", ref _isCareByOutsideAgency, getState);
            GetOrSet(info, "_resolvedDateTime", ref _resolvedDateTime, getState);
            GetOrSet(info, "_resolvedReason", ref _resolvedReason, getState);
            GetOrSet(info, "_resolvedNotes", ref _resolvedNotes, getState);
            GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
            GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
            GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
            GetOrSet(info, "_woundStatus", ref _woundStatus, getState);
            GetOrSet(info, "_woundType", ref _woundType, getState);
            GetOrSet(info, "_woundSuspectedSource", ref _woundSuspectedSource, getState);
            GetOrSet(info, "_hasDocumentAttachments", ref _hasDocumentAttachments, getState);
        }




    }
}
