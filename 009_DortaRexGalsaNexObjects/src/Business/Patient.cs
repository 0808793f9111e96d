/*
 * Models a resident of an assisted living center as a business object mapped to tblPatient, whose
 * properties route reads and writes through GetPropertyValue and SetPropertyValue. Admission state
 * is a presence code string tied to the IsActive flag. The first PresenceCode read and the first
 * IsActive change record baselines, which the HasBeen properties and the presence checks compare
 * against until Save clears them. Pictures are stored as JPEG thumbnails at most 120 pixels on a
 * side and compared by their bytes. Discontinuing orders validates every chosen order before
 * saving any, and RegisterState copies every field for mobile serialization.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Data.SqlTypes;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate;
using GalsaNex.Security;

using ImageConverter = DortaRex.GalsaNex.Objects.Utils.ImageConverter;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// The ChangeTracking attribute names _patientGUID and _recordVersion as the members that
    /// identify a tracked record and its version. The mapping selects the row before each update
    /// and writes only the columns whose values changed.
    /// </summary>
    [Serializable]
    [ChangeTracking(TypeName = "Patient", Enabled = true, GUIDMember = nameof(_patientGUID), VersionMember = nameof(_recordVersion))]
    [NHibernate.Mapping.Attributes.Class(Table = "tblPatient", SelectBeforeUpdate = true, Lazy = false, DynamicUpdate = true)]
    public class Patient : BusinessBase<Patient>, ICartXrefRecord
    {
        #region ORM.NHIBERNATE
        /// <summary>
        /// Primary key, generated by NHibernate's guid.comb generator when the patient is first
        /// inserted. Until then it holds the mapping's declared UnsavedValue, which is how
        /// NHibernate tells a new row from an existing one.
        /// </summary>
        [NHibernate.Mapping.Attributes.Id(0, Name = "_patientGUID", Column = "PatientGUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [NHibernate.Mapping.Attributes.Generator(1, Class = "guid.comb")]
        protected Guid _patientGUID = Guid.Empty;

        /// <summary>
        /// Optimistic concurrency version maintained by NHibernate on each update, with 0 marking
        /// an unsaved row. Callers only read it, through RecordVersion.
        /// </summary>
        [NHibernate.Mapping.Attributes.Version(Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32", UnsavedValue = "0")]
        protected int _recordVersion;

        /// <summary>
        /// Supplies the patient GUID as the identity value the base class uses for this object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _patientGUID;
        }
        protected override SecurityRight? EditRight
        {
            // Together with EditOrgKey, this gives the base class the right needed to edit,
            // EditResidents, and the organization it applies to, which is the resident's own
            // center.
            get { return SecurityRight.EditResidents; }
        }
        protected override object EditOrgKey
        {
            get { return AssistedLivingCenterId; }
        }

        /// <summary>
        /// Id of the owning assisted living center. A value of 0 means no center and breaks the
        /// ValidALC rule. Create assigns it directly because AssistedLivingCenterId has no setter.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(2, Column = "AssistedLivingCenterId", Type = "Int32", Access = "field")]
        private int _parent;

        [NHibernate.Mapping.Attributes.Property(3, Column = "NickName", Type = "String", Length = 30, Access = "field")]
        private string _nickName = string.Empty;

        [NHibernate.Mapping.Attributes.Property(4, Column = "RoomNumber", Type = "String", Length = 10, Access = "field")]
        private string _roomNumber = string.Empty;

        /// <summary>
        /// Encoded picture bytes. Both import paths store a JPEG thumbnail at most 120 pixels on a
        /// side, and the Picture getter decodes a fresh Image from them on every read.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(4, Column = "Picture", Type = "BinaryBlob", Access = "field")]
        private byte[] _picture;

        [NHibernate.Mapping.Attributes.Property(5, Column = "Gender", Access = "field")]
        private GenderType _gender;

        /// <summary>
        /// Defaults to the current time on a new object. The DateOfBirth setter only ever stores a
        /// date with no time part, and Age reads this raw field even when DateOfBirth reports null.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "DateOfBirth", Type = "DateTime", Access = "field")]
        private DateTime _dateOfBirth = DateTime.Now;

        [NHibernate.Mapping.Attributes.Property(7, Column = "Floor", Type = "String", Length = 10, Access = "field")]
        private string _floor = string.Empty;

        [NHibernate.Mapping.Attributes.Property(8, Column = "Allergies", Type = "String", Length = 1000, Access = "field")]
        private string _allergies = string.Empty;

        [NHibernate.Mapping.Attributes.Property(9, Column = "CartGUID", Type = "Guid", Access = "field")]
        private Guid _cartGUID;

        /// <summary>
        /// Also driven by the PresenceCode setter. _origIsActive keeps its value from before the
        /// first change.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(10, Column = "IsActive", Type = "YesNo", Access = "field")]
        private bool _isActive;

        /// <summary>
        /// Defaults to the current time. ArrivalDate reports null when SmartDate treats the stored
        /// value as empty.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(11, Column = "ArrivalDate", Type = "DateTime", Access = "field")]
        private DateTime _arrivalDate = DateTime.Now;

        /// <summary>
        /// Nullable departure date. A stored year of 2999 is reported as null by DepartureDate, and
        /// UploadEnabled then treats the resident as having no departure date.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(12, Column = "DepartureDate", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _departureDate;

        [NHibernate.Mapping.Attributes.Property(13, Column = "PharmacyPatientCode", Type = "String", Length = 50, Access = "field")]
        private string _pharmacyPatientCode = string.Empty;

        [NHibernate.Mapping.Attributes.Property(14, Column = "ImportNotes", Type = "String", Length = 255, Access = "field")]
        private string _importNotes;

        [NHibernate.Mapping.Attributes.Property(15, Column = "NeedsReview", Type = "YesNo", Access = "field")]
        private bool _needsReview;

        [NHibernate.Mapping.Attributes.Property(16, Column = "Diagnoses", Type = "String", Length = 2000, Access = "field")]
        private string _diagnoses = string.Empty;

        [NHibernate.Mapping.Attributes.Property(19, Column = "Diet", Type = "String", Length = 2000, Access = "field")]
        private string _diet = string.Empty;

        [NHibernate.Mapping.Attributes.Property(17, Column = "FacilityPatientCode", Type = "String", Length = 50, Access = "field")]
        private string _facilityPatientCode = string.Empty;

        /// <summary>
        /// Create fills this with "QM_USER_" followed by the center id, so center 42 gives
        /// "QM_USER_42". No public property exposes it.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(18, Column = "OfflinePartition", Type = "String", Length = 50, Access = "field")]
        private string _offlinePartition = string.Empty;

        /// <summary>
        /// _physicianId and _physician are normally written together through PrescriberIdentity,
        /// which compares both before changing either.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "PhysicianId", Type = "Guid", Access = "field", NotNull = false)]
        private Guid? _physicianId;

        [NHibernate.Mapping.Attributes.Property(Column = "Physician", Type = "String", Length = 250, Access = "field")]
        private string _physician= string.Empty;

        /// <remarks>Must have a field to hold member variable after load</remarks>
        [NHibernate.Mapping.Attributes.Property(13, Column = "PharmacyALCCode", Type = "String", Length = 50, Access = "field")]
        private string _pharmacyALCCode;

        /// <summary>
        /// Nullable so that an unset value is kept as NULL instead of being forced to yes or no.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "IsActiveAtPharmacy", Type = "YesNo", Access = "field", NotNull = false)]
        private bool? _activeAtPharmacy;

        [NHibernate.Mapping.Attributes.Property(Column = "TreatmentCartGUID", Type = "Guid", Access = "field")]
        private Guid? _treatmentCartGUID;

        /// <summary>
        /// Both name parts default to empty strings, so FullName and FullNameReverse start from
        /// empty text on a new object.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "FName", Type = "String", Length = 50, Access = "field")]
        private string _firstName = "";

        [NHibernate.Mapping.Attributes.Property(Column = "LName", Type = "String", Length = 50, Access = "field")]
        private string _lastName = "";

        [NHibernate.Mapping.Attributes.Property(Column = "ADLCartGUID", Type = "Guid", Access = "field")]
        private Guid? _adlCartGUID;

        [NHibernate.Mapping.Attributes.Property(Column = "SSN", Type = "String", Length = 50, Access = "field")]
        private string _ssn;

        [NHibernate.Mapping.Attributes.Property(Column = "AssessmentFlag", Type = "Boolean", Access = "field")]
        private bool _assessmentNeeded;

        [NHibernate.Mapping.Attributes.Property(Column = "AssessmentReason", Type = "String", Access = "field", NotNull = false)]
        private string _assessReason;

        [NHibernate.Mapping.Attributes.Property(Column = "PhysicalID", Type = "String", Length = 2000, Access = "field")]
        private string _physicalID;

        [NHibernate.Mapping.Attributes.Property(Column = "MedicalRecordNo", Type = "String", Length = 40, Access = "field")]
        private string _medicalRecordNo;

        [NHibernate.Mapping.Attributes.Property(Column = "PrimarySupplierGUID", Type = "Guid", Access = "field")]
        private Guid? _primarySupplierGUID;

        [NHibernate.Mapping.Attributes.Property(Column = "CodeStatus", Type="String", Length = 50, Access = "field", NotNull = false)]
        private string _codeStatus;

        [NHibernate.Mapping.Attributes.Property(Column = "LevelOfPPERequired", Type = "String", Length = 50, Access = "field", NotNull = false)]
        private string _ppeRequired;

        [NHibernate.Mapping.Attributes.Property(Column = "MedicalHistory", Type = "String", Length = 2000, Access = "field")]
        private string _medicalHistory = string.Empty;

        /// <summary>
        /// Presence status stored as the enum name text. PresenceCode parses it and, when parsing
        /// gives Stub, derives a value from IsNew and IsActive instead.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "PresenceCode", Type = "String", Length = 50, Access = "field", NotNull = false)]
        private string _presenceCode;
        /// <summary>
        /// Baseline presence code for detecting transitions, where Stub means not yet captured. The
        /// PresenceCode getter fills it on its first read, and Save resets it to Stub.
        /// </summary>
        private PresenceStatusCode _origPresenceCode = PresenceStatusCode.Stub;

        [NHibernate.Mapping.Attributes.Property(Column = "StatusDetail", Type = "String", Length = 200, Access = "field", NotNull = false)]
        private string _statusDetail;

        /// <summary>
        /// These four nullable dates default to the current time on a new object, not to null.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "MoveInDate", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _moveInDate = DateTime.Now;

        [NHibernate.Mapping.Attributes.Property(Column = "ReturnDate", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _returnDate = DateTime.Now;

        [NHibernate.Mapping.Attributes.Property(Column = "LeaveDate", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _leaveDate = DateTime.Now;

        [NHibernate.Mapping.Attributes.Property(Column = "PermanentDischargeDate", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _permanentDischargeDate = DateTime.Now;

        [NHibernate.Mapping.Attributes.Property(Column = "CurrentLeaveId", Type = "Guid", Access = "field")]
        private Guid? _currentLeaveId;

        /// <summary>
        /// Written through Fingerprint, which reports an Enrolled or Re-enrolled action word as the
        /// visible change instead of this data.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "Fingerprint", Type = "String", Access = "field", NotNull = false)]
        private string _fingerprint;

        #region Omit ORM
        // On save, additional complex logic is needed to determine if these were changed
        private bool? _origIsActive;
        #endregion

        [NHibernate.Mapping.Attributes.Property(Column = "AltCartGUID", Type = "Guid", Access = "field")]
        private Guid? _altCartGUID;

        [NHibernate.Mapping.Attributes.Property(Column = "TrackBowelHealth", Type = "Boolean", Access = "field")]
        private bool _trackBowelHealth;

        /// <summary>
        /// Stock-check settings, all nullable and exposed unchanged through the three StockCheck
        /// properties.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "StockCheckDaysCount", Type = "Int32", Access = "field", NotNull = false)]
        private int? _stockCheckDaysCount;

        [NHibernate.Mapping.Attributes.Property(Column = "StockCheckStartDate", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _stockCheckStartDate;

        [NHibernate.Mapping.Attributes.Property(Column = "StockCheckLastCompleted", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _stockCheckLastCompleted;

        [NHibernate.Mapping.Attributes.Property(Column = "PictureTakenTime", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _pictureTakenTime;

        [NHibernate.Mapping.Attributes.Property(Column = "PictureUploadedTime", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _pictureUploadedTime;
        #endregion

        #region Business Methods

        /// <summary>
        /// Gets contact's ID
        /// </summary>
        public Guid GUID
        {
            get { return GetPropertyValue(_patientGUID); }
        }

        public int RecordVersion =>  _recordVersion;

        /// <summary>
        /// Use GUID instead.
        /// </summary>
        [System.Obsolete("Use GUID instead")]
        public Guid ContactGUID
        {
            // Returns the same key as GUID, but reads the field directly instead of going through
            // GetPropertyValue.
            get { return _patientGUID; }
        }

        /// <summary>
        /// Gets or sets resident's first name
        /// </summary>
        public string FirstName
        {
            get { return GetPropertyValue(_firstName); }
            set { SetPropertyValue(ref _firstName, value, "FirstName"); }
        }

        /// <summary>
        /// Gets or sets resident's last name
        /// </summary>
        public string LastName
        {
            get { return GetPropertyValue(_lastName); }
            set { SetPropertyValue(ref _lastName, value, "LastName"); }
        }

        /// <summary>
        /// Gets resident's full name
        /// </summary>
        public string FullName
        {
            // Joins the FirstName and LastName properties with one space, so "Ann" and "Lee" give
            // "Ann Lee". An empty first name leaves a leading space, and a null part concatenates
            // as empty.
            get { return GetPropertyValue_Fast(FirstName + " " + LastName); }
        }

        /// <summary>
        /// Gets resident's full name: LastName, FirstName
        /// </summary>
        public string FullNameReverse
        {
            // Same parts reversed with a comma, so "Ann" and "Lee" give "Lee, Ann". An empty first
            // name leaves the result ending in ", ".
            get { return GetPropertyValue_Fast(LastName + ", " + FirstName); }
        }

        public string RoomNumber
        {
            get { return GetPropertyValue(_roomNumber); }
            set { SetPropertyValue(ref _roomNumber, value, "RoomNumber"); }
        }

        /// <summary>
        /// Gets or sets resident's SSN
        /// </summary>
        public string SSN
        {
            get { return GetPropertyValue(_ssn); }
            set { SetPropertyValue(ref _ssn, value, "SSN", false); }
        }

        /// <summary>
        /// Always contains the main cart, even when it is Guid.Empty, followed by the treatment
        /// cart only when one is set. The alternate and ADL carts are left out here, unlike in
        /// GetAllCartIDs.
        /// </summary>
        public IList<Guid> GetExtraCarts()
        {
            var result = new List<Guid>() { _cartGUID };
            if (_treatmentCartGUID != null)
                result.Add(_treatmentCartGUID.Value);
            return result;
        }


        /// <summary>
        /// Gets or sets Pharmacy Cart
        /// </summary>
        [ChangeTrackingProperty(FriendlyName = "Cart", TableName = "tblCart", TableKeyField = "GUID", TableNameField = "CartName")]
        public Guid CartGuid
        {
            get { return GetPropertyValue(_cartGUID); }
            // The change is raised under the name "Cart", not under the property name CartGuid, so
            // listeners must watch for "Cart".
            set { SetPropertyValue(ref _cartGUID, value, "Cart"); }
        }

        /// <summary>
        /// The attribute points change tracking at tblCart, keyed by its GUID column, with CartName
        /// as the field used for display.
        /// </summary>
        [ChangeTrackingProperty(FriendlyName = "TreatmentCart", TableName = "tblCart", TableKeyField = "GUID", TableNameField = "CartName")]
        public Guid? TreatmentCartGuid
        {
            // An unset treatment cart reads as Guid.Empty rather than null, so a null test on this
            // getter never succeeds. ADLCartGuid behaves the same way.
            get { return GetPropertyValue(_treatmentCartGUID) ?? Guid.Empty; }
            set { SetPropertyValue(ref _treatmentCartGUID, value, "TreatmentCart"); }
        }

        [ChangeTrackingProperty(FriendlyName = "ADLCart", TableName = "tblCart", TableKeyField = "GUID", TableNameField = "CartName")]
        public Guid? ADLCartGuid
        {
            get { return GetPropertyValue(_adlCartGUID) ?? Guid.Empty; }
            set { SetPropertyValue(ref _adlCartGUID, value, "ADLCart"); }
        }

        [ChangeTrackingProperty(FriendlyName = "AltCart", TableName = "tblCart", TableKeyField = "GUID", TableNameField = "CartName")]
        public Guid? AltCartGuid
        {
            // Unlike the treatment and ADL carts, an unset alternate cart reads as null.
            get { return GetPropertyValue(_altCartGUID); }
            set { SetPropertyValue(ref _altCartGUID, value, "AltCart"); }
        }

        /// <summary>
        /// Gets or sets patient Floor
        /// </summary>
        public string Floor
        {
            get { return GetPropertyValue(_floor); }
            set { SetPropertyValue(ref _floor, value, "Floor"); }
        }

        /// <summary>
        /// Gets or sets patient Allergies
        /// </summary>
        public string Allergies
        {
            get { return GetPropertyValue(_allergies); }
            set { SetPropertyValue(ref _allergies, value, "Allergies"); }
        }

        /// <summary>
        /// Gets or sets resident's gender
        /// </summary>
        public GenderType Gender
        {
            get { return GetPropertyValue(_gender); }
            set { SetPropertyValue(ref _gender, value, "Gender"); }
        }

        /// <summary>
        /// Gets or sets resident's date of birth
        /// </summary>
        public DateTime? DateOfBirth
        {
            get
            {
                DateTime rawDate = GetPropertyValue(_dateOfBirth);
                // Returns null when SmartDate, built with emptyIsMin set to false, treats the raw
                // value as its empty date; otherwise the stored date is returned.
                if (new SmartDate(rawDate, false).IsEmpty)
                    return null;
                return _dateOfBirth;
            }
            set
            {
                // Null, an unchanged value, and dates before SqlDateTime.MinValue are all ignored
                // without error, so none of them can clear the stored date. An accepted value is
                // cut to its date part, so a value with a time of 14:30 is stored at midnight of
                // the same day.
                if (value != null && !_dateOfBirth.Equals(value.Value) && (value >= (DateTime)SqlDateTime.MinValue))
                    SetPropertyValue(ref _dateOfBirth, value.Value.Date, "DateOfBirth");
            }
        }

        /// <summary>
        /// Gets resident's informal name, like "Jim" in place of "James Andrew"
        /// </summary>
        public string NickName
        {
            get { return GetPropertyValue(_nickName); }
            set { SetPropertyValue(ref _nickName, value, "NickName"); }
        }

        /// <summary>
        /// Gets resident's picture
        /// </summary>
        public Image Picture
        {
            get
            {
                // Returns null when no picture bytes are stored.
                if (_picture != null)
                {
                    var stream = new MemoryStream(_picture);
                    // The MemoryStream is left open because GDI+ needs the source stream for the
                    // whole life of an Image made by Image.FromStream. Each call returns a new
                    // Image, which the caller owns and disposes.
                    return Image.FromStream(stream);
                }
                return null;
            }
        }
        public DateTime? PictureTakenTime
        {
            get { return GetPropertyValue(_pictureTakenTime); }
            // Kept separately from the picture bytes; neither import method sets this time or
            // PictureUploadedTime.
            set { SetPropertyValue(ref _pictureTakenTime, value, "PictureTakenTime"); }
        }

        public DateTime? PictureUploadedTime
        {
            get { return GetPropertyValue(_pictureUploadedTime); }
            set { SetPropertyValue(ref _pictureUploadedTime, value, "PictureUploadedTime"); }
        }

        /// <summary>
        /// <b>TRUE</b> if patient is active.
        /// </summary>
        /// <remarks>
        ///  TRUE  - If patien can be currently be under Organization's care.
        ///  FALSE - If patien had moved out or expired and no longer can be under Org's care.
        ///  
        /// "Moving out" and "Expiring" may intersect and be handled separately from this Active flag through PresenceStatus
        /// </remarks>
        public bool IsActive
        {
            get { return GetPropertyValue(_isActive); }
            set
            {
                // Records only the first value seen since the last Save, because a later change
                // finds _origIsActive already filled. Toggling true to false and back to true
                // still leaves IsActiveOriginal true until Save.
                _origIsActive = _origIsActive ?? _isActive;
                SetPropertyValue(ref _isActive, value, "IsActive");
            }
        }


        /// <summary>
        /// <b>TRUE</b> if patient was active previously
        /// </summary>
        public bool IsActiveOriginal => _origIsActive ?? _isActive;

        public bool HasBeenReAdmitted
        {
            // Compares the current code with the baseline captured by the PresenceCode getter, and
            // a new object never counts. The baseline is taken on the first read after load or
            // Save, so PresenceCode must be read before it is changed for the four HasBeen
            // properties to see the old code.
            get { return !IsNew && PresenceStatusCodeHelper.IsInFacility(PresenceCode) && _origPresenceCode == PresenceStatusCode.OutOfFacility; }
        }

        public bool HasBeenAdmittedAsPlanned
        {
            // Same test as HasBeenReAdmitted, except the baseline must be exactly Planned.
            get { return !IsNew && PresenceStatusCodeHelper.IsInFacility(PresenceCode) && _origPresenceCode == PresenceStatusCode.Planned; }
        }

        public bool HasBeenDischarged
        {
            // True only when the code enters a discharged state from one that was not discharged;
            // remaining discharged does not count as a new discharge.
            get { return !IsNew && PresenceStatusCodeHelper.IsDischarged(PresenceCode) && !PresenceStatusCodeHelper.IsDischarged(_origPresenceCode); }
        }

        public bool HasBeenMovedOutOfFacility
        {
            // Requires both helper tests to hold: the current code is out of facility and the
            // baseline is in facility.
            get { return !IsNew && PresenceStatusCodeHelper.IsOutOfFacility(PresenceCode) && PresenceStatusCodeHelper.IsInFacility(_origPresenceCode); }
        }

        public bool CheckPresenceInvariant(ref string msg)
        {
            // Returns true and leaves msg unchanged unless the baseline is out of facility.
            if (!PresenceStatusCodeHelper.IsOutOfFacility(_origPresenceCode))
                return true;

            // From out of facility, any code that passes one of these three helper tests is
            // allowed. Only a code failing all three sets msg and returns false.
            if(PresenceStatusCodeHelper.IsOutOfFacility(PresenceCode) ||
               PresenceStatusCodeHelper.IsInFacility(PresenceCode) ||
               PresenceStatusCodeHelper.IsDischarged(PresenceCode))
                return true;

            msg = "Resident's Presence status Out Of Facility could be changed only to In Facility or to Discharged.";
            return false;
        }

        public bool CheckPresenceWarnings(ref string msg)
        {
            // Flags a change to confirm rather than a forbidden one. It returns false only when
            // the baseline is discharged and the new code is not, and msg then names both codes
            // through their Description text.
            if (!PresenceStatusCodeHelper.IsDischarged(_origPresenceCode))
                return true;

            if (PresenceStatusCodeHelper.IsDischarged(PresenceCode))
                return true;

            msg = $"Resident's presence will be changed from {_origPresenceCode.Description()} to {PresenceCode.Description()}.";
            return false;
        }

        /// <summary>
        /// Flag that indicates whether to put drugs on Refused or Hold drugs on Onhand and Missing Transfers to the Pharmacy.
        /// </summary>
        public bool? IsActiveAtPharmacy
        {
            // Reads the field directly, unlike the other getters, which go through
            // GetPropertyValue.
            get { return _activeAtPharmacy; }
            set { SetPropertyValue(ref _activeAtPharmacy, value, "IsActiveAtPharmacy"); }
        }

        /// <summary>
        /// Gets resident's presence in the Org from date
        /// </summary>
        public DateTime? ArrivalDate
        {
            get
            {
                DateTime rawDate = GetPropertyValue(_arrivalDate);
                if (new SmartDate(rawDate, false).IsEmpty)
                    return null;
                return _arrivalDate;
            }
            set
            {
                // Null and unchanged values are ignored. Unlike DateOfBirth, the time part is kept
                // and there is no lower bound.
                if (value != null && !_arrivalDate.Equals(value.Value))
                    SetPropertyValue(ref _arrivalDate, value.Value, "ArrivalDate");
            }
        }

        public DateTime? DepartureDate
        {
            get
            {
                // A stored year of 2999 is reported as no departure date.
                if (_departureDate?.Year == 2999)
                    return null;
                return _departureDate;
            }
            set
            {
                // Setting null is ignored, so this property cannot clear a stored departure date.
                if (value != null && !_departureDate.Equals(value.Value))
                    SetPropertyValue(ref _departureDate, value.Value, "DepartureDate");
            }
        }

        /// <summary>
        /// Code that is used to identify the Patient at the Pharmacy.
        /// </summary>
        public string PharmacyPatientCode
        {
            get { return GetPropertyValue(_pharmacyPatientCode); }
            set { SetPropertyValue(ref _pharmacyPatientCode, value, "PharmacyPatientCode"); }
        }

        /// <summary>
        /// Gets or sets a code which was assigned to the Patient by the pharmacy in the facility's Order feeds.
        /// Typically this is also displayed on Pull labels and other pharmacy materials.
        /// </summary>
        public string PharmacyALCCode
        {
            get { return GetPropertyValue(_pharmacyALCCode); }
            set { SetPropertyValue(ref _pharmacyALCCode, value, "PharmacyALCCode"); }
        }

        /// <summary>
        /// Code that is used in the facilities to identify the Patient.
        /// </summary>
        public string FacilityPatientCode
        {
            get { return GetPropertyValue(_facilityPatientCode); }
            set { SetPropertyValue(ref _facilityPatientCode, value, "FacilityPatientCode"); }
        }

        /// <summary>
        /// If TRUE - resident needs to be reviewed by a nurse.
        /// </summary>
        /// <remarks>
        /// Patients could be imported from facility's census and orders could be imported from the Pharmacy as a separate process.
        /// 
        /// The particular reason patient needs to be reviewed is described in <see cref="ImportNotes"/>, as well as relevant reasons
        /// could be explained in Patient's profile directly.
        /// </remarks>
        public bool NeedsReview
        {
            get { return GetPropertyValue(_needsReview); }
            set { SetPropertyValue(ref _needsReview, value, "NeedsReview"); }
        }

        /// <summary>
        /// Notes created during Import, which explain why Patient needs to be reviewed by Nurse.
        /// </summary>
        public string ImportNotes
        {
            get { return GetPropertyValue(_importNotes); }
            set { SetPropertyValue(ref _importNotes, value, "ImportNotes"); }
        }

        public Guid? PhysicianId
        {
            get { return GetPropertyValue(_physicianId); }
            // The guard skips SetPropertyValue when the id is unchanged, so PrescriberIdentity can
            // assign both parts while only the changed one is recorded.
            set { if (_physicianId != value) SetPropertyValue(ref _physicianId, value, "PhysicianId", false); }
        }

        public string Physician
        {
            get { return GetPropertyValue(_physician); }
            set { if (_physician != value) SetPropertyValue(ref _physician, value, "Physician"); }
        }

        public PhysicianIdentity PrescriberIdentity
        {
            // Builds a new PhysicianIdentity on every read, so changing its members does not touch
            // the patient. Assign a whole identity to change the prescriber.
            get { return new PhysicianIdentity() { Id = PhysicianId, Name = Physician }; }
            set
            {
                // value must not be null, because its Id and Name are read. When either part
                // differs, both are written through their guarded properties, and a change is also
                // raised under PrescriberIdentity.
                if (_physicianId != value.Id || _physician != value.Name)
                {
                    PhysicianId = value.Id;
                    Physician = value.Name;
                    PropertyHasChanged(nameof(PrescriberIdentity));
                }
            }
        }

        public string Diagnoses
        {
            get { return GetPropertyValue(_diagnoses); }
            set { SetPropertyValue(ref _diagnoses, value, "Diagnoses"); }
        }

        public string MedicalHistory
        {
            get { return GetPropertyValue(_medicalHistory); }
            set { SetPropertyValue(ref _medicalHistory, value, "MedicalHistory"); }
        }

        public string Diet
        {
            get { return GetPropertyValue(_diet); }
            set { SetPropertyValue(ref _diet, value, "Diet"); }
        }

        public bool IsAssessmentNeeded
        {
            get { return GetPropertyValue(_assessmentNeeded); }
            set { SetPropertyValue(ref _assessmentNeeded, value, "AssessmentNeeded"); }
        }

        public string AssessmentReason
        {
            get { return GetPropertyValue(_assessReason); }
            set { SetPropertyValue(ref _assessReason, value, "AssessmentReason"); }
        }

        public CodeStatus CodeStatus
        {
            // Stored as text: the helper converts between the enum and the column string in both
            // directions.
            get { return CodeStatusHelper.CodeStatusFromString(GetPropertyValue(_codeStatus)); }
            set { SetPropertyValue(ref _codeStatus, CodeStatusHelper.ToString(value), "CodeStatus"); }
        }

        public PPERequired PPERequired
        {
            // Same text round trip as CodeStatus, through PPERequiredHelper.
            get { return PPERequiredHelper.PPERequiredFromString(GetPropertyValue(_ppeRequired)); }
            set { SetPropertyValue(ref _ppeRequired, PPERequiredHelper.ToString(value), "PPERequired"); }
        }

        public PresenceStatusCode PresenceCode
        {
            get
            {
                // When StatusFromString gives Stub, a new object defaults to InFacility and a
                // saved one is derived from IsActive. For example, an inactive saved record with
                // no code reads as Discharged.
                var status = PresenceStatusCodeHelper.StatusFromString(GetPropertyValue(_presenceCode));
                if (status == PresenceStatusCode.Stub)
                {
                    if (IsNew) status = PresenceStatusCode.InFacility;
                    else status = IsActive ? PresenceStatusCode.InFacility : PresenceStatusCode.Discharged;
                }
                // Reading has a side effect: the first read after load or Save fixes the baseline
                // used by the HasBeen properties and both Check methods.
                if (_origPresenceCode == PresenceStatusCode.Stub)
                    _origPresenceCode = status;
                return status;
            }
            set
            {
                // Stores the enum name as text, then sets IsActive from
                // PresenceStatusCodeHelper.IsActive. Going through the IsActive setter also
                // records _origIsActive, so one presence change updates both the flag and its
                // baseline.
                SetPropertyValue(ref _presenceCode, value.ToString(), "PresenceCode");
                IsActive = PresenceStatusCodeHelper.IsActive(value);
            }
        }

        public string StatusDetail
        {
            get { return GetPropertyValue(_statusDetail); }
            set { SetPropertyValue(ref _statusDetail, value, "StatusDetail"); }
        }

        public DateTime? MoveInDate
        {
            get { return GetPropertyValue(_moveInDate); }
            // These four date setters, unlike DateOfBirth and ArrivalDate, accept null and store
            // it.
            set { SetPropertyValue(ref _moveInDate, value, "MoveInDate"); }
        }

        public DateTime? ReturnDate
        {
            get { return GetPropertyValue(_returnDate); }
            set { SetPropertyValue(ref _returnDate, value, "ReturnDate"); }
        }

        public DateTime? LeaveDate
        {
            get { return GetPropertyValue(_leaveDate); }
            set { SetPropertyValue(ref _leaveDate, value, "LeaveDate"); }
        }

        public DateTime? PermanentDischargeDate
        {
            get { return GetPropertyValue(_permanentDischargeDate); }
            set { SetPropertyValue(ref _permanentDischargeDate, value, "PermanentDischargeDate"); }
        }

        public Guid? CurrentLeaveId
        {
            get { return GetPropertyValue(_currentLeaveId); }
            set { SetPropertyValue(ref _currentLeaveId, value, "CurrentLeaveId", false); }
        }

        public string Fingerprint
        {
            get { return GetPropertyValue(_fingerprint); }
            set
            {
                // An action is recorded only for an actual change: "Enrolled" when the old value
                // is null or empty, and "Re-enrolled" otherwise.
                if(_fingerprint != value)
                {
                    // oldValue is a local passed by ref, so this call records the action word
                    // under "Fingerprint" without touching the field.
                    var oldValue = "Old fingerprint data"; // only needed to track change in the ChangeTrackingProperty attribute, never stored in log
                    string action = string.IsNullOrEmpty(_fingerprint) ? "Enrolled" : "Re-enrolled";
                    SetPropertyValue(ref oldValue, action, "Fingerprint", true);
                }
                // The field itself is always written, with false as the final argument, whether or
                // not an action was recorded.
                SetPropertyValue(ref _fingerprint, value, "Fingerprint", false);
            }
        }

        // Email Prescription Service

        /// <summary>
        /// This is Definitive ID: defEmpName:defEmpHospitalNo:defEmpPin
        /// </summary>
        /// <remarks>From Allscripts EMR this is defEmployee.EmployeeName ";" defEmployee.HospitalNumber ";" defEmployee.Pin</remarks>
        public string PhysicalID
        {
            get { return GetPropertyValue(_physicalID); }
            set { SetPropertyValue(ref _physicalID, value, "PhysicalID"); }
        }

        /// <summary>
        /// Must match defChart.HospitalNumber
        /// </summary>
        public string MedicalRecordNo
        {
            get { return GetPropertyValue(_medicalRecordNo); }
            set { SetPropertyValue(ref _medicalRecordNo, value, "MedicalRecordNo"); }
        }


        /// <summary>
        /// Gets or sets primary pharmacy supplier ID
        /// </summary>
        /// <remarks>
        /// Used to track primary supplier change in generaged pharmacy transfers.</remarks>
        [ChangeTrackingProperty(FriendlyName = "Primary Pharmacy", TableName = "tblMedicationSupplier", TableKeyField = "GUID", TableNameField = "MedicationSupplier")]
        public Guid? PrimarySupplierGUID
        {
            // The attribute points change tracking at tblMedicationSupplier, keyed by GUID, with
            // MedicationSupplier as the display field.
            get { return GetPropertyValue(_primarySupplierGUID); }
            set { SetPropertyValue(ref _primarySupplierGUID, value, "PrimarySupplierGUID"); }
        }

        #endregion

        #region Standing Orders

        private StandingOrders _standingOrders;

        private ADLTreatments _adlOrders;

        public StandingOrders StandingOrders
        {
            get
            {
                // Loaded on first access only. Later reads return the cached list until
                // SetStandingOrders is called again.
                if (_standingOrders == null)
                    SetStandingOrders();
                return _standingOrders;
            }
        }

        /// <summary>
        /// Determines if uploads can be done for this resident. 
        /// </summary>
        /// <remarks>Used for the transition period between when resident leaves and before they can be removed from the facility.</remarks>
        public bool UploadEnabled
        {
            get
            {
                // An inactive resident stays uploadable for 90 days after departure: departing 30
                // days ago gives true, and 91 days ago gives false. Active residents, and inactive
                // ones with no departure date, including a stored year of 2999, always get true.
                if (!IsActive && DepartureDate != null)
                {
                    // If resident is inactive, make sure it's within the grace period of 90 Days
                    return DepartureDate.Value.AddDays(90d) > DateTime.Now;
                }
                return true;
            }
        }

        /// <summary>
        /// Gets the resident's parent ID
        /// </summary>
        public int AssistedLivingCenterId
        {
            // Has no setter. Create assigns the center, and loading fills the field.
            get { return _parent; }
        }

        /// <summary>
        /// Flag that indicates whether the patient's bowel status should be included in the app's Behavior Log.
        /// </summary>
        public bool TrackBowelHealth
        {
            get { return GetPropertyValue(_trackBowelHealth); }
            set { SetPropertyValue(ref _trackBowelHealth, value, "TrackBowelHealth"); }
        }

        /// <summary>
        /// Refresh patient's standing orders to apply new changes
        /// </summary>
        public void SetStandingOrders()
        {
            // Standing Orders can be changed by users without informing the current user, so we keep a fresh standing orders on each request
            // to avoid update problems
            _standingOrders = StandingOrders.Get(_patientGUID);
        }
        

        #endregion

        #region Methods

        /// <summary>
        /// Gets all active treatments for resident (TreatmentList). Only treatments without overlapping suspensions are loaded.
        /// </summary>
        /// <remarks>
        /// TreatmentList contains 8 groups of medications: MedTreatments, Behaviors, Vitals, ADLs, Treatments, InfoOrders, AALogs and Suspensions
        /// </remarks>
        /// <returns></returns>
        public TreatmentList GetTreatmentList()
        {
            // Behavior orders are checked only when the current facility enables them. With no
            // current facility the flag is false.
            var checkBehavior = EnvironmentInfo.CurrentFacility?.BehaviorEnabled ?? false;
            return TreatmentList.Get(_patientGUID, true, false, false, checkBehavior);
        }

        /// <summary>
        /// Gets all active medication treatments for resident (TreatmentList). Only treatments without overlapping suspensions are loaded.
        /// </summary>
        public MedTreatmentList GetMedTreatmentList()
        {
            return MedTreatmentList.Get(_patientGUID);
        }

        /// <summary>
        /// Gets all active medication treatments for resident (TreatmentList) including DCd (discontinued) ones DCd within the time scale. 
        /// </summary>
        public MedTreatmentList GetMedTreatmentListExcludeDCd(int daysCount)
        {
            return MedTreatmentList.GetExcludeDCdTreatments(_patientGUID, daysCount);
        }

        /// <summary>
        /// Gets all active Behavior treatments for resident (Behaviors list)
        /// </summary>
        public Behaviors GetBehaviourList()
        {
            return Behaviors.Get(_patientGUID);
        }

        /// <summary>
        /// Gets all resident's chart notes without time period (PatientChartNotes list)
        /// </summary>
        public PatientChartNotes GetNotes()
        {
            return PatientChartNotes.Get(_patientGUID);
        }

        /// <summary>
        /// Gets resident's chart notes after specified period (PatientChartNotes list)
        /// </summary>
        public PatientChartNotes GetNotes(DateTime? startDate)
        {
            // The end date is passed as null, leaving the range open after startDate.
            return PatientChartNotes.Get(_patientGUID, startDate, null);
        }

        /// <summary>
        /// Provide sorting string for patient's room. Forces rooms with numbers to be sorted in ascending order (i.e., 1 comes before 2, etc) correct format; IE. "201" => "                   2                    0                    1"
        /// </summary>
        public static string GetRoomSortString(string roomNumber)
        {
            // Splits the room into alternating runs of digits and non-digits and pads each run to
            // 20 characters, digit runs on the left and text runs on the right. A space sorts
            // before digits and letters in ordinal order, so "9" (nineteen spaces, then 9) sorts
            // before "10" (eighteen spaces, then 10), and "A" sorts before "AB". Null or empty
            // input returns an empty string.
            if(!string.IsNullOrEmpty(roomNumber))
            {
                string sortString = "";
                string number = "";
                string text = "";

                foreach(char c in roomNumber)
                {
                    // Only the ASCII digits 0 to 9 count as digits; spaces, dashes and every other
                    // character join the text run.
                    if ('0' <= c && c <= '9')
                    {
                        // A digit ends the current text run, which is flushed right-padded before
                        // the digit starts a new number run.
                        if(!string.IsNullOrEmpty(text))
                        {
                            sortString += text.PadRight(20, ' ');
                            text = "";
                        }

                        number += c;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(number))
                        {
                            // Digits stay together, so "201" becomes seventeen spaces followed by
                            // 201, not one padded segment per digit. A run longer than 20
                            // characters is kept whole, because PadLeft never truncates.
                            sortString += number.PadLeft(20, ' ');
                            number = "";
                        }
                        text += c;
                    }
                }

                // Flushes whichever run is still open when input ends; only one of the two can be
                // non-empty here. For example, "12B" gives eighteen spaces, 12, then B and
                // nineteen spaces, 40 characters in all.
                if (!string.IsNullOrEmpty(number))
                {
                    sortString += number.PadLeft(20, ' ');
                    number = "";
                }

                if (!string.IsNullOrEmpty(text))
                {
                    sortString += text.PadRight(20, ' ');
                    text = "";
                }

                return sortString;
            }

            return "";
        }

        /// <summary>
        /// Imports patients picture from an Image (resizes automatically to fit 120x120)
        /// </summary>
        /// <param name="image">Image to import</param>
        public void ImportPictureFromImage(Image image)
        {
            // The image is reduced to a JPEG thumbnail first. The new bytes are then compared with
            // the stored ones, so re-importing the same picture raises no change and does not mark
            // the object dirty.
            byte[] newPic = ImageToByteArray(image);

            if(_picture == null || !newPic.SequenceEqual(_picture))
            {
                _picture = newPic;
                // The field is written directly, bypassing SetPropertyValue, so both the change
                // notice and the dirty flag are raised by hand here.
                PropertyHasChanged("Picture");
                MarkDirty();
            }
        }

        public bool IsPictureEqualsTo(Image image)
        {
            // With no stored picture the result is always false.
            if (_picture == null)
                return false;

            // Uses the same thumbnail encoding as import, so the result is true only when the
            // image matches the stored bytes after resizing and JPEG encoding.
            byte[] newPic = ImageToByteArray(image);

            return newPic.SequenceEqual(_picture);
        }

        static private byte[] ImageToByteArray(Image image)
        {
            var imgHeight = image.Height;
            var imgWidth = image.Width;

            int height;
            int width;

            // Fits the longer side to 120 pixels and scales the other side by the same ratio,
            // truncating. A 240 wide by 480 high image gives 60 by 120, and 640 by 480 gives 120
            // by 90. A square image takes the else branch and becomes 120 by 120.
            if (imgHeight > imgWidth)
            {
                height = 120;
                var ratio = 120 / (decimal)imgHeight;
                width = (int)((decimal)imgWidth * ratio);
            }
            else
            {
                width = 120;
                var ratio = 120 / (decimal)imgWidth;
                height = (int)((decimal)imgHeight * ratio);
            }

            var picBytes = new byte[] { };
            // GetThumbnailImage requires an abort callback, which CancelThumbnailImage supplies.
            // The thumbnail and the stream are both disposed before the bytes are returned.
            using (var newPic = image.GetThumbnailImage(width, height, CancelThumbnailImage, IntPtr.Zero))
            using (var ms = new MemoryStream())
            {
                // Always re-encoded as JPEG, whatever the source format. The stream is rewound
                // before its whole length is copied out.
                newPic.Save(ms, ImageFormat.Jpeg);
                ms.Position = 0;
                picBytes = new Byte[ms.Length];
                ms.Read(picBytes, 0, (int)ms.Length);
            }
            return picBytes;
        }


        public void MarkDirty()
        {
            // Calls the base MarkDirty. ImportPictureFromImage uses it after writing _picture
            // directly.
            base.MarkDirty();
        }

        /// <summary>
        /// Imports patients picture from JPEG file (resizes automatically to fit 120x120)
        /// </summary>
        /// <param name="pathToPicture">Path to JPEG file</param>
        public void ImportPictureFromFile(string pathToPicture)
        {
            byte[] picData;
            // Reads the whole file into memory and passes the bytes to the byte-array overload, so
            // file and blob imports share one path.
            using(var fs = new FileStream(pathToPicture, FileMode.Open, FileAccess.Read))
            {
                  picData = new byte[fs.Length];
                  fs.Read(picData, 0, (int)fs.Length);
                    
            }

            ImportPictureFromFile(picData);
        
        }

        /// <summary>
        /// Imports picture from blob (it is the way to import pictures in the mobile apps, as well as support for android 7)
        /// </summary>
        /// <param name="blobData"></param>
        public void ImportPictureFromFile(Byte[] blobData)
        {
            // The decoded image is disposed after import. ImageConverter.ExifRotate runs before
            // resizing, so the stored thumbnail reflects its result.
            using (var img = Image.FromStream(new MemoryStream(blobData)))
            {
                ImageConverter.ExifRotate(img);
                ImportPictureFromImage(img);
            }
        }

        /// <summary>
        /// Used to cancel create thumbnail update function
        /// </summary>
        static private bool CancelThumbnailImage()
        {
            // The delegate that GetThumbnailImage requires; returning false never asks it to stop.
            return false;
        }

        /// <summary>
        /// Gets Incompleted Tasks
        /// </summary>
        public TaskList GetIncompletedTasks()
        {
            return TaskList.GetUncompleted(_patientGUID);
        }

        /// <summary>
        /// Gets all completed tasks (TaskList list)
        /// </summary>
        public TaskList GetCompletedTasks(DateTime startDate, DateTime endDate)
        {
            return TaskList.GetCompleted(_patientGUID, startDate, endDate);
        }

        /// <summary>
        /// Create a new task for resident
        /// </summary>
        public Task CreateTask()
        {
            // Passes _patientGUID, which for a patient that has not been saved still holds the
            // mapping's unsaved value until the first insert assigns one.
            return Task.CreateTask(_patientGUID);
        }

        public Guid? GetAutoAssignCart(CartList carts)
        {

            // Picks a cart in three steps and returns the first hit: a cart whose IsAppliedForRoom
            // accepts the room (tried only when RoomNumber is not blank), then the first cart
            // flagged IsDefault, then the first cart named exactly "Default" with case
            // sensitivity. With none of these it returns null. carts must not be null.
            if (string.IsNullOrWhiteSpace(RoomNumber) == false)
            {
                var roomSortString = GetRoomSortString(RoomNumber);

                // FirstOrDefault keeps the list order, so when several carts accept the room, the
                // earliest one wins.
                var roomMatch = carts.FirstOrDefault(x => x.IsAppliedForRoom(RoomNumber));

                if (roomMatch != null)
                    return roomMatch.CartGuid;
            }

            var defaultCart = carts.FirstOrDefault(x => x.IsDefault);
            if (null != defaultCart)
                return defaultCart.CartGuid;

            var fallBack = carts.FirstOrDefault(x => x.CartName == "Default");
            if (fallBack == null)
                return null;
            return fallBack.CartGuid;
        }

        #region Discontinuing

        /// <summary>
        /// Carries the broken rules of an order that cannot be saved out of DCTreatments, so
        /// DCAllOrders can stop before any save and return them.
        /// </summary>
        private class BrokenRulesException : Exception
        {
            public BrokenRulesCollection BrokenRules { get; private set; }

            public BrokenRulesException(BrokenRulesCollection brokenRules)
            {
                BrokenRules = brokenRules;
            }
        }

        private static IEnumerable<Treatment> DCTreatments(IEnumerable<Treatment> treatments, DateTime dcDate)
        {
            var res = new List<Treatment>();
            // A null list is treated as empty.
            if (treatments != null)
                foreach (var item in treatments)
                {
                    // Orders whose actual end has already passed are skipped, so they are neither
                    // changed nor saved again.
                    if (item.EndDateActual <= DateTime.Now)
                        continue; // Already discontinued

                    // Manual orders have their end set directly. Other orders keep their own end
                    // and take an override instead.
                    if (item.IsManual)
                        item.EndDateTime = dcDate;
                    else
                        item.EndDateOverride = dcDate;

                    // The first order that fails validation aborts the whole batch. Orders changed
                    // in memory before it stay changed but are never saved.
                    if (!item.IsSavable)
                        throw new BrokenRulesException(item.BrokenRulesCollection);

                    res.Add(item);
                }

            // Returns only the orders it changed, for the save phase in DCAllOrders.
            return res;
        }

        public BrokenRulesCollection DCAllOrders(DateTime dcDate, bool isMedsDC, bool isTreatmentsDC, bool isVitalsDC, bool isInfoOrdersDC, bool isBehaviorsDC, bool isADLsDC)
        {
            // Works in two phases. Every selected order first gets the new end and is validated,
            // and only when all pass are they saved, treatments before standing orders. On a
            // validation failure, the first failing order's broken rules are returned and nothing
            // is saved. EnvironmentInfo.CurrentFacility must be set, because its organization GUID
            // selects the orders.
            var orders = GetAllPatientOrdersCommand.GetData(EnvironmentInfo.CurrentFacility.OrganizationGUID, _patientGUID, false);
            var standingOrders = new List<StandingOrder>();
            var treatments = new List<Treatment>();

            try
            {
                // Categories are handled in the order ADLs, behaviors, meds, treatments, vitals,
                // so that is also the order in which a failing order is found.
                if (isADLsDC)
                    treatments.AddRange(DCTreatments(orders.ADLs, dcDate));

                if (isBehaviorsDC)
                    treatments.AddRange(DCTreatments(orders.Behaviors, dcDate));

                if (isMedsDC)
                    treatments.AddRange(DCTreatments(orders.Meds, dcDate));

                if (isTreatmentsDC)
                    treatments.AddRange(DCTreatments(orders.Treatments, dcDate));

                if (isVitalsDC)
                    treatments.AddRange(DCTreatments(orders.Vitals, dcDate));

                // Info orders are standing orders that use EndDate in place of EndDateTime, so
                // they are handled inline. A failure here returns directly instead of going
                // through BrokenRulesException.
                if (isInfoOrdersDC)
                {
                    foreach (var item in orders.InfoOrders)
                    {
                        if (item.EndDateActual <= DateTime.Now)
                            continue; // Already discontinued

                        if (item.IsManual)
                            item.EndDate = dcDate;
                        else
                            item.EndDateOverride = dcDate;

                        if (!item.IsSavable)
                            return item.BrokenRulesCollection;

                        standingOrders.Add(item);
                    }
                }

                // Save phase, reached only after every selected order has passed validation.
                // ApplyEdit is called before each Save.
                foreach (var item in treatments)
                {
                    item.ApplyEdit();
                    item.Save();
                }
                foreach (var item in standingOrders)
                {
                    item.ApplyEdit();
                    item.Save();
                }

                // null tells the caller that every selected order was discontinued and saved.
                return null;
            }
            catch (BrokenRulesException ex)
            {
                // Only the private validation exception is caught; any error thrown while saving
                // reaches the caller.
                return ex.BrokenRules;
            }
        }

        #endregion Discontinuing

        #region Suspending

        public void SuspendAllOrders(DateTime periodStart, DateTime periodEnd, string reason)
        {
            // Make suspension for the absence period
            var suspension = TreatmentSuspension.Create(this, SuspensionType.PatientAbsence);

            // Creates a single PatientAbsence suspension for the patient covering the whole period
            // and saves it at once, instead of editing individual orders.
            suspension.StartDateTime = periodStart;
            suspension.EndDateTime = periodEnd;
            suspension.Reason = reason;

            suspension.Save();
        }

        private static bool IsMedActiveInPeriod(MedicationTreatment med, DateTime periodStart, DateTime periodEnd)
        {
            // A medication lies outside the period when it ends before the period starts or starts
            // after the period ends. Touching a boundary counts as inside.
            if (med.EndDateActual < periodStart || med.StartDateActual > periodEnd)
                return false;

            // Skip medication that have suspensions covering whole period or longer
            var suspensions = TreatmentSuspensionList.GetHistory(SuspensionType.Order, med.PatientGuid, med.GUID, periodStart);

            // True only when every Order-type suspension in the history lies wholly outside the
            // period, so any overlap, even partial, excludes the medication. For a period of days
            // 1 to 10, a suspension of days 5 to 6 gives false and one of days 11 to 12 gives
            // true.
            return suspensions.All(historyItem => historyItem.EndDateTime < periodStart || historyItem.StartDateTime > periodEnd);
        }

        #endregion Suspending

        #endregion Methods

        #region Command Pattern

        /// <summary>
        /// Determines whether the specified Pharmacy Patient Code is already exists in the system
        /// </summary>
        [Serializable]
        public class PharmacyCodeExistsCommand : CommandBase
        {
            /// <summary>
            /// The input code is serialized together with the results, so the command keeps its
            /// state across the data portal round trip.
            /// </summary>
            private string _pharmacyPatientCode;

            public bool Exists { get { return _exists; } }
            public int ContactId { get { return _contactId; } }

            private bool _exists;
            /// <summary>
            /// Stays -1 unless a matching patient is found.
            /// </summary>
            private int _contactId = -1;

            public PharmacyCodeExistsCommand(string pharmacyPatientCode)
            {
                _pharmacyPatientCode = pharmacyPatientCode;
            }

            protected override void DataPortal_Execute()
            {
                using (var cn = DBMgr.GetDBConnection())
                {
                    using (var cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.Text;
                        // Joins tblContact so the reported id is the contact's ContactId, matched
                        // on the patient GUID. The code is passed as a parameter, not built into
                        // the text.
                        cm.CommandText = "SELECT ContactId FROM tblPatient INNER JOIN tblContact on tblContact.GUID = tblPatient.PatientGUID WHERE PharmacyPatientCode = @pharmacyPatientCode";

                        Database.BuildCommandParameters(cm, "@pharmacyPatientCode", _pharmacyPatientCode);
                        
                        // ExecuteScalar returns the first column of the first row, or null when no
                        // patient has the code. When several patients share the code, whichever
                        // row comes first is reported, since the query has no ORDER BY.
                        var resId = cm.ExecuteScalar();

                        if(resId != null)
                        {
                            _exists = true;
                            // Unboxed as Int32, so the ContactId column must hold an int.
                            _contactId = (Int32)resId;
                        }
                        else
                        {
                            _exists = false;
                        }
                    }

                    cn.Close();
                }
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                // Registers the input and both results under their field names; the same names
                // must be used on both sides for the state to be restored.
                base.RegisterState(info, getState);

                GetOrSet(info, nameof(_pharmacyPatientCode), ref _pharmacyPatientCode, getState);
                GetOrSet(info, nameof(_exists), ref _exists, getState);
                GetOrSet(info, nameof(_contactId), ref _contactId, getState);
            }
        }

        #endregion

        public Guid PatientId => _patientGUID;

        public IEnumerable<Guid> GetAllCartIDs()
        {
            // _cartGUID is not nullable, so its conversion always has a value and the main cart is
            // always returned, even when empty. The others appear only when set, in the order
            // alternate, treatment, ADL. The array is built at call time, so later field changes
            // do not affect a sequence already returned.
            return new Guid?[]
            {
                _cartGUID,
                _altCartGUID,
                _treatmentCartGUID,
                _adlCartGUID
            }.Where(x => x.HasValue).Select(x => x.Value);

        }

        #region DTC

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // Mobile serialization map: getState selects the direction, and each field is read or
            // written under its own name. A new persisted field needs a line here as well, or it
            // is lost when the object crosses over. The baselines and cached order lists are
            // carried too, so transition checks give the same answer on both sides.
            base.RegisterState(info, getState);
            GetOrSet(info, "_patientGUID", ref _patientGUID, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
            GetOrSet(info, "_parent", ref _parent, getState);
            GetOrSet(info, "_nickName", ref _nickName, getState);
            GetOrSet(info, "_roomNumber", ref _roomNumber, getState);
            GetOrSet(info, "_picture", ref _picture, getState);
            GetOrSet(info, "_gender", ref _gender, getState);
            GetOrSet(info, "_dateOfBirth", ref _dateOfBirth, getState);
            GetOrSet(info, "_floor", ref _floor, getState);
            GetOrSet(info, "_allergies", ref _allergies, getState);
            GetOrSet(info, "_cartGUID", ref _cartGUID, getState);
            GetOrSet(info, "_isActive", ref _isActive, getState);
            GetOrSet(info, "_arrivalDate", ref _arrivalDate, getState);
            GetOrSet(info, "_departureDate", ref _departureDate, getState);
            GetOrSet(info, "_pharmacyPatientCode", ref _pharmacyPatientCode, getState);
            GetOrSet(info, "_importNotes", ref _importNotes, getState);
            GetOrSet(info, "_needsReview", ref _needsReview, getState);
            GetOrSet(info, "_diagnoses", ref _diagnoses, getState);
            GetOrSet(info, "_diet", ref _diet, getState);
            GetOrSet(info, "_facilityPatientCode", ref _facilityPatientCode, getState);
            GetOrSet(info, "_offlinePartition", ref _offlinePartition, getState);
            GetOrSet(info, "_physicianId", ref _physicianId, getState);
            GetOrSet(info, "_physician", ref _physician, getState);
            GetOrSet(info, "_pharmacyALCCode", ref _pharmacyALCCode, getState);
            GetOrSet(info, "_activeAtPharmacy", ref _activeAtPharmacy, getState);
            GetOrSet(info, "_treatmentCartGUID", ref _treatmentCartGUID, getState);
            GetOrSet(info, "_firstName", ref _firstName, getState);
            GetOrSet(info, "_lastName", ref _lastName, getState);
            GetOrSet(info, "_adlCartGUID", ref _adlCartGUID, getState);
            GetOrSet(info, "_ssn", ref _ssn, getState);
            GetOrSet(info, "_assessmentNeeded", ref _assessmentNeeded, getState);
            GetOrSet(info, "_assessReason", ref _assessReason, getState);
            GetOrSet(info, "_physicalID", ref _physicalID, getState);
            GetOrSet(info, "_medicalRecordNo", ref _medicalRecordNo, getState);
            GetOrSet(info, "_primarySupplierGUID", ref _primarySupplierGUID, getState);
            GetOrSet(info, "_codeStatus", ref _codeStatus, getState);
            GetOrSet(info, "_ppeRequired", ref _ppeRequired, getState);
            GetOrSet(info, "_presenceCode", ref _presenceCode, getState);
            GetOrSet(info, "_statusDetail", ref _statusDetail, getState);
            GetOrSet(info, "_moveInDate", ref _moveInDate, getState);
            GetOrSet(info, "_returnDate", ref _returnDate, getState);
            GetOrSet(info, "_leaveDate", ref _leaveDate, getState);
            GetOrSet(info, "_permanentDischargeDate", ref _permanentDischargeDate, getState);
            GetOrSet(info, "_currentLeaveId", ref _currentLeaveId, getState);
            GetOrSet(info, "_fingerprint", ref _fingerprint, getState);
            GetOrSet(info, "_altCartGUID", ref _altCartGUID, getState);
            GetOrSet(info, "_trackBowelHealth", ref _trackBowelHealth, getState);
            GetOrSet(info, "_stockCheckDaysCount", ref _stockCheckDaysCount, getState);
            GetOrSet(info, "_stockCheckStartDate", ref _stockCheckStartDate, getState);
            GetOrSet(info, "_stockCheckLastCompleted", ref _stockCheckLastCompleted, getState);
            GetOrSet(info, "_pictureTakenTime", ref _pictureTakenTime, getState);
            GetOrSet(info, "_pictureUploadedTime", ref _pictureUploadedTime, getState);
            GetOrSet(info, "_medicalHistory", ref _medicalHistory, getState);
            GetOrSet(info, "_origIsActive", ref _origIsActive, getState);
            GetOrSet(info, "_origPresenceCode", ref _origPresenceCode, getState);
            GetOrSet(info, "_standingOrders", ref _standingOrders, getState);
            GetOrSet(info, "_adlOrders", ref _adlOrders, getState);
            GetOrSet(info, "_commandToExecute", ref _commandToExecute, getState);
            GetOrSet(info, "_commandToUpdateOrders", ref _commandToUpdateOrders, getState);
        }

        #endregion

        #region Custom Object Business Methods
        /// <summary>
        /// Optional command that Save(ISession) runs in the same session, right after the patient
        /// itself is saved.
        /// </summary>
        [NonSerialized]
        SessionCommand _commandToExecute;

        /// <summary>
        /// For this to execute, cannot execute as change object as extra commands are not serializable. Will flow through save method
        /// </summary>
        public SessionCommand CommandToExecute
        {
            get { return _commandToExecute; }
            set { _commandToExecute = value; }
        }

        /// <summary>
        /// Second optional command, run after CommandToExecute in the same session.
        /// </summary>
        SessionCommand _commandToUpdateOrders;

        public SessionCommand CommandToUpdateOrders
        {
            get { return _commandToUpdateOrders; }
            set { _commandToUpdateOrders = value; }
        }

        /// <summary>
        /// Indicates the last day of the periodic stock order check conducted by facility staff. Used to count patients with checks due for each cart.
        /// </summary>
        public int? StockCheckDaysCount
        {
            get { return GetPropertyValue(_stockCheckDaysCount); }
            set { SetPropertyValue(ref _stockCheckDaysCount, value, "StockCheckDaysCount"); }
        }

        public DateTime? StockCheckStartDate
        {
            get { return GetPropertyValue(_stockCheckStartDate); }
            set { SetPropertyValue(ref _stockCheckStartDate, value, "StockCheckStartDate"); }
        }

        /// <summary>
        /// When -- if ever -- this patient's periodic stock check was conducted.
        /// </summary>
        public DateTime? StockCheckLastCompleted
        {
            get { return GetPropertyValue(_stockCheckLastCompleted); }
            set { SetPropertyValue(ref _stockCheckLastCompleted, value, "StockCheckLastCompleted"); }
        }

        protected override void AddBusinessRules()
        {
            // Registers ValidALC under the rule name ResidentOfAssistedLivingCenter, ahead of the
            // base class rules.
            ValidationRules.AddRule<Patient>(ValidALC, "ResidentOfAssistedLivingCenter");

            base.AddBusinessRules();
        }

        private static bool ValidALC(Patient p, RuleArgs e)
        {
            // Broken whenever no center is set. This is why the rule check in DataPortal_Create
            // fails until Create assigns a center and checks again.
            if (p._parent == 0)
            {
                e.Description = "Patient is not associated with Assisted Living Center.  A Patient must be associated with an Assisted Living Center.";
                return false;
            }

            return true;
        }

        public int Age
        {
            get
            {
                // Uses the raw field, so a new patient whose birth date was never set gets the age
                // of a birth date equal to its creation time.
                return PatientHelper.CalculateAge(_dateOfBirth);
            }
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Creates a new contact
        /// </summary>
        /// <param name="orgId">organization's ID</param>
        public static Patient Create(int orgId, Guid orgGuid)
        {
            // DataPortal.Create runs DataPortal_Create locally, and its rule check happens before
            // a center is assigned. The center and offline partition are then set directly and the
            // rules are checked again, so ValidALC passes for any non-zero orgId.
            var patient = DataPortal.Create<Patient>();
         
            // Associate new patient with assisted living center
            patient._parent = orgId;
            patient._offlinePartition = "QM_USER_" + orgId;

            // Trigger all business rules to trigger a validation error
            patient.ValidationRules.CheckRules();

            // Also sets IsActive from PresenceStatusCodeHelper.IsActive, so a new resident starts
            // in facility with a matching active flag.
            patient.PresenceCode = PresenceStatusCode.InFacility;
            return patient;
        }

        /// <summary>
        /// Loads specified contact (Patient object)
        /// </summary>
        /// <param name="patientGuid"></param>
        /// <returns></returns>
        public static Patient Get(Guid patientGuid)
        {
            var criteria = new IdentityCriteria(typeof(Patient), patientGuid);
            // Loads through the data portal, after which DataPortal_Fetch checks the ViewResidents
            // right for the loaded center.
            return DataPortal.Fetch<Patient>(criteria);
        }

        public static Patient GetLocal(Guid patientGuid)
        {
            // Same as Get, but with PreferFetchLocal set on the criteria.
            var criteria = new IdentityCriteria(typeof(Patient), patientGuid) { PreferFetchLocal = true };
            return DataPortal.Fetch<Patient>(criteria);
        }

        /// <summary>
        /// Saves ALC resident record 
        /// </summary>
        public override Patient Save()
        {
            // Checks EditResidents first, then clears both baselines before the base save. The
            // HasBeen properties and IsActiveOriginal must therefore be read before calling Save,
            // because afterwards they restart from the saved state.
            CheckAllowed(SecurityRight.EditResidents);
            _origIsActive = null;
            _origPresenceCode = PresenceStatusCode.Stub;
            var value = base.Save();

            return value;
        }

        public override void Save(ISession session)
        {
            // Order inside the session: the patient is saved first, then CommandToExecute runs,
            // then CommandToUpdateOrders, each only when it is set.
            base.Save(session);
            if (CommandToExecute != null)
                CommandToExecute.ExecuteInTransaction(session);

            if (CommandToUpdateOrders != null)
                CommandToUpdateOrders.ExecuteInTransaction(session);
        }

        [RunLocal]
        protected override void DataPortal_Create()
        {
            // Runs on the client because of RunLocal. _parent is still 0 here, so ValidALC is
            // reported broken until Create assigns a center.
            ValidationRules.CheckRules();
        }

        protected override void DataPortal_Fetch(object criteria)
        {
            base.DataPortal_Fetch(criteria);

            // The check must follow the base fetch, because the center id it tests comes from the
            // loaded record.
            ServerSecurityHelper.CheckUserAllowed(UserIdentity.LoggedInUser, AssistedLivingCenterId, SecurityRight.ViewResidents);
        }

        protected override void DataPortal_Update()
        {
            // The edit right is checked on the server before the base update writes anything.
            ServerSecurityHelper.CheckUserAllowed(UserIdentity.LoggedInUser, AssistedLivingCenterId, SecurityRight.EditResidents);
            base.DataPortal_Update();
        }

        #endregion
    }
}
