/*
 * Loads the medication-pass selections saved for one patient, or for every patient on a cart, for
 * one time slot and administration date. A static factory builds a Criteria and the data portal
 * runs DataPortal_Fetch. That method reads the database rows, then, when offline mode is on,
 * replaces or drops rows using selections held in the local repository. The factory copies header
 * values (selection, patient, user, last update, contact) from an item onto the list and calls
 * AssignCurrentValues, whose timeout and user settings drive IsExpired and
 * IsAvailableToCurrentUser. For a cart query the flat result is split into one list per patient,
 * and each item is re-parented to its patient's list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Offline;


namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable, OfflineClass(CanUpdate = false, CanFetch = true, PreferFetchLocal = true)]
    public class MedPassSelectedItemList : ReadOnlyListBase<MedPassSelectedItemList, MedPassSelectedItemInfo>
    {
        #region Constructor/Fetch

        private MedPassSelectedItemList() { }

        /// <summary>
        /// Passes a zero timeout and an empty user, so AssignCurrentValues is skipped and the field
        /// defaults stay. IsExpired is then always false, and because _requireSameUser keeps its
        /// initial true, IsAvailableToCurrentUser is true only when ContactGUID is itself
        /// Guid.Empty.
        /// </summary>
        public static MedPassSelectedItemList GetCurrentForPatient(Guid patGUID, Guid slotGUID, DateTime adminDate, bool usedInMedPass)
        {
            return GetCurrentForPatient(patGUID, slotGUID, adminDate, 0, false, Guid.Empty,usedInMedPass);
        }

        public static MedPassSelectedItemList GetCurrentForPatient(Guid patGUID, Guid slotGUID, DateTime adminDate, int timeoutMinutes, bool requireSameUser, Guid currentUserGuid,bool usedInMedPass)
        {
            try
            {
                // The cart is null here, so DataPortal_Fetch picks the per-patient query and
                // filters local selections by patient.
                var selectedItems = DataPortal.Fetch<MedPassSelectedItemList>(new Criteria(null, patGUID, slotGUID, adminDate));
                if (selectedItems.Count > 0)
                {
                    selectedItems.SelectionGUID = selectedItems[0].SelectionGUID;
                    selectedItems.PatientGUID = selectedItems[0].PatientGUID;
                    selectedItems.EnteredBy = selectedItems[0].EnteredBy;
                    selectedItems.LastUpdated = selectedItems[0].UpdatedDateTime;
                    selectedItems.ContactGUID = selectedItems[0].ContactGUID;
                    // When true, IsExpired reuses the time of its first read instead of taking a
                    // new time on each call.
                    selectedItems.RetainCurrentDate = usedInMedPass;
                    // With an empty user the timeout and same-user settings are not applied,
                    // leaving the defaults described on the shorter overload.
                    if (currentUserGuid != Guid.Empty)
                        selectedItems.AssignCurrentValues(timeoutMinutes, requireSameUser, currentUserGuid, true);
                }

                // An empty result gives null rather than an empty list, so callers must test for
                // null.
                if (selectedItems.Count == 0) return null;
                return selectedItems;
            }
            catch (NotSupportedOfflineException)
            {
                return null;
            }


        }

        /// <summary>
        /// Unlike GetCurrentForPatient, this always applies the timeout and user settings, even
        /// with an empty user. It never sets RetainCurrentDate, so IsExpired on these lists takes a
        /// fresh time on every read.
        /// </summary>
        public static List<MedPassSelectedItemList> GetCurrentForCart(Guid cartGUID, Guid slotGUID ,DateTime adminDate, int timeoutMinutes, bool requireSameUser, Guid currentUserGuid)
        {
            try
            {
                var allItems = DataPortal.Fetch<MedPassSelectedItemList>(new Criteria(cartGUID, null, slotGUID, adminDate));
                Dictionary<Guid, MedPassSelectedItemList> patientLists = new Dictionary<Guid, MedPassSelectedItemList>();

                // Rows are grouped by PatientGUID, and the first row seen for a patient supplies
                // that list's header values.
                foreach (var item in allItems)
                {
                    if (!patientLists.ContainsKey(item.PatientGUID))
                    {
                        var newPar = new MedPassSelectedItemList();
                        newPar.SelectionGUID = item.SelectionGUID;
                        newPar.PatientGUID = item.PatientGUID;
                        newPar.EnteredBy = item.EnteredBy;
                        newPar.LastUpdated = item.UpdatedDateTime;
                        newPar.ContactGUID = item.ContactGUID;

                        // False because the new list has no items yet; each item is re-parented
                        // below as it is added.
                        newPar.AssignCurrentValues(timeoutMinutes, requireSameUser, currentUserGuid, false);

                        patientLists.Add(item.PatientGUID, newPar);
                    }

                    // Points the item at the per-patient list that now holds it instead of the
                    // flat fetched list.
                    item.SetParent(patientLists[item.PatientGUID]);

                    patientLists[item.PatientGUID].Items.Add(item);
                }

                return new List<MedPassSelectedItemList>(patientLists.Values);
            }
            catch (NotSupportedOfflineException)
            {
                // Here the failure yields an empty list, whereas the patient overload returns
                // null.
                return new List<MedPassSelectedItemList>();
            }
        }

        /// <summary>
        /// Stores the values that IsExpired and GetIsAvailableToCurrentUser read. Passing true also
        /// sets every item already in the list to have this list as its parent.
        /// </summary>
        public void AssignCurrentValues(int timeoutMinutes,bool requireSameUser, Guid currentUserGud, bool updateDependecyOnParent)
        {
            this._timeoutMinutes = timeoutMinutes;
            this._requireSameUser = requireSameUser;
            this._currentUserGuid = currentUserGud;
            if (updateDependecyOnParent)
                foreach (var selectedItem in this)
                    selectedItem.SetParent(this);
        }

        /// <summary>
        /// Carries either a cart or a patient, plus the slot and date. A CartGUID with a value
        /// chooses the cart query and drops the patient filter on local selections.
        /// </summary>
        [Serializable]
        public class Criteria : CriteriaBase
        {
            public Guid? CartGUID;
            public Guid? PatientGUID;
            public Guid SlotGUID;

            public DateTime AdminDate;

            private Criteria() : base(typeof(MedPassSelectedItemList)) { }

            public Criteria(Guid? cartGUID, Guid? patGUID, Guid slotGUID, DateTime adminDate)
                : base(typeof(MedPassSelectedItemList))
            {
                this.CartGUID = cartGUID;
                this.PatientGUID = patGUID;
                this.SlotGUID = slotGUID;
                // Only the date part is kept, so 14:30 on a day and midnight of that day select
                // the same rows and match the same local selections.
                this.AdminDate = adminDate.Date;
            }

            /// <summary>
            /// Keys are the field names and must match on both sides of serialization.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "CartGUID", ref CartGUID, getState);
                GetOrSet(info, "PatientGUID", ref PatientGUID, getState);
                GetOrSet(info, "SlotGUID", ref SlotGUID, getState);

                GetOrSet(info, "AdminDate", ref AdminDate, getState);
            }
        }

        protected override void DataPortal_Fetch(object criteriaObject)
        {
            Criteria criteria = (Criteria)criteriaObject;
            using (IDbConnection cn = DBMgr.GetDBConnection(true))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {

                    cm.CommandText = criteria.CartGUID.HasValue ? Properties.Resources.SQLGetCurrentMedPassSelection_ByCart : Properties.Resources.SQLGetCurrentMedPassSelection;
                    cm.CommandType = CommandType.Text;

                    // All four parameters are bound whichever query was chosen; the id that does
                    // not apply is passed as a null Guid?.
                    Database.BuildCommandParameters(cm, new object[]
                        { "@PatientGUID", criteria.PatientGUID
                        , "@TimeSlotGUID", criteria.SlotGUID
                        , "@AdminDate", criteria.AdminDate.Date
                        , "@CartGUID", criteria.CartGUID
                        });

                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            // Each item is created with this list as its parent.
                            Items.Add(new MedPassSelectedItemInfo(dr, this));
                        }
                    }
                }

                cn.Close();
            }
            // Load the offline dats if it's enabled

            if (OfflineMonitor.OfflineEnabled)
            {
                // Local selections are applied after the database rows, so they win for any
                // selection present in both.
                PassSelectionData[] offlineList = OfflineMonitor.LocalRepository.GetItems<PassSelectionData>();
                for (int i = 0; i < offlineList.Length; i++)
                {
                    PassSelectionData offlineSelection = offlineList[i];
                    // Dates are compared exactly, so a stored date that has a time part never
                    // matches the midnight criteria date.
                    if (offlineSelection.AdminDate != criteria.AdminDate || offlineSelection.TimeSlotGUID != criteria.SlotGUID) continue;
                    // For a patient query the patient must match. For a cart query this test is
                    // skipped, so every local selection with the same date and slot is taken.
                    if (offlineSelection.PatientGUID != criteria.PatientGUID && !criteria.CartGUID.HasValue) continue;
                    var currentVal = this.FirstOrDefault(x => x.SelectionGUID == offlineSelection.GUID);
                    // The list is opened for edits only while one local selection is applied, then
                    // closed again.
                    IsReadOnly = false;
                    // Removes every row of this selection, because one selection contributes
                    // several item rows.
                    while (currentVal != null)
                    {
                        if (currentVal != null)
                            Remove(currentVal);
                        currentVal = this.FirstOrDefault(x => x.SelectionGUID == offlineSelection.GUID);
                    }

                    // Only an Active local selection adds its items back. With any other status,
                    // for example when the database had three rows for it, all three are removed
                    // and none return.
                    if (offlineSelection.StatusCode == "Active")
                    {
                        foreach (PassSelectedItemData item in offlineSelection.Items)
                        {
                            Add(new MedPassSelectedItemInfo(offlineSelection, item, this));
                        }
                    }
                    IsReadOnly = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Zero means no timeout, so IsExpired stays false.
        /// </summary>
        int _timeoutMinutes = 0;
        Guid _currentUserGuid = Guid.Empty;
        /// <summary>
        /// Starts true, so a list whose settings were never assigned is available only to a
        /// matching contact.
        /// </summary>
        bool _requireSameUser = true;

        /// <summary>
        /// Time cache for IsExpired; it is neither serialized nor registered in RegisterState, so a
        /// serialized copy starts without it.
        /// </summary>
        [NonSerialized] DateTime? _currentTime;

        #region Properties

        public Guid SelectionGUID
        {
            get { return _selectionGUID; }
            private set { _selectionGUID = value; }
        }

        public Guid PatientGUID
        {
            get { return _patientGUID; }
            private set { _patientGUID = value; }
        }

        public string EnteredBy
        {
            get { return _enteredBy; }
            private set { _enteredBy = value; }
        }

        public DateTime LastUpdated
        {
            get { return _lastUpdated; }
            private set { _lastUpdated = value; }
        }

        public Guid ContactGUID
        {
            get { return _contactGUID; }
            private set { _contactGUID = value; }
        }

        Guid _selectionGUID;
        Guid _patientGUID;
        string _enteredBy;
        DateTime _lastUpdated;
        Guid _contactGUID;
        bool _retainCurrentDate;
        #endregion

        internal bool RetainCurrentDate
        {
            get
            {
                return this._retainCurrentDate;
            }
            set
            {
                this._retainCurrentDate = value;
            }
        }

        /// <summary>
        /// True as soon as any item is PRN; false for an empty list.
        /// </summary>
        public bool ContainsPRNItems
        {
            get
            {
                foreach (MedPassSelectedItemInfo selectedItem in this)
                {
                    if (selectedItem.IsPRN)
                        return true;
                }
                return false;
            }
        }

        public bool ContainsStockItems
        {
            get
            {
                // True when any item is stock; false for an empty list.
                return this.FirstOrDefault(x => x.IsStock) != null;
            }
        }

        public bool IsExpired
        {
            get
            {
                if (_timeoutMinutes <= 0)
                    return false;
                // With RetainCurrentDate the first read's time is cached and reused; otherwise the
                // current time replaces it on every read.
                _currentTime = this.RetainCurrentDate ? _currentTime ?? DateTime.Now : DateTime.Now;
                // Example: LastUpdated 10:00 with a 30-minute timeout gives a limit of 10:30, so
                // 10:31 is expired while exactly 10:30 is not.
                return _currentTime.Value > this.LastUpdated.AddMinutes(_timeoutMinutes);
            }
        }

        public bool IsAvailableToCurrentUser
        {
            get { return GetIsAvailableToCurrentUser(ContactGUID); }
        }

        /// <summary>
        /// True when the given contact is the current user, or when the same-user rule is off.
        /// </summary>
        internal bool GetIsAvailableToCurrentUser(Guid selectionContactGUID)
        {
            return _currentUserGuid == selectionContactGUID || _requireSameUser == false;
        }

        /// <summary>
        /// Registers the header and the user settings by field name so they survive mobile
        /// serialization; _currentTime is left out.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_requireSameUser", ref _requireSameUser, getState);
            GetOrSet(info, "_timeoutMinutes", ref _timeoutMinutes, getState);
            GetOrSet(info, "_currentUserGuid", ref _currentUserGuid, getState);
            GetOrSet(info, "_selectionGUID", ref _selectionGUID, getState);
            GetOrSet(info, "_patientGUID", ref _patientGUID, getState);
            GetOrSet(info, "_enteredBy", ref _enteredBy, getState);
            GetOrSet(info, "_lastUpdated", ref _lastUpdated, getState);
            GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
            GetOrSet(info, "_retainCurrentDate", ref _retainCurrentDate, getState);
        }
    }
}
