/*
 * Maps a user row in the Users table as a read-only joined subclass of the contact info base. It
 * exposes login name, initials, termination date and NPI, plus two formatted forms of the name.
 * UserList loads the users of one organization sorted by last and then first name, optionally only
 * those without a termination date. Its fetch first checks that the logged-in user is allowed to
 * access that organization.
 */
using System;
using System.ComponentModel;
using System.Data;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Objects.Properties;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Users rows are joined to the contact base table and loaded without lazy proxies.
    /// </summary>
    [JoinedSubclass(0, ExtendsType = typeof(ContactInfoBase<>), Lazy = false, Table = "Users", NameType = typeof(UserInfo))]
    [Serializable]
    public class UserInfo : ContactInfoBase<UserInfo>
    {
        /// <summary>
        /// ContactGUID is the join key to the contact base row.
        /// </summary>
        [Property(2, Column = "OrganizationId", Access = "field", Type = "Int32", Name = "_orgId"), Key(Column = "ContactGUID")]
        private int _orgId;

        /// <summary>
        /// The column is readable but never written by NHibernate, because it is both the key and a
        /// mapped property.
        /// </summary>
        [Property(Access = "field", Type = "Guid", Column = "ContactGUID", Insert = false, Update = false)]
        private Guid _contactGuid;

        [Property(Access = "field", Type = "String", Length = 320, Column = "Username")]
        private string _userName;

        [Property(Access = "field", Type = "String", Length = 4, Column = "UserInitials")]
        private string _userInitials;

        /// <summary>
        /// A null termination date marks an active user. UserList.Get relies on this when
        /// activeOnly is set.
        /// </summary>
        [Property(Access = "field", Type = "DateTime", Column = "TerminationDate")]
        private DateTime? _termDate;

        [Property(Access = "field", Type = "String", Column = "Role")]
        private string _role;

        [Property(Access = "field", Type = "String", Column = "NPI")]
        private string _npi;

        #region Properties

        #region old properties

        public string UserName => this._userName;

        /// <summary>
        /// Will return values like "John Smith"
        /// </summary>
        public string FirstAndLastName => (FirstName + " " + LastName).Trim();
        /// <summary>
        /// Will return values like "Smith, John"
        /// </summary>
        public string LastNameAndFirst => (LastName + ", " + FirstName).Trim();
        public string UserInitials => this._userInitials;
        public DateTime? TerminationDate => this._termDate;
        public string NPI => this._npi;
        public Guid ContactGuid => this._contactGUID;

        #endregion

        #endregion

        public override string ToString()
        {
            // The login name, not the person's name, is used wherever the object is turned into
            // text, for example in bound lists.
            return this.UserName;
        }

        #region Mobile Stuff

        private UserInfo()
        {
            /* require use of factory methods */
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_orgId", ref _orgId, getState);
            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
            GetOrSet(info, "_userName", ref _userName, getState);
            GetOrSet(info, "_userInitials", ref _userInitials, getState);
            GetOrSet(info, "_termDate", ref _termDate, getState);
            GetOrSet(info, "_role", ref _role, getState);
            GetOrSet(info, "_npi", ref _npi, getState);
        }

        #endregion
    }

    [Serializable]
    public class UserList : ValmenexHibernateROBusinessListBase<UserList, UserInfo>
    {
        private UserList() { }
        #region ReadOnly Business Methods

        internal static UserList Get(int orgId, bool activeOnly)
        {
            // Users are sorted by last name and then by first name, and the organization id goes
            // into the secure criteria for the access check in DataPortal_Fetch.
            SecureListCriteria sl = new SecureListCriteria(typeof(UserList), orgId) { Sorting = ExtraFilter.SortBy(Columns.LastName).ThenBy(Columns.FirstName) };
            sl.Filter = ExtraFilter.Equals("OrganizationId", orgId);
            if (activeOnly)
                sl.Filter = ExtraFilter.And(sl.Filter, ExtraFilter.IsNull("TerminationDate"));
            return DataPortal.Fetch<UserList>(sl);
        }

        #endregion

        #region Data Access

        protected override void DataPortal_Fetch(object criteria)
        {
            // The hard cast means any criteria other than SecureListCriteria raises an exception
            // before anything is loaded.
            var listCriteria = (SecureListCriteria)criteria;
            Business.Security.UserIdentity loggedInUsr = Business.Security.UserIdentity.LoggedInUser;
            // The access check runs before the base fetch, so a user who is not allowed never
            // reaches the query.
            ServerSecurityHelper.CheckUserAllowed(loggedInUsr, listCriteria.OrganizationId);

            base.DataPortal_Fetch(criteria);
        }

        #endregion

    }
}
