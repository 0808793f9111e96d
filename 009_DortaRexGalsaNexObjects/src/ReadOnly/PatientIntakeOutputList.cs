/*
 * Loads a patient's intake/output events between two dates from the database and keeps the rows
 * that match an IntakeOutputFilter. When offline mode is enabled, it then overlays intake/output
 * and bowel records from the local cache. Get calls DataPortal.Fetch, which reaches
 * DataPortal_Fetch with an IntakeOutputCriteria, and then passes the filled list to
 * UpsertFromCache. A cached record replaces any database item with the same Id. Both steps lift
 * IsReadOnly only while adding items and set it back afterwards. IntakeOutputCriteria carries the
 * arguments through the data portal and registers them for mobile serialization.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Core.NHibernate;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using static DortaRex.GalsaNex.Objects.Business.BowelMovement;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class PatientIntakeOutputList : ValmenexHibernateROBusinessListBase<PatientIntakeOutputList, PatientIntakeOutputInfo>
    {
        public static PatientIntakeOutputList Get(Guid patientGuid, DateTime startDate, DateTime endDate, IntakeOutputFilter? filter)
        {
            // The date range and filter reach DataPortal_Fetch inside the criteria object; the
            // same values are then reused for the cache pass.
            var list = DataPortal.Fetch<PatientIntakeOutputList>(new IntakeOutputCriteria(patientGuid, startDate, endDate, filter));
            UpsertFromCache(list, patientGuid, startDate, endDate, filter);
            return list;
        }

        /// <summary>
        /// Adds to and returns the same list instance it was given; Get ignores the return value.
        /// </summary>
        private static PatientIntakeOutputList UpsertFromCache(PatientIntakeOutputList list, Guid patientGuid, DateTime startDate, DateTime endDate, IntakeOutputFilter? filter)
        {
            //list is read-only so set the IsReadOnly so we can insert the cached items
            try
            {
                list.IsReadOnly = false;
                // Both date bounds are inclusive, and bowel records are matched only by patient
                // and time, not by the filter.
                Func<PatientBowelResultData, bool> bmQuery = (PatientBowelResultData x) => (x.PatientId == patientGuid &&
                                                                                            x.EventDateTime >= startDate &&
                                                                                            x.EventDateTime <= endDate);
                if (OfflineMonitor.OfflineEnabled)
                {
                    List<IntakeOutputType> ioFilter = new List<IntakeOutputType>();
                    // A null filter or ALL asks for both intake and output.
                    if (filter == null || filter == IntakeOutputFilter.ALL)
                    {
                        ioFilter.Add(IntakeOutputType.Intake);
                        ioFilter.Add(IntakeOutputType.Output);
                    }
                    else
                    {
                        // Any other value adds at most one type, so e.g. None leaves ioFilter
                        // empty and both cache blocks below are skipped.
                        if (filter == IntakeOutputFilter.Intake) ioFilter.Add(IntakeOutputType.Intake);
                        if (filter == IntakeOutputFilter.Output) ioFilter.Add(IntakeOutputType.Output);
                    }
                    Func<PatientIntakeOutputData, bool> ioQuery = (PatientIntakeOutputData x) => (x.PatientId == patientGuid &&
                                                                                                 x.EventDateTime >= startDate &&
                                                                                                 x.EventDateTime <= endDate &&
                                                                                                 ioFilter.Contains(x.EventType));
                    var cacheRepo = (ISplitRepository)OfflineMonitor.LocalRepository;
                    if (ioFilter.Any())
                    {
                        var cachedItems = cacheRepo.GetItems<PatientIntakeOutputData>().Where(ioQuery);
                        foreach (PatientIntakeOutputData item in cachedItems)
                        {
                            // Removing the database item with the same Id first means the cached
                            // version replaces it rather than appearing twice.
                            var existingData = list.FirstOrDefault(x => x.Id == item.Id);
                            if (existingData != null)
                                list.Remove(existingData);

                            list.Add(new PatientIntakeOutputInfo(item));
                        }
                    }
                    // Bowel records count as output, so they are merged only when Output was
                    // requested.
                    if (ioFilter.Contains(IntakeOutputType.Output))
                    {
                        var cachedBMItems = cacheRepo.GetItems<PatientBowelResultData>().Where(bmQuery);
                        foreach (PatientBowelResultData item in cachedBMItems)
                        {
                            var activityType = item.ActivityCode.TryParse<ActivityType>();
                            // These two activity types are skipped before the Id match, so a
                            // database item with the same Id is kept.
                            if (activityType == ActivityType.NoBMInquired || activityType == ActivityType.NoBMToileted)
                                continue;
                            var existingData = list.FirstOrDefault(x => x.Id == item.Id);
                            if (existingData != null)
                                list.Remove(existingData);
                            list.Add(new PatientIntakeOutputInfo(item));
                        }
                    }
                }
            }
            finally
            {
                // The list is made read-only again in finally, so callers receive a list with
                // IsReadOnly true.
                list.IsReadOnly = true;
            }
            return list;
        }

        /// <summary>
        /// With no IntakeOutputCriteria, or with the filter equal to None, the list stays empty and
        /// no query runs.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            IntakeOutputCriteria crit = criteria as IntakeOutputCriteria;
            if (crit == null || crit.Filter == IntakeOutputFilter.None)
                return;

            using (IDbConnection cn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = Resources.SQLGetPatientIntakeOutputList;
                    // Only the patient and date range go to SQL; the filter is applied row by row
                    // below.
                    Database.BuildCommandParameters(cm,
                        "@PatientGuid", crit.PatientGuid, "@StartDate", crit.StartDate, "@EndDate", crit.EndDate);

                    // Intake rows need the Intake flag, Output and BM rows need the Output flag,
                    // and any other event type passes, e.g. with filter Intake an Output row is
                    // dropped.
                    Func<PatientIntakeOutputInfo, IntakeOutputFilter, bool> filterPasses = (info, filter) =>
                    {
                        if (info.EventType == IntakeOutputType.Intake && !filter.HasFlag(IntakeOutputFilter.Intake)) return false;
                        if ((info.EventType == IntakeOutputType.Output || info.EventType == IntakeOutputType.BM) &&
                            !filter.HasFlag(IntakeOutputFilter.Output))
                            return false;
                        return true;
                    };
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        this.IsReadOnly = false;
                        while (dr.Read())
                        {
                            var item = new PatientIntakeOutputInfo(dr);
                            // A null filter or ALL keeps every row without calling filterPasses.
                            if (crit.Filter.HasValue == false ||
                                crit.Filter == IntakeOutputFilter.ALL ||
                                filterPasses(item, crit.Filter.Value))
                                this.Add(item);
                        }
                        IsReadOnly = true;
                    }
                }
                cn.Close();
            }
        }
    }

    [Serializable]
    internal class IntakeOutputCriteria : MobileObject
    {
        /// <summary>
        /// Fields are written only in the constructor and by RegisterState.
        /// </summary>
        private Guid _patientGuid;
        private DateTime _startDate;
        private DateTime _endDate;
        private IntakeOutputFilter? _filter;

        /// <summary>
        /// The parameterless constructor leaves every field at its default until RegisterState sets
        /// them.
        /// </summary>
        private IntakeOutputCriteria() { }

        public IntakeOutputCriteria(Guid patientGuid, DateTime startDate, DateTime endDate, IntakeOutputFilter? filter)
        {
            this._patientGuid = patientGuid;
            this._startDate = startDate;
            this._endDate = endDate;
            this._filter = filter;
        }

        public Guid PatientGuid { get { return _patientGuid; } }
        public DateTime StartDate { get { return _startDate; } }
        public DateTime EndDate { get { return _endDate; } }
        public IntakeOutputFilter? Filter { get { return _filter; } }

        /// <summary>
        /// Registers all four fields, including the nullable filter, so the criteria crosses the
        /// data portal intact.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_patientGuid), ref _patientGuid, getState);
            GetOrSet(info, nameof(_startDate), ref _startDate, getState);
            GetOrSet(info, nameof(_endDate), ref _endDate, getState);
            GetOrSet(info, nameof(_filter), ref _filter, getState);
        }
    }
}
