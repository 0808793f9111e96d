using System;
using System.ComponentModel;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Utils;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Provides a list of contacts.
    /// </summary>
    [Serializable]
    public class ContactList : ReadOnlyListBase<ContactList, ContactInfo>
    {
        /// <summary>
        /// Gets an instance of <see cref="ContactList"/> based
        /// on the given ALC.
        /// </summary>
        /// <param name="orgId">The organization to filter the contacts by.</param>
        /// <param name="activeOnly">Restricts the contacts to only active ones if true.</param>
        /// <returns>A collection of <see cref="ContactInfo"/> objects.</returns>
        public static ContactList GetListForOrganization(int orgId, bool activeOnly)
        {
            // Passing a null right gives LoadAccessRights false, so this takes the plain SQL path
            // with no permission data.
            return DataPortal.Fetch<ContactList>(new Criteria(orgId, activeOnly, null));
        }
        #region Factory Methods

        /// <summary>
        /// Gets a <see cref="ContactList"/> based
        /// on the given Organization Id.
        /// </summary>
        /// <param name="orgId">The organization to filter the contacts by</param>
        /// <param name="activeOnly">Restricts the contacts to only active ones if true.</param>
        ///<param name="right">The access right to check</param>
        /// <returns>A collection of <see cref="ContactInfo"/> objects.</returns>
        public static ContactList GetListForOrganizationWithSecurityRight(int orgId, bool activeOnly, SecurityRight? right)
        {
            // A null right falls back to the plain SQL path; a value loads role details and keeps
            // only contacts holding that right.
            return DataPortal.Fetch<ContactList>(new Criteria(orgId, activeOnly, right));
        }

        ///<summary>
        /// Will get a list based on the ALC argument and load the access right such as the Restriction list etc.
        ///</summary>
        ///<param name="orgId">Organization to get the list for.</param>
        ///<param name="activeOnly">Whether to return the only active users, only inactive users or both.</param>
        ///<returns>A <see cref="ContactList"/></returns>
        public static ContactList GetListForOrganizationWithSecurityRight(int orgId, bool activeOnly)
        {
            // Loads security info for every contact without filtering by a right, so IsAllowed can
            // be called on the results later.
            return DataPortal.Fetch<ContactList>(new Criteria(orgId, activeOnly, true));
        }

        #endregion

        #region Constructor

        // Constructor is private to prevent
        // creating by the designer.
        private ContactList()
        {
            /* Prevent direct creation */
        }
        #endregion

        #region Methods

        /// <summary>
        /// A sorting method that will sort the list by
        /// the Contact Name of the contacts.
        /// </summary>
        public void SortByName()
        {
            this.Sort("ContactName");
        }
        #endregion

        #region Data Access

        private void DataPortal_Fetch(Criteria criteria)
        {
            // List change events are suppressed while filling so binding clients do not react to
            // each Add.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            // Role-detail loading filters by activity inside UserRoleDetailsList, while the SQL
            // path filters with IsActive below.
            if (criteria.LoadAccessRights)
            {
                LoadWithAccessRightInfo(criteria);
            }
            else
            {
                LoadInfoOnly(criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void LoadWithAccessRightInfo(Criteria criteria)
        {
            var userRoleDetializodList = UserRoleDetailsList.GetForAlc(criteria.OrganizationId, criteria.ActiveOnly);
            foreach (var userRoleDetails in userRoleDetializodList)
            {
                var contactInfo = new ContactInfo(userRoleDetails);
                // Without a right every contact is added; with one, contacts failing the check are
                // skipped.
                if (criteria.Right.HasValue)
                {
                    if( ! contactInfo.IsAllowed( criteria.Right.Value ) )
                        continue;
                }
                Add(contactInfo);
            }
        }

        private void LoadInfoOnly(Criteria criteria)
        {
            using (IDbConnection cn = DBMgr.GetDBConnection())
            {
                    
                    using (IDbCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.Text;
                        cm.CommandText = Properties.Resources.SQLGetContactListForOrganization;
                        Database.BuildCommandParameters(cm, "@orgId", criteria.OrganizationId);
                        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                        {
                            while (dr.Read())
                            {
                                var c = new ContactInfo(dr);
                                //if only getting active users
                                if (criteria.ActiveOnly)
                                {
                                    // Active is judged against the current local time, so a
                                    // contact terminated later today is still included.
                                    if (c.IsActive)//check to see if they are active before adding
                                        Add(c);
                                }
                                else//not active only so add them all
                                    Add(c);
                            }
                        }
                    cn.Close();
                }
            }
        }

        [Serializable]
        internal class Criteria : MobileObject
        {
            
            int _orgId;
            bool _activeOnly;
            SecurityRight? _right;
            bool _loadAccessRights;

            private Criteria()
            {}

            public bool ActiveOnly
            {
                get { return _activeOnly; }
            }

            public int OrganizationId
            {
                get { return _orgId; }
            }

            public SecurityRight? Right
            {
                get { return _right; }
            }

            public bool LoadAccessRights
            {
                get { return _loadAccessRights; }
            }

            /// <summary>
            /// LoadAccessRights follows whether a right was given: null means the plain SQL load.
            /// </summary>
            public Criteria(int orgId, bool activeOnly, SecurityRight? right = null)
            {
                _orgId = orgId;
                _activeOnly = activeOnly;
                _right = right;
                _loadAccessRights = right.HasValue;
            }

            /// <summary>
            /// Leaves the right null, so access rights are loaded but nothing is filtered by them.
            /// </summary>
            public Criteria(int orgId, bool activeOnly, bool loadWithAccessRigths)
            {
                _orgId = orgId;
                _activeOnly = activeOnly;
                _loadAccessRights = loadWithAccessRigths;
            }

            /// <summary>
            /// All four fields are registered so the criteria survive the trip through DataPortal.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, Boolean getState = false)
            {
                base.RegisterState(info, getState);
                base.GetOrSet(info, "_orgId", ref _orgId, getState);
                base.GetOrSet(info, "_activeOnly", ref _activeOnly, getState);
                base.GetOrSet(info, "_right", ref _right, getState);
                base.GetOrSet(info, "_loadAccessRights", ref _loadAccessRights, getState);
            }

            
        }
        #endregion
    }
}
