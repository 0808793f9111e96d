// Stand-in for the system web browser in which the user signs in at the outside identity provider
// (a sign-in service, not rebuilt): no browser is opened, and the sign-in is reported as not completed.
using System.Threading;
using System.Threading.Tasks;
using IdentityModel.OidcClient.Browser;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// The browser step of the identity sign-in; the provider would redirect back to the loopback
    /// listener's address, which is the sign-in's redirect address.
    /// </summary>
    public class SystemBrowser : IBrowser
    {
        private readonly LoopbackTcpListener _listener;

        public SystemBrowser(LoopbackTcpListener listener)
        {
            _listener = listener;
        }

        public string Url
        {
            get { return _listener.Url; }
        }

        public Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.FromResult(new BrowserResult
            {
                ResultType = BrowserResultType.UnknownError,
                Error = "The sign-in browser is not available."
            });
        }
    }
}
