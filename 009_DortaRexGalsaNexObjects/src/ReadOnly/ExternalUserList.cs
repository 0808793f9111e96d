/*
 * Maps rows of the Users table to read-only external-account records through NHibernate mapping
 * attributes. Each record holds the contact GUID key, organization id, external username, system,
 * realm, salt, password hash and algorithm name. ExternalUserList.Get asks for rows whose
 * ExternalUsername equals the given name, by passing a ListCriteria with that filter to
 * DataPortal.Fetch; the query itself comes from the base list class. Neither class has an access
 * modifier, so both are visible only inside this assembly.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using NHibernate.Linq;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [NHibernate.Mapping.Attributes.Class(0, Table = "Users", Lazy = false, SelectBeforeUpdate = true)]
    class ExternalUserInfo : Core.ReadOnlyBase<ExternalUserInfo>
    {

        #region Identity

        /// <summary>
        /// The key is written straight into the field (Access = "field") because the class has no
        /// setters; new keys would come from the guid.comb generator.
        /// </summary>
        [NHibernate.Mapping.Attributes.Id(Name = "_contactGuid", Column = "ContactGUID", Type = "Guid", 
                                          UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [NHibernate.Mapping.Attributes.Generator(1, Class = "guid.comb")]
        private Guid _contactGuid;

        /// <summary>
        /// The organization id is mapped but no property exposes it.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Name = "_orgId", Column = "OrganizationId", Type = "Int32",Access = "field")]
        private int _orgId;

        /// <summary>
        /// The external username column, up to 320 characters, is the one Get filters on.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "ExternalUsername", Type = "String", Length = 320,
                                Access = "field")]
        private string _userName;

        [NHibernate.Mapping.Attributes.Property(Column = "ExternalSystemName", Type = "String", Length = 50,
                                Access = "field")]
        private string _system;

        [NHibernate.Mapping.Attributes.Property(Column = "ExternalRealm", Type = "String", Length = 50,
                                        Access = "field")]
        private string _realm;

        /// <summary>
        /// Salt and PasswordHash return these arrays themselves, so a caller that changes their
        /// bytes changes this object.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "Salt", Type = "BinaryBlob", Access = "field")]
        private byte[] _salt;

        [NHibernate.Mapping.Attributes.Property(Column = "PasswordHash",
                                        Type = "BinaryBlob", Access = "field")]
        private byte[] _pwdHash;

        [NHibernate.Mapping.Attributes.Property(Column = "Algorithm", Type = "String", Length = 50,
                                        Access = "field")]
        private string _algorithm;


        public string UserName { get { return _userName; } }
        public string Realm { get { return _realm; } }
        public string Algorithm { get { return _algorithm; } }
        public byte[] Salt { get { return _salt; } }
        public byte[] PasswordHash { get { return _pwdHash; } }
        public string SystemName { get { return _system; } }

        public Guid ContactGuid { get { return _contactGuid; } }

        /// <summary>
        /// The username is the display text; it is null if the column was NULL.
        /// </summary>
        public override string ToString()
        {
            return UserName;
        }

        /// <summary>
        /// The contact GUID is the identity value given to the base class.
        /// </summary>
        protected override object GetIdValue()
        {
            return _contactGuid;
        }
        #endregion

        public ExternalUserInfo() { }

    }


    class ExternalUserList : ValmenexHibernateROBusinessListBase<ExternalUserList, ExternalUserInfo>
    {
        private ExternalUserList() { }
        /// <summary>
        /// The result may hold zero, one or several rows; nothing here checks the count.
        /// </summary>
        internal static ExternalUserList Get(string username)
        {

            return DataPortal.Fetch<ExternalUserList>(new ListCriteria(typeof(ExternalUserList))
            {
                Filter = ExtraFilter.Equals("ExternalUsername",username)
            });
        }
    }


}
