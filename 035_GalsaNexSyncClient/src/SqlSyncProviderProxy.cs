/*
 * Wraps a WCF channel to the sync service and forwards each call to the ISyncService proxy. The
 * constructor registers a certificate callback on the process-wide ServicePointManager, which
 * records the server certificate text for ConnectionTest. It then builds the channel, unless local
 * test server mode is on, in which case Proxy stays null. Dispose removes the callback and closes
 * the channel, while the finalizer only removes the callback.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using GalsaNex.Sync.Core;

namespace GalsaNex.Sync.Client {
    public class SqlSyncProviderProxy : IDisposable {
        protected ISyncService Proxy;
        protected bool Disposed;
        /// <summary>
        /// Set from localDebugMode and not read anywhere in this class.
        /// </summary>
        public bool IsDiagnosticsOn;
        private readonly bool _localTestServerMode;
        /// <summary>
        /// Holds the text of the last certificate validated through this handler, plus any error
        /// messages appended by a failed ConnectionTest.
        /// </summary>
        private string _certificateDetails = string.Empty;

        public SqlSyncProviderProxy(string sqlWebSyncServiceUri, string username = "", string password = "", bool localDebugMode = false, bool localTestServiceMode = false) {
            IsDiagnosticsOn = localDebugMode;
            _localTestServerMode = localTestServiceMode;
            // The handler is added to a process-wide static event and removed again in Dispose.
            ServicePointManager.ServerCertificateValidationCallback += CustomXertificateValidation;
            CreateProxy(sqlWebSyncServiceUri, username, password);
        }

        protected void CreateProxy(string sqlWebSyncServiceUri, string username, string password) {
            if (!_localTestServerMode) {
                // The large array quota and message size let big binary payloads pass in a single
                // message.
                var wsHttpBinding = new WSHttpBinding {
                    ReaderQuotas = {
                        MaxArrayLength = 690000000
                    },
                    MaxReceivedMessageSize = 690000000,
                    Name = "WSHttpBinding_ISyncService"
                };

                wsHttpBinding.ReaderQuotas.MaxStringContentLength = 690000000;
                // Opening the channel and sending each get ten minutes.
                wsHttpBinding.OpenTimeout = new TimeSpan(0, 10, 0);
                wsHttpBinding.SendTimeout = new TimeSpan(0, 10, 0); //Allow the client to take up to 10 minutes to read the response

                // Only URIs that start with https, ignoring case, get transport security with
                // Windows message credentials. Other URIs keep the binding's default security.
                if (sqlWebSyncServiceUri.ToLower().StartsWith("https:")) {
                    //Handle SSL
                    wsHttpBinding.Security.Mode = SecurityMode.TransportWithMessageCredential;
                    wsHttpBinding.Security.Message.ClientCredentialType = MessageCredentialType.Windows;
                    wsHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                }

                var factory = new ChannelFactory<ISyncService>(wsHttpBinding, new EndpointAddress(sqlWebSyncServiceUri));

                // The same user name and password go into both the UserName and the Windows
                // credentials. An empty user name leaves the factory defaults in place.
                if (!string.IsNullOrEmpty(username) && factory.Credentials != null) {
                    factory.Credentials.UserName.UserName = username;
                    factory.Credentials.UserName.Password = password;
                    factory.Credentials.Windows.ClientCredential.UserName = username;
                    factory.Credentials.Windows.ClientCredential.Password = password;
                }

                Proxy = factory.CreateChannel();
            }
        }

        private bool CustomXertificateValidation(object sender,
        X509Certificate cert,
        X509Chain chain,
        SslPolicyErrors error) {
            // Records the certificate on every validation and accepts the connection only when no
            // SSL policy errors were reported.
            var cert2 = (X509Certificate2)cert;
            _certificateDetails = cert2.ToString();
            return error == SslPolicyErrors.None;
        }

        /// <summary>
        /// Knowledge is passed by ref so that the value returned by the service reaches the caller.
        /// </summary>
        public byte[] BinarySyncRequest(ref Knowledge knowledge) {
            return Proxy.BinarySyncRequest(ref knowledge);
        }

        /// <summary>
        /// Does not throw for failures inside the call. It returns the certificate text with the
        /// exception message appended, plus the inner message when present, and those messages stay
        /// in _certificateDetails for later calls.
        /// </summary>
        public string ConnectionTest() {
            try {
                var result = Proxy.ConnectionTest();
                return result + "\r\n" + _certificateDetails;
            } catch (Exception err) {
                _certificateDetails += "\r\n" + err.Message;
                if (err.InnerException != null && !string.IsNullOrEmpty(err.InnerException.Message)) _certificateDetails += "\r\n\n" + err.InnerException.Message;
                return _certificateDetails;
            }
        }

        public StatusCheckResult GetStatus() {
            return Proxy.GetStatus();
        }

        public void LogStatistics(ref SyncStatistics statistics) {
            Proxy.LogStatistics(ref statistics);
        }

        public string GetSettings() {
            return Proxy.GetSettings();
        }

        public string GetSetting(string key) {
            return Proxy.GetSetting(key);
        }

        public void SetSetting(string key, string value) {
            Proxy.SetSetting(key, value);
        }

        public byte[] DownloadFile(string filename) {
            return Proxy.DownloadFile(filename);
        }

        public string[] GetSnapShotFileNames() {
            return Proxy.GetSnapShotFileNames();
        }

        #region Dispose

        /// <summary>
        /// The finalizer removes the static callback but does not close the channel.
        /// </summary>
        ~SqlSyncProviderProxy() {
            Dispose(false);
        }

        public virtual void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            // Check to see if Dispose has already been called.
            if (!Disposed) {
                // The callback is removed on both paths because the static event holds a reference
                // to this instance.
                ServicePointManager.ServerCertificateValidationCallback -= CustomXertificateValidation;
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing) {
                    if (Proxy != null) {
                        CloseProxy();
                    }
                }

                // Note disposing has been done.
                Disposed = true;
            }
        }

        #endregion Dispose

        /// <summary>
        /// A timeout or communication error during Close falls back to Abort. Other exceptions
        /// propagate and leave Proxy set; after a successful close, Proxy is null and repeated
        /// calls do nothing.
        /// </summary>
        public virtual void CloseProxy() {
            if (Proxy != null) {
                var obj = Proxy as ICommunicationObject;
                if (obj != null)
                    // Attempt to close the proxy cleanly.
                    try {
                        obj.Close();
                    } catch (TimeoutException) {
                        obj.Abort();
                    } catch (CommunicationException) {
                        obj.Abort();
                    }
                Proxy = null;
            }
        }
    }
}
