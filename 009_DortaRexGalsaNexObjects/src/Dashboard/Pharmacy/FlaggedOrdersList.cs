/*
 * Loads the flagged orders for a pharmacy dashboard, filtered by pharmacy or by center and by a
 * date window chosen from two flags. Each row becomes a FlaggedOrderInfo that is given its
 * AssistedLivingCenter, looked up once per center during each fetch.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Properties;

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
    [Serializable]
    public class FlaggedOrdersList : MultiServerList<FlaggedOrdersList, FlaggedOrderInfo>
    {
        /// <summary>
        /// includeDC moves the start back to a fixed far-past bound instead of now, and
        /// includeCurrent moves the end to a fixed far-future bound instead of now. With both
        /// false, start and end come from two separate reads of DateTime.Now.
        /// </summary>
        public static FlaggedOrdersList Get(int pharmacyId, bool includeCurrent, bool includeDC)
        {
            DateTime startDate = includeDC ? new DateTime(1800, 1, 1) : DateTime.Now;
            DateTime endDate = includeCurrent ? new DateTime(2100, 1, 1) : DateTime.Now;

            return DataPortal.Fetch<FlaggedOrdersList>(new PharmacyCriteria(pharmacyId, Guid.Empty, startDate, endDate));
        }

        /// <summary>
        /// Same window rules, but filters by center Guid; the pharmacy id of 0 is sent as NULL.
        /// </summary>
        public static FlaggedOrdersList Get(Guid alcGuid, bool includeCurrent, bool includeDC)
        {
            DateTime startDate = includeDC ? new DateTime(1800, 1, 1) : DateTime.Now;
            DateTime endDate = includeCurrent ? new DateTime(2100, 1, 1) : DateTime.Now;

            return DataPortal.Fetch<FlaggedOrdersList>(new PharmacyCriteria(0, alcGuid, startDate, endDate));
        }

        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                RaiseListChangedEvents = false;

                using (IDbConnection cn = DBMgr.GetDBConnection())
                {
                    using (IDbCommand cmd = cn.CreateCommand())
                    {
                        PharmacyCriteria pharmacyCriteria = (PharmacyCriteria)criteria;

                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = Resources.SQLGetPharmacyFlaggedOrdersList;
                        // A pharmacy id of 0 and an empty center Guid become NULL parameters.
                        Database.BuildCommandParameters(cmd,
                            "@PharmacyId", pharmacyCriteria.PharmacyId != 0 ? (object)pharmacyCriteria.PharmacyId : DBNull.Value,
                            "@AlcGuid", pharmacyCriteria.AlcGuid != Guid.Empty ? (object)pharmacyCriteria.AlcGuid : DBNull.Value,
                            "@StartDate", pharmacyCriteria.StartDate,
                            "@EndDate", pharmacyCriteria.EndDate);

                        using (Core.Data.SafeDataReader dr = new Core.Data.SafeDataReader(cmd.ExecuteReader()))
                        {
                            // Caches centers by id so that rows sharing a center load it only
                            // once. For example, rows for centers 5, 5 and 7 make two
                            // OrganizationBase.Get calls.
                            var assistedLivingCenterList = new System.Collections.Generic.Dictionary<int, Objects.Business.AssistedLivingCenter>();

                            IsReadOnly = false;

                            while (dr.Read())
                            {
                                FlaggedOrderInfo flaggedOrder = new FlaggedOrderInfo(dr);

                                if (!assistedLivingCenterList.ContainsKey(flaggedOrder.AlcId))
                                {
                                    assistedLivingCenterList.Add(flaggedOrder.AlcId, OrganizationBase.Get<Business.AssistedLivingCenter>(flaggedOrder.AlcId));
                                }
                                
                                // Each item is given its center before it is added to the list.
                                flaggedOrder.LoadAlc(assistedLivingCenterList[flaggedOrder.AlcId]);
                                
                                this.Add(flaggedOrder);
                            }

                            IsReadOnly = true;
                        }
                    }

                    cn.Close();
                }
            }
            finally
            {
                // Restored even if the query or a center load throws.
                RaiseListChangedEvents = true;
            }
        }
    }
}
