/*
 * Wraps calls to a ZENVORIA SOAP service for one set of credentials. Each public call opens a
 * short-lived ZENVORIAProxy, points it at _serverUrl and gets a session ID from GetSessionId,
 * which logs out and back in whenever the facility changes or the login is more than five minutes
 * old. Patient, treatment and order reads go straight through, while drug and doctor lookups are
 * cached in dictionaries for the life of the instance, either item by item or by bulk search
 * depending on the fetchIndividually flag. LoadMessageFile can repoint every call at a static
 * local HTTP listener that answers from a loaded XML file. HOAScheduleList adapts a shared base
 * list to this provider's element names.
 */
namespace GalsaNex.Pharmacy.DataProvider.ZENVORIA
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using GalsaNex.Pharmacy.DataInterface.Data;
    using System.Net;
    using System.IO;
    using JalleZa;

    internal class ZENVORIAServer : IDisposable
    {
        /// <summary>
        /// Keyed by drug ID; a key with a null value means the lookup already ran and found
        /// nothing, so it is not asked for again.
        /// </summary>
        private Dictionary<string, drgDescType> _drugDictionary = new Dictionary<string, drgDescType>();  //Include null values
        /// <summary>
        /// Upper-case first letters whose bulk drug search has already run, so each letter is
        /// searched at most once per instance.
        /// </summary>
        private List<char> _drugSearchLetters = new List<char> { };
        /// <summary>
        /// Canned responses loaded by LoadMessageFile; only read by the local listener's handler.
        /// </summary>
        private XmlDocument _dummyMsgs;
        /// <summary>
        /// Together with _sessionLoginTime, decides in GetSessionId whether the cached session can
        /// be reused.
        /// </summary>
        private string _currentLoginFacilityId = null;
        string _currentLoginSessionId = null;
        DateTime _sessionLoginTime = DateTime.MinValue;
        String _username;
        String _pwd;
        int _timeoutSeconds;
        bool _fetchIndividually;

        private Dictionary<string, string> _doctorNames = null;

        /// <summary>
        /// Static, so every instance in the process shares one listener, and each instance that
        /// loads a message file adds its own handler to it.
        /// </summary>
        private static HttpServer _httpSrv;

        string _serverUrl;

        public ZENVORIAServer(string url, string username, string pwd, int timeoutSeconds, bool fetchIndividually)
        {
            _serverUrl = url;
            _username = username;
            _pwd = pwd;
            _timeoutSeconds = timeoutSeconds;
            _fetchIndividually = fetchIndividually;
        }
        /// <summary>
        /// The local listener is static and is created once on port 24567. Each call attaches a new
        /// handler and points this instance at the listener's host (InterfaceServiceHost, else localhost), so later requests are answered from the
        /// loaded file.
        /// </summary>
        public void LoadMessageFile(String fileName)
        {
            _dummyMsgs = new XmlDocument();
            _dummyMsgs.Load(fileName);
            if (_httpSrv == null)
            {
                _httpSrv = new HttpServer(24567);
                _httpSrv.HandleRawHTTP = true;
            }
            _httpSrv.HandleHttp += new HttpServer.RawHttpEventHandler(_httpSrv_HandleHttp);
            _serverUrl = "http://" + DortaRex.GalsaNex.Core.AppConfig.GetConfigValue("InterfaceServiceHost", "localhost") + ":24567/";
        }

        /// <summary>
        /// Forwards to a static field on the proxy class, so setting it changes the log file for
        /// every instance.
        /// </summary>
        public string ZENVORIALogFile { get { return ZENVORIAProxy._logFile; } set { ZENVORIAProxy._logFile = value; } }

        /// <summary>
        /// Answers a request to the local listener from _dummyMsgs and returns the inner XML of the
        /// chosen element, or the text "No Response" when nothing matches.
        /// </summary>
        private string _httpSrv_HandleHttp(HttpListenerRequest request)
        {
            // The SOAPAction header is preferred, and the content type is the fallback when that
            // header is absent.
            var actionHeader = request.Headers["SOAPAction"] ?? request.ContentType;
            XmlNode bodyNode = null;
            if (actionHeader != null)
            {
                // The action is cut after the last '#' and its final character is dropped, which
                // assumes a quoted value such as "...#zenvoria_login". Without a '#' the whole value is
                // kept, and an empty value makes the second Substring throw.
                actionHeader = actionHeader.Substring(actionHeader.LastIndexOf('#') + 1);
                actionHeader = actionHeader.Substring(0, actionHeader.Length - 1);

                // These three actions can have several canned answers, one per patient, so they
                // are chosen by patient rather than by first match.
                var patientFilterMethods = new string[] { "zenvoria_get_patient_profile", "zenvoria_get_patient_allergies", "zenvoria_get_patient_orders" };
                if (Array.IndexOf(patientFilterMethods, actionHeader) >= 0)
                {
                    var reader = new StreamReader(request.InputStream);
                    var reqMsg = new XmlDocument();
                    reqMsg.LoadXml(reader.ReadToEnd());
                    // Takes the first patId element anywhere in the request body; the matching
                    // canned node must carry the same value in its patientId attribute, and
                    // otherwise no body is returned.
                    var patId = reqMsg.SelectSingleNode("//patId").InnerText;
                    foreach (XmlNode node in _dummyMsgs.SelectNodes("//" + actionHeader))
                    {
                        var patAttr = node.Attributes != null ? node.Attributes["patientId"] : null;
                        if (patAttr != null && patAttr.Value == patId)
                        {
                            bodyNode = node;
                            break;
                        }
                    }
                }
                else
                {
                    try
                    {
                        // Only a valid XML name is put into the XPath expression; anything else
                        // throws and is turned into a "No Response" answer.
                        XmlConvert.VerifyNCName(actionHeader);
                        bodyNode = _dummyMsgs.SelectSingleNode("//" + actionHeader);
                    }
                    catch (XmlException)
                    {
                        bodyNode = null;
                    }
                }
            }
            if (bodyNode != null)
            {
                return bodyNode.InnerXml;
            }
            return "No Response";
        }
        public string ServerURL { get { return _serverUrl; } }

        /// <summary>
        /// Returns the cached session ID, or logs out and logs in again first. A tryCount above 1
        /// allows that many login attempts when the server reports error 7029, with a 10-second
        /// pause between them.
        /// </summary>
        public string GetSessionId(string facilityId, int tryCount = 1)
        {
            // Example: after a login at 10:00, a call at 10:05:01 sees 10:05 < 10:05:01 and logs
            // in again, while a call at 10:04 for the same facility reuses the session.
            if(facilityId != _currentLoginFacilityId || (_sessionLoginTime.AddMinutes(5) < DateTime.Now))
            {
                //Logout first, then login again
                //*** THIS IS DONE TO WORK AROUND A BUG IN ZENVORIA SERVER WHICH DOESN'T RECYCLE THE SESSION
                //*** AND JUST RAISES A SESSION CT EXCEPTION WHENEVER A NEW SESSION TAKES PLACE.
                Logout(false);
                if(tryCount <= 1)
                {
                    _currentLoginSessionId = Login(facilityId);
                }
                else
                {
                    for(int i = 1;i <= tryCount; i++)
                    {
                        try
                        {
                            _currentLoginSessionId = Login(facilityId);
                        }
                        catch(ZENVORIAMethodException ex)
                        {
                            // Only error 7029 is retried, and never on the last attempt. With
                            // tryCount 10 that is at most nine 10-second waits before the final
                            // error is rethrown.
                            if(ex.ErrorCode == 7029L && i < tryCount)
                            {
                                System.Threading.Thread.Sleep(10000);
                                continue;
                            }
                            throw;
                        }
                        break;
                    }
                }
                // These are set only after Login returns, so a failed login leaves the old
                // facility and time in place and the next call tries again.
                _sessionLoginTime = DateTime.Now;
                _currentLoginFacilityId = facilityId;
            }
            return _currentLoginSessionId;
        }

        private string Login(string FacilityId)
        {
            using (var proxy = new ZENVORIAProxy(_timeoutSeconds))
            {
                proxy.Url = _serverUrl;
                string retVal = null;

                proxy.zenvoria_login(_username, _pwd, FacilityId, "", out retVal);
                return retVal;
            }
        }

        private void Logout(bool throwExceptions)
        {
            try
            {
                // With no session there is nothing to end. The ID is cleared only after a
                // successful logout call.
                if (!string.IsNullOrEmpty(_currentLoginSessionId))
                {
                    using (var proxy = new ZENVORIAProxy(_timeoutSeconds))
                    {
                        proxy.Url = _serverUrl;
                        proxy.zenvoria_logout(_currentLoginSessionId);
                        _currentLoginSessionId = null;
                    }
                }
            }
            catch (System.Exception)
            {
                // When false, any error from the logout call is swallowed and the old session ID
                // stays set.
                if (throwExceptions)
                {
                    throw;
                }
            }
        }

        public patDescType[] GetPatientList(string FacilityId)
        {
            using (var proxy = new ZENVORIAProxy(_timeoutSeconds))
            {
                proxy.Url = _serverUrl;
                var patientDescArray = (patDescArrayType)null;
                var trRefArray = (ulong)0;
                // The "*" search asks for every patient. GetSessionId is called again for each
                // patient below, so a long list that passes the five-minute mark logs out and back
                // in partway through.
                proxy.zenvoria_patient_search(GetSessionId(FacilityId), "*", 0, out trRefArray, out patientDescArray);
                var allPatients = patientDescArray.patDesc;
                foreach (var pt in allPatients)
                {
                    var allergies = (patAllergyDescArrayType)null;
                    var trRef2Array = (ulong)0;
                    proxy.zenvoria_get_patient_allergies(GetSessionId(FacilityId), pt.patId, 0, out trRef2Array, out allergies);
                    var strAllergies = new List<string> { };
                    foreach (var allergy in allergies.patAllergyDesc)
                    {
                        strAllergies.Add(allergy.patAllergy);
                    }
                    // Allergy names are joined with commas, for example "A" and "B" give "A,B",
                    // and an empty allergy array gives an empty string.
                    pt.Allergies = string.Join(",", strAllergies.ToArray());
                }
                // Returns the same array whose elements had Allergies filled in by the loop.
                return patientDescArray.patDesc;
            }
        }

        internal rxDescType[] GetTreatments(string FacilityId, string patientId)
        {
            using (var proxy = new ZENVORIAProxy(_timeoutSeconds))
            {
                proxy.Url = _serverUrl;
                rxDescArrayType rxDescArray = null;
                UInt64 refArray = 0;
                proxy.zenvoria_get_patient_profile(GetSessionId(FacilityId), patientId, 0, out refArray, out rxDescArray);
                return rxDescArray.rxDesc;
            }
        }

        internal drgDescType GetDrugInfo(string drugId, string drugName, string facilityId)
        {
            // A cached entry, even a null one, skips every server call.
            if (!_drugDictionary.ContainsKey(drugId))
            {
                if (_fetchIndividually)
                {
                    using (var proxy = new ZENVORIAProxy(_timeoutSeconds))
                    {
                        proxy.Url = _serverUrl;
                        drgDescType retVal = null;
                        try
                        {
                            // The finally block stores the ID even when this call throws: the
                            // exception still reaches the caller, but later lookups of that ID
                            // return null from the cache without asking the server.
                            proxy.zenvoria_get_drug(GetSessionId(facilityId), drugId, 0, out retVal);
                        }
                        finally
                        {
                            //Add a retVal whether or not it was found, because if fetching individually
                            //the results don't become cached in this object.
                            _drugDictionary.Add(drugId, retVal);
                        }
                    }
                }
                else
                {
                    // The bulk search is keyed by the first letter of the upper-cased, trimmed
                    // name; for example, " aspirin" gives 'A'. A null or empty name gives the
                    // default char, so no search runs and only an existing cache entry can be
                    // returned.
                    var drugFChar = !string.IsNullOrEmpty(drugName) ? drugName.Trim().ToUpper()[0] : default(char);
                    if (drugFChar != default(char))
                    {
                        if (_drugSearchLetters == null || !_drugSearchLetters.Contains(drugFChar))
                        {
                            // The letter is recorded before the search, so a failed search is not
                            // repeated for that letter.
                            _drugSearchLetters.Add(drugFChar);
                            using (var proxy = new ZENVORIAProxy(_timeoutSeconds))
                            {
                                proxy.Url = _serverUrl;
                                drgDescArrayType drgArray = null;
                                UInt64 refArray = 0;  //Not a real ref - apparently
                                proxy.zenvoria_drug_search(GetSessionId(facilityId), drugFChar.ToString(), 0, out refArray, out drgArray);
                                foreach (var drg in drgArray.drgDesc)
                                {
                                    // Entries with an empty ID are skipped, and the first entry
                                    // wins when an ID repeats. The requested drug may still be
                                    // missing from the results, and the method then returns null.
                                    if (!_drugDictionary.ContainsKey(drg.drgId) && !string.IsNullOrEmpty(drg.drgId))
                                    {
                                        _drugDictionary.Add(drg.drgId, drg);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return _drugDictionary.ContainsKey(drugId) ? _drugDictionary[drugId]: null;
        }

        /// <summary>
        /// Returns a name in "last, first" form; for example, last name X and first name Y give "X,
        /// Y". It returns null when the ID is unknown.
        /// </summary>
        internal string GetPhysicianName(string dtrId, string facilityId)
        {
            if (_fetchIndividually)
            {
                if (_doctorNames == null) _doctorNames = new Dictionary<string, string>();
                if (!_doctorNames.ContainsKey(dtrId))
                {
                    using (var proxy = new ZENVORIAProxy(_timeoutSeconds))
                    {
                        proxy.Url = _serverUrl;
                        dtrDescType retVal = null;
                        string val = null;
                        try
                        {
                            proxy.zenvoria_get_doctor(GetSessionId(facilityId), dtrId, 0, out retVal);
                            // A doctor with no last name is cached as null, the same as one that
                            // was not found.
                            if (retVal != null && !string.IsNullOrEmpty(retVal.dtrLName))
                            {
                                val = retVal.dtrLName + ", " + retVal.dtrFName;
                            }
                        }
                        finally
                        {
                            _doctorNames.Add(dtrId, val);
                        }
                    }
                }
            }
            else if (_doctorNames == null)
            {
                // The dictionary is created before the search, so if the search fails, later calls
                // in bulk mode return null instead of searching again.
                _doctorNames = new Dictionary<string, string>();
                using (var proxy = new ZENVORIAProxy(_timeoutSeconds))
                {
                    //This command tends to fail when the timeout is less than about 200 seconds.
                    //So extend it to 240 seconds.
                    proxy.Timeout = 240000;

                    proxy.Url = _serverUrl;
                    dtrDescArrayType descArray = null;
                    UInt64 refArray = 0;
                    proxy.zenvoria_doctor_search(GetSessionId(facilityId), "*", 0, out refArray, out descArray);
                    foreach (var dtr in descArray.dtrDesc)
                    {
                        if (!_doctorNames.ContainsKey(dtr.dtrId))
                        {
                            _doctorNames.Add(dtr.dtrId, dtr.dtrLName + ", " + dtr.dtrFName);
                        }
                    }
                }
            }
            return _doctorNames.ContainsKey(dtrId) ? _doctorNames[dtrId] : null;
        }

        internal trDescType[] GetOrders(string FacilityId, string patientId, out moDescType[] descArray)
        {
            using (var proxy = new ZENVORIAProxy(_timeoutSeconds))
            {
                proxy.Url = _serverUrl;
                trDescArrayType trOrderDescArray = null;
                UInt64 trOrderRefArray = 0;
                moDescArrayType moDescArray = null;
                UInt64 moRefArray = 0;
                // One server call returns two arrays: the mo entries go out through descArray and
                // the tr entries are the return value.
                proxy.zenvoria_get_patient_orders(GetSessionId(FacilityId), patientId, 0, out trOrderRefArray, out trOrderDescArray, out moRefArray, out moDescArray);
                descArray = moDescArray.moDesc;

                return trOrderDescArray.trDesc;
            }
        }

        public void Dispose()
        {
            // Errors are ignored here so disposal always reaches the handler removal. The static
            // listener itself stays alive for other instances.
            Logout(false);
            if(_httpSrv != null)
            {
                // A new delegate for the same method and target compares equal to the one added in
                // LoadMessageFile, so this removes that handler.
                _httpSrv.HandleHttp -= new HttpServer.RawHttpEventHandler(_httpSrv_HandleHttp);
            }
        }

        internal void Reorder(string facilityId, string patientId, string rxNo, string userInitials)
        {
            using (var proxy = new ZENVORIAProxy(_timeoutSeconds))
            {
                proxy.Url = _serverUrl;

                rxDescType rx = null;
                // The prescription is matched by ID without regard to case. Its doctor, store and
                // quantity are sent with the refill.
                foreach(var r in GetTreatments(facilityId, patientId))
                {
                    if(r.rxId.Equals(rxNo, StringComparison.InvariantCultureIgnoreCase))
                    {
                        rx = r;
                        break;
                    }
                }

                if (rx == null)
                {
                    throw new Exception("RX number '" + rxNo + "' not found for patient id '" + patientId + "'.");
                }

                string retVal = null;
                // GetTreatments has just refreshed the session for this facility, so the ten login
                // attempts only come into play if a new login is needed between the two calls.
                var sessId = GetSessionId(facilityId, 10);
                proxy.zenvoria_rx_refill(sessId, patientId, rx.rxDtrId, rx.storeId, rx.rxId, userInitials, rx.rxQuantity, out retVal);
                // The refill is treated as failed unless the server returns an order ID.
                if (string.IsNullOrEmpty(retVal))
                {
                    throw new Exception("method 'zenvoria_rx_refill' succeeded, but no order id was returned.");
                }
            }
        }
    }

    /// <summary>
    /// Passes "HOASchedule" to the base list constructor and builds each entry from its node with
    /// "Code".
    /// </summary>
    internal class HOAScheduleList : GalsaNex.Pharmacy.DataInterface.Data.HOAScheduleList
    {
        internal HOAScheduleList(XmlNode node)
            : base(node, "HOASchedule")
        {
        }
        protected override GalsaNex.Pharmacy.DataInterface.Data.HOASchedule OnCreateObject(XmlNode node)
        {
            return new GalsaNex.Pharmacy.DataInterface.Data.HOASchedule(node, "Code");
        }
    }

}
