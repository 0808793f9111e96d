using DortaRex.GalsaNex.Core;
using System.Net;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// Tests connectivity with one HTTP request. Any response that completes counts as online, and
    /// any exception, including a timeout, counts as offline. AreWeOffline and AreWeOnline both
    /// send a new request on every call.
    /// </summary>
    public static class OfflineChecker
    {
        static bool CheckForInternetConnection(int timeoutMs = 10000)
        {
            try
            {
                // Uses the configured data portal URL, or a public 204 endpoint when none is set.
                var url = AppConfig.DataPortalURL ?? "http://www.gstatic.com/generate_204";
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.KeepAlive = false;
                // With the default of 10000 ms, a call can block its caller for about ten seconds.
                request.Timeout = timeoutMs;
                // GetResponse throws WebException for error status codes such as 404, so those
                // count as offline.
                using (var response = (HttpWebResponse)request.GetResponse())
                    return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool AreWeOffline()
        {
            return !CheckForInternetConnection();
        }


        public static bool AreWeOnline()
        {
            return CheckForInternetConnection();
        }

    }
}
