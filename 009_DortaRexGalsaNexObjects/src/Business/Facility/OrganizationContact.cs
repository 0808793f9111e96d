/*
 * Maps a row of tblOrganizationContact that links an organization GUID to a contact GUID with a
 * contact type. The type is stored in an int column and exposed as the OrganizationContactType
 * enum, with a cast in each direction. OrganizationContacts.AddNew calls CreateChild to build a
 * link through the data portal with its organization set, then fills in the contact and type.
 */
using System;
using DortaRex.GalsaNex.Objects.Business.Base;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business.Facility
{

    [Serializable]
    [Class(0, Table = "tblOrganizationContact", Lazy = false, SelectBeforeUpdate = true)]
    public class OrganizationContact : BusinessBase<OrganizationContact>
    {
        /// <summary>
        /// NHibernate fills the key from the guid.comb generator on insert. No property exposes it,
        /// and it is used only as the identity.
        /// </summary>
        [Id(Name = "_guid", Column = "GUID", Type = "Guid", Access = "field", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _guid;

        [Property(Column = "OrganizationGUID", Type = "Guid", Access = "field")]
        private Guid _organizationGUID;
        [Property(Column = "ContactGUID", Type = "Guid", Access = "field")]
        private Guid _contactGUID;
        /// <summary>
        /// Holds the enum's integer value. An int read from the column is cast back to the enum
        /// even when no named member matches it.
        /// </summary>
        [Property(Column = "ContactType", Type = "Int32", Access = "field")]
        private int _contactType;

        /// <summary>
        /// Protected rather than private, so derived classes can still construct a link. Other code
        /// goes through CreateChild.
        /// </summary>
        protected OrganizationContact()
        {
            /* Require use of factory methods */
        }

        #region Properties
        public Guid OrganizationGUID
        {
            get { return _organizationGUID; }
            set { SetPropertyValue(ref _organizationGUID, value, "OrganizationGUID"); }
        }

        public Guid ContactGUID
        {
            get { return _contactGUID; }
            set { SetPropertyValue(ref _contactGUID, value, "ContactGUID"); }
        }

        public OrganizationContactType ContactType
        {
            get { return (OrganizationContactType)_contactType; }
            set { SetPropertyValue(ref _contactType, (int)value, "ContactType"); }
        }
        #endregion

        /// <summary>
        /// The organization is set through the property, so the assignment passes through
        /// SetPropertyValue.
        /// </summary>
        internal static OrganizationContact CreateChild(Guid orgGuid)
        {
            var result = DataPortal.Create<OrganizationContact>();
            result.OrganizationGUID = orgGuid;
            return result;
        }

        protected override object GetIdValue()
        {
            return _guid;
        }

        protected override void DataPortal_Create()
        {
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_organizationGUID", ref _organizationGUID, getState);
            GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
            GetOrSet(info, "_contactType", ref _contactType, getState);
        }

    }
}
