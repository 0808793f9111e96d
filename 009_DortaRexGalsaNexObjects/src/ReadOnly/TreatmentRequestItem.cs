/*
 * Represents one treatment request row as a read-only item: identifiers, patient and requestor
 * names, order details, pharmacy codes, request status and optional drug and cart references. The
 * internal constructor fills it from a SafeDataReader positioned on a row of
 * TreatmentRequestList's query. The remaining members are getters plus a few formatted strings
 * built from those values: the status text, the order description, a grouping key and the
 * requestor line. RegisterState exposes every field to SerializationInfo so the item can be
 * serialized.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class TreatmentRequestItem : ReadOnlyBase<TreatmentRequestItem>
    {
        private string _statusDetails;
        private Guid _guid;
        private Guid _patientGuid;
        private Guid? _treatmentGuid;
        private string _roomNumber;
        private string _patientFirstName;
        private string _patientLastName;
        private string _requestorFirstName;
        private string _requestorLastName;
        private string _referenceNo;
        private DateTime _admitDate;
        private string _orderTitle;
        private DateTime? _orderStartDate;
        private DateTime? _orderEndDate;
        private DateTime _requestDateTime;
        private string _requestNotes;
        private DateTime _dateOfBirth;
        private string _rXCode;
        private string _pharmacyPatientCode;
        private string _pharmacyFacilityCode;

        /// <summary>
        /// _dispensableDrugID and _cartGuid stay null unless the row has a non-null value for them.
        /// </summary>
        private int? _dispensableDrugID;
        private Business.RequestStatus _status;
        private Guid? _cartGuid;

        #region Constructor

        private TreatmentRequestItem() { }

        /// <summary>
        /// The constructor is internal, so only code in this assembly, such as
        /// TreatmentRequestList, builds items from a reader; the column names here must match that
        /// query's result.
        /// </summary>
        internal TreatmentRequestItem(SafeDataReader dr)
        {
            Guid = dr.GetGuid("GUID");
            RequestDateTime = dr.GetDateTime("RequestDateTime");
            RequestNotes = dr.GetString("RequestNotes");
            PatientGuid = dr.GetGuid("PatientGUID");
            // ReferenceNo is read as an integer and stored as its text, so a reference of 42
            // becomes the string "42".
            ReferenceNo = dr.GetInt32("ReferenceNo").ToString();
            TreatmentGuid = dr.GetGuid("TreatmentGUID");
            RoomNumber = dr.GetString("RoomNumber");
            DateOfBirth = dr.GetDateTime("DateOfBirth");
            // The ArrivalDate column feeds AdmitDate. FName and LName are the patient's names,
            // while FirstName and LastName are the requestor's.
            AdmitDate = dr.GetDateTime("ArrivalDate");
            PatientFirstName = dr.GetString("FName");
            PatientLastName = dr.GetString("LName");
            RequestorFirstName = dr.GetString("FirstName");
            RequestorLastName = dr.GetString("LastName");
            OrderTitle = dr.GetString("Description");
            // The two order dates are read through the overload that takes a second argument of
            // null, and they are stored in nullable fields.
            OrderStartDate = dr.GetDateTime("OrderStartDate", null);
            OrderEndDate = dr.GetDateTime("OrderEndDate", null);
            RXCode = dr.GetString("PharmacyRXCode");
            // The PharmacyALCCode column is stored as PharmacyFacilityCode.
            PharmacyFacilityCode = dr.GetString("PharmacyALCCode");
            PharmacyPatientCode = dr.GetString("PharmacyPatientCode");
            // If the Status text is not a member name, TryParse leaves status at the enum's zero value,
            // so an unknown status does not throw.
            Business.RequestStatus status;
            // The string overload of Enum.TryParse matches case-sensitively, so text that differs
            // from a member name only in case also falls back to the zero value; a numeric string
            // parses to that number even if no member has it.
            Enum.TryParse(dr.GetString("Status"), out status);
            Status = status;
            StatusDetails = dr.GetString("StatusDetails");
            // The DBNull check comes before GetInt32, so a missing drug ID leaves the nullable
            // field null.
            if (!(dr.GetValue("DispensableDrugID") is DBNull))
            {
                DispensableDrugID = dr.GetInt32("DispensableDrugID");
            }
            if (!(dr.GetValue("CartGUID") is DBNull))
            {
                CartGuid = dr.GetGuid("CartGUID");
            }

        }

        #endregion

        protected override object GetIdValue()
        {
            return Guid;
        }

        #region Public Properties

        public string StatusDetails
        {
            get { return _statusDetails; }
            private set { _statusDetails = value; }
        }

        public Guid Guid
        {
            get { return _guid; }
            private set { _guid = value; }
        }
        public Guid PatientGuid
        {
            get { return _patientGuid; }
            private set { _patientGuid = value; }
        }

        /// <summary>
        /// Puts the status name on the first line and the details on the next. With a null
        /// StatusDetails, string.Format leaves the second line empty, giving "Status: " plus the
        /// name and a space, followed by a line break.
        /// </summary>
        public string OrderStatus
        {
            get { return string.Format("Status: {0} \r\n{1}", Status, StatusDetails); }
        }

        /// <summary>
        /// The format indexes place the line break, argument 2, between RXCode and OrderTitle, so
        /// RXCode "A1" and title "Tab 5mg" give "A1", a new line, then "Tab 5mg".
        /// </summary>
        public string Description
        {
            get { return string.Format("{0}{2}{1}", RXCode, OrderTitle, Environment.NewLine); }
        }

        /// <summary>
        /// Builds a key such as "Lee, Ann: Rm 12" from last name, first name and room number, so
        /// requests for one patient in one room share it.
        /// </summary>
        public string GroupExpression
        {
            get { return string.Format("{0}, {1}: Rm {2}", 
                PatientLastName, PatientFirstName, RoomNumber); }
        }

        /// <summary>
        /// Gives the requestor's name, then on a new line "at" and the request time as day, short
        /// month name, two-digit year and 12-hour time with an AM/PM designator. When RequestNotes
        /// is null or empty nothing follows; otherwise a further line "Note: " plus the notes is
        /// added. The month name and designator follow the current culture.
        /// </summary>
        public string ReorderBy
        {
            get
            {
                return string.Format("by {0} {1}{2}at {3}{4}",
                    RequestorFirstName, RequestorLastName, Environment.NewLine, 
                    RequestDateTime.ToString("dd-MMM-yy, h:mm tt"),
                    string.IsNullOrEmpty(RequestNotes) ? string.Empty : "\r\nNote: " + RequestNotes);
            }
        }

        /// <summary>
        /// Uses the same name order as GroupExpression without the room, for example "Lee, Ann".
        /// </summary>
        public string FullName
        {
            get { return string.Format("{0}, {1}", PatientLastName, PatientFirstName); }
        }

        public Guid? TreatmentGuid
        {
            get { return _treatmentGuid; }
            private set { _treatmentGuid = value; }
        }

        public string RoomNumber
        {
            get { return _roomNumber; }
            private set { _roomNumber = value; }
        }

        public string PatientFirstName
        {
            get { return _patientFirstName; }
            private set { _patientFirstName = value; }
        }

        public string PatientLastName
        {
            get { return _patientLastName; }
            private set { _patientLastName = value; }
        }

        public string RequestorFirstName
        {
            get { return _requestorFirstName; }
            private set { _requestorFirstName = value; }
        }

        public string RequestorLastName
        {
            get { return _requestorLastName; }
            private set { _requestorLastName = value; }
        }

        public string ReferenceNo
        {
            get { return _referenceNo; }
            private set { _referenceNo = value; }
        }

        public DateTime AdmitDate
        {
            get { return _admitDate; }
            private set { _admitDate = value; }
        }

        public string OrderTitle
        {
            get { return _orderTitle; }
            private set { _orderTitle = value; }
        }

        public DateTime? OrderStartDate
        {
            get { return _orderStartDate; }
            private set { _orderStartDate = value; }
        }

        public DateTime? OrderEndDate
        {
            get { return _orderEndDate; }
            private set { _orderEndDate = value; }
        }

        public DateTime RequestDateTime
        {
            get { return _requestDateTime; }
            private set { _requestDateTime = value; }
        }

        public string RequestNotes
        {
            get { return _requestNotes; }
            private set { _requestNotes = value; }
        }

        public DateTime DateOfBirth
        {
            get { return _dateOfBirth; }
            private set { _dateOfBirth = value; }
        }

        public string RXCode
        {
            get { return _rXCode; }
            private set { _rXCode = value; }
        }

        public string PharmacyPatientCode
        {
            get { return _pharmacyPatientCode; }
            private set { _pharmacyPatientCode = value; }
        }

        public string PharmacyFacilityCode
        {
            get { return _pharmacyFacilityCode; }
            private set { _pharmacyFacilityCode = value; }
        }

        public int? DispensableDrugID
        {
            get { return _dispensableDrugID; }
            private set { _dispensableDrugID = value; }
        }

        public Business.RequestStatus Status
        {
            get { return _status; }
            private set { _status = value; }
        }

        public Guid? CartGuid
        {
            get { return _cartGuid; }
            private set { _cartGuid = value; }
        }
        #endregion

        /// <summary>
        /// Every one of the 23 fields is registered by its field name; a field added to the class
        /// must also be added here, or it will not pass through info.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_statusDetails", ref _statusDetails, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_roomNumber", ref _roomNumber, getState);
            GetOrSet(info, "_patientFirstName", ref _patientFirstName, getState);
            GetOrSet(info, "_patientLastName", ref _patientLastName, getState);
            GetOrSet(info, "_requestorFirstName", ref _requestorFirstName, getState);
            GetOrSet(info, "_requestorLastName", ref _requestorLastName, getState);
            GetOrSet(info, "_referenceNo", ref _referenceNo, getState);
            GetOrSet(info, "_admitDate", ref _admitDate, getState);
            GetOrSet(info, "_orderTitle", ref _orderTitle, getState);
            GetOrSet(info, "_orderStartDate", ref _orderStartDate, getState);
            GetOrSet(info, "_orderEndDate", ref _orderEndDate, getState);
            GetOrSet(info, "_requestDateTime", ref _requestDateTime, getState);
            GetOrSet(info, "_requestNotes", ref _requestNotes, getState);
            GetOrSet(info, "_dateOfBirth", ref _dateOfBirth, getState);
            GetOrSet(info, "_rXCode", ref _rXCode, getState);
            GetOrSet(info, "_pharmacyPatientCode", ref _pharmacyPatientCode, getState);
            GetOrSet(info, "_pharmacyFacilityCode", ref _pharmacyFacilityCode, getState);
            GetOrSet(info, "_dispensableDrugID", ref _dispensableDrugID, getState);
            GetOrSet(info, "_status", ref _status, getState);
            GetOrSet(info, "_cartGuid", ref _cartGuid, getState);
        }

    }

}
