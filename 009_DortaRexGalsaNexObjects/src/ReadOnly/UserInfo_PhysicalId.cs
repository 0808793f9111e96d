/*
 * Looks up the PhysicalId string stored in the Users table for one user, keyed by the user's
 * contact Guid. Get wraps the Guid in an IdentityCriteria, DataPortal_Fetch reads a single row,
 * and RegisterState carries both values across serialization.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Objects.Utils;
using System;
using System.Data;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class UserInfo_PhysicalId : ReadOnlyBase<UserInfo_PhysicalId>
    {
        private UserInfo_PhysicalId()
        { /* Require use of factory methods */ }

        #region Factory Methods

        public static UserInfo_PhysicalId Get(Guid userId)
        {
            // The Guid becomes ObjectId and is bound to @UserId against Users.ContactGuid.
            return DataPortal.Fetch<UserInfo_PhysicalId>(new IdentityCriteria(typeof(UserInfo_PhysicalId), userId));
        }
        #endregion
        #region Business Methods

        private string _physicalId;
        public string PhysicalId
        {
            get { return _physicalId; }
            private set { _physicalId = value; }
        }

        private Guid _userId;
        public Guid UserId
        {
            get
            {
                return _userId;
            }
            private set
            {
                _userId = value;
            }
        }


        #endregion

        #region DataAccess
        protected override void DataPortal_Fetch(object criteria)
        {
            IdentityCriteria crit = (IdentityCriteria)criteria;

            string sqlGetUser = @"SELECT u.ContactGuid, u.PhysicalId FROM Users u WITH (NOLOCK) WHERE u.ContactGuid = @UserId";

            DataRow row = Utils.Database.GetSQLData_SingleRow(DBConnectionGroup.Default, sqlGetUser,
                                                              "@UserId", crit.ObjectId
                                                             );
            // With no matching row, PhysicalId stays null and UserId stays Guid.Empty.
            if (row != null)
            {
                // The "as string" conversion turns a database null into a null PhysicalId instead
                // of throwing, whereas the Guid below uses a direct cast.
                PhysicalId = row["PhysicalID"] as string;
                UserId = (Guid)row["ContactGUID"];
            }            
        }

        /// <summary>
        /// Identity is the contact Guid read back from the row, not the criteria value.
        /// </summary>
        protected override object GetIdValue()
        {
            return _userId;
        }

        #endregion

        #region Mobile Object

        /// <summary>
        /// Both private fields are registered under their own names.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_physicalId", ref _physicalId, getState);
            GetOrSet(info, "_userId", ref _userId, getState);
        }

        #endregion
    }
}
