using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;


namespace DortaRex.GalsaNex.Objects
{
    /// <summary>
    /// Logs a shift-change medication count as one header row plus one row per mismatched item, all
    /// sharing a single attempt GUID so they can be grouped later.
    /// </summary>
    [Serializable]
    [OfflineClass(CanCreate = true, CanUpdate = true, IncrementCount = false)]
    public class LogShiftChangeCommand : CommandBase
    {
        private Guid _alcGUID;
        private Guid? _cartGUID;
        private DateTime _entryDateTime;
        private Guid _contactGUID;
        private Guid? _witnessGUID;
        private bool _success;

        private Guid _attemptGUID;

        private string _medFilter, _patientFilter;
        private bool _isFullCount;

        /// <summary>
        /// Filled through AddItem before Log is called; items added after Log are not written by
        /// that run.
        /// </summary>
        private MobileList<FailedItemCount> _failedItems
            = new MobileList<FailedItemCount>();

        /// <summary>
        /// One mismatch between the count the system holds and the count the user entered for a
        /// treatment.
        /// </summary>
        [Serializable]
        public class FailedItemCount : MobileObject
        {
            public Guid TreatmentGUID;
            public decimal SystemCount, UserCount;

            #region Mobile object overrides
            /// <summary>
            /// Keys must stay the same on both sides of serialization, or the mobile state of
            /// queued items will not round-trip.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "TreatmentGUID", ref this.TreatmentGUID, getState);
                GetOrSet(info, "SystemCount", ref this.SystemCount, getState);
                GetOrSet(info, "UserCount", ref this.UserCount, getState);
            }
            #endregion
        }

        #region Constructors
        /// <summary>
        /// Needed for serialization and the data portal; callers use the public constructor.
        /// </summary>
        private LogShiftChangeCommand() { }
        public LogShiftChangeCommand(Guid alcGuid, Guid cartGUID, Guid contactGUID, bool isFullCount, string patientFilter, string medFilter)
        {
            _alcGUID = alcGuid;
            _cartGUID = cartGUID;
            _contactGUID = contactGUID;
            // Local time taken when the command is built, not when it is logged, so a delayed Log
            // keeps the original count time.
            _entryDateTime = DateTime.Now;
            _isFullCount = isFullCount;
            _medFilter = medFilter;
            _patientFilter = patientFilter;
        }
        #endregion

        #region Properties
        public Guid AssistedLivingCenterGUID
        {
            get
            {
                return _alcGUID;
            }
        }

        public Guid AttemptGUID
        {
            get
            {
                return _attemptGUID;
            }
        }

        public bool IsFullCount
        {
            get
            {
                return _isFullCount;
            }
            set
            {
                _isFullCount = value;
            }
        }
        #endregion

        /// <summary>
        /// Order of calls is kept in the written rows; duplicates for the same treatment are not
        /// merged.
        /// </summary>
        public void AddItem(Guid treatmentGUID, decimal systemCount, decimal userCount)
        {
            FailedItemCount row = new FailedItemCount();
            row.TreatmentGUID = treatmentGUID;
            row.UserCount = userCount;
            row.SystemCount = systemCount;
            _failedItems.Add(row);
        }

        public LogShiftChangeCommand Log(bool success)
        {
            return this.Log(success, null);
        }

        /// <summary>
        /// Sets the outcome and witness just before executing, so the same instance can be built up
        /// first and logged once at the end.
        /// </summary>
        public LogShiftChangeCommand Log(bool success, Guid? witnessGUID)
        {
            _success = success;
            _witnessGUID = witnessGUID;

            // Returns the instance that comes back from the data portal, which carries the
            // AttemptGUID set during execution.
            return DataPortal.Execute(this);
        }

        /// <summary>
        /// Every field that must survive the trip to the data portal or the offline cache is listed
        /// here; a new field left out would arrive with its default value.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
            GetOrSet(info, "_cartGUID", ref _cartGUID, getState);
            GetOrSet(info, "_entryDateTime", ref _entryDateTime, getState);
            GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
            GetOrSet(info, "_witnessGUID", ref _witnessGUID, getState);
            GetOrSet(info, "_success", ref _success, getState);
            GetOrSet(info, "_attemptGUID", ref _attemptGUID, getState);
            GetOrSet(info, "_medFilter", ref _medFilter, getState);
            GetOrSet(info, "_patientFilter", ref _patientFilter, getState);
            GetOrSet(info, "_isFullCount", ref _isFullCount, getState);
            GetOrSet(info, "_failedItems", ref _failedItems, getState);
        }

        protected override void DataPortal_Execute()
        {
            var repository = OfflineMonitor.LocalRepository;

            // Generated fresh on each execution, so logging the same command twice produces two
            // separate attempts.
            _attemptGUID = Database.GenerateCombGUID();
            
            // With offline mode on and a local repository present, rows go to the local cache for
            // upload later instead of the database.
            if (repository != null && OfflineMonitor.OfflineEnabled)
            {
                // Header row: the item columns are null, which marks it apart from the per-item
                // rows.
                LogShiftChangeData data = new LogShiftChangeData
                {
                    GUID = Database.GenerateCombGUID(),
                    AttemptGuid = _attemptGUID,
                    AlcGuid = _alcGUID,
                    CartGUID = _cartGUID,
                    ContactGUID = _contactGUID,
                    WitnessGUID = _witnessGUID,
                    EntryDateTime = DateTime.SpecifyKind(_entryDateTime, DateTimeKind.Unspecified),
                    Success = _success,
                    FailedCount = _failedItems.Count,
                    IsFullCount = _isFullCount,
                    PatientFilter = _patientFilter,
                    MedFilter = _medFilter,
                    TreatmentGUID = null,
                    ManualCount = null,
                    SystemCount = null,
                };

                LogShiftChangeCommandWrapper wrapper= new LogShiftChangeCommandWrapper(data);
                // Each row is keyed by its own GUID; the shared AttemptGuid is what ties them
                // together.
                repository.SaveItem(wrapper, data.GUID);

                foreach(FailedItemCount failed in _failedItems)
                {
                    data = new LogShiftChangeData
                    {
                        GUID = Database.GenerateCombGUID(),
                        AttemptGuid = _attemptGUID,
                        AlcGuid = _alcGUID,
                        CartGUID = _cartGUID,
                        ContactGUID = _contactGUID,
                        WitnessGUID = _witnessGUID,
                        EntryDateTime = DateTime.SpecifyKind(_entryDateTime, DateTimeKind.Unspecified),
                        Success = _success,
                        FailedCount = _failedItems.Count,
                        IsFullCount = _isFullCount,
                        PatientFilter = _patientFilter,
                        MedFilter = _medFilter,

                        TreatmentGUID = failed.TreatmentGUID,
                        ManualCount = failed.UserCount,
                        SystemCount = failed.SystemCount,
                    };

                    wrapper = new LogShiftChangeCommandWrapper(data);
                    repository.SaveItem(wrapper, data.GUID);
                }
            }
            else
            {
                // Online path: the header and each item row are separate inserts against the same
                // SQL, with no transaction wrapping them, so a failure part-way leaves the rows
                // already written.
                using (var connection = DortaRex.GalsaNex.Core.NHibernate.DBMgr.GetDBConnection())
                {
                    // header command
                    using (var cm = connection.CreateCommand())
                    {
                        cm.CommandType = System.Data.CommandType.Text;
                        cm.CommandText = Properties.Resources.SQLInsertShiftChange;

                        // The parameter array alternates name and value; an odd count would
                        // misalign every later pair.
                        Database.BuildCommandParameters(
                                cm
                                , new object[] {
                                  "@AttemptGUID", _attemptGUID
                                , "@AssistedLivingCenterGUID", _alcGUID
                                , "@CartGUID", _cartGUID
                                , "@ContactGUID", _contactGUID
                                , "@WitnessGUID", _witnessGUID
                                , "@EntryDateTime", _entryDateTime
                                , "@IsSuccessful", _success
                                , "@FailedCount", _failedItems.Count
                                , "@IsFullCount", _isFullCount
                                , "@PatientFilter", _patientFilter
                                , "@MedFilter", _medFilter

                            // always pass dbNull values for items
                                , "@TreatmentGUID", null
                                , "@ManualCount", null
                                , "@SystemCount", null
                                }
                                , true
                        );

                        cm.ExecuteNonQuery();
                    }


                    // items
                    foreach (FailedItemCount failedItem in _failedItems)
                    {
                        using (var cm = connection.CreateCommand())
                        {
                            cm.CommandType = System.Data.CommandType.Text;
                            cm.CommandText = Properties.Resources.SQLInsertShiftChange;

                            // Same parameter set as the header, order aside; only the three item
                            // parameters carry values here.
                            Database.BuildCommandParameters(
                                    cm
                                    , new object[] {
                                      "@AttemptGUID", _attemptGUID
                                    , "@AssistedLivingCenterGUID", _alcGUID
                                    , "@CartGUID", _cartGUID
                                    , "@ContactGUID", _contactGUID
                                    , "@WitnessGUID", _witnessGUID
                                    , "@EntryDateTime", _entryDateTime
                                    , "@IsSuccessful", _success
                                    , "@FailedCount", _failedItems.Count
                                    , "@PatientFilter", _patientFilter
                                    , "@MedFilter", _medFilter

                                    , "@TreatmentGUID", failedItem.TreatmentGUID
                                    , "@ManualCount", failedItem.UserCount
                                    , "@SystemCount", failedItem.SystemCount

                                    , "@IsFullCount", _isFullCount
                                    }
                                    , true
                            );

                            cm.ExecuteNonQuery();
                        }

                    }
                }
            }
        }
    }

}
