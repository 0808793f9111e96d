using System;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class MedTreatmentInfo : ReadOnlyBase<MedTreatmentInfo>
    {
        private Guid _GUID;
        private string _description = string.Empty;
        private string _type = string.Empty;
        private string _DrugForm = string.Empty;
        private string _DrugStrength = string.Empty;
        private string _giveUnits;
        private string _barCode = string.Empty;
        private string _altBarCode = string.Empty;
        private string _pharmRXCode = string.Empty;
        private string _altPharmacyRXCode = string.Empty;
        private string _pharmacyUniqueId = string.Empty;
        private string _supplierName = string.Empty;
        private string _patientFullName = string.Empty;
        private string _roomNumber = string.Empty;
        private Guid _medInventoryGuid = Guid.Empty;
        private Guid _patientGuid = Guid.Empty;
        private bool _needsAcknowledgement;
        private string _instructions = string.Empty;
        private bool _trackInventory;
        private bool _IsControlled;
        private bool _prn;
        private bool _splitted;
        /// <summary>
        /// MinValue marks "no override"; EndDateActual and StartDateActual fall back to the plain
        /// dates in that case.
        /// </summary>
        private DateTime _endDateOverride = DateTime.MinValue;
        private DateTime _endDateTime = DateTime.Today;
        private int? _expectedPkgCount;
        private DateTime _startDateOverride = DateTime.MinValue;
        private DateTime _startDate = DateTime.Today;
        private Guid? _cartGuid;
        private decimal? _currentQty;
        private decimal? _lastOrderQty;
        private DateTime? _lastOrderDate;
        private DateTime _lastUpdated;
        private bool _needsReview;
        private string _requestStatus;
        private DateTime? _changeDateTime;
        private DateTime? _createdDateTime;
        private string _changeType;
        private string _reviewType;
        private string _reviewStatus;
        
        private Treatment _treatment;

        private MedTreatmentInfo()
        {
        }

        internal MedTreatmentInfo(SafeDataReader dr)
        {
            this._GUID = dr.GetGuid("GUID");
            _description = dr.GetString("Description");
            _type = dr.GetString("TreatmentType");
            _DrugStrength = dr.GetString("DrugStrength");
            _DrugForm = dr.GetString("DrugForm");
            _giveUnits = dr.GetString("GiveUnits");
            _barCode = dr.GetString("BarCode");
            _altBarCode = dr.GetString("AltBarCode");
            _pharmRXCode = dr.GetString("PharmacyRXCode");
            _altPharmacyRXCode = dr.GetString("AltPharmacyRXCode");
            _pharmacyUniqueId = dr.GetString("PharmacyUniqueId");
            _supplierName = dr.GetString("SupplierName");
            _patientFullName = dr.GetString("PatientName");
            _roomNumber = dr.GetString("RoomNumber");
            // Y/N text columns become bools: anything other than exactly "Y", including empty,
            // reads as false.
            _needsAcknowledgement = dr.GetString("NeedsAcknowledgement") == "Y";
            _trackInventory = dr.GetBoolean("IsInventoryItem");
            _medInventoryGuid = dr.GetGuid("MedInventoryGuid");
            _patientGuid = dr.GetGuid("PatientGuid");
            _instructions = dr.GetString("Instructions");
            _endDateOverride = dr.GetDateTime("EndDateOverride");
            _endDateTime = dr.GetDateTime("EndDate");
            _startDateOverride = dr.GetDateTime("StartDateOverride");
            _startDate = dr.GetDateTime("StartDate");
            _IsControlled =  dr.GetBoolean("IsControlled");
            _prn = dr.GetString("PRN") == "Y";
            _splitted = dr.GetString("Splitted") == "Y";
            
            // CartGUID may be DBNull and is then left null instead of being read as a Guid.
            if (!(dr.GetValue("CartGUID") is DBNull))
                _cartGuid = dr.GetGuid("CartGUID");
            // A null quantity stays null rather than zero, so an unknown stock level can be told
            // apart from empty stock.
            _currentQty = DataReaderExtensions.IsDBNull(dr, "CurrentQuantity") ? (decimal?)null : dr.GetDecimal("CurrentQuantity");
            _lastUpdated = dr.GetDateTime("LastUpdated");
            _needsReview = dr.GetString("NeedsReview") == "Y";
            _requestStatus = dr.GetString("RequestStatus");
            _changeDateTime = dr.GetDateTime("ChangeDateTime");
            _createdDateTime = dr.GetDateTime("CreatedDateTime");
            _changeType = dr.GetString("ChangeType");
            _reviewType = dr.GetString("ReviewType");
            _reviewStatus = dr.GetString("ReviewStatus");
        }

        /// <summary>
        /// Sets last order data.
        /// </summary>
        /// <param name="lastDate">Date of last order.</param>
        /// <param name="lastQty">Last order quantity</param>
        internal void SetLastOrderedData(DateTime lastDate, decimal lastQty)
        {
            _lastOrderDate = lastDate;
            _lastOrderQty = lastQty;
        }

        /// <summary>
        /// Gets last order date.
        /// </summary>
        public DateTime? LastOrderedDate
        {
            get { return _lastOrderDate; }
        }

        /// <summary>
        /// Gets last ordered quantity.
        /// </summary>
        public decimal? LastOrderedQuantity
        {
            get { return _lastOrderQty; }
        }

        /// <summary>
        /// Gets the unique identifier (a GUID) for the treatment.
        /// </summary>
        public Guid GUID
        {
            get { return this._GUID; }
        }

        /// <summary>
        /// Gets the cart guid
        /// </summary>
        public Guid? CartGUID
        {
            get { return _cartGuid; }
        }
        /// <summary>
        /// Gets the description of the treatment.
        /// </summary>
        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Gets the StrengthDescription of the treatment.
        /// </summary>
        public string DrugStrength
        {
            get { return _DrugStrength; }
        }

        /// <summary>
        /// Gets the Form description of the treatment.
        /// </summary>
        public string DrugForm
        {
            get { return _DrugForm; }
        }

        /// <summary>
        /// Gets the GiveUnits for the current treatment.
        /// </summary>
        public string GiveUnits
        {
            get { return _giveUnits; }
        }

        /// <summary>
        /// Gets the BarCode assigned to the medication.
        /// </summary>
        public string BarCode
        {
            get { return _barCode; }
        }

        /// <summary>
        /// Gets the AltBarCode assigned to the medication.
        /// </summary>
        public string AltBarCode
        {
            get { return _altBarCode; }
        }

        public string PharmacyRXCode
        {
            get { return _pharmRXCode; }
        }
        public string AltPharmacyRXCode
        {
            get { return _altPharmacyRXCode; }
        }

        /// <summary>
        /// Gathers all four codes for scanning; the matching rules live in PickListItem.
        /// </summary>
        public string[] Barcodes
        {
            get { return PickListItem.CollectCodes(BarCode, AltBarCode, PharmacyRXCode, AltPharmacyRXCode); }
        }

        /// <summary>
        /// Gets the Pharmacy Unique ID value assigned to the medication.
        /// </summary>
        public string PharmacyUniqueId
        {
            get { return _pharmacyUniqueId; }
        }

        /// <summary>
        /// Gets the name of the supplier of the medication.
        /// </summary>
        public string SupplierName
        {
            get { return _supplierName; }
        }

        /// <summary>
        /// Gets the RoomNumber of the patient that the medication belongs to.
        /// </summary>
        public string RoomNumber
        {
            get { return _roomNumber; }
        }

        /// <summary>
        /// Gets the name of the patient that the medication belongs to.
        /// </summary>
        public string Name
        {
            get { return _patientFullName; }
        }

        /// <summary>
        /// Gets the flag indicating if the prescription requires acknowledgement.
        /// </summary>
        public bool NeedsAcknowledgement
        {
            get { return _needsAcknowledgement; }
        }

        /// <summary>
        /// Gets the whether to track inventory for the medication.
        /// </summary>
        public bool TrackInventory
        {
            get { return _trackInventory; }
        }

        /// <summary>
        /// Gets the GUID of the medication inventory.
        /// </summary>
        public Guid MedInventoryGuid
        {
            get { return _medInventoryGuid; }
        }

        /// <summary>
        /// Gets the GUID of the patient the treatment is assigned to.
        /// </summary>
        public Guid PatientGuid
        {
            get { return _patientGuid; }
        }

        /// <summary>
        /// Gets a special runtime intructions field for the treatment.
        /// </summary>
        public string Instructions
        {
            get { return _instructions; }
        }

        /// <summary>
		/// Gets or sets the count of expected packages in a cart.
		/// </summary>
        public int? ExpectedPackageCount
        {
            get { return _expectedPkgCount; }
            internal set { _expectedPkgCount = value; }
        }

        /// <summary>
        /// Gets the real end date of the treatment.
        /// </summary>
        public DateTime EndDateActual
        {
            // Override wins unless it is MinValue; for example an override of the 10th replaces an
            // end date of the 20th.
            get { return _endDateOverride == DateTime.MinValue ? _endDateTime : _endDateOverride; }
        }

        /// <summary>
        /// Gets the real start date of the treatment.
        /// </summary>
        public DateTime StartDateActual
        {
            get { return _startDateOverride == DateTime.MinValue ? _startDate : _startDateOverride; }
        }

        /// <summary>
        /// Gets the date of the DCd if the treatment has one.
        /// </summary>
        public DateTime? DCdDate
        {
            // Non-null only once the effective end has passed, matching IsDiscontinued.
            get { return EndDateActual < DateTime.Now ? EndDateActual : (DateTime?)null; }
        }

        /// <summary>
        /// Gets a flag indicating if the order needs review.
        /// </summary>
        public bool NeedsReview
        {
            get { return _needsReview; }
        }

        /// <summary>
        /// Gets the review type of the order.
        /// </summary>
        public TreatmentReview.ReviewType ReviewType
        {
            get { return TreatmentReview.ToReviewType(_reviewType); }
        }

        /// <summary>
        /// Gets the review status of the order.
        /// </summary>
        public TreatmentReview.ReviewStatus ReviewStatus
        {
            get { return TreatmentReview.ToReviewStatus(_reviewStatus); }
        }

        /// <summary>
        /// Gets a value indicating if the treatment is marked as DCd.
        /// </summary>
        public bool IsDiscontinued
        {
            // Uses local time, so an order ending at midnight counts as discontinued from the
            // first moment after.
            get { return DateTime.Now > EndDateActual; }
        }

        /// <summary>
        /// Gets a value whether the order is still in review.
        /// </summary>
        public bool IsPendingRequest
        {
            get { return TreatmentRequest.IsStatusInProgress(RequestStatus); }
        }

        /// <summary>
        /// Gets a value of <see cref="RequestStatus"/> depending on request status.
        /// </summary>
        public RequestStatus RequestStatus
        {
            get { return TreatmentRequest.RequestStatusFromString(_requestStatus); }
        }

        public bool IsNewOrder
        {
            get
            {
                var showNewFlagDate = EnvironmentInfo.CurrentFacility.ShowNewFlagDateTime;
                // New when either the effective start or the creation time falls after the
                // facility cutoff; a null creation time relies on the start date only.
                return StartDateActual > showNewFlagDate || (_createdDateTime.HasValue && _createdDateTime.Value > showNewFlagDate);
            }
        }

        public bool ReviewNeeded
        {
            get { return TreatmentReview.IsReviewNeededForOrder(ReviewStatus) && TreatmentReview.IsOrderCanBeReviewed(ReviewType); }
        }

        public bool IsExpiring
        {
            // Expiring means not yet ended and ending before the facility's expiring cutoff;
            // already discontinued orders are excluded.
            get { return DateTime.Now < EndDateActual && EndDateActual < EnvironmentInfo.CurrentFacility.ShowExpiringFlagDateTime; }
        }

        protected override object GetIdValue()
        {
            return this._GUID;
        }

        #region operations

        /// <summary>
        /// Loaded on first call by invoking the generic Treatment.Get&lt;T&gt; for the type named
        /// in _type, then cached; LookupType is called with true for an unknown name.
        /// </summary>
        public Treatment GetItem()
        {
            if (_treatment == null)
            {
                MethodInfo m = typeof (Treatment).GetMethod("Get", BindingFlags.Static | BindingFlags.Public);
                Type[] genericParams = new Type[] {Types.LookupType(_type, true)};
                m = m.MakeGenericMethod(genericParams);
                _treatment = (Treatment) m.Invoke(null, new Object[] { _GUID });
            }
            return _treatment;
        }

        /// <summary>
        /// Gets current(on-hand) quantity for medication.
        /// </summary>
        public decimal? Count
        {
            get
            {
                // Untracked items report null even if a quantity was read, so callers cannot
                // confuse them with zero stock.
                if (!TrackInventory)
                    return null;
                return _currentQty;
            }
        }

        /// <summary>
        /// Marks medications destroyed.
        /// </summary>
        /// <param name="quantity">Quantity of destroyed medications.</param>
        public void DestroyMeds(decimal quantity)
        {
            // Ignored for untracked items; a null current quantity stays null, and nothing
            // prevents the count going negative.
            if(TrackInventory)
                _currentQty -= quantity;
        }

        public bool IsControlled
        {
            get { return _IsControlled; }
        }

        public bool PRN
        {
            get { return _prn; }
        }

        public string PRNValue
        {
            get 
            {
                // Split takes precedence over the PRN flag.
                if (_splitted)
                    return "Split";
                return _prn ? "Y" : "N"; 
            }
        }

        /// <param name="scannedString">scannedString</param>
        /// <returns>trues if code is Barcodes, AltBarCode, PharmacyRXCode or AltPharmacyRXCode is matched.</returns>
        public bool IsBarcodeMatch(string scannedString)
        {
            return PickListItem.IsBarcodeMatch(scannedString, this.Barcodes);
        }

        /// <summary>
        /// It will take the PharmacyUniqueId and PharmacyRxCode fields and calculate if this treatment is coming in manually or from the pharmacy.
        /// </summary>
        public bool IsManual
        {
            // Manual means neither pharmacy code nor unique id is present; either one marks the
            // order as coming from the pharmacy.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return string.IsNullOrEmpty(PharmacyRXCode) && string.IsNullOrEmpty(PharmacyUniqueId); }
        }

        #endregion

        #region Serialization

        protected override void RegisterState(SerializationInfo info, Boolean getState = false)
        {
            base.RegisterState(info, getState);
            base.GetOrSet(info, "_GUID", ref this._GUID, getState);
            base.GetOrSet(info, "_description", ref _description, getState);
            base.GetOrSet(info, "_type", ref _type, getState);
            base.GetOrSet(info, "_DrugForm", ref _DrugForm, getState);
            base.GetOrSet(info, "_giveUnits", ref _giveUnits, getState);
            base.GetOrSet(info, "_DrugStrength", ref _DrugStrength, getState);
            base.GetOrSet(info, "_barCode", ref _barCode, getState);
            base.GetOrSet(info, "_altBarCode", ref _altBarCode, getState);
            base.GetOrSet(info, "_pharmRXCode", ref _pharmRXCode, getState);
            base.GetOrSet(info, "_altPharmacyRXCode", ref _altPharmacyRXCode, getState);
            base.GetOrSet(info, "_pharmacyUniqueId", ref _pharmacyUniqueId, getState);
            base.GetOrSet(info, "_supplierName", ref _supplierName, getState);
            base.GetOrSet(info, "_patientFullName", ref _patientFullName, getState);
            base.GetOrSet(info, "_roomNumber", ref _roomNumber, getState);
            base.GetOrSet(info, "_needsAcknowledgement", ref _needsAcknowledgement, getState);
            base.GetOrSet(info, "_trackInventory", ref _trackInventory, getState);
            base.GetOrSet(info, "_medInventoryGuid", ref _medInventoryGuid, getState);
            base.GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            base.GetOrSet(info, "_instructions", ref _instructions, getState);
            base.GetOrSet(info, "_endDateOverride", ref _endDateOverride, getState);
            base.GetOrSet(info, "_endDateTime", ref _endDateTime, getState);
            base.GetOrSet(info, "_IsControlled", ref _IsControlled, getState);
            base.GetOrSet(info, "_prn", ref _prn, getState);
            base.GetOrSet(info, "_splitted", ref _splitted, getState);
            base.GetOrSet(info, "_expectedPkgCount", ref _expectedPkgCount, getState);
            base.GetOrSet(info, "_cartGuid", ref _cartGuid, getState);
            base.GetOrSet(info, "_currentQty", ref _currentQty, getState);
            base.GetOrSet(info, "_lastOrderQty", ref _lastOrderQty, getState);
            base.GetOrSet(info, "_lastOrderDate", ref _lastOrderDate, getState);
            base.GetOrSet(info, "_lastUpdated", ref _lastUpdated, getState);
            base.GetOrSet(info, "_startDateOverride", ref _startDateOverride, getState);
            base.GetOrSet(info, "_startDate", ref _startDate, getState);
            base.GetOrSet(info, "_needsReview", ref _needsReview, getState);
            base.GetOrSet(info, "_requestStatus", ref _requestStatus, getState);
            base.GetOrSet(info, "_changeDateTime", ref _changeDateTime, getState);
            base.GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            base.GetOrSet(info, "_changeType", ref _changeType, getState);
            base.GetOrSet(info, "_reviewType", ref _reviewType, getState);
            base.GetOrSet(info, "_reviewStatus", ref _reviewStatus, getState);
            // The cached treatment is serialized too, so a deserialized copy does not reload it on
            // GetItem.
            base.GetOrSet(info, "_treatment", ref _treatment, getState);
        }
        #endregion
    }
}
