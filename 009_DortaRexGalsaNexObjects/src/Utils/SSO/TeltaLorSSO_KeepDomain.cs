/*
 * Builds the SSO URL by cutting a domain from the raw URL with GetDelimited("//", "/") and handing
 * it, with the URL and session, to TeltaLorSSO.GenerateUrl.
 */
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Core.Extensions;

namespace DortaRex.GalsaNex.Objects.Utils.SSO
{
    internal class TeltaLorSSO_KeepDomain : BaseSSOProvider
    {
        public override string GenerateUrl(string rawUrl, ClientSessionInfo session)
        {
            var domain = rawUrl.GetDelimited("//", "/");
            return TeltaLorSSO.GenerateUrl(rawUrl, session, domain);
        }
    }
}
