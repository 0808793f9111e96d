/*
 * Maps HL7 version 2.4 messages onto patient and treatment records on top of a base HL7 event
 * provider. It exposes several protected base operations as public wrappers and overrides the
 * hooks for message info, facility lookup, patient fields, order fields and reply text. Settings
 * such as active facility IDs, barcode source, trimming, supply keywords and custom SIG schedules
 * come from the parent provider given to the constructor, and are read each time a message is
 * handled. Order parsing walks the segments in message order: an ORC sets up state (the ORC itself
 * and a split sequence number) that the RXE after it reads, and each RXE builds schedules and then
 * merges duplicates.
 */
using NHapi.Base.Model;
using NHapi.Model.V24.Datatype;
using NHapi.Model.V24.Message;
using NHapi.Model.V24.Segment;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using GalsaNex.Pharmacy.DataInterface.Providers;
using GalsaNex.Pharmacy.DataProvider.HL7.Ralvotia.SupportClasses;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Ralvotia
{
    /// <summary>
    /// Version 2.4 message handler owned by a parent RalvotiaEventDataProvider, which supplies its
    /// configuration and may subscribe to its reply event.
    /// </summary>
    [Provider(false)]
    public class RalvotiaEventDataProvider_24 : BaseHL7EventProvider_24
    {
        /// <summary>
        /// Source of every configuration value read here; it is dereferenced without a null check,
        /// so the constructor must receive a real parent.
        /// </summary>
        private RalvotiaEventDataProvider _parentProvider;

        public RalvotiaEventDataProvider_24(RalvotiaEventDataProvider parent)
            : base("Ralvotia24")
        {
            _parentProvider = parent;
        }

        /// <summary>
        /// Public pass-through so the parent can parse event text without access to the protected
        /// base member; msgType comes back from the base parser.
        /// </summary>
        public IMessage LoadMessage(string eventData, out string msgType)
        {
            return base.LoadMessage(eventData, out msgType);
        }

        public MessageInfo GetMessageInfo(IMessage msg)
        {
            return GetMsgInfo(msg);
        }

        /// <summary>
        /// Uses the base info, then fills MsgType from MSH only when the base left it empty, and
        /// always replaces FacilityId with the value resolved from this class's facility rules.
        /// </summary>
        protected override MessageInfo GetMsgInfo(IMessage msg)
        {
            MessageInfo info = base.GetMsgInfo(msg);

            if (string.IsNullOrEmpty(info.MsgType))
                info.MsgType = GetMessageType(msg);

            info.FacilityId = GetFacilityId(msg);

            return info;
        }

        /// <summary>
        /// Resolves a facility key from MSH receiving application and receiving facility. A
        /// configured entry such as "APP|FAC|X" wins when its first two pipe-separated parts equal
        /// those two fields; the configured string is returned whole. With no match, or no
        /// configured list, the key is built as application|facility|security, for example
        /// "APP|FAC|" when MSH security is empty.
        /// </summary>
        protected string GetFacilityId(IMessage msg)
        {

            MSH msh = (MSH)msg.GetStructure("MSH");

            string recApp = msh.ReceivingApplication.NamespaceID.Value;
            string facilityId = msh.ReceivingFacility.NamespaceID.Value;

            string retVal = null;
            if (_parentProvider.ActiveFacilityIDs != null)
            {
                retVal = _parentProvider.ActiveFacilityIDs.FirstOrDefault(x =>
                {
                    string[] values = x.Split('|');
                    // Entries with fewer than two parts are skipped, so a bare "APP" entry never
                    // matches.
                    return (values.Length > 1 && values[0] == recApp && values[1] == facilityId);
                });
            }
            if (string.IsNullOrEmpty(retVal))
                return recApp + "|" + facilityId + "|" + msh.Security.Value;
            else
                return retVal;
        }

        /// <summary>
        /// Facility is recomputed here so the upload command uses the same key as GetMsgInfo even
        /// if msgInfo was built elsewhere.
        /// </summary>
        protected override string GetUploadCommand(IMessage msg, MessageInfo msgInfo)
        {
            msgInfo.FacilityId = GetFacilityId(msg);

            return base.GetUploadCommand(msg, msgInfo);
        }

        #region Custom Inbound Message Handling

        /// <summary>
        /// Normalises the packet text before parsing: each segment split on carriage return is
        /// trimmed and rejoined, so stray spaces or line feeds around segments are removed. Every
        /// piece gets a trailing carriage return, including the last one.
        /// </summary>
        public string HandleRawHL7Message(MessagePacket packet)
        {
            string cleanString = "";
            List<string> lines = new List<string>();
            lines.AddRange(packet.RawMessage.Split('\r'));
            foreach (string line in lines)
            {
                cleanString += line.Trim() + "\r";
            }
            packet.RawMessage = cleanString;

            // The packet's text is replaced before this call, so the caller sees the cleaned
            // message on the packet afterwards.
            string msgAck = HandleRawHL7Message(packet.RawMessage);

            // An exception recorded by the base handling is copied onto the packet so the caller
            // can inspect it along with the acknowledgement text.
            if (ErrorInfoMessage != null && ErrorInfoMessage.ParentException != null)
                packet.Exception = ErrorInfoMessage.ParentException;

            return msgAck;
        }

        public ProcessResult HandleMessage(IMessage msg, MessageInfo msgInfo, out ErrorInfo errMsgOut)
        {
            return base.HandleMessage(msg, msgInfo, out errMsgOut);
        }

        #region Message Acknowledgement processing

        /// <summary>
        /// Lets the owner build the acknowledgement text; the handler receives the incoming
        /// message, the outcome and any error details.
        /// </summary>
        public delegate string GetReplyMessageHandler(string incomingMsg, bool success, ErrorInfo error);
        public event GetReplyMessageHandler OnGetReplyMessage;
        /// <summary>
        /// Returns whatever the subscriber builds; with no subscriber the reply is null.
        /// </summary>
        protected override string GetReplyMsg(string incomingMsg, bool success, ErrorInfo error)
        {
            if (OnGetReplyMessage != null)
                return OnGetReplyMessage(incomingMsg, success, error);
            return null;
        }

        #endregion Message Acknowledgement processing

        #endregion Custom Inbound Message Handling

        #region Patient

        public ProcessResult HandlePatientMessage(IMessage msg, MessageInfo msgInfo, out ErrorInfo errMsgOut)
        {
            return base.HandlePatientMessage(msg, msgInfo, out errMsgOut);
        }

        public ProcessResult HandleOrderMessage(IMessage msg, MessageInfo msgInfo, bool forceImmediate, out ErrorInfo errMsgOut)
        {
            return base.HandleOrderMessage(msg, msgInfo, forceImmediate, out errMsgOut);
        }

        public bool PopulatePatientData(PatientData patient, IMessage msg, MessageInfo msgInfo)
        {
            return base.PopulatePatientData(patient, msg, msgInfo);
        }

        /// <summary>
        /// Adds site rules on top of the base patient mapping; the base result is ignored and true
        /// is returned.
        /// </summary>
        protected override bool PopulatePatientData(PatientData patient, PID PIDseg, PV1 PVseg, IMessage msg, MessageInfo msgInfo)
        {
            base.PopulatePatientData(patient, PIDseg, PVseg, msg, msgInfo);

            // Pharmacy order messages (types starting RDE or RDS) mark diagnoses as not supported
            // for the patient.
            if (msgInfo.MsgType.StartsWith("RDE") || msgInfo.MsgType.StartsWith("RDS"))
                patient.IsDiagnosesSupported = false;

            // The first attending doctor becomes the physician as "Surname, Given", for example
            // "SMITH, ANN"; skipped when PV1 is absent or the surname is empty.
            if (PVseg?.AttendingDoctorRepetitionsUsed > 0 && !string.IsNullOrEmpty(PVseg.GetAttendingDoctor(0).FamilyName.Surname.Value))
                patient.Physician = PVseg.GetAttendingDoctor(0).FamilyName.Surname.Value?.Trim() + ", " + PVseg.GetAttendingDoctor(0).GivenName.Value?.Trim();

            // ADT^A03 and ADT^A23 deactivate the patient. The departure time defaults to now and
            // is replaced by the first PV1 discharge date/time when one is present.
            if (msgInfo.MsgType == "ADT^A03" || msgInfo.MsgType == "ADT^A23")
            {
                patient.IsActive = false;

                patient.DepartureDate = DateTime.Now;
                if (PVseg?.DischargeDateTimeRepetitionsUsed > 0)
                    patient.DepartureDate = PVseg.GetDischargeDateTime(0).TimeOfAnEvent.GetAsDate();
            }
            return true;
        }

        #endregion Patient

        #region TreatmentData

        public bool PopulateOrderData(TreatmentData newItem, IMessage msg)
        {
            return base.PopulateOrderData(newItem, msg);
        }

        /// <summary>
        /// Fills one treatment from every segment in the message, in order. ORC segments set dates,
        /// barcode and reorder state and record a split sequence number. Each RXE after it sets
        /// drug, strength, supply and controlled flags and then builds schedules; RXR sets the
        /// route. It returns false as soon as an ORC is held or cancelled, after flagging the item
        /// to be ignored; otherwise it returns true after all segments.
        /// </summary>
        protected override bool PopulateOrderData(TreatmentData newItem, ORC ORCseg, RXE RXEseg, IStructure[] TQsegs, string eventType, IMessage msg)
        {
            bool allowSplitOrders = true;

            // Split sequence number from the latest ORC; it stays 0 when the parent placer number
            // is missing or not numeric, and 0 means the RXE fills the item rather than a split.
            int seqNo = 0;
            ORC orcStruct = null;
            string barcodeOption = _parentProvider.BarCodeSource;
            foreach (IStructure seg in GetAllSegments(msg))
            {
                switch (seg.GetStructureName())
                {
                    case "ORC":
                        orcStruct = (ORC)seg;
                        newItem.AllowScheduleCreation = true;

                        newItem.StartDate = orcStruct.OrderEffectiveDateTime.TimeOfAnEvent.GetAsDate();
                        // An effective date before 1900 is treated as missing, and both start
                        // dates fall back to today.
                        if (newItem.StartDate.Year < 1900)
                        {
                            newItem.StartDate = DateTime.Today;
                            newItem.CycleStartDate = DateTime.Today;
                        }

                        // For HL7 order control "DC", the transaction time becomes the end date
                        // and KeepOlderEndDate is set; schedule building later will not push this
                        // end date later.
                        if (orcStruct.OrderControl.Value == "DC")
                        {
                            newItem.EndDate = orcStruct.DateTimeOfTransaction.TimeOfAnEvent.GetAsDate();
                            newItem.KeepOlderEndDate = true;
                        }

                        // Held or cancelled orders are flagged as ignored (on hold), and parsing
                        // stops here.
                        if (orcStruct.OrderStatus.Value?.Equals("HD", StringComparison.OrdinalIgnoreCase) == true)
                        {
                            newItem.SetFlag(ProcessingFlags.OrderIgnoreHold);
                            return false;
                        }
                        else if (orcStruct.OrderControl.Value.Equals("CA", StringComparison.OrdinalIgnoreCase))
                        {
                            newItem.SetFlag(ProcessingFlags.OrderIgnoreHold);
                            return false;
                        }

                        newItem.UniqueId = orcStruct.OrderStatusModifier.Identifier.Value;
                        // A failed parse leaves seqNo at 0, which means no split.
                        int.TryParse(orcStruct.Parent.ParentSPlacerOrderNumber.EntityIdentifier.Value, out seqNo);

                        string reorderNumber = orcStruct.FillerOrderNumber.EntityIdentifier.Value;
                        if (!string.IsNullOrEmpty(reorderNumber))
                        {
                            // With either reorder-based barcode option, a non-empty filler order
                            // number becomes the barcode.
                            if (barcodeOption.Equals("Reorder Number") || barcodeOption.Equals("BOTH RX and Reorder number"))
                                newItem.BarCode = reorderNumber;
                        }

                        // TrimBarcode drops the first character, so "X123" becomes "123";
                        // one-character barcodes are left alone.
                        if (_parentProvider.TrimBarcode && !string.IsNullOrEmpty(newItem.BarCode) && newItem.BarCode.Length > 1)
                            newItem.BarCode = newItem.BarCode.Substring(1);


                        // A multi-value barcode is split on ";": "A;B;C" gives barcode "A" and
                        // alternate "B;C". Empty pieces are dropped, so ";A" gives just "A".
                        if (!string.IsNullOrEmpty(newItem.BarCode) && newItem.BarCode.Contains(";"))
                        {
                            List<string> values = new List<string>();
                            values.AddRange(newItem.BarCode.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries));
                            if (values.Count > 0)
                            {
                                newItem.BarCode = values[0];
                                values.RemoveAt(0);
                                newItem.AltBarCode = string.Join(";", values);
                            }
                        }

                        //Reorder Responses
                        if (eventType == "RE")
                        {
                            // Only status "CA" or "CM" counts as a reorder response, and only "CM"
                            // marks it successful. When several NTE segments carry comments, the
                            // last one becomes the status detail.
                            if (orcStruct.OrderStatus.Value == "CA" || orcStruct.OrderStatus.Value == "CM")
                            {
                                newItem.IsReorderResponse = true;
                                newItem.IsReorderSuccessful = orcStruct.OrderStatus.Value == "CM";
                                newItem.IgnoreHashCodeForExisting = true;

                                foreach (NTE note in FindSegmentList(msg, "NTE"))
                                {
                                    if (note.CommentRepetitionsUsed > 0)
                                        newItem.ReorderStatusDetails = note.GetComment(0).Value;
                                }
                            }
                        }


                        // The fill date is taken only when none is set yet and the ORC transaction
                        // time is a valid date.
                        if (!newItem.LastFillDate.HasValue && IsValidDateValue(ORCseg.DateTimeOfTransaction.TimeOfAnEvent.Value))
                            newItem.LastFillDate = ORCseg.DateTimeOfTransaction.TimeOfAnEvent.GetAsDate();
                        break;

                    case "RXE":
                        RXE rxeStruct = (RXE)seg;
                        SplitData newSplit = null;
                        // The prescription number is the primary RX code; a value made only of
                        // zeros, such as "0000", is cleared to null.
                        newItem.RXCode = rxeStruct.PrescriptionNumber.Value;
                        newItem.Prescriber = GetPrescriber(rxeStruct);

                        if (!string.IsNullOrWhiteSpace(newItem.RXCode) && Regex.IsMatch(newItem.RXCode, "^0+$"))
                            newItem.RXCode = null;

                        if (!string.IsNullOrEmpty(newItem.RXCode))
                        {
                            // With a reorder-based option, the RX code is used as the barcode only
                            // when no filler order number was applied earlier.
                            if (barcodeOption.Equals("Reorder Number") || barcodeOption.Equals("BOTH RX and Reorder number"))
                            {
                                if (string.IsNullOrEmpty(newItem.BarCode))
                                    newItem.BarCode = newItem.RXCode;
                            }
                        }
                        // With the "BOTH" option, a differing RX code replaces any alternate
                        // barcode set by the ";" split above.
                        if (barcodeOption.Equals("BOTH RX and Reorder number") && newItem.BarCode != newItem.RXCode)
                        {
                            newItem.AltBarCode = newItem.RXCode;
                        }

                        int refillCount;
                        if (int.TryParse(rxeStruct.NumberOfRefills.Value, out refillCount))
                            newItem.RefillCount = refillCount;

                        // The first provider administration instruction gives the title (its
                        // alternate text) and, for non-split orders, the instructions (its text).
                        CE StandAdmInstr = rxeStruct.GetProviderSAdministrationInstructions(0);
                        newItem.Title = StandAdmInstr.AlternateText.Value;

                        CE itemCode = rxeStruct.GiveCode;
                        // The alternate text of the give code is kept as the generic equivalent
                        // only when IsDifferentDrugName treats it as a different name from the
                        // main text.
                        if (IsDifferentDrugName(itemCode.Text.Value, itemCode.AlternateText.Value))
                            newItem.GenericEquivalent = itemCode.AlternateText.Value;

                        // Only identifiers exactly 11 characters long are taken as the NDC number.
                        if (itemCode.Identifier.Value != null && itemCode.Identifier.Value.Length == 11)
                            newItem.NDCNumber = itemCode.Identifier.Value;

                        // A positive sequence number from the ORC makes this RXE a split, with id
                        // "SPLIT_" plus the number, for example "SPLIT_2". Every split also adds
                        // an error-level issue so someone reviews it.
                        if (seqNo > 0)
                        {
                            newSplit = newItem.Splits.CreateNew();
                            newSplit.SeqNo = seqNo;
                            newSplit.Instructions = rxeStruct.GetProviderSAdministrationInstructions(0).Text.Value;
                            newSplit.UniqueId = "SPLIT_" + seqNo;
                            newItem.Splits.Add(newSplit);


                            newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Please review Split Order for accuracy.");
                        }
                        else
                            newItem.Instructions = StandAdmInstr.Text.Value;

                        newItem.UnitType = rxeStruct.GiveDosageForm.Identifier.Value ?? rxeStruct.GiveUnits.Identifier.Value;
                        // For the "ANCILLARY" coding system, an empty code uses the give-code text
                        // as title. Otherwise the code is looked up in CategoryList and its config
                        // is applied; unknown codes are only traced.
                        if (itemCode.NameOfCodingSystem.Value == "ANCILLARY")
                        {
                            string ancillaryCode = itemCode.Identifier.Value;
                            if (string.IsNullOrEmpty(ancillaryCode))
                                newItem.Title = itemCode.Text.Value;
                            else
                            {
                                CategoryConfigData catData = CategoryList[ancillaryCode];
                                if (catData != null)
                                    ProviderUtils.ApplyCategoryConfig(newItem, catData, CategoryConfigData.ImportType.Informational);
                                else
                                    Trace(3, "Skipping Ancillary order with code '" + ancillaryCode + "'.");
                            }
                        }
                        int giveAmountMin;
                        int.TryParse(rxeStruct.GiveAmountMinimum.Value, out giveAmountMin);

                        // Strength is divided by the minimum give amount when that amount is above
                        // 1. For example, strength "500", amount "2" and units "MG" give "250MG",
                        // and 100 split over 3 gives "33.333". A non-numeric or missing amount
                        // parses as 0 and keeps the raw strength.
                        if (giveAmountMin > 1)
                        {
                            decimal drugStrength;
                            if (decimal.TryParse(rxeStruct.GiveStrength.Value, out drugStrength))
                            {
                                string calcStrength = (drugStrength / giveAmountMin).ToString("0.###");
                                newItem.UnitSize = calcStrength + rxeStruct.GiveStrengthUnits.Identifier.Value;
                            }
                            else
                                newItem.UnitSize = rxeStruct.GiveStrength.Value + rxeStruct.GiveStrengthUnits.Identifier.Value;
                        }
                        else
                            newItem.UnitSize = rxeStruct.GiveStrength.Value + rxeStruct.GiveStrengthUnits.Identifier.Value;
                        // When the unit size is empty or not found in the title, a strength parsed
                        // from the title is tried, and it replaces the unit size only if it is
                        // non-empty.
                        if (string.IsNullOrEmpty(newItem.UnitSize) || newItem.Title.Contains(newItem.UnitSize) == false)
                        {
                            string newUnitSize = ProviderUtils.CalculateDrugStrength(newItem.Title, rxeStruct.GiveStrengthUnits.Identifier.Value);
                            if (string.IsNullOrEmpty(newUnitSize) == false)
                                newItem.UnitSize = newUnitSize;
                        }

                        // RX codes starting "RS" mark a supply. Any comma-separated keyword longer
                        // than one character found in the instructions, ignoring case, also marks
                        // one, for example "swab" in "Apply with SWAB".
                        newItem.IsSupply = !string.IsNullOrEmpty(newItem.RXCode) && newItem.RXCode.StartsWith("RS");

                        if (string.IsNullOrEmpty(_parentProvider.InstructionsSupplyKeywords) == false)
                        {
                            foreach (string keyword in _parentProvider.InstructionsSupplyKeywords.Split(','))
                            {
                                string str = keyword.Trim();
                                if (str.Length > 1 && newItem.Instructions.IndexOf(str, StringComparison.CurrentCultureIgnoreCase) >= 0)
                                {
                                    Trace(2, "Found Keyword '" + str + "' in instructions.  Marking as SUPPLY");
                                    newItem.IsSupply = true;
                                }
                            }
                        }

                        // The first supplementary code with coding system "DEA" gives the DEA
                        // class number, and classes 2 through 5 set the controlled flag.
                        if (rxeStruct != null && rxeStruct.SupplementaryCodeRepetitionsUsed > 0)
                        {
                            CE medSuppInfo = rxeStruct.GetSupplementaryCode(0);
                            if (medSuppInfo.NameOfCodingSystem.Value == "DEA")
                            {
                                int deaClassNumber;
                                if (int.TryParse(medSuppInfo.Identifier.Value ?? "", out deaClassNumber))
                                {
                                    newItem.DEAClassNumber = deaClassNumber;
                                    if (deaClassNumber >= 2 && deaClassNumber <= 5)
                                        newItem.IsControlled = true;
                                }
                            }
                        }

                        newItem.DiagnosisCode = GetDiagnosisCode(msg, typeof(RXE));

                        // The ORC captured earlier in the loop is passed in, so an RXE needs a
                        // preceding ORC. Duplicate schedules are merged right after each RXE is
                        // processed.
                        PopulateScheduleData(rxeStruct, orcStruct, newItem, newSplit);
                        MergeSchedules(newItem);
                        break;

                    case "RXR":
                        RXR rxrStruct = (RXR)seg;
                        if (rxrStruct != null && newItem != null)
                            newItem.Route = rxrStruct.Route.Text.Value;
                        break;

                    case "NTE":
                        break;
                }
            }
            return allowSplitOrders;
        }

        /// <summary>
        /// Takes the first provider listed in the RXE ordering provider field. The own-surname part
        /// is preferred, with the plain surname as fallback. The result is "Surname, Given" only
        /// when both parts are present, otherwise null.
        /// </summary>
        private string GetPrescriber(RXE rxeStruct)
        {
            XCN[] prescribers = rxeStruct.GetOrderingProviderSDEANumber();
            if (prescribers.Length > 0)
            {
                XCN provider = prescribers[0];
                string surname = provider.FamilyName.OwnSurname.Value ?? provider.FamilyName.Surname.Value;
                if (!string.IsNullOrEmpty(surname) && !string.IsNullOrEmpty(provider.GivenName.Value))
                    return surname + ", " + provider.GivenName.Value;
            }
            return null;
        }

        /// <summary>
        /// Returns the first RXE give indication whose coding system, uppercased, is one of the
        /// listed ICD-10 names, with its identifier uppercased. Any other segment type for
        /// forceSegmentType yields null. Exceptions are traced and also produce null.
        /// </summary>
        public string GetDiagnosisCode(IMessage msg, System.Type forceSegmentType = null)
        {
            string[] icd10Identifiers = new string[] { "I10", "ICD10", "I0", "I10C" };
            try
            {
                if (forceSegmentType == null || forceSegmentType == typeof(RXE))
                {
                    foreach (CE diag in FindSegmentList(msg, "RXE").Where(d => ((RXE)d).GiveIndicationRepetitionsUsed > 0)
                                                                   .OfType<RXE>()
                                                                   .Select(item => item.GetGiveIndication(0))
                                                                   .Where(diag => diag != null && diag.NameOfCodingSystem.Value != null && icd10Identifiers.Contains(diag.NameOfCodingSystem.Value.ToUpper())))
                    {
                        return diag.Identifier.Value.ToUpper();
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(string.Format("BaseHL7EventProvider.GetDiagnosisCode(): {0}", ex.Message));
            }
            return null;
        }

        /// <summary>
        /// Builds the schedules for one RXE, attaching them to the split when there is one and to
        /// the item otherwise. It works out the end date from RXE quantity/timing and the frequency
        /// from RXE combined with the first ORC quantity/timing. It then sets PRN and repeat
        /// intervals, and clones the base schedule once for each admin time.
        /// </summary>
        private void PopulateScheduleData(RXE rxeStruct, ORC orcStruct, TreatmentData newItem, SplitData newSplit)
        {
            decimal dosage;
            string repeatPattOrc = null;
            string explTimeOrc = null;
            if (orcStruct.QuantityTimingRepetitionsUsed > 0)
            {
                repeatPattOrc = orcStruct.GetQuantityTiming(0).Interval.RepeatPattern.Value;
                explTimeOrc = orcStruct.GetQuantityTiming(0).Interval.ExplicitTimeInterval.Value;
            }

            // This base schedule is only created here; schedules are added to a list below as
            // time-specific clones.
            ScheduleData schedule = newSplit != null ? newSplit.Schedules.CreateNew() : newItem.Schedules.CreateNew();
            // Dosage is the minimum give amount, or 0 when it does not parse.
            decimal.TryParse(rxeStruct.GiveAmountMinimum.Value, out dosage);
            schedule.Dosage = dosage;

            DateTime? endDate = null;
            DateTime tmpItemStartDate = (newSplit != null && newSplit.StartDate.HasValue) ? newSplit.StartDate.Value : newItem.StartDate;

            if (rxeStruct.QuantityTiming.EndDateTime.TimeOfAnEvent.Value != null)
                endDate = rxeStruct.QuantityTiming.EndDateTime.TimeOfAnEvent.GetAsDate();
            else if (rxeStruct.QuantityTiming.Duration.Value != null)
            {
                //D=Days, W=weeks, L=Months
                string durationValue = rxeStruct.QuantityTiming.Duration.Value;
                // Duration codes count from the split start, or from the item start when the split
                // has none. For example, "D10" adds 10 days, "W2" adds 14 days and "L3" adds three
                // calendar months. Other formats leave no end date.
                if (Regex.IsMatch(durationValue, "^D[0-9]+$", RegexOptions.IgnoreCase))
                {
                    int days = int.Parse(durationValue.Substring(1));
                    endDate = tmpItemStartDate.AddDays(days);
                }
                else if (Regex.IsMatch(durationValue, "^W[0-9]+$", RegexOptions.IgnoreCase))
                {
                    int weeks = int.Parse(durationValue.Substring(1));
                    endDate = tmpItemStartDate.AddDays(weeks * 7);
                }
                else if (Regex.IsMatch(durationValue, "^L[0-9]+$", RegexOptions.IgnoreCase))
                {
                    int months = int.Parse(durationValue.Substring(1));
                    endDate = tmpItemStartDate.AddMonths(months);
                }
            }

            // For a discontinued order, a computed end date later than the one set from the ORC is
            // ignored, so the discontinue time stands.
            if (endDate.HasValue)
            {
                if (newSplit != null)
                    newSplit.EndDate = endDate;
                else if (!(orcStruct.OrderControl.Value == "DC" && endDate.Value > newItem.EndDate))
                    newItem.EndDate = endDate.Value;
            }

            string admFreq = rxeStruct.QuantityTiming.Interval.RepeatPattern.Value;

            // The RXE repeat pattern is preferred and the ORC one is the fallback. When both exist
            // and differ they are joined with a space: RXE "QD" and ORC "PRN" give "QD PRN", so
            // PRN is still found. With only RXE "BID" the result is "BID " and the first token is
            // unchanged.
            if (string.IsNullOrEmpty(admFreq) && !string.IsNullOrEmpty(repeatPattOrc))
            {
                Trace(3, newItem + ": Using ORC Repeat code '" + repeatPattOrc + "' because RXE repeate code is missing.");
                admFreq = repeatPattOrc;
            }
            else if (admFreq != repeatPattOrc)
                admFreq = admFreq + " " + repeatPattOrc;


            string adminTimes = rxeStruct.QuantityTiming.Interval.ExplicitTimeInterval.Value;
            if (string.IsNullOrEmpty(admFreq))
            {
                if (!newItem.IsStandingOrder)
                    newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "No Admin Frequency found for order");
            }
            else
            {
                string[] freqInfo = admFreq.Split(' ');
                // Admin times also fall back to the ORC explicit interval. The marker "P,R,N" sets
                // PRN and is removed: "0800,P,R,N" leaves "0800," and the empty piece is skipped
                // later.
                if (string.IsNullOrEmpty(adminTimes) && !string.IsNullOrEmpty(explTimeOrc))
                    adminTimes = explTimeOrc;

                bool isPRN = false;
                if (!string.IsNullOrEmpty(adminTimes))
                {
                    isPRN = adminTimes.Contains("P,R,N");
                    adminTimes = adminTimes.Replace("P,R,N", "");
                }

                string[] adminTimeInfo = string.IsNullOrEmpty(adminTimes) ? new string[0] : adminTimes.Split(',');

                // The custom SIG lookup uses the first frequency token; a null result means none
                // is configured for that code.
                HOASchedule custSchedule = _parentProvider.CustomSIGSchedules[freqInfo[0]];
                if (Array.IndexOf(freqInfo, "PRN") >= 0 || (custSchedule != null && custSchedule.PRN) || isPRN)
                {
                    if (newSplit != null)
                        newSplit.IsPRN = true;
                    else
                        newItem.IsPRN = true;
                }

                // Interval rules apply only when the item itself is not PRN. A split flagged PRN
                // still gets its times, and any resolved time clears its PRN flag again.
                if (!newItem.IsPRN)
                {
                    // "Q3D" repeats every 3 days, and "Q1D" also sets Daily.
                    if (Regex.IsMatch(freqInfo[0], "^Q[0-9]+D$", RegexOptions.IgnoreCase))
                    {
                        int days;
                        int.TryParse(freqInfo[0].Substring(1, freqInfo[0].Length - 2), out days);
                        schedule.EveryNDays = days;
                        schedule.Daily = days == 1;
                    }
                    else if (Regex.IsMatch(freqInfo[0], "^Q[0-9]*W$", RegexOptions.IgnoreCase))
                    {
                        int weeks = 1;
                        if (freqInfo[0].Length > 2)
                            int.TryParse(freqInfo[0].Substring(1, freqInfo[0].Length - 2), out weeks);

                        schedule.EveryNDays = weeks * 7;
                    }
                    else if (Regex.IsMatch(freqInfo[0], "^Q[0-9]*M$", RegexOptions.IgnoreCase))
                    {
                        int months = 1;
                        if (freqInfo[0].Length > 2)
                            int.TryParse(freqInfo[0].Substring(1, freqInfo[0].Length - 2), out months);

                        schedule.EveryNDays = months * 30;
                    }
                    else if (Regex.IsMatch(freqInfo[0], "^QOD$", RegexOptions.IgnoreCase))
                    {
                        schedule.EveryNDays = 2;
                    }
                    else if (Array.IndexOf(new string[] { "QD", "BID", "TID", "QID", "AM", "PM", "HS", "QAM", "QPM", "QHS", "Q4H", "Q8H", "Q12H", "Q6H" }, freqInfo[0]) >= 0)
                    {
                        schedule.Daily = true;
                    }
                    else
                    {
                        // An unrecognised code uses the custom SIG definition when one exists;
                        // otherwise it records an error naming the code.
                        if (custSchedule != null)
                        {
                            Trace(3, "Using Custom SIG '" + custSchedule.Code + "'");
                            schedule.Daily = custSchedule.Daily;
                            schedule.EveryNDays = custSchedule.EveryNDays;
                            schedule.Sunday = custSchedule.Sunday;
                            schedule.Monday = custSchedule.Monday;
                            schedule.Tuesday = custSchedule.Tuesday;
                            schedule.Wednesday = custSchedule.Wednesday;
                            schedule.Thursday = custSchedule.Thursday;
                            schedule.Friday = custSchedule.Friday;
                            schedule.Saturday = custSchedule.Saturday;
                            schedule.DaysOfMonth = custSchedule.DaysOfMonth;
                        }
                        else if (newItem.IsPRN == false)
                            newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Admin Frequency '" + freqInfo[0] + "' not recognized.");
                    }

                    List<string> invalidTimes = new List<string>();
                    string[] invalidAdminTimes = new string[] { "ON", "OFF", "PRN" };
                    if (!string.IsNullOrEmpty(adminTimes))
                    {
                        foreach (string timeCode in adminTimeInfo)
                        {
                            // Blank entries and the exact codes ON, OFF and PRN produce no
                            // schedule.
                            if (!string.IsNullOrEmpty(timeCode) && timeCode.Trim() != "" && Array.IndexOf(invalidAdminTimes, timeCode) < 0)
                            {
                                ScheduleData timeSchedule = schedule.Clone();
                                DateTime? endTime = null;
                                string flagCode = "";
                                DateTime? tod = ProviderUtils.CalculateAdminTime(timeCode, ref flagCode, ref endTime);
                                if (tod.HasValue)
                                {
                                    timeSchedule.TimeOfDay = tod.Value;
                                    timeSchedule.TimeOfDayEnd = endTime;

                                    if (newSplit != null && newSplit.IsPRN == true)
                                        newSplit.IsPRN = false;
                                }

                                // A time code that sets a flag is first offered to
                                // ApplyAdminTimeFlag. Only when that returns false is the code
                                // kept as a schedule TimeCode and reported as unrecognised.
                                if (flagCode.Length > 0)
                                {
                                    if (ProviderUtils.ApplyAdminTimeFlag(timeCode, newItem) == false)
                                    {
                                        invalidTimes.Add(timeCode);
                                        timeSchedule.TimeCode = timeCode;
                                        if (newSplit != null)
                                            newSplit.Schedules.Add(timeSchedule);
                                        else
                                            newItem.Schedules.Add(timeSchedule);
                                    }
                                }
                                else if (newSplit != null)
                                    newSplit.Schedules.Add(timeSchedule);
                                else
                                    newItem.Schedules.Add(timeSchedule);
                            }
                        }
                    }

                    // Custom SIG times of day are used only when no admin times were given, and
                    // they are added to the item's schedule list.
                    if (custSchedule != null && adminTimeInfo.Length == 0)
                    {
                        foreach (DateTime moment in custSchedule.TimesOfDay)
                        {
                            ScheduleData timeSchedule = schedule.Clone();
                            timeSchedule.TimeOfDay = moment;
                            newItem.Schedules.Add(timeSchedule);
                        }
                    }

                    if (invalidTimes.Count > 0)
                        newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, "Unrecognized Admin Times Specified: " + string.Join(",", invalidTimes.ToArray()));
                }
            }
        }

        /// <summary>
        /// Collapses schedules that ScheduleIsEqual treats as the same. Working from the last
        /// schedule down, a duplicate adds its dosage to the first match and is removed. For
        /// example, two 08:00 schedules of dosage 1 become one of dosage 2.
        /// </summary>
        private void MergeSchedules(TreatmentData treat)
        {
            for (int i = treat.Schedules.Count - 1; i >= 0; i--)
            {
                for (int j = 0; j < treat.Schedules.Count; j++)
                {
                    ScheduleData si = treat.Schedules[i], sj = treat.Schedules[j];
                    if (i != j && si.ScheduleIsEqual(sj))
                    {
                        sj.Dosage += si.Dosage;
                        treat.Schedules.Remove(si);
                        break;
                    }
                }
            }
        }

        #endregion TreatmentData

        /// <summary>
        /// Builds a type such as "ADT^A03" from MSH message type and trigger event, and returns
        /// null when the message has no MSH.
        /// </summary>
        public static string GetMessageType(IMessage msg)
        {
            MSH msh = msg.GetStructure("MSH") as MSH;
            if (msh == null)
                return null;

            return msh.MessageType.MessageType.Value + "^" + msh.MessageType.TriggerEvent.Value;
        }

    }
}
