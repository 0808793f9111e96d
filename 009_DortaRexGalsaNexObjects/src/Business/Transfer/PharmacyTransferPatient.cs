/*
 * Maps one patient row of a pharmacy transfer to the PharmacyTransferPatient table through
 * NHibernate attributes with field access. Each row pairs a source patient (FromPatientId) with a
 * destination patient (ToPatientId) and carries a completion flag. Instances come from
 * CreateChild, which marks them as children and fixes the owning transfer id; only the two patient
 * ids and IsCompleted have public setters. Save stamps the audit fields from the logged-in user
 * and the local clock just before persisting. RegisterState carries every mapped field through
 * mobile serialization.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Security;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.Transfer
{
	[Serializable()]
    [Class(Table = "PharmacyTransferPatient", Lazy = false)]
    public class PharmacyTransferPatient : Base.BusinessBase<PharmacyTransferPatient>
	{
        #region Business Methods

        /// <summary>
        /// The created and last-modified fields are nullable in code but mapped NotNull, so they
        /// are null only until Save fills them; the created pair is written once and never
        /// overwritten.
        /// </summary>
        [Property(Column = "CreatedByUserId", Type = "Guid", Access = "field", NotNull = true)]
		private Guid? _createdByUserId;
        [Property(Column = "CreatedDateTime", Type = "DateTime", Access = "field", NotNull = true)]
		private DateTime? _createdDateTime;
        [Property(Column = "FromPatientId", Type = "Guid", Access = "field", NotNull = true)]
		private Guid _fromPatientId;
        /// <summary>
        /// The key is produced by NHibernate's guid.comb generator; there is no setter, so code
        /// never assigns it.
        /// </summary>
        [Id(Name = "_id", Column = "Id", Type = "Guid", Access = "field", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
		private Guid _id;
        [Property(Column = "IsCompleted", Type = "Boolean", Access = "field", NotNull = true)]
		private bool _isCompleted;
        /// <summary>
        /// The completion stamp columns are nullable: they stay null while the row is not
        /// completed, and Save fills them on the first save after completion.
        /// </summary>
        [Property(Column = "IsCompletedDateTime", Type = "DateTime", Access = "field")]
	    private DateTime? _isCompletedDateTime;
        [Property(Column = "IsCompletedUserId", Type = "Guid", Access = "field")]
	    private Guid? _isCompletedUserId;
        [Property(Column = "LastModifiedDateTime", Type = "DateTime", Access = "field", NotNull = true)]
		private DateTime? _lastModifiedDateTime;
        [Property(Column = "LastModifiedUserId", Type = "Guid", Access = "field", NotNull = true)]
		private Guid? _lastModifiedUserId;
        /// <summary>
        /// No public setter: this is set by CreateChild or restored by loading and deserialization.
        /// </summary>
        [Property(Column = "PharmacyTransferId", Type = "Guid", Access = "field", NotNull = true)]
		private Guid _pharmacyTransferId;
        [Property(Column = "ToPatientId", Type = "Guid", Access = "field", NotNull = true)]
		private Guid _toPatientId;

        public Guid? CreatedByUserId
        {
            get { return GetPropertyValue(_createdByUserId); }
        }

        public DateTime? CreatedDateTime
        {
            get { return GetPropertyValue(_createdDateTime); }
        }

        public Guid FromPatientId
        {
            get { return GetPropertyValue(_fromPatientId); }
            set { SetPropertyValue(ref _fromPatientId, value, "FromPatientId"); }
        }

        public Guid Id
        {
            get { return GetPropertyValue(_id); }
        }

        public bool IsCompleted
        {
            get { return GetPropertyValue(_isCompleted); }
            // Clearing runs before SetPropertyValue, so false always drops the stamps, while true
            // leaves existing ones alone; e.g. complete, save (stamped), set false (cleared), set
            // true, save again gives a fresh user and time.
            set
            {
                if (!value)
                {
                    _isCompletedUserId = null;
                    _isCompletedDateTime = null;
                }
                SetPropertyValue(ref _isCompleted, value, "IsCompleted");
            }
        }

        public DateTime? IsCompletedDateTime
        {
            get { return GetPropertyValue(_isCompletedDateTime); }
        }

        public Guid? IsCompletedUserId
        {
            get { return GetPropertyValue(_isCompletedUserId); }
        }

        public DateTime? LastModifiedDateTime
        {
            get { return GetPropertyValue(_lastModifiedDateTime); }
        }

        public Guid? LastModifiedUserId
        {
            get { return GetPropertyValue(_lastModifiedUserId); }
        }

        public Guid PharmacyTransferId
        {
            get { return GetPropertyValue(_pharmacyTransferId); }
        }

        public Guid ToPatientId
        {
            get { return GetPropertyValue(_toPatientId); }
            set { SetPropertyValue(ref _toPatientId, value, "ToPatientId"); }
        }

        #endregion
        #region Factory Methods

        internal PharmacyTransferPatient()
		{ /* Require use of factory methods */ }

        /// <summary>
        /// Builds the row through the data portal, marks it as a child, and binds it to the given
        /// transfer; PharmacyTransferPatients.AddNewCore passes its own transfer id here.
        /// </summary>
        internal static PharmacyTransferPatient CreateChild(Guid pharmacyTransferId)
        {
            var item = DataPortal.Create<PharmacyTransferPatient>();
            item.MarkAsChild();
            item._pharmacyTransferId = pharmacyTransferId;

            return item;
        }
        #endregion
        #region DataPortal Methods

        /// <summary>
        /// With an empty body, a new instance keeps field defaults: empty Guids, IsCompleted false
        /// and null audit and completion stamps.
        /// </summary>
        protected override void DataPortal_Create()
        {
		}

        #endregion
		#region NHibernate.Business Overrides

		protected override object GetIdValue()
		{
			return _id;
		}

        /// <summary>
        /// Created stamps are set only while _createdDateTime has no value, i.e. on the first save;
        /// last-modified stamps are refreshed on every save; completion stamps are set only when
        /// completed and not yet stamped. All times are local DateTime.Now, and all stamps are in
        /// place before base.Save writes the row.
        /// </summary>
        public override void Save(NHibernate.ISession session)
        {
            if (!_createdDateTime.HasValue)
            {
                _createdByUserId = UserIdentity.LoggedInUser.ContactGUID;
                _createdDateTime = DateTime.Now;
            }
            _lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
            _lastModifiedDateTime = DateTime.Now;

            if (_isCompleted && !_isCompletedDateTime.HasValue)
            {
                _isCompletedUserId = UserIdentity.LoggedInUser.ContactGUID;
                _isCompletedDateTime = DateTime.Now;
            }
            base.Save(session);
        }
        #endregion
        #region MobileObject Overrides

        /// <summary>
        /// One method serves both directions, chosen by getState; the keys match the field names,
        /// and a field left out of this list is not carried by the mobile serializer.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
			GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
			GetOrSet(info, "_fromPatientId", ref _fromPatientId, getState);
			GetOrSet(info, "_id", ref _id, getState);
			GetOrSet(info, "_isCompleted", ref _isCompleted, getState);
			GetOrSet(info, "_isCompletedDateTime", ref _isCompletedDateTime, getState);
			GetOrSet(info, "_isCompletedUserId", ref _isCompletedUserId, getState);
			GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
			GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
			GetOrSet(info, "_pharmacyTransferId", ref _pharmacyTransferId, getState);
			GetOrSet(info, "_toPatientId", ref _toPatientId, getState);

		}

        #endregion
	}
}
