/*
 * A read-only dashboard row describing an order by resident, room, center, RX code, description
 * and a start and end date. The constructor copies columns from a SafeDataReader, and the
 * properties only format those fields. GetIdValue keys the item by its guid, and RegisterState
 * names the fields for serialization.
 */
#region

using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;
using DortaRex.GalsaNex.Objects.Utils;

#endregion

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
    [Serializable()]
    public class OrderExpiringSoonInfo : MultiServerItem<OrderExpiringSoonInfo>
    {
        #region Variables & Properties

        #region Private

        private Guid _guid;
        private string _roomNumber;
        private string _firstName;
        private string _lastName;
        private string _description;
        private string _pharmacyRXCode;
        private string _alcName;
        private DateTime _startDate;
        private DateTime _endDate;
        private string _instructions;
        private Treatment _treatment;
        private string _treatmentType;

        #endregion

        #region Public

        public string FullName
        {
            get { return string.Format("{0}, {1}", _lastName, _firstName); }
        }

        public string AlcName
        {
            get { return _alcName; }
        }

        public string GroupExpression
        {
            // Note the "-Rm" spacing, which differs from ManualOrderInfo's " - Rm". For example,
            // "Doe, Jane\r\n -Rm 12".
            get { return string.Format("{0}, {1}\r\n -Rm {2}", _lastName, _firstName, _roomNumber); }
        }

        public string TreatmentInfo
        {
            // Joins the description and instructions with a literal "\r\n", where ManualOrderInfo
            // uses Environment.NewLine.
            get { return _description + "\r\n" + _instructions; }
        }

        public string RXNumber
        {
            // A space follows the prefix here; for example, "A123" gives "RX: A123". A null or
            // empty code gives an empty string.
            get { return !string.IsNullOrEmpty(_pharmacyRXCode) ? "RX: " + _pharmacyRXCode : ""; }
        }

        public string Time
        {
            // Despite the name, this shows the end date in FacilityDashboardHelper.DateFormat, not
            // a time of day.
            get { return _endDate.ToString(FacilityDashboardHelper.DateFormat); }
        }

        public string StartDate
        {
            get { return _startDate.ToString(FacilityDashboardHelper.DateFormat); }
        }

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Creates an instance of the <see cref="OrderExpiringSoonInfo"/> type
        /// </summary>
        private OrderExpiringSoonInfo()
        {
        }


        /// <summary>
        /// Creates an instance of the <see cref="OrderExpiringSoonInfo"/> type
        /// </summary>
        /// <param name="dr">The data reader allowing the object to
        /// populate itself.</param>
        internal OrderExpiringSoonInfo(SafeDataReader dr)
        {
            // Columns are read by name, so these strings must match the aliases of the query that
            // feeds this reader.
            _guid = dr.GetGuid("Guid");
            _treatmentType = dr.GetString("TreatmentType");
            _roomNumber = dr.GetString("RoomNumber");
            _firstName = dr.GetString("FirstName");
            _lastName = dr.GetString("LastName");
            _description = dr.GetString("Description");
            _pharmacyRXCode = dr.GetString("PharmacyRXCode");
            _alcName = dr.GetString("AlcName");
            _startDate = dr.GetDateTime("StartDate");
            _endDate = dr.GetDateTime("EndDate");
            _instructions = dr.GetString("Instructions");
        }

        #endregion

        #region Business Logic  /  BO Implementations

        /// <summary>
        /// Returns the key on which the item is to be uniquely identified
        /// within its collection.
        /// </summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

        #endregion

        #region Serialization

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // One method serves both directions, with getState choosing read or write, so each key
            // must stay the same for both passes.
            base.RegisterState(info, getState);

            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_roomNumber", ref _roomNumber, getState);
            GetOrSet(info, "_firstName", ref _firstName, getState);
            GetOrSet(info, "_lastName", ref _lastName, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_pharmacyRXCode", ref _pharmacyRXCode, getState);
            GetOrSet(info, "_alcName", ref _alcName, getState);
            GetOrSet(info, "_startDate", ref _startDate, getState);
            GetOrSet(info, "_endDate", ref _endDate, getState);
            GetOrSet(info, "_instructions", ref _instructions, getState);
            GetOrSet(info, "_treatment", ref _treatment, getState);
            GetOrSet(info, "_treatmentType", ref _treatmentType, getState);
        }

        #endregion
    }
}
