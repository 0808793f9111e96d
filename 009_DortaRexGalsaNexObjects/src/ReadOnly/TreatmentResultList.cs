/*
 * Loads read-only lists of treatment results and answers per-schedule lookups against a loaded
 * list. The results can be selected by treatment, split, resident, cart, facility or a set of
 * treatments, within a date range. Static factories build a Criteria and pass it to
 * DataPortal.Fetch or RemoteFetchCommand, which ends in DataPortal_Fetch. That method picks a SQL
 * resource by the criteria, queries the live table and, for old start dates, the archive table,
 * then merges in offline results that pass FilterMatches. FindResult builds a per-treatment index
 * on first use, and RegisterState serializes that index with the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using Microsoft.SqlServer.Server;
using System.Data.SqlServerCe;
using DortaRex.GalsaNex.Objects.Utils;
using System.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Items are TreatmentResultInfo or its BasicTreatmentResultInfo variant; the list is writable
    /// only while DataPortal_Fetch briefly lifts IsReadOnly to add rows.
    /// </summary>
    [Serializable]
    [OfflineClass(CanUpdate = true, PreferSaveLocal = true, PreferFetchLocal = true)]
    public class TreatmentResultList : DortaRex.GalsaNex.Core.ValmenexHibernateROBusinessListBase<TreatmentResultList, TreatmentResultInfo>
    {

        #region Business Methods
        /// <summary>
        /// Maps treatment GUID to that treatment's results in list order; FindResult fills it once
        /// and never rebuilds it, so it reflects the list as it was at the first lookup.
        /// </summary>
        MobileDictionary<Guid, MobileList<TreatmentResultInfo>> _lookupList;

        private TreatmentResultList()
        { }

        #endregion

        #region Factory Methods
        internal static TreatmentResultList Get(Guid treatmentGUID)
        {
            // MinValue dates make the default query in DataPortal_Fetch send null @StartTime and
            // @EndTime, so no date bounds are applied.
            Criteria crit = new Criteria(treatmentGUID, DateTime.MinValue, DateTime.MinValue);
            return DataPortal.Fetch<TreatmentResultList>(crit);
        }

        public static TreatmentResultInfo GetLatestResult(Guid treatmentGUID, Guid patientGUID, bool ignoreResultWithException = false)
        {
            // Looks back a fixed 30 days through the end of today.
            return GetLatestResultForNDays(treatmentGUID, patientGUID, 30, ignoreResultWithException);
        }
        public static TreatmentResultInfo GetLatestResultForNDays(Guid treatmentGUID, Guid patientGUID, int countOfDays, bool ignoreResultWithException = false)
        {
            // Example: countOfDays 30 gives a start of midnight 30 days ago and an end of midnight
            // tomorrow, so all of today is included.
            var startDate = DateTime.Today.AddDays(-countOfDays);
            var endDate = DateTime.Today.AddDays(1);
            return GetLatestResultForPeriod(treatmentGUID, patientGUID, startDate, endDate, ignoreResultWithException);
        }
        private static TreatmentResultInfo GetLatestResultForPeriod(Guid treatmentGUID, Guid patientGUID, DateTime startDate, DateTime endDate, bool ignoreResultWithException = false)
        {
            // The flag only switches the query mode; LastResultWithoutException sends
            // @IgnoreWithException as 1 in DataPortal_Fetch.
            var results = DataPortal.Fetch<TreatmentResultList>(
                                    new Criteria(treatmentGUID, startDate, endDate)
                                     { 
                                         PatientGUID = patientGUID,
                                         ResultToReturn = ignoreResultWithException ? Criteria.ResultType.LastResultWithoutException : Criteria.ResultType.LastResult
                                     }
                                 );
            // Rows may come from the live or archive table and from offline storage, so the newest
            // is chosen by AdministeredTime here; an empty list yields null.
            return results
                .OrderByDescending(item => item.AdministeredTime)
                .FirstOrDefault();
        }
        internal static TreatmentResultList Get(Guid treatmentGuid, Guid splitGuid)
        {
            Criteria crit = new Criteria(treatmentGuid, splitGuid, DateTime.MinValue, DateTime.MinValue);
            return DataPortal.Fetch<TreatmentResultList>(crit);
        }
        public static TreatmentResultList GetBasic(List<Guid> treatmentGuids, DateTime startDate, DateTime endDate)
        {
            // Each GUID is quoted and joined into an IN list, e.g. two GUIDs give TreatmentGUID IN
            // ('g1','g2').
            string[] treatmentGuidVals = new string[treatmentGuids.Count];
            for (int i = 0; i < treatmentGuids.Count; i++)
            {
                treatmentGuidVals[i] = "'" + treatmentGuids[i].ToString() + "'";
            }

            // An empty GUID list becomes the always-false condition 1=0, so the query returns no
            // rows instead of carrying an empty IN list; this constructor throws unless
            // basicResults is true.
            Criteria crit = new Criteria(startDate, endDate, treatmentGuidVals.Length == 0 ? "1=0" : "TreatmentGUID IN (" + string.Join(",", treatmentGuidVals) + ")", true);
            return DataPortal.Fetch<TreatmentResultList>(crit);
        }
        public static TreatmentResultList GetBasic(Guid treatmentGuid, DateTime startDate, DateTime endDate)
        {
            Criteria crit = new Criteria(startDate, endDate, "TreatmentGUID = @TreatGUID", true);
            // ParamVals holds alternating names and values; DataPortal_Fetch adds them to the
            // command before the query's own parameters.
            crit.ParamVals = new object[] { "@TreatGUID", treatmentGuid };
            return DataPortal.Fetch<TreatmentResultList>(crit);
        }

        public static TreatmentResultList Get(Guid treatmentGUID, DateTime startDate, DateTime endDate, bool requireRemoteIfNotLocal)
        {
            // Remote fetch happens only when asked and the start is more than 15 days before
            // today, e.g. a start 20 days back goes remote, 10 days back stays local.
            var fetchRemote = requireRemoteIfNotLocal && startDate.AddDays(15) < DateTime.Today;
            return GetFilteringBySplit(treatmentGUID, Guid.Empty, startDate, endDate, fetchRemote);
        }

        public static TreatmentResultList Get(Guid treatmentGUID, DateTime startDate, DateTime endDate)
        {
            return GetFilteringBySplit(treatmentGUID, Guid.Empty, startDate, endDate, false);
        }

        public static TreatmentResultList GetFilteringBySplit(Guid treatmentGUID, Guid splitGuid, DateTime startDate, DateTime endDate, bool fetchRemote)
        {
            Criteria crit;
            // Guid.Empty means no split filter, so the split-less constructor leaves SplitGUID
            // null for FilterMatches.
            if (splitGuid != Guid.Empty)
            {
                // The end is pushed to the last second of its day, e.g. an end at 14:30 becomes
                // 23:59:59 of that date, so the whole end day is included.
                crit = new Criteria(treatmentGUID, splitGuid, startDate, endDate.Date.AddDays(1).AddSeconds(-1));
            }
            else
            {
                crit = new Criteria(treatmentGUID, startDate, endDate.Date.AddDays(1).AddSeconds(-1));
            }
            if (fetchRemote)
            {
                return RemoteFetchCommand<TreatmentResultList>.GetData<TreatmentResultList>(crit, 60000);
            }
            else
            {
                return DataPortal.Fetch<TreatmentResultList>(crit);
            }
        }

        /// <summary>
        /// Only the first applicable scope is used, in this order: patient, ADL cart, treatment
        /// cart, cart, facility. If none applies, whereClause stays null and DataPortal_Fetch falls
        /// back to its default query.
        /// </summary>
        internal static TreatmentResultList Get(int assistedLivingCenterId, bool altMedCartEnabled, Guid cartGUID, Guid? treatCartGuid, Guid? adlCartGuid, Guid patientGUID, DateTime startDate, DateTime endDate)
        {
            List<object> parms = new List<object>();
            String whereClause = null;
            if (patientGUID != Guid.Empty)
            {
                whereClause = "AND tblPatient.PatientGUID=@PatientGUID";
                parms.Add("@PatientGUID");
                parms.Add(patientGUID);
            }
            else if (adlCartGuid.HasValue)
            {
                whereClause = "AND tblPatient.ADLCartGUID=@CartGUID";
                parms.Add("@CartGUID");
                parms.Add(adlCartGuid);
            }
            else if (treatCartGuid.HasValue)
            {
                whereClause = "AND tblPatient.TreatmentCartGUID=@CartGUID";
                parms.Add("@CartGUID");
                parms.Add(treatCartGuid);
            }
            else if (cartGUID != Guid.Empty)
            {
                // With alternate medication carts enabled, patients whose alternate cart matches
                // are included as well.
                whereClause = altMedCartEnabled ? "AND (tblPatient.CartGUID=@CartGUID OR tblPatient.AltCartGUID=@CartGUID)" : "AND tblPatient.CartGUID=@CartGUID";
                parms.Add("@CartGUID");
                parms.Add(cartGUID);
            }
            else if (assistedLivingCenterId != 0)
            {
                whereClause = "AND tblPatient.AssistedLivingCenterId=@FacilityId";
                parms.Add("@FacilityId");
                parms.Add(assistedLivingCenterId);
            }
            Guid splitGUID = Guid.Empty;
            // The Empty value passed first lands in TreatmentGUID, so FilterMatches selects
            // offline results for this query through the where-clause path.
            Criteria crit = new Criteria(splitGUID, startDate, endDate.Date.AddDays(1).AddSeconds(-1));
            crit.WhereClauseSuffix = whereClause;
            crit.ParamVals = parms;
            return DataPortal.Fetch<TreatmentResultList>(crit);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Runs under DataPortal.Fetch; it fills this list from one or two tables and then overlays
        /// offline results.
        /// </summary>
        void DataPortal_Fetch(Criteria criteria)
        {
            // List-changed events stay off for the bulk load and are switched back on at the end.
            RaiseListChangedEvents = false;
            using (IDbConnection cnn = DBMgr.GetDBConnection(true))
            {
                string[] resultTables;
                // Some dates, if you ask for them from a non-archive table, 
                //   it really slows down the creation of the MedMatrix.
                //   45 days is probably not a good limit, but we have to pick
                //   something.  The proper way to handle this would be to figure out
                //   the latest med schedule end date, then add at least 7 days, and use
                //   the lesser of the two, but this is easier.
                if (criteria.StartDate.AddDays(45) < DateTime.Today && !(cnn is SqlCeConnection))
                {
                    // A SQL CE connection never gets the archive table, whatever the start date.
                    resultTables = new string[] { "tblTreatmentResult", "qm_archive_tblTreatmentResult" };
                }
                else
                {
                    resultTables = new string[] { "tblTreatmentResult" };
                }
                foreach (var resultTable in resultTables)
                {
                    // The table name decides FromArchive on every item read from it.
                    var isArchive = resultTable.Contains("archive");
                    using (IDbCommand cmd = cnn.CreateCommand())
                    {
                        cmd.CommandType = System.Data.CommandType.Text;
                        // Caller-supplied parameters are added first, so the where-clause
                        // placeholders exist before the query-specific ones.
                        if (criteria.ParamVals != null)
                        {
                            Database.BuildCommandParameters(cmd, criteria.ParamVals.ToArray());
                        }

                        bool restrictingDates = false;
                        // Three query shapes are used: the last-result query, the default query by
                        // treatment and split, and a custom query built around WhereClauseSuffix.
                        if (criteria.ResultToReturn == Criteria.ResultType.LastResult
                            || criteria.ResultToReturn == Criteria.ResultType.LastResultWithoutException)
                        {
                            cmd.CommandText = Properties.Resources.SQLGetTreatmentLastResult.Replace("%ResultTable%", resultTable);
                            // 1 asks the query to skip results with exceptions; 0 for plain
                            // LastResult.
                            int returnResultsWithExceptions = criteria.ResultToReturn == Criteria.ResultType.LastResultWithoutException ? 1 : 0;
                            Database.BuildCommandParameters(cmd, new object[] { "@TreatmentGUID", criteria.TreatmentGUID, "@PatientGUID", criteria.PatientGUID, "@StartTime", criteria.StartDate, "@EndTime", criteria.EndDate, "@IgnoreWithException", returnResultsWithExceptions }, true);
                            restrictingDates = true;
                        }
                        else if (string.IsNullOrEmpty(criteria.WhereClauseSuffix))
                        {
                            cmd.CommandText = Properties.Resources.SQLGetTreatmentResultList.Replace("%ResultTable%", resultTable);
                            // MinValue dates become null parameters, leaving the date range open
                            // in the default query.
                            Database.BuildCommandParameters(cmd, new object[] { "@TreatmentGUID", criteria.TreatmentGUID, "@StartTime", criteria.StartDate == DateTime.MinValue ? (DateTime?)null : criteria.StartDate, "@EndTime", criteria.EndDate == DateTime.MinValue ? (DateTime?)null : criteria.EndDate, "@SplitGUID", criteria.SplitGUID }, true);
                            restrictingDates = true;
                        }
                        else
                        {
                            // The where-clause text is substituted directly into the chosen SQL
                            // resource, with the Basic variant chosen when BasicResults is set.
                            cmd.CommandText = criteria.BasicResults ? Properties.Resources.SQLGetTreatmentResultList_Custom_Basic.Replace("%WhereClause%", criteria.WhereClauseSuffix) : Properties.Resources.SQLGetTreatmentResultList_Custom.Replace("%WhereClause%", criteria.WhereClauseSuffix);
                            cmd.CommandText = cmd.CommandText.Replace("%ResultTable%", resultTable);
                            Database.BuildCommandParameters(cmd, new object[] { "@StartTime", criteria.StartDate, "@EndTime", criteria.EndDate });
                        }
                        // Only the custom branch reaches this, since the other branches set
                        // restrictingDates. A start before year 2000, such as MinValue, gets an
                        // extra @StartTime parameter set to the fixed early date in the code.
                        if (criteria.StartDate.Year < 2000 && !restrictingDates)
                        {
                            Database.BuildCommandParameters(cmd, new object[] { "@StartTime", new DateTime(1900, 1, 1) });
                        }

                        using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                        {
                            IsReadOnly = false;
                            while (dr.Read())
                            {
                                if (criteria.BasicResults)
                                {
                                    var item = new BasicTreatmentResultInfo(dr);
                                    item.FromArchive = isArchive;
                                    Add(item);
                                }
                                else
                                {
                                    // restrictingDates is passed on so the item knows whether this
                                    // query applied its date bounds.
                                    var item = new TreatmentResultInfo(dr, restrictingDates);
                                    item.FromArchive = isArchive;
                                    Add(item);
                                }
                            }
                            IsReadOnly = true;
                        }
                    }
                    // In last-result modes the loop stops after the first table that yields a row,
                    // so the archive table is read only when the live table had none.
                    if ((criteria.ResultToReturn == Criteria.ResultType.LastResult
                        || criteria.ResultToReturn == Criteria.ResultType.LastResultWithoutException)
                        && Count > 0)
                    {
                        break;
                    }
                }
                DBMgr.CloseConnection(cnn);
            }
            // Each locally stored ResultData is converted and, if FilterMatches accepts it,
            // replaces any equal item already loaded. The local copy is then appended, so it ends
            // up at the end of the list.
            if (OfflineMonitor.OfflineEnabled)
            {
                IsReadOnly = false;
                foreach (ResultData item in OfflineMonitor.LocalRepository.GetItems<ResultData>())
                {
                    var textInfo = criteria.BasicResults ? new BasicTreatmentResultInfo(item) : new TreatmentResultInfo(item);
                    if (FilterMatches(textInfo, criteria))
                    {
                        if (Contains(textInfo))
                            Remove(textInfo);

                        Add(textInfo);
                    }
                }
                IsReadOnly = true;
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Split decides first when both sides have a split. Otherwise a set TreatmentGUID decides
        /// by equality. An empty TreatmentGUID with no where clause rejects. Only where-clause
        /// queries reach the date and scope checks below.
        /// </summary>
        bool FilterMatches(TreatmentResultInfo info, Criteria crit)
        {
            if (crit.SplitGUID.HasValue)
            {
                if (info.SplitGuid.HasValue)
                {
                    return crit.SplitGUID.Value == info.SplitGuid.Value;
                }
            }
            if (crit.TreatmentGUID != Guid.Empty)
                return crit.TreatmentGUID == info.TreatmentGUID;
            if (crit.TreatmentGUID == Guid.Empty && crit.WhereClauseSuffix == null)
                return false;
            // A where-clause query takes only the results of its period and of the resident or
            // treatments that it names; a cart or facility query names neither.
            var time = crit.BasicResults || info.ScheduledTime == DateTime.MinValue ? info.AdministeredTime : info.ScheduledTime;
            // Example: an item scheduled at 23:59:30 on the end day passes, since EndDate was
            // pushed to 23:59:59.
            if (time < crit.StartDate || time > crit.EndDate)
                return false;
            if (crit.BasicResults)
                return crit.WhereClauseSuffix.Contains(info.TreatmentGUID.ToString()) || crit.ParamVals?.Contains(info.TreatmentGUID) == true;
            // When no @PatientGUID parameter is present every item passes; otherwise the item's
            // PatientId must be among the parameter values.
            return !crit.ParamVals.Contains("@PatientGUID") || crit.ParamVals.Contains(info.PatientId);
        }

        /// <summary>
        /// Same matching as FindResult but scans the given list directly, with no split filter and
        /// no index.
        /// </summary>
        TreatmentResultInfo GetTreatmentResult(TreatmentResultList results, Guid treatmentGuid, Guid scheduleGuid, DateTime scheduledTime, out int exceptionCount, out string lastBodyLocation)
        {
            lastBodyLocation = null;
            exceptionCount = 0;
            foreach (var result in results)
            {
                if (result.TreatmentGUID == treatmentGuid)
                {
                    // A match is an identical scheduled time, or the same schedule on the same
                    // date. The first match in list order is returned, and its exception is
                    // counted along with those of earlier non-matching results.
                    if (result.ScheduledTime == scheduledTime || (result.ScheduleGUID == scheduleGuid && result.ScheduledTime.Date == scheduledTime.Date))
                    {
                        if (!string.IsNullOrEmpty(result.Exception))
                        {
                            exceptionCount++;
                        }
                        return result;
                    }
                    else if (result.ScheduledTime <= scheduledTime)
                    {
                        if (!string.IsNullOrEmpty(result.BodyLocationCode))
                        {
                            lastBodyLocation = result.BodyLocationCode;
                        }
                        if (!string.IsNullOrEmpty(result.Exception))
                        {
                            exceptionCount++;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// exceptionCount and lastBodyLocation stay 0 and null when the treatment has no results;
        /// the return value is null when nothing matches.
        /// </summary>
        public TreatmentResultInfo FindResult(Guid treatmentGuid, Guid scheduleGuid, Guid? splitGUID, DateTime scheduledTime, out int exceptionCount, out string lastBodyLocation)
        {
            exceptionCount = 0;
            lastBodyLocation = null;
            // The index is built on the first call only; repeated calls then touch just the
            // results of one treatment.
            if (_lookupList == null)
            {
                _lookupList = new MobileDictionary<Guid, MobileList<TreatmentResultInfo>>();
                foreach (var item in this)
                {
                    if (!_lookupList.ContainsKey(item.TreatmentGUID))
                        _lookupList.Add(item.TreatmentGUID, new MobileList<TreatmentResultInfo>());
                    _lookupList[item.TreatmentGUID].Add(item);
                }
            }
            if (_lookupList.ContainsKey(treatmentGuid))
            {
                foreach (var item in _lookupList[treatmentGuid])
                {
                    // When a split is given, items with a different split, including those without
                    // one, are skipped entirely and affect neither out value.
                    if (splitGUID.HasValue && splitGUID != item.SplitGuid)
                        continue;
                    // Example: a result scheduled at 09:00 on the same date and schedule matches a
                    // request for 09:15, because the schedule and date agree.
                    if (item.ScheduledTime == scheduledTime || (item.ScheduleGUID == scheduleGuid && item.ScheduledTime.Date == scheduledTime.Date))
                    {
                        if (!string.IsNullOrEmpty(item.Exception))
                        {
                            exceptionCount++;
                        }
                        return item;
                    }
                    else if (item.ScheduledTime <= scheduledTime)
                    {
                        if (!string.IsNullOrEmpty(item.BodyLocationCode))
                        {
                            lastBodyLocation = item.BodyLocationCode;
                        }
                        if (!string.IsNullOrEmpty(item.Exception))
                        {
                            exceptionCount++;
                        }
                    }
                }
            }
            return null;
        }

        #endregion

        #region Supporting Methods

        /// <summary>
        /// The lookup index is serialized with the list, so a copy sent through mobile
        /// serialization keeps an index that is already built.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_lookupList", ref _lookupList, getState);
        }
        #endregion

        #region Criteria

        /// <summary>
        /// Holds the filter fields passed to DataPortal_Fetch and FilterMatches; it is serialized
        /// so it can be carried to the fetch.
        /// </summary>
        [Serializable()]
        internal class Criteria : MobileObject
        {
            /// <summary>
            /// EveryResult is the default when ResultToReturn is never set.
            /// </summary>
            public enum ResultType
            {
                EveryResult,
                LastResult,
                LastResultWithoutException
            }
            Guid _treatmentGUID;
            Guid? _splitGUID;
            DateTime _startDate;
            DateTime _endDate;
            string _whereClauseSuffix;
            bool _basicResults;
            MobileList<object> _paramVals;
            Guid? _patientGUID;
            ResultType _resultToReturn;
            public Guid TreatmentGUID { get { return _treatmentGUID; } }
            public Guid? PatientGUID { get { return _patientGUID; } set { _patientGUID = value; } }
            public ResultType ResultToReturn { get { return _resultToReturn; } set { _resultToReturn = value; } }
            public Guid? SplitGUID { get { return _splitGUID; } }
            public DateTime StartDate { get { return _startDate; } }
            public DateTime EndDate { get { return _endDate; } }
            public bool BasicResults { get { return _basicResults; } }
            public string WhereClauseSuffix { get { return _whereClauseSuffix; } set { _whereClauseSuffix = value; } }
            /// <summary>
            /// The setter copies the given values into a MobileList so they can be serialized.
            /// </summary>
            public IList<object> ParamVals { get { return _paramVals; } set { _paramVals = new MobileList<object>(value); } }
            private Criteria() { }
            public Criteria(DateTime startDate, DateTime endDate, string whereClause, bool basicResults)
            {
                // This constructor serves only basic where-clause queries, so a false flag is
                // rejected.
                if (!basicResults)
                    throw new Exception("You must set basicResults = true");
                _basicResults = basicResults;
                _startDate = startDate;
                _endDate = endDate;
                _whereClauseSuffix = whereClause;
            }
            public Criteria(Guid treatmentGUID, DateTime startDate, DateTime endDate)
            {
                _treatmentGUID = treatmentGUID;
                _startDate = startDate;
                _endDate = endDate;
            }
            /// <summary>
            /// Chains to the treatment constructor and then records the split, which makes
            /// SplitGUID non-null even when it is Guid.Empty.
            /// </summary>
            public Criteria(Guid treatmentGUID, Guid splitGUID, DateTime startDate, DateTime endDate)
                : this(treatmentGUID, startDate,endDate)
            {
                _splitGUID = splitGUID;
            }

            /// <summary>
            /// Every field is registered here; a field left out would be lost whenever the criteria
            /// crosses serialization.
            /// </summary>
            protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_treatmentGUID", ref _treatmentGUID, getState);
                GetOrSet(info, "_splitGUID", ref _splitGUID, getState);
                GetOrSet(info, "_startDate", ref _startDate, getState);
                GetOrSet(info, "_endDate", ref _endDate, getState);
                GetOrSet(info, "_whereClauseSuffix", ref _whereClauseSuffix, getState);
                GetOrSet(info, "_basicResults", ref _basicResults, getState);
                GetOrSet(info, "_paramVals", ref _paramVals, getState);
                GetOrSet(info, "_patientGUID", ref _patientGUID, getState);
                GetOrSet(info, "_resultToReturn", ref _resultToReturn, getState);
            }
        }
        #endregion
    }
}
