/*
 * Fetches a wound's care history from the database and, when offline mode is on, merges in results
 * held in the local upload cache. Execute sends the command through DataPortal.Execute. There,
 * DataPortal_Execute reads the rows into a MobileList, and RegisterState carries that list back
 * with the wound id. UpsertFromCache then overlays cached results for the wound's linked
 * treatments within the requested time range and returns the same list it was given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NHibernate;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using OfflineMonitor = DortaRex.GalsaNex.Objects.Offline.OfflineMonitor;
using ResultData = DortaRex.GalsaNex.Objects.Offline.UploadCache.ResultData;
using ISplitRepository = DortaRex.GalsaNex.Core.Offline.UploadCache.ISplitRepository;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class GetPatientCareHistoryCommand : CommandBase
    {
        private Guid _woundId;
        private MobileList<CareHistoryItem> _records;

        public Guid WoundId => _woundId;

        public IList<CareHistoryItem> Records => _records;
        private GetPatientCareHistoryCommand() {}
        private GetPatientCareHistoryCommand(Guid woundId)
        {
            _woundId = woundId;
        }

        /// <summary>
        /// from and to limit only the cached results; the server query receives just the wound id.
        /// </summary>
        public static IList<CareHistoryItem> Execute(Guid woundId, DateTime from, DateTime? to = null)
        {
            var cmd = DataPortal.Execute(new GetPatientCareHistoryCommand(woundId));

            return UpsertFromCache(cmd.Records, woundId, from, to);
        }
        private static IList<CareHistoryItem> UpsertFromCache(IList<CareHistoryItem> list, Guid woundId, DateTime from, DateTime? to)
        {
            if (OfflineMonitor.OfflineEnabled)
            {
                // Users come from the current facility, or else from the current organization when
                // it is an AssistedLivingCenter. With neither, the list is empty and every cached
                // item gets an empty Caregiver.
                var users = (EnvironmentInfo.CurrentFacility ??
                             EnvironmentInfo.CurrentOrganization as AssistedLivingCenter)?.GetUserList(true)
                                .ToList() ??
                            new List<UserInfo>();

                var treatments = TreatmentInfoForWoundList.GetLinkedToWound(woundId);
                // A cached result is kept only if its treatment is linked to this wound and its
                // AdministeredTime lies between from and to, both ends inclusive. to ??
                // DateTime.MaxValue makes a null to accept every later time.
                foreach (var item in ((ISplitRepository)OfflineMonitor.LocalRepository).GetItems<ResultData>().Where(x => treatments.Any(tr => tr.TreatmentGuid == x.TreatmentGuid) &&
                                                          x.AdministeredTime >= from &&
                                                          x.AdministeredTime <= (to ?? DateTime.MaxValue)))
                {
                    // upserting
                    var existing = list.FirstOrDefault(x => x.Id == item.GUID);

                    // A server record with the same Id is replaced rather than duplicated, so the
                    // cached version wins. The replacement is appended, which moves that item to
                    // the end of the list.
                    if (existing != null)
                        list.Remove(existing);

                    list.Add(new CareHistoryItem(item)
                    {
                        Caregiver = users.FirstOrDefault(u => u.ContactGuid.Equals(item.ContactGuid))?.FirstAndLastName ?? string.Empty,
                        Name = treatments.FirstOrDefault(t => t.TreatmentGuid.Equals(item.TreatmentGuid))?.Description ?? string.Empty
                    });
                }
            }
            return list;
        }
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_woundId", ref _woundId, getState);
            GetOrSet(info, "_records", ref _records, getState);
        }

        protected override void DataPortal_Execute()
        {
            using (IDbConnection conn = DBMgr.GetDBConnection())
            using (IDbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = Resources.SQLGetPatientCareHistory;
                Database.BuildCommandParameters(cmd, "@WoundId", WoundId);
                var records = new MobileList<CareHistoryItem>();
                using (var rdr = new SafeDataReader(cmd.ExecuteReader()))
                    while (rdr.Read())
                        records.Add(new CareHistoryItem(rdr));
                // Records stays null until this assignment, so a query with no rows still yields
                // an empty list rather than null.
                _records = records;
            }
        }
    }
}
