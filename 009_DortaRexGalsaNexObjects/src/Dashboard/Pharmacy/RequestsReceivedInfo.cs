/*
 * Holds one received pharmacy request row for the dashboard list and builds its display strings
 * from the raw fields. The fields are filled from a data reader, or restored through
 * RegisterState. The only state that changes after loading is the checked flag and the status that
 * SetNewStatus writes.
 */
using System;
using System.Text;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
	[Serializable]
	public class RequestsReceivedInfo : MultiServerItem<RequestsReceivedInfo>
	{
		#region Private members
        private Guid _guid;
        private String _firstName;
        private String _lastName;
        private String _description;
        private DateTime _enteredDateTime;
        private RequestStatus _orderStatus;
        private String _statusDetails;
        private String _requestNotes;
        private String _rxCode;
        private String _requestorFirstName;
        private String _requestorLastName;
        private string _alcName;
        private bool _isChecked;
		#endregion

		#region Private constructors

		private RequestsReceivedInfo() {}

		/// <summary>
		/// Reads one row by column name. The result of parsing Status is not checked, so Status
		/// text that does not parse does not stop the row from loading.
		/// </summary>
		internal RequestsReceivedInfo(SafeDataReader dr )
		{
            _guid = dr.GetGuid("Guid");
            _firstName = dr.GetString("FirstName");
            _lastName = dr.GetString("LastName");
            _description = dr.GetString("Description");
            _enteredDateTime = dr.GetDateTime("RequestDateTime");
            RequestStatus.TryParse(dr.GetString("Status"), out _orderStatus);
            _requestorFirstName = dr.GetString("RequestContactFirstName");
            _requestorLastName = dr.GetString("RequestContactLastName");
            _alcName = dr.GetString("AlcName");
		    _rxCode = dr.GetString("PharmacyRXCode");
            _statusDetails = dr.GetString("StatusDetails");
            _requestNotes = dr.GetString("RequestNotes");
		}

        /// <summary>
        /// Uses the request Guid as the item's identity value.
        /// </summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

		#endregion

		#region Public properties

        public String FullName
        {
            // Shows "Last, First"; GroupExpression builds the same text for grouping.
            get { return String.Format("{0}, {1}", _lastName, _firstName); }
        }

        public String AlcName
        {
            get { return _alcName; }
        }

        public string GroupExpression
        {
            get { return String.Format("{0}, {1}", _lastName, _firstName); }
        }

        public string TreatmentInfo
        {
            // The placeholders are out of order on purpose: {0} is the RX text, {2} is a line
            // break and {1} is the description. With a code of 123 the result is "RX: 123", then a
            // new line, then the description. With no code, the text starts with the line break.
            get { return String.Format("{0}{2}{1}", RXCode, _description, Environment.NewLine); }
        }

        public String ReorderBy
        {
            // Makes "by First Last", then a line break, then "at" with the dd-MMM-yy, h:mm tt
            // time. A "Note:" line is added only when notes exist, and it uses a fixed \r\n
            // instead of Environment.NewLine.
            get { return String.Format("by {0} {1}{2}at {3}{4}",
                _requestorFirstName,
                _requestorLastName,
                Environment.NewLine,
                _enteredDateTime.ToString("dd-MMM-yy, h:mm tt"),
                String.IsNullOrEmpty(_requestNotes) ? "" : "\r\nNote: " + _requestNotes);
            }
        }

        public String RXCode
        {
            get { return !String.IsNullOrEmpty(_rxCode) ? "RX: " + _rxCode : ""; }
        }
        
        public string OrderStatus
        {
            // The status name, followed on a new line by the status details when there are any.
            get { return _orderStatus.ToString() + (String.IsNullOrEmpty(_statusDetails) ? "" : "\r\n" + _statusDetails); }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; }
        }

		#endregion

        /// <summary>
        /// Order of steps: log the review under the request Guid, change the local status, then
        /// send the update with the logged-in user's contact Guid. The fifth argument is true only
        /// for Cancelled. Because the local field changes before the update is sent, the object
        /// already shows the new status if that call throws.
        /// </summary>
        public void SetNewStatus(RequestStatus newStatus)
        {
            DataReviewLogCommand.Log(_guid, newStatus.ToString(), null);
            _orderStatus = newStatus;
            UpdateRequestStatusCommand.UpdateRequest(_guid, newStatus, UserIdentity.LoggedInUser.ContactGUID, null, newStatus == RequestStatus.Cancelled, true);
        }

        #region Implementation of Child

        /// <summary>
        /// One GetOrSet per field, keyed by the field name, with getState choosing the direction.
        /// The checked flag is included, so it is carried along too. A new field needs its own line
        /// here.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState); 
            GetOrSet(info, "_firstName", ref _firstName, getState); 
            GetOrSet(info, "_lastName", ref _lastName, getState); 
            GetOrSet(info, "_description", ref _description, getState);	
            GetOrSet(info, "_enteredDateTime", ref _enteredDateTime, getState); 
            GetOrSet(info, "_orderStatus", ref _orderStatus, getState); 
            GetOrSet(info, "_statusDetails", ref _statusDetails, getState); 
            GetOrSet(info, "_requestNotes", ref _requestNotes, getState); 
            GetOrSet(info, "_rxCode", ref _rxCode, getState); 
            GetOrSet(info, "_requestorFirstName", ref _requestorFirstName, getState); 
            GetOrSet(info, "_requestorLastName", ref _requestorLastName, getState); 
            GetOrSet(info, "_alcName", ref _alcName, getState); 
            GetOrSet(info, "_isChecked", ref _isChecked, getState); 
        } 
        #endregion
    }
}
