/*
 * Records how much of a medication was destroyed, with reason, method, comment, date, witness,
 * patient and user, mapped by NHibernate attributes onto tblMedDestruction. The Create overloads
 * and Init copy ids and the inventory and controlled flags from a witness and a treatment, then
 * run the validation rules at once. Save first builds an inventory adjustment command, and only
 * when both the medication and the current facility track inventory. Offline, the object goes to
 * the local repository, and ToLocalItemCache writes the disposition and that command as cached
 * items sharing one guid. Online, Save(ISession) stores the row and then runs the command in the
 * same session. Get reads the local cache first when offline support is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NHibernate;
using NHibernate.Mapping.Attributes;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// Summary description for MedDisposition.
    /// </summary>
    [Serializable]
    [OfflineClass(CanCreate = true, PreferSaveLocal = false)]
    [Class(0, Table = "tblMedDestruction", Lazy = false, SelectBeforeUpdate = true)]
    public class MedDisposition : BusinessBase<MedDisposition>, ISaveLocal<MedDisposition>
    {
        /// <summary>
        /// Lower bound for DestroyedQuantity, checked by the MinValue rule in AddBusinessRules. A
        /// new object's quantity of 0 is below it, so it starts with a broken rule until a quantity
        /// is set.
        /// </summary>
        public static decimal MIN_DESTROY_QUANTITY = .001m;

        #region Business Properties and Methods

        /// <summary>
        /// NHibernate compares this key with the configured unsaved value to choose insert or
        /// update, and the guid.comb generator fills it on insert. ToLocalItemCache generates one
        /// itself when it is Guid.Empty.
        /// </summary>
        [Id(Name = "_destructionGuid", Column = "GUID", UnsavedValue = Database.EMPTY_GUID_STRING, Type = "Guid", Access = "field")]
        [Generator(1, Class = "guid.comb")]
        private Guid _destructionGuid;

        /// <summary>
        /// NHibernate version column used for optimistic concurrency checks on update.
        /// </summary>
        [Version(Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32")]
        private int _recordVersion;

        [Property(Column = "UserContactId", Type = "Int32", Access = "field")]
        private int _userContactId;

        [Property(Column = "WitnessContactId", Type = "Int32", Access = "field")]
        private int _witnessContactId;

        /// <summary>
        /// Holds the patient's Guid even though the name says contact id, and it maps to the
        /// PatientGuid column. It is filled from the treatment's PatientGuid.
        /// </summary>
        [Property(Column = "PatientGuid", Type = "Guid", Access = "field")]
        private Guid _patientContactId;

        /// <summary>
        /// Guid of the medication treatment, passed on to the inventory command as TreatmentGuid.
        /// </summary>
        [Property(Column = "MedicationGuid", Type = "Guid", Access = "field")]
        private Guid _medicationGuid;

        [Property(Column = "DestroyedQuantity", Type = "Decimal", Access = "field")]
        private decimal _destroyedQuantity;

        [Property( Column="Reason", Type="String", Length = 100, Access="field" )]
        private string _reason = string.Empty;

        [Property(Column = "Method", Type = "String", Length = 100, Access = "field")]
        private string _method = string.Empty;

        [Property( Column="Comment", Type="String", Length = 255, Access="field" )]
        private string _comment = string.Empty;

        /// <summary>
        /// Defaults to the local time when the object is constructed, not when it is saved.
        /// </summary>
        [Property(Column = "DestructionDate", Type = "DateTime", Access = "field")]
        private DateTime _destructionDate = DateTime.Now;

        /// <summary>
        /// Backing field for keeping track of the witness information
        /// </summary>
        private Guid _witnessContactGuid = Guid.Empty;

        /// <summary>
        /// Has no mapping attribute and is set only by the Create overloads that take a treatment
        /// and by Init. The cached-item constructor leaves it false, so CreateInventoryCommand
        /// returns null for an object rebuilt from local data.
        /// </summary>
        private bool _trackInventory;

        /// <summary>
        /// Also unmapped and not restored from the cache item. It is exposed read-only through
        /// IsControlled.
        /// </summary>
        private bool _IsControlled;

        /// <summary>
        /// Gets the DestroyedQuantity property value.
        /// </summary>
        public decimal DestroyedQuantity
        {
            get { return _destroyedQuantity; }
            set { SetPropertyValue<decimal>(ref _destroyedQuantity, value, "DestroyedQuantity"); }
        }

        /// <summary>
        /// Gets the Reason property value.
        /// </summary>
        public string Reason
        {
            get { return _reason; }
            set { SetPropertyValue<string>(ref _reason, value, "Reason"); }
        }

        /// <summary>
        /// Gets the Method property value.
        /// </summary>
        public string Method
        {
            get { return _method; }
            set { SetPropertyValue<string>(ref _method, value, "Method"); }
        }

        /// <summary>
        /// Gets the Comment property value.
        /// </summary>
        public string Comment
        {
            get { return _comment; }
            set { SetPropertyValue<string>(ref _comment, value, "Comment"); }
        }

        /// <summary>
        /// Gets the DestructionDate property value.
        /// </summary>
        public DateTime DestructionDate
        {
            get { return _destructionDate; }
            set { SetPropertyValue<DateTime>(ref _destructionDate, value, "DestructionDate"); }
        }

        /// <summary>
        /// Readonly property indicating if this is a controlled medication
        /// </summary>
        public bool IsControlled
        {
            get { return _IsControlled; }
        }
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        protected override object GetIdValue()
        {
            // Stays Guid.Empty until NHibernate assigns the key or ToLocalItemCache generates one.
            return _destructionGuid;
        }

        /// <summary>
        /// Built by PrepareMedInventoryCommand and used by Save(ISession) or ToLocalItemCache. It
        /// is null when inventory is not tracked, and it is listed in RegisterState so it survives
        /// serialization.
        /// </summary>
        private MedInventoryLogCommand _inventoryLogCommand;
        private string _adjustNote;
        /// <summary>
        /// Copied into the command's Note only when the command is built, so it must be set before
        /// Save.
        /// </summary>
        public string AdjustNote{
        	get{ return _adjustNote; }
            set { _adjustNote = value; }
        }

        /// <summary>
        /// Adds the business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Only Method, Reason and the quantity are validated; the witness, patient and
            // medication ids have no rules.
            base.ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "Method");
            base.ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "Reason");

            base.ValidationRules.AddRule(new RuleHandler(CommonRules.MinValue<decimal>)
                                                     , new CommonRules.MinValueRuleArgs<decimal>("DestroyedQuantity", MIN_DESTROY_QUANTITY));
        }

        #endregion

        #region Factory methods

        /// <summary>
        /// Leaves the medication, patient and inventory flag at their defaults, so no inventory
        /// command is produced. CheckRules runs at once, so empty Method and Reason show as broken
        /// rules right away.
        /// </summary>
        internal static MedDisposition Create(UserIdentity witness)
        {
            MedDisposition patDecline = DataPortal.Create<MedDisposition>();
            patDecline._witnessContactId = witness.ContactId;
            patDecline._witnessContactGuid = witness.ContactGUID;
            patDecline._userContactId = UserIdentity.LoggedInUser.ContactId;
            patDecline.ValidationRules.CheckRules();

            return patDecline;
        }

        /// <summary>
        /// The treatment's IdValue is unboxed to Guid. If it holds anything other than a Guid, or
        /// is null, the cast throws.
        /// </summary>
        public static MedDisposition Create(UserIdentity witness, MedicationTreatment medTreatment)
        {
            MedDisposition patDecline = DataPortal.Create<MedDisposition>();
            patDecline._witnessContactId = witness.ContactId;
            patDecline._witnessContactGuid = witness.ContactGUID;
            patDecline._medicationGuid = (Guid)((IValmenexBusinessBase)medTreatment).IdValue;
            patDecline._patientContactId = medTreatment.PatientGuid;
            patDecline._trackInventory = medTreatment.TrackInventory;
            patDecline._IsControlled = medTreatment.IsControlled;
            patDecline._userContactId = UserIdentity.LoggedInUser.ContactId;
            patDecline.ValidationRules.CheckRules();

            return patDecline;
        }

        /// <summary>
        /// Only marks the object as a child; the ids and flags stay default and the rules are not
        /// checked until Init is called.
        /// </summary>
        internal static MedDisposition CreateChild()
        {
            MedDisposition patDecline = DataPortal.Create<MedDisposition>();
            patDecline.MarkAsChild();

            return patDecline;
        }

        /// <summary>
        /// Fills an existing instance, such as one from CreateChild, from a read-only treatment
        /// record, then rechecks the rules.
        /// </summary>
        public void Init(UserIdentity witness, MedTreatmentInfo medTreatInfo)
        {
            _witnessContactId = witness.ContactId;
            _witnessContactGuid = witness.ContactGUID;
            _medicationGuid = medTreatInfo.GUID;
            _patientContactId = medTreatInfo.PatientGuid;
            _trackInventory = medTreatInfo.TrackInventory;
            _IsControlled = medTreatInfo.IsControlled;
            _userContactId = UserIdentity.LoggedInUser.ContactId;
            base.ValidationRules.CheckRules();
        }

        /// <summary>
        /// Sets no witness, so both witness ids stay zero or Empty until SetWitness is called.
        /// </summary>
        public static MedDisposition Create(Guid treatmentGuid, Guid patientGuid, bool trackInventory, bool isControlled)
        {
            MedDisposition patDecline = DataPortal.Create<MedDisposition>();
            patDecline._medicationGuid = treatmentGuid;
            patDecline._patientContactId = patientGuid;
            patDecline._trackInventory = trackInventory;
            patDecline._IsControlled = isControlled;
            patDecline._userContactId = UserIdentity.LoggedInUser.ContactId;
            patDecline.ValidationRules.CheckRules();

            return patDecline;
        }


        /// <summary>
        /// A null witness is ignored and the earlier witness values are kept.
        /// </summary>
        public void SetWitness(UserIdentity witness)
        {
            if (witness != null)
            {
                _witnessContactId = witness.ContactId;
                _witnessContactGuid = witness.ContactGUID;
            }
        }

        /// <summary>
        /// An empty id returns null. With offline support enabled, the local items are scanned for
        /// a match, and the data portal is used only when none is found.
        /// </summary>
        public static MedDisposition Get(Guid id)
        {
            if (id == Guid.Empty) return null;

            if (OfflineMonitor.OfflineEnabled)
            {
                var item = OfflineMonitor.LocalRepository.GetItems<MedDispositionData>().FirstOrDefault(x => x.Id == id);
                if (item != null)
                    return new MedDisposition(item);
            }

            return DataPortal.Fetch<MedDisposition>(new IdentityCriteria(typeof(MedDisposition), id));
        }

        private MedDisposition()
        { /* Required by MobileFormatter to use private constructors. */ }

        /// <summary>
        /// Copies only the persisted columns. The witness guid, tracking flags and note keep their
        /// defaults, and an item that is not MedDispositionData yields an object with all defaults.
        /// </summary>
        private MedDisposition(ICachedItem item)
        {
            var itemData = item as  MedDispositionData;
            if (itemData != null)
            {
                _destructionGuid = itemData.Id;
                _userContactId = itemData.UserContactId;
                _witnessContactId = itemData.WitnessContactId;
                _patientContactId = itemData.PatientGuid;
                _medicationGuid = itemData.MedicationGuid;
                _destroyedQuantity = itemData.DestroyedQuantity;
                _reason = itemData.Reason;
                _method = itemData.Method;
                _comment = itemData.Comment;
                _destructionDate = itemData.DestructionDate;
            }
        }

        /// <summary>
        /// Generates a new MedInventoryLogCommand to add to the queue
        /// </summary>
        /// <returns>MedInventoryLogCommand command to process adjustment</returns>
        private DisposalMedInventoryLogCommand CreateInventoryCommand()
        {            
            // The facility is read when the command is built, so its TrackInventory setting at
            // save time decides the outcome.
            AssistedLivingCenter facility = EnvironmentInfo.CurrentFacility;

            //don't track inventory if either the medication or facility are not tracking inventory
            if (!_trackInventory || facility == null || !facility.TrackInventory)
                return null;

            // Amount is the negated quantity, so destroying 2.5 units logs -2.5. ReferenceGUID is
            // still Empty for a new object saved online, and Save(ISession) overwrites it after
            // the insert.
            DisposalMedInventoryLogCommand _inventoryLogCommand = new DisposalMedInventoryLogCommand()
            {
                Amount = -DestroyedQuantity,
                EntryDateTime = DateTime.Now,
                ReferenceGUID = _destructionGuid,
                ReferenceType = this.GetType().ToString(),
                WitnessGUID = _witnessContactGuid,
                TreatmentGuid = _medicationGuid,
                Note = _adjustNote
            };

            return _inventoryLogCommand;
        }

        #endregion

        #region Offline Cache Set

        /// <summary>
        /// Rebuilt on every Save, so changes to the quantity or note made before saving are carried
        /// into the command.
        /// </summary>
        internal void PrepareMedInventoryCommand()
        {
            _inventoryLogCommand = CreateInventoryCommand();
        }
        
        /// <summary>
        /// The command is prepared before the branch so that both the offline and online paths
        /// carry it. Offline, the repository's result is returned instead of base.Save's.
        /// </summary>
        public override MedDisposition Save()
        {
            PrepareMedInventoryCommand();

            if (OfflineMonitor.CurrentlyOffline)
                return OfflineMonitor.LocalRepository.SaveItem<MedDisposition>(this, _destructionGuid);

            return base.Save();
        }

        public override void Save(ISession session)
        {            
            // Saving first lets the guid.comb generator assign _destructionGuid before the command
            // copies it as its reference.
            base.Save(session); //save the disposition
            
            if (_inventoryLogCommand != null)
            {
                //update log command reference guid with the disposition
                _inventoryLogCommand.ReferenceGUID = _destructionGuid;
                // Runs in the same session as the disposition, so both writes share its
                // transaction.
                _inventoryLogCommand.ExecuteInTransaction(session);
            }

        }
        #endregion

        #region ISaveLocal Members

        public ICachedItem[] ToLocalItemCache()
        {     
            // A guid is generated here because the disposition and its inventory record must carry
            // the same reference before either reaches the server.
            if (_destructionGuid == Guid.Empty)
            {
                _destructionGuid = Database.GenerateCombGUID();
            }

            List<ICachedItem> localCacheList = new List<ICachedItem>();
            // Dates are stored with DateTimeKind.Unspecified, and IsNew is always true, so the
            // cache always presents the item as a new record.
            var content = new MedDispositionData
            {
                Id = _destructionGuid,
                UserContactId = _userContactId,
                WitnessContactId = _witnessContactId,
                PatientGuid = _patientContactId,
                MedicationGuid = _medicationGuid,
                DestroyedQuantity = _destroyedQuantity,
                Reason = _reason,
                Method = _method,
                Comment = _comment,
                DestructionDate = DateTime.SpecifyKind(_destructionDate, DateTimeKind.Unspecified),
                IsNew = true
            };

            localCacheList.Add(content);

            if (_inventoryLogCommand != null)
            {
                // EventType and ContactGUID come from the command as built, and
                // UpdateMedInventoryQuantity is always set. A null EntryDateTime stays null
                // instead of having its kind changed.
                var commandData = new MedInventoryLogData()
                {
                    Amount = _inventoryLogCommand.Amount,
                    EventType = _inventoryLogCommand.EventType,
                    EntryDateTime = _inventoryLogCommand.EntryDateTime != null ? (DateTime?)DateTime.SpecifyKind(_inventoryLogCommand.EntryDateTime.Value, DateTimeKind.Unspecified) : null,
                    ContactGUID = _inventoryLogCommand.ContactGUID,
                    ReferenceGUID = _destructionGuid,
                    ReferenceType = _inventoryLogCommand.ReferenceType,
                    WitnessGUID = _inventoryLogCommand.WitnessGUID,
                    TreatmentGuid = _inventoryLogCommand.TreatmentGuid,
                    Note = _inventoryLogCommand.Note,
                    UpdateMedInventoryQuantity = true
                };

                localCacheList.Add(commandData);
            }

            return localCacheList.ToArray();
        }

        /// <summary>
        /// Skips PrepareMedInventoryCommand and the offline branch, and uses whatever command an
        /// earlier Save or PrepareMedInventoryCommand left behind.
        /// </summary>
        public MedDisposition SaveNormal()
        {
            return base.Save();
        }

        /// <summary>
        /// Returns null for any cached item that is not a MedDispositionData.
        /// </summary>
        public MedDisposition FromLocalItemCache(ICachedItem item)
        {
            if (item is MedDispositionData)
            {
                MedDisposition newItem = new MedDisposition(item);
                return newItem;
            }
            return null;
        }


        #endregion

        #region Data Access

        /// <summary>
        /// Runs on the client with no data access; the field initializers supply the defaults.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
        }

        /// <summary>
        /// Each field is read or written under its own name. The unmapped fields, such as the
        /// witness guid, flags, command and note, are included so they survive transfer, so a new
        /// field needs a line here too.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_destructionGuid", ref _destructionGuid, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
            GetOrSet(info, "_userContactId", ref _userContactId, getState);
            GetOrSet(info, "_witnessContactId", ref _witnessContactId, getState);
            GetOrSet(info, "_patientContactId", ref _patientContactId, getState);
            GetOrSet(info, "_medicationGuid", ref _medicationGuid, getState);
            GetOrSet(info, "_destroyedQuantity", ref _destroyedQuantity, getState);
            GetOrSet(info, "_reason", ref _reason, getState);
            GetOrSet(info, "_method", ref _method, getState);
            GetOrSet(info, "_comment", ref _comment, getState);
            GetOrSet(info, "_destructionDate", ref _destructionDate, getState);
            GetOrSet(info, "_witnessContactGuid", ref _witnessContactGuid, getState);
            GetOrSet(info, "_trackInventory", ref _trackInventory, getState);
            GetOrSet(info, "_IsControlled", ref _IsControlled, getState);
            GetOrSet(info, "_inventoryLogCommand", ref _inventoryLogCommand, getState);
            GetOrSet(info, "_adjustNote", ref _adjustNote, getState);
        }

        #endregion
    }
}
