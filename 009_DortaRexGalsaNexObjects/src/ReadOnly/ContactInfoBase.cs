/*
 * Serves as an NHibernate-mapped base for read-only contact types over the tblContact table,
 * loaded eagerly. It keys rows by the GUID column and also maps the integer ContactId, first name,
 * last name and e-mail. Subclasses inherit the read-only accessors, the GUID identity and prefixed
 * state registration.
 */
using System;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
	/// Contact Mapping Attributes
	/// </summary>
	[Class(Table = "tblContact",Lazy=false)]
    [Serializable]
    public abstract class ContactInfoBase<T> : DortaRex.GalsaNex.Core.ReadOnlyBase<T>
        where T : DortaRex.GalsaNex.Core.ReadOnlyBase<T>
    {
        protected ContactInfoBase() { /* Prevent direct creation */ }

        /// <summary>
        /// With field access NHibernate sets the field directly; an empty GUID marks an unsaved
        /// object, and guid.comb generates the key on insert.
        /// </summary>
        [Id(0, Name = "_contactGUID", Column = "GUID", Access = "field", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}"),
        Generator(1, Class = "guid.comb")]
        protected System.Guid _contactGUID;
        /// <summary>
        /// Insert and Update are false, so NHibernate reads ContactId from the table but never
        /// writes it.
        /// </summary>
        [Property(Column = "ContactId", Type = "int", Access = "field", Insert = false, Update = false)]
        private int _contactId;
        [Property(Column = "FirstName", Type = "String", Length = 50, Access = "field")]
        private string _firstName = "";
        [Property(Column = "LastName", Type = "String", Length = 50, Access = "field")]
        private string _lastName = "";
        [Property(Column = "EMailAddress", Type = "String", Length = 50, Access = "field")]
        private string _email;

        /// <summary>
        /// Gets the internal identifier (primary key) for the contact.
        /// </summary>
        public int ContactId
        {
            get { return _contactId; }
        }
        /// <summary>
        /// Gets the first name.
        /// </summary>
        public string FirstName
        {
            get { return _firstName; }
        }
        /// <summary>
        /// Gets the last name.
        /// </summary>
        public string LastName
        {
            get { return _lastName; }
        }
        /// <summary>
        /// Gets the EmailAdress.
        /// </summary>
        public string EmailAddress
        {
            get { return _email; }
        }


        /// <summary>
        /// Gets the Indentity Value.
        /// </summary>
        protected override object GetIdValue()
        {
            // Identity is the GUID, unlike ContactInfo, which returns the integer id.
            return this._contactGUID;
        }

        #region serialization support

        /// <summary>
        /// Register data to be serialized
        /// </summary>
        protected override void RegisterState(SerializationInfo info, Boolean getState = false)
        {
            base.RegisterState(info, getState);
            // The "cib." prefix, scoped by the using block, keeps these keys apart from a
            // subclass's own keys of the same name, such as "_contactGUID".
            using (info.Prefix = new SerializationInfo.PrefixValue("cib."))
            {
                base.GetOrSet(info, "_contactGUID", ref this._contactGUID, getState);
                base.GetOrSet(info, "_contactId", ref this._contactId, getState);
                base.GetOrSet(info, "_firstName", ref this._firstName, getState);
                base.GetOrSet(info, "_lastName", ref this._lastName, getState);
                base.GetOrSet(info, "_email", ref this._email, getState);
            }
        }
        #endregion        
    }
}
