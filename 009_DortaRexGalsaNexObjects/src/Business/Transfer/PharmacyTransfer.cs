/*
 * Persists a pharmacy transfer for a facility through NHibernate attribute mappings, with changes
 * tracked against the facility as parent. New instances come from Create, which sets the facility,
 * the source pharmacy and Pending status. Get finds the facility's open transfer, meaning one that
 * is not deleted and not Complete. Save stamps the creator and modifier ids and times, hands off
 * to the base save, then runs any attached CommandToExecute on the same session. RegisterState
 * copies every field into or out of the mobile serialization state, and fills the facility from
 * the parent id when it is missing.
 */
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate;
using NHibernate.Mapping.Attributes;
using System;
using DortaRex.GalsaNex.Objects.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.Transfer {
    /// <summary>
    /// Change tracking reads the id, parent facility id and note from these fields by name, so
    /// renaming any of them breaks tracking.
    /// </summary>
    [ChangeTracking(TypeName = "PharmacyTransfer", Enabled = true, GUIDMember ="_id", ParentGUIDMember ="_facilityId",NoteMember ="_note",VersionMember ="_version")]
    [Class(Table = "PharmacyTransfer", Lazy = false)]
    [Serializable]
    public class PharmacyTransfer : Base.BusinessBase<PharmacyTransfer> {
        [Property(Column = "FacilityId", Type = "Guid", Access = ("field"))]
        private Guid _facilityId = default(Guid);

        /// <summary>
        /// Not mapped to a column; it is only carried through serialization and run after the
        /// entity itself is saved.
        /// </summary>
        private Core.SessionCommand _commandToExecute;
        /// <summary>
        /// Set by Save, never by callers; the column is not null, so a record must be saved through
        /// this class's Save override to be valid.
        /// </summary>
        [Property(Column = "CreatedByUserId", Type = "Guid", Access = ("field"), NotNull = true)]
        private Guid? _createdByUserId = default(Guid?);

        [Property(Column = "CreatedDateTime", Type = "DateTime", Access = ("field"), NotNull = true)]
        private DateTime? _createdDateTime = default(DateTime?);

        [Property(Column = "FromPharmacyId", Type = "Guid", Access = ("field"))]
        private Guid _fromPharmacyId = default(Guid);

        /// <summary>
        /// The all-zero Guid marks an unsaved record; NHibernate assigns a guid.comb id on insert.
        /// </summary>
        [Id(Access = "field", Column = "Id", Name = "_id", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _id = default(Guid);

        [Property(Column = "IsDeleted", Type = "Boolean", Access = ("field"))]
        private bool _isDeleted = false;

        [Property(Column = "LastModifiedDateTime", Type = "DateTime", Access = ("field"), NotNull = true)]
        private DateTime? _lastModifiedDateTime = default(DateTime?);

        [Property(Column = "LastModifiedUserId", Type = "Guid", Access = ("field"), NotNull = true)]
        private Guid? _lastModifiedUserId = default(Guid?);

        [Property(Column = "Note", Type = "String", Access = ("field"), Length = 1000)]
        private string _note = default(string);

        [Property(Column = "StagingFacilityId", Type = "Guid", Access = ("field"))]
        private Guid? _stagingFacilityId = default(Guid?);

        /// <summary>
        /// Stored as the enum's name text, and defaults to Pending so a new object already reads as
        /// Pending.
        /// </summary>
        [Property(Column = "Status", Type = "String", Access = ("field"), Length = 50)]
        private string _status = "Pending";

        [Property(Column = "ToPharmacyId", Type = "Guid", Access = ("field"))]
        private Guid? _toPharmacyId = default(Guid?);

        [Property(Column = "TransferDateTime", Type = "DateTime", Access = ("field"), NotNull = true)]
        private DateTime? _transferDateTime = default(DateTime?);

        [Property(Column = "ApproveMatchedOrders", Type = "Boolean", Access = "field")]
        private bool _approveMatchedOrders = false;

        /// <summary>
        /// Parameterless form for the persistence layer; code creates instances through Create.
        /// </summary>
        private PharmacyTransfer() {
            /* require use of factory method */
        }

        private PharmacyTransfer(Guid facilityId, Guid pharmacyId) {
            _facilityId = facilityId;
            _fromPharmacyId = pharmacyId;
        }

        /// <summary>
        /// Set this before Save to have the command run in the same session right after this record
        /// is written.
        /// </summary>
        public Core.SessionCommand CommandToExecute { //Used to signal to Insert or Update how to save
            get { return _commandToExecute; }
            set { _commandToExecute = value; }
        }


        public Guid? CreatedByUserId {
            get { return GetPropertyValue<Guid?>(_createdByUserId); }
        }

        public DateTime? CreatedDateTime {
            get { return GetPropertyValue<DateTime?>(_createdDateTime); }
        }

        public Guid FacilityId {
            get { return GetPropertyValue<Guid>(_facilityId); }
        }

        public Guid FromPharmacyId {
            get { return GetPropertyValue<Guid>(_fromPharmacyId); }
            set { SetPropertyValue<Guid>(ref _fromPharmacyId, value, "FromPharmacyId"); }
        }

        public Guid Id {
            get {
                return GetPropertyValue<Guid>(_id);
            }
        }

        public bool IsPharmacyTransferDeleted {
            get { return GetPropertyValue<Boolean>(_isDeleted); }
            set { SetPropertyValue<Boolean>(ref _isDeleted, value, "IsPharmacyTransferDeleted"); }
        }

        public DateTime? LastModifiedDateTime {
            get { return GetPropertyValue<DateTime?>(_lastModifiedDateTime); }
        }

        public Guid? LastModifiedUserId {
            get { return GetPropertyValue<Guid?>(_lastModifiedUserId); }
        }

        public String Note {
            get { return GetPropertyValue<string>(_note); }
            set { SetPropertyValue(ref _note, value, "Note"); }
        }

        public Guid? StagingFacilityId {
            get { return GetPropertyValue<Guid?>(_stagingFacilityId); }
            set { SetPropertyValue<Guid?>(ref _stagingFacilityId, value, "StagingFacilityId"); }
        }

        public PharmacyTransferStatus Status {
            // Text that does not parse falls back to Pending, so a null or unknown column value
            // reads as Pending.
            get { return GetPropertyValue<PharmacyTransferStatus>(Types.GetEnumFromString<PharmacyTransferStatus>(_status, PharmacyTransferStatus.Pending)); }
            set {
                // Stores the enum name; for example, Complete is saved as "Complete", which is the
                // text Get's filter compares against.
                SetPropertyValue(ref _status, value.ToString(), "Status");
            }
        }

        public Guid? ToPharmacyId {
            get { return GetPropertyValue<Guid?>(_toPharmacyId); }
            set { SetPropertyValue(ref _toPharmacyId, value, "ToPharmacyId"); }
        }

        public DateTime? TransferDateTime {
            get { return GetPropertyValue<DateTime?>(_transferDateTime); }
            set { SetPropertyValue(ref _transferDateTime, value, "TransferDateTime"); }
        }

        public bool ApproveMatchedOrders {
            get { return GetPropertyValue<bool>(_approveMatchedOrders); }
            set { SetPropertyValue<bool>(ref _approveMatchedOrders, value, "ApproveMatchedOrders"); }
        }

        /// <summary>
        /// Sets Pending through the property setter, so it passes through SetPropertyValue like any
        /// other edit, even though the field already defaults to Pending.
        /// </summary>
        public static PharmacyTransfer Create(Guid facilityId, Guid pharmacyFromId) {
            var retValue = new PharmacyTransfer(facilityId, pharmacyFromId);
            retValue.Status = PharmacyTransferStatus.Pending;
            return retValue;
        }

        public static PharmacyTransfer Get(Guid facilityId) {
            var crit = new Core.IdentityCriteria(typeof(PharmacyTransfer)); //We don't know what the id is, so we query it
            // Matches this facility's transfer that is not deleted and whose status is null or
            // anything but Complete, so a finished transfer is never returned.
            crit.Filter = Core.Sql.Filtration.ExtraFilter.And(
                       Core.Sql.Filtration.ExtraFilter.Equals("FacilityId", facilityId),
                        Core.Sql.Filtration.ExtraFilter.Equals("IsDeleted", false),
                        Core.Sql.Filtration.ExtraFilter.Or(
                            Core.Sql.Filtration.ExtraFilter.IsNull("Status"),
                            Core.Sql.Filtration.ExtraFilter.NotEqual("Status", "Complete")
                        )
                        );

            var retValue = Core.DataPortal.Fetch<PharmacyTransfer>(crit);
            // An empty Id is treated as no match, and the caller gets null instead of a blank
            // object.
            return retValue.Id == Guid.Empty ? null : retValue;
        }

        protected override object GetIdValue() {
            return _id;
        }

        public override void Save(ISession session) {  //Must call this override only
            // Creator fields are stamped only on the first save, detected by a missing creation
            // time; later saves keep them.
            if(!_createdDateTime.HasValue) {
                _createdByUserId = UserIdentity.LoggedInUser.ContactGUID;
                _createdDateTime = DateTime.Now;
            }
            // Modifier fields change on every save, using the logged-in user's contact id and
            // local time.
            _lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
            _lastModifiedDateTime = DateTime.Now;

            // The base save runs first, so the transfer row is written before the attached command
            // runs in the same session.
            base.Save(session);
            if(CommandToExecute != null) {
                CommandToExecute.ExecuteInTransaction(session);
            }
        }

        /// <summary>
        /// Called with getState true to copy fields out into info, and false to restore them; each
        /// key must match between both directions.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false) {
            base.RegisterState(info, getState);
            // When restoring and no facility is set, the parent id in the state fills the facility
            // id before the _facilityId entry is read below.
            if(_facilityId == Guid.Empty && getState == false && info.State.ContainsKey("_parentId")) {
                _facilityId = (Guid)info.State["_parentId"];
            }
            GetOrSet(info, "_facilityId", ref _facilityId, getState);
            GetOrSet(info, "_commandToExecute", ref _commandToExecute, getState);
            GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
            GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            GetOrSet(info, "_fromPharmacyId", ref _fromPharmacyId, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_isDeleted", ref _isDeleted, getState);
            GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
            GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
            GetOrSet(info, "_note", ref _note, getState);
            GetOrSet(info, "_stagingFacilityId", ref _stagingFacilityId, getState);
            GetOrSet(info, "_status", ref _status, getState);
            GetOrSet(info, "_toPharmacyId", ref _toPharmacyId, getState);
            GetOrSet(info, "_transferDateTime", ref _transferDateTime, getState);
            GetOrSet(info, "_approveMatchedOrders", ref _approveMatchedOrders, getState); 
        }
    }
}
