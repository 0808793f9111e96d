/*
 * MedPassSelection records one patient's selection for a time slot and administration date, with a
 * status and a list of selected items. It is mapped to tblMedPassSelection and marked for offline
 * use, preferring local saves. Save stamps the contact and update time, passes the contact to
 * dirty items, and hands the object to the offline local repository; SaveNormal saves the master
 * and then its children directly. Fetch first looks for a cached PassSelectionData when offline is
 * enabled, and uses the database only if none is found. ToLocalItemCache and FromLocalItemCache
 * convert to and from that flat cache record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Properties;
using Newtonsoft.Json;
using NHibernate;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    [NHibernate.Mapping.Attributes.Class(Table = "tblMedPassSelection", Lazy = false)]
    [OfflineClass(CanFetch = true, CanCreate = true, CanUpdate = true, PreferSaveLocal = true)]
    public class MedPassSelection : BusinessBase<MedPassSelection>, ISaveLocal<MedPassSelection>
    {
        /// <summary>
        /// With an unsaved value of Guid.Empty, an empty id marks the row as unsaved; new ids come
        /// from the guid.comb generator.
        /// </summary>
        [NHibernate.Mapping.Attributes.Id(0, Type = "Guid", Name = "_GUID", Column = "GUID", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [NHibernate.Mapping.Attributes.Generator(1, Class = "guid.comb")]
        private Guid _GUID;
        [NHibernate.Mapping.Attributes.Property(Column = "PatientGUID", Type = "Guid", Access = "field")]
        private Guid _patientGUID;
        [NHibernate.Mapping.Attributes.Property(Column = "TimeSlotGUID", Type = "Guid", Access = "field")]
        private Guid _timeSlotGUID;
        [NHibernate.Mapping.Attributes.Property(Column = "AdminDate", Type = "DateTime", Access = "field")]
        private DateTime _adminDate;
        [NHibernate.Mapping.Attributes.Property(Column = "UpdatedDateTime", Type = "DateTime", Access = "field")]
        private DateTime _updatedDateTime;
        [NHibernate.Mapping.Attributes.Property(Column = "ContactGUID", Type = "Guid", Access = "field")]
        private Guid _contactGUID;
        [NHibernate.Mapping.Attributes.Property(Column = "StatusCode", Type = "String", Length = 10, Access = "field")]
        private String _statusCode = SelectionStatus.Active.ToString();
        /// <summary>
        /// The items are not mapped here; they come from MedPassSelectedItems.Get, Create or
        /// FromLocal.
        /// </summary>
        private MedPassSelectedItems _items;
        private String _orderTitle;

        public MedPassSelection()
        {
            // A new selection starts with an empty item list, so Items is not null before any
            // fetch.
            _items = MedPassSelectedItems.Create();
        }

        /// <summary>
        /// Gets the Medpass guid
        /// </summary>
        public Guid GUID => _GUID;

        public Guid PatientGUID => GetPropertyValue<Guid>(_patientGUID);

        public Guid ContactGUID => GetPropertyValue<Guid>(_contactGUID);

        public Guid TimeSlotGUID => GetPropertyValue<Guid>(_timeSlotGUID);

        public DateTime AdminDate => _adminDate;

        protected override Object GetIdValue() => _GUID;

        /// <summary>
        /// Writing stores the member name; reading parses that name back.
        /// </summary>
        public SelectionStatus Status
        {
            get => SelectionStatusFromString(_statusCode);
            set => SetPropertyValue(ref _statusCode, value.ToString());
        }

        internal static SelectionStatus SelectionStatusFromString(String status)
        {
            if (String.IsNullOrEmpty(status))
                return SelectionStatus.None;
            // An empty code reads as None. Parsing ignores case, and an unknown name throws an
            // ArgumentException.
            return (SelectionStatus)Enum.Parse(typeof(SelectionStatus), status, true);
        }

        public MedPassSelectedItems Items => _items;


        /// <summary>
        /// A lazy init keeps whatever item list is already present; a non-lazy one reloads it by
        /// _GUID.
        /// </summary>
        internal void Init(bool lazyInit)
        {
            base.Init();

            if (!lazyInit)
            {
                _items = MedPassSelectedItems.Get(_GUID);
            }
        }

        public override MedPassSelection Save()
        {
            // Only a new selection with no contact takes the logged-in user's; an existing
            // selection keeps its contact.
            if (IsNew && _contactGUID == Guid.Empty)
            {
                _contactGUID = Objects.Business.Security.UserIdentity.LoggedInUser.ContactGUID;
            }

            _updatedDateTime = DateTime.Now;

            if (_items != null)
            {
                // Only dirty items get the selection's contact; unchanged items keep theirs.
                foreach (var item in _items)
                {
                    if (item.IsDirty)
                    {
                        // Update all item records with this contact GUID.
                        item.SetContactGUID(_contactGUID);
                    }
                }
            }

            // The saved object is whatever the local repository returns for this GUID.
            return OfflineMonitor.LocalRepository.SaveItem(this, GUID);
        }

        public override void Save(ISession session)
        {
            base.Save(session);
        }

        protected override void AddBusinessRules()
        {
            // No business rules
        }

        public static MedPassSelection Get(Guid id)
        {
            return DataPortal.Fetch<MedPassSelection>(new IdentityCriteria(typeof(MedPassSelection), id));
        }

        /// <summary>
        /// The admin date is cut to midnight, so 14:30 on a day is stored as 00:00 that day. The
        /// selection is not saved here.
        /// </summary>
        public static MedPassSelection Create(Guid patientGUID, Guid timeSlotGUID, DateTime adminDate)
        {
            MedPassSelection selection = new MedPassSelection()
            {
                _patientGUID = patientGUID,
                _timeSlotGUID = timeSlotGUID,
                _adminDate = adminDate.Date,
                _contactGUID = Objects.Business.Security.UserIdentity.LoggedInUser.ContactGUID
            };
            return selection;
        }

        protected override void DataPortal_Create()
        {
        }

        /// <summary>
        /// When offline is enabled and the criteria is an IdentityCriteria, a cached record with
        /// the same guid is used and the database is skipped. Otherwise the base fetch runs, and
        /// then items are loaded by GUID, or an empty list is made if the GUID is still empty.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            // Attempt offline data fetch when offline.
            bool loadedFromLocal = false;
            if (OfflineMonitor.OfflineEnabled && criteria is IdentityCriteria identityCriteria)
            {
                // The cast requires ObjectId to hold a Guid.
                var selectionGuid = (Guid)identityCriteria.ObjectId;
                var localSelectionData = ((ISplitRepository)OfflineMonitor.LocalRepository).GetItems<PassSelectionData>()
                    .FirstOrDefault(x => x.GUID == selectionGuid);
                if (localSelectionData != null)
                {
                    loadedFromLocal = true;
                    FromLocalItemCache(localSelectionData);
                }
            }

            if (!loadedFromLocal)
            {
                base.DataPortal_Fetch(criteria);
                if (GUID != Guid.Empty)
                {
                    _items = MedPassSelectedItems.Get(GUID);
                }
                else
                {
                    _items = MedPassSelectedItems.Create();
                }
            }
        }


        public ICachedItem[] ToLocalItemCache()
        {
            var cachedSelectionData = new PassSelectionData();
            // An empty id is replaced on the object itself, so later saves and cache writes keep
            // the same guid.
            if (_GUID == Guid.Empty)
            {
                _GUID = Utils.Database.GenerateCombGUID();
            }

            cachedSelectionData.GUID = _GUID;
            cachedSelectionData.IsNew = IsNew;
            cachedSelectionData.PatientGUID = _patientGUID;
            cachedSelectionData.StatusCode = _statusCode;
            cachedSelectionData.TimeSlotGUID = _timeSlotGUID;
            // SpecifyKind only changes the kind flag to Unspecified; the clock value stays the
            // same.
            cachedSelectionData.AdminDate = DateTime.SpecifyKind(_adminDate, DateTimeKind.Unspecified);
            cachedSelectionData.UpdateDateTime = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            cachedSelectionData.ContactGUID = _contactGUID;

            var childItems = new List<PassSelectedItemData>();
            foreach (var item in Items)
            {
                // An item with an empty GUID gets a fresh comb guid in the cache record only; the
                // item itself keeps its empty GUID.
                var itemGUID = item.GUID == Guid.Empty ? Utils.Database.GenerateCombGUID() : item.GUID;
                childItems.Add(new PassSelectedItemData
                {
                    GUID = itemGUID,
                    ContactGUID = item.ContactGUID,
                    ScannedFlag = item.IsScanned,
                    ScheduleGUID = item.ScheduleGUID,
                    SplitGUID = item.SplitGUID,
                    TreatmentGUID = item.TreatmentGUID,
                    OrderTitle = item.OrderTitle,
                    IsPRN = item.IsPRN,
                    ResultGUID = item.ResultGUID
                });
            }
            cachedSelectionData.Items = childItems.ToArray();
            // Returns a single record, with the child items nested inside it.
            return new[] { cachedSelectionData };
        }

        public MedPassSelection SaveNormal()
        {
            // The master is saved first so its GUID is available for the new children.
            MedPassSelection medpassSelection = base.Save();

            // Must have ID of master before saving children.
            foreach (var child in _items)
            {
                if (child.IsNew)
                {
                    child.SelectionGUID = medpassSelection.GUID;
                }
            }

            // The children are saved from this instance's list after receiving the saved master's
            // GUID.
            this._items.Save();
            return medpassSelection;
        }

        public bool IsLocalData { get => _isLocalData; set => _isLocalData = value; }

        private bool _isLocalData;

        /// <summary>
        /// Copies the cached fields, flags the data as local, rebuilds the items from the same
        /// record, and marks the object old so a later save updates it rather than inserting it.
        /// The item must be a PassSelectionData, or the cast throws.
        /// </summary>
        public MedPassSelection FromLocalItemCache(ICachedItem item)
        {
            var passSelectionData = (PassSelectionData)item;
            this._patientGUID = passSelectionData.PatientGUID;
            this._statusCode = passSelectionData.StatusCode;
            this._timeSlotGUID = passSelectionData.TimeSlotGUID;
            this._updatedDateTime = passSelectionData.UpdateDateTime;
            this._contactGUID = passSelectionData.ContactGUID;
            this._GUID = passSelectionData.GUID;
            this._adminDate = passSelectionData.AdminDate;
            this._updatedDateTime = passSelectionData.UpdateDateTime;
            IsLocalData = true;
            this._items = MedPassSelectedItems.FromLocal(passSelectionData);
            MarkOld();

            return this;
        }

        /// <summary>
        /// The local-data flag and order title are carried along with the mapped fields and items.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_GUID), ref _GUID, getState);
            GetOrSet(info, nameof(_patientGUID), ref _patientGUID, getState);
            GetOrSet(info, nameof(_timeSlotGUID), ref _timeSlotGUID, getState);
            GetOrSet(info, nameof(_adminDate), ref _adminDate, getState);
            GetOrSet(info, nameof(_updatedDateTime), ref _updatedDateTime, getState);
            GetOrSet(info, nameof(_contactGUID), ref _contactGUID, getState);
            GetOrSet(info, nameof(_statusCode), ref _statusCode, getState);
            GetOrSet(info, nameof(_items), ref _items, getState);
            GetOrSet(info, nameof(_orderTitle), ref _orderTitle, getState);
            GetOrSet(info, nameof(_isLocalData), ref _isLocalData, getState);
        }

        /// <summary>
        /// Stored by name in StatusCode, so renaming a member would stop existing rows from
        /// parsing.
        /// </summary>
        public enum SelectionStatus
        {
            None,
            Active,
            Cancelled,
            Expired,
            Complete
        }
    }
}
