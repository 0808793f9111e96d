namespace GalsaNex.Pharmacy.DataProvider.ZENVORIA {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Net;
    using System.Text;
    using System.Xml;
    using System.Text.RegularExpressions;
    using System.Collections.Generic;
    using System.IO;
    using System.Security;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="NHWEB_Binding", Namespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
    public class ZENVORIAProxy : System.Web.Services.Protocols.SoapHttpClientProtocol {
        internal static string _logFile;

        private bool useDefaultCredentialsSetExplicitly;

        private int _timeoutSeconds;

        public ZENVORIAProxy(int timeoutSeconds) {
            _timeoutSeconds = timeoutSeconds;
            if (_timeoutSeconds < 30) _timeoutSeconds = 120;

            this.Url = global::GalsaNex.Pharmacy.DataProvider.ZENVORIA.Properties.Settings.Default.GalsaNex_Pharmacy_DataProvider_ZENVORIA_NHWeb_NHWEB_Service;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_nhweb_api_version", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_nhweb_api_version(out string version) {
			string xml =
@"<soapenv:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:soapenv=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:zenvoria=""http://ftp.hbsrx.com/SOAP/HBSWS"">
<soapenv:Header/>
<soapenv:Body>
<zenvoria:zenvoria_nhweb_api_version soapenv:encodingStyle=""http://schemas.xmlsoap.org/soap/encoding/""/>
</soapenv:Body>
</soapenv:Envelope>";
			XmlNamespaceManager nsMgr = null;
			SendReceive("zenvoria_nhweb_api_version", xml, out nsMgr);

			object[] results = this.Invoke("zenvoria_nhweb_api_version", new object[0]);
			version = ((string)(results[1]));
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_login", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_login(string username, string password, string nhcode, string stationId, out string sessionId) {
            XmlNamespaceManager nsMgr = null;
		    XmlNode replyNode = SendReceive("zenvoria_login", Properties.Resources.zenvoria_login, out nsMgr, username, password, nhcode, stationId);
			sessionId = replyNode.SelectSingleNode("zenvoria:sessionId",nsMgr).InnerText;
			return long.Parse(replyNode.SelectSingleNode("zenvoria:status",nsMgr).InnerText);
		}

		public XmlNode SendReceive(string msgName, string msg, out XmlNamespaceManager nsMgr, params object[] parameters) {

            string xml = string.Format(msg, EscapeXmlParameters(parameters));
            
            string patientId = null;
            if (!string.IsNullOrEmpty(_logFile)) {
                if (parameters.Length > 1 && Regex.IsMatch(parameters[1].ToString(), @"^[0-9]+"))
                    patientId = parameters[1].ToString();
                string logXml = xml;
                if (msgName == "zenvoria_login" && parameters.Length > 1) {
                    object[] maskedParameters = (object[])parameters.Clone();
                    maskedParameters[1] = "********";
                    logXml = string.Format(msg, EscapeXmlParameters(maskedParameters));
                }
		        LogMessage(msgName, logXml, patientId, true);
            }
		    
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
			request.Headers.Add("SOAPAction", string.Format("\"http://ftp.hbsrx.com/SOAP/HBSWS#{0}\"",msgName));
            request.UserAgent = "GalsaNex Interface";
			request.ContentType = "text/xml;charset=UTF-8";
            request.Timeout = Math.Max(Math.Max(_timeoutSeconds, 30) * 1000, Timeout);
			request.Method = "Post";
            request.AutomaticDecompression = DecompressionMethods.None;
		    request.AllowAutoRedirect = false;

            byte[] requestBytes = Encoding.UTF8.GetBytes(xml.Replace("\r\n", "\r"));
            Stream rs = request.GetRequestStream();
            rs.Write(requestBytes, 0, requestBytes.Length);
            rs.Close();

            WebResponse response = null;
		    try {
		        response = request.GetResponse();
		    } catch (WebException ex) {
                response = ex.Response;
                if (ex.Status != WebExceptionStatus.ProtocolError || !ex.Message.Contains("500") || msgName == "zenvoria_error_string") throw;
		    }

		    // A chunked reply gives no length (-1): it is read whole to its end here.
		    MemoryStream chunked = new MemoryStream();
		    if (response.ContentLength < 0) response.GetResponseStream().CopyTo(chunked);
		    byte[] responseBytes = response.ContentLength < 0 ? chunked.ToArray() : new byte[response.ContentLength];
            Stream responseStream = response.GetResponseStream();
		    int totalRead = 0, readNow = 0;
		    while ((readNow = responseStream.Read(responseBytes, totalRead, responseBytes.Length - totalRead)) > 0) {
		        totalRead += readNow;
                System.Threading.Thread.Sleep(5);
		    }
		    // Closed so its connection goes back to the pool; Mono holds it until then, and the third request waited.
		    response.Close();
		    string responseXml = Encoding.UTF8.GetString(responseBytes);
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(responseXml);

			nsMgr = new System.Xml.XmlNamespaceManager(doc.NameTable);
            nsMgr.AddNamespace("hbsws", "http://ftp.hbsrx.com/SOAP/HBSWS");
            nsMgr.AddNamespace("zenvoria", "http://ftp.hbsrx.com/SOAP/HBSWS/schema");
            nsMgr.AddNamespace("SOAP-ENV", "http://schemas.xmlsoap.org/soap/envelope/");

            if (!string.IsNullOrEmpty(_logFile))
                LogMessage(msgName, doc.DocumentElement.OuterXml, patientId, false);

            XmlNode fault = doc.SelectSingleNode("//SOAP-ENV:Fault", nsMgr);
            if (fault != null) {
                XmlNode code = fault.SelectSingleNode("//hbsws:ApplicationError/code", nsMgr);
                if (code != null) {
                    int result = int.Parse(code.InnerText);
                    string zenvoriaError = null;
                    string message = null;
                    try {
                        XmlNode messages = fault.SelectSingleNode("//hbsws:ApplicationError/messages", nsMgr);
                        if (messages != null)
                            message = messages.InnerText;
                        zenvoria_error_string((string)parameters[0], result, out zenvoriaError);
                    } catch {}
                    throw new ZENVORIAMethodException(msgName, result, zenvoriaError, message);
                }
                throw new Exception("SOAP message '" + msgName + "' Failed with Error: " + fault.SelectSingleNode("faultstring").InnerText + ".");
            }

		    XmlNode retNode = doc.SelectSingleNode("//hbsws:" + msgName + "Response", nsMgr);
            if (retNode == null)
                throw new Exception("No reply node found in response.");
            return retNode;
		}

        private static object[] EscapeXmlParameters(object[] parameters) {
            object[] escaped = (object[])parameters.Clone();
            for (int i = 0; i < escaped.Length; i++) {
                string s = escaped[i] as string;
                if (s != null)
                    escaped[i] = SecurityElement.Escape(s);
            }
            return escaped;
        }

        private void LogMessage(string msgName, string rawMsg, string patientId, bool isSentMsg) {
            try {
                bool dataMsg = msgName == "zenvoria_get_patient_profile" || msgName == "zenvoria_get_patient_allergies" || msgName == "zenvoria_get_patient_orders";
                using (StreamWriter sw = new StreamWriter(_logFile, true)) {
                    sw.WriteLine("<" + msgName + (isSentMsg ? "_SENT" : "") + (dataMsg && patientId != null ? " patientId=\"" + patientId + "\">" : ">"));
                    sw.WriteLine(rawMsg);
                    sw.WriteLine("</" + msgName + (isSentMsg ? "_SENT" : "") + ">");
                    sw.Flush();
                    sw.Close();
                }
            } catch {}
        }

		protected override WebResponse GetWebResponse(WebRequest request) {
	        byte[] x = new byte[request.ContentLength];

			return base.GetWebResponse(request);
		}

		protected override WebRequest GetWebRequest(Uri uri) {
			return base.GetWebRequest(uri);
		}

		protected override XmlReader GetReaderForMessage(SoapClientMessage message, int bufferSize) {
			XmlReader reader = base.GetReaderForMessage(message, bufferSize);

            return reader;
		}

		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_logout", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_logout(string sessionId) {
			XmlNamespaceManager nsMgr = null;
            XmlNode replyNode = SendReceive("zenvoria_logout", Properties.Resources.zenvoria_logout, out nsMgr, sessionId);
			return long.Parse(replyNode.SelectSingleNode("//zenvoria:status",nsMgr).InnerText);
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_user", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_get_user(string sessionId, string username, out userDescType userDesc) {
			object[] results = this.Invoke("zenvoria_get_user", new object[] {
						sessionId,
						username});
			userDesc = ((userDescType)(results[1]));
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_nh_options", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_get_nh_options(string sessionId, out nhOptDescType nhOptDesc) {
			object[] results = this.Invoke("zenvoria_get_nh_options", new object[] {
						sessionId});
			nhOptDesc = ((nhOptDescType)(results[1]));
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_patient_search", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_patient_search(string sessionId, string searchString, long options, out ulong count, out patDescArrayType patDescArray) {
            XmlNamespaceManager nsMgr = null;
            XmlNode replyNode = SendReceive("zenvoria_patient_search", Properties.Resources.zenvoria_patient_search, out nsMgr, sessionId, searchString, options);
            count = ulong.Parse(replyNode.SelectSingleNode("zenvoria:count", nsMgr).InnerText);
            patDescArray = new patDescArrayType();
            patDescArray.patDesc = LoadArrayFromXml<patDescType>(replyNode, "//zenvoria:patDesc", nsMgr, null);
		    return 0;
		}

        private T[] LoadArrayFromXml<T>(XmlNode replyNode, string xpath, XmlNamespaceManager nsMgr, CustomDeserializationDelegate<T> customDelegate) where T : new() {
            List<T> result = new List<T>();
            foreach (XmlNode node in replyNode.SelectNodes(xpath, nsMgr)) {
                Type deserializationType = typeof (T);
                string nodeName = typeof(T).Name;
                XmlSerializer ser = new XmlSerializer(deserializationType);
                StringReader reader = new StringReader(
                    node.OuterXml
                    .Replace("<" + node.Name, "<" + nodeName)
                    .Replace("</" + node.Name + ">", "</" + nodeName + ">")
                    .Replace("zenvoria:", "")
                    .Replace(@"xsi:type=""xsd:string""", "")
                    .Replace(@"xsi:type=""xsd:int""", "")
                    .Replace(@"xsi:type=""xsd:long""", "")
                    .Replace(@"xsi:type=""xsd:decimal""", "")
                    .Replace(@"xsi:type=""" + node.LocalName + @"""", @"xsi:type=""" + nodeName + @"""")
                );
                T newObject = (T)ser.Deserialize(reader);
                if (customDelegate != null)
                    customDelegate(node, nsMgr, newObject);
                result.Add(newObject);
            }
            return result.ToArray();
        }

		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_patient", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_get_patient(string sessionId, string patId, long options, out patDescType patDesc) {
			object[] results = this.Invoke("zenvoria_get_patient", new object[] {
					sessionId,
					patId,
					options});
			patDesc = ((patDescType)(results[1]));
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_patient_profile", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_get_patient_profile(string sessionId, string patId, long options, out ulong count, out rxDescArrayType rxDescArray) {
            XmlNamespaceManager nsMgr = null;
            XmlNode replyNode = SendReceive("zenvoria_get_patient_profile", Properties.Resources.zenvoria_get_patient_profile, out nsMgr, sessionId, patId, options);
            rxDescArray = new rxDescArrayType();
            rxDescArray.rxDesc = LoadArrayFromXml<rxDescType>(replyNode, "//zenvoria:rxDesc", nsMgr, deserializationRxDesc);
		    count = (ulong)rxDescArray.rxDesc.Length; 
		    return 0;
		}

        private void deserializationRxDesc(XmlNode node, XmlNamespaceManager nsMgr, rxDescType newObject) {
            newObject.rxHOAArray = new hoaArrayType();
            List<string> hoas = new List<string>();
            foreach (XmlNode hoaNode in node.SelectNodes("zenvoria:rxHOAArray/zenvoria:rxHOA", nsMgr)) {
                hoas.Add(hoaNode.InnerText);
            }
            newObject.rxHOAArray.hoa = hoas.ToArray();
            
            newObject.rxHOA2Array = new hoaArrayType();
            List<string> hoa2s = new List<string>();
            foreach (XmlNode hoaNode in node.SelectNodes("zenvoria:rxHOA2Array/zenvoria:rxHOA2", nsMgr)) {
                hoa2s.Add(hoaNode.InnerText);
            }
            newObject.rxHOA2Array.hoa = hoa2s.ToArray();
        }

		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_patient_rx", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_get_patient_rx(string sessionId, string patId, string storeId, string rxId, long options, out rxDescType rxDesc) {
		    XmlNamespaceManager nsMgr = null;
		    XmlNode replyNode = SendReceive("zenvoria_get_patient_rx", Properties.Resources.zenvoria_get_patient_rx, out nsMgr, sessionId, patId, storeId, rxId, options);
            rxDescArrayType rxDescArray = new rxDescArrayType();
            rxDescArray.rxDesc = LoadArrayFromXml<rxDescType>(replyNode, "//zenvoria:rxDesc", nsMgr, deserializationRxDesc);
            rxDesc = null;
		    if (rxDescArray.rxDesc.Length > 0) rxDesc = rxDescArray.rxDesc[0];
		    return 0;
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_patient_orders", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_get_patient_orders(string sessionId, string patId, long options, out ulong trCount, out trDescArrayType trDescArray, out ulong moCount, out moDescArrayType moDescArray) {
            XmlNamespaceManager nsMgr = null;
            XmlNode replyNode = SendReceive("zenvoria_get_patient_orders", Properties.Resources.zenvoria_get_patient_orders, out nsMgr, sessionId, patId, options);
            trDescArray = new trDescArrayType();
            trDescArray.trDesc = LoadArrayFromXml<trDescType>(replyNode, "//zenvoria:trDesc", nsMgr, deserializationTrDesc);
            trCount = (ulong)trDescArray.trDesc.Length;

            moDescArray = new moDescArrayType();
            moDescArray.moDesc = LoadArrayFromXml<moDescType>(replyNode, "//zenvoria:moDesc", nsMgr, deserializationMoDesc);
            moCount = (ulong)moDescArray.moDesc.Length;

            return 0;
        }

        private void deserializationTrDesc(XmlNode node, XmlNamespaceManager nsMgr, trDescType newObject) {
        }

        private void deserializationMoDesc(XmlNode node, XmlNamespaceManager nsMgr, moDescType newObject) {
            newObject.moHOAArray = new hoaArrayType();
            List<string> hoas = new List<string>();
            foreach (XmlNode hoaNode in node.SelectNodes("zenvoria:moHOAArray/zenvoria:moHOA", nsMgr)) {
                hoas.Add(hoaNode.InnerText);
            }
            newObject.moHOAArray.hoa = hoas.ToArray();
        }

		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_patient_coverages", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_get_patient_coverages(string sessionId, string patId, long options, out ulong count, out patCoverageDescArrayType patCoverageDescArray) {
			object[] results = this.Invoke("zenvoria_get_patient_coverages", new object[] {
						sessionId,
						patId,
						options});
			count = ((ulong)(results[1]));
			patCoverageDescArray = ((patCoverageDescArrayType)(results[2]));
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_patient_allergies", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_get_patient_allergies(string sessionId, string patId, long options, out ulong count, out patAllergyDescArrayType patAllergyDescArray) {
            XmlNamespaceManager nsMgr = null;
            XmlNode replyNode = SendReceive("zenvoria_get_patient_allergies", Properties.Resources.zenvoria_get_patient_allergies, out nsMgr, sessionId, patId, options);
            patAllergyDescArray = new patAllergyDescArrayType();
            patAllergyDescArray.patAllergyDesc = LoadArrayFromXml<patAllergyDescType>(replyNode, "//zenvoria:patAllergyDesc", nsMgr, deserializationPatAllergyDesc);
            count = (ulong)patAllergyDescArray.patAllergyDesc.Length;
            return 0;
        }

        private void deserializationPatAllergyDesc(XmlNode node, XmlNamespaceManager nsMgr, patAllergyDescType newObject) {
        }
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_patient_comments", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_get_patient_comments(string sessionId, string patId, long options, out ulong count, out patCommentDescArrayType patCommentDescArray) {
			object[] results = this.Invoke("zenvoria_get_patient_comments", new object[] {
						sessionId,
						patId,
						options});
			count = ((ulong)(results[1]));
			patCommentDescArray = ((patCommentDescArrayType)(results[2]));
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_add_patient", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_add_patient(string sessionId, patDescType patDesc, out string patId) {
			object[] results = this.Invoke("zenvoria_add_patient", new object[] {
						sessionId,
						patDesc});
			patId = ((string)(results[1]));
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_edit_patient", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_edit_patient(string sessionId, string patId, patDescType patDesc) {
			object[] results = this.Invoke("zenvoria_edit_patient", new object[] {
						sessionId,
						patId,
						patDesc});
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_edit_patient_allergies", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_edit_patient_allergies(string sessionId, string patId, ulong count, patAllergyDescArrayType patAllergyDescArray) {
			object[] results = this.Invoke("zenvoria_edit_patient_allergies", new object[] {
						sessionId,
						patId,
						count,
						patAllergyDescArray});
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_edit_patient_comments", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_edit_patient_comments(string sessionId, string patId, ulong count, patCommentDescArrayType patCommentDescArray) {
			object[] results = this.Invoke("zenvoria_edit_patient_comments", new object[] {
						sessionId,
						patId,
						count,
						patCommentDescArray});
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_store_foreign_patient_id", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_store_foreign_patient_id(string sessionId, string patId, string foreignPatId, string foreignPatText) {
			object[] results = this.Invoke("zenvoria_store_foreign_patient_id", new object[] {
						sessionId,
						patId,
						foreignPatId,
						foreignPatText});
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_retrieve_patient_id", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_retrieve_patient_id(string sessionId, string foreignPatId, out string patId, out string foreignPatText) {
			object[] results = this.Invoke("zenvoria_retrieve_patient_id", new object[] {
						sessionId,
						foreignPatId});
			patId = ((string)(results[1]));
			foreignPatText = ((string)(results[2]));
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_retrieve_foreign_patient_id", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_retrieve_foreign_patient_id(string sessionId, string patId, out string foreignPatId, out string foreignPatText) {
			object[] results = this.Invoke("zenvoria_retrieve_foreign_patient_id", new object[] {
						sessionId,
						patId});
			foreignPatId = ((string)(results[1]));
			foreignPatText = ((string)(results[2]));
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_doctor_search", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_doctor_search(string sessionId, string searchString, long options, out ulong count, out dtrDescArrayType dtrDescArray) {
	        XmlNamespaceManager nsMgr = null;
            XmlNode replyNode = SendReceive("zenvoria_doctor_search", Properties.Resources.zenvoria_doctor_search, out nsMgr, sessionId, searchString, options);
            count = ulong.Parse(replyNode.SelectSingleNode("zenvoria:count", nsMgr).InnerText);
            dtrDescArray = new dtrDescArrayType();
            dtrDescArray.dtrDesc = LoadArrayFromXml<dtrDescType>(replyNode, "//zenvoria:dtrDesc", nsMgr, null);
		    return 0;
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_doctor", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_get_doctor(string sessionId, string dtrId, long options, out dtrDescType dtrDesc) {
            XmlNamespaceManager nsMgr = null;
            XmlNode replyNode = SendReceive("zenvoria_get_doctor", Properties.Resources.zenvoria_get_doctor, out nsMgr, sessionId, dtrId, options);
            dtrDescType[] result = LoadArrayFromXml<dtrDescType>(replyNode, "//zenvoria:dtrDesc", nsMgr, null);
            if (result.Length > 0)
                dtrDesc = result[0];
		    else dtrDesc = null;
		    return 0;
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_doctor_comments", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_get_doctor_comments(string sessionId, string dtrId, long options, out ulong count, out dtrCommentDescArrayType dtrCommentDescArray) {
			object[] results = this.Invoke("zenvoria_get_doctor_comments", new object[] {
						sessionId,
						dtrId,
						options});
			count = ((ulong)(results[1]));
			dtrCommentDescArray = ((dtrCommentDescArrayType)(results[2]));
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_edit_doctor_comments", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_edit_doctor_comments(string sessionId, string dtrId, ulong count, dtrCommentDescArrayType dtrCommentDescArray) {
			object[] results = this.Invoke("zenvoria_edit_doctor_comments", new object[] {
						sessionId,
						dtrId,
						count,
						dtrCommentDescArray});
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_drug_search", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_drug_search(string sessionId, string searchString, long options, out ulong count, out drgDescArrayType drgDescArray) {
            XmlNamespaceManager nsMgr = null;
            XmlNode replyNode = SendReceive("zenvoria_drug_search", Properties.Resources.zenvoria_drug_search, out nsMgr, sessionId, searchString, options);
            count = ulong.Parse(replyNode.SelectSingleNode("zenvoria:count", nsMgr).InnerText);
            drgDescArray = new drgDescArrayType();
            drgDescArray.drgDesc = LoadArrayFromXml<drgDescType>(replyNode, "//zenvoria:drgDesc", nsMgr, null);
		    return 0;
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_drug", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_get_drug(string sessionId, string drgId, long options, out drgDescType drgDesc) {
		    XmlNamespaceManager nsMgr = null;
            XmlNode replyNode = SendReceive("zenvoria_get_drug", Properties.Resources.zenvoria_get_drug, out nsMgr, sessionId, drgId, options);
            drgDescType[] result = LoadArrayFromXml<drgDescType>(replyNode, "//zenvoria:drgDesc", nsMgr, null);
            if (result.Length > 0)
                drgDesc = result[0];
            else drgDesc = null;
            return 0;
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_drug_order", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_drug_order(string sessionId, string patId, orderDescType orderDesc, out string ordId) {
			object[] results = this.Invoke("zenvoria_drug_order", new object[] {
						sessionId,
						patId,
						orderDesc});
			ordId = ((string)(results[1]));
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_rx_refill", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_rx_refill(string sessionId, string patId, string dtrId, string storeId, string rxId, string initials, uint quantity, out string ordId) {
		    XmlNamespaceManager nsMgr = null;
            XmlNode replyNode = SendReceive("zenvoria_rx_refill", Properties.Resources.zenvoria_rx_refill, out nsMgr, sessionId, patId, dtrId, storeId, rxId, initials, quantity);
            XmlNode ordIdNode = replyNode.SelectSingleNode("//zenvoria:ordId", nsMgr);
            ordId = ordIdNode != null ? ordIdNode.InnerText : null;
		    return 0;
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_patient_order", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_patient_order(string sessionId, string patId, string dtrId, string initials, string motrCode, moDescType moDesc, trDescType trDesc, out string ordId) {
			object[] results = this.Invoke("zenvoria_patient_order", new object[] {
						sessionId,
						patId,
						dtrId,
						initials,
						motrCode,
						moDesc,
						trDesc});
			ordId = ((string)(results[1]));
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_treatment_template", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_get_treatment_template(string sessionId, string templateCode, out trDescType trDesc) {
			object[] results = this.Invoke("zenvoria_get_treatment_template", new object[] {
						sessionId,
						templateCode});
			trDesc = ((trDescType)(results[1]));
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_misc_order_template", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_get_misc_order_template(string sessionId, string templateCode, out moDescType moDesc) {
			object[] results = this.Invoke("zenvoria_get_misc_order_template", new object[] {
						sessionId,
						templateCode});
			moDesc = ((moDescType)(results[1]));
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_order_status", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_get_order_status(string sessionId, string ordId, out ordStatDescType ordStatDesc) {
			object[] results = this.Invoke("zenvoria_get_order_status", new object[] {
						sessionId,
						ordId});
			ordStatDesc = ((ordStatDescType)(results[1]));
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_cancel_order", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_cancel_order(string sessionId, string ordId, string text) {
			object[] results = this.Invoke("zenvoria_cancel_order", new object[] {
						sessionId,
						ordId,
						text});
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_discharge_patient", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_discharge_patient(string sessionId, string patId, uint dischargeDate) {
			object[] results = this.Invoke("zenvoria_discharge_patient", new object[] {
						sessionId,
						patId,
						dischargeDate});
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_discontinue_rx", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_discontinue_rx(string sessionId, string patId, string storeId, string rxId, uint dcDate) {
			object[] results = this.Invoke("zenvoria_discontinue_rx", new object[] {
						sessionId,
						patId,
						storeId,
						rxId,
						dcDate});
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_discontinue_order", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_discontinue_order(string sessionId, string patId, string motrCode, string motrId, uint dcDate) {
			object[] results = this.Invoke("zenvoria_discontinue_order", new object[] {
						sessionId,
						patId,
						motrCode,
						motrId,
						dcDate});
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_session_info", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_get_session_info(string sessionId, out sessInfoDescType sessInfoDesc) {
			object[] results = this.Invoke("zenvoria_get_session_info", new object[] {
						sessionId});
			sessInfoDesc = ((sessInfoDescType)(results[1]));
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_error_string", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_error_string(string sessionId, long errorCode, out string description) {
            XmlNamespaceManager nsMgr = null;
            XmlNode replyNode = SendReceive("zenvoria_error_string", Properties.Resources.zenvoria_error_string, out nsMgr, sessionId, errorCode);
            XmlNode statusNode = replyNode.SelectSingleNode("//zenvoria:status", nsMgr);
            XmlNode descNode = replyNode.SelectSingleNode("//zenvoria:description", nsMgr);
            description = descNode != null ? descNode.InnerText : null;
            return statusNode != null ? long.Parse(statusNode.InnerText) : -1;
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_store_foreign_order_id", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_store_foreign_order_id(string sessionId, string ordId, string foreignOrdId, string foreignOrdText) {
			object[] results = this.Invoke("zenvoria_store_foreign_order_id", new object[] {
						sessionId,
						ordId,
						foreignOrdId,
						foreignOrdText});
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_retrieve_order_id", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_retrieve_order_id(string sessionId, string foreignOrdId, out string ordId, out string foreignOrdText) {
			object[] results = this.Invoke("zenvoria_retrieve_order_id", new object[] {
						sessionId,
						foreignOrdId});
			ordId = ((string)(results[1]));
			foreignOrdText = ((string)(results[2]));
			return ((long)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_retrieve_foreign_order_id", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
		[return: System.Xml.Serialization.SoapElementAttribute("status")]
		public long zenvoria_retrieve_foreign_order_id(string sessionId, string ordId, out string foreignOrdId, out string foreignOrdText) {
			object[] results = this.Invoke("zenvoria_retrieve_foreign_order_id", new object[] {
						sessionId,
						ordId});
			foreignOrdId = ((string)(results[1]));
			foreignOrdText = ((string)(results[2]));
			return ((long)(results[0]));
		}
		
		public new void CancelAsync(object userState) {
			base.CancelAsync(userState);
		}
		
		private bool IsLocalFileSystemWebService(string url) {
			if (((url == null) 
						|| (url == string.Empty))) {
				return false;
			}
			System.Uri wsUri = new System.Uri(url);
			if (((wsUri.Port >= 1024) 
						&& (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
				return true;
			}
			return false;
		}

        private delegate void CustomDeserializationDelegate<T>(XmlNode node, XmlNamespaceManager nsMgr, T newObject);
	}
}
