/*
 * Holds one contact's first and last name, Guid and active state, read from tblContact by either
 * Guid or integer contact id. The two Get overloads put the id into an IdentityCriteria, and
 * DataPortal_Fetch picks a WHERE clause from the id's runtime type. The class also serves as the
 * item type of UserList_Name, which builds instances through the internal constructor and public
 * setters rather than through a fetch. FullName and FullNameReverse format the stored names for
 * display.
 */
using System;
using System.Linq;
using System.Data;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Utils;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class UserInfo_Name : ReadOnlyBase<UserInfo_Name>
    {
        internal UserInfo_Name()
        { }

        #region Factory Methods

        /// <summary>
        /// Get a UserInfo_Name from a GUID (UserId)
        /// </summary>
        public static UserInfo_Name Get(Guid userId)
        {
            // ObjectId is a Guid here, which makes DataPortal_Fetch match on c.GUID.
            return DataPortal.Fetch<UserInfo_Name>(new IdentityCriteria(typeof(UserInfo_Name), userId));
        }

        /// <summary>
        /// Get a UserInfo_Name from a Int32 (ContactId)
        /// </summary>
        public static UserInfo_Name Get(Int32 userId)
        {
            // ObjectId is a boxed Int32 here, which makes DataPortal_Fetch match on c.ContactId
            // instead.
            return DataPortal.Fetch<UserInfo_Name>(new IdentityCriteria(typeof(UserInfo_Name), userId));
        }

        #endregion Factory Methods

        #region Business Methods

        private string _firstName;

        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }
        private string _lastName;

        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        private Guid _userId;

        public Guid UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        private bool _isActive;

        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        private DateTime? _terminationDate;

        public DateTime? TerminationDate
        {
            get { return _terminationDate; }
            set { _terminationDate = value; }
        }


        /// <summary>
        /// First Name then a Space, then LastName
        /// </summary>
        public String FullName
        {
            // A null name becomes empty in the concatenation: "Ann" and "Lee" give "Ann Lee", and
            // a null first name gives " Lee".
            get { return _firstName + " " + _lastName; }
        }

        /// <summary>
        /// Last name, First Name
        /// </summary>
        public String FullNameReverse
        {
            // "Ann" and "Lee" give "Lee, Ann".
            get { return _lastName + ", " + _firstName; }
        }

        #endregion Business Methods

        #region DataAccess

        protected override void DataPortal_Fetch(object criteria)
        {
            IdentityCriteria crit = (IdentityCriteria)criteria;

            string sqlGetUser = @"SELECT c.GUID, c.FirstName, c.LastName FROM tblContact c WITH (NOLOCK) WHERE c.GUID = @UserId";
            // Any ObjectId that is not a Guid, such as the Int32 from the second Get, is matched
            // against ContactId. Both queries use the same @UserId parameter name.
            if (!(crit.ObjectId is Guid))
            {
                sqlGetUser = @"SELECT c.GUID, c.FirstName, c.LastName FROM tblContact c WITH (NOLOCK) WHERE c.ContactId = @UserId";
            }
           
            DataRow row = Utils.Database.GetSQLData_SingleRow(DBConnectionGroup.Default, sqlGetUser,
                                                              "@UserId", crit.ObjectId
                                                             );
            // When no contact matches, the names stay null, UserId stays Guid.Empty and IsActive
            // stays false.
            if (row != null)
            {
                _lastName = (string)row["LastName"];
                _firstName = (string)row["FirstName"];
                _userId = (Guid)row["GUID"];
                // The query selects no termination column, so a fetched contact is marked active
                // and TerminationDate stays null.
                _isActive = true;
            }
        }

        /// <summary>
        /// The identity is always the contact Guid, even when the lookup used an integer ContactId.
        /// </summary>
        protected override object GetIdValue()
        {
            return _userId;
        }

        #endregion

        #region Mobile Object

        /// <summary>
        /// All five fields are registered, including _isActive and _terminationDate, so values set
        /// by UserList_Name survive serialization.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_firstName", ref _firstName, getState);
            GetOrSet(info, "_lastName", ref _lastName, getState);
            GetOrSet(info, "_userId", ref _userId, getState);
            GetOrSet(info, "_isActive", ref _isActive, getState);
            GetOrSet(info, "_terminationDate", ref _terminationDate, getState);
        }

        #endregion
    }
}
