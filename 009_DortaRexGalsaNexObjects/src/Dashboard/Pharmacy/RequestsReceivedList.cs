/*
 * Loads the received pharmacy requests for a pharmacy, a center and a date range into a read-only
 * list. Get wraps the arguments in a private criteria object and passes it to DataPortal.Fetch,
 * which runs DataPortal_Fetch. That method runs the SQL text from resources and adds one
 * RequestsReceivedInfo for each row.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System.Data;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
    [Serializable]
    public class RequestsReceivedList : MultiServerList<RequestsReceivedList, RequestsReceivedInfo>
    {
        #region Factory methods

        /// <summary>
        /// The only factory shown. The exclude flag is carried in the private criteria type,
        /// together with the base PharmacyCriteria fields.
        /// </summary>
        public static RequestsReceivedList Get(int pharmacyId, Guid alcGuid, DateTime startDate, DateTime endDate, bool excludeFilledOrRejected)
        {
            return DataPortal.Fetch<RequestsReceivedList>(
                new OrderRequestsReceivedCriteria(pharmacyId, alcGuid, startDate, endDate, excludeFilledOrRejected));
        }

        #endregion

        #region Implementation

        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                // Stops list-change events while rows are added one by one. The finally block
                // turns them back on even if the query throws.
                RaiseListChangedEvents = false;
                using (var cn = DBMgr.GetDBConnection())
                {
                    using (var cm = cn.CreateCommand())
                    {
                        var crit = (OrderRequestsReceivedCriteria) criteria;
                        cm.CommandType = CommandType.Text;
                        cm.CommandText = Resources.SQLGetPharmacyRequestsReceivedList;

                        // A pharmacy id of 0 and an empty center Guid are sent as DBNull. The
                        // dates and the exclude flag are always sent as they are.
                        Database.BuildCommandParameters(cm,
                            "@PharmacyId", crit.PharmacyId != 0 ? (object)crit.PharmacyId : DBNull.Value,
                            "@AssistedLivingCenterGuid", crit.AlcGuid != Guid.Empty ? (object)crit.AlcGuid : DBNull.Value,
                            "@StartDate", crit.StartDate,
                            "@EndDate", crit.EndDate,
                            "@ExcludeFilledOrRejected", crit.ExcludeFilledOrRejected);

                        using (var dr = new SafeDataReader(cm.ExecuteReader()))
                        {
                            // The list is unlocked only while rows are added, then locked again so
                            // callers cannot change it.
                            IsReadOnly = false;
                            while (dr.Read())
                                Add(new RequestsReceivedInfo(dr));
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

        #endregion

        /// <summary>
        /// Adds the exclude-filled-or-rejected flag to the base pharmacy criteria so it can travel
        /// with the fetch request.
        /// </summary>
        [Serializable]
        private class OrderRequestsReceivedCriteria : PharmacyCriteria
        {
            public bool ExcludeFilledOrRejected { get { return _excludeFilledOrRejected; } }

            #region private members
            private bool _excludeFilledOrRejected;
            #endregion
            #region Private constructors

            private OrderRequestsReceivedCriteria() { }

            public OrderRequestsReceivedCriteria(int pharmacyId, Guid alcGuid, DateTime startDate, DateTime endDate, bool excludeFilledOrRejected)
                : base(pharmacyId, alcGuid, startDate, endDate)
            {
                _excludeFilledOrRejected = excludeFilledOrRejected;
            }
     
            #endregion
            #region Implementation of Child

            /// <summary>
            /// Registers the base fields first, then the extra flag under its field name.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_excludeFilledOrRejected", ref _excludeFilledOrRejected, getState);
            }
            #endregion
        }
    }
}
