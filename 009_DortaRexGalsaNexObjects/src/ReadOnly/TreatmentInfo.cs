using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly.Base;
using DortaRex.GalsaNex.Objects.Utils;
using C = DortaRex.GalsaNex.Core;
using NH = NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System.Runtime.CompilerServices;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Contains useful info about the treatment as well as a handle to retrieve 
    /// the full treatment record.
    /// </summary>
    [Serializable, NH::Class(Lazy = false, Mutable = false, Table = "tblTreatment")]
    public class TreatmentInfo : ReadOnlyBase<TreatmentInfo>, IThisBindable<TreatmentInfo>
    {
        #region Scalar Properties

        /// <summary>
        /// guid.comb ids are generated on save. An empty Guid marks an unsaved row to NHibernate.
        /// </summary>
        [NH::Id(0, Name = "_GUID", Column = "GUID", Type = "Guid", Access = "field", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [NH::Generator(1, Class = "guid.comb")]
        private Guid _GUID;

        [NH::Property(Column = "Description", Length = 250, Type = "String", Access = "field")]
        protected string _description = String.Empty;

        [NH::Property(Column = "TreatmentType", Type = "String", Access = "field")]
        private string _type = String.Empty;

        [NH::Property(Column = "AltPharmacyRXCode", Length = 30, Type = "String", Access = "field")]
        private string _altPharmacyRXCode = String.Empty;

        [NH::Property(Column = "PharmacyRXCode", Length = 30, Type = "String", Access = "field")]
        private string _pharmacyRXCode = String.Empty;

        [NH::Property(Column = "PharmacyUniqueId", Type = "String", Length = 100, Access = "field")]
        private string _pharmacyUniqueId;

        [NH::Property(Column = "ImportNotes", Type = "String", Length = 255, Access = "field")]
        private string _importNotes;

        [NH::Property(Column = "NeedsReview", Type = "YesNo", Access = "field")]
        private bool _needsReview;

        [NH::Property(Column = "NeedsAcknowledgement", Type = "YesNo", Access = "field")]
        private bool _needsAcknowledgement;

        /// <summary>
        /// The default start is the SmartDate minimum and the default end is the SmartDate maximum.
        /// A stub therefore reads as open-ended and is never discontinued or expiring.
        /// </summary>
        [NH::Property(Column = "StartDate", Type = "DateTime", Access = "field")]
        private DateTime _startDateTime = new C::SmartDate(C::SmartDate.EmptyValue.MinDate).Date;

        [NH::Property(Column = "EndDate", Type = "DateTime", Access = "field")]
        private DateTime _endDateTime = new C::SmartDate(C::SmartDate.EmptyValue.MaxDate).Date;

        [NH::Property(Column = "EndDateOverride", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _endDateTimeOverride;

        [NH::Property(Column = "StartDateOverride", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _startDateOverride;

        [NH::Property(Column = "PRN", Type = "YesNo", Access = "field")]
        private bool _prn;

        [NH::Property(Column = "ChangeDateTime", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _changeDateTime;

        [NH::Property(Column = "ChangeType", Length = 20, Type = "String", Access = "field")]
        private string _changeType;

        [NH::Property(Column = "ReviewType", Length = 20, Type = "String", Access = "field")]
        private string _reviewType;

        [NH::Property(Column = "ReviewStatus", Length = 20, Type = "String", Access = "field")]
        private string _reviewStatus;

        [NH::Property(Column = "CreatedByContactGuid", Type = "Guid", Access = "field")]
        private Guid _createdByContactGuid;

        [NH::Property(Column = "CreatedDateTime", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _createdDateTime;

        [NH::Property(Column = "BarCode", Type = "String", Access = "field")]
        private string _barCode;

        [NH::Property(Column = "AltBarCode", Type = "String", Access = "field")]
        private string _altBarCode;

        [NH::Property(Column = "SplitType", Length = 10, Type = "String", Access = "field")]
        private string _splitType;

        [NH::Property(Column = "SelfAdminister", Type = "YesNo", Access = "field")]
        private bool _selfAdminister;

        [NH::Property(Column = "NDC", Length = 20, Type = "String", Access = "field")]
        private string _ndc;

        [NH::Property(Column = "DispensableDrugId", Type = "int", Access = "field", NotNull = false)]
        private int? _dispensableDrugId;

        [NH::Property(Column = "AvgDurationMinutes", Type = "Decimal", Access = "field")]
        private decimal _avgDurationMinutes;

        [NH::Property(Column = "RequireSecondSignature", Type = "Boolean", Access = "field")]
        private bool _requireSecondSignature;

        [NH::Property(Column = "RequestStatus", Type = "String", Access = "field", Length = 20)]
        private string _requestStatus;

        [NH::Property(Column = "IsFollowUpRequired", Type = "Boolean", Access = "field", NotNull = false)]
        private bool? _followUpRequired;

        [NH::Property(Column = "LabTypeId", Type = "Guid", Access = "field")]
        private Guid _labTypeId;

        /// <summary>
        /// Can't use the proper string type, as NHMA doesn't work with enums
        /// Use the proper SpecimenType enum instead
        /// </summary>
        [NH::Property(Column = "SpecimenType", Type = "String", Access = "field", Length = 100)]
        private string _specimenType;
        /// <summary>
        /// This field is not mapped. It caches the parsed form of _specimenType.
        /// </summary>
        private SpecimenTypes? _specType;

        [NH::Property(Column = "LockEndDate", Type = "Boolean", Access = "field", NotNull = false)]
        private bool? _isEndDateLocked;

        /// <summary>
        /// The fields from here on are not mapped columns. They are filled by the reader
        /// constructor, by loading, or by assignment from other classes in the assembly.
        /// </summary>
        internal int? _splitCount;

        internal string _createdByContact;

        internal TreatmentSuspension _suspendInfo;

        /// <summary>
        /// When set, LoadTreatment passes _suspendInfo to the loaded treatment.
        /// </summary>
        internal bool _fullyLoaded;

        private Guid? _categoryGUID;

        private Guid? _templateGUID;

        private string _categoryName;

        private string _templateTitle;

        private bool _hasDocumentAttachments;

        /// <summary>
        /// This holds the lazily loaded full treatment. It is null until GetItem, GetItemLocal or
        /// SetItem, and null again after a save.
        /// </summary>
        private Treatment _treatment;

        private bool _isStockItem;

        #endregion

        /// <summary>
        /// Used by NH
        /// </summary>
        protected TreatmentInfo() { }

        /// <summary>
        /// Creates a new treatment info from the datareader
        /// </summary>
        internal TreatmentInfo(SafeDataReader dr)
        {
            this._GUID = dr.GetGuid("GUID");
            _description = dr.GetString("Description");
            _type = dr.GetString("TreatmentType");
            _pharmacyRXCode = dr.GetString("PharmacyRXCode");
            _altPharmacyRXCode = dr.GetString("AltPharmacyRXCode");
            _pharmacyUniqueId = dr.GetString("PharmacyUniqueId");
            _importNotes = dr.GetString("ImportNotes");
            // YesNo columns hold "Y" or "N". Anything other than "Y", including null, reads as
            // false.
            _needsReview = dr.GetString("NeedsReview") == "Y";
            _needsAcknowledgement = dr.GetString("NeedsAcknowledgement") == "Y";
            _startDateTime = dr.GetDateTime("StartDate");
            _splitType = dr.GetString("SplitType");
            if (!(dr.GetValue("StartDateOverride") is DBNull))
            {
                _startDateOverride = dr.GetDateTime("StartDateOverride");
            }
            // A stored start override equal to DateTime.MinValue is treated as "no override", so
            // StartDateActual falls back to StartDate.
            if (_startDateOverride == DateTime.MinValue)
                _startDateOverride = null;

            _endDateTime = dr.GetDateTime("EndDate");
            // This is read without a DBNull check. The MinValue comparison that follows is what
            // turns an empty override into null, so EndDateActual falls back to EndDate.
            _endDateTimeOverride = dr.GetDateTime("EndDateOverride");
            if (_endDateTimeOverride == DateTime.MinValue)
                _endDateTimeOverride = null;
            _prn = dr.GetString("PRN") == "Y";
            _changeDateTime = dr.GetDateTime("ChangeDateTime");
            _changeType = dr.GetString("ChangeType");
            _reviewStatus = dr.GetString("ReviewStatus");
            _reviewType = dr.GetString("ReviewType");
            _createdByContact = dr.GetString("CreatedByContact");
            // A null creator is stored as Guid.Empty rather than failing the Guid read.
            _createdByContactGuid = dr.GetValue("CreatedByContactGuid") is DBNull ? Guid.Empty : dr.GetGuid("CreatedByContactGuid");
            _createdDateTime = dr.GetDateTime("CreatedDateTime");
            _barCode = dr.GetString("BarCode");
            _altBarCode = dr.GetString("AltBarCode");
            _requestStatus = dr.GetString("RequestStatus");

            //we need to make sure these are there for this constructor to run
            if (dr.FieldExists("CategoryGUID") && dr.FieldExists("TemplateGUID"))
            {
                _categoryGUID = dr.GetValue("CategoryGUID") is DBNull ? (Guid?)null : dr.GetGuid("CategoryGUID");
                _templateGUID = dr.GetValue("TemplateGUID") is DBNull ? (Guid?)null : dr.GetGuid("TemplateGUID");
                _categoryName = dr.GetString("CategoryName");
                _templateTitle = dr.GetString("OrderTitle");
                IsStockItem = dr.GetBoolean("IsStockItem");
            }

            // The optional columns below are read only when the query returns them, so one
            // constructor serves several result shapes.
            if (dr.FieldExists("SelfAdminister"))
            {
                _selfAdminister = dr.GetString("SelfAdminister") == "Y";
            }

            _avgDurationMinutes = dr.GetDecimal("AvgDurationMinutes");

            _requireSecondSignature = dr.GetBoolean("RequireSecondSignature");

            if (dr.FieldExists("DispensableDrugID"))
            {
                _dispensableDrugId = dr.GetValue("DispensableDrugID") is System.DBNull ? (int?)null : dr.GetInt32("DispensableDrugID");
            }

            if (dr.FieldExists("NDC"))
            {
                _ndc = dr.GetString("NDC");
            }

            if (dr.FieldExists("LabTypeId"))
            {
                _labTypeId = dr.GetValue("LabTypeId") is System.DBNull ? Guid.Empty : dr.GetGuid("LabTypeId");
            }

            if (dr.FieldExists("SpecimenType"))
            {
                _specimenType = dr.GetValue("SpecimenType") is System.DBNull ? "" : dr.GetString("SpecimenType");
            }

            if (dr.FieldExists("LockEndDate"))
            {
                // A null lock flag is stored as false, so IsEndDateLocked reads the same for null
                // and false.
                _isEndDateLocked = dr.GetValue("LockEndDate") is DBNull ? false : dr.GetBoolean("LockEndDate");
            }
        }

        /// <summary>
        /// Creates a treatment info stub with only a description and id
        /// </summary>
        public static TreatmentInfo CreateStubWithoutDate(string description, Guid id)
        {
            // The stub carries only a description and an id. Every other field keeps its default,
            // and the default dates make it read as never ending.
            return new TreatmentInfo(description, id);
        }

        private TreatmentInfo(string description, Guid id)
        {
            _description = description;
            _GUID = id;
        }

        /// <summary>
        /// Returns this
        /// </summary>
        public TreatmentInfo @this { get { return this; } }

        /// <summary>
        /// The created by contact
        /// </summary>
        public String CreatedByContact { get { return _createdByContact; } }

        /// <summary>
        /// The created by contact guid
        /// </summary>
        public Guid CreatedByContactGuid { get { return _createdByContactGuid; } }

        /// <summary>
        /// Gets the GUID of the referenced treatment
        /// </summary>
        public Guid GUID { get { return _GUID; } }

        /// <summary>
        /// Gets the treatment rx code
        /// </summary>
        public string PharmacyRXCode
        {
            get { return _pharmacyRXCode; }
        }

        /// <summary>
        /// Gets the treatment alternate rx code
        /// </summary>
        public string AltPharmacyRXCode
        {
            get { return _altPharmacyRXCode; }
        }

        /// <summary>
        /// Gets the treatment type
        /// </summary>
        public string TreatmentType { get { return _type; } }

        /// <summary>
        /// Gets the treatment type display name
        /// </summary>
        public string TreatmentTypeDisplay { get { return TreatmentInfoHelper.TreatmentTypeDisplay(this); } }

        /// <summary>
        /// Gets the treatment description
        /// </summary>
        public String Description { get { return _description; } }

        /// <summary>
        /// Gets the treatments pharmacyuniqueid
        /// </summary>
        public string PharmacyUniqueId { get { return _pharmacyUniqueId; } }

        /// <summary>
        /// Gets if this treatment needs review
        /// </summary>
        public bool NeedsReview { get { return _needsReview; } }

        /// <summary>
        /// Gets if this treatment is a prn
        /// </summary>
        public bool IsPRN { get { return _prn; } }

        /// <summary>
        /// Returns the split counts as an int
        /// </summary>
        public Int32? SplitCount { get { return PRNSplitCount + RoutineSplitCount; } }

        /// <summary>
        /// Returns the prn split count
        /// </summary>
        public Int32 PRNSplitCount { get { return GetSplitCount('P'); } }

        /// <summary>
        /// Returns the routine split count
        /// </summary>
        public Int32 RoutineSplitCount { get { return GetSplitCount('R'); } }

        /// <summary>
        /// The counts are parsed from _splitType by identifier: 'P' for PRN and 'R' for routine.
        /// </summary>
        private Int32 GetSplitCount(char identifier)
        {
            return Treatment.GetSplitCount(_splitType, identifier);
        }

        /// <summary>
        /// Gets if this treatment is suspended
        /// </summary>
        public bool IsSuspended { get { return _suspendInfo != null && _suspendInfo.IsActive; } }

        /// <summary>
        /// Gets if this treatment is discontinued
        /// </summary>
        public bool IsDiscontinued { get { return EndDateActual < DateTime.Now; } }

        /// <summary>
        /// Generally used to show flags if a treatment is expiring soon.
        /// Facility dependent
        /// </summary>
        public bool IsExpiring
        {
            // Both bounds are strict, so an already discontinued order is never flagged as
            // expiring. The window ends at the facility's ShowExpiringFlagDateTime.
            get { return DateTime.Now < EndDateActual && EndDateActual < EnvironmentInfo.CurrentFacility.ShowExpiringFlagDateTime; }
        }

        /// <summary>
        /// Returns the GUID of the template that the category is in
        /// </summary>
        public Guid? TemplateCategoryGUID { get { return _categoryGUID; } }

        /// <summary>
        /// Returns the GUID of the template task is from
        /// </summary>
        public Guid? TemplateGUID { get { return _templateGUID; } }

        /// <summary>
        /// Returns the title of the category that the task is in
        /// </summary>
        public string TemplateCategory { get { return _categoryName; } }

        /// <summary>
        /// Returns the title of the template that task is from
        /// </summary>
        public string TemplateTitle { get { return _templateTitle; } }

        /// <summary>
        /// True if the order is flagged as a stock order
        /// </summary>
        public bool IsStockItem { get { return _isStockItem; } private set { _isStockItem = value; } }

        /// <summary>
        /// Gets the average duration in minutes
        /// </summary>
        public decimal AvgDurationMinutes { get { return _avgDurationMinutes; } }

        /// <summary>
        /// True if there is no treatment that sits behind this order
        /// </summary>
        public bool IsManual { [MethodImpl(MethodImplOptions.NoInlining)] get { return string.IsNullOrEmpty(PharmacyRXCode) && string.IsNullOrEmpty(PharmacyUniqueId); } }

        /// <summary>
        /// True if this treatment was determined to be a new order
        /// </summary>
        public bool IsNewOrder
        {
            get
            {
                var createdDate = EnvironmentInfo.CurrentFacility.ShowNewFlagDateTime;
                // An order counts as new if its effective start or its creation time falls after
                // the facility's ShowNewFlagDateTime. A null created time counts only through the
                // start date.
                return StartDateActual > createdDate || (_createdDateTime.HasValue && _createdDateTime.Value > createdDate);
            }
        }

        /// <summary>
        /// Returns true if this treatment is considered a recent changed order
        /// </summary>
        public bool IsChangedOrder
        {
            get
            {
                // This is a rolling three-day window. A change logged on the 10th at 09:00 stays
                // flagged until the 13th at 09:00. The type must trim to exactly "CHANGED", and
                // the match is case-sensitive.
                DateTime cutoffDate = DateTime.Now.AddDays(-3);
                return _changeDateTime.HasValue && _changeDateTime.Value > cutoffDate && _changeType != null && _changeType.Trim() == "CHANGED";
            }
        }

        /// <summary>
        /// Gets if this treatment is a pending request
        /// </summary>
        public bool IsPendingRequest { get { return TreatmentRequest.IsStatusInProgress(RequestStatus); } }

        /// <summary>
        /// Checks if this order needs a second signature
        /// </summary>
        public bool RequireSecondSignature { get { return _requireSecondSignature; } }

        /// <summary>
        /// Gets if the treatment's enddate is locked or not
        /// </summary>
        public bool IsEndDateLocked { get { return _isEndDateLocked.GetValueOrDefault(); } }

        /// <summary>
        /// Checks if this treatment needs acknowledgement
        /// </summary>
        public bool NeedsAcknowledgement { get { return _needsAcknowledgement; } }

        /// <summary>
        /// The treatment import notes
        /// </summary>
        public string ImportNotes { get { return _importNotes; } }

        /// <summary>
        /// True if this treatment is self-admin
        /// </summary>
        public bool IsSelfAdmin { get { return _selfAdminister; } }

        /// <summary>
        /// Gets the icon for this treatment if any
        /// </summary>
        public System.Drawing.Image ListIcon
        {
            get
            {
                // The checks run in priority order. The review flag wins even over discontinued. A
                // discontinued order never shows the pending, suspended or new icons. Null means
                // no icon applies.
                if (NeedsReview)
                    return Properties.Resources.Flag;

                if (!IsDiscontinued)
                {
                    if (IsPendingRequest)
                        return Properties.Resources.requested_smallicon;

                    if (IsSuspended)
                        return Properties.Resources.suspended_smallicon;

                    if (IsNewOrder)
                        return Properties.Resources.new_smallicon;
                }
                else
                    return Properties.Resources.discontinued_smallicon;

                return null;
            }
        }

        /// <summary>
        /// Gets the treatment start date (bypasses breaks)
        /// </summary>
        public DateTime StartDate { get { return _startDateTime; } }

        /// <summary>
        /// Gets the treatment start date (if any)
        /// </summary>
        public DateTime? StartDateOverride { get { return _startDateOverride; } }

        /// <summary>
        /// Gets the treatment start date after breaks are applied
        /// </summary>
        public DateTime StartDateActual { get { if (StartDateOverride == null) return _startDateTime; return StartDateOverride.Value; } }

        /// <summary>
        /// Gets the treatment end date (bypasses breaks)
        /// </summary>
        public DateTime EndDate { get { return _endDateTime; } }

        /// <summary>
        /// Gets any end date override that as been set
        /// </summary>
        public DateTime? EndDateOverride { get { return _endDateTimeOverride; } }

        /// <summary>
        /// Gets the treatment end date after breaks are applied
        /// </summary>
        public DateTime EndDateActual { get { if (EndDateOverride == null) return _endDateTime; return EndDateOverride.Value; } }

        /// <summary>
        /// Gets the review status for this order
        /// </summary>
        public TreatmentReview.ReviewStatus ReviewStatus { get { return TreatmentReview.ToReviewStatus(_reviewStatus); } }

        /// <summary>
        /// Gets the review type for this order
        /// </summary>
        public TreatmentReview.ReviewType ReviewType { get { return TreatmentReview.ToReviewType(_reviewType); } }

        /// <summary>
        /// Checks if this order is not approved/rejected and can be reviewed
        /// </summary>
        public bool ReviewNeeded { get { return TreatmentReview.IsReviewNeededForOrder(ReviewStatus) && TreatmentReview.IsOrderCanBeReviewed(ReviewType); } }

        /// <summary>
        /// Gets the main barcode
        /// </summary>
        public string BarCode { get { return _barCode; } }

        /// <summary>
        /// Gets the order alt barcode
        /// </summary>
        public string AltBarCode { get { return _altBarCode; } }

        /// <summary>
        /// Gets all of the barcodes for this treatment
        /// </summary>
        public string[] Barcodes { get { return PickListItem.CollectCodes(BarCode, AltBarCode, PharmacyRXCode, AltPharmacyRXCode); } }

        /// <summary>
        /// Gets the NDC number
        /// </summary>
        public string NDC { get { return _ndc; } }

        /// <summary>
        /// Gets the dispensable drug assigned to this treatment
        /// </summary>
        public int? DispensableDrugId
        {
            get { return _dispensableDrugId; }
        }

        /// <summary>
        /// Gets the request status for this treatment
        /// </summary>
        public RequestStatus RequestStatus { get { return TreatmentRequest.RequestStatusFromString(_requestStatus); } }

        /// <summary>
        /// True if follow up is required for this treatment
        /// </summary>
        public bool IsFollowUpRequired { get { return _followUpRequired.GetValueOrDefault(); } }

        /// <summary>
        /// Gets if this treatment has document attachments
        /// </summary>
        public bool HasDocumentAttachments { get { return _hasDocumentAttachments; } set { _hasDocumentAttachments = value; } }

        /// <summary>
        /// Gets the labtype id for this treatment
        /// </summary>
        public Guid LabTypeId { get { return _labTypeId; } }

        /// <summary>
        /// Gets the specimen type for this treatment
        /// </summary>
        public SpecimenTypes SpecimenType
        {
            get
            {
                // The specimen type is parsed once, ignoring case, and cached in _specType. Empty
                // or unknown text caches the enum's default value. Clear _specType if
                // _specimenType is ever reassigned.
                if (!_specType.HasValue)
                    _specType = Enum.TryParse(_specimenType, true, out SpecimenTypes val) ? val : default(SpecimenTypes);
                return _specType.Value;
            }
        }

        /// <summary>
        /// Gets the ID value
        /// </summary>
        protected override object GetIdValue()
        {
            return _GUID;
        }

        /// <summary>
        /// Overrides default toString
        /// </summary>
        public override string ToString()
        {
            // The description is used for display. If it is null, the base ToString is used
            // instead.
            return _description ?? base.ToString();
        }

        private Treatment LoadTreatment(bool fetchLocal)
        {
            if (_treatment == null)
            {
                var treatType = typeof(Treatment);
                // The concrete Treatment subclass is chosen at runtime from the stored type name.
                // Get or GetLocal is then closed over that type, so _type must name a type that
                // Types.LookupType can resolve.
                var mi = treatType.GetMethod(fetchLocal ? "GetLocal" : "Get", BindingFlags.Static | BindingFlags.Public);
                var typeArguments = new[] { Types.LookupType(_type, true) };

                mi = mi.MakeGenericMethod(typeArguments);

                // The loaded treatment is cached. Later calls return the same instance until its
                // Saved event clears it.
                _treatment = (Treatment)mi.Invoke(null, new object[] { _GUID });
                // Subscribing here lets a save of the full treatment copy its values back into
                // this summary.
                _treatment.Saved += TreatmentSaved;
                // Only a fully loaded summary hands its suspension over. If it has none, a new
                // order-level suspension is created, so the treatment never ends up with a null
                // SuspendInfo from this path.
                if (_fullyLoaded)
                {
                    _treatment.SuspendInfo = _suspendInfo ?? TreatmentSuspension.Create(_treatment, SuspensionType.Order);
                }
            }

            return _treatment;
        }

        private void TreatmentSaved(object sender, C::CSLACore.SavedEventArgs e)
        {
            //populate our data fields if they are still around then remove the reference and flag us for reload
            if (_treatment != null)
            {
                // Fields are copied before the reference is dropped. After this, the summary
                // reflects the saved treatment, and the next GetItem or GetItemLocal reloads it
                // fresh.
                _importNotes = _treatment.ImportNotes;
                _needsReview = _treatment.NeedsReview;
                _needsAcknowledgement = _treatment.NeedsAcknowledgement;
                _prn = _treatment.PRN;
                _reviewStatus = TreatmentReview.ToString(_treatment.ReviewStatus);
                _reviewType = TreatmentReview.ToString(_treatment.ReviewType);
                // The effective start is written into the base start field, and _startDateOverride
                // is left as it was. StartDateActual still prefers that override when one is set.
                _startDateTime = _treatment.StartDateActual;
                _endDateTimeOverride = _treatment.EndDateOverride;
                _endDateTime = (DateTime)_treatment.EndDateTime;
                // The runtime class name is stored so that LoadTreatment can resolve the same type
                // again.
                _type = _treatment.GetType().Name;
                _description = _treatment.Description;
                //get the updated suspend info
                _suspendInfo = _treatment.SuspendInfo;
                // Only medication treatments carry a request status. For other types the previous
                // value is kept.
                if (_treatment is MedicationTreatment)
                {
                    var med = (MedicationTreatment)_treatment;
                    _requestStatus = med.RequestStatus.ToString();
                }

                // Unsubscribing and clearing the reference keeps this summary from holding the
                // full treatment alive, and stops later saves of that old instance from writing
                // here.
                _treatment.Saved -= TreatmentSaved;
                _treatment = null;
            }
        }

        /// <summary>
        /// Gets the referenced treatment locally and synchronously (should NOT be called from the UI thread as it could block the UI a while)
        /// </summary>
        public Treatment GetItemLocal()
        {
            // This variant resolves through Treatment.GetLocal. It shares the cache, so whichever
            // of the two calls runs first decides the instance returned.
            return LoadTreatment(true);
        }

        /// <summary>
        /// Gets the referenced treatment synchronously (should NOT be called from the UI thread as it could block the UI a while)
        /// </summary>
        public Treatment GetItem()
        {
            return LoadTreatment(false);
        }

        /// <summary>
        /// Sets the treatment and updates the data
        /// </summary>
        public void SetItem(Treatment newTreat)
        {
            // The handler is detached from the previous treatment first, so a save of the old
            // instance cannot overwrite the data taken from the new one.
            if (_treatment != null)
                _treatment.Saved -= TreatmentSaved;

            _treatment = newTreat;
            // Only review, suspension and request state are refreshed here. Dates and description
            // are updated by TreatmentSaved once the new treatment is saved.
            _reviewStatus = TreatmentReview.ToString(newTreat.ReviewStatus);
            _needsReview = newTreat.NeedsReview;
            _suspendInfo = newTreat.SuspendInfo;
            if (_treatment is MedicationTreatment)
            {
                var med = (MedicationTreatment)_treatment;
                _requestStatus = med.RequestStatus.ToString();
            }
            // A newTreat of null still fails on the property reads above, so the handler is only
            // attached to a real instance.
            if (_treatment != null)
                _treatment.Saved += TreatmentSaved;
        }

        #region Serialization
        /// <summary>
        /// Each key must match its field name and be listed for both directions, because the same
        /// call both writes and restores state depending on getState. A field left out here comes
        /// back with its default value after deserialization.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_GUID", ref _GUID, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_type", ref _type, getState);
            GetOrSet(info, "_altPharmacyRXCode", ref _altPharmacyRXCode, getState);
            GetOrSet(info, "_pharmacyRXCode", ref _pharmacyRXCode, getState);
            GetOrSet(info, "_pharmacyUniqueId", ref _pharmacyUniqueId, getState);
            GetOrSet(info, "_importNotes", ref _importNotes, getState);
            GetOrSet(info, "_needsReview", ref _needsReview, getState);
            GetOrSet(info, "_needsAcknowledgement", ref _needsAcknowledgement, getState);
            GetOrSet(info, "_startDateTime", ref _startDateTime, getState);
            GetOrSet(info, "_endDateTime", ref _endDateTime, getState);
            GetOrSet(info, "_endDateTimeOverride", ref _endDateTimeOverride, getState);
            GetOrSet(info, "_startDateOverride", ref _startDateOverride, getState);
            GetOrSet(info, "_prn", ref _prn, getState);
            GetOrSet(info, "_changeDateTime", ref _changeDateTime, getState);
            GetOrSet(info, "_changeType", ref _changeType, getState);
            GetOrSet(info, "_reviewType", ref _reviewType, getState);
            GetOrSet(info, "_reviewStatus", ref _reviewStatus, getState);
            GetOrSet(info, "_createdByContactGuid", ref _createdByContactGuid, getState);
            GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            GetOrSet(info, "_barCode", ref _barCode, getState);
            GetOrSet(info, "_altBarCode", ref _altBarCode, getState);
            GetOrSet(info, "_splitType", ref _splitType, getState);
            GetOrSet(info, "_selfAdminister", ref _selfAdminister, getState);
            GetOrSet(info, "_ndc", ref _ndc, getState);
            GetOrSet(info, "_dispensableDrugId", ref _dispensableDrugId, getState);
            GetOrSet(info, "_avgDurationMinutes", ref _avgDurationMinutes, getState);
            GetOrSet(info, "_requireSecondSignature", ref _requireSecondSignature, getState);
            GetOrSet(info, "_requestStatus", ref _requestStatus, getState);
            GetOrSet(info, "_followUpRequired", ref _followUpRequired, getState);
            GetOrSet(info, "_labTypeId", ref _labTypeId, getState);
            GetOrSet(info, "_specimenType", ref _specimenType, getState);
            GetOrSet(info, "_specType", ref _specType, getState);
            GetOrSet(info, "_isEndDateLocked", ref _isEndDateLocked, getState);
            GetOrSet(info, "_splitCount", ref _splitCount, getState);
            GetOrSet(info, "_createdByContact", ref _createdByContact, getState);
            GetOrSet(info, "_suspendInfo", ref _suspendInfo, getState);
            GetOrSet(info, "_fullyLoaded", ref _fullyLoaded, getState);
            GetOrSet(info, "_categoryGUID", ref _categoryGUID, getState);
            GetOrSet(info, "_templateGUID", ref _templateGUID, getState);
            GetOrSet(info, "_categoryName", ref _categoryName, getState);
            GetOrSet(info, "_templateTitle", ref _templateTitle, getState);
            GetOrSet(info, "_hasDocumentAttachments", ref _hasDocumentAttachments, getState);
            // The cached full treatment is carried along with the state, so a restored summary may
            // skip the reload.
            GetOrSet(info, "_treatment", ref _treatment, getState);
            GetOrSet(info, "_isStockItem", ref _isStockItem, getState);
        }
        #endregion
    }
}
