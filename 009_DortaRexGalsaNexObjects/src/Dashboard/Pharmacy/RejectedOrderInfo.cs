/*
 * Represents one row of the rejected order list. It holds resident, treatment, entry and reviewer
 * details read from one reader row and exposes them as grid text, with the property names kept in
 * Prop. LoadTreatment fetches the full Treatment once and skips it for standing orders;
 * RejectedOrdersList calls it for every row, and the Time property reads the schedules from it.
 * SetNewStatus logs the old status through DataReviewLogCommand, then stores the new one and sends
 * it with DataReviewUpdateCommand to SourceServer. IsChecked is the only property with a public
 * setter.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;
using DortaRex.GalsaNex.Objects.Utils;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
	#region RejectedOrderInfo

	/// <summary>
	/// RejectedOrderInfo object.
	/// Provides information about a rejected order and associated treatment
	/// </summary>
	[Serializable]
    public class RejectedOrderInfo : MultiServerItem<RejectedOrderInfo>
    {
        /// <summary>
        /// Names of the properties the dashboard grids bind their columns to.
        /// </summary>
        public static class Prop
        {
            public const string AlcName = nameof(RejectedOrderInfo.AlcName);
            public const string GroupExpression = nameof(RejectedOrderInfo.GroupExpression);
            public const string FullName = nameof(RejectedOrderInfo.FullName);
            public const string TreatmentInfo = nameof(RejectedOrderInfo.TreatmentInfo);
            public const string EnteredBy = nameof(RejectedOrderInfo.EnteredBy);
            public const string Details = nameof(RejectedOrderInfo.Details);
            public const string OrderStatus = nameof(RejectedOrderInfo.OrderStatus);
        }

        #region Business Methods

        private Guid _guid;
        private Guid _treatmentGuid;
        private string _roomNumber;
        private string _firstName;
        private string _lastName;
        private string _description;
        private string _instructions;
        private string _pharmacyRXCode;
        private string _alcName;
        private Guid _alcGuid;
        private string _objectType;
        private string _reviewType;
		/// <summary>
		/// This is never read from the database, so it is false after loading and changes only
		/// through the IsChecked setter or serialization.
		/// </summary>
		private bool _isChecked;
        private WorkflowStatus _orderStatus;
        private string _eventDetails;
        private string _addedByFirstName;
        private string _addedByLastName;
        private string _reviewerFirstName;
        private string _reviewerLastName;
        private DateTime? _addedWhen;
        /// <summary>
        /// This stays null until LoadTreatment runs, and it stays null permanently for standing
        /// orders.
        /// </summary>
        private Treatment _treatment;
        private string _treatmentType;
        private bool _isStandingOrder;

        private RejectedOrderInfo() { }

		#endregion

		#region Factory Methods

		internal RejectedOrderInfo(SafeDataReader dr)
		{
            _guid =  dr.GetGuid("Guid");
            _treatmentGuid = dr.GetGuid("TreatmentGuid");
            _treatmentType = dr.GetString("TreatmentType");
            _roomNumber = dr.GetString("RoomNumber");
            _firstName = dr.GetString("FirstName");
            _lastName = dr.GetString("LastName");
            _description = dr.GetString("Description");
            _instructions = dr.GetString("Instructions");
            _pharmacyRXCode = dr.GetString("PharmacyRXCode");
            _alcName = dr.GetString("AlcName");
            _alcGuid = dr.GetGuid("AlcGuid");
            _objectType = dr.GetString("ObjectType");
            _reviewType = dr.GetString("ReviewType");
            // The stored review status text is converted to a WorkflowStatus here, and it is
            // converted back to short text whenever a status is logged or sent.
            _orderStatus = WorkflowStatusHelper.ConvertBack(dr.GetString("ReviewStatus"));
            // Only the exact text "Y" marks a standing order; "y", "N", empty or any other value
            // means false.
            _isStandingOrder = dr.GetString("IsStandingOrder") == "Y";
            _addedByFirstName = dr.GetString("AddedByFirstName");
            _addedByLastName = dr.GetString("AddedByLastName");
            _addedWhen = dr.GetDateTime("AddedWhen");
            _eventDetails = dr.GetString("EventDetails");
            _reviewerFirstName =dr.GetString("ReviewerFirstName");
            _reviewerLastName =  dr.GetString("ReviewerLastName");
		}

        protected override object GetIdValue()
        {
            return _guid;
        }

		#endregion

        #region Properties

        public string FullName
        {
            // String.Format treats null as empty, so missing names still produce ", " rather than
            // throwing.
            get { return String.Format("{0}, {1}", _lastName, _firstName); }
        }
        
        public string Details
        {
            get { return _eventDetails; }
        }

        public string AlcName
        {
            get { return _alcName; }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; }
        }

        public string GroupExpression
        {
            // The text carries a CRLF and a room line, so rows sharing last name, first name and
            // room produce identical values.
            get { return string.Format("{0}, {1}\r\nRm {2}", _lastName, _firstName, _roomNumber); }
        }
        
        public string TreatmentInfo
        {
            get 
            {
                // The format indexes put the newline between the two parts: the description, then
                // a line break, then the instructions.
                return string.Format("{0}{2}{1}", _description, _instructions, Environment.NewLine);
            }
        }

        public string EnteredBy
        {
            get
            {
                // A null AddedWhen shows as "<empty>". Otherwise the value is formatted with
                // FacilityDashboardHelper.DateTimeFormat, giving "By: <first> <last>" on one line
                // and the time on the next.
                var dateStr = _addedWhen.HasValue 
                                    ? _addedWhen.Value.ToString(FacilityDashboardHelper.DateTimeFormat) : "<empty>";
                return string.Format("By: {0} {1}\r\n{2}", _addedByFirstName, _addedByLastName, dateStr);
            }
        }

        public Treatment Treatment
        {
            get
            {
                // Reading this property triggers LoadTreatment, so the first access on an unloaded
                // non-standing item goes to the database; standing orders return null.
                LoadTreatment();
                return _treatment; 
            }
        }

        public string Time
        {
            get
            {
                // This check must come before any use of Treatment, which is null for standing
                // orders.
                if (_isStandingOrder)
                    return string.Empty;

                if (Treatment.PRN)
                    return "PRN";

                // Each schedule's ShortDescription goes on its own line; a treatment with no
                // schedules yields an empty string.
                var list = new List<string>();
                foreach (var schedule in Treatment.TreatmentSchedule)
                {
                    list.Add(schedule.ShortDescription);
                }
                var times = string.Join(Environment.NewLine, list.ToArray());
                return times;
            }
        }

        public string OrderStatus
        {
            get
            {
                // The reviewer's name is appended on a second line, indented with three spaces and
                // a dash, only when the status is InWork or Completed and a reviewer last name is
                // present. Any other status shows the status text alone.
                if (!String.IsNullOrEmpty(_reviewerLastName)
                    && (_orderStatus == WorkflowStatus.InWork || _orderStatus == WorkflowStatus.Completed))
                {
                    return WorkflowStatusHelper.Convert2String(_orderStatus) 
                        + string.Format("\r\n   - {0} {1}", _reviewerFirstName, _reviewerLastName);
                }

                return WorkflowStatusHelper.Convert2String(_orderStatus);
                
            }
        }
        #endregion

        #region Data Access
        internal void LoadTreatment()
        {
            // The null check makes this run at most once per loaded treatment; standing orders are
            // never fetched. Init(false) runs right after the fetch, before the treatment is
            // exposed.
            if (_treatment == null && !_isStandingOrder)
            {
                _treatment = Treatment.GetByType(_treatmentGuid, _treatmentType);
                _treatment.Init(false);
            }
        }

        /// <summary>
        /// The order of steps matters: the current status is logged before it is overwritten, so
        /// the log keeps the previous value. If the update command then throws, the log row is
        /// already written and _orderStatus already holds the new value.
        /// </summary>
        public void SetNewStatus(WorkflowStatus newStatus)
        {
            //keep track
            DataReviewLogCommand.Log(_guid, WorkflowStatusHelper.Convert2ShortString(_orderStatus), null);

            //record change status
            _orderStatus = newStatus;
            // The final argument is true only when the new status is Completed. The status is sent
            // as short text converted from the just-assigned enum value.
            DataReviewUpdateCommand.Update(SourceServer, _guid, _alcGuid, _treatmentGuid, _objectType, _reviewType
                , WorkflowStatusHelper.Convert2ShortString(_orderStatus)
                , null, _orderStatus == WorkflowStatus.Completed);
        }

		#endregion
        #region Serialization

		/// <summary>
		/// Override this method to fetch additional fields from SerializationInfo 
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);

            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_roomNumber", ref _roomNumber, getState);
            GetOrSet(info, "_firstName", ref _firstName, getState);
            GetOrSet(info, "_lastName", ref _lastName, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_instructions", ref _instructions, getState);
            GetOrSet(info, "_pharmacyRXCode", ref _pharmacyRXCode, getState);
            GetOrSet(info, "_alcName", ref _alcName, getState);
            GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
            GetOrSet(info, "_objectType", ref _objectType, getState);
            GetOrSet(info, "_reviewType", ref _reviewType, getState);
            GetOrSet(info, "_isChecked", ref _isChecked, getState);
            GetOrSet(info, "_orderStatus", ref _orderStatus, getState);
            GetOrSet(info, "_eventDetails", ref _eventDetails, getState);
            GetOrSet(info, "_addedByFirstName", ref _addedByFirstName, getState);
            GetOrSet(info, "_addedByLastName", ref _addedByLastName, getState);
            GetOrSet(info, "_reviewerFirstName", ref _reviewerFirstName, getState);
            GetOrSet(info, "_reviewerLastName", ref _reviewerLastName, getState);
            GetOrSet(info, "_addedWhen", ref _addedWhen, getState);
            // The loaded Treatment is registered as well, so serialized state includes it whenever
            // LoadTreatment has already run.
            GetOrSet(info, "_treatment", ref _treatment, getState);
            GetOrSet(info, "_treatmentType", ref _treatmentType, getState);
            GetOrSet(info, "_isStandingOrder", ref _isStandingOrder, getState);            
        }
        #endregion
	}

	#endregion
}
