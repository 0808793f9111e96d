/*
 * Serializable holder of a session identifier and an organization identifier, both Guid values.
 */
using System;

namespace DortaRex.GalsaNex.Objects.Utils.SSO
{
    [Serializable]
    public class ClientInfo
    {
        public Guid SessionId { get; set; }
        public Guid OrganizationId { get; set; }
    }
}
