using System;
using System.Collections.Generic;
using System.Linq;

using NHibernate.Mapping.Attributes;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Utils;

using DortaRex.GalsaNex.Objects.Properties;

// ReSharper disable once CheckNamespace
namespace DortaRex.GalsaNex.Objects.Business.Deployment
{

    /// <summary>
    /// Read-only list of today's organization schedules for one release, each with update
    /// statistics.
    /// </summary>
    [Serializable]
    public class OrganizationReleaseSchedules : ValmenexHibernateROBusinessListBase<OrganizationReleaseSchedules, OrganizationReleaseSchedule>
    {

        #region Constructors

        private OrganizationReleaseSchedules()
        {
            //To force use of factory methods
            AllowEdit = AllowNew = true;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Limits to rows whose ScheduledDateTime falls from midnight today to the end of today. For
        /// example, with today at 00:00 the range ends 1 day later minus 3 milliseconds, so a row at
        /// 23:59:30 is included. The "caors" alias must match the alias used in the statistics SQL.
        /// </summary>
        public static OrganizationReleaseSchedules Get(Guid clientAppReleaseId)
        {
            ListCriteria criteria = new ListCriteria(typeof(OrganizationReleaseSchedules));
            criteria.Filter = ExtraFilter.And(
                ExtraFilter.Equals("caors.ClientAppReleaseId", clientAppReleaseId)
                , ExtraFilter.Between("caors.ScheduledDateTime", DateTime.Today, DateTime.Today.AddDays(1).AddMilliseconds(-3))
                );
            return DataPortal.Fetch<OrganizationReleaseSchedules>(criteria);
        }

        #endregion

        protected override void DataPortal_Fetch(object criteria)
        {
            ListCriteria lcrit = (ListCriteria)criteria;

            try
            {
                // The list is read-only to callers, so Add is allowed only while fetching; the
                // finally block restores read-only even when the query throws.
                IsReadOnly = false;

                var params_objs = new List<IFilterParameter>();
                string sql = Resources.SQLGetOrganizationReleaseStatistics;
                // The compiled filter is appended to the end of the resource SQL, so that SQL must
                // end where a filter clause can follow.
                sql += lcrit.Filter.CompileToMsSqlQuery(params_objs);
                // The release id is the first parameter the filter creates, because Equals comes
                // first in the And built by Get. If the filters are reordered, the placeholder
                // gets the wrong parameter; with no parameters, First throws.
                sql = sql.Replace("%%clientAppReleaseId%%", params_objs.First().OuterName);
                foreach (SafeDataReader dr in Database.GetSqlData(DBConnectionGroup.Default, sql, params_objs))
                    Add(new OrganizationReleaseSchedule(dr));
            }
            finally
            {
                IsReadOnly = true;
            }
        }

        #region Mobile Object Overrides


        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        #endregion

    }
}
