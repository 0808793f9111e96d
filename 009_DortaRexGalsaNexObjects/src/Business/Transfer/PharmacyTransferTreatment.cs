/*
 * Persists one reviewed treatment line of a pharmacy transfer, linking the transfer to a source
 * and a target treatment id and recording the chosen action. The action is stored as text and read
 * back as PharmacyTransferTreatmentAction. The IsReconciled, IsKept and IsDiscontinued flags are
 * derived from it on each read. Instances are made only as children, through CreateChild. Save
 * stamps the creator and modifier ids and times before the base save, and RegisterState moves all
 * mapped fields through mobile serialization.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate.Mapping.Attributes;
using System;

namespace DortaRex.GalsaNex.Objects.Business.Transfer {
    [Class(Table = "PharmacyTransferTreatment", Lazy = false)]
    [Serializable]
    public class PharmacyTransferTreatment : Base.BusinessBase<PharmacyTransferTreatment> {
        /// <summary>
        /// Holds the action name as text of up to 40 characters; a null or unparsable value reads
        /// back as Undefined.
        /// </summary>
        [Property(Column = "Action", Type = "String", Access = ("field"), Length = 40)]
        private string _action = default(string);
        [Property(Column = "CreatedByUserId", Type = "Guid", Access = ("field"), NotNull = true)]
        private Guid? _createdByUserId = default(Guid?);
        [Property(Column = "CreatedDateTime", Type = "DateTime", Access = ("field"), NotNull = true)]
        private DateTime? _createdDateTime = default(DateTime?);
        /// <summary>
        /// Nullable, so a row may leave either treatment id empty.
        /// </summary>
        [Property(Column = "FromTreatmentId", Type = "Guid", Access = ("field"), NotNull = false)]
        private Guid? _fromTreatmentId = default(Guid?);
        [Id(Access = "field", Column = "Id", Name = "_id", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _id = default(Guid);
        [Property(Column = "LastModifiedDateTime", Type = "DateTime", Access = ("field"), NotNull = true)]
        private DateTime? _lastModifiedDateTime = default(DateTime?);
        [Property(Column = "LastModifiedUserId", Type = "Guid", Access = ("field"), NotNull = true)]
        private Guid? _lastModifiedUserId = default(Guid?);
        /// <summary>
        /// Holds the Id of the owning PharmacyTransfer.
        /// </summary>
        [Property(Column = "PharmacyTransferId", Type = "Guid", Access = ("field"))]
        private Guid _pharmacyTransferId = default(Guid);
        [Property(Column = "ToTreatmentId", Type = "Guid", Access = ("field"), NotNull = false)]
        private Guid? _toTreatmentId = default(Guid?);

        public PharmacyTransferTreatmentAction Action {
            // Parsing falls back to Undefined, so the null _action of a new child reads as
            // Undefined.
            get { return GetPropertyValue<PharmacyTransferTreatmentAction>(Types.GetEnumFromString<PharmacyTransferTreatmentAction>(_action, PharmacyTransferTreatmentAction.Undefined)); }
            set {
                // Stores the enum name, which the getter parses back.
                SetPropertyValue(ref _action, value.ToString(), "Action");
            }
        }

        public Guid? CreatedByUserId {
            get { return GetPropertyValue<Guid?>(_createdByUserId); }
        }

        public DateTime? CreatedDateTime {
            get { return GetPropertyValue<DateTime?>(_createdDateTime); }
        }

        public Guid? FromTreatmentId {
            get { return GetPropertyValue<Guid?>(_fromTreatmentId); }
            set { SetPropertyValue<Guid?>(ref _fromTreatmentId, value, "FromTreatmentId"); }
        }

        public bool IsDiscontinued {
            get { return this.Action == PharmacyTransferTreatmentAction.Discontinue; }
        }

        /// <summary>
        /// Only Keep, Reconciled and Discontinue count; any other action, or null, yields false.
        /// </summary>
        private static Boolean CalculateIsReconciled(PharmacyTransferTreatmentAction? action) {
            //Undefined implies its unreviewed, therefore reconciled status should be set to false
            return (action == PharmacyTransferTreatmentAction.Keep ||
                action == PharmacyTransferTreatmentAction.Reconciled ||
                action == PharmacyTransferTreatmentAction.Discontinue);

        }

        /// <summary>
        /// Recomputed from Action on each read and never stored.
        /// </summary>
        public Boolean IsReconciled {
            get { return CalculateIsReconciled(Action); }
        }

        public Boolean IsKept {
            get { return this.Action == PharmacyTransferTreatmentAction.Keep; }
        }

        public DateTime? LastModifiedDateTime {
            get { return GetPropertyValue<DateTime?>(_lastModifiedDateTime); }
        }

        public Guid? LastModifiedUserId {
            get { return GetPropertyValue<Guid?>(_lastModifiedUserId); }
        }

        public Guid PharmacyTransferId {
            get { return GetPropertyValue<Guid>(_pharmacyTransferId); }
            set { SetPropertyValue<Guid>(ref _pharmacyTransferId, value, "PharmacyTransferId"); }
        }

        public Guid? ToTreatmentId {
            get { return GetPropertyValue<Guid?>(_toTreatmentId); }
            set { SetPropertyValue<Guid?>(ref _toTreatmentId, value, "ToTreatmentId"); }
        }

        private PharmacyTransferTreatment() {
            //require use of factory methods
        }

        /// <summary>
        /// Internal, so only this assembly builds lines; the new object is marked as a child of its
        /// owner.
        /// </summary>
        internal static PharmacyTransferTreatment CreateChild() {
            var obj = DataPortal.Create<PharmacyTransferTreatment>();
            obj.MarkAsChild();
            return obj;
        }

        /// <summary>
        /// Left empty, so a new line starts with default fields: Action reads as Undefined, and
        /// there is no id until it is saved.
        /// </summary>
        protected override void DataPortal_Create() {
        }

        protected override object GetIdValue() {
            return _id;
        }

        /// <summary>
        /// Creator fields are set only when no creation time exists yet, while modifier fields
        /// change on every save.
        /// </summary>
        public override void Save(NHibernate.ISession session) {
            if(!_createdDateTime.HasValue) {
                _createdByUserId = UserIdentity.LoggedInUser.ContactGUID;
                _createdDateTime = DateTime.Now;
            }
            _lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
            _lastModifiedDateTime = DateTime.Now;
            base.Save(session);
        }

        /// <summary>
        /// Every mapped field is registered under its own name as the key; a field added to the
        /// class must also be added here, or it is lost in serialization.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false) {
            base.RegisterState(info, getState);
            GetOrSet(info, "_action", ref _action, getState);
            GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
            GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            GetOrSet(info, "_fromTreatmentId", ref _fromTreatmentId, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
            GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
            GetOrSet(info, "_pharmacyTransferId", ref _pharmacyTransferId, getState);
            GetOrSet(info, "_toTreatmentId", ref _toTreatmentId, getState); 
        }
    }
}
