// Stand-in for the Framework Direct web service (Fwdirect.asmx) of a Framework LTC pharmacy, which 013's
// FrameworkServer calls: PharmacyInventoryList, SigCdList and RxReorder, SOAP 1.1 document/literal on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;

namespace FrameworkDirectServer
{
    /// <summary>
    /// Serves the pharmacy data it is given: an InventoryProduct list per pharmacy and one sig code list. An inventory
    /// query answers the products of the pharmacy it names (an ERROR document for an unknown one); a reorder of a known
    /// pharmacy naming its facility, patient and reorder number is kept in Reorders and answered 0, any other -1.
    /// </summary>
    public sealed class FrameworkDirectServer : IDisposable
    {
        private const string Tempuri = "http://tempuri.org/";
        private readonly HttpListener _listener = new HttpListener();
        private readonly XmlDocument _data;

        /// <param name="pharmacyData">&lt;Pharmacies&gt; with a &lt;Pharmacy PharmID='..'&gt; of InventoryProduct elements each
        /// and a &lt;SigCdList&gt; of SigCd elements (SigCd, Trans).</param>
        public FrameworkDirectServer(string pharmacyData)
        {
            _data = new XmlDocument();
            _data.LoadXml(pharmacyData);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/fwdirect/Fwdirect.asmx";
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            _listener.BeginGetContext(Answer, null);
        }

        public string Url { get; }

        /// <summary>The reorder queries received (PharmID, FacID, PatID, RoNo), accepted or not.</summary>
        public List<string[]> Reorders { get; } = new List<string[]>();

        private void Answer(IAsyncResult ar)
        {
            HttpListenerContext context;
            try { context = _listener.EndGetContext(ar); }
            catch (Exception) { return; }
            _listener.BeginGetContext(Answer, null);

            var request = new XmlDocument();
            request.Load(context.Request.InputStream);
            var ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("t", Tempuri);
            XmlElement call = (XmlElement)request.SelectSingleNode("//t:PharmacyInventoryList|//t:SigCdList|//t:RxReorder", ns);
            string result = call == null ? null : Handle(call.LocalName, call.SelectSingleNode("t:queryString", ns)?.InnerText);

            string body = result == null
                ? "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>Unknown operation</faultstring></soap:Fault>"
                : "<" + call.LocalName + "Response xmlns='" + Tempuri + "'><" + call.LocalName + "Result>" + System.Security.SecurityElement.Escape(result) +
                  "</" + call.LocalName + "Result></" + call.LocalName + "Response>";
            byte[] bytes = Encoding.UTF8.GetBytes("<?xml version='1.0' encoding='utf-8'?><soap:Envelope xmlns:soap='http://schemas.xmlsoap.org/soap/envelope/'><soap:Body>" +
                body + "</soap:Body></soap:Envelope>");
            context.Response.StatusCode = result == null ? 500 : 200;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private string Handle(string operation, string queryString)
        {
            var query = new XmlDocument();
            if (!string.IsNullOrEmpty(queryString)) query.LoadXml(queryString);
            string pharmacyId = query.SelectSingleNode("//PharmID")?.InnerText;
            XmlNode pharmacy = pharmacyId == null ? null : _data.SelectSingleNode("//Pharmacy[@PharmID=" + XPathLiteral(pharmacyId) + "]");
            switch (operation)
            {
                case "PharmacyInventoryList":
                    return pharmacy == null
                        ? "<ERROR Message='Pharmacy " + System.Security.SecurityElement.Escape(pharmacyId ?? "") + " not found.'/>"
                        : "<InventoryList>" + pharmacy.InnerXml + "</InventoryList>";
                case "SigCdList":
                    return _data.SelectSingleNode("//SigCdList")?.OuterXml ?? "<SigCdList/>";
                default:
                    string[] reorder = { pharmacyId, query.SelectSingleNode("//FacID")?.InnerText, query.SelectSingleNode("//PatID")?.InnerText, query.SelectSingleNode("//RoNo")?.InnerText };
                    lock (Reorders) Reorders.Add(reorder);
                    return pharmacy != null && Array.TrueForAll(reorder, v => !string.IsNullOrEmpty(v)) ? "0" : "-1";
            }
        }

        private static string XPathLiteral(string value)
        {
            return value.Contains("'") ? "\"" + value + "\"" : "'" + value + "'";
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
