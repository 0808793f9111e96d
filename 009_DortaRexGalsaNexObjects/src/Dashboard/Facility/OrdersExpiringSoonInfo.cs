/*
 * Loads a read-only list of resident orders for the facility dashboard from one SQL text query,
 * making one OrderExpiringSoonInfo per row with no grouping. Each item copies its row's columns in
 * its constructor. It then exposes display strings built from them: full name, group heading,
 * treatment text, Rx label and formatted dates. RegisterState mirrors each field by name for
 * mobile serialization.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Properties;
using System.Runtime.Serialization;
using System.Data.Common;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Enums;
using Newtonsoft.Json;

namespace DortaRex.GalsaNex.Objects.Dashboard.Facility
{
    /// <summary>
    /// One order row, keyed by its Guid column.
    /// </summary>
    [Serializable]
    public class OrderExpiringSoonInfo : MultiServerItem<OrderExpiringSoonInfo>
    {
        #region Fields

        private Guid guid;
        private string roomNumber;
        private string firstName;
        private string lastName;
        private string description;
        private string pharmacyRxCode;
        private DateTime startDate;
        private DateTime endDate;
        private string instructions;
        private string treatmentType;
        /// <summary>
        /// Not set by the reader constructor; RegisterState is the only shown code that touches it.
        /// </summary>
        Objects.Business.Treatment treatment;

        #endregion //Fields

        #region Constructor

        private OrderExpiringSoonInfo()
        {
        }

        /// <summary>
        /// Reads the current row, so it must be called while the reader is positioned on that row.
        /// </summary>
        internal OrderExpiringSoonInfo(Core.Data.SafeDataReader dr)
        {
            guid = dr.GetGuid("Guid");
            treatmentType = dr.GetString("TreatmentType");
            roomNumber = dr.GetString("RoomNumber");
            firstName = dr.GetString("FirstName");
            lastName = dr.GetString("LastName");
            description = dr.GetString("Description");
            pharmacyRxCode = dr.GetString("PharmacyRXCode");
            startDate = dr.GetDateTime("StartDate");
            endDate = dr.GetDateTime("EndDate");
            instructions = dr.GetString("Instructions");
        }

        #endregion //Constructor

        #region Overrides

        protected override object GetIdValue()
        {
            return guid;
        }

        #endregion //Overrides

        #region Properties

        public string FullName
        {
            get { return string.Format("{0}, {1}", lastName, firstName); }
        }

        /// <summary>
        /// The group heading: last name, a comma, first name, a colon, then the room after "Rm".
        /// </summary>
        public string GroupExpression
        {
            get { return string.Format("{0}, {1}: Rm {2}", lastName, firstName, roomNumber); }
        }

        public string TreatmentInfo
        {
            // Description and instructions on two lines joined by CRLF; a null part concatenates
            // as empty text.
            get { return description + "\r\n" + instructions; }
        }

        /// <summary>
        /// Gives "RX: " followed by the code, or an empty string when the code is null or empty, so
        /// a bare prefix is never returned.
        /// </summary>
        public string RxNumber
        {
            get
            {
                if (!string.IsNullOrEmpty(pharmacyRxCode))
                {
                    return "RX: " + pharmacyRxCode;
                }
                return "";
            }
        }

        /// <summary>
        /// Returned as text formatted with FacilityDashboardHelper.DateFormat, not as a DateTime.
        /// </summary>
        public string EndDate
        {
            get { return endDate.ToString(FacilityDashboardHelper.DateFormat); }
        }

        public string StartDate
        {
            get { return startDate.ToString(FacilityDashboardHelper.DateFormat); }
        }
        
        #endregion //Properties

        #region Mobile Serialization

        /// <summary>
        /// Base state is handled first, and each key must be the same on write and read.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "guid", ref guid, getState);
            GetOrSet(info, "roomNumber", ref roomNumber, getState);
            GetOrSet(info, "firstName", ref firstName, getState);
            GetOrSet(info, "lastName", ref lastName, getState);
            GetOrSet(info, "description", ref description, getState);
            GetOrSet(info, "pharmacyRxCode", ref pharmacyRxCode, getState);
            GetOrSet(info, "startDate", ref startDate, getState);
            GetOrSet(info, "endDate", ref endDate, getState);
            GetOrSet(info, "instructions", ref instructions, getState);
            GetOrSet(info, "treatmentType", ref treatmentType, getState);
            GetOrSet(info, "treatment", ref treatment, getState);
        }

        #endregion //Mobile Serialization
    }

    [Serializable]
    public class OrdersExpiringSoonList : MultiServerList<OrdersExpiringSoonList, OrderExpiringSoonInfo>
    {
        #region Factory Methods

        /// <summary>
        /// An alcId of 0 or an empty cartGuid is sent to the query as NULL.
        /// </summary>
        public static OrdersExpiringSoonList Get(int alcId, Guid alcGuid, Guid cartGuid, DateTime startDate, DateTime endDate)
        {
            return DataPortal.Fetch<OrdersExpiringSoonList>(new Criteria(alcId, alcGuid, cartGuid, startDate, endDate));
        }

        #endregion //Factory Methods

        #region Data Access

        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                // Change events are off during loading and are restored in finally, even when the
                // query throws.
                RaiseListChangedEvents = false;

                using (IDbConnection cn = DBMgr.GetDBConnection())
                {
                    using (IDbCommand cmd = cn.CreateCommand())
                    {
                        Criteria searchCriteria = (Criteria)criteria;

                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = Resources.SQLGetFacilityOrdersExpiringSoonList;
                        // Start and end dates pass through unchanged, and the ALC Guid from the
                        // criteria is not sent.
                        Database.BuildCommandParameters(cmd,
                            "@cartGuid", searchCriteria.CartGuid != Guid.Empty ? (object)searchCriteria.CartGuid : DBNull.Value,
                            "@assistedLivingCenterId", searchCriteria.ALCId != 0 ? (object)searchCriteria.ALCId : DBNull.Value,
                            "@StartDate", searchCriteria.StartDate,
                            "@EndDate", searchCriteria.EndDate);

                        using (Core.Data.SafeDataReader dr = new Core.Data.SafeDataReader(cmd.ExecuteReader()))
                        {
                            // Writes are allowed only while rows are being added.
                            IsReadOnly = false;

                            while (dr.Read())
                            {
                                OrderExpiringSoonInfo orderExpiring = new OrderExpiringSoonInfo(dr);

                                this.Add(orderExpiring);
                            }

                            IsReadOnly = true;
                        }
                    }

                    cn.Close();
                }
            }
            finally
            {
                RaiseListChangedEvents = true;
            }
        }

        #endregion //Data Access
    }
}
