/*
 * Loads the stock inventory lines for one assisted living center. Get passes the center's GUID
 * straight to DataPortal.Fetch as the criteria. The DataPortal_Fetch override runs the SQL stored
 * in the resource SQLGetStockInventoryList with a fixed 28-day history and that GUID. It adds a
 * StockInventoryInfo for each row while the list is temporarily writable, then records the fetch
 * time in DateFetched.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Utils;
using System.Data.SqlServerCe;
using Resources = DortaRex.GalsaNex.Objects.Properties.Resources;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class StockInventoryList : ValmenexHibernateROBusinessListBase<StockInventoryList, StockInventoryInfo>
    {
        #region Properties
        private Guid _alcId;
        private DateTime _dateFetched;

        /// <summary>
        /// Stays at default(DateTime) until a fetch has completed, and is serialized so it survives
        /// transfer.
        /// </summary>
        public DateTime DateFetched { get { return _dateFetched; } }
        #endregion
        #region Constructors and Factory Methods
        public static StockInventoryList Get(Guid alcId)
        {
            return DataPortal.Fetch<StockInventoryList>(alcId);
        }
        #endregion
        protected override void DataPortal_Fetch(object criteria)
        {
            // The criteria is the bare Guid passed by Get; any other object fails this unboxing
            // cast.
            Guid alcGuid = (Guid)criteria;
            string sql = Resources.SQLGetStockInventoryList;
            using (IDbConnection cnn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = cnn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sql;
                    // The name and value pairs share one array; the history window is fixed at 28
                    // days here and cannot be set by callers.
                    Database.BuildCommandParameters(cmd,
                            new object[] { "@HistoryInDays", 28,
                            "@AlcGuid", alcGuid }, true);
                    using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            StockInventoryInfo info = new StockInventoryInfo(dr);
                            this.Add(info);
                        }
                        IsReadOnly = true;
                    }
                }
                cnn.Close();
            }
            // Local time is taken after the connection has closed, so it marks when the load
            // finished rather than when it started.
            _dateFetched = DateTime.Now;
        }
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_alcId", ref _alcId, getState);
            GetOrSet(info, "_dateFetched", ref _dateFetched, getState);
        }
    }
}
