/*
 * Sends pharmacy order changes to a web service as NCPDP NewRx XML and polls the same service for
 * response messages. Connection and identity settings are read from the base provider's Config on
 * each use, and several keys let a facility-level value override a global one. InsertOrderChange
 * builds one message per order through GetOrderMessages, then either writes each message to a file
 * or sends it through SendReceiveNCPDP and turns the reply into a CommandResult status.
 * GetResponses keeps sending requests built by GetResponseRequestMessage until the service reports
 * no more messages, returns blank, throws, or 100 requests have been made.
 */
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Exceptions;
using GalsaNex.Pharmacy.DataInterface.Providers;
using GalsaNex.Pharmacy.DataProvider.HL7.Framework.FwEDI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Framework
{
    public class FrameworkDORVAFENDataProvider : BaseUploadProvider, IUploadResponseProvider, IUploadProviderTestHarness
    {
        /// <summary>
        /// Built on first access by UploadConfigPanel and reused after that, so each provider
        /// instance creates at most one panel.
        /// </summary>
        private FrameworkDORVAFENConfig _configPanel;

        private const string DATETIME_XML_FORMAT = "yyyy-MM-ddTHH:mm:ss";
        private const string DATE_XML_FORMAT = "yyyy-MM-dd";

        /// <summary>
        /// All settings live in base.Config rather than in fields, so changes made through the
        /// config panel take effect on the next property read.
        /// </summary>
        public FrameworkDORVAFENDataProvider() : base("Framework DORVAFEN Provider", UploadMethods.NewManual)
        {
        }

        // The parent pharmacy's NCPDP ID. Required for certain message types
        public string PharmacyNCPDP
        {
            get
            {
                // The global value is passed as the default for the facility lookup. A facility
                // setting therefore wins, an unset facility falls back to the global value, and
                // with neither set the result is "". The setter writes only the facility level.
                string defValue = base.Config.GetValue("PharmacyNCPDP", "");
                return base.Config.GetFacilityValue("PharmacyNCPDP", defValue);
            }
            set
            {
                base.Config.SetFacilityValue("PharmacyNCPDP", value);
            }
        }


        // Used only for response messages. When '000|NOT USED' is logged, there's no
        // logical automatic way to determine which pharmacyID on the receiving end should handle it.
        public string DefaultPharmacyId
        {
            get
            {
                string defValue = base.Config.GetValue("DefaultPharmacyId", "");
                return base.Config.GetFacilityValue("DefaultPharmacyId", defValue);
            }
            set
            {
                base.Config.SetFacilityValue("DefaultPharmacyId", value);
            }
        }


        // Framework mailbox
        public string Mailbox
        {
            get
            {
                // Unlike PharmacyNCPDP, there is no global fallback. The value is read and written
                // only at facility level and defaults to "".
                return base.Config.GetFacilityValue("DORVAFENMailbox", "");
            }
            set
            {
                base.Config.SetFacilityValue("DORVAFENMailbox", value);
            }
        }

        // Framework Username
        public string Username
        {
            get
            {
                return base.Config.GetFacilityValue("DORVAFENUsername", "");
            }
            set
            {
                base.Config.SetFacilityValue("DORVAFENUsername", value);
            }
        }

        // Framework Password
        public string Password
        {
            get
            {
                return base.Config.GetFacilityValue("DORVAFENPassword", "");
            }
            set
            {
                base.Config.SetFacilityValue("DORVAFENPassword", value);
            }
        }

        // Framework Service URL
        public string ServiceUrl
        {
            get
            {
                // Stored globally rather than per facility, so every facility shares one service
                // address. It is read again on every send.
                return base.Config.GetValue("DORVAFENServiceAddress", "http://your.server.name/FrameworkDORVAFEN/fwerx.asmx");
            }
            set
            {
                base.Config.SetValue("DORVAFENServiceAddress", value);
            }
        }

        // Does not connect to the service. Writes all NCPDP messages to the current directory
        // Files are named HHMMSS.XML (H=hour, M=minute, S=second)
        public bool WriteUploadsToDisk
        {
            get
            {
                // Only the exact string "Y" reads as true. Any other stored value, including "y",
                // means the service is used.
                return base.Config.GetValue("WriteUploadsToDisk", "N") == "Y";
            }
            set
            {
                base.Config.SetValue("WriteUploadsToDisk", value ? "Y" : "N");
            }
        }

        // Name sent to the pharmacy in each order
        public string PharmStoreName
        {
            get
            {
                string defValue = base.Config.GetValue("PharmStoreName", "");
                return base.Config.GetFacilityValue("PharmStoreName", defValue);
            }
            set
            {
                base.Config.SetFacilityValue("PharmStoreName", value);
            }
        }



        // When enabled, server will use the Physician if Provider is missing
        public bool UsePhysicianIfPrescriberMissing
        {
            get
            {
                // Defaults to "Y" when neither level is set, so the option is on unless it is
                // explicitly configured as "N".
                string defValue = base.Config.GetValue("UsePhysicianForDefault", "Y");
                return base.Config.GetFacilityValue("UsePhysicianForDefault", defValue) == "Y";
            }
            set
            {
                base.Config.SetFacilityValue("UsePhysicianForDefault", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// Tells the base provider that no upload method is batched and no group is combined, so
        /// each order change command is handled on its own.
        /// </summary>
        public override bool SupportsBatchesFor(UploadMethods method)
        {
            return false;
        }

        public override bool SupportsCombiningFor(UploadGroup group)
        {
            return false;
        }

        public override BatchGrouping BatchGroupBy
        {
            get
            {
                return BatchGrouping.Default;
            }
        }

        public override System.Windows.Forms.UserControl UploadConfigPanel
        {
            get
            {
                if (this._configPanel == null)
                {
                    this._configPanel = new FrameworkDORVAFENConfig(this);
                }
                return this._configPanel;
            }
        }

        public override string InsertReorder(string insertReorderCommand)
        {

            // The command is parsed, but no message reaches the service. The caller always gets an
            // empty result element.
            InsertReorderCommand cmd = new InsertReorderCommand(insertReorderCommand);
            return new CommandResult("<result/>").ToXMLString();
        }


        /// <summary>
        /// Example: the input a&lt;b &amp; "c" becomes a&amp;lt;b &amp;amp; &amp;quot;c&amp;quot;.
        /// Because Replace is called on rawVal, a null argument throws NullReferenceException.
        /// </summary>
        public string EncodeXml(string rawVal)
        {
            // The ampersand must be replaced first. Otherwise the "&" in the entities added
            // afterwards would be escaped again, turning "&lt;" into "&amp;lt;". Carriage returns
            // and line feeds are removed rather than escaped. Single quotes are left unchanged.
            return rawVal.Replace("&", "&amp;").Replace("\"", "&quot;").Replace(">", "&gt;").Replace("<", "&lt;").Replace("\r", "").Replace("\n", "");
        }


        public override string InsertOrderChange(string orderChangeCommand)
        {
            InsertOrderChangeCommand cmd = new InsertOrderChangeCommand(orderChangeCommand);
            // A single result object serves every message in the command. Each reply calls
            // SetStatus again, so the status returned reflects the last message handled, or the
            // failure that ended the loop.
            CommandResult res = cmd.CreateResults();
            string sResponse = string.Empty;
            // Declared outside the try so the catch can log the last message sent and the last
            // reply received.
            string sLastRequest = string.Empty;
            try
            {
                string[] messages = GetOrderMessages(cmd);
                foreach (string message in messages)
                {
                    sLastRequest = message;
                    if (WriteUploadsToDisk)
                    {
                        // The relative file name places the file in the process's current
                        // directory. In this mode nothing is sent and no status is set on the
                        // result.
                        File.WriteAllText(DateTime.Now.ToString("HHmmss") + ".xml", message);
                    }
                    else
                    {
                        res.SourceMessage = message;
                        Trace(3, "Sending: " + message);
                        sResponse = SendReceiveNCPDP(message, true);
                        Trace(3, "Received: " + sResponse);
                        res.ResponseMessage = sResponse;
                        XmlDocument responseDoc = new XmlDocument();
                        // A reply that is not well-formed XML makes LoadXml throw. The catch
                        // records that as CriticalAppErrors and skips the remaining messages.
                        responseDoc.LoadXml(sResponse);
                        // An Error element in the response is turned into an NCPDPException. The
                        // catch below then records it as a CriticalAppErrors status with the NCPDP code and
                        // description, and stops sending the remaining messages.
                        XmlNode errorNode = responseDoc.SelectSingleNode("Message/Body/Error");
                        if (errorNode != null)
                        {
                            // The third arguments are the fallback values passed when the Error
                            // element lacks that child, so an NCPDPException is built even from a
                            // sparse error.
                            string code = XMLUtil.GetNodeValue(errorNode, "Code", "???");
                            string dcode_str = XMLUtil.GetNodeValue(errorNode, "DescriptionCode", "0");
                            string description = XMLUtil.GetNodeValue(errorNode, "Description", "NCPDP Error occurred");
                            throw new NCPDPException(code, dcode_str, description);
                        }
                        else
                        {
                            // got an ACCEPTED
                            XmlNode acceptedCode = responseDoc.SelectSingleNode("Message/Body/Status/Code");
                            // Only status code "010" counts as accepted. Any other code, or a
                            // missing Status/Code node, is recorded as a CriticalAppErrors status that carries
                            // the raw response.
                            if (acceptedCode != null && acceptedCode.InnerText.Equals("010"))
                            {
                                res.SetStatus(StatusCodeEnum.Success, null, null, null);
                            }
                            else
                            {
                                // not sure what this is!
                                res.SetStatus(StatusCodeEnum.CriticalAppErrors, "Unknown Error", "Unhandled NCPDP response status", sResponse);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The loop sits inside the try, so the first failure stops all later messages. The
                // exception type, message and stack trace are stored in the result instead of
                // propagating to the caller.
                ActivityLog.Trace(ActivityLog.LogLevelEnum.Error, "FW InsertOrderChange ERROR: " + ex.Message
                    + "\r\nSENT:" + sLastRequest + "\r\nRESP:" + sResponse);
                res.SetStatus(StatusCodeEnum.CriticalAppErrors, ex.GetType().Name, ex.Message, ex.StackTrace);
            }
            return res.ToXMLString();
        }

        private string SendReceiveNCPDP(string rawCmd, bool logMessages = false)
        {
            // A new proxy is created for each call, and its URL is taken from ServiceUrl each
            // time. The trace line shows mailbox and username but not the password.
            var serviceRPC = new FwEDI.FwDORVAFEN();
            serviceRPC.Url = ServiceUrl;
            Trace(2, string.Format("Sending to {0}:Mailbox={1};Username={2}", ServiceUrl, Mailbox, Username));
            Trace(3, "Message: " + rawCmd);
            string sResult = serviceRPC.SendMessageXML(rawCmd);
            Trace(3, "Response: " + sResult);
            return sResult;
        }

        private static int _transId = (int)DateTime.Now.Subtract(new DateTime(2000, 1, 1)).TotalSeconds;

        public string[] GetOrderMessages(InsertOrderChangeCommand cmd)
        {
            List<string> results = new List<string>();
            // Produces one message per order, in the command's order. An empty Orders list yields
            // an empty array, so InsertOrderChange then sends nothing and returns the result from
            // CreateResults unchanged.
            foreach (OrderChangeData orderChange in cmd.Orders)
            {
                NcpdpNewRx nrx = new NcpdpNewRx(orderChange);
                nrx.Username = Username;
                nrx.Password = Password;
                nrx.MailboxId = Mailbox;
                nrx.PharmacyNcpdpId = PharmacyNCPDP;
                nrx.StoreName = PharmStoreName;
                // The message text is whatever NcpdpNewRx.ToString produces once the credentials,
                // mailbox, NCPDP ID and store name have been copied onto it.
                string xml = nrx.ToString();

                results.Add(xml);
            }
            return results.ToArray();
        }

        // Reorders and patient changes send no message to the service (see InsertReorder).
        public string[] GetReorderMessages(InsertReorderCommand cmd)
        {
            return new string[0];
        }

        public string[] GetPatientMessages(InsertPatientChangeCommand cmd)
        {
            return new string[0];
        }

        public string[] GetResponses(string pharmacyId, string facilityId)
        {
            List<string> results = new List<string>();
            // Upper bound on polling. Even if the service never reports the end of its queue, at
            // most 100 replies are collected per call.
            int maxRequests = 100;
            int iRequest = 0;
            while (iRequest < maxRequests)
            {
                // Each pass builds and sends a fresh request, so the loop depends on the service
                // returning the next queued message each time.
                string rawCmd = GetResponseRequestMessage(pharmacyId, facilityId);
                try
                {
                    string rawResult = SendReceiveNCPDP(rawCmd);
                    if (!string.IsNullOrEmpty(rawResult))
                    {
                        // check for error code 002 which indicates no further messages
                        if (rawResult.Contains(">002<"))
                        {
                            break;
                        }
                        else
                        {
                            // Replies are kept as raw strings, unparsed, in the order they arrive.
                            results.Add(rawResult);
                        }
                    }
                    else
                    {
                        Trace(0, "Blank message received from service");
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // no more messages - ignore and move on
                    ActivityLog.Trace(ActivityLog.LogLevelEnum.Error, "FW GetResponses ERROR: " + ex.Message);
                    // Any exception ends polling, but the replies gathered before it are still
                    // returned.
                    break;
                }
                iRequest++;
            }
            return results.ToArray();
        }


        private string GetResponseRequestMessage(string pharmacyId, string facilityId)
        {
            NcpdpResponseRequestMessage ncpdp = new NcpdpResponseRequestMessage();
            ncpdp.Username = Username;
            ncpdp.Password = Password;
            ncpdp.MailboxId = Mailbox;
            ncpdp.FacilityId = facilityId;
            // A null or empty pharmacyId falls back to DefaultPharmacyId, which may itself be ""
            // if it is not configured.
            ncpdp.PharmacyId = string.IsNullOrEmpty(pharmacyId) ? DefaultPharmacyId : pharmacyId;
            return ncpdp.ToString();
        }

        public void ProcessResponses(string fromPharmacyId, string facilityId)
        {
            string[] rawMessages = GetResponses(fromPharmacyId, facilityId);
        }

        public bool QueryBefore { get { return true; } }

        public bool QueryAfter { get { return true; } }
    }
}
