/*
 * Holds one row's pairing of a contact with its organization, each identified by both an integer
 * id and a Guid. The values are set once from a data reader and only exposed through getters.
 * RegisterState copies the same four fields into or out of a SerializationInfo, so the object can
 * be rebuilt after mobile serialization.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Business.Contacts
{
    [Serializable]
    public class ContactOrganizationInfo : MobileObject
    {
        #region Private Fields

        private int _contactId;
        private Guid _contactGuid;
        private int _organizationId;
        private Guid _organizationGuid;

        #endregion

        #region Constructors

        private ContactOrganizationInfo()
        {
        }

        /// <summary>
        /// The reader must already be positioned on a row, and these four column names must match
        /// the columns the query returns.
        /// </summary>
        public ContactOrganizationInfo(SafeDataReader dr)
        {
            _contactId = dr.GetInt32("ContactId");
            _contactGuid = dr.GetGuid("ContactGuid");
            _organizationId = dr.GetInt32("OrganizationId");
            _organizationGuid = dr.GetGuid("OrganizationGuid");
        }
        #endregion

        #region Public Properties

        public int ContactId
        {
            get { return _contactId; }
        }

        public Guid ContactGuid
        {
            get { return _contactGuid; }
        }

        public int OrganizationId
        {
            get { return _organizationId; }
        }

        public Guid OrganizationGuid
        {
            get { return _organizationGuid; }
        }
        #endregion

        #region Serialization

        /// <summary>Method to return the current state of the object.</summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // GetOrSet works in both directions depending on getState, so each key string must
            // match the one used when the state was written. The base call comes first so that
            // inherited state is handled as well.
            base.RegisterState(info, getState);
            GetOrSet(info, "_contactId", ref _contactId, getState);
            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
            GetOrSet(info, "_organizationId", ref _organizationId, getState);
            GetOrSet(info, "_organizationGuid", ref _organizationGuid, getState);
        }

        #endregion
    }
}
