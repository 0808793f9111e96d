/*
 * Loads the DataSyncInfo rows for a pharmacy and an alc. Get wraps the filters in a
 * PharmacyCriteria and calls DataPortal.Fetch. DataPortal_Fetch runs the
 * SQLGetPharmacyDataSyncList resource text and adds one item per returned row, with change
 * notifications off during the load.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.NHibernate;
using System.Data;
using DortaRex.GalsaNex.Objects.Utils;


namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
	#region DataSyncList

	/// <summary>
	/// Represents list of last data sync per client workstation
	/// </summary>
	[Serializable]
    public class DataSyncList : ValmenexHibernateROBusinessListBase<DataSyncList, DataSyncInfo>
    {
		#region Factory Methods

		public static DataSyncList Get(int pharmacyId, Guid alcGuid, DateTime startDate)
		{
            // DateTime.MinValue fills the end-date slot of the criteria. The fetch binds only
            // @StartDate, so no end bound reaches the query.
            return DataPortal.Fetch<DataSyncList>(
                    new Base.PharmacyCriteria(pharmacyId, alcGuid, startDate, DateTime.MinValue));
        }
		#endregion

		#region Data Access

		/// <summary>
		/// Load a DataSyncList collection from the database.
		/// </summary>
		protected override void DataPortal_Fetch(object criteria)
		{
            try
            {
                // Notifications are turned off while items are added, and the finally block turns
                // them back on even if the connection, the query or a row constructor throws.
                RaiseListChangedEvents = false;
                using(var conn = DBMgr.GetDBConnection())
                {                    
                    using (var cmd = conn.CreateCommand())
                    {
                        // Set the command text
                        var crit = (Base.PharmacyCriteria) criteria;
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = Properties.Resources.SQLGetPharmacyDataSyncList;
                        // A pharmacy id of 0 and an empty alc guid are both sent as DBNull rather
                        // than as literal values; @StartDate is always sent as given.
                        Database.BuildCommandParameters(cmd
                            , "@PharmacyId", crit.PharmacyId != 0 ? (object) crit.PharmacyId : DBNull.Value
                            , "@AssistedLivingCenterGuid", crit.AlcGuid != Guid.Empty ? (object) crit.AlcGuid : DBNull.Value
                            , "@StartDate", crit.StartDate);

                        using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                        {
                            // The list is opened for writing only while the reader loop adds rows,
                            // then marked read-only again.
                            IsReadOnly = false;
                            while (dr.Read())
                            {
                                Add(new DataSyncInfo(dr));
                            }
                            IsReadOnly = true;
                        }
                    }
                    
                    conn.Close();
                }
            }
            finally
            {
                RaiseListChangedEvents = true;
            }            
		}
		#endregion
	}

	#endregion
}
