/*
 * Turns HL7 version 2.5 pipe-delimited text into NHapi V25 message objects, and maps their
 * segments onto patient and treatment records that are then processed at once or queued per
 * patient. LoadMessage cleans and normalizes the raw text and parses it. GetMsgInfo pulls out
 * facility, patient and order keys. HandlePatientMessage and HandleOrderMessage then run
 * PopulatePatientData and PopulateOrderData, which route through virtual hooks so derived
 * providers can replace single steps. The six-argument PopulateOrderData must be supplied by a
 * derived class; CommonPopulateOrderData, CommonAppendSchedule and CommonCalculateScheduleDays are
 * shared building blocks for it. SendReceiveMessage frames an outgoing message for a socket,
 * parses the reply through LoadMessage and reads its ERR and MSA segments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.Data;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using GalsaNex.Pharmacy.DataInterface.Util;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.HL7Response;
using GalsaNex.Pharmacy.DataInterface.HL7Response.Segments;

using NHapi.Base.Model;
using NHapi.Base.Parser;
using NHapi.Model.V25;
using NHapi.Model.V25.Group;
using Segment = NHapi.Model.V25.Segment;
using Message = NHapi.Model.V25.Message;
using NHapi.Model.V25.Datatype;
using NHapi.Model.V25.Segment;
using NHapi.Model.V25.Message;
using DortaRex.GalsaNex.Objects.Commands;

namespace GalsaNex.Pharmacy.DataInterface.Providers
{
    /// <summary>
    /// Parses all HL7 Events of Both types and defines any virtual methods that can be overidden by derived classes
    /// </summary>
    public class BaseHL7EventProvider_25 : BaseHL7EventProvider
    {
        /// <summary>
        /// This specific constructor is what is called by reflection in BaseHl7EventProvider::LoadProviders().
        /// </summary>
        /// <param name="name"></param>
        public BaseHL7EventProvider_25(string name) : base(name) { }

        /// <summary>
        /// Loads the specified HL7 Message for the currently bound version of HL7.
        /// </summary>
        /// <param name="rawMsg"></param>
        /// <param name="msgType"></param>
        /// <returns></returns>
        protected override IMessage LoadMessage(string rawMsg, out string msgType)
        {
            // Removes the MLLP start-of-block character so the parser sees only segment text; the
            // next line removes the 0x1C end-of-block character for the same reason.
            rawMsg = rawMsg.Replace("\x0B", "");    //Clean out an extraneous chars
            rawMsg = rawMsg.Replace("" + (char)28, "");
            // HL7 separates segments with a lone carriage return. CRLF must be collapsed before
            // bare LF is converted; in the other order every CRLF would become two CRs and leave
            // empty segments between real ones.
            rawMsg = rawMsg.Replace("\r\n", "\r");
            rawMsg = rawMsg.Replace("\n", "\r");
            // Only messages longer than 100 characters after trimming get the EVN removal and the
            // version rewrite; shorter texts, such as a brief acknowledgement, go to the parser
            // unchanged.
            if (rawMsg.Trim().Length > 100)
            {
                List<string> segments = new List<string>();
                // Every segment whose text starts with EVN is dropped, whatever the message
                // version; the remaining segments keep their order.
                segments.AddRange(rawMsg.Split('\r').Where(s => !s.StartsWith("EVN")));
                // A plain text search screens the message before the MSH is parsed, so the
                // MshSegment object is built only when a 2.5.1 marker appears somewhere in the
                // text.
                if (rawMsg.Contains("|2.5.1"))
                {
                    var msh = new MshSegment(rawMsg);
                    // The version field must be exactly "2.5.1". It is rewritten to "2.5" because
                    // the parser picks its model classes from that MSH field, and the rest of this
                    // class casts results to the V25 types.
                    if (msh.VersionId == "2.5.1")
                    {
                        msh.VersionId = "2.5";
                        // The rebuilt MSH replaces the first segment only when that segment is
                        // longer than 10 characters and holds "MSH|" within its first ten;
                        // otherwise the segments, including the unchanged version, are joined back
                        // as they were.
                        if (segments[0].Length > 10 && segments[0].Substring(0, 10).Contains("MSH|"))
                        {
                            segments[0] = msh.ToString();
                        }
                    }
                }
                // The message is rebuilt with single carriage returns, minus the EVN segments and
                // with the rewritten MSH where it applied.
                rawMsg = string.Join("\r", segments);
            }
            PipeParser pp = new PipeParser();
            // The validation context is attached before Parse, so its rules apply while this
            // message is parsed.
            pp.ValidationContext = new HL7Validator(ValidationEnum.OBX_LIMIT);
            IMessage msg = pp.Parse(rawMsg);
            MSH parsedMsh = (MSH)msg.GetStructure("MSH");
            // Builds the type key from the message code and trigger event of MSH-9; for example, a
            // field of RDE^O11^RDE_O11 yields "RDE^O11". Callers compare against strings in this
            // form.
            msgType = parsedMsh.MessageType.MessageCode.Value + "^" + parsedMsh.MessageType.TriggerEvent.Value;
            return msg;
        }

        /// <summary>
        /// Generates info about the message including patient id, first/last name, etc.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public MessageInfo GetMessageInfo(IMessage msg)
        {
            // Public entry point to the protected GetMsgInfo, so code outside the provider
            // hierarchy can read the same summary.
            return GetMsgInfo(msg);
        }

        /// <summary>
        /// Generates info about the message including patient id, first/last name, etc.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        protected override MessageInfo GetMsgInfo(IMessage msg)
        {
            MessageInfo msgInfo = new MessageInfo();
            // The version is reported as "2.5" even for messages that arrived as 2.5.1, since
            // LoadMessage has already rewritten them.
            msgInfo.Version = "2.5";
            try
            {
                // The facility starts as the receiving facility namespace from the MSH; the PV1
                // check below can replace it.
                MSH msh = (MSH)msg.GetStructure("MSH");
                msgInfo.FacilityId = msh.ReceivingFacility.NamespaceID.Value;
                PID pid = FindFirstSegment<PID>(msg, "PID");
                if (pid != null)
                {
                    // The alternate patient ID is preferred. The first entry of the patient
                    // identifier list is used only when that ID is empty and the list has at least
                    // one repetition.
                    msgInfo.PatientId = pid.GetAlternatePatientIDPID(0).IDNumber.Value;
                    if (string.IsNullOrEmpty(msgInfo.PatientId) && pid.PatientIdentifierListRepetitionsUsed > 0)
                    {
                        msgInfo.PatientId = pid.GetPatientIdentifierList(0).IDNumber.Value;
                    }
                    // The name is built as given name, a space, then surname; a missing part
                    // becomes an empty string, so a patient with only a surname gives a leading
                    // space.
                    msgInfo.PatientName = pid.GetPatientName(0).GivenName.Value + " " + pid.GetPatientName(0).FamilyName.Surname.Value;
                }
                // UsePv1FacilityId switches the facility to the PV1 assigned location. The
                // universal ID is tried first, then the namespace ID, then the location
                // description; when all three are empty, the MSH value stays.
                if (UsePv1FacilityId)
                {
                    PV1 pv1 = FindFirstSegment<PV1>(msg, "PV1");
                    if (pv1 != null)
                    {
                        if (!string.IsNullOrEmpty(pv1.AssignedPatientLocation.Facility.UniversalID.Value))
                        {
                            msgInfo.FacilityId = pv1.AssignedPatientLocation.Facility.UniversalID.Value;
                        }
                        else if (!string.IsNullOrEmpty(pv1.AssignedPatientLocation.Facility.NamespaceID.Value))
                        {
                            msgInfo.FacilityId = pv1.AssignedPatientLocation.Facility.NamespaceID.Value;
                        }
                        else if (!string.IsNullOrEmpty(pv1.AssignedPatientLocation.LocationDescription.Value))
                        {
                            msgInfo.FacilityId = pv1.AssignedPatientLocation.LocationDescription.Value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the patient and facility block is traced and the partly filled
                // info is kept; the order block below still runs in its own try.
                Trace(0, string.Format("Error in BaseHL7EvenProvider_25: {0}", ex));
            }
            try
            {
                // Order keys are read in a separate try, so a failure here cannot discard the
                // patient data gathered above. Errors in this block are swallowed without a trace.
                RXE rxe = FindFirstSegment<RXE>(msg, "RXE");
                ORC orc = FindFirstSegment<ORC>(msg, "ORC");
                if (orc != null)
                {
                    // The ORC placer order number is the first choice for OrderId; the RXE
                    // prescription number is used only when that is empty.
                    msgInfo.OrderId = orc.PlacerOrderNumber.EntityIdentifier.Value;
                }
                if (rxe != null)
                {
                    if (string.IsNullOrEmpty(msgInfo.OrderId))
                    {
                        msgInfo.OrderId = rxe.PrescriptionNumber.Value;
                    }
                    // OrderName is the text of the RXE give code, taken whenever an RXE exists,
                    // even when the ORC supplied the OrderId.
                    msgInfo.OrderName = rxe.GiveCode.Text.Value;
                }
            }
            catch (Exception)
            {
            }
            return msgInfo;
        }

        /// <summary>
        /// User can override in derived provider if they need to do extraction of value
        /// </summary>
        /// <param name="rxr"></param>
        /// <returns></returns>
        protected virtual string GetAdministrationRouteCode(Segment.RXR rxr)
        {
            if (rxr != null)
            {
                // The route text is preferred. The identifier is used only when the text is null,
                // so an empty text string is passed on as it is. The chosen code is translated by
                // RouteCodeData; a null RXR yields null.
                string code = rxr.Route.Text?.Value;
                if (code == null)
                {
                    code = rxr.Route.Identifier?.Value;
                }
                return RouteCodeData.GetTreatmentRouteFromCode(code);
            }
            return null;
        }

        /// <summary>
        /// Parses the Physician first and last name from an array of XND Prescriber objects
        /// </summary>
        /// <param name="xcnlist"></param>
        /// <returns></returns>
        public static DortaRex.GalsaNex.Objects.Commands.GetPhysicianInfoCommand.PhysicianInfo GetPhysicianData(XCN[] xcnlist)
        {
            // Returns null for a null or empty list, and when no entry has a surname, so a list
            // that holds only ID numbers yields neither DEA nor NPI values.
            if (xcnlist == null || xcnlist.Length == 0 || xcnlist.All(x => string.IsNullOrEmpty(x.FamilyName.Surname.Value)))
            {
                return null;
            }
            try
            {
                DortaRex.GalsaNex.Objects.Commands.GetPhysicianInfoCommand.PhysicianInfo pInfo = new DortaRex.GalsaNex.Objects.Commands.GetPhysicianInfoCommand.PhysicianInfo();

                // The name comes from the first entry with a surname. The DEA and NPI searches
                // below scan the whole list on their own, so name and numbers can come from
                // different repetitions.
                XCN physicianName = xcnlist.FirstOrDefault(d => !string.IsNullOrEmpty(d.FamilyName.Surname.Value));
                if (physicianName != null)
                {
                    pInfo.LastName = physicianName.FamilyName?.Surname?.Value.Trim();
                    // Every '@' is removed from the given name, not only trailing ones as in
                    // GetPrescriberName.
                    pInfo.FirstName = physicianName.GivenName?.Value?.Replace("@", "").Trim();
                }

                // A DEA candidate is the first entry whose ID begins with a letter, or whose
                // identifier type code or source table equals "DEA", ignoring case. For example,
                // ID "AB1234567" qualifies by its leading letter alone.
                XCN xcnObj = xcnlist.FirstOrDefault(a =>
                {
                    if (a.IDNumber.Value != null && char.IsLetter(a.IDNumber.Value[0]))
                        return true;
                    if (!string.IsNullOrEmpty(a.IdentifierTypeCode.Value) && a.IdentifierTypeCode.Value.Equals("DEA", StringComparison.CurrentCultureIgnoreCase))
                        return true;
                    return !string.IsNullOrEmpty(a.SourceTable.Value) && a.SourceTable.Value.Equals("DEA", StringComparison.CurrentCultureIgnoreCase);
                });
                // An NPI candidate is the first entry whose ID parses as a 32-bit int, or whose
                // type code or source table is "NPI". "1234567890" parses, but an all-digit ID
                // above 2147483647 qualifies only through its type code or source table. The same
                // entry can be picked for both DEA and NPI.
                XCN xcnNPIObj = xcnlist.FirstOrDefault(a =>
                {
                    int npiTemp;
                    if (int.TryParse(a.IDNumber.Value, out npiTemp))
                        return true;
                    if (!string.IsNullOrEmpty(a.IdentifierTypeCode.Value) && a.IdentifierTypeCode.Value.Equals("NPI", StringComparison.CurrentCultureIgnoreCase))
                        return true;
                    return !string.IsNullOrEmpty(a.SourceTable.Value) && a.SourceTable.Value.Equals("NPI", StringComparison.CurrentCultureIgnoreCase);
                });

                if (xcnObj != null)
                {
                    pInfo.DeaNumber = xcnObj.IDNumber.Value;
                }

                if (xcnNPIObj != null)
                {
                    pInfo.NPI = xcnNPIObj.IDNumber.Value;
                }
                return pInfo;
            }
            catch (Exception e)
            {
                // Any exception is logged with its message only, and null is returned, so callers
                // treat it like a list without a usable physician.
                ActivityLog.Trace(0, e.Message);
                return null;
            }
        }

        /// <summary>
        /// Applies physician/prescriber data to a TreatmentData object
        /// </summary>
        /// <param name="orcSegment"></param>
        /// <param name="rxeSegment"></param>
        /// <param name="newItem"></param>
        public static void ApplyOrderPhysicianData(ORC orcSegment, RXE rxeSegment, TreatmentData newItem)
        {
            // Ordering provider data from the ORC is applied first. Name, DEA, NPI and Prescriber
            // are overwritten only when GetPhysicianData returns an object.
            var physicianInfo = GetPhysicianData(orcSegment?.GetOrderingProvider());

            if(physicianInfo != null)
            {
                newItem.PhysicianDeaNumber = physicianInfo.DeaNumber;
                newItem.PhysicianFirstName = physicianInfo.FirstName;
                newItem.PhysicianLastName = physicianInfo.LastName;
                newItem.PhysicianNpi = physicianInfo.NPI;
                newItem.Prescriber = GetPrescriberName(orcSegment);
            }

            // Only the first call-back phone and the first ordering provider address are read; the
            // street, city, state and postal code all come from that one address.
            if (orcSegment.CallBackPhoneNumberRepetitionsUsed > 0)
            {
                newItem.PhysicianPhone = orcSegment.GetCallBackPhoneNumber(0).TelephoneNumber.Value;
            }

            if (orcSegment.OrderingProviderAddressRepetitionsUsed > 0)
            {
                XAD pAddress = orcSegment.GetOrderingProviderAddress(0);
                if (pAddress != null)
                {
                    newItem.PhysicianAddress = pAddress.StreetAddress.StreetOrMailingAddress.Value;
                    newItem.PhysicianCity = pAddress.City.Value;
                    newItem.PhysicianState = pAddress.StateOrProvince.Value;
                    newItem.PhysicianPostalCode = pAddress.ZipOrPostalCode.Value;
                }
            }

            // The RXE ordering provider DEA field is a second source that only fills blanks, so
            // ORC values win. For example, when the ORC gives a name but no NPI and the RXE gives
            // an NPI, the item keeps the ORC name and takes the RXE NPI.
            physicianInfo = GetPhysicianData(rxeSegment?.GetOrderingProviderSDEANumber());

            if(physicianInfo != null)
            {
                if (string.IsNullOrEmpty(newItem.PhysicianDeaNumber))
                {
                    newItem.PhysicianDeaNumber = physicianInfo.DeaNumber;
                }

                if (string.IsNullOrEmpty(newItem.PhysicianFirstName))
                {
                    newItem.PhysicianFirstName = physicianInfo.FirstName;
                }

                if (string.IsNullOrEmpty(newItem.PhysicianLastName))
                {
                    newItem.PhysicianLastName = physicianInfo.LastName;
                }

                if (string.IsNullOrEmpty(newItem.PhysicianNpi))
                {
                    newItem.PhysicianNpi = physicianInfo.NPI;
                }
            }
        }

        /// <summary>
        /// Applies physician/prescriber data to a TreatmentData object
        /// </summary>
        /// <param name="orcSegment"></param>
        /// <param name="rxeSegment"></param>
        /// <param name="newItem"></param>
        protected virtual void GetPhysicianData(ORC orcSegment, RXE rxeSegment, TreatmentData newItem)
        {
            // Default hook behaviour; derived providers override this overload to change how order
            // physician data is read without touching CommonPopulateOrderData or
            // PopulateOrderData.
            ApplyOrderPhysicianData(orcSegment, rxeSegment, newItem);
        }

        /// <summary>
        /// Applies physician data to a PatientData object
        /// </summary>
        /// <param name="pv1Segment"></param>
        /// <param name="patient"></param>
        public static void ApplyPatientPhysicianData(PV1 pv1Segment, PatientData patient)
        {
            // Reads the PV1 attending doctor list. Values are copied only when a non-empty last
            // name is found, so a doctor known only by ID numbers leaves the patient unchanged.
            var physicianInfo = GetPhysicianData(pv1Segment.GetAttendingDoctor());

            if (!string.IsNullOrEmpty(physicianInfo?.LastName))
            {
                patient.PhysicianFirstName = physicianInfo.FirstName;
                patient.PhysicianLastName = physicianInfo.LastName;
                patient.Physician = physicianInfo.FullName;
                patient.PhysicianDeaNumber = physicianInfo.DeaNumber;
                patient.PhysicianNpi = physicianInfo.NPI;
            }
        }

        /// <summary>
        /// Parses and Applies physician data to a PatientData object
        /// </summary>
        /// <param name="pv1Segment"></param>
        /// <param name="patient"></param>
        protected virtual void GetPhysicianData(PV1 pv1Segment, PatientData patient)
        {
            // Default hook for patient physician data, called from PopulatePatientData whenever a
            // PV1 is present.
            ApplyPatientPhysicianData(pv1Segment, patient);
        }

        /// <summary>
        /// Gets the Prescriber name from the ORC segment
        /// </summary>
        /// <param name="orcSeg"></param>
        /// <returns></returns>
        public static string GetPrescriberName(ORC orcSeg)
        {
            // Only the first ordering provider repetition is read; the others are ignored.
            if (orcSeg.OrderingProviderRepetitionsUsed > 0)
            {
                XCN xcn = orcSeg.GetOrderingProvider(0);

                // The own-surname component is preferred and the surname is used only when it is
                // null. A surname and a given name are both required, otherwise null is returned.
                string surname = xcn.FamilyName.OwnSurname.Value ?? xcn.FamilyName.Surname.Value;
                if (!string.IsNullOrEmpty(surname) && !string.IsNullOrEmpty(xcn.GivenName.Value))
                {
                    string name = xcn.GivenName.Value;
                    // Trailing '@' characters are stripped one at a time before both parts are
                    // trimmed; for example, surname "SMITH " and given "JOHN@@" give "SMITH,
                    // JOHN".
                    while (name.EndsWith("@"))
                    {
                        name = name.Substring(0, name.Length - 1);
                    }

                    return surname.Trim() + ", " + name.Trim();
                }
            }
            return null;
        }

        /// <summary>
        /// User can override in derived provider
        /// </summary>
        /// <param name="newItem"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        protected override bool PopulateOrderData(TreatmentData newItem, IMessage msg)
        {
            if (msg is RDE_O11)
            {
                // Only the first ORDER group is mapped, and the route comes from the first RXR in
                // that group.
                RDE_O11_ORDER order = ((RDE_O11)msg).GetORDER(0);

                ORC ORCseg = order.ORC;
                RXE RXEseg = order.RXE;
                newItem.Route = GetAdministrationRouteCode(order.GetRXR());

                string eventType = ORCseg.OrderControl.Value;
                newItem.OrderControl = eventType;
                // TQ1s are searched under the TIMING group. A single TQ1 without a set ID is
                // treated as carrying no timing; the TQ1s of the TIMING_ENCODED repetitions
                // replace it, and with no such repetitions the array becomes empty.
                IStructure[] TQsegs = FindSegmentList(order.TIMING, "TQ1");
                if (TQsegs.Length == 1 && ((TQ1)TQsegs[0]).SetIDTQ1.Value == null)
                {
                    List<TQ1> temp = new List<TQ1>();
                    if (order.TIMING_ENCODEDRepetitionsUsed > 0)
                    {
                        for (int x = 0; x < order.TIMING_ENCODEDRepetitionsUsed; x++)
                        {
                            temp.Add(order.GetTIMING_ENCODED(x).TQ1);
                        }
                    }
                    TQsegs = temp.ToArray();
                }
                // When more than one TQ1 remains, only those with a set ID are kept, unless none
                // have one, in which case all are kept. For example, three TQ1s of which two have
                // set IDs leave two.
                if (TQsegs.Length > 1)
                {
                    if (TQsegs.Count(x => ((TQ1)x).SetIDTQ1.Value != null) > 0)
                    {
                        TQsegs = TQsegs.Where(x => ((TQ1)x).SetIDTQ1.Value != null).ToArray();
                    }
                }
                // Physician data is filled before the derived overload runs, so that overload sees
                // it already set and can overwrite it.
                GetPhysicianData(ORCseg, RXEseg, newItem);
                return PopulateOrderData(newItem, ORCseg, RXEseg, TQsegs, eventType, msg);
            }
            else if (msg is RDS_O13)
            {
                // RDS_O13 keeps RXE and timing inside the ENCODING group, so the RXE and TQ1s are
                // read from there; otherwise the same TQ1 filtering as for RDE applies.
                RDS_O13_ORDER order = ((RDS_O13)msg).GetORDER(0);

                ORC ORCseg = order.ORC;
                RXE RXEseg = order.ENCODING.RXE;
                newItem.Route = GetAdministrationRouteCode(order.GetRXR());

                string eventType = ORCseg.OrderControl.Value;
                IStructure[] TQsegs = FindSegmentList(order.ENCODING, "TQ1");
                if (TQsegs.Length == 1 && ((TQ1)TQsegs[0]).SetIDTQ1.Value == null)
                {
                    List<TQ1> temp = new List<TQ1>();
                    if (order.ENCODING.TIMING_ENCODEDRepetitionsUsed > 0)
                    {
                        for (int x = 0; x < order.ENCODING.TIMING_ENCODEDRepetitionsUsed; x++)
                        {
                            temp.Add(order.ENCODING.GetTIMING_ENCODED(x).TQ1);
                        }
                    }
                    TQsegs = temp.ToArray();
                }
                if (TQsegs.Length > 1)
                {
                    if (TQsegs.Count(x => ((TQ1)x).SetIDTQ1.Value != null) > 0)
                    {
                        TQsegs = TQsegs.Where(x => ((TQ1)x).SetIDTQ1.Value != null).ToArray();
                    }
                }
                GetPhysicianData(ORCseg, RXEseg, newItem);
                return PopulateOrderData(newItem, ORCseg, RXEseg, TQsegs, eventType, msg);
            }
            else
            {
                // Any other message type uses the message-level ORC and RXE and every TQ1 from
                // GetAll, without set-ID filtering. A missing ORC would fail when its order
                // control is read.
                ORC ORCseg = (ORC)msg.GetStructure("ORC");
                RXE RXEseg = (RXE)msg.GetStructure("RXE");
                string eventType = ORCseg.OrderControl.Value;

                IStructure[] TQsegs = null;
                TQsegs = msg.GetAll("TQ1");
                GetPhysicianData(ORCseg, RXEseg, newItem);
                return PopulateOrderData(newItem, ORCseg, RXEseg, TQsegs, eventType, msg);
            }
        }

        /// <summary>
        /// User can override in derived provider
        /// </summary>
        /// <param name="ORCseg"></param>
        /// <param name="RXEseg"></param>
        /// <param name="TQsegs"></param>
        /// <param name="eventType"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        protected virtual bool PopulateOrderData(TreatmentData newItem, ORC ORCseg, RXE RXEseg, IStructure[] TQsegs, string eventType, IMessage msg)
        {
            // The base class provides no mapping; every provider that receives order messages must
            // override this overload, or order handling throws.
            throw new NotImplementedException("PopulateOrderData Method must be implemented in derived class.");
        }

        /// <summary>
        /// Common helper method to populate a standard order message. This method is called upon by numerous different derived providers that can all have
        /// a very similar message structure but subtlety varies.
        /// </summary>
        /// <param name="newItem"></param>
        /// <param name="msg"></param>
        /// <param name="treatStartDateAsCycleDate">Specifies that the TreatmentData.CycleStartDate attribute will be set to match the TreatmentData.StartDate</param>
        /// <param name="ignoreFutureStart">Specifies if an order for a future treatment date should be adjusted to the day the order was received</param>
        /// <param name="ignoreFutureStartRenewalsOnly">Specifies that only in the case where ignoreFutureStart is True that is will only effect renewals and not new ones.</param>
        /// <param name="barCodeRegEx">Specifies a regex to be applied that would strip the Barcode value down to the actual number</param>
        /// <param name="ignoreOldRxNumbers">Specifies that we will not be parsing the old RX Numbers coming in from the pharmacy.</param>
        /// <param name="supportCommonTimes">Specifies that we support common times, as configured in the GalsaNex.Config.xml</param>
        /// <param name="customTimeCodes">Specifies custom admin times for use when common times are supported.</param>
        /// <param name="isUseExplictTq1Times">Use Explicit TQ1 Times from TQ1.4 Segment</param>
        /// <returns></returns>
        public virtual bool CommonPopulateOrderData(TreatmentData newItem, IMessage msg, bool treatStartDateAsCycleDate = false,
           bool ignoreFutureStart = false, bool ignoreFutureStartRenewalsOnly = false, string barCodeRegEx = null, bool ignoreOldRxNumbers = false,
           bool supportCommonTimes = false, TimeCodeList customTimeCodes = null, bool isUseExplictTq1Times = false)
        {
            // ORC, RXE and NTE are the first of each found anywhere in the message; ORC and RXE
            // are required and an exception names the one that is missing.
            ORC orc = FindFirstSegment<ORC>(msg, "ORC");
            RXE rxe = FindFirstSegment<RXE>(msg, "RXE");

            NTE nte = FindFirstSegment<NTE>(msg, "NTE");

            var tqs = FindSegmentList(msg, "TQ1");
            if (orc == null)
            {
                throw new Exception("Missing the ORC Segment");
            }
            if (rxe == null)
            {
                throw new Exception("Missing the RXE Segment");
            }

            // Only TQ1 structures with a non-empty set ID survive. This list drives both the start
            // date and the choice between a single schedule and splits further down.
            List<IStructure> tqsClean = new List<IStructure>();
            foreach (var tqRaw in tqs)
            {
                var tq = tqRaw as TQ1;
                if (tq != null)
                {
                    if (!string.IsNullOrEmpty(tq.SetIDTQ1.Value))
                    {
                        tqsClean.Add(tqRaw);
                    }
                }
            }
            tqs = tqsClean.ToArray();

            // The ZQM Z-segment is wrapped in a ZqmSegment when present; the values it holds are
            // applied near the end, so they override the fields set from standard segments.
            GenericSegment segment = FindFirstSegment<GenericSegment>(msg, "ZQM");
            ZqmSegment zqmSeg = segment != null ? new ZqmSegment(segment) : null;

            newItem.AllowTypeChange = true;

            // StartDate first comes from the ORC order effective time. The ORC quantity/timing,
            // the TQ1s, the ZQM and the future-start rules below may replace it in that order.
            if (IsValidDateValue(orc.OrderEffectiveDateTime.Time.Value))
            {
                newItem.StartDate = orc.OrderEffectiveDateTime.Time.GetAsDate();

                if (treatStartDateAsCycleDate)
                {
                    newItem.CycleStartDate = newItem.StartDate;
                }
            }

            if (IsValidDateValue(rxe.OriginalOrderDateTime.Time.Value))
            {
                newItem.OriginalDate = rxe.OriginalOrderDateTime.Time.GetAsDate();
            }

            newItem.OrderControl = orc.OrderControl.Value;
            // DC and CR are both stored as "DC", with today as the end date and KeepOlderEndDate
            // set. Other control codes keep the value received.
            if (orc.OrderControl.Value == "DC" || orc.OrderControl.Value == "CR")
            {
                newItem.EndDate = DateTime.Today;
                newItem.KeepOlderEndDate = true;
                newItem.OrderControl = "DC";
            }
            else if (newItem.OrderControl == "RE")
            {
                // An RE control code marks a reorder response. It counts as successful only when
                // the order status is "CM", and the first NTE comment, when present, becomes the
                // status detail.
                newItem.IsReorderResponse = true;
                newItem.IsReorderSuccessful = orc.OrderStatus.Value == "CM";

                if (nte != null)
                {
                    newItem.ReorderStatusDetails = nte.GetComment(0).Value;
                }
            }

            //Ignore the HD orders for now
            if ((orc.OrderStatus.Value)?.Equals("HD", StringComparison.OrdinalIgnoreCase) ?? false)
            {
                // A hold status, in any case, flags the item and returns false before any drug
                // data is read, so the order is treated as not populated.
                newItem.SetFlag(ProcessingFlags.OrderIgnoreHold);
                return false;
            }

            //Ignore the CA orders coming from the DEF.
            if (orc.OrderControl.Value.Equals("CA", StringComparison.OrdinalIgnoreCase))
            {
                // A CA control code is handled like a hold: flagged, and false is returned.
                newItem.SetFlag(ProcessingFlags.OrderIgnoreHold);
                return false;
            }

            //Use the filler order number as the unique id
            newItem.UniqueId = orc.FillerOrderNumber.EntityIdentifier.Value;

            // BarCode starts as the prescription number. A ZQM barcode can replace it and the
            // optional barCodeRegEx can trim it further down.
            newItem.RXCode = rxe.PrescriptionNumber.Value;
            newItem.BarCode = newItem.RXCode;
            // The generic equivalent is the text of the first pharmaceutical substance
            // alternative; a ZQM equivalent drug value can override it later.
            if (rxe.PharmaceuticalSubstanceAlternativeRepetitionsUsed > 0)
            {
                CWE substanceAlternative = rxe.GetPharmaceuticalSubstanceAlternative(0);
                newItem.GenericEquivalent = substanceAlternative.Text.Value;
            }
            newItem.Prescriber = GetPrescriberName(orc);

            GetPhysicianData(orc, rxe, newItem);

            CE give = rxe.GiveCode;
            // The give code text becomes the title. The NDC number is set only when an identifier
            // is present, so an existing value is not blanked by an empty one.
            newItem.Title = give.Text.Value;
            if (!string.IsNullOrEmpty(give.Identifier.Value))
            {
                newItem.NDCNumber = give.Identifier.Value;
            }
            if (rxe.PharmaceuticalSubstanceAlternativeRepetitionsUsed > 0)
            {
                CWE substanceAlternative = rxe.GetPharmaceuticalSubstanceAlternative(0);
                newItem.GenericEquivalent = substanceAlternative.Text.Value;
            }

            newItem.AllowScheduleCreation = true;

            // Find Special Instructions
            //RXE.17 Instructions-may be multiple special instructions in RXE.17 repetitions
            newItem.Instructions = rxe.GetProviderSAdministrationInstructions(0).Identifier.Value;
            // The identifier of the first administration instruction is preferred, and its text is
            // used when that is empty. A single TQ1 instruction can still replace this value
            // below.
            if (string.IsNullOrEmpty(newItem.Instructions))
            {
                newItem.Instructions = rxe.GetProviderSAdministrationInstructions(0).Text.Value;
            }

            SplitData newitemSplit;

            newItem.UnitType = rxe.GiveDosageForm.Identifier.Value;
            // The dosage form text is used only when the identifier is null; an empty identifier
            // string is kept as it is.
            if (newItem.UnitType == null)
            {
                if (!string.IsNullOrEmpty(rxe.GiveDosageForm.Text?.Value))
                {
                    newItem.UnitType = rxe.GiveDosageForm.Text?.Value;
                }
            }

            // Strength and units are joined with no separator; for example "500" and "MG" give
            // "500MG", and a missing strength leaves just the units.
            newItem.UnitSize = rxe.GiveStrength.Value;
            if (rxe.GiveStrengthUnits.Identifier.Value != null)
            {
                newItem.UnitSize += rxe.GiveStrengthUnits.Identifier.Value;
            }

            // The ORC transaction time gives the prescribed date; a ZQM last prescribed date
            // replaces it when present.
            if (IsValidDateValue(orc.DateTimeOfTransaction.Time.Value))
            {
                newItem.PrescribedDate = orc.DateTimeOfTransaction.Time.GetAsDate();
            }

            string supplier = rxe.DispensingPharmacy?.Text?.Value;
            if (!string.IsNullOrEmpty(supplier))
            {
                newItem.MedicationSupplierName = supplier;
            }
            string min = rxe.GiveAmountMinimum?.Value;
            if (!string.IsNullOrEmpty(min))
            {
                decimal minDecimal = 0;
                // Minimum and maximum PRN doses are set only when the text parses as a decimal;
                // unparseable values are skipped without an error.
                if (decimal.TryParse(min, out minDecimal))
                {
                    newItem.MinPRNDosage = minDecimal;
                }
            }
            // The first ORC quantity/timing repetition overrides the start and end dates taken
            // from the ORC fields above, for each date that is valid.
            if (orc.QuantityTimingRepetitionsUsed > 0)
            {
                TQ tq1 = orc.GetQuantityTiming(0);
                if (IsValidDateValue(tq1.StartDateTime.Time.Value))
                {
                    newItem.StartDate = tq1.StartDateTime.Time.GetAsDate();
                }
                if (IsValidDateValue(tq1.EndDateTime.Time.Value))
                {
                    newItem.EndDate = tq1.EndDateTime.Time.GetAsDate();
                }
            }
            string max = rxe.GiveAmountMaximum?.Value;
            if (!string.IsNullOrEmpty(max))
            {
                decimal maxDecimal = 0;
                if (decimal.TryParse(max, out maxDecimal))
                {
                    newItem.MaxPRNDosage = maxDecimal;
                }
            }

            DecodeControlledSubstanceCode(rxe.ControlledSubstanceSchedule.Identifier.Value, newItem);

            // Exact single letters select the flags: "T" treatment, "V" vital sign, "A" standing
            // order. Any other value, including null, leaves all three false.
            string pharmacyOrderType = rxe.PharmacyOrderType.Value;
            newItem.IsTreatment = pharmacyOrderType == "T";
            newItem.IsVitalSign = pharmacyOrderType == "V";
            newItem.IsStandingOrder = pharmacyOrderType == "A";

            // Diagnoses are requested with the "DG" filter, which can fall back to type F segments
            // or the RXE give indication; they are joined with ", ".
            string[] diagnoses = GetDiagnosisFromMessage(msg, "DG");
            if (diagnoses.Length > 0)
            {
                newItem.Diagnosis = string.Join(", ", diagnoses);
            }

            newItem.DiagnosisCode = GetDiagnosisCode(msg);

            List<string> instructions = new List<string>();
            // The earliest valid TQ1 start replaces StartDate unconditionally, because
            // onlyAllowEarlier is false here.
            ApplyStartDateFromTQ1(newItem, tqs, false);
            // With exactly one TQ1 the schedule is attached to the treatment itself and no split
            // is created.
            if (tqs.Length == 1)
            {
                TQ1 tq = (TQ1)tqs[0];
                instructions.Add(tq.TextInstruction.Value);
                newItem.IsPRN = CommonAppendSchedule(newItem, null, tq, customTimeCodes, supportCommonTimes);
                if (tq.EndDateTime.Time.Value != null)
                {
                    var endTimeCandidate = tq.EndDateTime.Time.GetAsDate();
                    // When a TQ1 end equals the start and falls at midnight, it is stretched to
                    // the last minute of that day; for example, start and end at 00:00 of one day
                    // become start 00:00 and end 23:59 of that day.
                    if (newItem.StartDate == endTimeCandidate && endTimeCandidate.ToString("HH:mm") == "00:00")
                    {
                        var next = endTimeCandidate.AddDays(1);
                        endTimeCandidate = next.AddMinutes(-1);
                    }
                    newItem.EndDate = endTimeCandidate;
                }
                // The TQ1 start is used only while StartDate is still before 1990, which is
                // treated as unset, and only when the raw value does not begin with "00".
                if (tq.StartDateTime.Time.Value != null && !tq.StartDateTime.Time.Value.StartsWith("00") && newItem.StartDate < new DateTime(1990, 1, 1))
                {
                    newItem.StartDate = tq.StartDateTime.Time.GetAsDate();
                }
            }
            else
            {
                // With zero or several TQ1s each one becomes a split. With zero the loop does
                // nothing and the end date is left as it was.
                DateTime newItemMinEndDate = DateTime.MinValue; // If a time-span is split, we want the max end time 
                foreach (TQ1 tq in tqs)
                {
                    // Medication Splits
                    newitemSplit = newItem.Splits.CreateNew();
                    // SeqNo is computed before the split is added, so the first split gets 1 and
                    // the id "SPLIT_1", the second gets 2, and so on.
                    newitemSplit.SeqNo = newItem.Splits.Count + 1;
                    newitemSplit.UniqueId = "SPLIT_" + newitemSplit.SeqNo;
                    // A split takes its own TQ1 instruction text, or the treatment instructions
                    // when that text is empty.
                    newitemSplit.Instructions = string.IsNullOrEmpty(tq.TextInstruction.Value) && !string.IsNullOrEmpty(newItem.Instructions)
                        ? newItem.Instructions : tq.TextInstruction.Value;

                    // The split gets its own start when the TQ1 start is present, does not begin
                    // with "00" and differs from the treatment start; with isUseExplictTq1Times
                    // any present TQ1 start is used.
                    if ((tq.StartDateTime.Time.Value != null && !tq.StartDateTime.Time.Value.StartsWith("00") && tq.StartDateTime.Time.GetAsDate() != newItem.StartDate)
                        || (tq.StartDateTime.Time.Value != null && isUseExplictTq1Times))
                    {
                        newitemSplit.StartDate = tq.StartDateTime.Time.GetAsDate();
                    }

                    instructions.Add(tq.TextInstruction.Value);
                    // IsPRN is overwritten on every pass, so the treatment flag reflects the last
                    // TQ1, while each split receives its own flag inside CommonAppendSchedule.
                    newItem.IsPRN = CommonAppendSchedule(newItem, newitemSplit, tq, customTimeCodes, supportCommonTimes);

                    if (tq.EndDateTime.Time.Value != null)
                    {
                        DateTime endDate = tq.EndDateTime.Time.GetAsDate();
                        // The latest split end is kept, and a split without an end pushes the
                        // tracker to DateTime.MaxValue, where it stays. For example, ends at 10:00
                        // and 18:00 give 18:00, but if any split lacks an end the treatment end
                        // date is not changed.
                        newItemMinEndDate = endDate > newItemMinEndDate ? endDate : newItemMinEndDate;
                        newitemSplit.EndDate = endDate;
                    }
                    else
                    {
                        newItemMinEndDate = DateTime.MaxValue;
                    }
                    newItem.Splits.Add(newitemSplit);
                }

                if (newItemMinEndDate < DateTime.MaxValue && newItemMinEndDate > DateTime.MinValue)
                {
                    newItem.EndDate = newItemMinEndDate;
                }
            }

            // A TQ1 instruction replaces the treatment instructions only when exactly one was
            // collected, it is non-empty, and it differs from the current value.
            if (instructions.FirstOrDefault(s => !string.IsNullOrEmpty(s)) != null && !string.Equals(newItem.Instructions, instructions[0]) && instructions.Count == 1)
            {
                newItem.Instructions = instructions[0];
            }

            //Handle ZQM overrides if present
            if (zqmSeg != null)
            {
                // Barcode, internal order id and old RX number from the ZQM override only when
                // non-empty; the nullable ZQM fields below use ?? so a null keeps the current
                // value.
                if (!string.IsNullOrEmpty(zqmSeg.BarCode))
                {
                    newItem.BarCode = zqmSeg.BarCode;
                }
                if (!string.IsNullOrEmpty(zqmSeg.InternalOrderId))
                {
                    newItem.UniqueId = zqmSeg.InternalOrderId;
                }
                if (!string.IsNullOrEmpty(zqmSeg.OldRXNumber))
                {
                    newItem.OldRXCode = zqmSeg.OldRXNumber;
                }
                newItem.RecordSite = zqmSeg.RecordSite ?? newItem.RecordSite;
                newItem.IsSelfAdmin = zqmSeg.SelfAdmin ?? newItem.IsSelfAdmin;
                newItem.IsSlidingScale = zqmSeg.IsSlidingScale ?? newItem.IsSlidingScale;
                newItem.IsSupply = zqmSeg.IsSupply ?? newItem.IsSupply;
                newItem.GenericEquivalent = zqmSeg.EquivalentDrug ?? newItem.GenericEquivalent;
                newItem.IsControlled = zqmSeg.IsControlledDrug ?? newItem.IsControlled;

                // Each ZQM vital fills the first empty of the four vital slots; once all four are
                // taken, any further vital is traced and dropped.
                foreach (var vital in zqmSeg.VitalsToRecord)
                {

                    if (string.IsNullOrEmpty(newItem.RecordVitalName))
                    {
                        newItem.RecordVitalName = vital;
                    }
                    else if (string.IsNullOrEmpty(newItem.RecordVitalName2))
                    {
                        newItem.RecordVitalName2 = vital;
                    }
                    else if (string.IsNullOrEmpty(newItem.RecordVitalName3))
                    {
                        newItem.RecordVitalName3 = vital;
                    }
                    else if (string.IsNullOrEmpty(newItem.RecordVitalName4))
                    {
                        newItem.RecordVitalName4 = vital;
                    }
                    else
                    {
                        Trace(1, $"Vital '{vital}' cannot be added since 2 vitals already exist.");
                    }
                }

                if (zqmSeg.LastPrescribedDate != null)
                {
                    newItem.PrescribedDate = zqmSeg.LastPrescribedDate.Value;
                }
            }

            //Adjust the Cycle Start Date if it is not present
            if (newItem.StartDate.Year < 1990)
            {
                newItem.CycleStartDate = DateTime.Today;
            }
            else
            {
                // Only starts later than tomorrow at midnight count as future; for example, a
                // start tomorrow at 08:00 is later than that, while tomorrow at 00:00 is not.
                if (newItem.StartDate > DateTime.Today.AddDays(1))
                {
                    if (ignoreFutureStart) //If we are to adjust then do so now
                    {
                        // With ignoreFutureStartRenewalsOnly, only items that carry an old RX
                        // number, taken as renewals, are pulled back to today; without it, every
                        // future start is pulled back. A future cycle start is capped to today at
                        // the same time.
                        if ((ignoreFutureStartRenewalsOnly && !string.IsNullOrEmpty(newItem.OldRXCode))
                        || !ignoreFutureStartRenewalsOnly)
                        {
                            newItem.StartDate = DateTime.Today;
                            if (newItem.CycleStartDate != null && newItem.CycleStartDate > DateTime.Today.AddDays(1))
                            {
                                newItem.CycleStartDate = DateTime.Today;
                            }
                        }
                    }
                }
            }

            // An end before the start is moved to five minutes after it; for example, start 09:00
            // and end 08:00 give end 09:05.
            if (newItem.EndDate < newItem.StartDate)
            {
                newItem.EndDate = newItem.StartDate.AddMinutes(5);
            }

            //Check for a 'Bar Code Reg Ex'
            if (!string.IsNullOrWhiteSpace(barCodeRegEx) && !string.IsNullOrEmpty(newItem.BarCode))
            {
                // The first regex match replaces the barcode; for example, the pattern \d+ turns
                // "RX12345A" into "12345". When nothing matches, the barcode is kept as it is.
                var match = Regex.Match(newItem.BarCode, barCodeRegEx);
                if (match != null && match.Success)
                {
                    newItem.BarCode = match.Value;
                }
            }

            //If its marked to ignore old rx numbers then do it now
            if (ignoreOldRxNumbers)
            {
                // This flag is only set here, never cleared, so a value set earlier by the caller
                // survives when the option is off.
                newItem.PreventOldRxProcessing = true;
            }

            // The route is read again from the first RXR of an RDE or RDS message, overwriting any
            // value set before this call; for other message types the route is left alone.
            var rde = msg as RDE_O11;
            if (rde != null)
            {
                var order = rde.GetORDER(0);
                newItem.Route = GetAdministrationRouteCode(order.GetRXR());
            }
            else
            {
                RDS_O13 rds = msg as RDS_O13;
                if (rds != null)
                {
                    var order = rds.GetORDER(0);
                    newItem.Route = GetAdministrationRouteCode(order.GetRXR());
                }
            }
            return true;
        }


        /// <summary>
        /// Appends schedules (including splits) to treatments 
        /// </summary>
        /// <param name="newItem"></param>
        /// <param name="newSplit"></param>
        /// <param name="TQseg"></param>
        /// <param name="customTimeCodes"></param>
        /// <param name="supportCommonTimes"></param>
        /// <returns></returns>
        public virtual bool CommonAppendSchedule(TreatmentData newItem, SplitData newSplit, TQ1 TQseg, TimeCodeList customTimeCodes = null, bool supportCommonTimes = false)
        {
            // The schedule from CreateNew acts as a template: only clones of it are added to a
            // schedule list in this method.
            bool PRN = false;
            ScheduleData sched = newItem.Schedules.CreateNew();

            if (!string.IsNullOrEmpty(TQseg.Quantity.Quantity.Value))
            {
                // A quantity that is present must be numeric, since Decimal.Parse throws on other
                // text and nothing here catches it.
                sched.Dosage = System.Decimal.Parse(TQseg.Quantity.Quantity.Value);
            }

            // The first repeat pattern is split on spaces, so "BID PRN" gives two codes. A null
            // pattern gives one empty code, which still passes through
            // CommonCalculateScheduleDays.
            string[] hoaCodes = (TQseg.GetRepeatPattern(0).RepeatPatternCode.Identifier.Value ?? "").Split(' ');
            // The supply and sliding-scale flags are overwritten on every call, so with splits the
            // last TQ1 decides them for the whole treatment.
            newItem.IsSupply = hoaCodes.Any(c => c.Equals("SUPPLY", StringComparison.OrdinalIgnoreCase));

            newItem.IsSlidingScale = hoaCodes.Any(c => c.Equals("SLIDE", StringComparison.OrdinalIgnoreCase));
            CQ quantity = TQseg.Quantity;
            if (newItem.IsSlidingScale.Value == false)
            {
                if (!string.IsNullOrEmpty(quantity.Units?.Identifier?.Value))
                {
                    string[] slideIdentifiers = { "SLIDE", "VARIABLE" };
                    // When no SLIDE code was found, a quantity unit of SLIDE or VARIABLE, in any
                    // case, also marks a sliding scale.
                    newItem.IsSlidingScale = slideIdentifiers.Contains(quantity.Units.Identifier.Value.ToUpper());
                }
            }
            // Day patterns are computed against the split start when it has one, otherwise against
            // the treatment start, which matters for the initial-delay codes.
            CommonCalculateScheduleDays(newItem, hoaCodes, sched, newSplit?.StartDate ?? newItem.StartDate, out bool RepeatPatternIsPRN);

            //Mark newitem or Mark split as PRN if RepeatPatternIsPRN from call above
            if (RepeatPatternIsPRN)
            {
                PRN = true;
            }

            //setting PRN if TQ1-9
            if (!PRN && TQseg.PriorityRepetitionsUsed == 1 && TQseg.GetPriority(0).Identifier.Value == "PRN")
            {
                PRN = true;
            }

            //set PRN on the specific Split
            if (newSplit != null)
            {
                newSplit.IsPRN = PRN;
            }

            // A once-only schedule ends on the last minute of its start day; for example, a start
            // at 14:00 ends at 23:59 the same day. Once is forced on, Daily off, and EveryNDays
            // set to 9999.
            if (sched.Once || hoaCodes.Any(hoa => hoa.ToUpper().Equals("ONCE")))
            {
                newItem.EndDate = (newSplit?.StartDate ?? newItem.StartDate).AddDays(1).Date.AddMinutes(-1);
                sched.Once = true; sched.Daily = false; sched.EveryNDays = 9999;
            }
            
            //Explicit Times Buildout: sets sched.TimeOfDay            
            if (TQseg.ExplicitTimeRepetitionsUsed > 0 && !PRN)
            {
                List<string> tempInvalidAdminTimes = new List<string>();
                ScheduleDataList scheduleList = newSplit?.Schedules ?? newItem.Schedules;
                foreach (var time in TQseg.GetExplicitTime())
                {
                    // Each explicit time field may hold several comma-separated values, and custom
                    // time codes expand into their own times, so one field can produce several
                    // schedules.
                    foreach (var currentVal in GetAllTimeValues(time.Value, customTimeCodes))
                    {
                        //Explicit Times - Calculate Admin Time Errors
                        string msg = "";
                        DateTime? adjustedTime;
                        DateTime? adjustedTimeEnd = null;
                        // CalculateAdminTime returns the time and optional end, and reports
                        // problems through msg; a value that yields neither a time nor a message
                        // is skipped entirely.
                        adjustedTime = ProviderUtils.CalculateAdminTime(currentVal, ref msg, ref adjustedTimeEnd);
                        if (adjustedTime != null || msg.Length > 0)
                        {
                            var tempSched = sched.Clone();

                            // The time code comes from the relative-time list entry matching this
                            // time, or is the time text itself.
                            tempSched.TimeCode = GetRelativeTime(TQseg, currentVal);

                            if (adjustedTime != null)
                            {
                                tempSched.TimeOfDay = (DateTime)adjustedTime;
                                tempSched.TimeOfDayEnd = adjustedTimeEnd;

                                if (newSplit != null)
                                {
                                    // When the split start falls on another date than the admin
                                    // time, it is rebuilt through Utilities.ReplaceTime with that
                                    // time.
                                    if (newSplit.StartDate.HasValue && newSplit.StartDate.Value.Date != ((DateTime)adjustedTime).Date)
                                    {
                                        // If the date portion of Split's time is different than the current date (adjusted Time).
                                        newSplit.StartDate = Utilities.ReplaceTime(newSplit.StartDate.Value, (DateTime)adjustedTime);
                                    }
                                }
                                if (newSplit != null)
                                {
                                    if (newSplit.EndDate.HasValue && adjustedTimeEnd.HasValue)
                                    {
                                        // When the split end and the admin time end both exist and
                                        // differ, the schedule end is rebuilt through
                                        // Utilities.ReplaceTime from the split end date and the
                                        // admin end time.
                                        if (newSplit.EndDate.Value != adjustedTimeEnd.Value)
                                        {
                                            tempSched.TimeOfDayEnd = Utilities.ReplaceTime(newSplit.EndDate.Value, adjustedTimeEnd.Value);
                                        }
                                    }
                                }
                            }
                            if (msg.Length > 0)
                            {
                                // A value with a message is first offered to ApplyAdminTimeFlag,
                                // which can set flags on the item and switch PRN on through the
                                // ref argument. Only values it rejects are recorded as invalid,
                                // and their schedule is kept only when common times are supported.
                                if (!ProviderUtils.ApplyAdminTimeFlag(currentVal, newItem, ref PRN))
                                {
                                    tempInvalidAdminTimes.Add(currentVal);
                                    tempSched.ValidationIssues.AddIssue(ValidationIssueLevel.Error, msg);
                                    Trace(5, "Admin Time '" + currentVal + "' Invalid!");
                                    if (supportCommonTimes)
                                    {
                                        scheduleList.Add(tempSched);
                                    }
                                }
                            }
                            else
                            {
                                // A blank value still produces a schedule, but with an error issue
                                // attached.
                                if (string.IsNullOrWhiteSpace(currentVal))
                                {
                                    tempSched.ValidationIssues.AddIssue(ValidationIssueLevel.Error, msg);
                                }
                                scheduleList.Add(tempSched);
                            }
                        }
                    }
                }

                // After CleanInvalidAdminTimes, whatever invalid times remain are reported as one
                // Important issue on the split, or on the treatment when there is no split.
                ProviderUtils.CleanInvalidAdminTimes(tempInvalidAdminTimes);
                if (tempInvalidAdminTimes.Count > 0)
                {
                    DataItemBase issueOwner;
                    if (newSplit == null)
                        issueOwner = newItem;
                    else
                        issueOwner = newSplit;
                    issueOwner.ValidationIssues.AddIssue(ValidationIssueLevel.Important, "Unrecognized Admin Times Specified: " +
                        string.Join(",", tempInvalidAdminTimes.ToArray()));
                }
            }
            return PRN;
        }

        private string GetRelativeTime(TQ1 tq1, string forTime)
        {
            // A relative time is used only when the relative list has entries and its count equals
            // the explicit time count, so entries can be paired by index. For example, with times
            // 0800 and 2000 and two relative entries, asking for 2000 returns the second entry's
            // quantity text in upper case.
            if (tq1.RelativeTimeAndUnitsRepetitionsUsed > 0)
            {
                List<string> times = tq1.GetExplicitTime().Select(v => v.Value).ToList();
                List<string> quantities = tq1.GetRelativeTimeAndUnits().Select(cq => (cq.Quantity).ToString()).ToList();
                if (quantities.Count == times.Count)
                {
                    // The lookup matches whole explicit time values, so a value that came out of a
                    // comma list or a custom code expansion is not found and comes back unchanged.
                    int ix = times.IndexOf(forTime);
                    if (ix > -1 && quantities.Count > ix && !string.IsNullOrEmpty(quantities[ix]))
                    {
                        return quantities[ix].ToUpper();
                    }
                }
            }
            return forTime;
        }


        private string[] GetAllTimeValues(string rawValues, TimeCodeList customTimeCodes)
        {
            List<string> valueList = new List<string>();
            // Values are split on commas and blank ones skipped; the rest are passed on untrimmed.
            foreach (var currentVal in rawValues.Split(','))
            {
                if (currentVal.Trim() != "")
                {
                    TimeCode codeObj = null;
                    if (customTimeCodes != null)
                    {
                        // A value that matches a custom time code is replaced by all the times of
                        // that code; other values are kept as they are. For example, "BID,1300"
                        // with a custom BID code gives BID's times followed by "1300".
                        codeObj = customTimeCodes[currentVal];
                    }
                    if (codeObj != null)
                    {
                        valueList.AddRange(codeObj.TimesOfDay);
                    }
                    else
                    {
                        valueList.Add(currentVal);
                    }
                }
            }

            return valueList.ToArray();
        }

        /// <summary>
        /// Derived Providers can override this method if they need to handle special hoa codes
        /// </summary>
        /// <param name="newItem"></param>
        /// <param name="code"></param>
        /// <param name="schedData"></param>
        protected virtual void CalculateNonStandardHoa(TreatmentData newItem, string code, ScheduleData schedData, DateTime startDate)
        {
        }

        /// <summary>
        /// On the DrugItem Schedule Data is Populated with {hoaCodes or code, sched, newItem}(for each schedule)
        /// </summary>
        /// <param name="hoaCodes">Most commonly Just One</param>
        /// <param name="schedData">Data for a schedule of a drug/Treatment/Med</param>
        public virtual void CommonCalculateScheduleDays(TreatmentData newItem, string[] hoaCodes, ScheduleData schedData, DateTime startDate, out bool PRN)
        {
            // Every schedule starts as daily and non-PRN; each code below can refine that, and a
            // later code can overwrite what an earlier one set.
            schedData.Daily = true;
            PRN = false;
            //
            // Verify that each HOA code
            //
            foreach (string code in hoaCodes)
            {
                // The PRN check is case-sensitive and does not stop the chain, so "PRN" is still
                // offered to the checks below.
                if (code == "PRN")
                {
                    PRN = true;
                }
                // ODD and EVEN both set a two-day interval; nothing in this method tells them
                // apart.
                if (code.ToUpper() == "ODD")
                {
                    schedData.EveryNDays = 2;
                }
                else if (code.ToUpper() == "EVEN")
                {
                    schedData.EveryNDays = 2;
                }
                else if (code.ToUpper() == "ONCE")
                {
                    schedData.Daily = false;
                    schedData.Once = true;
                    schedData.EveryNDays = 9999;
                }
                else if (ProviderUtils.CalculateAdminFrequency(code, schedData))
                {
                }
                //QW1-7
                else if (Regex.IsMatch(code, "^QW[1-7]$", RegexOptions.IgnoreCase))
                {
                    int days;
                    // Codes QW1 to QW7 select the single day given by the digit after "QW".
                    days = int.Parse(code[2].ToString());
                    SelectDayInSchedule(schedData, days, true);
                }
                //Q1W1-7
                //Q2W1-7
                //Q3W1-7
                else if (Regex.IsMatch(code, "^Q[0-9]+W[1-7]$", RegexOptions.IgnoreCase))
                {
                    // Q<n>W<d> repeats every n weeks from the first day whose DayOfWeek number
                    // equals d minus one, where Sunday is 0. For example, Q2W2 with a Thursday
                    // start finds Monday four days on, giving a delay of 4 and an interval of 14
                    // days.
                    int freq = int.Parse(code.Substring(1, code.IndexOf('W') - 1));
                    int cyle = int.Parse(code.Substring(code.Length - 1));
                    for (int n = 0; n <= 7; n++)
                    {
                        if ((int)startDate.AddDays(n).DayOfWeek == cyle - 1)
                        {
                            schedData.InitialDelayDays = n;
                            break;
                        }
                    }

                    schedData.EveryNDays = freq * 7;
                }
                //QW0111101, only sceduleData[0] is built, and used, on MED:  **NOTE schedulelist already present
                else if (Regex.IsMatch(code, "^QW[0-1;A-Z]{7}$", RegexOptions.IgnoreCase))
                {
                    // The last seven characters are day flags, '0' meaning off and any other
                    // character on; for example, QW0111110 selects days 2 to 6 and deselects 1 and
                    // 7.
                    char[] chars = code.Substring(code.Length - 7).ToCharArray();
                    int n = 1;
                    if (n == 1)
                    {
                        for (int x = 0; x < chars.Length; x++)
                        {
                            SelectDayInSchedule(schedData, x + 1, chars[x] != '0');
                        }
                    }
                    else
                    {
                        schedData.EveryNDays = n * 7;
                    }
                }
                //QJ612
                //QJ6,12
                //QJ6 - Not Recognized but Should be
                //QJ6.5
                //QJ612VD
                //QJ6,12VD
                else if (Regex.IsMatch(code, "^QJ[0-9]+", RegexOptions.IgnoreCase))
                {
                    // Each character after the J is parsed as a single-digit day, so QJ135 selects
                    // days 1, 3 and 5, passing an extra true flag to SelectDayInSchedule.
                    foreach (var xc in code.Split('J')[1].ToCharArray())
                    {
                        int day = int.Parse(xc.ToString());
                        SelectDayInSchedule(schedData, day, true, true);
                    }
                }
                //QW1,2,6,7
                //QW1,2,3,4,5,6,7 
                //QW1,2,3,4,5,6
                else if (Regex.IsMatch(code, "^QW[1-7],[1-7]", RegexOptions.IgnoreCase))
                {
                    // A comma list after QW selects each listed day; for example, QW1,3,5 selects
                    // days 1, 3 and 5.
                    string[] allOtherDays = code.Substring(code.IndexOf('W') + 1).Split(',');
                    foreach (string wx in allOtherDays)
                    {
                        int day = int.Parse(wx);
                        SelectDayInSchedule(schedData, day, true);
                    }
                }
                //QM1
                //QM12
                //QM20,27
                //QM1,11,21
                //QM5,10,13,15,20,25,30
                //QM12,14
                else if (Regex.IsMatch(code, "^QM[0-9]+", RegexOptions.IgnoreCase))
                {
                    List<int> dayList = new List<int>();
                    // Comma-separated days of the month replace DaysOfMonth, and parts that are
                    // not numbers are skipped; for example, QM5,10 gives 5 and 10.
                    foreach (string mx in code.Substring(code.IndexOf('M') + 1).Split(','))
                    {
                        int day = 0;
                        if (int.TryParse(mx, out day))
                        {
                            dayList.Add(day);
                        }
                    }
                    schedData.DaysOfMonth = dayList.ToArray();
                }
                //Q1M1
                //Q3M19
                //Q2M27
                else if (Regex.IsMatch(code, "^Q[0-9]+M[0-9]+$", RegexOptions.IgnoreCase))
                {
                    int rep = int.Parse(code.Substring(1, code.IndexOf('M') - 1));
                    int day = int.Parse(code.Substring(code.IndexOf('M') + 1));
                    // Q<n>M<d> waits until the next date whose day of month is d, within 32 days,
                    // then repeats every n times 30 days. For example, Q3M19 from the 10th gives a
                    // delay of 9 and an interval of 90; when no such date is found, the delay is
                    // left unchanged.
                    for (int n = 0; n <= 32; n++)
                    {
                        if (startDate.AddDays(n).Day == day)
                        {
                            schedData.InitialDelayDays = n;
                            break;
                        }
                    }
                    schedData.EveryNDays = rep * 30;
                }
                else
                {
                    //
                    // In case the provider wants to employee something unique.
                    //
                    CalculateNonStandardHoa(newItem, code, schedData, startDate);
                }
            }
        }


        #region Patient upload processing

        /// <summary>
        /// Handles patient messages. User can override in derived provider.
        /// </summary>
        protected override ProcessResult HandlePatientMessage(IMessage msg, MessageInfo msgInfo, out ErrorInfo errMsgOut)
        {
            errMsgOut = null;
            MSH msh = (MSH)msg.GetStructure("MSH");
            // PID and PV1 are fetched straight from the message root here, unlike the
            // FindFirstSegment lookup used by the order path.
            PID pid = (PID)msg.GetStructure("PID");
            PV1 pv1 = (PV1)msg.GetStructure("PV1");

            var patientCommand = new UpdatePatientCommand(msgInfo.FacilityId);
            patientCommand.Patient.PatientID = msgInfo.PatientId;
            // PopulatePatientData throws when the PV1 is missing, so that case ends in an
            // exception rather than Skipped.
            var success = PopulatePatientData(patientCommand.Patient, pid, pv1, msg, msgInfo);
            if (success)
            {
                //SOURCE MSG contends with batches and can get really large...
                if (!SupportBatches)
                {
                    // The raw message is attached only when batches are not supported, since batch
                    // input can be very large.
                    patientCommand.SourceEventMessage = msgInfo.RawMsg;
                }
                return ProcessPatientUploadCommand(patientCommand, ref errMsgOut);
            }
            return ProcessResult.Skipped;
        }

        #endregion

        #region Order processing

        /// <summary>
        /// Handles ORM O01
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="msgInfo"></param>
        /// <param name="forceImmediate"></param>
        /// <param name="errMsgOut"></param>
        /// <returns></returns>
        protected override ProcessResult HandleOrderMessage(IMessage msg, MessageInfo msgInfo, bool forceImmediate, out ErrorInfo errMsgOut)
        {
            errMsgOut = null;
            // Orders are processed at once when forced or when no queue exists. The command holds
            // one patient with one treatment, and its result maps to Success or Failure.
            if (forceImmediate || _patientListQueue == null)
            {
                var command = new UpdatePatientCommand(msgInfo.FacilityId);
                TreatmentDataList treatList = command.Patient.Treatments;
                TreatmentData newItem = treatList.CreateNew();
                command.Patient.PatientID = msgInfo.PatientId;
                if (!SupportBatches)
                {
                    command.SourceEventMessage = msgInfo.RawMsg;
                }
                // Patient data is filled first; when that returns false, the order is not mapped
                // at all and the message is skipped.
                if ((PopulatePatientData(command.Patient, msg, msgInfo)) && PopulateOrderData(newItem, msg))
                {
                    treatList.Add(newItem);
                    if (ProcessPatientCommand(command, out errMsgOut))
                    {
                        return ProcessResult.Success;
                    }
                    else
                    {
                        return ProcessResult.Failure;
                    }
                }
                else
                {
                    return ProcessResult.Skipped;
                }
            }
            else
            {
                // The queue-wide lock is taken before the per-patient lock; taking them in this
                // order in other code as well keeps the two from deadlocking.
                lock (_patientListQueue.EditLockSync)
                {
                    var queue = _patientListQueue.GetOrCreateQueue(msgInfo.FacilityId, msgInfo.PatientId, msgInfo.OrderId, false);
                    lock (queue.EditLockSync)
                    {
                        UpdatePatientCommand command = queue.Command;
                        // Raw messages pile up on the queued command, separated by a blank line,
                        // and this happens even when the order is skipped just after.
                        command.SourceEventMessage = (string.IsNullOrEmpty(command.SourceEventMessage) ? "" : command.SourceEventMessage + "\r\n\r\n") + msgInfo.RawMsg;
                        bool success = PopulatePatientData(command.Patient, msg, msgInfo);
                        TreatmentData newItem = command.Patient.Treatments.CreateNew();
                        if (success && PopulateOrderData(newItem, msg))
                        {
                            // The new treatment goes to the queue through AddOrderMessage rather
                            // than being added to the command's list here; Queued is returned only
                            // after a successful mapping.
                            _patientListQueue.AddOrderMessage(msgInfo.FacilityId, msgInfo.PatientId, msgInfo.OrderId, newItem, msg, msgInfo.RawMsg);
                        }
                        else
                        {
                            return ProcessResult.Skipped;
                        }
                    }
                    return ProcessResult.Queued;
                }
            }
        }

        /// <summary>
        /// This returns a list of diagnosis details from the Diagnosis Section of this HL7 Message
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        protected virtual string[] GetDiagnosisFromMessage(IMessage msg)
        {
            // A null filter accepts every DG1 regardless of its diagnosis type.
            return GetDiagnosisFromMessage(msg, null);
        }

        /// <summary>
        /// This returns a list of diagnosis details from the Diagnosis Section of this HL7 Message
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        protected virtual string[] GetDiagnosisFromMessage(IMessage msg, string filterType)
        {
            List<string> result = new List<string>();
            IStructure[] diagnosisSegments = FindSegmentList(msg, "DG1");
            // A message without DG1 segments returns an empty array unless the filter is DG, in
            // which case the RXE fallback below still applies.
            if (diagnosisSegments.Count() == 0 && filterType != "DG")
                return result.ToArray();
            foreach (DG1 dgSeg in diagnosisSegments)
            {
                // A DG1 matches when there is no filter or its type equals the filter. The
                // description is preferred over the code text, and duplicates are dropped while
                // first-seen order is kept.
                if (string.IsNullOrEmpty(filterType) || filterType == dgSeg.DiagnosisType.Value)
                {
                    string diagnosis = dgSeg.DiagnosisDescription.Value ?? dgSeg.DiagnosisCodeDG1.Text.Value;
                    if ((diagnosis != null) && !result.Contains(diagnosis))
                        result.Add(diagnosis);
                }
                // With the "DG" filter, a type F segment is taken only while nothing has been
                // collected yet. Segments typed F then DG give both; DG then F gives only the DG
                // one.
                if (result.Count == 0 && filterType != null && filterType == "DG" && (dgSeg.DiagnosisType.Value != null && dgSeg.DiagnosisType.Value.Equals("F")))
                {
                    //Diagnosis type 'F' is also accepted when 'DG' is requested and nothing was found yet
                    var giveIndication = dgSeg.DiagnosisCodeDG1;
                    if (giveIndication != null)
                    {
                        string diagnosis = dgSeg.DiagnosisDescription.Value ?? giveIndication.Text.Value;
                        if ((diagnosis != null) && !result.Contains(diagnosis))
                            result.Add(diagnosis);
                    }
                }
            }

            //Fall back to the give indication of the RXE segment
            if (result.Count == 0 && filterType != null && filterType.Equals("DG"))
            {
                // As a last resort for "DG", the text of the first RXE give indication is
                // returned, with CRLF turned into spaces.
                var giveIndication = this.FindFirstSegment<RXE>(msg, "RXE");
                if (giveIndication != null)
                {
                    if (giveIndication.GiveIndicationRepetitionsUsed > 0)
                    {
                        CE gi = giveIndication.GetGiveIndication(0);
                        if (!string.IsNullOrEmpty(gi.Text.Value))
                        {
                            result.Add(gi.Text.Value.Replace("\r\n", " "));
                        }
                    }
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// This returns the Diagnosis Code from the Diagnosis Segment of this order
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public string GetDiagnosisCode(IMessage msg, Type forceSegmentType = null)
        {
            // Coding system names are compared after upper-casing, so "icd10" matches "ICD10".
            string[] icd10Identifiers = { "I10", "ICD10", "I0", "I10C" };
            try
            {
                // A null forceSegmentType searches DG1, then RXO, then RXE, and returns the first
                // code found; a type limits the search to that one source.
                if (forceSegmentType == null || forceSegmentType == typeof(DG1))
                {
                    var dg1 = FindSegmentList(msg, "DG1").FirstOrDefault(d =>
                    {
                        if (d is Segment.DG1)
                        {
                            // A DG1 qualifies when its coding method is in the list and its
                            // diagnosis type is null, "DG" or "F". When the chosen DG1 has an
                            // empty code, the search moves on to the RXO segments.
                            if (((Segment.DG1)d).DiagnosisCodingMethod.Value != null && (((Segment.DG1)d).DiagnosisType.Value == null || ((Segment.DG1)d).DiagnosisType.Value == "DG" || ((Segment.DG1)d).DiagnosisType.Value == "F"))
                                return icd10Identifiers.Contains(((Segment.DG1)d).DiagnosisCodingMethod.Value.ToUpper());
                        }
                        return false;
                    });
                    if (dg1 != null && !string.IsNullOrEmpty(((Segment.DG1)dg1).DiagnosisCodeDG1.Identifier.Value))
                    {
                        return ((Segment.DG1)dg1).DiagnosisCodeDG1.Identifier.Value.ToUpper();
                    }
                }
                if (forceSegmentType == null || forceSegmentType == typeof(RXO))
                {
                    // Only the first indication of each RXO is considered, and the first one whose
                    // coding system is in the list supplies the code.
                    var givenIndications = FindSegmentList(msg, "RXO")
                        .Where(d => ((RXO)d).IndicationRepetitionsUsed > 0)
                        .Select(item => ((RXO)item).GetIndication(0)).Where(diag => diag != null && diag.NameOfCodingSystem.Value != null && icd10Identifiers.Contains(diag.NameOfCodingSystem.Value.ToUpper()));
                    var givenIndication = givenIndications.FirstOrDefault();

                    if (givenIndication != null)
                    {
                        return givenIndication.Identifier.Value.ToUpper();
                    }
                }
                if (forceSegmentType == null || forceSegmentType == typeof(RXE))
                {
                    var rxeSegment = FindFirstSegment<IStructure>(msg, "RXE");
                    if (rxeSegment != null)
                    {
                        var rxe = (RXE)rxeSegment;
                        if (rxe.GiveIndicationRepetitionsUsed > 0)
                        {
                            CE gi = rxe.GetGiveIndication(0);
                            // The first RXE give indication counts only when its coding system is
                            // in the list; a null coding system never matches.
                            if (icd10Identifiers.Contains(gi.NameOfCodingSystem.Value?.ToUpper()))
                            {
                                return gi.Identifier.Value.ToUpper();
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception is traced and null is returned, the same result as finding no
                // code.
                Trace(0, string.Format("Error in GetDiagnosisCode: {0}", ex));
            }
            return null;
        }

        /// <summary>
        /// This returns a list of drug names for drugs the patient is allergic to
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        protected string[] GetAllergiesFromMessage(IMessage msg)
        {
            List<string> result = new List<string>();
            foreach (Segment.AL1 alSeg in FindSegmentList(msg, "AL1"))
            {
                // The allergen text is preferred over the identifier; duplicates are dropped and
                // the order of appearance is kept.
                string allergen = alSeg.AllergenCodeMnemonicDescription.Text.Value ?? alSeg.AllergenCodeMnemonicDescription.Identifier.Value;
                if (allergen != null && !result.Contains(allergen))
                    result.Add(allergen);
            }
            return result.ToArray();
        }

        /// <summary>
        /// This returns a list of notes in the Notes Section of this HL7 Message
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public string[] GetNotesFromMessage(IMessage msg)
        {
            return GetNotesFromMessage(msg, null);
        }

        /// <summary>
        /// This returns a list of notes in the Notes Section of this HL7 Message
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public string[] GetNotesFromMessage(IMessage msg, string noteTypeFilter)
        {
            List<string> rawNotes = new List<string>();
            foreach (Segment.NTE nte in FindSegmentList(msg, "NTE"))
            {
                // Every comment repetition of every NTE is read. Empty and duplicate comments are
                // skipped, and a filter keeps only comments whose NTE comment type identifier
                // equals it.
                for (int i = 0; i < nte.CommentRepetitionsUsed; i++)
                {
                    string comment = nte.GetComment(i).Value;
                    if (!string.IsNullOrEmpty(comment) && !rawNotes.Contains(comment))
                    {
                        if (noteTypeFilter == null || nte.CommentType.Identifier.Value == noteTypeFilter)
                        {
                            rawNotes.Add(comment);
                        }
                    }
                }
            }
            return rawNotes.ToArray();
        }

        /// <summary>
        /// User can override in derived provider
        /// </summary>
        /// <param name="patient"></param>
        /// <param name="msg"></param>
        protected override bool PopulatePatientData(PatientData patient, IMessage msg, MessageInfo msgInfo)
        {
            PID pid = FindFirstSegment<PID>(msg, "PID");
            PV1 pv1 = FindFirstSegment<PV1>(msg, "PV1");
            // Uses the first PID and PV1 found anywhere in the message, so grouped messages work
            // here as well.
            return PopulatePatientData(patient, pid, pv1, msg, msgInfo);
        }

        /// <summary>
        /// User can override in derived provider
        /// </summary>
        /// <param name="patient"></param>
        /// <param name="PIDseg"></param>
        protected virtual bool PopulatePatientData(PatientData patient, Segment.PID PIDseg, Segment.PV1 PVseg, IMessage msg, MessageInfo msgInfo)
        {
            patient.MessageType = msgInfo.MsgType;
            patient.FirstName = PIDseg.GetPatientName(0).GivenName.Value?.Trim();
            patient.LastName = PIDseg.GetPatientName(0).FamilyName.Surname.Value?.Trim();
            // The nickname is filled from the first alias with a surname, and only when the
            // patient has none yet, so an existing nickname is not replaced.
            if (string.IsNullOrEmpty(patient.Nickname))
            {
                string aliasLastName = PIDseg.GetPatientAlias().FirstOrDefault(a => !string.IsNullOrEmpty(a.FamilyName.Surname.Value))?.FamilyName.Surname.Value;
                if (!string.IsNullOrEmpty(aliasLastName))
                {
                    patient.Nickname = aliasLastName;
                }
            }
            DateTime? departureDate = null;

            if (PIDseg.AdministrativeSex.Value != null)
            {
                patient.Gender = PIDseg.AdministrativeSex.Value;
            }

            if (IsValidDateValue(PIDseg.DateTimeOfBirth.Time.Value))
            {
                patient.DOB = PIDseg.DateTimeOfBirth.Time.GetAsDate();
            }
            if (PIDseg.SSNNumberPatient.Value != null)
            {
                patient.SSNLast4 = PIDseg.SSNNumberPatient.Value;
            }

            // The medical record number comes from the patient account number, and only when its
            // ID is non-empty.
            if (!string.IsNullOrEmpty(PIDseg.PatientAccountNumber.IDNumber.Value))
            {
                patient.MedicalRecordNo = PIDseg.PatientAccountNumber.IDNumber.Value;
            }


            // A PV1 is required. Without one the method throws, after the PID fields above have
            // already been written to the patient.
            if (PVseg != null)
            {
                GetPhysicianData(PVseg, patient);
                // The room is built from floor, room and bed by GetRoomNumber; the point of care,
                // when not blank, becomes the cart external id.
                patient.Room = GetRoomNumber(PVseg.AssignedPatientLocation.Floor.Value, PVseg.AssignedPatientLocation.Room.Value, PVseg.AssignedPatientLocation.Bed.Value);

                if(!string.IsNullOrWhiteSpace(PVseg.AssignedPatientLocation.PointOfCare.Value))
                {
                    patient.CartExternalId = PVseg.AssignedPatientLocation.PointOfCare.Value;
                }

                if (IsValidDateValue(PVseg.AdmitDateTime.Time.Value))
                {
                    patient.AdminDate = PVseg.AdmitDateTime.Time.GetAsDate();
                }

                if (PVseg.DischargeDateTimeRepetitionsUsed > 0 && IsValidDateValue(PVseg.GetDischargeDateTime(0).Time.Value))
                {
                    departureDate = PVseg.GetDischargeDateTime(0).Time.GetAsDate();
                    // A discharge time becomes the departure date only when it is after admission
                    // or no admission date is known.
                    if (!patient.AdminDate.HasValue || departureDate.Value > patient.AdminDate.Value)
                    {
                        patient.DepartureDate = departureDate.Value;
                    }
                }
                if (patient.IsDietSupported)
                {
                    // With diet support on, the diet text is preferred over the identifier.
                    if (!string.IsNullOrEmpty(PVseg.DietType.Identifier?.Value) || !string.IsNullOrEmpty(PVseg.DietType.Text?.Value))
                    {
                        if (!string.IsNullOrEmpty(PVseg.DietType.Text?.Value))
                        {
                            patient.Diet = PVseg.DietType.Text.Value;
                        }
                        else if (!string.IsNullOrEmpty(PVseg.DietType.Identifier?.Value))
                        {
                            patient.Diet = PVseg.DietType.Identifier.Value;
                        }
                    }
                }
                patient.IsPseudoPatient = IsPseudoPatient(PVseg, PIDseg);
            }
            else
            {
                throw new NullReferenceException("PV1 segment is missing");
            }
            // The ADT A03 and A23 events, or a discharge dated today or earlier, make the patient
            // inactive. A discharge dated tomorrow leaves the patient active, with the departure
            // date set.
            if (msgInfo.MsgType == "ADT^A03" || msgInfo.MsgType == "ADT^A23" || (departureDate.HasValue && departureDate.Value.Date <= DateTime.Today))
            {
                patient.IsActive = false;
                if (patient.DepartureDate == null)
                {
                    // Without a departure date the current time is used, unless a discharge
                    // repetition exists, whose time then replaces it.
                    patient.DepartureDate = DateTime.Now;
                    if (PVseg.DischargeDateTimeRepetitionsUsed > 0)
                    {
                        patient.DepartureDate = PVseg.GetDischargeDateTime(0).Time.GetAsDate();
                    }
                }
            }
            // Diagnoses, without a type filter, and allergies are refreshed only from ADT
            // messages; RDE and RDS messages mark diagnoses as unsupported instead.
            if (msgInfo.MsgType.Contains("ADT"))
            {
                patient.Diagnosis = string.Join(", ", GetDiagnosisFromMessage(msg));
                patient.Allergies = string.Join(", ", GetAllergiesFromMessage(msg));
            }
            if (msgInfo.MsgType.StartsWith("RDE") || msgInfo.MsgType.StartsWith("RDS"))
            {
                patient.IsDiagnosesSupported = false;
            }
            if (string.IsNullOrEmpty(patient.SSNLast4))
            {
                // When no SSN has been set, an identifier list entry typed "SS" supplies its last
                // four characters, but only when the ID is longer than four; for example,
                // "123456789" gives "6789".
                var ssn = PIDseg.GetPatientIdentifierList().FirstOrDefault(i => !string.IsNullOrEmpty(i.IdentifierTypeCode.Value) && i.IdentifierTypeCode.Value.Equals("SS"));
                if (ssn != null && ssn.IDNumber.Value.Length > 4)
                {
                    patient.SSNLast4 = ssn.IDNumber.Value.Substring(ssn.IDNumber.Value.Length - 4);
                }
            }
            // Every path that returns gives true; the failure cases throw instead.
            return true;
        }

        /// <summary>
        /// Returns true if this message/patient is some sort of pseudo-patient
        /// </summary>
        /// <param name="pv1Segment"></param>
        /// <param name="pidSegment"></param>
        /// <returns></returns>
        public bool IsPseudoPatient(PV1 pv1Segment, PID pidSegment)
        {
            if (pv1Segment != null && pidSegment != null)
            {
                // Null fields become empty strings so the checks below need no null tests.
                string patientClass = pv1Segment.PatientClass.Value ?? string.Empty;
                string firstName = (pidSegment.PatientNameRepetitionsUsed > 0 ? (pidSegment.GetPatientName(0).GivenName.Value) : "") ?? string.Empty;
                string patientType = pv1Segment.PatientType.Value ?? string.Empty;
                string familyNameAlias = pidSegment.GetPatientAlias().FirstOrDefault(a => !string.IsNullOrEmpty(a.FamilyName.Surname.Value))?.FamilyName.Surname.Value ?? string.Empty;

                // The test is a substring check against "CN", so classes "C", "N" and "CN" are
                // never pseudo; an empty class is always examined.
                if (string.IsNullOrEmpty(patientClass) || !"CN".Contains(patientClass))
                {
                    // Any one marker is enough: "*PSEUDO*" in the first name, or a patient type or
                    // alias surname equal to "PSEUDO", all ignoring case. For example, class "I"
                    // with first name "Test*pseudo*" is pseudo.
                    if (firstName.ToUpper().Contains("*PSEUDO*") ||
                        patientType.Equals("PSEUDO", StringComparison.OrdinalIgnoreCase) ||
                        familyNameAlias.Equals("PSEUDO", StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sends and receives a string of HL7 data
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="ipAddress"></param>
        /// <param name="portNo"></param>
        /// <param name="timeoutSeconds"></param>
        /// <returns></returns>
        public VendorResponse SendReceiveMessage(string msg, string ipAddress, int portNo, int timeoutSeconds)
        {
            VendorResponse response = new VendorResponse();
            response.MessageSent = msg;
            response.Successful = false;

            LogMessage("SENT", msg);

            using (SocketClient socketClient = new SocketClient(ipAddress, portNo))
            {
                // The text is wrapped in MLLP framing, a 0x0B start byte and a 0x1C end byte with
                // carriage returns, before the CRLF pairs are reduced to single carriage returns.
                msg = (char)0x0B + msg + (char)0x0D + (char)0x1C + (char)0x0D;
                msg = msg.Replace("\r\n", "\r");
                // The timeout is given in seconds and passed on in milliseconds; for example, 30
                // becomes 30000.
                response.ResponseMessage = socketClient.SendReceive(msg, timeoutSeconds * 1000);
            }

            LogMessage("RECEIVED", response.ResponseMessage);

            string msgType;
            // The reply goes through LoadMessage, which strips the framing; a reply that fails to
            // parse throws out of this method.
            IMessage respMsg = LoadMessage(response.ResponseMessage, out msgType);

            MSH msh = (MSH)respMsg.GetStructure("MSH");

            ERR msgError = this.FindFirstSegment<ERR>(respMsg, "ERR");
            if (msgError != null)
            {
                List<string> errors = new List<string>();
                // A user message in the ERR segment is used alone. Otherwise the first error code
                // and location and the first error location are both described, and any lines
                // found become one HL7Exception.
                if (!string.IsNullOrEmpty(msgError.UserMessage.Value))
                {
                    errors.Add(msgError.UserMessage.Value);
                }
                else
                {
                    if (msgError.ErrorCodeAndLocationRepetitionsUsed > 0)
                    {
                        ELD errorLoc = msgError.GetErrorCodeAndLocation(0);
                        errors.Add(string.Format("Error {0} occurred in Segment {1}, Position {2}", errorLoc.CodeIdentifyingError.Identifier.Value, errorLoc.SegmentID.Value, errorLoc.SegmentSequence.Value));
                    }
                    if (msgError.ErrorLocationRepetitionsUsed > 0)
                    {
                        ERL errorLoc = msgError.GetErrorLocation(0);
                        errors.Add(string.Format("Error in Field {0}-{1}; {2}-{3}", errorLoc.SegmentID.Value, errorLoc.FieldPosition.Value ?? errorLoc.SegmentSequence.Value, msgError.HL7ErrorCode.Text.Value, msgError.UserMessage.Value));
                    }
                }
                if (errors.Count > 0)
                {
                    response.Error = new NHapi.Base.HL7Exception(string.Join("\r\n", errors.ToArray()));
                }
            }

            if (respMsg is Message.ACK)
            {
                Message.ACK ack = (Message.ACK)respMsg;
                MSA msaSegment = FindFirstSegment<MSA>(respMsg, "MSA");
                if (msaSegment != null)
                {
                    //AA = Success
                    switch (msaSegment.AcknowledgmentCode.Value)
                    {
                        case "AA":
                            // Only AA marks success. AE and AR store the acknowledgement text
                            // under their code, and any other code, or a reply that is not an ACK,
                            // leaves Successful false.
                            response.Successful = true;
                            break;
                        case "AE":
                            response.Data.Add(msaSegment.AcknowledgmentCode.Value, "Application Error [AE] " + msaSegment.TextMessage.Value);
                            break;
                        case "AR":
                            response.Data.Add(msaSegment.AcknowledgmentCode.Value, "Application Rejected Request [AR] " + msaSegment.TextMessage.Value);
                            break;
                    }
                }
            }
            return response;
        }

        #endregion

        #region Common Implementations

        /// <summary>
        /// Applies the common version of Start Date from the TQ1 Tag to the TreatmentData object
        /// </summary>
        /// <param name="treat">Treatment</param>
        /// <param name="tq1Segs">Segment return from call, i.e.: msg.GetAll("TQ1") </param>
        /// <param name="onlyAllowEarlier">if True then we only allow the start date to be changed if it would be earlier. </param>
        protected static void ApplyStartDateFromTQ1(TreatmentData treat, IStructure[] tq1Segs, bool onlyAllowEarlier)
        {
            // The earliest valid TQ1 start wins; for example, starts at 08:00 and 06:00 give
            // 06:00. Every element must be a TQ1, since the loop casts each one.
            var newStart = DateTime.MaxValue;
            foreach (TQ1 tq1 in tq1Segs)
            {
                //this level of TQ1's StartDateTime refers to 'Administration/Treatment Start Date'...
                if (IsValidDateValue(tq1.StartDateTime.Time.Value))
                {
                    var tq1Start = tq1.StartDateTime.Time.GetAsDate();
                    if (tq1Start < newStart)
                    {
                        newStart = tq1Start;
                    }
                }
            }
            if (newStart < DateTime.MaxValue)
            {
                // With onlyAllowEarlier, the treatment start moves only backwards; without it, any
                // found start replaces the current one.
                if (!onlyAllowEarlier || newStart < treat.StartDate)
                {
                    treat.StartDate = newStart;
                }
            }
        }


        /// <summary>
        /// This method assigns the start date from the values on the splits.
        /// </summary>
        /// <param name="treat"></param>
        protected static void ApplyStartDateFromSplits(TreatmentData treat)
        {
            if (treat.SplitsExist)
            {
                DateTime startDate = treat.StartDate;

                //Collect all unique start dates of Schedule Splits
                List<DateTime> startDates = new List<DateTime>();
                foreach (var split in treat.Splits)
                {
                    // PRN splits are ignored. A split without its own start counts as the
                    // treatment start, and each distinct start is recorded once.
                    if (!split.IsPRN)
                    {
                        if ((split.StartDate != null))
                        {
                            if (!startDates.Contains(split.StartDate.Value))
                            {
                                startDates.Add(split.StartDate.Value);
                                continue;
                            }
                        }
                        if (split.StartDate == null && !startDates.Contains(startDate)) // First time there is a schedule (or only one schedule) no adjustment neede to time, that is stored on the actual drug.   
                        {
                            startDates.Add(startDate);
                        }
                    }
                }

                if (startDates.Count > 0)
                {
                    // The earliest collected start becomes the treatment start; for example,
                    // splits at 09:00 and one without a start on a 12:00 treatment give 09:00.
                    // When every split is PRN, nothing changes.
                    startDates.Sort();
                    treat.StartDate = startDates[0];
                }
            }
        }

        /// <summary>
        /// Applies the common version of Start Date from the RXE Tag to the TreatmentData object
        /// </summary>
        /// <param name="treat">Treatment</param>
        /// <param name="rxe">The RXE Tag from this Order Message</param>
        /// <param name="onlyAllowEarlier">if True then we only allow the start date to be changed if it would be earlier. </param>
        protected static void ApplyStartDateFromRXE(TreatmentData treat, RXE rxe, bool onlyAllowEarlier)
        {
            var newStart = DateTime.MaxValue;
            // Uses the RXE original order time as the candidate start, under the same
            // onlyAllowEarlier rule as the TQ1 version.
            if (IsValidDateValue(rxe.OriginalOrderDateTime.Time.Value))
            {
                var originalOrderDate = rxe.OriginalOrderDateTime.Time.GetAsDate();
                if (originalOrderDate < newStart)
                {
                    newStart = originalOrderDate;
                }
            }
            if (newStart < DateTime.MaxValue)
            {
                if (!onlyAllowEarlier || newStart < treat.StartDate)
                {
                    treat.StartDate = newStart;
                }
            }
        }
        #endregion

    }
}
