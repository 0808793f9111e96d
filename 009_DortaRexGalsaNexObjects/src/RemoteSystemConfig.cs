/*
 * Polls a SYSTEM_CONFIG.XML file that sits beside the data portal URL. Its settings (a system
 * message, an emergency MAR location and an offline sync pause flag) are exposed as properties
 * read straight from the parsed XML. BeginListening starts a five-minute timer plus one immediate
 * fetch; each fetch runs on its own thread and completes asynchronously in OnWebRequestComplete.
 * Under _syncLock, the first successful download creates the shared CurrentConfig instance and
 * later downloads update it in place, raising ConfigUpdated only when the text changed. Failed
 * fetches are traced and leave the previous config in place.
 */
using System;
using System.Net;
using System.IO;
using System.Xml;
using System.Timers;
using System.Threading;
using System.Diagnostics;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects
{
    public class RemoteSystemConfig
    {
        public static event EventHandler ConfigUpdated;

        private static System.Timers.Timer _refreshTimer;
        /// <summary>
        /// Null until the first download parses, so readers of CurrentConfig must expect null.
        /// </summary>
        private static RemoteSystemConfig _currentConfig;
        private static readonly object _syncLock = new object();

        private XmlDocument _configDoc;
        private string _rawXML;

        /// <summary>
        /// LoadXml throws on malformed XML, so a bad first download never becomes CurrentConfig.
        /// </summary>
        private RemoteSystemConfig(string data)
        {
            _rawXML = data;
            _configDoc = new System.Xml.XmlDocument();
            _configDoc.LoadXml(data);
        }

        public static RemoteSystemConfig CurrentConfig
        {
            get { return _currentConfig; }
        }

        /// <summary>
        /// Handlers run on the thread that completes the web request, while _syncLock is held.
        /// </summary>
        private void RaiseUpdateedEvent()
        {
            if (ConfigUpdated != null)
            {
                ConfigUpdated(this, new EventArgs());
            }
        }

        public string SystemMessage
        {
            get
            {
                if (!SystemMessageEnabled)
                    return null;

                // The XPath '//SystemMessage' matches the element anywhere in the document, not
                // only directly under the root.
                return XMLUtil.GetNodeValue(_configDoc.DocumentElement, "//SystemMessage", null);
            }
        }

        public bool SystemMessageIsWarning
        {
            get
            {
                var node = XMLUtil.GetChildNode(_configDoc.DocumentElement, "//SystemMessage", false);
                // Severity is compared ignoring case; a missing attribute means Informational, so
                // only a Severity of WARNING gives true.
                return node != null && (XMLUtil.GetAttribute(node, "Severity", "Informational").ToUpper() == "WARNING");
            }
        }

        public string EmergencyMARLocation
        {
            get
            {
                return XMLUtil.GetNodeValue(_configDoc.DocumentElement, "//EmergencyMARLocation", null);
            }
        }

        public bool OfflineSyncPaused
        {
            get
            {
                var node = XMLUtil.GetChildNode(_configDoc.DocumentElement, "//OfflineSync", false);
                return node != null && (XMLUtil.GetAttribute(node, "Paused", "N").ToUpper() == "Y");
            }
        }

        public string MessageURL
        {
            get
            {
                var node = XMLUtil.GetChildNode(_configDoc.DocumentElement, "//SystemMessage", false);
                if (node != null)
                    return XMLUtil.GetAttribute(node, "URL", null);
                else
                    return null;
            }
        }

        public bool SystemMessageEnabled
        {
            get
            {
                var node = XMLUtil.GetChildNode(_configDoc.DocumentElement, "//SystemMessage", false);
                if (node != null)
                {
                    // TryParse overwrites this initial value: an unparsable Expires leaves
                    // DateTime.MinValue, which turns the message off, while a missing Expires
                    // falls back to 2999-01-01.
                    var expires = DateTime.Now.AddYears(1);
                    DateTime.TryParse(XMLUtil.GetAttribute(node, "Expires", "2999-01-01"), out expires);
                    return expires > DateTime.Now && (XMLUtil.GetAttribute(node, "Enabled", "Y").ToUpper() == "Y");
                }
                // With no SystemMessage element the message counts as enabled.
                return true;
            }
        }

        public DateTime? PostedDateTime
        {
            get
            {
                var node = XMLUtil.GetChildNode(_configDoc.DocumentElement, "//SystemMessage", false);
                if (node != null)
                {
                    DateTime dt;
                    if (DateTime.TryParse(XMLUtil.GetAttribute(node, "PostedTime", ""), out dt))
                    {
                        return dt;
                    }
                }
                return null;
            }
        }

        
        
        public static void BeginListening()
        {
            _refreshTimer = new System.Timers.Timer(300000); // every 5 minutes
            _refreshTimer.Elapsed += _refreshTimer_Elapsed;
            _refreshTimer.Enabled = true;

            RefreshConfigAsync();
        }

        private static void _refreshTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            RefreshConfigAsync();
        }

        private static void RefreshConfigAsync()
        {
            Thread t = new Thread(BeginRefreshConfig);
            t.Start();
        }

        private static void BeginRefreshConfig()
        {
            try
            {
                if (!string.IsNullOrEmpty(AppConfig.DataPortalURL))
                {
                    var portalUrl = AppConfig.DataPortalURL;
                    // Drops the last path segment, so 'x/y/portal.svc' becomes 'x/y'; a URL
                    // without '/' makes Substring throw, and the catch traces it.
                    portalUrl = portalUrl.Substring(0, portalUrl.LastIndexOf('/'));
                    var request = WebRequest.Create(portalUrl + "/SYSTEM_CONFIG.XML");
                    request.Timeout = 20*1000; //20 secs
                    // OnWebRequestComplete receives the request back through AsyncState.
                    request.BeginGetResponse(OnWebRequestComplete, request);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        private static void OnWebRequestComplete(IAsyncResult result)
        {
            try
            {
                WebRequest request = (WebRequest)result.AsyncState;
                string configXml;
                using (WebResponse response = request.EndGetResponse(result))
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    configXml = reader.ReadToEnd();
                }
                // The lock keeps two overlapping refreshes from both creating the first instance.
                lock (_syncLock)
                {
                    if (_currentConfig == null)
                    {
                        _currentConfig = new RemoteSystemConfig(configXml);
                        _currentConfig.RaiseUpdateedEvent();
                    }
                    else
                    {
                        _currentConfig.LoadConfig(configXml);
                    }
                }
            }
            catch(Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        private void LoadConfig(string data)
        {
            // Identical text skips reparsing and raises no event.
            if (data == _rawXML) return; //no need to update

            // Parses into a new document before swapping, so malformed XML throws here and leaves
            // the old document and raw text in use.
            var doc = new System.Xml.XmlDocument();
            doc.LoadXml(data);
            _configDoc = doc;
            _rawXML = data;

            RaiseUpdateedEvent();
        }
    }
}
