/*
 * Builds the bowel health log for one patient and date range, combining medication and movement
 * entries and filtering them by BowelMovementFilter. Get sends the criteria through the data
 * portal. The fetch reads either the local compact database through PatientBowelResultList or the
 * server stored procedure, and InsertFromCache then appends offline-cached entries that are not
 * already present. Both sources pass each entry through CheckFiltration. Adds happen only while
 * IsReadOnly is switched off.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlTypes;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Security;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business;
using System.Data.SqlServerCe;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Offline;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class PatientBowelHealthList : ValmenexHibernateROBusinessListBase<PatientBowelHealthList, PatientBowelHealthInfo>
    {
        /// <summary>
        /// A null filter keeps every entry. The cache merge runs on the fetched list, so cached
        /// entries are added after the fetched ones.
        /// </summary>
        public static PatientBowelHealthList Get(Guid patientGuid, DateTime startDate, DateTime endDate, BowelMovementFilter? filter = null)
        {
            BowelHealthCriteria criteria = new BowelHealthCriteria(patientGuid, startDate, endDate, filter);
            return InsertFromCache(DataPortal.Fetch<PatientBowelHealthList>(criteria), criteria);
        }

        private static PatientBowelHealthList InsertFromCache(PatientBowelHealthList list, BowelHealthCriteria criteria)
        {
            // Initials come from the current facility's users, or from the organization when it is
            // an assisted living center. With neither, the lookup list stays empty and each cached
            // entry gets empty initials.
            AssistedLivingCenter alc = (EnvironmentInfo.CurrentFacility ?? EnvironmentInfo.CurrentOrganization as AssistedLivingCenter) ?? null;
            var userList = new List<UserInfo>();
            if (alc != null)
            {
                userList = alc.GetUserList(true).ToList();
            }

            // Without offline mode the fetched list is returned unchanged.
            if (OfflineMonitor.OfflineEnabled)
            {
                list.IsReadOnly = false;
                try
                {
                    // Keeps cached records for this patient whose event times fall inside the
                    // range, both ends included.
                    var items = OfflineMonitor.LocalRepository.GetItems<DortaRex.GalsaNex.Objects.Offline.UploadCache.PatientBowelResultData>().Where(x => x.PatientId == criteria.PatientGuid && x.EventDateTime >= criteria.StartDate && x.EventDateTime <= criteria.EndDate);

                    foreach (var item in items)
                    {
                        // Skips a cached record whose Id is already in the list, so an entry that
                        // is both fetched and cached appears once.
                        if (list.FirstOrDefault(x => x.Id == item.Id) == null)
                        {
                            var userInitials = userList.FirstOrDefault(u => u.ContactGuid.Equals(item.UserId))?.UserInitials ?? string.Empty;
                            var info = new PatientBowelHealthInfo(item, userInitials);
                            if (CheckFiltration(info, criteria.Filter))
                            {
                                list.Add(info);
                            }
                        }
                    }
                }
                finally
                {
                    // This runs in finally so the list is read-only again even if reading the
                    // cache throws.
                    list.IsReadOnly = true;
                }
            }

            return list;
        }

        /// <summary>
        /// Null or ALL accepts everything. Otherwise a movement needs the BowelMovements flag, and
        /// a medication needs the flag that matches its kind. With only PRNMeds set, a movement and
        /// a scheduled medication are rejected and a PRN medication is kept.
        /// </summary>
        private static bool CheckFiltration(PatientBowelHealthInfo info, BowelMovementFilter? filter)
        {
            if (!filter.HasValue || filter == BowelMovementFilter.ALL) return true;
            var f = (BowelMovementFilter)filter;
            if (!info.IsMed && !f.HasFlag(BowelMovementFilter.BowelMovements))
                return false;
            if (info.IsMed)
            {
                if (!f.HasFlag(BowelMovementFilter.ScheduledMeds) && !f.HasFlag(BowelMovementFilter.PRNMeds))
                    return false;
                if (info.IsPRN && !f.HasFlag(BowelMovementFilter.PRNMeds))
                    return false;
                if (!info.IsPRN && !f.HasFlag(BowelMovementFilter.ScheduledMeds))
                    return false;
            }
            return true;
        }

        protected override void DataPortal_Fetch(Object criteria)
        {
            BowelHealthCriteria fetchCriteria = criteria as BowelHealthCriteria;

            // Criteria of any other type leave the list empty.
            if (fetchCriteria == null)
                return;

            using (IDbConnection cnn = DBMgr.GetDBConnection())
            using (IDbCommand cmd = cnn.CreateCommand())
            {
                // The compact database path builds entries from business results and returns
                // early, so the stored procedure below runs only on other connections.
                if (cnn is SqlCeConnection)
                {
                    this.IsReadOnly = false;
                    try
                    {
                        // This uses the same user lookup as the cache merge, matched on each
                        // result's user id.
                        AssistedLivingCenter alc = (EnvironmentInfo.CurrentFacility ?? EnvironmentInfo.CurrentOrganization as AssistedLivingCenter) ?? null;
                        var userList = new List<UserInfo>();
                        if (alc != null)
                        {
                            userList = alc.GetUserList(true).ToList();
                        }
                        foreach (var bowelResult in PatientBowelResultList.Get(fetchCriteria.PatientGuid, fetchCriteria.StartDate, fetchCriteria.EndDate))
                        {
                            var userInitials = userList.FirstOrDefault(u => u.ContactGuid.Equals(bowelResult.UserId))?.UserInitials ?? string.Empty;
                            var info = new PatientBowelHealthInfo(bowelResult, userInitials);
                            if (CheckFiltration(info, fetchCriteria.Filter))
                            {
                                Add(info);
                            }
                        }
                    }
                    finally
                    {
                        this.IsReadOnly = true;
                    }
                    return;
                }

                // The procedure gets no filter, so filtering happens in memory per row. Initials
                // here come from the row's UserInitials column.
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "GetPatientBowelHealthLog";
                Database.BuildCommandParameters(cmd,
                    "@PatientGuid", fetchCriteria.PatientGuid,
                    "@StartDate", fetchCriteria.StartDate,
                    "@EndDate", fetchCriteria.EndDate);

                using (SafeDataReader drOuter = new SafeDataReader(cmd.ExecuteReader()))
                {
                    this.IsReadOnly = false;
                    while (drOuter.Read())
                    {
                        var info = new PatientBowelHealthInfo(drOuter);
                        if (CheckFiltration(info, fetchCriteria.Filter))
                        {
                            Add(info);
                        }
                    }
                    this.IsReadOnly = true;
                }
            }
        }
    }
}
