/*
 * Abstract base for SSO providers, each turning a raw URL and client session into a generated URL.
 */
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Objects.Utils.SSO
{
    internal abstract class BaseSSOProvider
    {
        public abstract string GenerateUrl(string rawUrl, ClientSessionInfo session);
    }
}
