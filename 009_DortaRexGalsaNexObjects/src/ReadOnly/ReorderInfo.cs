/*
 * Holds one medication reorder request as a read-only row. The row records the resident, the item
 * and prescription code, who asked and when, the status, and an optional quantity and cart.
 * ReorderList builds each instance from one data reader row, and nothing changes it afterwards.
 * Its properties turn the raw fields into display text, such as names, a status description with
 * details, and a formatted quantity. RegisterState lists every field so the row survives mobile
 * serialization.
 */
using System;
using System.Text;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class ReorderInfo : ReadOnlyBase<ReorderInfo>
    {

        #region Constructor & Factory Methods

        private ReorderInfo() { }

        /// <summary>
        /// Column names must match the query's result. Only the quantity and cart columns are
        /// tested for DBNull; the other columns are read directly.
        /// </summary>
        internal ReorderInfo(SafeDataReader dr)
        {
            _guid = dr.GetGuid("Guid");
            _roomNumber = dr.GetString("RoomNumber");
            _firstName = dr.GetString("FirstName");
            _lastName = dr.GetString("LastName");
            _description = dr.GetString("Description");
            _rxCode = dr.GetString("RXCode");
            _reorderDateTime = dr.GetDateTime("ReorderDateTime");

            _requestNotes = dr.GetString("RequestNotes");
            _statusCode = dr.GetString("StatusCode");
            _statusDetails = dr.GetString("StatusDetails");
            _treatmentGUID = dr.GetGuid("TreatmentGuid");
            _treatmentType = dr.GetString ("TreatmentType");
            // Only the exact string "Y" means pending; "N", "y" or any other value gives false.
            _isPending = dr.GetString("IsPending") == "Y";

            
            _pharmacyALCCode = dr.GetString("PharmacyALCCode");
            _pharmacyPatientCode = dr.GetString("PharmacyPatientCode");

            _requestorLastName = dr.GetString("RequestorLastName");
            _requestorFirstName = dr.GetString("RequestorFirstName");
            _requestorUsername = dr.GetString("Username");
            _requestorInitials = dr.GetString("UserInitials");
            // Kept in first-then-last order, the reverse of FullName. It is stored and serialized
            // as its own field rather than recomputed.
            _requestorFullName = _requestorFirstName + " " + _requestorLastName;

            // A null quantity leaves the field null, and ReorderQuantity then shows an empty
            // string.
            if (!dr.IsDBNull("ReorderQty"))
                _reorderQuantity = dr.GetDecimal("ReorderQty");

            // A null cart leaves CartGuid null; otherwise the cart id is stored.
            if (dr.GetValue("CartGUID") is DBNull == false)
            {
                
                CartGuid = dr.GetGuid("CartGUID");
            }

        }
        #endregion

        #region Public Properties

        /// <summary>
        /// The row's Guid column is the identity value given to the base class.
        /// </summary>
        protected override object GetIdValue()
        {
            return this._guid;
        }

        public Guid Guid { get { return _guid; } }
        public Guid TreatmentGuid { get { return _treatmentGUID; } }
        public string TreatmentType { get { return _treatmentType; } }
        public string RoomNumber { get { return _roomNumber; } }
        public string FirstName { get { return _firstName; } }
        public string LastName { get { return _lastName; } }

        /// <summary>
        /// Last name first, separated by a comma and a space.
        /// </summary>
        public string FullName { get { return string.Format("{0}, {1}", LastName, FirstName); } }

        /// <summary>
        /// The resident a dashboard groups the reorders by, e.g. "Lee, Ann: Rm 12".
        /// </summary>
        public string GroupExpression { get { return string.Format("{0}, {1}: Rm {2}", LastName, FirstName, RoomNumber); } }

        /// <summary>
        /// Who asked for the reorder and when, on two lines: "by Ann Lee" / "at 05-Mar-24, 2:30 PM".
        /// </summary>
        public string ReorderFromAndDate
        {
            get { return string.Format("by {0}{1}at {2}", _requestorFullName, Environment.NewLine, _reorderDateTime.ToString("dd-MMM-yy, h:mm tt")); }
        }

        /// <summary>
        /// The status, with the pharmacy's details (a rejection's reason) on a second line when it gave any.
        /// </summary>
        public string ReorderStatus
        {
            get { return StatusDesc + (string.IsNullOrEmpty(_statusDetails) ? "" : Environment.NewLine + _statusDetails); }
        }

        public string Description { get { return _description; } }
        public DateTime ReorderDateTime { get { return _reorderDateTime; } }

        /// <summary>
        /// Parsed from the stored status code on every read rather than cached.
        /// </summary>
        public ReorderStatus Status { get { return TreatmentReorder.ReorderStatusFromString(_statusCode); } }
        /// <summary>
        /// The text comes from the status value's Description extension.
        /// </summary>
        public string StatusDesc { get { return Status.Description(); } }
        public string StatusDetails { get { return _statusDetails; } }

        public string RequestorFirstName { get { return _requestorFirstName; } }
        public string RequestorLastName { get { return _requestorLastName; } }
        public string RequestorUsername { get { return _requestorUsername; } }
        public string RequestorInitials { get { return _requestorInitials; } }
        public string RequestorFullName { get { return _requestorFullName; } }

        public string Notes { get { return _requestNotes; } }

        public bool IsPending { get { return _isPending; } }

        /// <summary>
        /// Exposes the PharmacyALCCode column under a different name.
        /// </summary>
        public string PharmacyFacilityCode { get { return _pharmacyALCCode; } }
        public string PharmacyPatientCode { get { return _pharmacyPatientCode; } }

        public Guid? CartGuid
        {
            get { return _cartGuid; }
            private set { _cartGuid = value; }
        }

        /// <summary>
        /// Formatted with two decimals in the current culture, so 2.5 gives "2.50"; a null quantity
        /// gives an empty string.
        /// </summary>
        public string ReorderQuantity
        {
            get { return _reorderQuantity?.ToString("N2") ?? string.Empty; }
        }

        public string RxCode
        {
            get { return _rxCode; }
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Keys are the field names and must match between writing and reading; a field added to
        /// the class needs a line here to survive serialization.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_roomNumber", ref _roomNumber, getState);
            GetOrSet(info, "_firstName", ref _firstName, getState);
            GetOrSet(info, "_lastName", ref _lastName, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_rxCode", ref _rxCode, getState);
            GetOrSet(info, "_reorderDateTime", ref _reorderDateTime, getState);
            GetOrSet(info, "_requestorFirstName", ref _requestorFirstName, getState);
            GetOrSet(info, "_requestorLastName", ref _requestorLastName, getState);
            GetOrSet(info, "_requestorFullName", ref _requestorFullName, getState);
            GetOrSet(info, "_requestNotes", ref _requestNotes, getState);
            GetOrSet(info, "_statusCode", ref _statusCode, getState);
            GetOrSet(info, "_statusDetails", ref _statusDetails, getState);
            GetOrSet(info, "_treatmentType", ref _treatmentType, getState);
            GetOrSet(info, "_treatmentGUID", ref _treatmentGUID, getState);
            GetOrSet(info, "_isPending", ref _isPending, getState);
            GetOrSet(info, "_pharmacyPatientCode", ref _pharmacyPatientCode, getState);
            GetOrSet(info, "_pharmacyALCCode", ref _pharmacyALCCode, getState);
            GetOrSet(info, "_requestorInitials", ref _requestorInitials, getState);
            GetOrSet(info, "_requestorUsername", ref _requestorUsername, getState);
            GetOrSet(info, "_reorderQuantity", ref _reorderQuantity, getState);
            GetOrSet(info, "_cartGuid", ref _cartGuid, getState);
        }

        #endregion

        #region Private Fields
        Guid _guid;
        string _roomNumber;
        string _firstName;
        string _lastName;
        string _description;
        string _rxCode;
        DateTime _reorderDateTime;
        string _requestorFirstName;
        string _requestorLastName;
        string _requestorFullName;

        string _requestNotes;
        string _statusCode;
        string _statusDetails;
        string _treatmentType;
        Guid _treatmentGUID;
        bool _isPending;
        string _pharmacyPatientCode;
        string _pharmacyALCCode;
        string _requestorInitials;
        string _requestorUsername;


        decimal? _reorderQuantity;
        private Guid? _cartGuid;
        #endregion
    }

}
