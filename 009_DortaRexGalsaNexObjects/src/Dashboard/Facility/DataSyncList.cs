/*
 * Loads a read-only list of data sync records, filtered by an organization id and a start date
 * that are bound as SQL parameters. Get wraps both values in a Criteria and hands it to
 * DataPortal.Fetch. DataPortal_Fetch receives a criteria object, runs the resource SQL and builds
 * one DataSyncInfo per returned row.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.FacilityDashboard;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Properties;

namespace DortaRex.GalsaNex.Objects.Dashboard.Facility
{
    /// <summary>
    /// Data sync list read only.
    /// </summary>
    [Serializable]
    public class DataSyncList : ValmenexHibernateROBusinessListBase<DataSyncList, DataSyncInfo>
    {
        /// <summary>
        /// Get list of data sync records from the data portal.
        /// </summary>
        /// <returns>The list.</returns>
        public static DataSyncList Get(int alcId, DateTime startDate)
        {
            // The Criteria built here is the object DataPortal_Fetch casts back to Criteria, so
            // the two must stay the same type.
            return DataPortal.Fetch<DataSyncList>(new Criteria(alcId, startDate));
        }

        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                // Change notifications are off while rows are added, so no event is raised per
                // row; the finally block turns them back on even when the query or a row
                // constructor throws.
                this.RaiseListChangedEvents = false;

                using (IDbConnection cn = DBMgr.GetDBConnection())
                {
                    using (IDbCommand command = cn.CreateCommand())
                    {
                        var searchCriteria = (Criteria)criteria;
                        command.CommandType = CommandType.Text;
                        command.CommandText = Resources.SQLGetDataSyncList;
                        // The corporate organization id from AppConfig is bound as @CorpOrgId,
                        // next to the caller's organization id and start date.
                        var panicEnabled = AppConfig.CorpOrgId;
                        Database.BuildCommandParameters(command, "@OrganizationId", searchCriteria.ALCId, "@StartDate", searchCriteria.StartDate,
                            "@CorpOrgId", panicEnabled);

                        using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
                        {
                            // The list is writable only around the read loop and is locked again
                            // afterwards. When no rows come back, callers get an empty read-only
                            // list.
                            IsReadOnly = false;
                            while (dr.Read())
                                this.Add(new DataSyncInfo(dr));
                            IsReadOnly = true;
                        }
                    }

                    cn.Close();
                }
            }
            finally
            {
                this.RaiseListChangedEvents = true;
            }
        }
    }
}
