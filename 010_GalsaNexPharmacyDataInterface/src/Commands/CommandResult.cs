/*
 * Holds the outcome of a command as XML. A Results element under the command node collects status,
 * error details, source and response messages, trace entries and failed treatments, and the
 * Parameters element supplies the trace settings. Writers such as SetStatus, AddTraceMessage and
 * AddFailedTreatment add to or overwrite parts of Results, and the matching getters read them back
 * from the same tree. ToXMLString therefore returns everything written so far, and TreatmentResult
 * wraps one failed-treatment element for reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalsaNex.Pharmacy.DataInterface.HL7Response;
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface.Commands
{
    public class CommandResult : XMLDataClass
    {
        /// <summary>
        /// Results element that all writers target; both constructors fetch it with the create flag
        /// set, so writers can append to it at once.
        /// </summary>
        protected XmlNode _resultsNode;

        public CommandResult(string xmlStream)
            : base(xmlStream)
        {
            this._resultsNode = XMLUtil.GetChildNode(_node, "Results", true);
        }

        public CommandResult(System.Xml.XmlNode node) :
            base(node)
        {
            this._resultsNode = XMLUtil.GetChildNode(node, "Results", true);
        }

        /// <summary>
        /// Held in memory only. Unlike the other status values it is not written into the XML, so
        /// ToXMLString does not carry it.
        /// </summary>
        public ApplicationErrorCode ErrorCode { get; set; }

        /// <summary>
        /// The setter goes through AppendChildNode under Results, and the getter reads
        /// Results/SourceMessage relative to the command node, giving null when it is absent;
        /// ResponseMessage below follows the same pattern.
        /// </summary>
        public string SourceMessage
        {
            set { XMLUtil.AppendChildNode(_resultsNode, "SourceMessage").InnerText = value; }
            get { return GetPropertyString("Results/SourceMessage", null); }
        }

        public string ResponseMessage
        {
            set { XMLUtil.AppendChildNode(_resultsNode, "ResponseMessage").InnerText = value; }
            get { return GetPropertyString("Results/ResponseMessage", null); }
        }

        /// <summary>
        /// Read from the Parameters element, defaulting to 0 when absent.
        /// </summary>
        public int TraceLevel { get { return GetPropertyInt("Parameters/TraceLevel", 0); } }

        /// <summary>
        /// Any nonzero integer counts as true; a missing value reads as 0 and so as false.
        /// </summary>
        public bool ReturnTraceData { get { return GetPropertyInt("Parameters/ReturnTraceData", 0) != 0; } }

        public string TransactionId
        {
            // Attribute on the command node itself; empty when missing.
            get { return XMLUtil.GetAttribute(_node, "TransactionID", ""); }
        }

        /// <summary>
        /// decimal.Parse uses the invariant culture, so a version such as "1.5" parses the same
        /// under any culture.
        /// </summary>
        public decimal Version { get { return decimal.Parse(XMLUtil.GetAttribute(_node, "Version", "0.0"), System.Globalization.CultureInfo.InvariantCulture); } }
        /// <summary>
        /// Stored as the enum's integer value; a missing Results/Status reads as 0 cast to the
        /// enum.
        /// </summary>
        public StatusCodeEnum Status { get { return (StatusCodeEnum)GetPropertyInt("Results/Status", 0); } }
        public string ErrorId
        {
            get { return GetPropertyString("Results/Error/ErrorId", null); }
        }
        public string ErrorDescription
        {
            get { return GetPropertyString("Results/Error/ErrorDesc", null); }
        }
        public string ErrorDetails
        {
            get { return GetPropertyString("Results/Error/Details", null); }
        }
        /// <summary>
        /// Appends one Trace element under Results/TraceList, creating TraceList if needed, with
        /// Level and Severity attributes and the message as text. GetTraceMessages reads these
        /// entries back.
        /// </summary>
        internal void AddTraceMessage(int level, string severity, string msg)
        {
            XmlNode traceNode = XMLUtil.AppendChildNode(XMLUtil.GetChildNode(_resultsNode, "TraceList", true), "Trace");
            XMLUtil.SetAttribute(traceNode, "Level", level.ToString());
            XMLUtil.SetAttribute(traceNode, "Severity", severity);
            traceNode.InnerText = msg;
        }
        /// <summary>
        /// Returns the texts of traces whose level is at most maxLevel and whose severity matches
        /// exactly, or of any severity when severity is null. Example: traces at levels 1 and 3
        /// with maxLevel 2 return only the level 1 text.
        /// </summary>
        public string[] GetTraceMessages(int maxLevel, string severity = null)
        {
            List<string> messages = new List<string>();
            // If the results node is not yet set, it is resolved, or created, on first read.
            if (_resultsNode == null)
                _resultsNode = XMLUtil.GetChildNode(_node, "Results", true);
            XmlNodeList nodes = _resultsNode.SelectNodes("TraceList/Trace");
            if (nodes != null)
                foreach (XmlNode node in nodes)
                {
                    int l = 0;
                    string sev = "";
                    // A Level that does not parse leaves l at 0, so such a trace is kept whenever
                    // maxLevel is 0 or above.
                    int.TryParse(XMLUtil.GetAttribute(node, "Level", "0"), out l);
                    sev = XMLUtil.GetAttribute(node, "Severity", "");

                    if (maxLevel >= l)
                        if ((severity == sev) || (severity == null))
                            messages.Add(node.InnerText);
                }
            return messages.ToArray();
        }
        /// <summary>
        /// Records one failed treatment as a Treatment element under Results/FailedTreatmentList;
        /// FailedTreatments reads the same attributes and text back through TreatmentResult.
        /// </summary>
        internal void AddFailedTreatment(string txId, string name, string error)
        {
            XmlNode treatmentNode = XMLUtil.AppendChildNode(XMLUtil.GetChildNode(_resultsNode, "FailedTreatmentList", true), "Treatment");
            XMLUtil.SetAttribute(treatmentNode, "TransactionId", txId);
            XMLUtil.SetAttribute(treatmentNode, "Name", name);
            treatmentNode.InnerText = error;
        }

        /// <summary>
        /// Builds a new TreatmentResult for each Treatment element on every call, reading from the
        /// Treatment nodes already in the tree.
        /// </summary>
        public TreatmentResult[] FailedTreatments
        {
            get
            {
                List<TreatmentResult> ret = new List<TreatmentResult>();
                foreach (XmlNode node in _resultsNode.SelectNodes("FailedTreatmentList/Treatment"))
                    ret.Add(new TreatmentResult(node));

                return ret.ToArray();
            }
        }

        /// <summary>
        /// The shorter overloads pass empty error fields, and an empty errorName means no Error
        /// element is written.
        /// </summary>
        public void SetStatus(StatusCodeEnum statusCode)
        {
            this.SetStatus(statusCode, "", "", "");
        }
        public void SetStatus(StatusCodeEnum statusCode, string errorName, string errorDesc, string stackTrace)
        {
            this.SetStatus(statusCode, errorName, errorDesc, stackTrace, null);
        }
        public void SetStatus(StatusCodeEnum statusCode, string errorName, string errorDesc, string stackTrace, string errorDetails)
        {
            // Status only ever rises: a code whose integer value is not higher than the current
            // one is ignored, along with its error details. Example: with Status at 2, SetStatus
            // with 1 leaves both the status and Error untouched, while 3 overwrites them.
            if ((int)statusCode > (int)Status)
            {
                XMLUtil.SetNodeValue(_resultsNode, "Status", ((int)statusCode).ToString(), true);
                XMLUtil.SetNodeValue(_resultsNode, "StatusName", statusCode.ToString(), true);

                // Error fields are written only when errorName is non-empty. A later, higher
                // status without a name keeps the earlier Error element.
                if (!string.IsNullOrEmpty(errorName))
                {
                    System.Xml.XmlNode n = XMLUtil.GetChildNode(_resultsNode, "Error", true);
                    XMLUtil.SetNodeValue(n, "ErrorId", errorName, true);
                    XMLUtil.SetNodeValue(n, "ErrorDesc", errorDesc, true);
                    XMLUtil.SetNodeValue(n, "StackTrace", stackTrace, true);
                    XMLUtil.SetNodeValue(n, "Details", errorDetails, true);
                }
            }
        }

        /// <summary>
        /// Returns the whole command node, so Parameters and everything added under Results appear
        /// in the output.
        /// </summary>
        public string ToXMLString()
        {
            return _node.OuterXml;
        }
    }
    
    /// <summary>
    /// Read-only view over one Treatment element written by AddFailedTreatment.
    /// </summary>
    public class TreatmentResult : XMLDataClass
    {
        internal TreatmentResult(XmlNode node)
            : base(node)
        {
        }

        public string TransactionId { get { return XMLUtil.GetAttribute(_node, "TransactionId", ""); } }
        public string Name { get { return XMLUtil.GetAttribute(_node, "Name", ""); } }
        public string Error { get { return _node.InnerText; } }
    }
}
