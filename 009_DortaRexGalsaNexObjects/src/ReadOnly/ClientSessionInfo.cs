/*
 * Loads one client session record (user, facility, last update time and machine name) by session
 * Guid and keeps it as a read-only object. The static Get call hands the criteria to DataPortal,
 * which runs DataPortal_Fetch to fill the fields from a single SQL row. RegisterState then copies
 * the same five fields in and out of the mobile serialization info.
 */
using System;
using System.Data;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Properties;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class ClientSessionInfo : ReadOnlyBase<ClientSessionInfo>
    {
        private ClientSessionInfo()
        { }

        #region Factory Methods

        /// <summary>
        /// The criteria carries the session Guid as ObjectId and sets ForceRemote on the request;
        /// DataPortal_Fetch reads that Guid back as the SQL parameter.
        /// </summary>
        public static ClientSessionInfo Get(Guid sessionId)
        {
            return DataPortal.Fetch<ClientSessionInfo>(
                new IdentityCriteria(typeof(ClientSessionInfo), sessionId) { ForceRemote = true }
            );
        }

        #endregion Factory Methods

        #region Properties

        public Guid _sessionId;
        public Guid SessionId
        {
            get { return _sessionId; }
        }

        public Guid _userId;
        public Guid UserId
        {
            get { return _userId; }
        }

        public Guid _facilityId;
        public Guid FacilityId
        {
            get { return _facilityId; }
        }

        public DateTime _updateDateTime;
        public DateTime UpdateDateTime
        {
            get { return _updateDateTime; }
        }

        public string _pcName;
        public string PCName
        {
            get { return _pcName; }
        }

        #endregion 

        #region DataAccess

        protected override void DataPortal_Fetch(object criteria)
        {
            IdentityCriteria crit = (IdentityCriteria)criteria;

            string sql = Resources.SQLGetClientSessionInfo;
            // The query text comes from the Resources file, and its @SessionGUID parameter is
            // bound to the Guid passed to Get.
            DataRow row = Utils.Database.GetSQLData_SingleRow(DBConnectionGroup.Default, sql, "@SessionGUID", crit.ObjectId);
            // When no row matches, every field keeps its default: Guid.Empty for the ids,
            // DateTime.MinValue for the time and null for PCName.
            if (row != null)
            {
                _userId = (Guid)row["ContactGUID"];
                _sessionId = (Guid)row["SessionGUID"];
                _facilityId = (Guid)row["OrganizationId"];
                _updateDateTime = (DateTime)row["UpdateDateTime"];
                _pcName = (string)row["PCName"];
            }
        }

        /// <summary>
        /// Identity is the session Guid, so an unmatched fetch reports Guid.Empty.
        /// </summary>
        protected override object GetIdValue()
        {
            return SessionId;
        }

        #endregion


        #region Mobile Object

        /// <summary>
        /// Each key string matches its field name, and the base call runs first so inherited state
        /// is registered before these five fields.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_sessionId", ref _sessionId, getState);
            GetOrSet(info, "_userId", ref _userId, getState);
            GetOrSet(info, "_facilityId", ref _facilityId, getState);
            GetOrSet(info, "_updateDateTime", ref _updateDateTime, getState);
            GetOrSet(info, "_pcName", ref _pcName, getState);
        }

        #endregion

    }
}
