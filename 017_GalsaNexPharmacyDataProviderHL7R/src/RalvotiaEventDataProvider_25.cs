/*
 * Maps HL7 v2.5 pharmacy and patient messages onto PatientData and TreatmentData for the parent
 * RalvotiaEventDataProvider. The base class parses each message, and this class adds feed-specific
 * rules for patient activity, order identity, barcodes, dates and schedules, reading its settings
 * from the parent. Order mapping reads ORC and RXE, then builds schedules from each TQ1 segment.
 * An optional custom ZPI segment can add shift windows or custom administration codes, with each
 * TQ1 matched to a ZPI entry by its set id. Public wrappers expose protected base members to the
 * parent, and reply text comes only from the OnGetReplyMessage event. Static helpers read MSH, ACK
 * and ERR fields without an instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Providers;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using GalsaNex.Pharmacy.DataProvider.HL7.Ralvotia.SupportClasses;
using System.Text.RegularExpressions;
using NHapi.Base;
using NHapi.Base.Model;
using NHapi.Model.V25.Segment;
using NHapi.Model.V25.Group;
using NHapi.Model.V25.Datatype;
using NHapi.Model.V25.Message;


namespace GalsaNex.Pharmacy.DataProvider.HL7.Ralvotia
{
    /// <summary>
    /// Parent settings are read each time an order is mapped, so a change to the parent's
    /// configuration applies from the next message on.
    /// </summary>
    [Provider(false)]
    public class RalvotiaEventDataProvider_25 : BaseHL7EventProvider_25
    {
        
        /// <summary>
        /// Set once in the constructor and never replaced. A null parent still constructs, but
        /// order mapping throws at its first settings read.
        /// </summary>
        private readonly RalvotiaEventDataProvider _parentProvider;

        /// <summary>
        /// Signature that GetReplyMsg forwards to. The returned string becomes the reply for the
        /// incoming message.
        /// </summary>
        public delegate string GetReplyMessageHandler(string incomingMsg, bool success, BaseHL7EventProvider.ErrorInfo error);

        /// <summary>
        /// With no subscriber, GetReplyMsg returns null. With several subscribers, the usual
        /// multicast rule applies and only the last handler's return value is used.
        /// </summary>
        public event GetReplyMessageHandler OnGetReplyMessage;

        public RalvotiaEventDataProvider_25(RalvotiaEventDataProvider parent)
            : base("Ralvotia25")
        {
            this._parentProvider = parent;
        }

      

        /// <summary>
        /// Public pass-through so the parent can parse raw text with the base parser. msgType is
        /// whatever the base reports.
        /// </summary>
        public IMessage LoadMessage(string eventData, out string msgType)
        {
            return base.LoadMessage(eventData, out msgType);
        }

        /// <summary>
        /// Public entry to GetMsgInfo. The call is virtual, so it runs the override below rather
        /// than only the base logic.
        /// </summary>
        public BaseHL7EventProvider.MessageInfo GetMsgInfo25(IMessage msg)
        {
           return GetMsgInfo(msg);
        }

        
        /// <summary>
        /// Takes the base result, fills MsgType from MSH as "code^trigger" only when the base left
        /// it empty, and always overwrites FacilityId.
        /// </summary>
        protected override BaseHL7EventProvider.MessageInfo GetMsgInfo(IMessage msg)
        {
            BaseHL7EventProvider.MessageInfo mi = base.GetMsgInfo(msg);
            

            if (string.IsNullOrEmpty(mi.MsgType))
            {
                mi.MsgType = RalvotiaEventDataProvider_25.GetMessageType(msg);
            }
            
            mi.FacilityId = GetFacilityId(msg);

            return mi;
        }

        /// <summary>
        /// Builds a composite key from MSH receiving application, receiving facility and security.
        /// A null part concatenates as empty, so "APP", "FAC" and no security give "APP|FAC|".
        /// </summary>
        protected string GetFacilityId(IMessage msg)
        {
            MSH mshSeg = (MSH)msg.GetStructure("MSH");

            string recvApp = mshSeg.ReceivingApplication.NamespaceID.Value;
            string recvFac = mshSeg.ReceivingFacility.NamespaceID.Value;
            string user = mshSeg.Security.Value;

            return recvApp + "|" + recvFac + "|" + user;
        }

        

        /// <summary>
        /// Sends the raw text to the base handler, then copies the base's error exception onto the
        /// packet. When ErrorInfoMessage is null, packet.Exception is left as it was.
        /// </summary>
        public string HandleRawHL7Message(MessagePacket packet)
        {
             string returnVal = base.HandleRawHL7Message(packet.RawMessage);
             if (base.ErrorInfoMessage != null)
                 packet.Exception = base.ErrorInfoMessage.ParentException;

             return returnVal;
        }

        
        
        /// <summary>
        /// Hides the base member with "new" only to make it public. Behaviour is identical to the
        /// base call.
        /// </summary>
        public new BaseHL7EventProvider.ProcessResult HandleMessage(IMessage msg, BaseHL7EventProvider.MessageInfo msgInfo, out BaseHL7EventProvider.ErrorInfo errMsgOut)
        {
            return base.HandleMessage(msg, msgInfo, out errMsgOut);
        }
        
        
        /// <summary>
        /// Called by the base to get reply text. Without a handler there is no reply, and a null
        /// return here means no reply string.
        /// </summary>
        protected override string GetReplyMsg(string incomingMsg, bool success, BaseHL7EventProvider.ErrorInfo error)
        {
            if (OnGetReplyMessage != null)
            {
                return OnGetReplyMessage(incomingMsg, success, error);
            }

            return null;
        }

        /// <summary>
        /// Public pass-through to the base patient handler.
        /// </summary>
        public BaseHL7EventProvider.ProcessResult HandlePatientMessage(IMessage msg, BaseHL7EventProvider.MessageInfo msgInfo, out BaseHL7EventProvider.ErrorInfo errMsgOut)
        {
            return base.HandlePatientMessage(msg, msgInfo, out errMsgOut);
        }


        

        /// <summary>
        /// Public pass-through that hides the base order handler. forceImmediate is forwarded
        /// unchanged.
        /// </summary>
        public new BaseHL7EventProvider.ProcessResult HandleOrderMessage(IMessage msg, BaseHL7EventProvider.MessageInfo msgInfo, bool forceImmediate, out BaseHL7EventProvider.ErrorInfo errMsgOut)
        {
            return base.HandleOrderMessage(msg, msgInfo, forceImmediate, out errMsgOut);
        }
        
        /// <summary>
        /// Exposes the base three-argument overload to the parent. It is separate from the
        /// segment-level override below.
        /// </summary>
        public bool PopulatePatientData(PatientData patient, IMessage msg, BaseHL7EventProvider.MessageInfo msgInfo)
        {
            
            return base.PopulatePatientData(patient, msg, msgInfo);

        }


        /// <summary>
        /// Runs the base mapping first, then applies feed rules in order. Pharmacy messages
        /// (RDE/RDS) keep the patient active with no departure date, and their diagnoses are left
        /// to the orders. Every other type sets a diagnosis from the "PT" lookup. Finally,
        /// discharge and delete types deactivate the patient.
        /// </summary>
        protected override bool PopulatePatientData(PatientData patient, PID PIDseg, PV1 PVseg, IMessage msg, BaseHL7EventProvider.MessageInfo msgInfo)
        {
                                              
            base.PopulatePatientData(patient, PIDseg, PVseg, msg, msgInfo);

            
            //Ralvotia sends patient data in some messages that we should ignore.  Not all messages are patient data messages
            if (msgInfo.MsgType.StartsWith("RDE") || msgInfo.MsgType.StartsWith("RDS"))
            {
                patient.IsDiagnosesSupported = false; //let orders do it.
                patient.DepartureDate = null;
                patient.IsActive = true; //should never be set false by a RDE/RDS
            }
            else  //we don't want to do this for orders since diagnosis should be set on the order.
            {
                // Diagnoses are joined with ", ", so ["A","B"] becomes "A, B". An empty result
                // keeps the diagnosis the base assigned.
                string[] diags = GetDiagnosisFromMessage(msg, "PT");
                if (diags.Length > 0)
                {
                    patient.Diagnosis = String.Join(", ", diags);
                }
            }

            //only messages that indicate discharge should remove / deactivate the patient.
            if (msgInfo.MsgType == "ADT^A03"  || //discharge
                msgInfo.MsgType == "ADT^A23") //Delete Patient
            {
                patient.IsActive = false;
                patient.DepartureDate = DateTime.Now;
                // The first PV1 discharge time, when present, replaces the current time as the
                // departure date.
                if (PVseg.DischargeDateTimeRepetitionsUsed > 0)
                    patient.DepartureDate = PVseg.GetDischargeDateTime(0).Time.GetAsDate();
            }

            return true;
            
            
        }


        public bool PopulateOrderData(TreatmentData newItem, IMessage msg)
        {
            return base.PopulateOrderData(newItem, msg);
        }


        /// <summary>
        /// Maps one order. Hold and cancel orders return false after flagging. Everything else
        /// fills identity, barcodes, drug, flags, diagnosis and schedules, then normalises the
        /// dates, and returns true.
        /// </summary>
        protected override bool PopulateOrderData(TreatmentData newItem, ORC ORCseg, RXE RXEseg, IStructure[] TQsegs, string eventType, IMessage msg)
        {

            // The ZPI segment is optional. Any failure finding or wrapping it leaves customZPI
            // null, and every later ZPI step then does nothing.
            SupportClasses.ZPI customZPI = null;
            try
            {
                IStructure struc = FindFirstSegment<IStructure>(msg, "ZPI");
                if (struc != null)
                    customZPI = new SupportClasses.ZPI((GenericSegment)struc);
            }
            catch
            {
            }

            bool validOrder = true;
            string barCodeSource = _parentProvider.BarCodeSource;
            // Uses the ORC order control code reason identifier first, then order control, then
            // the fallback "RX". The result drives the TR and AO checks further down.
            string orderControl = ORCseg.OrderControlCodeReason.Identifier.Value ?? ORCseg.OrderControl.Value ?? "RX";

            newItem.AllowTypeChange = true;

            // StartDate is only assigned from a valid ORC effective time. Otherwise it keeps the
            // value newItem already had, which the year-1990 check later catches.
            if (BaseHL7EventProvider.IsValidDateValue(ORCseg.OrderEffectiveDateTime.Time.Value))
            {
                newItem.StartDate = ORCseg.OrderEffectiveDateTime.Time.GetAsDate();
                newItem.PrescribedDate = newItem.StartDate;
                if(_parentProvider.TreatStartDateAsCycleDate)
                    newItem.CycleStartDate = newItem.StartDate;
            }

            // For discontinued orders, EndDate becomes today, or StartDate plus one millisecond
            // when the start is in the future. A start of tomorrow 08:00 gives an end of
            // 08:00:00.001, so the later end-before-start check does not move it.
            if (ORCseg.OrderControl.Value == "DC")
            {
                newItem.EndDate = newItem.StartDate > DateTime.Today ? newItem.StartDate.AddMilliseconds(1) : DateTime.Today;
                newItem.KeepOlderEndDate = true;
            }

            // An order on hold is flagged as ignored (on hold) and rejected before any other
            // field is read.
            if (ORCseg.OrderStatus.Value?.Equals("HD", StringComparison.OrdinalIgnoreCase) == true)
            {
                newItem.SetFlag(ProcessingFlags.OrderIgnoreHold);
                return false;
            }
            //Order messages may also come with order Control set as CA (cancel)
            //In this case "RXE" information will be empty.
            //Need to delete the item as well.
            if (ORCseg.OrderControl.Value.Equals("CA", StringComparison.OrdinalIgnoreCase))
            {
                newItem.SetFlag(ProcessingFlags.OrderIgnoreHold);
                return false;
            }

            // The filler order number is the default identity. A non-empty order status modifier
            // identifier replaces it.
            newItem.UniqueId = ORCseg.FillerOrderNumber.EntityIdentifier.Value;
            if (!string.IsNullOrEmpty(ORCseg.OrderStatusModifier.Identifier.Value)) //New Order Identifier!
            {
                newItem.UniqueId = ORCseg.OrderStatusModifier.Identifier.Value;
            }

            // The prescription number is cut at the first hyphen, so "12345-02" becomes "12345".
            newItem.RXCode = RXEseg.PrescriptionNumber.Value; //user defides if used
            if (!string.IsNullOrEmpty(newItem.RXCode) && newItem.RXCode.Contains('-'))
                newItem.RXCode = newItem.RXCode.Split('-')[0];

            newItem.BarCode = newItem.RXCode; //default


            // The reorder number becomes the barcode only for the two configured source names.
            // With TrimBarcode, the first character is dropped, so "R9876" becomes "9876". An
            // empty reorder number keeps the RX-based barcode.
            string reorderNumber = ORCseg.FillerOrderNumber.EntityIdentifier.Value;
            if (!string.IsNullOrEmpty(reorderNumber))
            {
                if (barCodeSource.Equals("Reorder Number") || barCodeSource.Equals("BOTH RX and Reorder number"))
                {
                    newItem.BarCode = _parentProvider.TrimBarcode ? reorderNumber.Substring(1) : reorderNumber;
                }
            }


            // A barcode list split on ";" keeps the first entry as BarCode and the rest as
            // AltBarCode. "A;B;;C" gives BarCode "A" and AltBarCode "B;C". A value of only ";"
            // yields no entries and stays unchanged.
            if (!string.IsNullOrEmpty(newItem.BarCode) && newItem.BarCode.Contains(";"))
            {
                var barcodes = new List<string>();
                barcodes.AddRange(newItem.BarCode.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries));
                if (barcodes.Count > 0)
                {
                    newItem.BarCode = barcodes[0];
                    barcodes.RemoveAt(0);
                    newItem.AltBarCode = string.Join(";", barcodes);
                }
            }

            // Only the first regex match is kept. A non-matching barcode is left as it is.
            if (!string.IsNullOrWhiteSpace(_parentProvider.BarCodeRegEx) && !string.IsNullOrEmpty(newItem.BarCode))
            {
                Match match = Regex.Match(newItem.BarCode, _parentProvider.BarCodeRegEx);
                if (match.Success)
                {
                    newItem.BarCode = match.Value;
                }
            }


            // An RXE dispense amount of exactly "0", with the parent setting on, clears the
            // barcode and allows it to be empty.
            if (RXEseg.DispenseAmount.Value == "0" && _parentProvider.IgnoreBarcdeOnProfileOnly)
            {
                newItem.AllowEmptyBarCode = true;
                newItem.BarCode = null;
            }

            //if both rx number and order identifier are missing and it's a standing order, use item number as identifier
            if (string.IsNullOrEmpty(newItem.UniqueId) && string.IsNullOrEmpty(newItem.RXCode) && orderControl.Equals("AO"))
            {
                string itemCode = RXEseg.QuantityTiming.Quantity.Quantity.Value;
                if (!string.IsNullOrEmpty(itemCode))
                {
                    newItem.UniqueId = itemCode.GetHashCode().ToString();
                    newItem.Title = string.IsNullOrEmpty(newItem.Title) ? itemCode : newItem.Title;
                }
            }


            newItem.Prescriber = GetPrescriberName(ORCseg);


            // The give code text fills the title only when the title is still empty. The give code
            // identifier fills NDCNumber only when it is present.
            CE drugCodeCE = RXEseg.GiveCode;
            if (string.IsNullOrEmpty(newItem.Title) && !string.IsNullOrEmpty(drugCodeCE.Text.Value))
                newItem.Title = drugCodeCE.Text.Value;

            if (!string.IsNullOrEmpty(drugCodeCE.Identifier.Value))
                newItem.NDCNumber = drugCodeCE.Identifier.Value;

            if (RXEseg.PharmaceuticalSubstanceAlternativeRepetitionsUsed > 0)
            {
                CWE val = RXEseg.GetPharmaceuticalSubstanceAlternative(0);
                newItem.GenericEquivalent = val.Text.Value;
            }


            newItem.AllowScheduleCreation = true;

            // This is an initial value. It is replaced below whenever any TQ1 text instruction is
            // non-empty.
            newItem.Instructions = RXEseg.GetProviderSAdministrationInstructions(0).Identifier.Value;


            // Strength and units are concatenated with no separator, so "500" and "MG" give
            // "500MG". Whichever of UnitType or UnitSize is still empty is then derived from the
            // title.
            newItem.UnitType = RXEseg.GiveDosageForm.Identifier.Value;
            newItem.UnitSize = RXEseg.GiveStrength.Value;
            if (RXEseg.GiveStrengthUnits.Identifier.Value != null)
                newItem.UnitSize += RXEseg.GiveStrengthUnits.Identifier.Value;

            string dosageForm = null, drugStrength = null;
            if (string.IsNullOrEmpty(newItem.UnitType) || string.IsNullOrEmpty(newItem.UnitSize))
            {
                ProviderUtils.CalculateDrugStrengthAndForm(newItem.Title, "", out dosageForm, out drugStrength);
                newItem.UnitSize = string.IsNullOrEmpty(newItem.UnitSize) ? drugStrength : newItem.UnitSize;
                newItem.UnitType = string.IsNullOrEmpty(newItem.UnitType) ? dosageForm : newItem.UnitType;
            }

            DecodeControlledSubstanceCode(RXEseg.ControlledSubstanceSchedule.Identifier.Value, newItem);



            // Pharmacy order type codes set the flags. "T" or control "TR" marks a treatment, "V"
            // marks a vital sign, and "A" or control "AO" marks a standing order.
            string transType = RXEseg.PharmacyOrderType.Value?.Trim();

            newItem.IsTreatment = transType == "T" || orderControl.Equals("TR");


            newItem.IsVitalSign = transType == "V";
            newItem.IsStandingOrder = transType == "A" || orderControl.Equals("AO");


            string[] diags = GetDiagnosisFromMessage(msg, "F");
            if (diags.Length > 0)
            {
                newItem.Diagnosis = String.Join(", ", diags);
            }

            newItem.DiagnosisCode = base.GetDiagnosisCode(msg, null);


            List<string> instructions = new List<string>();
            // With one TQ1, schedules and the PRN flag go on the item itself. Its end time applies
            // unless a DC order would be pushed later. Its start time applies unless it begins
            // with "00" or is not a valid date.
            if (TQsegs.Length == 1)
            {
                TQ1 tqSeg = (TQ1)TQsegs[0];
                instructions.Add(tqSeg.TextInstruction.Value);
                bool isPRN;
                AppendSchedule(newItem, null, tqSeg, customZPI, out isPRN);
                newItem.IsPRN = isPRN;

                if (tqSeg.EndDateTime.Time.Value != null && !(ORCseg.OrderControl.Value == "DC" && tqSeg.EndDateTime.Time.GetAsDate() > newItem.EndDate))
                    newItem.EndDate = tqSeg.EndDateTime.Time.GetAsDate();

                 //overriden later if splits
                if (tqSeg.StartDateTime.Time.Value != null && !tqSeg.StartDateTime.Time.Value.StartsWith("00") && BaseHL7EventProvider.IsValidDateValue(tqSeg.StartDateTime.Time.Value))
                    newItem.StartDate = tqSeg.StartDateTime.Time.GetAsDate();


            }
            else // > 1
            {

                // Every other count, including zero, takes this branch. Each TQ1 becomes a split,
                // and the item end is the latest split end. With no TQ1 at all, the loop is empty
                // and EndDate becomes DateTime.MinValue, which the end-before-start check below
                // turns into StartDate plus five minutes.
                DateTime latestSplitEnd = DateTime.MinValue;
                foreach (TQ1 tqSeg in TQsegs)
                {
                    SplitData spData = newItem.Splits.CreateNew();
                    // SeqNo is read from the split count before the Add at the end of the loop.
                    spData.SeqNo = newItem.Splits.Count + 1;
                    spData.UniqueId = "SPLIT_" + spData.SeqNo.ToString();
                    spData.Instructions = tqSeg.TextInstruction.Value;
                    // A split start is stored only when it differs from the item start. Otherwise
                    // the split inherits the item start through AppendSchedule.
                    if (tqSeg.StartDateTime.Time.Value != null && !tqSeg.StartDateTime.Time.Value.StartsWith("00") && tqSeg.StartDateTime.Time.GetAsDate() != newItem.StartDate)
                        spData.StartDate = tqSeg.StartDateTime.Time.GetAsDate();


                    instructions.Add(tqSeg.TextInstruction.Value);

                    bool isPRN;
                    AppendSchedule(newItem, spData, tqSeg, customZPI, out isPRN);
                    spData.IsPRN = isPRN;

                    if (tqSeg.EndDateTime.Time.Value != null)
                    {
                        DateTime splitEnd = tqSeg.EndDateTime.Time.GetAsDate();
                        latestSplitEnd = (splitEnd > latestSplitEnd) ? splitEnd : latestSplitEnd;  //need med end date equal to latest split end date
                        spData.EndDate = splitEnd;
                    }
                    else
                    {
                        // MaxValue works as a sentinel. Once any split lacks an end, the item end
                        // date is left untouched. For example, ends on day 5 and day 10 give day
                        // 10, but adding an open-ended split keeps the existing end.
                        latestSplitEnd = DateTime.MaxValue; // if one split no end date, stop the med from ending.
                    }


                    newItem.Splits.Add(spData);
                }

                if (latestSplitEnd < DateTime.MaxValue && !(ORCseg.OrderControl.Value == "DC" && latestSplitEnd > newItem.EndDate))  //didn't find a missing end date in splits
                    newItem.EndDate = latestSplitEnd;


            }

            // Instructions are rewritten only when at least one TQ1 text is non-empty. Several
            // texts are numbered and joined with CRLF, for example "(1) take one\r\n(2) take two",
            // and empty entries still get their own number.
            if (instructions.FirstOrDefault(s => !string.IsNullOrEmpty(s)) != null)
            {
                if (instructions.Count == 1)
                {
                    newItem.Instructions = instructions[0];
                }
                else if (instructions.Count > 1)
                {
                    newItem.Instructions = "";
                    for (int i = 0; i < instructions.Count; i++)
                    {
                        newItem.Instructions = newItem.Instructions + (string.IsNullOrEmpty(newItem.Instructions) ? "" : "\r\n") + string.Format("({0}) {1}", i + 1, instructions[i]);
                    }
                }
            }



            // A start before 1990, including an unset default date, resets the cycle start to
            // today.
            if (newItem.StartDate.Year < 1990)
                newItem.CycleStartDate = DateTime.Today;


            // Things break if the start or cycle start dates are set too far in the future.  The ignore middleware should handle
            // All start dates in the future to avoid this.
            if (newItem.StartDate > DateTime.Today.AddDays(1) && //add day to deal with time zone issues
                _parentProvider.IgnoreFutureStart &&
                ((_parentProvider.IgnoreFutureStartRenewalsOnly && !string.IsNullOrEmpty(newItem.OldRXCode)) ||
                 (!_parentProvider.IgnoreFutureStartRenewalsOnly)))
            {
                newItem.StartDate = DateTime.Today;
                if (newItem.CycleStartDate != null && newItem.CycleStartDate > DateTime.Today.AddDays(1)) //add day to deal with time zone issues
                    newItem.CycleStartDate = DateTime.Today;
            }



            // The ORC transaction time fills LastFillDate only when nothing has set it yet.
            if (newItem.LastFillDate == null && BaseHL7EventProvider.IsValidDateValue(ORCseg.DateTimeOfTransaction.Time.Value)) //Some providers use this field
                newItem.LastFillDate = ORCseg.DateTimeOfTransaction.Time.GetAsDate();

            if (newItem.EndDate < newItem.StartDate)  //otherwise items immediately get deleted since there is no active period  //some DPIs use EndDate = StartDate as their one-time indicator
                newItem.EndDate = newItem.StartDate.AddMinutes(5);

            // Reached for every order that is not on hold or cancelled, so this path returns true.
            if (_parentProvider.IgnoreOldRXNumbers)
                newItem.PreventOldRxProcessing = true;

            return validOrder;
        }


        //those zpi sched codes could be different for different facilities, so they will have to be custom configured as well if required.


        private List<ScheduleTime> GetShiftSchedulesFromDPI(ZPI zpiSeg, TQ1 TQseg)
        {
            // Picks the ZPI administration-time entry matching the TQ1 set id (1-based). A null
            // set id converts to 0 and yields an empty list, while non-numeric text throws.
            // Resolution order is: shift codes, then PRN (empty), then custom SIG codes and bare
            // codes, then plain times.
            int splitNo = Convert.ToInt32(TQseg.SetIDTQ1.Value);
            var schedules = new List<ScheduleTime>();

            // Shift windows are dated today. Only the time part carries meaning for the schedule.
            int year = DateTime.Now.Year;
            int month = DateTime.Now.Month;
            int day = DateTime.Now.Day;


            if (splitNo < 1 || zpiSeg.RawAdministrationTime.Length < splitNo)
                return schedules;

            //needs to not insert any shifts if PRN!!!
            string[] shifts = zpiSeg.RawAdministrationTime[splitNo - 1].Split(new char[] { ',' });

            // Shift mode is chosen from the first token only. Inside it, tokens other than
            // shift1–shift3 are dropped. "shift1,shift3" gives 07:00–14:59:59 and 00:00–06:59:59.
            if (shifts.Length > 0 && shifts[0].ToLower().StartsWith("shift"))
            {
                //foreach shift to match shift code
                foreach (string shift in shifts)
                {
                    switch (shift.ToLower().Trim())
                    {
                        case "shift1":
                            schedules.Add(new ScheduleTime() { StartTime = new DateTime(year, month, day, 7, 0, 0), EndTime = new DateTime(year, month, day, 14, 59, 59) });
                            break;
                        case "shift2":
                            schedules.Add(new ScheduleTime() { StartTime = new DateTime(year, month, day, 15, 0, 0), EndTime = new DateTime(year, month, day, 23, 59, 59) });
                            break;
                        case "shift3":
                            schedules.Add(new ScheduleTime() { StartTime = new DateTime(year, month, day, 0, 0, 0), EndTime = new DateTime(year, month, day, 6, 59, 59) });
                            break;
                    }
                }
                return schedules;
            }

            if (shifts.Length > 0)
            {
                if (shifts.Any(s => s.Equals("PRN", StringComparison.OrdinalIgnoreCase)))
                    return schedules;
            }



           

            #region Find Custom times for this shift schedule string

            // Tokens matching a parent custom SIG code add each configured time. Non-blank tokens
            // that are not times become entries carrying only a TimeCode. Valid time tokens are
            // skipped here.
            foreach (string shift in shifts)
            {
                HOASchedule shiftSched = _parentProvider.CustomSIGSchedules.Cast<HOASchedule>().FirstOrDefault(s => s.Code.Equals(shift, StringComparison.OrdinalIgnoreCase));
                if (shiftSched != null)
                {
                    schedules.AddRange(shiftSched.TimesOfDay.Select(time => new ScheduleTime() { StartTime = time }));
                }
                else if (!string.IsNullOrWhiteSpace(shift) && !IsValidTime(shift))
                {
                    schedules.Add(new ScheduleTime() { TimeCode = shift });
                }
            }
            if (schedules.Count > 0)
                return schedules;

            #endregion

            //If time are not administration codes (shifts, custom codes, etc.), then try to just assign times to schedule
            if (shifts.All(s => IsValidTime(s)))
            {
                schedules = ConvertToScheduleTime(shifts);
            }

            return schedules;


        }

        /// <summary>
        /// A token with a hyphen becomes a start–end window, for example "0800-1000". Callers check
        /// IsValidTime first, so conversion is not expected to throw.
        /// </summary>
        private List<ScheduleTime> ConvertToScheduleTime(string[] shifts)
        {
            var schedule = new List<ScheduleTime>();
            foreach (string s in shifts)
            {
                if (s.Contains("-"))
                {
                    string[] msplit = s.Split(new char[] { '-' });
                    schedule.Add(new ScheduleTime() { StartTime = ConvertToDateTime(msplit[0]), EndTime = ConvertToDateTime(msplit[1]) });
                }
                else
                {
                    DateTime startTime = ConvertToDateTime(s);
                    schedule.Add(new ScheduleTime() { StartTime = startTime });
                }
            }
            return schedule;
        }


        //allow only time values
        private DateTime ConvertToDateTime(string value)
        {
            // Throws when ProviderUtils cannot produce a time. Any end time it reports is
            // discarded.
            string errMsg = "";
            DateTime? endTimeOut = null;
            DateTime? val = ProviderUtils.CalculateAdminTime(value, ref errMsg, ref endTimeOut);
            if (val.HasValue)
                return val.Value;
            throw new Exception("Not a valid time: " + value);
        }

        /// <summary>
        /// Empty or null is invalid. For a range, both sides must be valid, so "0800-" fails on its
        /// empty right side.
        /// </summary>
        private bool IsValidTime(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;

            if (value.Contains("-"))
            {
                string[] msplit = value.Split(new char[] { '-' });
                return IsValidTime(msplit[0]) && IsValidTime(msplit[1]);
            }
            string errMsg = "";
            DateTime? endTimeOut = null;
            var val = ProviderUtils.CalculateAdminTime(value, ref errMsg, ref endTimeOut);
            return val.HasValue;
        }


        /// <summary>
        /// Creates a base schedule holding the dosage and day pattern, then clones it once per
        /// administration time into the split's list, or into the item's list when there is no
        /// split. A non-numeric quantity makes decimal.Parse throw.
        /// </summary>
        private void AppendSchedule(TreatmentData newItem, SplitData newSplit, TQ1 TQseg, SupportClasses.ZPI zpiSeg, out bool isPRN)
        {
            ScheduleData schedule = newItem.Schedules.CreateNew();

            if (!string.IsNullOrEmpty(TQseg.Quantity.Quantity.Value))
                schedule.Dosage = decimal.Parse(TQseg.Quantity.Quantity.Value);


            //grab 'TQ10001' and skip entitiies in 'TQ10002', unless TQ10001 has name of 'OTHER'
            string hl7Code = TQseg.GetRepeatPattern(0).RepeatPatternCode.Identifier.Value ?? "";
            // The first repeat pattern code is used, unless it is "OTHER" and a second repetition
            // exists.
            if (hl7Code == "OTHER" && TQseg.RepeatPatternRepetitionsUsed > 1)
                hl7Code = TQseg.GetRepeatPattern(1).RepeatPatternCode.Identifier.Value ?? "";


            // The pattern is split on spaces and resolved by the parent. Days count from the split
            // start when one is set, otherwise from the item start. The parent also sets isPRN.
            _parentProvider.CalculateScheduleDays(hl7Code.Split(' '), schedule, newSplit == null || !newSplit.StartDate.HasValue ? newItem.StartDate : newSplit.StartDate.Value, zpiSeg, out isPRN);

            // QS or QSHIFT codes with a ZPI segment add shift windows from the ZPI entry matching
            // this TQ1.
            if (zpiSeg != null && (hl7Code == "QS" || hl7Code.Equals("QSHIFT", StringComparison.OrdinalIgnoreCase)))
            {
                ScheduleDataList schedules = newSplit != null ? newSplit.Schedules : newItem.Schedules;

                foreach (ScheduleTime tt in GetShiftSchedulesFromDPI(zpiSeg, TQseg))
                {
                    var sched = schedule.Clone();
                    sched.TimeOfDay = tt.StartTime;
                    if (tt.EndTime != null)
                        sched.TimeOfDayEnd = tt.EndTime;
                    if (!string.IsNullOrEmpty(tt.TimeCode))
                        sched.TimeCode = tt.TimeCode;
                    schedules.Add(sched);
                }

            }

            // A second repeat pattern of "PRN" forces PRN and skips the explicit-time and ZPI
            // handling below.
            if (TQseg.RepeatPatternRepetitionsUsed > 1 && TQseg.GetRepeatPattern(1).RepeatPatternCode.Identifier.Value.Equals("PRN"))
            {
                isPRN = true;
                return; //should not have any schedule times, so don't check
            }



            // Each explicit time is expanded through the parent's custom time codes and parsed.
            // Parsed values set TimeOfDay and the optional end. Values with neither a result nor
            // an error are skipped.
            if (TQseg.ExplicitTimeRepetitionsUsed > 0)
            {
                List<string> invalidAdminTimes = new List<string>();

                ScheduleDataList schedules = newSplit != null ? newSplit.Schedules : newItem.Schedules;

                foreach (TM explicitTime in TQseg.GetExplicitTime())
                {
                    var allTimes = ProviderUtils.GetAllTimeValues(explicitTime.Value, _parentProvider.CustomTimeCodes);
                    foreach (string timeValue in allTimes)
                    {
                        string errMsg = "";
                        DateTime? endTimeOut = null;
                        var val = ProviderUtils.CalculateAdminTime(timeValue, ref errMsg, ref endTimeOut);

                        if (val.HasValue || errMsg.Length > 0)
                        {
                            ScheduleData strData = schedule.Clone();
                            strData.TimeCode = timeValue;

                            // if we were able to convert it, try to set the full time of day object (not just the time part)
                            if (val.HasValue)
                            {
                                strData.TimeOfDay = val.Value;
                                strData.TimeOfDayEnd = endTimeOut;
                            }


                            // Errors are first offered to ApplyAdminTimeFlag, which may consume
                            // the value as a flag and update isPRN. Otherwise the value is
                            // recorded as invalid and traced, and it is kept as a schedule only
                            // when SupportCommonTimes is on.
                            if (errMsg.Length > 0)
                            {
                                if (!ProviderUtils.ApplyAdminTimeFlag(timeValue, newItem, ref isPRN))
                                {
                                    invalidAdminTimes.Add(timeValue);
                                    strData.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, errMsg);
                                    Trace(5, "Admin Time '" + timeValue + "' Invalid!");
                                    if (_parentProvider.SupportCommonTimes)
                                        schedules.Add(strData);
                                }
                            }
                            else
                            {
                                // A blank value that parsed without error still gets a warning
                                // carrying the empty message.
                                if (string.IsNullOrWhiteSpace(timeValue))  // if "" passed in
                                    strData.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, errMsg);

                                schedules.Add(strData);

                            }
                        }
                    }
                }
                // With ZPI data, any entry containing "SLIDE" marks the item as a sliding scale,
                // and ZPI codes can relabel the first schedule.
                var statData = zpiSeg?.RawAdministrationTime;
                if (statData != null && zpiSeg.RawAdministrationTime.Length > 0)
                {
                    newItem.IsSlidingScale = zpiSeg.RawAdministrationTime.Any(s => s.Contains("SLIDE"));
                    OverrideStartTimeFromZpi(zpiSeg, newSplit, newItem, TQseg, schedule);
                }

                ProviderUtils.CleanInvalidAdminTimes(invalidAdminTimes);
                // Leftover invalid times become a single error on the split, or on the item when
                // there is no split, listing them comma-separated.
                if (invalidAdminTimes.Count > 0) //when requested, add admin time comments
                {
                    (newSplit ?? (DataItemBase)newItem).ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Unrecognized Admin Times Specified: " + String.Join(",", invalidAdminTimes.ToArray())); //Include in invalid list
                    //don't modify the split anymore
                }
            }
            else //create times to match shifts from ZPI
            {
                // Without explicit times, schedule times come only from the ZPI segment. With no
                // ZPI segment, the base schedule gets no time entries here.
                AssignShiftFromZpi(zpiSeg, newSplit, newItem, TQseg, schedule);
            }


        }

        /// <summary>
        /// Does nothing for a missing or empty ZPI segment. Otherwise it sets the sliding-scale
        /// flag and clones baseSched once per resolved shift, copying its start, its optional end
        /// and its code.
        /// </summary>
        private void AssignShiftFromZpi(SupportClasses.ZPI zpiSeg, SplitData newSplit, TreatmentData newItem, TQ1 tq1Segment, ScheduleData baseSched)
        {

            var statData = zpiSeg?.RawAdministrationTime;
            if (statData != null && zpiSeg.RawAdministrationTime.Length > 0)
            {
                newItem.IsSlidingScale = zpiSeg.RawAdministrationTime.Any(s => s.Contains("SLIDE"));


                foreach (var shift in GetShiftSchedulesFromDPI(zpiSeg, tq1Segment))
                {

                    ScheduleDataList schedules = newSplit != null ? newSplit.Schedules : newItem.Schedules;
                    var sched = baseSched.Clone();
                    sched.TimeOfDay = shift.StartTime;
                    if (shift.EndTime != null)
                        sched.TimeOfDayEnd = shift.EndTime;
                    if (!string.IsNullOrEmpty(shift.TimeCode))
                        sched.TimeCode = shift.TimeCode;
                    schedules.Add(sched);
                }
            }

        }

        /// <summary>
        /// Changes only the TimeCode of the first schedule in the target list, using the first
        /// resolved entry's code. It needs a numeric set id and enough ZPI entries, and times are
        /// not altered.
        /// </summary>
        private void OverrideStartTimeFromZpi(SupportClasses.ZPI zpiSeg, SplitData newSplit, TreatmentData newItem, TQ1 tq1Segment, ScheduleData baseSched)
        {
            if (zpiSeg != null)
            {
                var statData = zpiSeg?.RawAdministrationTime;
                if (statData != null && zpiSeg.RawAdministrationTime.Length > 0)
                {
                    ScheduleDataList schedules = newSplit != null ? newSplit.Schedules : newItem.Schedules;

                    int splitNo;
                    if(tq1Segment != null && !string.IsNullOrEmpty(tq1Segment.SetIDTQ1.Value) && int.TryParse(tq1Segment.SetIDTQ1.Value,out splitNo)
                        && statData.Length >= splitNo)
                    {

                        var shifts = GetShiftSchedulesFromDPI(zpiSeg, tq1Segment);
                        if (schedules.Count > 0 && shifts.Count > 0 && !string.IsNullOrEmpty(shifts[0].TimeCode))
                        {
                            schedules[0].TimeCode = shifts[0].TimeCode;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Reads only the first error-location repetition, for example "Error 101 occurred in
        /// Segment PID, Position 3". Returns null when the message has no ERR structure or no
        /// repetition.
        /// </summary>
        public static string GetErrorCodeAndLocation(IMessage msg)
        {
            //MSH, ERR, PID, 
            if (Array.IndexOf(msg.Names, "ERR") >= 0) //ERR is not in every segment
            {
                ERR err = (ERR)msg.GetStructure("ERR");
                if (err.ErrorCodeAndLocationRepetitionsUsed > 0 && err.ErrorCodeAndLocationRepetitionsUsed > 0)
                {
                    ELD eld = err.GetErrorCodeAndLocation(0);
                    return "Error " + eld.CodeIdentifyingError.Identifier.Value +
                              " occurred in Segment " + eld.SegmentID.Value + ", Position " + eld.FieldPosition.Value;
                }
            }
            return null;
        }

        public static bool IsAck(IMessage msg)
        {
            return msg is ACK;
        }

        /// <summary>
        /// Returns null for any message that is not an ACK.
        /// </summary>
        public static string AckMshContinuationPointer(IMessage msg)
        {
            var ack = msg as ACK;
            return ack?.MSH.ContinuationPointer.Value;
        }


        /// <summary>
        /// Returns null for any message that is not an ACK.
        /// </summary>
        public static string AckMshApplicationAcknowledgmentType(IMessage msg)
        {
            var ack = msg as ACK;
            return ack?.MSH.ApplicationAcknowledgmentType.Value;
        }

        /// <summary>
        /// Returns "code^trigger", for example "RDE^O11", or null when the MSH structure is not an
        /// MSH segment.
        /// </summary>
        public static string GetMessageType(IMessage msg)
        {
            if (msg.GetStructure("MSH") is MSH mshSeg)
            {
                return mshSeg.MessageType.MessageCode.Value + "^" + mshSeg.MessageType.TriggerEvent.Value;
            }

           return null;
        }

        /// <summary>
        /// Returns only the trigger event, or null when the MSH structure is not an MSH segment.
        /// </summary>
        public static string GetMessageTypeTriggerEvent(IMessage msg)
        {
            return (msg.GetStructure("MSH") as MSH)?.MessageType.TriggerEvent.Value;
        }

        /// <summary>
        /// Returns the MSH continuation pointer, or null when the MSH structure is not an MSH
        /// segment.
        /// </summary>
        public static string GetMessageContinuationPointer(IMessage msg)
        {
            return (msg.GetStructure("MSH") as MSH)?.ContinuationPointer.Value;
        }
        

        

        /// <summary>
        /// One resolved administration slot. Entries carrying only a TimeCode leave StartTime at
        /// its default, and callers still copy that default into TimeOfDay.
        /// </summary>
        private class ScheduleTime
        {
            public string TimeCode { get; set; }
            public DateTime StartTime { get; set; }
            public DateTime? EndTime { get; set; }
        }

    }
}
