/*
 * Parses HL7 v2.4 pipe-delimited messages with NHapi and reads routing keys (facility, patient,
 * order) into a MessageInfo. It fills PatientData from the PID, PV1, DG1 and AL1 segments, and
 * TreatmentData from the ORC, RXE and TQ1 segments. Order messages are either sent at once as an
 * UpdatePatientCommand or added to a shared queue keyed by facility, patient and order.
 * Order-specific fields come from a PopulateOrderData overload that derived classes must supply.
 * Outbound messages go over a socket with MLLP framing, and error or reject replies are raised as
 * HL7Exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHapi.Base.Model;
using NHapi.Base.Parser;
using GalsaNex.Pharmacy.DataInterface.Commands;
using NHapi.Model.V24.Message;
using NHapi.Model.V24.Segment;
using NHapi.Model.V24.Datatype;
using NHapi.Base;
using DortaRex.GalsaNex.Objects.Commands;
using GalsaNex.Pharmacy.DataInterface.Providers;
using GalsaNex.Pharmacy.DataInterface.Util;

namespace GalsaNex.Pharmacy.DataInterface.Providers
{
    public class BaseHL7EventProvider_24 : BaseHL7EventProvider
    {
        public BaseHL7EventProvider_24(string name) : base(name)
        {
        }

        protected override IMessage LoadMessage(string rawMsg, out string msgType)
        {
            // Strips the 0x0B MLLP start-of-block byte so the parser sees text starting at MSH;
            // SendReceiveMessage adds this byte when it frames a message.
            rawMsg = rawMsg.Replace("\x0B", "");
            PipeParser parser = new PipeParser();
            IMessage msg = (IMessage)parser.Parse(rawMsg);

            MSH msh = (MSH)msg.GetStructure("MSH");
            // Joins the two MSH-9 components with a caret, so a message type of RDE with trigger
            // O11 gives "RDE^O11".
            msgType = msh.MessageType.MessageType.Value + "^" + msh.MessageType.TriggerEvent.Value;

            return msg;
        }

        protected override MessageInfo GetMsgInfo(IMessage msg)
        {
            var msgInfo = new MessageInfo() { Version = "2.4" };

            // Any exception here is swallowed, so fields set before the failure stay set. With no
            // PID segment, FacilityId is filled and the patient fields stay empty.
            try
            {
                MSH msh = (MSH)FindFirstSegment(msg, "MSH");
                PID pid = (PID)FindFirstSegment(msg, "PID");

                msgInfo.FacilityId = msh.ReceivingFacility.NamespaceID.Value;

                var patId = pid.GetPatientIdentifierList();
                // Prefers the PID-3 repetition whose type code is PI, else falls back to the first
                // one. For example, [MR 123, PI 456] gives 456. An empty list throws at patId[0],
                // which leaves PatientName unset too.
                msgInfo.PatientId = patId.Any(i => "PI".Equals(i.IdentifierTypeCode.Value)) ? patId.First(i => "PI".Equals(i.IdentifierTypeCode.Value)).ID.Value : patId[0].ID.Value;

                msgInfo.PatientName = pid.GetPatientName(0).GivenName.Value + " " + pid.GetPatientName(0).FamilyName.Surname.Value;
            }
            catch (Exception ex)
            { }

            // Runs in its own try so a failure reading the order cannot undo the patient fields
            // set above.
            try
            {
                RXE rxe = (RXE)FindFirstSegment(msg, "RXE");
                if (rxe != null)
                {
                    ORC orc = (ORC)FindFirstSegment(msg, "ORC");

                    // ORC-2 placer order number comes first, and RXE-15 prescription number fills
                    // in only when it is empty. If an RXE segment has no ORC, the null orc throws,
                    // leaving OrderId and OrderName unset.
                    msgInfo.OrderId = orc.PlacerOrderNumber.EntityIdentifier.Value;
                    if (string.IsNullOrEmpty(msgInfo.OrderId))
                        msgInfo.OrderId = rxe.PrescriptionNumber.Value;

                    msgInfo.OrderName = rxe.GiveCode.Text.Value; 
                }
            }
            catch (Exception ex)
            { }

            return msgInfo;
        }

        /// <summary>
        /// Returns null for a null or empty list, or when no entry has a surname. Otherwise the
        /// name comes from the first entry that has a surname, with any "@" removed from the given
        /// name.
        /// </summary>
        protected virtual GetPhysicianInfoCommand.PhysicianInfo GetPhysicianData(XCN[] xcnlist)
        {
            if (xcnlist == null || xcnlist.Length == 0 || xcnlist.All(x => String.IsNullOrEmpty(x.FamilyName.Surname.Value)))
                return null;

            try
            {
                var info = new GetPhysicianInfoCommand.PhysicianInfo();

                var nameItem = xcnlist.FirstOrDefault(d => !string.IsNullOrEmpty(d.FamilyName.Surname.Value));
                if (nameItem != null)
                {
                    info.LastName = nameItem.FamilyName?.Surname?.Value.Trim();
                    info.FirstName = nameItem.GivenName?.Value?.Replace("@", "").Trim();
                }

                // The DEA entry is the first whose ID starts with a letter, or whose type code or
                // source table is DEA, ignoring case. For example, [ID "AB1234563", ID "1234567"]
                // gives DEA "AB1234563".
                var deaSegment = xcnlist.FirstOrDefault(a =>
                    (!String.IsNullOrEmpty(a.IDNumber.Value) && Char.IsLetter((a.IDNumber).Value[0])) || (!String.IsNullOrEmpty(a.IdentifierTypeCode.Value) &&
                    a.IdentifierTypeCode.Value.Equals("DEA", StringComparison.CurrentCultureIgnoreCase)) || (!String.IsNullOrEmpty(a.SourceTable.Value) && a.SourceTable.Value.Equals("DEA", StringComparison.CurrentCultureIgnoreCase)));

                // The NPI entry is the first whose ID parses as an Int32, or whose type code or
                // source table is NPI. In the example above that is "1234567".
                var npiSegment = xcnlist.FirstOrDefault(a =>
                    Int32.TryParse(a.IDNumber.Value, out int npiTemp) || (!String.IsNullOrEmpty(a.IdentifierTypeCode.Value) &&
                    a.IdentifierTypeCode.Value.Equals("NPI", StringComparison.CurrentCultureIgnoreCase)) || (!String.IsNullOrEmpty(a.SourceTable.Value) && a.SourceTable.Value.Equals("NPI", StringComparison.CurrentCultureIgnoreCase)));

                if (deaSegment != null)
                    info.DeaNumber = deaSegment.IDNumber.Value;
                if (npiSegment != null)
                    info.NPI = npiSegment.IDNumber.Value;

                return info;
            }
            catch (Exception ex)
            {
                // Logs the exception message through Trace and falls through to return null, so
                // callers treat a parse failure like an absent provider.
                Trace(0, ex.Message); 
            }
            return null;
        }

        /// <summary>
        /// Takes ORC-12 ordering provider first. RXE-13 fills only the fields still empty, so an
        /// ORC giving name and NPI plus an RXE giving a DEA number yields all four.
        /// </summary>
        protected virtual void GetPhysicianData(ORC orcSegment, RXE rxeSegment, TreatmentData newItem)
        {
            GetPhysicianInfoCommand.PhysicianInfo info;
            info = GetPhysicianData(orcSegment?.GetOrderingProvider());
            if (info != null)
            {
                newItem.PhysicianDeaNumber = info.DeaNumber;
                newItem.PhysicianFirstName = info.FirstName;
                newItem.PhysicianLastName = info.LastName;
                newItem.PhysicianNpi = info.NPI;
            }

            info = GetPhysicianData(rxeSegment?.GetOrderingProviderSDEANumber());
            if (info != null)
            {
                if (string.IsNullOrEmpty(newItem.PhysicianDeaNumber))
                    newItem.PhysicianDeaNumber = info.DeaNumber;
                if (string.IsNullOrEmpty(newItem.PhysicianFirstName))
                    newItem.PhysicianFirstName = info.FirstName;
                if (string.IsNullOrEmpty(newItem.PhysicianLastName))
                    newItem.PhysicianLastName = info.LastName;
                if (string.IsNullOrEmpty(newItem.PhysicianNpi))
                    newItem.PhysicianNpi = info.NPI;
            }
        }

        /// <summary>
        /// Uses PV1-7 attending doctor and copies only when a last name was found. The caller must
        /// pass a non-null PV1, which PopulatePatientData checks before calling.
        /// </summary>
        protected virtual void GetPhysicianData(PV1 pv1Segment, PatientData patient)
        {
            var info = GetPhysicianData(pv1Segment.GetAttendingDoctor());
            if (!string.IsNullOrEmpty(info?.LastName))
            {
                patient.PhysicianFirstName = info.FirstName;
                patient.PhysicianLastName = info.LastName;
                patient.Physician = info.FullName;
                patient.PhysicianDeaNumber = info.DeaNumber;
                patient.PhysicianNpi = info.NPI;
            }
        }

        /// <summary>
        /// Returns false without an ORC, which makes HandleOrderMessage report Skipped. Physician
        /// fields are filled before the derived overload runs, so that overload can read or replace
        /// them.
        /// </summary>
        protected override bool PopulateOrderData(TreatmentData newItem, IMessage msg)
        {
            ORC ORCseg = (ORC)FindFirstSegment(msg, "ORC");
            RXE RXEseg = (RXE)FindFirstSegment(msg, "RXE");

            if (ORCseg != null)
            {
                string eventType = ORCseg.OrderControl.Value;

                newItem.OrderControl = eventType;

                IStructure[] TQsegs = FindSegmentList(msg, "TQ1");
                GetPhysicianData(ORCseg, RXEseg, newItem);

                return PopulateOrderData(newItem, ORCseg, RXEseg, TQsegs, eventType, msg);
            }
            return false;
        }

        protected virtual bool PopulateOrderData(TreatmentData newItem, ORC ORCseg, RXE RXEseg, IStructure[] TQsegs, string eventType, IMessage msg)
        {
            // Derived classes must override this overload; any message that reaches it here
            // throws.
            throw new NotImplementedException("PopulateOrderData Method must be implemented in derived class.");
        }

        protected override ProcessResult HandlePatientMessage(IMessage msg, MessageInfo msgInfo, out ErrorInfo errMsgOut)
        {
            errMsgOut = null;

            // Reads top-level structures with GetStructure, not FindFirstSegment. The
            // PopulatePatientData result is not checked on this path.
            MSH msh = (MSH)msg.GetStructure("MSH");
            PID pid = (PID)msg.GetStructure("PID");
            PV1 pv1 = (PV1)msg.GetStructure("PV1");

            var cmd = new UpdatePatientCommand(msgInfo.FacilityId);
            cmd.Patient.PatientID = msgInfo.PatientId;

            PopulatePatientData(cmd.Patient, pid, pv1, msg, msgInfo);

            // The raw message is attached only when batches are not supported.
            if (!SupportBatches)
                cmd.SourceEventMessage = msgInfo.RawMsg;

            return ProcessPatientUploadCommand(cmd, ref errMsgOut);
        }

        protected override ProcessResult HandleOrderMessage(IMessage msg, MessageInfo msgInfo, bool forceImmediate, out ErrorInfo errMsgOut)
        {
            errMsgOut = null;

            UpdatePatientCommand cmd = null;

            // Sends immediately when forced or when no queue exists. Otherwise it falls through to
            // the queued path below.
            if (forceImmediate || _patientListQueue == null)
            {
                cmd = new UpdatePatientCommand(msgInfo.FacilityId); 
                var treatmentList = cmd.Patient.Treatments;
                // The new treatment is added to the list only after patient and order population
                // both succeed, so a skipped order is never sent.
                var newItem = treatmentList.CreateNew();

                cmd.Patient.PatientID = msgInfo.PatientId;

                if (!SupportBatches)
                    cmd.SourceEventMessage = msgInfo.RawMsg;

                if (PopulatePatientData(cmd.Patient, msg, msgInfo)
                    && PopulateOrderData(newItem, msg))
                {
                    treatmentList.Add(newItem);

                    // Failure means the command itself failed, while Skipped below means the
                    // message held no usable order.
                    if (!ProcessPatientCommand(cmd, out errMsgOut))
                        return ProcessResult.Failure;

                    return ProcessResult.Success;
                }
                return ProcessResult.Skipped;
            }

            // Locks the queue collection first and the per-queue summary second. Keeping this
            // order matters wherever both locks are taken.
            lock (_patientListQueue.EditLockSync)
            {
                var queueSummary = _patientListQueue.GetOrCreateQueue(msgInfo.FacilityId, msgInfo.PatientId, msgInfo.OrderId, false);
                lock (queueSummary.EditLockSync)
                {
                    cmd = queueSummary.Command;

                    // Writes into the queued command's shared patient, so each later message for
                    // the same key overwrites the patient fields it carries.
                    var isPatientPopulated = PopulatePatientData(cmd.Patient, msg, msgInfo);
                    var newItem = cmd.Patient.Treatments.CreateNew();

                    if  (isPatientPopulated && PopulateOrderData(newItem, msg))
                    {
                        // The treatment is handed to AddOrderMessage instead of being added to
                        // Treatments here.
                        _patientListQueue.AddOrderMessage(msgInfo.FacilityId, msgInfo.PatientId, msgInfo.OrderId, newItem, msg, msgInfo.RawMsg);
                        return ProcessResult.Queued;
                    }

                    return ProcessResult.Skipped;
                }
            }
        }

        /// <summary>
        /// Collects DG1-3 code text and DG1-4 description in message order. Code texts are not
        /// checked for duplicates, but a description is skipped when already present, so matching
        /// text "Hypertension" in both fields gives one entry.
        /// </summary>
        protected string[] GetDiagnosisFromMessage(IMessage msg)
        {
            var list = new List<string>();

            var dgseg = FindSegmentList(msg, "DG1");
            foreach (DG1 dg in dgseg)
            {
                if (!String.IsNullOrEmpty(dg.DiagnosisCodeDG1?.Text.Value))
                    list.Add(dg.DiagnosisCodeDG1.Text.Value);

                if (dg.DiagnosisDescription.Value != null && !list.Contains(dg.DiagnosisDescription.Value))
                    list.Add(dg.DiagnosisDescription.Value);
            }

            return list.ToArray();
        }

        /// <summary>
        /// Collects AL1-3 text without duplicates and keeps first-seen order. Null text is skipped,
        /// but an empty string is still added.
        /// </summary>
        protected string[] GetAllergiesFromMessage(IMessage msg)
        {
            var list = new List<string>();

            var al1seg = FindSegmentList(msg, "AL1");
            foreach (AL1 al1 in al1seg)
            {
                if (al1.AllergenCodeMnemonicDescription.Text.Value != null)
                {
                    var text = al1.AllergenCodeMnemonicDescription.Text.Value;
                    if (!list.Contains(text))
                        list.Add(text);
                }
            }

            return list.ToArray();
        }

        protected override bool PopulatePatientData(PatientData patient, IMessage msg, MessageInfo msgInfo)
        {
            PID seg = (PID)FindFirstSegment(msg, "PID");
            PV1 pv1 = (PV1)FindFirstSegment(msg, "PV1");
            return PopulatePatientData(patient, seg, pv1, msg, msgInfo);
        }

        protected virtual bool PopulatePatientData(PatientData patient, PID PIDseg, PV1 PVseg, IMessage msg, MessageInfo msgInfo)
        {
            // Name comes from the first PID-5 repetition. A null PIDseg throws here, and that is
            // the only way this method fails to return true.
            patient.FirstName = PIDseg.GetPatientName(0).GivenName.Value;
            patient.LastName = PIDseg.GetPatientName(0).FamilyName.Surname.Value;
            // A patient id already set from MessageInfo takes priority. PID-3 is the fallback,
            // then PID-2.
            if (string.IsNullOrEmpty(patient.PatientID))
            {
                var pidIds = PIDseg.GetPatientIdentifierList();
                var pidItem = pidIds.FirstOrDefault(i => "PI".Equals(i.IdentifierTypeCode.Value)) ?? pidIds.FirstOrDefault();
                patient.PatientID = pidItem?.ID?.Value;
                if (string.IsNullOrEmpty(patient.PatientID) && PIDseg.PatientID?.ID != null)
                    patient.PatientID = PIDseg.PatientID?.ID?.Value;
            }
            // Gender, SSN and record number are written only when present, so a queued patient
            // keeps earlier values that a later message omits.
            if (PIDseg.AdministrativeSex.Value != null)
                patient.Gender = PIDseg.AdministrativeSex.Value;
            // Checks the raw value with IsValidDateValue before GetAsDate converts it.
            if (IsValidDateValue(PIDseg.DateTimeOfBirth.TimeOfAnEvent.Value))
                patient.DOB = PIDseg.DateTimeOfBirth.TimeOfAnEvent.GetAsDate();
            // PID-19 is stored whole, without cutting it to four characters.
            if (PIDseg.SSNNumberPatient.Value != null)
                patient.SSNLast4 = PIDseg.SSNNumberPatient.Value;

            if (!string.IsNullOrEmpty(PIDseg.PatientAccountNumber.ID.Value))
                patient.MedicalRecordNo = PIDseg.PatientAccountNumber.ID.Value;

            if (PVseg != null)
            {
                GetPhysicianData(PVseg, patient);
                // GetRoomNumber combines the PV1-3 floor, room and bed components.
                patient.Room = GetRoomNumber(PVseg.AssignedPatientLocation.Floor.Value, PVseg.AssignedPatientLocation.Room.Value, PVseg.AssignedPatientLocation.Bed.Value);

                if (!string.IsNullOrWhiteSpace(PVseg.AssignedPatientLocation.PointOfCare.Value))
                    patient.CartExternalId = PVseg.AssignedPatientLocation.PointOfCare.Value;

                if (IsValidDateValue(PVseg.AdmitDateTime.TimeOfAnEvent.Value))
                {
                    patient.AdminDate = PVseg.AdmitDateTime.TimeOfAnEvent.GetAsDate();
                }

                // diet
                if (patient.IsDietSupported)
                {
                    // PV1-38 text is preferred over the identifier, and Diet is left untouched
                    // when both are empty.
                    if (!string.IsNullOrEmpty(PVseg.DietType.Identifier?.Value)
                        || !string.IsNullOrEmpty(PVseg.DietType.Text?.Value))
                    {
                        if (!string.IsNullOrEmpty(PVseg.DietType.Text?.Value))
                            patient.Diet = PVseg.DietType.Text.Value;
                        else if (!string.IsNullOrEmpty(PVseg.DietType.Identifier?.Value))
                            patient.Diet = PVseg.DietType.Identifier.Value;
                    }
                }
            }

            // Diagnoses and allergies are set only for message types containing "ADT", joined with
            // ", ".
            if (msgInfo.MsgType.Contains("ADT"))
            {
                patient.Diagnosis = string.Join(", ", GetDiagnosisFromMessage(msg));
                patient.Allergies = string.Join(", ", GetAllergiesFromMessage(msg));
            }

            // RDE and RDS messages mark the patient as not supporting diagnoses.
            if (msgInfo.MsgType.StartsWith("RDE") || msgInfo.MsgType.StartsWith("RDS"))
                patient.IsDiagnosesSupported = false;
            
            if (string.IsNullOrEmpty(patient.SSNLast4))
            {
                // When no SSN was set, falls back to the PID-3 entry typed "SS" and keeps its last
                // four characters. For example, "123456789" gives "6789"; a value of four
                // characters or fewer is ignored.
                var idItem = PIDseg.GetPatientIdentifierList().FirstOrDefault(i => !String.IsNullOrEmpty(i.IdentifierTypeCode.Value) && i.IdentifierTypeCode.Value.Equals("SS"));
                if (idItem != null && idItem.ID.Value.Length > 4)
                    patient.SSNLast4 = idItem.ID.Value.Substring(idItem.ID.Value.Length - 4);
            }

            return true;
        }

        public IMessage SendReceiveMessage(string msg, string ipAddress, int portNo, int timeoutSeconds)
        {
            LogMessage("SENT", msg);


            string retMsg = null;
            using (SocketClient client = new SocketClient(ipAddress, portNo))
            {
                // MLLP framing puts 0x0B before the message and CR 0x1C CR after it.
                msg = "\x0B" + msg + "\r\x1C\r";
                // CRLF is replaced after framing so every segment, including the last, ends with
                // the bare CR HL7 uses as its separator.
                msg = msg.Replace("\r\n", "\r");
                // Converts the timeout from seconds to milliseconds, so 30 becomes 30000.
                retMsg = client.SendReceive(msg, (int)timeoutSeconds * 1000);
            }

            LogMessage("RECEIVED", retMsg);

            string dummy = null;
            // The reply goes through the same LoadMessage, which strips the leading 0x0B; its
            // message type is discarded.
            IMessage retMessage = LoadMessage(retMsg, out dummy);

            MSH msh = (MSH)retMessage.GetStructure("MSH");
            ERR err = (ERR)FindFirstSegment(retMessage, "ERR");
            if (err != null)
            {
                var errorMessages = new List<string>();
                // Only the first ERR-1 repetition is reported. For example, code 101 at PID field
                // 3 gives "Error 101 occurred in Segment PID, Position 3".
                if (err.ErrorCodeAndLocationRepetitionsUsed > 0)
                {
                    var elData = err.GetErrorCodeAndLocation(0);
                    errorMessages.Add(string.Format("Error {0} occurred in Segment {1}, Position {2}", elData.CodeIdentifyingError.Identifier.Value, elData.SegmentID.Value, elData.FieldPosition.Value));
                }

                if (errorMessages.Count > 0)
                    throw new HL7Exception(string.Join("\r\n", errorMessages.ToArray()));
                
            }

            if (retMessage is ACK)
            {
                ACK ack = (ACK)retMessage;
                MSA msa = (MSA)FindFirstSegment(retMessage, "MSA");
                if (msa != null)
                {
                    // AA passes, and AE and AR throw with the MSA-3 text. Any other code falls
                    // through and the reply is returned unchanged.
                    switch (msa.AcknowledgementCode.Value)
                    {
                        case "AA":
                            break;
                        case "AE":
                            throw new HL7Exception("Application Error [AE]: " + msa.TextMessage.Value);
                        case "AR":
                            throw new HL7Exception("Application Rejected Request [AR]: " + msa.TextMessage.Value);
                    }
                }
            }

            return retMessage;
        }
    }
}
