/*
 * Loads import log rows for a pharmacy, an alc and a date range. On the same connection it also
 * reads the newest tblClientSession row recorded for that pharmacy under AppName 'JalleZa' in the
 * last seven days, and exposes its time and PC name as ServiceLastPingDateTime and
 * ServiceComputer. DataPortal_Fetch fills the items first and calls GetServiceStats before the
 * connection closes. RegisterState adds the two service fields to the base state.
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
	#region ImportLogList

	/// <summary>
	/// ImportLogList object.  Provides a summary of various data import performed by a GalsaNex client.
	/// </summary>
	[Serializable]
    public class ImportLogList : ValmenexHibernateROBusinessListBase<ImportLogList, ImportLogInfo>
    {
		#region Factory Methods

		public static ImportLogList Get(int pharmacyId, Guid alcGuid, DateTime startDate, DateTime endDate)
		{
            // Unlike DataSyncList, both a start date and an end date are passed and bound.
            return DataPortal.Fetch<ImportLogList>(new Base.PharmacyCriteria(pharmacyId, alcGuid, startDate, endDate));
        }
		#endregion

        /// <summary>
        /// This stays null when no matching session row is found in the seven-day window.
        /// </summary>
        private DateTime? _serviceLastPingDateTime;
        private string _serviceComputer;

        public string ServiceComputer
        {
            get { return _serviceComputer; }
        }

        public DateTime? ServiceLastPingDateTime
        {
            get { return _serviceLastPingDateTime; }
        }
		#region Data Access

		/// <summary>
		/// Load a ImportLogList collection from the database.
		/// </summary>
		protected override void DataPortal_Fetch(object criteria)
		{
            try
            {
                RaiseListChangedEvents = false;
                using(var conn = DBMgr.GetDBConnection())
                {                    
                    using (var cmd = conn.CreateCommand())
                    {
                        // Set the command text
                        var crit = (Base.PharmacyCriteria) criteria;
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = Properties.Resources.SQLGetPharmacyImportLogList;
                        Database.BuildCommandParameters(cmd
                            , "@PharmacyId", crit.PharmacyId != 0 ? (object) crit.PharmacyId : DBNull.Value
                            , "@AssistedLivingCenterGuid", crit.AlcGuid != Guid.Empty ? (object) crit.AlcGuid : DBNull.Value
                            , "@StartDate", crit.StartDate
                            , "@EndDate", crit.EndDate);

                        // The reader is disposed before GetServiceStats runs its own reader on
                        // this connection; a second open reader on one connection fails unless the
                        // provider allows multiple active result sets.
                        using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                        {
                            IsReadOnly = false;
                            while (dr.Read())
                            {
                                Add(new ImportLogInfo(dr));
                            }
                            IsReadOnly = true;
                        }

                        // This passes the criteria's ClientDateTime, which GetServiceStats uses to
                        // shift the ping time onto the client's clock.
                        GetServiceStats(crit.PharmacyId, crit.ClientDateTime, conn);
                    }
                    
                    conn.Close();
                }
            }
            finally
            {
                RaiseListChangedEvents = true;
            }            
		}

        private void GetServiceStats(int pharmacyId, DateTime clientDateTime, IDbConnection conn)
        {
            // TOP (1) with ORDER BY descending returns only the newest session. The seven-day
            // window is measured from the database server's GETDATE(), not from either application
            // clock.
            const string sql =
@"SELECT TOP (1) 
        UpdateDateTime
        ,PCName
FROM    tblClientSession
where    AppName = 'JalleZa'
AND        OrganizationId = @PharmacyId
AND        UpdateDateTime > DATEADD(day,-7,GETDATE())
ORDER BY UpdateDateTime DESC";
            using (var cmd = conn.CreateCommand()) 
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                // Unlike the list query, the pharmacy id is bound as is, so 0 is sent as 0 and not
                // as DBNull.
                Database.BuildCommandParameters(cmd, "@PharmacyId", pharmacyId);

                using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    // When no row comes back, both service fields keep their current values, which
                    // are null on a freshly fetched list.
                    if(dr.Read())
                    {
                        _serviceLastPingDateTime = dr.GetDateTime("UpdateDateTime");
                        _serviceComputer = dr.GetString("PCName");

                        //adjust
                        if (clientDateTime.Year > 2000 && _serviceLastPingDateTime.HasValue)
                        {
                            // The offset is the gap in hours, fractions included, between
                            // ClientDateTime and this machine's DateTime.Now. For example, a
                            // client at 14:30 and a local clock at 12:00 give +2.5, so a ping at
                            // 11:00 becomes 13:30. The preceding year check skips the shift for
                            // DateTime.MinValue or any year up to 2000.
                            var clientHoursOffset = clientDateTime.Subtract(DateTime.Now).TotalHours; 
                            _serviceLastPingDateTime = _serviceLastPingDateTime.Value.AddHours(clientHoursOffset);
                        }
                    }
                }
            }
            
        }
		#endregion
        #region Serialization

		/// <summary>
		/// Override this method to fetch additional fields from SerializationInfo 
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);

            // Only these two fields are added here; everything else is registered by the base
            // call.
            GetOrSet(info, "_serviceLastPingDateTime", ref _serviceLastPingDateTime, getState);
            GetOrSet(info, "_serviceComputer", ref _serviceComputer, getState);
        }
		#endregion
	}

	#endregion
}
