/*
 * Persists a text flag raised against one treatment within a pharmacy transfer, mapped to the
 * PharmacyTransferFlag table, which can later be marked cleared. Create builds the object through
 * the data portal, marks it as not a child and fixes the transfer and treatment ids, which have no
 * setters afterwards. Save stamps the creator and modifier ids and times before the base save, and
 * RegisterState carries every field through mobile serialization.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate.Mapping.Attributes;
using System;

namespace DortaRex.GalsaNex.Objects.Business.Transfer {
    [Class(Table = "PharmacyTransferFlag", Lazy = false)]
    [Serializable]
    public class PharmacyTransferTreatmentFlag : Base.BusinessBase<PharmacyTransferTreatmentFlag> {
        [Property(Column = "CreatedByUserId", Type = "Guid", Access = ("field"), NotNull = true)]
        private Guid? _createdByUserId = default(Guid?);
        [Property(Column = "CreatedDateTime", Type = "DateTime", Access = ("field"), NotNull = true)]
        private DateTime? _createdDateTime = default(DateTime?);
        /// <summary>
        /// Limited to 2000 characters by the column length.
        /// </summary>
        [Property(Column = "FlagText", Type = "String", Length = 2000, Access = "field")]
        private string _flagText = default(string);
        [Id(Access = "field", Column = "Id", Name = "_id", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _id = default(Guid);
        /// <summary>
        /// Starts false for a new flag.
        /// </summary>
        [Property(Column = "IsCleared", Type = "Boolean", Access = "field")]
        private bool _isCleared = false;
        [Property(Column = "LastModifiedDateTime", Type = "DateTime", Access = ("field"), NotNull = true)]
        private DateTime? _lastModifiedDateTime = default(DateTime?);
        [Property(Column = "LastModifiedUserId", Type = "Guid", Access = ("field"), NotNull = true)]
        private Guid? _lastModifiedUserId = default(Guid?);
        /// <summary>
        /// Set only in Create, like the treatment id; both are read-only afterwards.
        /// </summary>
        [Property(Column = "PharmacyTransferId", Type = "Guid", Access = ("field"))]
        private Guid _pharmacyTransferId = default(Guid);

        [Property(Column = "TreatmentId", Type = "Guid", Access = ("field"))]
        private Guid _treatmentId = default(Guid);


        public Guid? CreatedByUserId {
            get { return GetPropertyValue<Guid?>(_createdByUserId); }
        }

        public DateTime? CreatedDateTime {
            get { return GetPropertyValue<DateTime?>(_createdDateTime); }
        }

        public String FlagText {
            get { return GetPropertyValue<string>(_flagText); }
            set { SetPropertyValue<string>(ref _flagText, value, "FlagText"); }
        }

        public Guid Id {
            // Returns the field directly, unlike the other getters, which go through
            // GetPropertyValue.
            get { return _id; }
        }

        public bool IsCleared {
            get { return GetPropertyValue<bool>(_isCleared); }
            set { SetPropertyValue(ref _isCleared, value, "IsCleared"); }
        }

        public DateTime? LastModifiedDateTime {
            get { return GetPropertyValue<DateTime?>(_lastModifiedDateTime); }
        }

        public Guid? LastModifiedUserId {
            get { return GetPropertyValue<Guid?>(_lastModifiedUserId); }
        }

        public Guid PharmacyTransferId {
            get { return GetPropertyValue<Guid>(_pharmacyTransferId); }
        }

        public Guid TreatmentId {
            get { return GetPropertyValue<Guid>(_treatmentId); }
        }

        /// <summary>
        /// Marked as not a child, which matches the flags list, since that list turns off child
        /// marking for its items.
        /// </summary>
        public static PharmacyTransferTreatmentFlag Create(Guid pharmacyTransferId, Guid treatmentId) {
            var obj = Core.DataPortal.Create<PharmacyTransferTreatmentFlag>();
            obj.MarkAsNotChild();
            // The ids are written to the fields directly, bypassing SetPropertyValue, because
            // there is no public setter to change them later.
            obj._pharmacyTransferId = pharmacyTransferId;
            obj._treatmentId = treatmentId;
            return obj;

        }
        #region Data Access

        /// <summary>
        /// Left empty, so a created flag has default fields, with IsCleared false and no id until
        /// it is saved.
        /// </summary>
        protected override void DataPortal_Create() {
        }

        protected override object GetIdValue() {
            return _id;
        }

        /// <summary>
        /// Creator fields are stamped only on the first save; modifier fields are stamped on every
        /// save.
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
        #endregion

        /// <summary>
        /// Keys must match in both directions; a new field must be added here as well, or it is
        /// lost in serialization.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false) {
            base.RegisterState(info, getState);
            GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
            GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            GetOrSet(info, "_flagText", ref _flagText, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_isCleared", ref _isCleared, getState);
            GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
            GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
            GetOrSet(info, "_pharmacyTransferId", ref _pharmacyTransferId, getState);
            GetOrSet(info, "_treatmentId", ref _treatmentId, getState);
        }
    }
}
