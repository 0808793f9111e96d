using System;
using NHibernate;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using UploadCache = DortaRex.GalsaNex.Objects.Offline.UploadCache;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// PickListItem Collection.
    /// </summary>
    [Serializable]
    [OfflineClass(CanUpdate = true, CanCreate = true, PreferSaveLocal = true, PreferFetchLocal = true)]
    public class PickList : Base.BusinessListBase<PickList, PickListItem>
    {


        /// <summary>
        /// Delegate to report save if from side effect.
        /// </summary>
        /// <param name="sender">Obj sending the handled event .</param>
        /// <param name="patientGuid">the patient save</param>
        /// <param name="cartGuid">the cart saved from</param>

        public delegate void SavedEventHandler(PickList sender, Guid patientGuid, Guid cartGuid);

        /// <summary>
        /// Event for a save.
        /// </summary>
        public static event SavedEventHandler Saved;

        /// <summary>
        /// The patient the pick list belongs to
        /// </summary>
        private Guid _patientGuid;

        /// <summary>
        /// This is filled from the fetch criteria and serialized. It is passed to the Saved event
        /// and used as the cart for cart fetches.
        /// </summary>
        private Guid _cartGuid;

        /// <summary>
        /// The treatment the pick list was fetched for
        /// </summary>
        private Guid _treatmentGuid;

        /// <summary>
        /// Indication of whether inventory quantity should be updated when administered
        /// </summary>
        private bool _enableInventoryTracking;

        /// <summary>
        /// Indication of level of the treatment releasing process
        /// </summary>
        private TreatmentReview.LevelOfReview _levelOfReview;

        /// <summary>
        /// Indication of review release interval
        /// </summary>
        private int _allowOrdersIntervalInHours;

        /// <summary>
        /// Indication of record doctor self administer
        /// </summary>
        private bool _recordSelfAdmin;

        /// <summary>
        /// Indicates whether preselect enabled
        /// </summary>
        private bool _preselectEnabled;

        /// <summary>
        /// Indicates secodn signature type 
        /// </summary>
        private SecondSignatureType _secondSigType;

        /// <summary>
        /// Preselection items 
        /// </summary>
        private MedPassSelectedItemList _medSelections;

        /// <summary>
        /// AllowRemove stays true, so PRN and stock items can be removed and merged after the
        /// fetch, while editing and adding through the UI stay off.
        /// </summary>
        private PickList()
        {
            AllowEdit = false;
            AllowNew = false;
            AllowRemove = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PickList"/> class.
        /// </summary>
        /// <param name="patientGuid">The patient guid.</param>
        public PickList(Guid patientGuid)
        {
            AllowEdit = false;
            AllowNew = false;
            AllowRemove = true;
            _patientGuid = patientGuid;
        }

        /// <summary>
        /// Get a Collection of <see cref="PickList"/>
        /// </summary>
        public static PickList Get(Guid alcGuid, bool altMedCartEnabled, Guid treatmentGuid, DateTime startDate, DateTime endDate, int includeDCDaysBack)
        {
            Criteria itemCrit = new Criteria(0, alcGuid, Guid.Empty, Guid.Empty, altMedCartEnabled, Guid.Empty, startDate, endDate, includeDCDaysBack, TypeFilter.ALL, treatmentGuid, CartGroup.Med);
            // If the start date is more than 10 days before now, the fetch goes through a remote
            // command with a 30000 ms timeout instead of the normal data portal. For example, a
            // start 11 days back goes remote, while a start 9 days back does not.
            return (DateTime.Now.Subtract(startDate)).TotalDays > 10.0 ? RemoteFetchCommand<PickList>.GetData<PickList>(itemCrit, 30000) : DataPortal.Fetch<PickList>(itemCrit); // 30 seconds
        }

        /// <summary>
        /// Gets a Collection of <see cref="PickList"/>.
        /// </summary>
        /// <param name="patientGuid">The patient guid.</param>
        /// <param name="slotGUID"></param>
        /// <param name="altMedCartEnabled">Indicates AL-Meds are needed for the patients with ALC </param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="includeDCDaysBack"> The number of days before the current date to include DC'ed treatments</param>
        /// <param name="filter"> type of picklist treatments</param>
        /// <returns> A <see cref="PickList" />.</returns>
        public static PickList GetForPatient(Guid patientGuid, Guid slotGUID, bool altMedCartEnabled, DateTime startDate, DateTime endDate, int includeDCDaysBack, TypeFilter filter)
        {
            Criteria itemCrit = new Criteria(0, Guid.Empty, patientGuid, Guid.Empty, altMedCartEnabled, slotGUID, startDate, endDate, includeDCDaysBack, filter, Guid.Empty, CartGroup.Med);
            return DataPortal.Fetch<PickList>(itemCrit);
        }

        /// <summary>
        /// Gets a Collection of <see cref="PickList"/>.
        /// </summary>
        /// <param name="alcGuid">The ALC guid.</param>
        /// <param name="cartGuid"></param>
        /// <param name="cartGroup"></param>
        /// <param name="altMedCartEnabled">Indicates AL-Meds are needed for the patient with ALC </param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="filter">Type filter</param>
        /// <returns> A <see cref="PickList"/>.</returns>
        public static PickList GetForCart(Guid alcGuid, Guid cartGuid, CartGroup cartGroup, bool altMedCartEnabled, DateTime startDate, DateTime endDate, TypeFilter filter)
        {
            // This overload passes altMedCartEnabled a second time, in the includeAllSuspends
            // position. With the alternate med cart on, the fetch also includes all suspend types.
            Criteria itemCrit = new Criteria(0, alcGuid, Guid.Empty, cartGuid, altMedCartEnabled, Guid.Empty, startDate, endDate, 0, filter, Guid.Empty, cartGroup, altMedCartEnabled);
            return DataPortal.Fetch<PickList>(itemCrit);
        }

        /// <summary>
        /// Gets a Collection of <see cref="PickList"/>.
        /// </summary>
        /// <param name="alcGuid">The ALC guid.</param>
        /// <param name="cartGuid"></param>
        /// <param name="cartGroup"></param>
        /// <param name="altMedCartEnabled">Indicates AL-Meds are needed for the patient with ALC </param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="filter">Type filter</param>
        /// <param name="includeDCDaysBack">Type filter</param>
        /// <returns> A <see cref="PickList"/>.</returns>
        public static PickList GetForCart(Guid alcGuid, Guid cartGuid, CartGroup cartGroup, bool altMedCartEnabled, DateTime startDate, DateTime endDate, TypeFilter filter, int includeDCDaysBack)
        {
            Criteria itemCrit = new Criteria(0, alcGuid, Guid.Empty, cartGuid, altMedCartEnabled, Guid.Empty, startDate, endDate, includeDCDaysBack, filter, Guid.Empty, cartGroup);
            return DataPortal.Fetch<PickList>(itemCrit);
        }

        /// <summary>
        /// Gets a Collection of <see cref="PickList"/>.
        /// </summary>
        /// <param name="alcGuid">The ALC guid.</param>
        /// <param name="cartGuid"></param>
        /// <param name="cartGroup"></param>
        /// <param name="altMedCartEnabled">Indicates AL-Meds are needed for the patient with ALC </param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="filter">Type filter</param>
        /// <param name="includeDCDaysBack">Type filter</param>
        /// <param name="includeAllSuspends">if true picks list will includes all suspend treatments</param>
        /// <returns> A <see cref="PickList"/>.</returns>
        public static PickList GetForCart(Guid alcGuid, Guid cartGuid, CartGroup cartGroup, bool altMedCartEnabled, DateTime startDate, DateTime endDate, TypeFilter filter, int includeDCDaysBack, bool includeAllSuspends)
        {
            Criteria itemCrit = new Criteria(0, alcGuid, Guid.Empty, cartGuid, altMedCartEnabled, Guid.Empty, startDate, endDate, includeDCDaysBack, filter, Guid.Empty, cartGroup, includeAllSuspends);
            return DataPortal.Fetch<PickList>(itemCrit);
        }


        /// <summary>
        /// Gets a Collection of <see cref="PickList"/>.
        /// </summary>
        /// <param name="alcGuid"></param>
        /// <param name="altMedCartEnabled">Indicates AL-Meds are needed for the patient with ALC </param>
        /// <param name="alcId">The alc id.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="filter">Type filter</param>
        /// <returns> A <see cref="PickList" />.</returns>
        public static PickList GetForALC(int alcId, Guid alcGuid, bool altMedCartEnabled, DateTime startDate, DateTime endDate, TypeFilter filter)
        {
            Criteria itemCrit = new Criteria(alcId, alcGuid, Guid.Empty, Guid.Empty, altMedCartEnabled, Guid.Empty, startDate, endDate, 0, filter, Guid.Empty, CartGroup.Med);
            return DataPortal.Fetch<PickList>(itemCrit);
        }

        /// <summary>
        /// Gets records for user oriented pick list 
        /// </summary>
        /// <param name="alcGuid"></param>
        /// <param name="altMedCartEnabled">Indicates AL-Meds are needed for the patient with ALC </param>
        /// <param name="alcId">The alc id.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="filter">Type filter</param>
        /// <param name="includeAllSuspends">For Fetching All Suspended Treatments</param>
        /// <returns> A <see cref="PickList" />.</returns>
        public static PickList GetForALC(int alcId, Guid alcGuid, bool altMedCartEnabled, DateTime startDate, DateTime endDate, TypeFilter filter, bool includeAllSuspends)
        {
            Criteria itemCrit = new Criteria(alcId, alcGuid, Guid.Empty, Guid.Empty, altMedCartEnabled, Guid.Empty, startDate, endDate, 0, filter, Guid.Empty, CartGroup.Med, includeAllSuspends);
            return DataPortal.Fetch<PickList>(itemCrit);
        }

        /// <summary>
        /// Updates a picklist with any new PRN administration
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <param name="includePRN">if set to <c>true</c> include PRN.</param>
        /// <param name="dcDaysBack"> The number of days before the current date to include DC'ed treatments</param>
        public void updatePRN(TypeFilter filter, bool includePRN, int dcDaysBack)
        {
            // Existing PRN items are always removed first, so calling this with includePRN false
            // strips PRNs from the list. Calling it again does not create duplicates.
            RemovePRNTreatments();
            if (includePRN)
            {
                // PRNs come from the list's own patient and ignore the original fetch criteria. A
                // list fetched by cart has an empty patient guid here.
                PRNPickList prnPicks = PRNPickList.Get(_patientGuid, dcDaysBack);
                foreach (PickListItem newItem in prnPicks)
                {
                    if (checkTypeFilter(newItem, filter))
                    {
                        Add(newItem);
                        if (_medSelections != null)
                            foreach (MedPassSelectedItemInfo sel in _medSelections)
                            {
                                // As in ProcessPreSelections, the last matching selection
                                // overwrites any earlier one.
                                if (sel.Matches(newItem))
                                    newItem.MedSelection = sel;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Returns stock picklist items
        /// </summary>
        /// <param name="filter">
        /// Behaviors, Meds, Treatments or ADLs. Note that PRN entries are excluded.
        /// </param>
        public PickListItem[] GetStockItems(Guid facilityGuid, TypeFilter filter)
        {
            // This reads stock for the list's patient and applies the same type-filter rules as
            // the fetch.
            return PRNPickList.GetStock(_patientGuid, facilityGuid).Where(x => checkTypeFilter(x, filter)).ToArray();
        }

        /// <summary>
        /// Updates a picklist with new Stock items
        /// </summary>
        /// <param name="newItems">List of items to add</param>
        public void updateStock(List<PickListItem> newItems)
        {
            // Items are added as given, with no type filter and no duplicate check. Callers are
            // expected to filter, for example through GetStockItems.
            foreach (PickListItem newItem in newItems)
            {
                Add(newItem);
                if (_medSelections != null)
                    foreach (MedPassSelectedItemInfo sel in _medSelections)
                    {
                        if (sel.Matches(newItem))
                            newItem.MedSelection = sel;
                    }
            }
        }

        /// <summary>
        /// Gets a list of messages and warnings if a picklist has them.
        /// </summary>
        /// <returns></returns>
        public List<string> WarningMessages
        {
            get
            {
                List<string> warnings = new List<string>();
                foreach (PickListItem item in Items)
                {
                    foreach (Core.Validation.BrokenRule rule in item.BrokenRulesCollection)
                    {
                        if (rule.Severity == Core.Validation.RuleSeverity.Warning)
                        {
                            warnings.Add(rule.Description);
                        }
                    }
                }
                return warnings;
            }
        }

        /// <summary>
        /// Gets lists of messages and warnings if a picklist has them when an item is picked.
        /// </summary>
        /// <returns></returns>
        public List<string> PickedWarnings
        {
            get
            {
                List<string> warnings = new List<string>();
                foreach (PickListItem item in Items)
                {
                    if (item.PickedWarnings.Count > 0)
                        warnings.AddRange(item.PickedWarnings);
                }
                return warnings;
            }
        }

        /// <summary>
        /// Gets lists of messages and warnings if a picklist has them when an item is administered.
        /// </summary>
        /// <returns></returns>
        public List<string> AdministeredWarnings
        {
            get
            {
                List<string> warnings = new List<string>();
                foreach (PickListItem item in Items)
                {
                    if (item.AdministeredWarnings.Count > 0)
                        warnings.AddRange(item.AdministeredWarnings);
                }
                return warnings;
            }
        }

        /// <summary>
        /// Gets  a value indicating whether [incomplete administered treatments].
        /// </summary>
        public bool IncompletedAdministeredTreatments
        {
            get
            {
                foreach (PickListItem item in Items)
                {
                    if (item.IncompletedAdministeredTreatment)
                        return true;
                }
                return false;
            }
        }

        public bool IncompletedPickedTreatments
        {
            get
            {
                foreach (PickListItem item in Items)
                {
                    // Only items that must be completed now count. PRNs, pending discontinues,
                    // postponable items, items not required to be picked, and tasks are all
                    // excluded.
                    if (!item.IsPRN && item.IncompletedPickedTreatment && !item.IsPendingDC
                        && !item.CanBePostponed && item.ShouldBePicked && !item.IsTask)
                        return true;
                }
                return false;
            }
        }

        private void RemovePRNTreatments()
        {
            List<PickListItem> remItem = new List<PickListItem>();
            foreach (PickListItem item in Items)
            {
                // Matches are collected first and removed afterwards, because removing while
                // enumerating Items would break the enumeration.
                if (Contains(item) && item.IsPRN)
                {
                    remItem.Add(item);
                }
            }
            foreach (PickListItem item in remItem)
            {
                Remove(item);
            }
        }

        /// <summary>
        /// Removes the stock treatments.
        /// </summary>
        private void RemoveStockTreatments()
        {
            List<PickListItem> remItem = new List<PickListItem>();
            foreach (PickListItem item in Items)
            {
                if (Contains(item) && item.IsStockItem)
                {
                    remItem.Add(item);
                }
            }
            foreach (PickListItem item in remItem)
            {
                Remove(item);
            }
        }

        /// <summary>
        /// Gets a Collection of Picked <see cref="PickListItem"/>.
        /// </summary>
        /// <returns> A <see cref="PickListItem" />.</returns>
        public PickListItem[] PickedItems
        {
            get
            {
                List<PickListItem> pickItems = new List<PickListItem>();
                foreach (PickListItem item in this)
                {
                    if (item.Picked)
                        pickItems.Add(item);
                }
                return pickItems.ToArray();
            }
        }

        /// <summary>
        /// Gets the Count of Picked <see cref="PickListItem"/>.
        /// </summary>
        /// <returns> A <see cref="int" />.</returns>
        public int PickedCount
        {
            get
            {
                int cnt = 0;
                foreach (PickListItem item in this)
                {
                    if (item.Picked) { cnt++; }
                }
                return cnt;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating inventory updating happens.
        /// </summary>
        /// <returns></returns>
        /// <value>The tracking.</value>
        public bool EnableInventoryTracking
        {
            get { return _enableInventoryTracking; }
            set { _enableInventoryTracking = value; }
        }

        /// <summary>
        /// Disable second signature checking in any picked pick list items.
        /// </summary>
        public void DisableSecondSignature()
        {
            foreach (PickListItem item in this)
            {
                item.SecondSignatureType = SecondSignatureType.Unknown;
            }
        }

        /// <summary>
        /// Gets the MedPass selected item.
        /// </summary>
        /// <value>
        /// The MedPass selected item.
        /// </value>
        public MedPassSelectedItemList MedPassSelection
        {
            get { return _medSelections; }
        }

        public bool MedPassSelectedItemsPicked
        {
            get
            {
                foreach (PickListItem item in PickedItems)
                {
                    if (item.IsPreSelectionActive
                        || item.IsPreSelectedExpired)
                        return true;
                }
                return false;
            }
        }

        #region Object State Methods

        /// <summary>
        ///   Override to add register state of the object.
        /// </summary>
        /// <param name = "info"></param>
        /// <param name="getState"></param>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            // Always call base.
            base.RegisterState(info, getState);

            // Do this for all persistent fields.
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_cartGuid", ref _cartGuid, getState);
            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);

            GetOrSet(info, "_enableInventoryTracking", ref _enableInventoryTracking, getState);
            GetOrSet(info, "_levelOfReview", ref _levelOfReview, getState);
            GetOrSet(info, "_allowOrdersIntervalInHours", ref _allowOrdersIntervalInHours, getState);
            GetOrSet(info, "_recordSelfAdmin", ref _recordSelfAdmin, getState);
            GetOrSet(info, "_preselectEnabled", ref _preselectEnabled, getState);
            GetOrSet(info, "_secondSigType", ref _secondSigType, getState);

            // Selections are serialized with the list, so pre-selection links and the status
            // update on save survive a data portal round trip.
            GetOrSet(info, "_medSelections", ref _medSelections, getState);
        }

        #endregion



        #region Data Access - Local objects only....

        [Serializable]
        internal class Criteria : MobileObject
        {
            private Guid _patientGuid;
            private Guid _cartGuid;

            private DateTime _startDate;
            private DateTime _endDate;

            private int _includeDCDaysBack; // number of days ago to include dc'ed treatments
            private TypeFilter _filter;
            private int _alcId;
            private Guid _alcGuid;
            private Guid _treatmentGuid;
            private Guid _timeSlotGUID;
            private CartGroup _cartGroup;
            private bool _includeAllSuspendTypes;
            private bool _altMedCartEnabled;

            private Criteria()
            { /* require use of factory methods */
            }

            public Guid PatientGuid
            {
                get { return _patientGuid; }
            }

            public DateTime StartDate
            {
                get { return _startDate; }
            }

            public DateTime EndDate
            {
                get { return _endDate; }
            }

            public Guid TimeSlotGUID
            {
                get { return _timeSlotGUID; }
            }

            public Guid CartGuid
            {
                get { return _cartGuid; }
            }

            public Guid TreatmentGuid
            {
                get { return _treatmentGuid; }
            }

            public int IncludeDCDaysBack
            {
                get { return _includeDCDaysBack; }
            }

            public TypeFilter TypeFilter
            {
                get { return _filter; }
            }

            public Guid ALCGuid
            {
                get { return _alcGuid; }
            }

            public int ALCId
            {
                get { return _alcId; }
            }

            public CartGroup CartGroup
            {
                get { return _cartGroup; }
            }

            /// <summary>
            /// Gets a value indicating whether is all suspend.
            /// </summary>
            /// <returns></returns>
            public bool IncludeAllSuspendTypes
            {
                get { return _includeAllSuspendTypes; }
            }

            /// <summary>
            /// Gets a value indicating whether AL-Med cart is enabled.
            /// </summary>
            /// <returns></returns>
            public bool AltMedCartEnabled
            {
                get { return _altMedCartEnabled; }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="Criteria" /> class.
            /// </summary>
            /// <param name="alcGuid">The ALC guid.</param>
            /// <param name="patientGuid">The patient guid.</param>
            /// <param name="cartGuid">The cart guid.</param>
            /// <param name="altMedCartEnabled">Indicates AL-Med cart is enabled</param>
            /// <param name="startDate">The start date.</param>
            /// <param name="endDate">The end date.</param>
            /// <param name="includeDCDaysBack"> The number of days before the current date to include DC'ed treatments </param>
            /// <param name="filter"></param>
            /// <param name="timeSlotGUID">The time slot GUID.</param>
            /// <param name="treatmentGuid">The treatment GUID.</param>
            /// <param name="alcId">The alc id.</param>
            /// <param name="crtGroup"></param>
            /// <param name="includeAllSuspends">if true picks list will includes all suspend treatments</param>
            public Criteria(int alcId, Guid alcGuid, Guid patientGuid, Guid cartGuid, bool altMedCartEnabled,
                Guid timeSlotGUID, DateTime startDate, DateTime endDate, int includeDCDaysBack, TypeFilter filter, Guid treatmentGuid, CartGroup crtGroup,
                bool includeAllSuspends = false)
            {
                _includeAllSuspendTypes = includeAllSuspends;
                _alcId = alcId;
                _alcGuid = alcGuid;
                _patientGuid = patientGuid;
                _cartGuid = cartGuid;
                _altMedCartEnabled = altMedCartEnabled;
                _startDate = startDate;
                _endDate = endDate;
                _includeDCDaysBack = includeDCDaysBack;
                _filter = filter;
                _treatmentGuid = treatmentGuid;
                _timeSlotGUID = timeSlotGUID;
                _cartGroup = crtGroup;
            }

            #region Object State Methods

            protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                // Always call base.
                base.RegisterState(info, getState);

                // Do this for all persistent fields.
                GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
                GetOrSet(info, "_cartGuid", ref _cartGuid, getState);
                GetOrSet(info, "_startDate", ref _startDate, getState);
                GetOrSet(info, "_endDate", ref _endDate, getState);
                GetOrSet(info, "_includeDCDaysBack", ref _includeDCDaysBack, getState);
                GetOrSet(info, "_filter", ref _filter, getState);
                GetOrSet(info, "_alcId", ref _alcId, getState);
                GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
                GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
                GetOrSet(info, "_timeSlotGUID", ref _timeSlotGUID, getState);
                GetOrSet(info, "_cartGroup", ref _cartGroup, getState);
                GetOrSet(info, "_includeAllSuspendTypes", ref _includeAllSuspendTypes, getState);
                GetOrSet(info, "_altMedCartEnabled", ref _altMedCartEnabled, getState);
            }

            #endregion
        }


        [Flags]
        public enum TypeFilter : short
        {
            /// <summary>
            /// ALL sets every low byte bit, not just the five named flags, so any combination check
            /// passes for it.
            /// </summary>
            ALL = 0xFF,
            ONLY_MEDS = 1,
            ONLY_TREATMENTS = 2,
            ONLY_BEHAVIORS = 4,
            ONLY_ADLS = 8,
            ONLY_PRN_FOLLOWUPS = 16
        }

        /// <summary>
        /// gets a value indicating whether [include dc review].
        /// </summary>
        private bool IncludeDCReview
        {
            // Discontinued treatments pending review are included only when the facility requires
            // review.
            get { return _levelOfReview == TreatmentReview.LevelOfReview.ReviewRequired; }
        }

        /// <summary>
        /// Gets the scheduled treatments by treatment.
        /// </summary>
        /// <param name="schedTreatments">The sched treatments.</param>
        /// <param name="crit">The crit.</param>
        private void fetchByTreatment(ScheduledTreatmentsDO schedTreatments, Criteria crit)
        {
            var schedList = schedTreatments.GetTreatments(crit.TreatmentGuid, crit.StartDate, crit.EndDate, crit.IncludeDCDaysBack, IncludeDCReview);
            foreach (ScheduledTreatment stOrder in schedList)
            {
                PickListItem item = new PickListItem(_levelOfReview, _allowOrdersIntervalInHours, _recordSelfAdmin,
                    stOrder.PatientGUID, stOrder,
                    false, _secondSigType, crit.EndDate);
                if (checkTypeFilter(item, crit.TypeFilter))
                    Add(item);
            }
        }

        /// <summary>
        /// Gets the scheduled treatments by patient.
        /// </summary>
        /// <param name="schedTreatments">The sched treatments.</param>
        /// <param name="crit">The crit.</param>
        private void fetchByPatient(ScheduledTreatmentsDO schedTreatments, Criteria crit)
        {
            var schedList = schedTreatments.GetTreatmentsForPatient(crit.PatientGuid,
                crit.StartDate, crit.EndDate, crit.IncludeDCDaysBack, IncludeDCReview);
            foreach (ScheduledTreatment stOrder in schedList)
            {
                PickListItem item = new PickListItem(_levelOfReview, _allowOrdersIntervalInHours, _recordSelfAdmin,
                    stOrder.PatientGUID, stOrder,
                    false, stOrder.Completed, stOrder.AdministeredBodyLocation,
                    _secondSigType, crit.EndDate);
                // Items flagged ShowEarlySamePassOnly are dropped unless they belong to the
                // requested pass window.
                if (stOrder.ShowEarlySamePassOnly && !item.IsBelongedToPass(crit.StartDate, crit.EndDate))
                    continue;

                if (checkTypeFilter(item, crit.TypeFilter))
                    Add(item);
            }

            // Pre-selections are attached only on the patient path. _medSelections stays null on
            // other fetches, and the PRN and stock merges then skip linking.
            if (_preselectEnabled)
            {
                // Selections are fetched for the criteria's time slot and start date.
                _medSelections = MedPassSelectedItemList.GetCurrentForPatient(crit.PatientGuid, crit.TimeSlotGUID, crit.StartDate, true);
                ProcessPreSelections(this, _medSelections);
            }

            // This collects treatment guids whose last administration must be looked up. Items
            // with a minimum wait, and body-location items with no known location, need the recent
            // history.
            var workingBodyLocationItems = new List<Guid>();

            foreach (var item in this)
            {
                if (item.TypeOfTreatment == PickListItem.PickListTypeEnum.MedicationTreatment
                    || item.TypeOfTreatment == PickListItem.PickListTypeEnum.PhysicalTreatment)
                {
                    if (item.MiniumWaitHours.HasValue)
                    {
                        workingBodyLocationItems.Add(item.TreatmentGUID);
                        continue;
                    }
                }

                if (item.RecordBodyLocation
                    && string.IsNullOrEmpty(item.LastBodyLocationCode)
                    && string.IsNullOrEmpty(item.BodyLocation))
                {
                    workingBodyLocationItems.Add(item.TreatmentGUID);
                }
            }

            if (workingBodyLocationItems.Count > 0)
            {
                // History is read only from the window of 2 days ago up to 1 hour ahead. Items
                // last given earlier keep no LastGivenDateTime.
                var tResults = TreatmentResultList.GetBasic(workingBodyLocationItems, DateTime.Now.AddDays(-2),
                    DateTime.Now.AddHours(1));
                // Results are walked from last to first, and only the first match sets
                // LastGivenDateTime because of the HasValue check. This relies on the order
                // GetBasic returns the results in.
                for (int i = tResults.Count - 1; i >= 0; i--)
                {
                    var treatRes = (BasicTreatmentResultInfo) tResults[i];
                    // Results that carry an exception text are ignored, so an exception record
                    // never counts as the last administration.
                    if (!string.IsNullOrWhiteSpace(treatRes.Exception))
                        continue;

                    {
                        foreach (var item in this)
                        {
                            if (!item.LastGivenDateTime.HasValue && item.TreatmentGUID == treatRes.TreatmentGUID)
                            {
                                //to support split treatment we need to identify if it is the same treatment by split id
                                if (item.SplitGuid == (treatRes.SplitGuid.HasValue ? treatRes.SplitGuid.Value : Guid.Empty))
                                {
                                    item.LastGivenDateTime = treatRes.AdministeredTime;
                                    if (item.RecordBodyLocation)
                                        item.LastBodyLocationCode = treatRes.BodyLocationCode;
                                }
                            }

                            //for split treatments set information separately
                            if (item.TreatmentGUID == treatRes.TreatmentGUID)
                            {
                                if (treatRes.SplitGuid.HasValue)
                                {
                                    // This keeps the latest time the same treatment was given on a
                                    // different split. Split items use it to see administrations
                                    // from their sibling splits.
                                    if (item.SplitGuid != treatRes.SplitGuid.Value
                                        && (!item.LastGivenDateTimeForSplits.HasValue
                                            || item.LastGivenDateTimeForSplits.Value < treatRes.AdministeredTime))
                                        item.LastGivenDateTimeForSplits = treatRes.AdministeredTime;
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Ties picklist items to their appropriate pre selection
        /// </summary>
        /// <param name="selections">The preselections.</param>
        internal static void ProcessPreSelections(IEnumerable<PickListItem> pickItems, MedPassSelectedItemList selections)
        {
            // Every matching selection is applied in turn, so if several selections match one
            // item, the last one in the list wins.
            if (selections != null)
                foreach (MedPassSelectedItemInfo sel in selections)
                {
                    foreach (var item in pickItems)
                    {
                        if (sel.Matches(item))
                            item.MedSelection = sel;
                    }
                }
        }


        /// <summary>
        /// Gets the scheduled treatments.
        /// </summary>
        /// <param name="schedTreatments">The sched treatments.</param>
        /// <param name="crit">The crit.</param>
        private void fetchByAll(ScheduledTreatmentsDO schedTreatments, Criteria crit)
        {
            IEnumerable<ScheduledTreatment> schedList;
            //if using cart criteria then get by cart work by facility
            if (crit.CartGuid != Guid.Empty)
            {
                var cartOptions = new TreatmentReminders.CartOptions
                                      {
                                          ADLEnabled = true,
                                          BehaviorsEnabled = true,
                                          AltMedCartEnabled =  crit.AltMedCartEnabled
                                      };

                // Only the slot for the requested cart group is set. Other groups leave all carts
                // unset.
                switch (crit.CartGroup)
                {
                    case CartGroup.Med:
                        // This uses the _cartGuid field, which DataPortal_Fetch copies from the
                        // criteria before this runs. Calling this method before that copy would
                        // pass Guid.Empty.
                        cartOptions.MedCart = _cartGuid;
                        break;
                    case CartGroup.Treatment:
                        cartOptions.TreatCart = _cartGuid;
                        break;
                    case CartGroup.ADL:
                        cartOptions.ADLCart = _cartGuid;
                        break;
                }
                schedList = schedTreatments.GetTreatmentsForCart(cartOptions, crit.CartGroup,
                                                           crit.StartDate, crit.EndDate, crit.IncludeDCDaysBack, IncludeDCReview, crit.IncludeAllSuspendTypes);
            }
            else
            {
                // The ALC path keys on the numeric id. Cart-less overloads that pass 0 rely on the
                // lookup below to select no rows for that id.
                schedList = schedTreatments.GetTreatmentsForALC(crit.ALCId, crit.StartDate, crit.EndDate,
                    crit.IncludeDCDaysBack, IncludeDCReview, crit.IncludeAllSuspendTypes, true, true);
            }
            foreach (ScheduledTreatment stOrder in schedList)
            {
                PickListItem item = new PickListItem(_levelOfReview, _allowOrdersIntervalInHours, _recordSelfAdmin,
                    stOrder.PatientGUID, stOrder,
                    false, _secondSigType, crit.EndDate);
                if (stOrder.ShowEarlySamePassOnly && !item.IsBelongedToPass(crit.StartDate, crit.EndDate))
                    continue;

                if (checkTypeFilter(item, crit.TypeFilter))
                    Add(item);
            }
        }

        /// <summary>
        /// Override to allow fetching based on different criteria
        /// </summary>
        /// <param name="criteria">The named parameters.</param>
        protected override void DataPortal_Fetch(object criteria)
        {
            var crit = (Criteria) criteria;
            _patientGuid = crit.PatientGuid;
            _cartGuid = crit.CartGuid;
            _treatmentGuid = crit.TreatmentGuid;

            using (var dbConnection = DBMgr.GetDBConnection(true))
            {
                bool excludePrnFollowUps;
                bool bowelTrackingEnabled;
                int bowelAlertPeriod;
                bool promtDosage;

                // Facility settings must be loaded before any items are built, because every
                // PickListItem constructor and IncludeDCReview read these fields. The patient guid
                // takes precedence over the facility guid in the lookup.
                LookupFacilitySettings(null, null, crit.ALCGuid, crit.PatientGuid, out _levelOfReview,
                    out _allowOrdersIntervalInHours, out _recordSelfAdmin, out _preselectEnabled, out _secondSigType,
                    out excludePrnFollowUps, out bowelTrackingEnabled, out bowelAlertPeriod, out promtDosage, dbConnection);

                var schedTreatments = new ScheduledTreatmentsDO(dbConnection);

                // NOTE: There are three separate possibilities for fetching. The order is important
                if (_treatmentGuid != Guid.Empty)
                {
                    fetchByTreatment(schedTreatments, crit);
                }
                else if (_patientGuid != Guid.Empty)
                {
                    fetchByPatient(schedTreatments, crit);

                    AppendLocalTasks(_patientGuid, crit.StartDate, crit.EndDate); // Fetch local offline data
                    UpdateLocalInventoryQty(_patientGuid);

                    if (promtDosage)
                        LoadNumberOfDifferentDosage(schedTreatments, _patientGuid);
                }
                else
                {
                    fetchByAll(schedTreatments, crit);
                    AppendLocalTasks(null, crit.StartDate, crit.EndDate); // Fetch local offline data
                }
                dbConnection.Close();
            }

            // Fetch behaviors outside of session
            if (crit.TypeFilter == TypeFilter.ONLY_BEHAVIORS)
            {
                foreach (PickListItem item in this)
                {
                    item.GetTreatment();
                }
            }
        }

        private void LoadNumberOfDifferentDosage(ScheduledTreatmentsDO schedTreatments, Guid patientGuid)
        {
            var treatmentsGuids = schedTreatments.GetTreatmentsIdWithDifDosages(patientGuid);
            foreach (var item in this)
            {
                if (treatmentsGuids.Contains(item.TreatmentGUID))
                {
                    item.HasDifferentDosages = true;
                }
            }
        }

        /// <summary>
        /// Appends the local tasks.
        /// </summary>
        /// <param name="patientGuid">The patient GUID.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        private void AppendLocalTasks(Guid? patientGuid, DateTime startDate, DateTime endDate)
        {
            if (OfflineMonitor.OfflineEnabled)
            {
                var localTasks = OfflineMonitor.LocalRepository.GetItems<UploadCache.TaskData>();
                foreach (UploadCache.TaskData taskData in localTasks)
                {
                    PickListItem taskInPickList = null;
                    foreach (PickListItem item in this)
                    {
                        if (item.ScheduleGUID == taskData.GUID)
                        {
                            taskInPickList = item;
                            break;
                        }
                    }
                    // Only local tasks scheduled before the end of the window are merged. There is
                    // no lower bound on the start date here.
                    if (taskData.ScheduledTime < endDate)
                    {
                        if (patientGuid != null)
                        {
                            if (taskData.PatientGUID == patientGuid)
                            {
                                // A local task is added for the patient only if it has no
                                // completion time, or one before the year 2000. Either way, the
                                // server copy with the same schedule guid is dropped, so the local
                                // copy replaces it.
                                if ((taskData.CompletedTime ?? new DateTime(1900,1,1)) < new DateTime(2000, 1, 1))
                                    Add(new PickListItem(taskData));
                                if (taskInPickList != null)
                                    Remove(taskInPickList);
                            }
                        }
                        else //on cart level fetch
                        {
                            // At cart or facility level, every local task is added without
                            // checking completion or patient.
                            Add(new PickListItem(taskData));
                            if (taskInPickList != null)
                                Remove(taskInPickList);
                        }
                    }
                }
            }
        }

        private void UpdateLocalInventoryQty(Guid patientGuid)
        {
            if (OfflineMonitor.OfflineEnabled)
            {
                var data = new Dictionary<Guid, decimal>();

                var localInvs = OfflineMonitor.LocalRepository.GetItems<UploadCache.InventoryData>();
                foreach (UploadCache.InventoryData invData in localInvs)
                {
                    if (invData.PatientGUID == patientGuid)
                    {
                        // Dictionary.Add throws if the local repository holds two inventory rows
                        // with the same GUID for this patient.
                        data.Add(invData.GUID, invData.CurrentQuantity);
                    }
                }
                if (data.Count > 0)
                {
                    foreach (PickListItem item in this)
                    {
                        // Local inventory rows are matched on treatment guid. The offline quantity
                        // overrides the one fetched from the server.
                        if (data.ContainsKey(item.TreatmentGUID))
                            item.CurrentInventory = data[item.TreatmentGUID];
                    }
                }
            }
        }

        /// <summary>
        /// Looks up facility settings.
        /// </summary>
        /// <param name="cartGuid">The cart GUID.</param>
        /// <param name="alcId">The alc id.</param>
        /// <param name="alcGuid">The alc GUID.</param>
        /// <param name="patientGuid">The patient GUID.</param>
        /// <param name="levelOfReview">The level of review.</param>
        /// <param name="releaseIntervalHours">The release interval hours.</param>
        /// <param name="conn">The db connection.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentException"></exception>
        internal static void LookupFacilityReviewSettings(Guid? cartGuid, int? alcId, Guid? alcGuid,
            Guid? patientGuid, out TreatmentReview.LevelOfReview levelOfReview, out int releaseIntervalHours,
            IDbConnection conn)
        {
            // These outputs exist only to satisfy the full lookup; callers of this overload need
            // just the review settings.
            bool recordSelftAdmin;
            bool preSelectEnabled;
            SecondSignatureType witnessType;
            bool enableBowels;
            bool excludePrnFollowUps;
            bool showEntries;
            int drugInterval;
            LookupFacilitySettings(cartGuid, alcId, alcGuid, patientGuid, out levelOfReview,
                out releaseIntervalHours, out recordSelftAdmin, out preSelectEnabled, out witnessType, out excludePrnFollowUps, out enableBowels, out drugInterval, out showEntries, conn);
        }

        /// <summary>
        /// Looks up facility settings.
        /// </summary>
        /// <param name="cartGuid">The cart GUID.</param>
        /// <param name="alcId">The alc id.</param>
        /// <param name="alcGuid">The alc GUID.</param>
        /// <param name="patientGuid">The patient GUID.</param>
        /// <param name="levelOfReview">The level of review.</param>
        /// <param name="releaseIntervalHours">The release interval hours.</param>
        /// <param name="recordSelftAdmin">Indicates whether self administration is recorded.</param>
        /// <param name="preSelectEnabled">Indicates whether facility allows preselect.</param>
        /// <param name="witnessType">The second signature type.</param>
        /// <param name="excludePrnFollowUps">Indicates whether PRN follow-ups are excluded from alerts.</param>
        /// <param name="bowelTrackingEnabled">Indicates whether bowel health monitoring is enabled.</param>
        /// <param name="bowelAlertPeriod">The bowel alert period.</param>
        /// <param name="promtDosage">Indicates whether amount is prompted for different dosages.</param>
        /// <param name="conn">The db connection.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentException"></exception>
        internal static void LookupFacilitySettings(Guid? cartGuid, int? alcId, Guid? alcGuid,
            Guid? patientGuid, out TreatmentReview.LevelOfReview levelOfReview, out int releaseIntervalHours,
            out bool recordSelftAdmin, out bool preSelectEnabled, out SecondSignatureType witnessType, out bool excludePrnFollowUps,
            out bool bowelTrackingEnabled, out int bowelAlertPeriod, out bool promtDosage, IDbConnection conn)
        {
            string argName = string.Empty;
            using (IDbCommand cmdQry = conn.CreateCommand())
            {
                cmdQry.CommandType = CommandType.Text;
                
                // The lookup key is chosen in a fixed order: patient, then facility guid, then
                // organization id, then cart. The first non-empty key wins, and the others are
                // ignored.
                if (patientGuid.HasValue && patientGuid.Value != Guid.Empty)
                {
                    argName = @"Patient ID";
                    cmdQry.CommandText = @"
                                Select
                                    alc.LevelOfReview As LevelOfReview
                                    ,alc.AllowOrdersIntervalInHours As AllowOrdersIntervalInHours
                                    ,alc.AssistedLivingCenterGUID As AssistedLivingCenterGUID
                                    ,alc.RecordSelfAdmin As RecordSelfAdmin
                                    ,alc.PreSelectEnabled
                                    ,alc.EnableSecondSignatureForMedPass
                                    ,alc.SecondSignatureForMedPassType
                                    ,alc.ExcludePRNFollowUpFromAlerts
                                    ,alc.EnableBowelHealthMonitoring
                                    ,alc.BowelAlertPeriod
                                    ,alc.PromtAmountForDifferentDosages
                                From tblPatient p WITH (NOLOCK)
                                Inner Join tblOrganization o WITH (NOLOCK) On p.AssistedLivingCenterId = o.OrganizationId
                                Inner Join tblAssistedLivingCenter alc WITH (NOLOCK) On o.Guid = alc.AssistedLivingCenterGuid
                                Where p.PatientGuid = @patientGuid";
                    Database.BuildCommandParameters(cmdQry, "@patientGuid", patientGuid);
                }
                else if (alcGuid.HasValue && alcGuid.Value != Guid.Empty)
                {
                    argName = @"Facility ID";
                    cmdQry.CommandText = @"
                            Select
                                alc.LevelOfReview As LevelOfReview
                                ,alc.AllowOrdersIntervalInHours As AllowOrdersIntervalInHours
                                ,alc.AssistedLivingCenterGUID As AssistedLivingCenterGUID
                                ,alc.RecordSelfAdmin As RecordSelfAdmin
                                ,alc.PreSelectEnabled
                                ,alc.EnableSecondSignatureForMedPass
                                ,alc.SecondSignatureForMedPassType
                                ,alc.ExcludePRNFollowUpFromAlerts
                                ,alc.EnableBowelHealthMonitoring
                                ,alc.BowelAlertPeriod
                                ,alc.PromtAmountForDifferentDosages
                            From tblAssistedLivingCenter alc WITH (NOLOCK)
                            Where alc.AssistedLivingCenterGuid = @alcGuid";
                    Database.BuildCommandParameters(cmdQry, "@alcGuid", alcGuid);
                }
                else if (alcId.HasValue && alcId.Value > 0)
                {
                    argName = @"Organization ID";
                    cmdQry.CommandText = @"
                            Select
                                alc.LevelOfReview As LevelOfReview
                                ,alc.AllowOrdersIntervalInHours As AllowOrdersIntervalInHours
                                ,alc.AssistedLivingCenterGUID As AssistedLivingCenterGUID
                                ,alc.RecordSelfAdmin As RecordSelfAdmin
                                ,alc.PreSelectEnabled
                                ,alc.EnableSecondSignatureForMedPass
                                ,alc.SecondSignatureForMedPassType
                                ,alc.ExcludePRNFollowUpFromAlerts
                                ,alc.EnableBowelHealthMonitoring
                                ,alc.BowelAlertPeriod
                                ,alc.PromtAmountForDifferentDosages
                            From tblAssistedLivingCenter alc WITH (NOLOCK)
                                INNER JOIN tblOrganization o WITH (NOLOCK) ON o.GUID = alc.AssistedLivingCenterGuid
                            Where o.OrganizationId = @alcId";
                    Database.BuildCommandParameters(cmdQry, "@alcId", alcId);
                }
                else if (cartGuid.HasValue && cartGuid.Value != Guid.Empty)
                {
                    argName = @"Cart ID";
                    cmdQry.CommandText = @"
                            Select
                                alc.LevelOfReview As LevelOfReview
                                ,alc.AllowOrdersIntervalInHours As AllowOrdersIntervalInHours
                                ,alc.AssistedLivingCenterGUID As AssistedLivingCenterGUID
                                ,alc.RecordSelfAdmin As RecordSelfAdmin
                                ,alc.PreSelectEnabled
                                ,alc.EnableSecondSignatureForMedPass
                                ,alc.SecondSignatureForMedPassType
                                ,alc.ExcludePRNFollowUpFromAlerts
                                ,alc.EnableBowelHealthMonitoring
                                ,alc.BowelAlertPeriod
                                ,alc.PromtAmountForDifferentDosages
                            From tblAssistedLivingCenter alc WITH (NOLOCK)
                                INNER JOIN tblCart c WITH (NOLOCK) ON c.AssistedLivingCenterGUID = alc.AssistedLivingCenterGUID
                            Where c.GUID = @cartGuid";
                    Database.BuildCommandParameters(cmdQry, "@cartGuid", cartGuid);
                }
                else
                {
                    // With no usable key, a constant row is selected, which turns off review,
                    // self-admin, preselect, witness, bowel tracking and dosage prompts. Because a
                    // row always comes back, this case never throws.
                    cmdQry.CommandText =
                        "SELECT 'NoReview' AS LevelOfReview , 0 AS AllowOrdersIntervalInHours, '" +
                        Guid.Empty + "' AS AssistedLivingCenterGUID, 0 AS RecordSelfAdmin, 0 AS PreSelectEnabled, 0 AS EnableSecondSignatureForMedPass, '' AS SecondSignatureForMedPassType" +
                        ", 0 AS ExcludePRNFollowUpFromAlerts, 0 AS EnableBowelHealthMonitoring, 0 AS BowelAlertPeriod,  0 AS PromtAmountForDifferentDosages";
                }

                using (var dataReader = new SafeDataReader(cmdQry.ExecuteReader()))
                {
                    if (dataReader.Read())
                    {
                        object val = dataReader[@"LevelOfReview"];
                        levelOfReview = (val == DBNull.Value ? TreatmentReview.LevelOfReview.NoReview : (val == null ? TreatmentReview.LevelOfReview.NoReview : TreatmentReview.ToLevelOfReview(val.ToString())));

                        val = dataReader[@"AllowOrdersIntervalInHours"];
                        releaseIntervalHours = (val != DBNull.Value ? Convert.ToInt32(val) : 0);

                        val = dataReader[@"RecordSelfAdmin"];
                        // Null self-admin and preselect columns default to true; all other flags
                        // default to false, and numbers to 0.
                        recordSelftAdmin = (val != DBNull.Value ? Convert.ToBoolean(val) : true);

                        val = dataReader[@"PreSelectEnabled"];
                        preSelectEnabled = (val != DBNull.Value) ? Convert.ToBoolean(val) : true;
                        // The witness type stays Unknown unless second signature is enabled and
                        // the stored type text parses as the enum. A failed parse also leaves it
                        // as the enum default.
                        witnessType = SecondSignatureType.Unknown;
                        val = dataReader[@"EnableSecondSignatureForMedPass"];
                        if (val != DBNull.Value && Convert.ToBoolean(val))
                        {
                            object witnType = dataReader[@"SecondSignatureForMedPassType"];
                            if (witnType != null)
                                Enum.TryParse((string) witnType, out witnessType);
                        }
                        val = dataReader[@"ExcludePRNFollowUpFromAlerts"];
                        excludePrnFollowUps = (val != DBNull.Value) ? Convert.ToBoolean(val) : false;
                        val = dataReader[@"EnableBowelHealthMonitoring"];
                        bowelTrackingEnabled = (val != DBNull.Value) ? Convert.ToBoolean(val) : false;
                        val = dataReader[@"BowelAlertPeriod"];
                        bowelAlertPeriod = (val != DBNull.Value) ? Convert.ToInt32(val) : 0;
                        val = dataReader[@"PromtAmountForDifferentDosages"];
                        promtDosage = (val != DBNull.Value) ? Convert.ToBoolean(val) : false;

                        return;
                    }
                    else
                    {
                        // A key was supplied but no facility row matched it. The message then
                        // lists all four keys to help diagnosis.
                        if (!string.IsNullOrEmpty(argName))
                            argName += @"<invalid> ";
                        string pKeys = string.Format(@"cartGuid={0}, alcId={1}, alcGuid={2}, patientGuid={3}", cartGuid,
                            alcId, alcGuid, patientGuid);
                        throw new ArgumentException(
                            @"Facility data not found using " + argName + @"key data provided. Parameters: " + pKeys);
                    }
                }
            }
        }


        /// <summary>
        /// Checks the type filter.
        /// </summary>
        /// <param name="newItem">The new item.</param>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        internal static bool checkTypeFilter(PickListItem newItem, TypeFilter filter)
        {
            // Matching is cumulative across flags: once any flag branch sets checkType, later
            // branches are skipped, so an item passes if it fits at least one requested flag. With
            // ALL (0xFF) every branch is eligible, including bits with no flag of their own.
            bool checkType = false;
            if ((filter & TypeFilter.ONLY_MEDS) == TypeFilter.ONLY_MEDS)
            {
                // Under ONLY_MEDS, vital signs count as meds only when they are not on a treatment
                // pass; ADLs need the ADL flag as well; behaviours never pass here, while tasks
                // always do.
                if (newItem.TypeOfTreatment == PickListItem.PickListTypeEnum.VitalSignTreatment) //vitals
                    checkType = checkType || !newItem.TreatmentPass;
                else if (newItem.TypeOfTreatment == PickListItem.PickListTypeEnum.ADLTreatment) //ADL
                    checkType |= !newItem.TreatmentPass && (filter & TypeFilter.ONLY_ADLS) == TypeFilter.ONLY_ADLS;
                else
                    checkType = checkType || (!newItem.TreatmentPass && newItem.TypeOfTreatment != PickListItem.PickListTypeEnum.BehaviorTreatment) ||
                        newItem.TypeOfTreatment == PickListItem.PickListTypeEnum.Task;
            }

            // Anything on a treatment pass is accepted here, whatever its type, if no earlier flag
            // has already matched it.
            if ((filter & TypeFilter.ONLY_TREATMENTS) == TypeFilter.ONLY_TREATMENTS && !checkType)
                checkType = newItem.TreatmentPass;

            if ((filter & TypeFilter.ONLY_BEHAVIORS) == TypeFilter.ONLY_BEHAVIORS && !checkType)
                checkType = newItem.TypeOfTreatment == PickListItem.PickListTypeEnum.BehaviorTreatment;

            if ((filter & TypeFilter.ONLY_ADLS) == TypeFilter.ONLY_ADLS && !checkType)
                checkType = newItem.TypeOfTreatment == PickListItem.PickListTypeEnum.ADLTreatment;

            // A task passes as a PRN follow-up only if it is due within 30 minutes of now. For
            // example, a task scheduled at 10:20 passes at 09:55 but not at 09:45.
            if ((filter & TypeFilter.ONLY_PRN_FOLLOWUPS) == TypeFilter.ONLY_PRN_FOLLOWUPS && !checkType)
                checkType = checkType || (newItem.TypeOfTreatment == PickListItem.PickListTypeEnum.Task && newItem.ScheduledDateTime < DateTime.Now.AddMinutes(30));

            return checkType;
        }


        /// <summary>
        /// Called by Child Classes in Update.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Update()
        {
            // Each savable item saves itself, and the inventory tracking flag decides whether
            // stock quantities change.
            foreach (PickListItem item in this)
            {
                if (item.IsSavable)
                {
                    item.Save(_enableInventoryTracking);
                }
            }

            bool hasPicked = MedPassSelectedItemsPicked;

            // The selection status is recorded only when a picked item used a pre-selection.
            // Expired takes precedence over Cancelled (held by another user), and Cancelled over
            // Complete.
            if (_medSelections != null && hasPicked)
            {
                //save MedPassSelection
                MedPassSelection.SelectionStatus status =
                    (_medSelections.IsExpired ? Business.MedPassSelection.SelectionStatus.Expired : 
                    (!_medSelections.IsAvailableToCurrentUser ? Business.MedPassSelection.SelectionStatus.Cancelled 
                    : Business.MedPassSelection.SelectionStatus.Complete
                        ));

                // When offline, the selection is updated through the business object; when online,
                // the status change goes through a log command.
                if (OfflineMonitor.OfflineEnabled)
                {
                    var selection = Business.MedPassSelection.Get(_medSelections.SelectionGUID);
                    if (selection != null)
                    {
                        selection.Status = status;
                        selection.Save();
                    }
                }
                else
                {
                    MedPassSelectionLogCommand cmd = new MedPassSelectionLogCommand(_medSelections.SelectionGUID, status.ToString());
                    cmd.Log(null);
                }
            }

            DBMgr.ResetMSSQLCEConnection();
        }

        /// <summary>
        /// Save <see cref="PickList" />.
        /// Override standard save to tally picks to user.
        /// </summary>
        public override PickList Save()
        {
            var outOfRangeTotal = 0;
            var scannedTotal = 0;
            foreach (var item in this)
            {
                // Picked and cancelled items both count in the first total, and scanned ones count
                // in the second. CheckAllowed runs before the save, so a rule failure stops the
                // save before any statistics or events.
                if (item.Picked || item.Cancelled)
                {
                    item.CheckAllowed();
                    outOfRangeTotal += 1;
                    scannedTotal += item.IsScanned ?? false ? 1 : 0;
                }
            }

            var result = base.Save();

            // Statistics are increased only after base.Save returns, so a failed save records
            // nothing.
            ClientComputerInfo.Instance.IncreaseStatistics(outOfRangeTotal, scannedTotal);

            // The static handler is copied to a local first, so a subscriber removed between the
            // check and the call cannot cause a null invocation.
            SavedEventHandler handler = Saved;
            if (handler != null)
            {
                handler(this, _patientGuid, _cartGuid);
            }
            return result;
        }

        #endregion
    }
}
