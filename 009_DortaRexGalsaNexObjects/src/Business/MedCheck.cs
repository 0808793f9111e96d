/*
 * Models a medication check: a header with owner contact, facility, optional cart and witness, and
 * start and finish times, plus a list of entries that is loaded only when first needed. AddEntry
 * keeps one entry per treatment by removing any matching entry and adding a merged one at the
 * front. Saved entries that get removed are remembered, so that saving can log negative inventory
 * amounts for them. Save(ISession) runs in a fixed order: header, inventory commands, entries,
 * then the removal logs. MedCheckCycleFill is a joined subclass whose MedCheckGUID key is kept
 * equal to GUID after each fetch and save. MedCheckCycleFills and MedCheckDeliveries are lists
 * fetched by facility or cart; deliveries get supplier names, have their entries attached in
 * batches, and are saved in one transaction with a shared finish time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Validation;
using System.Security.Cryptography;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.NHibernate;
using NHibernate.Criterion;
using NHibernate;

using DortaRex.GalsaNex.Objects.Business.Facility;
using System.Linq.Expressions;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business {
    /// <summary>
    /// Abstract base mapped to tblMedCheck; concrete checks are built through Create&lt;T&gt; and
    /// saved through the overrides below. SelectBeforeUpdate makes NHibernate read the row before
    /// updating, so an unchanged object issues no update.
    /// </summary>
    [Serializable]
    [Class(0, Table = "tblMedCheck", Lazy = false, SelectBeforeUpdate = true)]
    public abstract class MedCheck : BusinessBase<MedCheck> {

        /// <summary>
        /// Represents a method that handles events triggered when MedCheck entries are added or deleted.
        /// </summary>
        /// <param name="medCheck">The med check.</param>
        /// <param name="addedItem">The added item.</param>

        public delegate void MedCheckEntriesChangedHandler(MedCheck medCheck, MedCheckEntry addedItem, bool forceUpdateUserInterface = true);

        #region ItemAdded Event
        /// <summary>
        /// Occurs when an entry is added to the med check.
        /// </summary>
        /// <remarks>
        /// When removing event handlers in the UI, it's necessary to call the GC to unbind events
        /// so that events do not trigger on objects that aren't managed anymore.
        /// </remarks>

        [field: NonSerialized]
        public event MedCheckEntriesChangedHandler ItemAdded;
        #endregion ItemAdded Event

        #region ItemDeleted Event
        /// <summary>
        /// Occurs when an entry is deleted from the med check.
        /// </summary>
        /// <remarks>
        /// When removing event handlers in the UI, it's necessary to call the GC to unbind events
        /// so that events do not trigger on objects that aren't managed anymore.
        /// </remarks>

        [field: NonSerialized]
        public event MedCheckEntriesChangedHandler ItemDeleted;
        #endregion ItemDeleted Event

        #region Variables

        /// <summary>
        /// Generated by NHibernate with guid.comb on first save; LoadEntries treats an empty value
        /// as an unsaved check and skips the database query.
        /// </summary>
        [Id(Name = "_GUID", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(1, Class = "guid.comb")]
        protected Guid _GUID;
        [Property(Column = "Description", Type = "String", Length = 250, Access = "field")]
        private string _description = string.Empty;
        [Property(Column = "ContactGUID", Type = "Guid", Access = "field")]
        private Guid _contactGUID;
        [Property(Column = "StartDateTime", Type = "Timestamp", Access = "field", NotNull = false)]
        private DateTime _startDateTime = DateTime.Now;
        [Property(Column = "FinishDateTime", Type = "Timestamp", Access = "field", NotNull = false)]
        private DateTime _finhsDateTime = new SmartDate(SmartDate.EmptyValue.MaxDate).Date;
        [Property(Column = "AssistedLivingCenterGUID", Type = "Guid", Access = "field")]
        private Guid _facilityGUID;

        /// <summary>
        /// Null means the check is not tied to one cart; CartName then shows "All Trolleys".
        /// </summary>
        [Property(Column = "CartGuid", Type = "Guid", Access = "field")]
        private Guid? _cartGuid;

        /// <summary>
        /// Copied onto inventory commands only when one of the witness-requirement flags applies to
        /// the entry.
        /// </summary>
        [Property(Column = "WitnessGUID", Type = "Guid", Access = "field")]
        private Guid? _witnessGUID;


        // Child List

        private MedCheckEntries _entryList;
        /// <summary>
        /// Display caches filled on first read; they are left out of serialization and
        /// RegisterState, so they are rebuilt after a round trip.
        /// </summary>
        [NonSerialized]
        private string _ownerName;
        [NonSerialized]
        private string _cartName;
        /// <summary>
        /// Not a mapped column: set by Create&lt;T&gt; or by the caller of Get, and it alone
        /// decides whether inventory commands are built.
        /// </summary>
        protected bool _trackInventory;
        private bool _requireWitnessOnReceiveCtl;
        /// <summary>
        /// Holds only entries that were already saved when removed, so Save can reverse their
        /// quantities; it is cleared after those reversals are logged.
        /// </summary>
        private MobileList<MedCheckEntry> _removedEntries = new MobileList<MedCheckEntry>();
        /// <summary>
        /// Reversal commands built by GenerateInventoryCommands, logged after the entries are saved
        /// and then cleared.
        /// </summary>
        private MobileList<MedInventoryLogCommand> _removeCommands = new MobileList<MedInventoryLogCommand>();
        private bool _requireWitnessOnReceiveAll;
        #endregion

        /// <summary>
        /// Entries stay unloaded until first used, so fetching many checks does not query their
        /// entries.
        /// </summary>
        protected MedCheck() {
            _entryList = null;
        }

        /// <summary>
        /// Owner is always the logged-in user. The tracking and witness flags are not persisted, so
        /// they take effect only on instances made here or set up afterwards by the caller.
        /// StartDateTime goes through its property so the change is recorded.
        /// </summary>
        protected static T Create<T>(Guid facilityGUID, bool trackInventory, bool requireWitnessOnReceiveCtl, bool requireWitnessOnReceiveAll)
         where T : MedCheck
        {
            T medCheck = DataPortal.Create<T>();
            medCheck._contactGUID = UserIdentity.LoggedInUser.ContactGUID;
            medCheck._facilityGUID = facilityGUID;
            medCheck._trackInventory = trackInventory;
            medCheck._requireWitnessOnReceiveCtl = requireWitnessOnReceiveCtl;
            medCheck._requireWitnessOnReceiveAll = requireWitnessOnReceiveAll;
            medCheck.StartDateTime = DateTime.Now;
            return medCheck;
        }

        #region Properties

        public Guid ContactGuid
        {
            get { return _contactGUID; }
        }

        public Guid FacilityGUID
        {
            get { return _facilityGUID; }
        }

        private void InitOwnerName()
        {
            UserInfo_Name oi = UserInfo_Name.Get(_contactGUID);
            _ownerName = oi.FullName;
        }

        /// <summary>
        /// Any exception from Cart.Get becomes "Unknown", so reading CartName never throws for a
        /// deleted or missing cart.
        /// </summary>
        private void InitCartName()
        {
            if (!_cartGuid.HasValue) {
                _cartName = "All Trolleys";
                return;
            }
            try
            {
                Cart cart = Cart.Get(_cartGuid.Value);
                _cartName = cart.CartName;
            }
            catch
            {
                _cartName = "Unknown";
            }
        }

        /// <summary>
        /// Computed once from the owner's contact; later changes to _contactGUID, such as the
        /// default set in Save, are not reflected once the cache is filled.
        /// </summary>
        public string Owner
        {
            get
            {
                if (_ownerName == null)
                {
                    InitOwnerName();
                }
                return _ownerName;
            }
        }

        public string CartName
        {
            get
            {
                if (_cartName == null)
                {
                    InitCartName();
                }
                return _cartName;
            }
        }

        public Guid GUID
        {
            get { return _GUID; }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                SetPropertyValue(ref _description, value, "Description");
            }
        }

        public DateTime? StartDateTime
        {
            get
            {
                // Returns null when SmartDate considers the stored value empty; otherwise returns
                // the raw field.
                SmartDate sDate = new SmartDate(_startDateTime, false);
                if (sDate.IsEmpty)
                    return null;
                else
                    return _startDateTime;
            }
            set
            {
                // The field cannot hold null, so a null assignment is stored as 1 January 1900.
                SetPropertyValue(ref _startDateTime, value ?? new DateTime(1900, 1, 1), "StartDateTime");
            }
        }

        public DateTime? FinishDateTime
        {
            get
            {
                // The comparison goes through the formatted strings, so it ignores whatever the
                // format drops. For example, MaxValue minus one millisecond prints the same as
                // MaxValue and also reads as null.
                if (_finhsDateTime.ToString() == DateTime.MaxValue.ToString())
                    return null;
                else
                    return _finhsDateTime;
            }
            set
            {
                // A non-null value is stored only when it differs, and null is stored as
                // DateTime.MaxValue. Only one branch can run, and each one raises a change
                // notification only if the value actually changed.
                if (value != null && !_finhsDateTime.Equals(value.Value))
                {
                    _finhsDateTime = value.Value;
                    PropertyHasChanged();
                }
                if (value == null && _finhsDateTime != DateTime.MaxValue)
                {
                    _finhsDateTime = DateTime.MaxValue;
                    PropertyHasChanged();
                }
            }
        }

        public Guid? WitnessGuid
        {
            get { return _witnessGUID; }
            set
            {
                SetPropertyValue(ref _witnessGUID, value, "WitnessGuid");
            }
        }

        public Guid? CartGuid
        {
            get { return _cartGuid; }
            set
            {
                SetPropertyValue(ref _cartGuid, value, "CartGuid");
            }
        }

        #endregion

        /// <summary>
        /// Identity for the business base comes from the generated GUID; MedCheckCycleFill
        /// overrides this with its join key.
        /// </summary>
        protected override object GetIdValue() {
            return _GUID;
        }

        /// <summary>
        /// Reading the count forces the entries to load.
        /// </summary>
        public int MedCount
        {
            get
            {
                return EntryList.Count;
            }
        }

        public MedCheckEntries GetEntryList()
        {
            return EntryList;
        }

        /// <summary>
        /// Loads the entries if needed and returns at the first controlled drug; an empty list
        /// gives false.
        /// </summary>
        public bool ContainsControlledItems
        {
            get
            {
                foreach (MedCheckEntry entry in GetEntryList())
                {
                    if (entry.ControlledDrug)
                        return true;
                }
                return false;
            }
        }

        #region Business Methods

		/// <summary>
		/// Loads the MedCheck Entries.
		/// </summary>

        public void LoadEntries() {
            // Replaces any in-memory list, including unsaved additions, with an empty list for a
            // new check or with the stored entries fetched by this check's GUID.
            if (GUID.Equals(Guid.Empty)) {
                _entryList = MedCheckEntries.Create();
            }
			else
			{
				List<Guid> parentGUIDList = new List<Guid> {GUID};
				_entryList = MedCheckEntries.Get(parentGUIDList);
			}
        }

        /// <summary>
        /// Appends without merging, recording removals or raising events; MedCheckDeliveries uses
        /// it to attach entries fetched in bulk.
        /// </summary>
        internal void AddToEntryList(MedCheckEntry entry) {
            if (_entryList == null) {
                _entryList = MedCheckEntries.Create();
            }
            _entryList.Add(entry);
        }

        /// <summary>
        /// Every member goes through this property, so the first access, including from AddEntry,
        /// loads the stored entries before anything else happens.
        /// </summary>
        private MedCheckEntries EntryList {
            get {
                if (_entryList == null) {
                    LoadEntries();
                }
                return _entryList;
            }
        }

        /// <summary>
        /// Clear all entries from the entry list.
        /// </summary>

        public void ClearList() {
            // Drops entries without adding them to _removedEntries, so no reversal commands are
            // produced for them.
            _entryList = MedCheckEntries.Create();
        }

        /// <summary>
        /// The check's own broken rules come first. If it has none, the first entry with broken
        /// rules supplies its collection, so only one entry's problems are reported at a time;
        /// otherwise the empty base collection is returned.
        /// </summary>
        public override BrokenRulesCollection BrokenRulesCollection {
            get
            {
                if (base.BrokenRulesCollection.Count == 0)
                {
                    foreach (MedCheckEntry entry in EntryList)
                    {
                        if (entry.BrokenRulesCollection.Count > 0)
                            return entry.BrokenRulesCollection;
                    }
                    return base.BrokenRulesCollection;
                }
                else
                    return base.BrokenRulesCollection;
            }
        }

        public void AddStockEntry(string description, Guid treatmentGUID, decimal quantity, bool isInventoryItem, string adjustNote) {
            // A stock entry has no code, no patient, no flag, one package, and always affects
            // inventory.
            AddEntry(description, null, treatmentGUID, null, Guid.Empty, quantity, false, null, 1, true, null, adjustNote);
            // AddEntry always puts the new or merged entry at index 0, so this flags the entry
            // that was just added.
            EntryList[0].IsInventoryItem = isInventoryItem;
        }

        public void AddEntry(string description, string code, Guid treatmentGUID, MedTreatmentInfo medInfo,
        Guid patientGUID, decimal quantity, bool flag, string flagNotes, int packageCount, bool affectsInventory, int? expectedPkgCount, string adjustNote) {
            // Can't have 2 entries of the same med in a single med check, so let's see if we 
            // can combine this med with one already in the med check.
            decimal adjusment = (affectsInventory) ? quantity : 0.0M;
            for (int i = 0; i < EntryList.Count; i++) {
                bool replace = false;
                MedCheckEntry entry = EntryList[i];
                // An empty treatment GUID never matches, so such items are always added as
                // separate entries.
                if (!treatmentGUID.Equals(Guid.Empty)) {
                    if (entry.TreatmentGuid.Equals(treatmentGUID)) {
                        replace = true;
                    }
                }
                // if they match make a new entry with the combined values
                if (replace) {
                    // Worked case: a saved entry with TotalQuantity 10, merged with a new quantity
                    // of 4 that affects inventory, gives a quantity of 14 and an adjustment of 4 +
                    // 10 = 14. Its removal then logs −10 on save, so the net stock change is +4.
                    packageCount = packageCount + entry.PackageCount;
                    quantity = quantity + entry.TotalQuantity;
                    // A saved entry's old total goes into the merged entry's adjustment, as its
                    // removal below reverses that total; a new one's own adjustment only.
                    adjusment = adjusment + (entry.IsNew ? entry.NewInventoryAdjustment : entry.TotalQuantity);
                    RemoveEntry(entry);
                    // Stops at the first match, because the merging keeps at most one entry per
                    // non-empty treatment.
                    break;
                }
            }
            // RemoveEntry has already raised ItemDeleted for the old entry, so listeners see a
            // delete followed by an add of the merged entry.
            MedCheckEntry newEntry = EntryList.AddFirst(description, code, treatmentGUID, medInfo, patientGUID, quantity, flag, flagNotes, packageCount, adjusment, expectedPkgCount, adjustNote);
            if (ItemAdded != null)
                ItemAdded(this, newEntry);
        }
        /// <summary>
        /// Matches by reference, so an equal but different instance is not removed. If the entry is
        /// not found, nothing happens and no event is raised.
        /// </summary>
        public void RemoveEntry(MedCheckEntry entry) {
            for (int i = 0; i < EntryList.Count; i++) {
                if (EntryList[i] == entry) {
                    EntryList.RemoveAt(i);
                    if (!entry.IsNew)
                        _removedEntries.Add(entry);
                    if (ItemDeleted != null)
                        ItemDeleted(this, entry);
                    break;
                }
            }
        }

        #endregion

        #region DataAcess

        /// <summary>
        /// No rules are registered here, so the base broken-rules collection is empty unless a
        /// subclass or the base adds rules.
        /// </summary>
        protected override void AddBusinessRules() {
        }

        /// <summary>
        /// Makes sure that the Start Date comes before the End Date of the Med Check.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="target">Target.</param>
        /// <param name="e">E.</param>
        static private bool StartDateGTEndDate<T>(T target, RuleArgs e)
            where T : MedCheck
        {
            // With lifted nullable comparison, the > test is false when either date is null, so
            // the rule passes while the finish time is unset.
            DateTime? startDate = target.StartDateTime;
            DateTime? endDate = target.FinishDateTime;
            if (startDate > endDate)
            {
                e.Description = "MedCheck Start Date can't be after MedCheck End Date";
                return false;
            }
            return true;

        }

        /// <summary>
        /// All defaults come from the field initializers and from Create&lt;T&gt;.
        /// </summary>
        protected override void DataPortal_Create() {
            // do nothing
        }

        protected override void Init() {
            Init(false);
        }

        /// <summary>
        /// Fetched list items call this with the criteria's LazyInit value.
        /// </summary>
        public void Init(bool lazyInit) {
            base.Init();
        }

        /// <summary>
        /// Return an instance of an overridden object
        /// </summary>
        /// <returns>New instance of <see cref="MedInventoryLogCommand" /></returns>
        protected virtual MedInventoryLogCommand GetNewMedInventoryLogCommand()
        {
            // Subclasses override this to supply their own command type; the default builds a
            // delivery command.
            return new DeliveryMedInventoryLogCommand();
        }

        /// <summary>
        /// The order matters. The header is saved first so that its GUID exists for the inventory
        /// commands. Commands are then attached to entries before EntryList.Save, so they can be
        /// used while the entries are saved. Removal reversals are logged last, and both pending
        /// lists are cleared only after that, so a failure earlier leaves them queued for the next
        /// attempt.
        /// </summary>
        public override void Save(ISession session)
        {
            // An existing finish time is kept here, which lets MedCheckDeliveries.Save stamp one
            // shared time on a whole batch.
            if (FinishDateTime == null)
                FinishDateTime = DateTime.Now;

            if(_contactGUID == Guid.Empty)
                _contactGUID = UserIdentity.LoggedInUser.ContactGUID;

            base.Save(session);
            GenerateInventoryCommands(GUID);
            EntryList.Save(session);

            if (_removeCommands != null)
            {
                foreach (MedInventoryLogCommand cmt in _removeCommands)
                    cmt.Log(session);
                _removeCommands.Clear();
                _removedEntries.Clear();
            }
        }

        public override MedCheck Save()
        {
            // Unlike Save(ISession), this always overwrites the finish time with the current time.
            FinishDateTime = DateTime.Now;

            if(_contactGUID == Guid.Empty)
                _contactGUID = UserIdentity.LoggedInUser.ContactGUID;

            return base.Save();
        }

        /// <summary>
        /// Every entry is linked to the check. Only dirty inventory entries get a command, and only
        /// while tracking is on; the other entries have their command cleared, so an entry left
        /// unchanged since the last save does not log again.
        /// </summary>
        private void GenerateInventoryCommands(Guid refGUID)
        {
            foreach (MedCheckEntry entry in EntryList)
            {
                entry.MedCheckGuid = refGUID;

                if (_trackInventory && entry.IsInventoryItem && entry.IsDirty)
                {
                    var cmd = GetNewMedInventoryLogCommand();
                    cmd.ReferenceGUID = refGUID;
                    cmd.ReferenceType = GetType().ToString();
                    // Uses the finish time already stamped by Save, so the commands and the check
                    // share one timestamp.
                    cmd.EntryDateTime = FinishDateTime ?? DateTime.Now;

                    // A witness is attached either for every entry under the receive-all setting,
                    // or only for controlled drugs under the controlled-only setting.
                    if (_requireWitnessOnReceiveAll || (_requireWitnessOnReceiveCtl && entry.ControlledDrug))
                    {
                        cmd.WitnessGUID = _witnessGUID;
                    }

                    entry.InventoryCommand = cmd;
                }
                else
                {
                    entry.InventoryCommand = null;
                }
            }
            if (_removedEntries != null)
                foreach (MedCheckEntry removed in _removedEntries)
                {
                    if (_trackInventory && removed.IsInventoryItem)
                    {
                        var cmd = GetNewMedInventoryLogCommand();
                        cmd.ReferenceGUID = refGUID;
                        cmd.ReferenceType = GetType().ToString();
                        cmd.EntryDateTime = FinishDateTime ?? DateTime.Now;
                        // Reverses the stored total; a removed entry of 10 logs −10 against its
                        // treatment.
                        cmd.Amount = -removed.TotalQuantity;
                        cmd.TreatmentGuid = removed.TreatmentGuid;
                        // The same witness settings as for saved entries apply to removed entries.
                        if (_requireWitnessOnReceiveAll || (_requireWitnessOnReceiveCtl && removed.ControlledDrug))
                        {
                            cmd.WitnessGUID = _witnessGUID;
                        }
                        _removeCommands.Add(cmd);
                    }
                }
        }

        #endregion
        #region State Handling
        /// <summary>
        /// Each persisted field is registered by name for mobile serialization, and the same call
        /// both reads and writes depending on getState. A new field is lost in transit unless it is
        /// added here.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            this.GetOrSet(info, "_entryList", ref _entryList, getState);
            GetOrSet(info, "_removedEntries", ref _removedEntries, getState);
            GetOrSet(info, "_removeCommands", ref _removeCommands, getState);
            GetOrSet(info, "_trackInventory", ref _trackInventory, getState);
            GetOrSet(info, "_requireWitnessOnReceiveCtl", ref _requireWitnessOnReceiveCtl, getState);
            GetOrSet(info, "_GUID", ref _GUID, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
            GetOrSet(info, "_startDateTime", ref _startDateTime, getState);
            GetOrSet(info, "_finhsDateTime", ref _finhsDateTime, getState);
            GetOrSet(info, "_facilityGUID", ref _facilityGUID, getState);
            GetOrSet(info, "_cartGuid", ref _cartGuid, getState);
            GetOrSet(info, "_witnessGUID", ref _witnessGUID, getState);
            GetOrSet(info, "_requireWitnessOnReceiveAll", ref _requireWitnessOnReceiveAll, getState);
        }

        #endregion
    }

    /// <summary>
    /// MedCheckCycleFill (business object).
    /// </summary>
    [Serializable]
    [JoinedSubclass(Table = "tblMedCheckCycleFill", NameType = typeof(MedCheckCycleFill), ExtendsType = typeof(MedCheck), SelectBeforeUpdate = true, Lazy = false)]
    public class MedCheckCycleFill : MedCheck {
        #region Variables

        /// <summary>
        /// Join key to the base row. It is kept equal to GUID by Get, Save and the list fetchers,
        /// and it stays empty on a freshly created instance until Save.
        /// </summary>
        [Key(1, Column = "MedCheckGUID")]
        private Guid _medCheckGuid;
        [Property(Column = "Completed", Type = "Boolean", Access = "field")]
        private bool _completed;
        #endregion

        private MedCheckCycleFill() {
            /* require use of factory method */
        }

        public static MedCheckCycleFill Create(Guid facilityGUID, bool trackInventory, bool requireWitnessOnReceiveCtl, bool requireWitnessOnReceiveAll)
        {
            return Create<MedCheckCycleFill>(facilityGUID, trackInventory, requireWitnessOnReceiveCtl, requireWitnessOnReceiveAll);
        }


        /// <summary>
        /// Loads the entries eagerly and copies GUID into the join key. The tracking flag comes
        /// from the caller because it is not stored with the check.
        /// </summary>
        public static MedCheckCycleFill Get(Guid id, bool trackInventory) {
            MedCheckCycleFill mCCF = DataPortal.Fetch<MedCheckCycleFill>(new IdentityCriteria(typeof(MedCheckCycleFill), id));
            mCCF.LoadEntries();
            mCCF.MedCheckGUID = mCCF.GUID;
            mCCF._trackInventory = trackInventory;
            return mCCF;
        }

        #region Properties

        public bool Completed
        {
            get { return _completed; }
            set
            {
                SetPropertyValue(ref _completed, value, "Completed");
            }
        }

        public Guid MedCheckGUID {
            get { return _medCheckGuid; }
            set { SetPropertyValue(ref _medCheckGuid, value, "MedCheckGUID"); }
        }

        #endregion

        protected override object GetIdValue() {
            return _medCheckGuid;
        }

        protected override void DataPortal_Create() {
            // do nothing
        }
        #region Data Access

        /// <summary>
        /// Saves the CycleFill and inserts it to the database.
        /// </summary>
        /// <returns>Returns the CycleFill as a business object.</returns>
        public override MedCheck Save() {
            // base.Save may return a different instance from this one, so the key is copied on the
            // returned object.
            MedCheckCycleFill mC = ((MedCheckCycleFill)base.Save());
            mC.MedCheckGUID = mC.GUID;
            return mC;
        }

        #endregion
        #region State Handling
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_medCheckGuid", ref _medCheckGuid, getState);
            GetOrSet(info, "_completed", ref _completed, getState);
        }
        #endregion
    }

    /// <summary>
    /// MedCheckCycleFill list (object).
    /// </summary>
    /// <seealso cref="MedCheck" />
    [Serializable]
    public class MedCheckCycleFills : MobileList<MedCheckCycleFill> {
        private MedCheckCycleFills() {
            // prevent direct creation
        }

        /// <summary>
        /// Lists the cycle fills for the current facility and copies each one's GUID into its join
        /// key.
        /// </summary>
        public static MedCheckCycleFills Get() {
            MedCheckCycleFills list = DataPortal.Fetch<MedCheckCycleFills>(new LazyListCriteria(typeof(MedCheckCycleFills), false) {
                Filter = ExtraFilter.Equals("AssistedLivingCenterGUID", EnvironmentInfo.CurrentFacility.GetALCGuid())
            });

            foreach (MedCheckCycleFill mccf in list)
            {
                mccf.MedCheckGUID = mccf.GUID;
            }

            return list;
        }

        /// <summary>
        /// Returns cycle fills that are not completed for the current facility, with StartDateTime
        /// between startDateTime and now. For example, a start of seven days ago returns the open
        /// fills begun in the past week.
        /// </summary>
        public static MedCheckCycleFills GetNonCompletedByPeriod(DateTime startDateTime) {
            MedCheckCycleFills list = DataPortal.Fetch<MedCheckCycleFills>(new LazyListCriteria(typeof(MedCheckCycleFills), false) {
                Filter = ExtraFilter.And(
                    ExtraFilter.Equals("AssistedLivingCenterGUID", EnvironmentInfo.CurrentFacility.GetALCGuid()),
                    ExtraFilter.And(
                    ExtraFilter.Equals("Completed", 0),
                    ExtraFilter.Between<DateTime>("StartDateTime",
                    startDateTime,
                    DateTime.Now))
                )
            });

            foreach (MedCheckCycleFill mccf in list)
            {
                mccf.MedCheckGUID = mccf.GUID;
            }

            return list;
        }
        #region DataAccess

        #region Data Access
        /// <summary>
        /// Both getters pass LazyInit false, and each fetched item is initialised with that flag
        /// before it is added.
        /// </summary>
        protected void DataPortal_Fetch(object criteria) {
            var cCrit = (LazyListCriteria)criteria;
            foreach (var item in DBMgr.FetchList<MedCheckCycleFill>(cCrit))
            {
                item.Init(cCrit.LazyInit);
                Add(item);
            }
        }

        #endregion

        #endregion DataAccess
    }

    [Serializable]
    public class MedCheckDeliveries : MobileList<MedCheckDelivery>
    {
        #region Initialization methods

        /// <summary>
        /// Finds each delivery's supplier by a linear search over the facility's custom suppliers,
        /// using an empty name when none matches, and copies GUID into MedCheckGUID. With no
        /// current facility, neither value is set.
        /// </summary>
        static private void SetSupplierNames(MedCheckDeliveries list)
        {
            var facility = EnvironmentInfo.CurrentFacility;
            if (facility == null)
                return;

            var suppliers = facility.GetCustomMedicationSuppliers();
            foreach (var delivery in list)
            {
                string name = string.Empty;
                foreach (MedicationSupplier supplier in suppliers)
                {
                    // check if this is the supplier that we are looking for before iterating further
                    if (supplier.MedicationSupplierGUID != delivery.SupplierGUID) continue;

                    name = supplier.MedicationSupplier;
                    break;
                }

                delivery.SupplierName = name;
                delivery.MedCheckGUID = delivery.GUID;
            }
        }

        /// <summary>
        /// Lists are cleared first, so a delivery with no entries ends up with an empty list rather
        /// than a null list that would trigger its own query later. Entries are then fetched for 50
        /// deliveries per query: 120 deliveries give queries for 0–49, 50–99 and 100–119, with
        /// Math.Min capping the last batch.
        /// </summary>
        static private void SetEntries(MedCheckDeliveries list)
        {
            int i = 0;
            int deliveriesPerQuery = 50;

            foreach (var delivery in list)
            {
                delivery.ClearList();
            }
            while (i < list.Count)
            {
                List<Guid> parentGUIDList = new List<Guid>();
                int min = Math.Min(i + deliveriesPerQuery, list.Count);
                for (int j = i; j < min; j++)
                {
                    parentGUIDList.Add(list[j].GUID);
                }

                MedCheckEntries entries = MedCheckEntries.Get(parentGUIDList);
                AttachEntries(list, entries);
                i = i + deliveriesPerQuery;
            }
        }
        /// <summary>
        /// Each entry goes to the first delivery whose GUID matches its MedCheckGuid; an entry with
        /// no matching delivery is dropped.
        /// </summary>
        static private void AttachEntries(MedCheckDeliveries list, MedCheckEntries entries)
        {
            foreach (var entry in entries)
            {
                foreach (var delivery in list)
                {
                    if (delivery.GUID.Equals(entry.MedCheckGuid))
                    {
                        delivery.AddToEntryList(entry);
                        break;
                    }
                }
            }
        }
        #endregion

        private MedCheckDeliveries() { /* prevent direct creation */ }
        public static MedCheckDeliveries Create()
        {
            return DataPortal.Create<MedCheckDeliveries>();
        }

        /// <summary>
        /// Every delivery gets the same finish time. Save(ISession) keeps a non-null finish time,
        /// so that shared value is what gets stored and used for the inventory commands.
        /// </summary>
        public void Save()
        {
            // having each checkin batch to last the same time allows 
            // us to perform some fancy querying inside reports

            var time = DateTime.Now;

            foreach (var entry in this)
            {
                entry.FinishDateTime = time;
            }

            DataPortal.Update(this);
        }

        // Get a list of deliveries for the facility or cart, sorted by start time
        public static MedCheckDeliveries GetOrdered(Guid? cartGuid, bool asc)
        {
            // A cart filter replaces the facility filter instead of being combined with it, so a
            // cart's deliveries are listed across facilities.
            AssistedLivingCenter currentFacility = EnvironmentInfo.CurrentFacility;

            LazyListCriteria criteria;
            if (cartGuid == null)
            {
                criteria = new LazyListCriteria(typeof(MedCheckDeliveries), false) {
                    Filter = ExtraFilter.Equals("AssistedLivingCenterGUID", currentFacility.GetALCGuid())
                };
            }
            else
            {
                criteria = new LazyListCriteria(typeof(MedCheckDeliveries), false) {
                    Filter = ExtraFilter.Equals("CartGuid", cartGuid.Value)
                };
            }

            // Sorted by start time, ascending or descending as asked.
            criteria.Sorting = ExtraFilter.SortBy(Columns.StartDateTime, asc ? SortOrder.Asc : SortOrder.Desc);

            MedCheckDeliveries list = DataPortal.Fetch<MedCheckDeliveries>(criteria);

            // Supplier names and keys are set before the entries are attached; neither step
            // depends on the other.
            SetSupplierNames(list);

            SetEntries(list);

            return list;
        }

        #region Data Access

        protected void DataPortal_Create()
        {
        }
        protected void DataPortal_Fetch(object criteria)
        {
            var cCrit = (LazyListCriteria)criteria;
            foreach (var item in DBMgr.FetchList<MedCheckDelivery>(cCrit))
            {
                item.Init(cCrit.LazyInit);
                Add(item);
            }
        }

        // Update all loaded deliveries manually
        protected void DataPortal_Update()
        {
            // All deliveries are saved in one session and one transaction on the database named by
            // MedCheckDelivery's mapping. Any failure rolls back the whole batch and rethrows, so
            // no delivery in it is committed.
            using (var session = DBMgr.OpenSession(MapToDatabaseAttribute.FromType(typeof(MedCheckDelivery)).UpdateTo))
            {
                using (var tx = session.BeginTransaction())
                {
                    try
                    {
                        foreach (var entry in this)
                        {
                            entry.Save(session);
                        }

                        tx.Commit();
                    }
                    catch
                    {
                        tx.Rollback();
                        throw;
                    }
                }
            }
        }
        #endregion Data Access
    }
}
