using System;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Core
{
    /// <summary>
    /// List criteria for the rows of one organization, named by its id or its GUID, so that the
    /// fetch can check the user's access to that organization before it reads.
    /// </summary>
    [Serializable]
    public class SecureListCriteria : ListCriteria
    {
        private int _organizationId;
        private Guid _organizationGuid;

        private SecureListCriteria() { }

        public SecureListCriteria(Type listType, int organizationId) : base(listType)
        {
            _organizationId = organizationId;
        }

        public SecureListCriteria(Type listType, Guid organizationGuid) : base(listType)
        {
            _organizationGuid = organizationGuid;
        }

        public int OrganizationId
        {
            get { return _organizationId; }
        }

        public Guid OrganizationGuid
        {
            get { return _organizationGuid; }
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_organizationId", ref _organizationId, getState);
            GetOrSet(info, "_organizationGuid", ref _organizationGuid, getState);
        }
    }
}
