/*
 * Sends pending medication reorder requests from a facility to a pharmacy provider and records the
 * outcome of each. GetItemsToProcess turns requested, pending reorders from a recent date window
 * into work items, grouped by patient or cart. ProcessItems then sends them either as one batch
 * XML command or one at a time, depending on what the provider supports. Each reorder is filled
 * from its treatment, its patient and a prescriber lookup, and the provider's reply is parsed into
 * a CommandResult. Outcomes are stored on the ProcessItem objects, which UpdateStatus later writes
 * back in a single status command, so an item's status must be set during processing for it to be
 * updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Processors.Base;

namespace GalsaNex.Pharmacy.DataInterface.Processors
{
    /// <summary>
    /// Handles the Reorder upload method and the Reorders upload group within the base processor's
    /// pipeline.
    /// </summary>
    class ReorderProcessor : BaseProcessor<ReorderInfo, IUploadDataProvider>
    {
        public ReorderProcessor(IUploadDataProvider provider, ITraceProvider trace, AssistedLivingCenter alc, UploadMethods enabledMethods)
            : base(trace, provider, alc, UploadMethods.Reorder, enabledMethods, UploadGroup.Reorders)
        {
        }

        protected override string ProcessItemType => "Reorders";

        protected override List<ProcessItem<ReorderInfo>> GetItemsToProcess(AssistedLivingCenter alc)
        {
            // The window runs from seven days before today through tomorrow: if today is day 10 of
            // a month, it covers days 3 to 11.
            var reorderList = ReorderList.Get(alc.OrganizationId, DateTime.Today.AddDays(-7), DateTime.Today.AddDays(1));
            var items = new List<ProcessItem<ReorderInfo>>();

            // Only reorders still in Requested status and flagged pending are sent; each one
            // becomes a work item keyed by its Guid.
            foreach (var reorder in reorderList.Where(ro => ro.Status == ReorderStatus.Requested && ro.IsPending))
            {
                // The batch group follows the provider setting. Patient joins full name and
                // pharmacy patient code ("Ann Lee" + "P12" gives "Ann LeeP12"). Cart uses the cart
                // Guid, or Guid.Empty when there is none. Any other setting gives null.
                var batchGroup = Provider.BatchGroupBy == BatchGrouping.Patient ? reorder.FullName + reorder.PharmacyPatientCode : Provider.BatchGroupBy == BatchGrouping.Cart ? (reorder.CartGuid ?? Guid.Empty).ToString() : null;
                items.Add(new ProcessItem<ReorderInfo>(reorder, reorder.Guid.ToString(), batchGroup));
            }
            return items;
        }

        protected override void ProcessItems(IEnumerable<ProcessItem<ReorderInfo>> items)
        {
            // A null sequence is ignored. An unsupported provider gets a critical status and every
            // item stays unprocessed, so UpdateStatus skips them all.
            if (items == null) return;
            if (!Provider.SupportsMethod(UploadMethods.Reorder))
            {
                FireStatusEvent("Reorders are not supported by selected Provider", 1, Engines.Base.StatusType.Critical);
                return;
            } 

            // Batch-capable providers get one request for all items, and the change count rises by
            // one per batch. Otherwise each item is sent alone, and an exception from one item is
            // reported without stopping the rest.
            if (Provider.SupportsBatchesFor(UploadMethods.Reorder))
            {
                ProcessMultipleReorders(items);
                IncrementOrderChangeCount(1);
            }
            else
            {
                foreach (var item in items)
                {
                    try
                    {
                        ProcessSingleReorder(item);
                        IncrementOrderChangeCount(1);
                    }
                    catch (Exception err)
                    {
                        FireStatusEvent($"Failed To Create Reorder request for '{item.Item.Description}' With Error: {err.GetType().Name} - {err.Message}", 1, Engines.Base.StatusType.Critical);
                    }
                }
            }

        }

        protected override void UpdateStatus(IEnumerable<ProcessItem<ReorderInfo>> items)
        {
            // Only items with a recorded outcome are queued, each with its new status, its error
            // text and a failure flag. Rows the command reports as failed are only reported as
            // errors.
            var cmd = new UpdateReorderStatusCommand();
            foreach (var item in items)
            {
                if (!item.Processed) continue;
                var ri = item.Item;
                cmd.AddItem(ri.Guid, ri.TreatmentGuid, ri.Description, item.NewStatus, item.ErrorMessage, !item.Success);
            }

            foreach (var r in cmd.Execute().FailedItems)
                FireStatusEvent($"Failed to Update Reorder Status for '{r.Description}' [ReorderGUID: {r.ReorderGuid}]: {r.UpdateError}", 0, Engines.Base.StatusType.Error);
        }

        protected override void SetItemStatus(ProcessItem<ReorderInfo> item, bool success, string errMsg)
        {
            // Success maps to SentToPharmacy and failure to Rejected, stored as the enum name.
            item.SetStatus(success, errMsg, success ? ReorderStatus.SentToPharmacy.ToString() : ReorderStatus.Rejected.ToString());
        }

        /// <summary>
        /// Updates a single reorder outside the batch flow: it loads the reorder by Guid to get its
        /// own and its treatment's Guid, then executes a one-item status command at once.
        /// </summary>
        internal static void UpdateReorderStatus(Guid reorderGuid, string treatmentDesc, bool success, ReorderStatus status, string statusDetails)
        {
            var reorder = TreatmentReorder.Get(reorderGuid);

            var updateCommand = new UpdateReorderStatusCommand();
            updateCommand.AddItem(reorder.GUID, reorder.TreatmentGUID, treatmentDesc, status.ToString(), statusDetails, !success);
            updateCommand.Execute();
        }

        private void ProcessSingleReorder(ProcessItem<ReorderInfo> item)
        {
            // With SaveData off nothing is sent and the item stays unprocessed, so its status is
            // not changed.
            if (SaveData)
            {
                try
                {
                    var logDate = DateTime.Now;
                    var cmd = new InsertReorderCommand();
                    var reorderInfo = item.Item;

                    try
                    {
                        // An invalid request returns without setting a status, so the item stays
                        // unprocessed and UpdateStatus leaves it as it is.
                        var treat = Treatment.GetByType(reorderInfo.TreatmentGuid, reorderInfo.TreatmentType);
                        if (!IsValidReorderRequest(reorderInfo, treat))
                        {
                            return;
                        }

                        PopulateReorder(reorderInfo, cmd.AddReorder(), treat);

                        // The command goes to the provider as XML and the reply text is parsed
                        // into a CommandResult. A non-success reply builds a comma-joined string
                        // of error ID, code, description and details.
                        var insertResult = new CommandResult(Provider.InsertReorder(cmd.ToXMLString()));
                        var exceptionString = insertResult.Status == StatusCodeEnum.Success ? null : $"{insertResult.ErrorId},{insertResult.ErrorCode},{insertResult.ErrorDescription},{insertResult.ErrorDetails}";

                        // The import log entry is written before the failure check, so both failed
                        // and successful sends are logged. The success and failure count arguments
                        // are 1 and 0, or 0 and 1, according to the status.
                        ImportLog.PostEntry("RX_Upload", null, null, insertResult.SourceMessage, treat.PatientGuid, ALC.PharmacyId, ALC.GetALCGuid(), "REORDER PROCESSED" + Environment.NewLine + "=================" + Environment.NewLine + "Response from Vendor System:" + Environment.NewLine + insertResult.ResponseMessage, "REORDER processed for " + reorderInfo.FullName + ", RX# " + reorderInfo.RxCode + ", Order: " + reorderInfo.Description, cmd.ToXMLString(), exceptionString, 0, (insertResult.Status == StatusCodeEnum.Success ? 1 : 0), 0, (insertResult.Status == StatusCodeEnum.Success ? 0 : 1), logDate, DateTime.Now, "REORDER");
                        if (insertResult.Status != StatusCodeEnum.Success)
                        {
                            // Throwing passes through the inner catch, which only traces and
                            // rethrows, to the outer catch. That catch marks the item Rejected
                            // with the exception message unless a status was already set.
                            throw new InsertReorderFailedException(insertResult, cmd);
                        }

                        var successMsg = $"Reorder for {reorderInfo.FullName}, RX#[{reorderInfo.RxCode}] {treat.Description} sent to Pharmacy {ALC.PharmacyId}.";
                        FireStatusEvent(successMsg, 1, Engines.Base.StatusType.UpdateNotes);
                        item.SetStatus(true, null, ReorderStatus.SentToPharmacy.ToString());
                    }
                    catch (Exception err)
                    {
                        Trace(0, 1, $"Error ProcessSingleReorder: Treatment ID= {reorderInfo.TreatmentGuid}, {err.Message}");
                        throw;
                    }
                }
                catch (Exception err)
                {
                    FireStatusException("Failed To Create Reorders With Error:", err, 1, Engines.Base.StatusType.Error);
                    if (!item.Processed) SetItemStatus(item, false, err.Message);
                }
            }
            else Trace(3, 1, "ProcessSingleReorder, SaveData is false, no processing will be performed.");
        }

        private void ProcessMultipleReorders(IEnumerable<ProcessItem<ReorderInfo>> items)
        {
            if (SaveData)
            {
                // The sequence is materialized once so the loop and the failure handler work on
                // the same items without enumerating twice.
                var _items = items as ProcessItem<ReorderInfo>[] ?? items.ToArray();
                try
                {
                    var reorderRequest = new InsertReorderCommand();
                    var sentItems = new List<ProcessItem<ReorderInfo>>();

                    Trace(3, 1, $"ProcessMultipleReorders, pre-validation order count = { _items.Length }");

                    foreach (var item in _items)
                    {
                        var reorderInfo = item.Item;
                        try
                        {
                            var treat = Treatment.GetByType(reorderInfo.TreatmentGuid, reorderInfo.TreatmentType);
                            // An invalid request is left out of the batch and unmarked, as in
                            // ProcessSingleReorder; a lookup error leaves it out marked failed.
                            if (IsValidReorderRequest(reorderInfo, treat))
                            {
                                PopulateReorder(reorderInfo, reorderRequest.AddReorder(), treat);
                                sentItems.Add(item);
                            }
                        }
                        catch (Exception err)
                        {
                            Trace(0, 1, $"Error ProcessMultipleReorders: Treatment ID= {reorderInfo.TreatmentGuid}, {err.Message}");
                            SetItemStatus(item, false, err.Message);
                        }
                    }

                    // All valid reorders go out as one XML command. A non-success reply throws,
                    // and the catch below then marks every still-unprocessed item Rejected,
                    // including the ones that were in the batch.
                    var insertResult = new CommandResult(Provider.InsertReorder(reorderRequest.ToXMLString()));
                    if (insertResult.Status != StatusCodeEnum.Success) throw new InsertReorderFailedException(insertResult, reorderRequest);

                    // With one reorder the message names its RX code and title; otherwise it gives
                    // a count, as in "Reorder for 3 items sent to Pharmacy …". The pharmacy ID is
                    // taken from the first reorder.
                    var successMsg = reorderRequest.Reorders.Length == 1 ? $"Reorder for [{reorderRequest.FirstReorder.RXCode}]{reorderRequest.FirstReorder.TreatmentTitle} sent to Pharmacy {reorderRequest.FirstReorder.PharmacyId}." : $"Reorder for {reorderRequest.Reorders.Length} items sent to Pharmacy {reorderRequest.FirstReorder.PharmacyId}.";
                    FireStatusEvent(successMsg, 1, Engines.Base.StatusType.UpdateNotes);
                    // Only items placed in the batch become SentToPharmacy. Items whose lookup
                    // threw were already marked failed, and invalid ones stay unprocessed.
                    foreach (var item in sentItems) item.SetStatus(true, null, ReorderStatus.SentToPharmacy.ToString());
                }
                catch (Exception err)
                {
                    FireStatusException("Failed To Create Reorders With Error:", err, 1, Engines.Base.StatusType.Error);
                    foreach (var item in _items) if (!item.Processed) SetItemStatus(item, false, err.Message);
                }
            }
            else Trace(3, 1, "ProcessMultipleReorders, SaveData is false, no processing will be performed.");
        }

        /// <summary>
        /// A request is invalid only for the provider whose Title matches the string checked here,
        /// and only when its facility setting AlwaysUseRxForUniqueId is "Y". Even then it is
        /// invalid only if the treatment's pharmacy RX code, or the reorder's RX code when that is
        /// null, is null or empty.
        /// </summary>
        private bool IsValidReorderRequest(ReorderInfo reorderInfo, Treatment treat)
        {
            var valid = true;
            if (Provider != null)
            {
                if (Provider.Title.Equals("DocuTrack Provider") && Provider.Config.GetFacilityValue("AlwaysUseRxForUniqueId", "N") == "Y")
                {
                    valid = !string.IsNullOrEmpty(treat.PharmacyRXCode ?? reorderInfo.RxCode);
                }
            }
             
            return valid;
        }

        private void PopulateReorder(ReorderInfo reorderInfo, ReorderData newReorder, Treatment treat)
        {
            // The patient is loaded for date of birth, gender and room. Any gender other than Male
            // is sent as "F".
            var patient = Patient.Get(treat.PatientGuid);
            newReorder.ID = reorderInfo.Guid.ToString();
            // The facility ID prefers the reorder's pharmacy facility code and falls back to the
            // facility's pharmacy code when that is empty.
            newReorder.FacilityId = string.IsNullOrEmpty(reorderInfo.PharmacyFacilityCode) ? ALC.PharmacyALCCode : reorderInfo.PharmacyFacilityCode;
            newReorder.FacilityName = ALC.Name;
            newReorder.UserInitials = reorderInfo.RequestorInitials;
            newReorder.ID = reorderInfo.Guid.ToString();
            newReorder.OrderId = reorderInfo.TreatmentGuid.ToString();
            newReorder.PatientGUID = treat.PatientGuid.ToString();
            newReorder.PatientDOB = patient.DateOfBirth;
            newReorder.PatientGender = patient.Gender == GenderType.Male ? "M" : "F";
            newReorder.PatientRoomNumber = patient.RoomNumber;
            newReorder.PatientId = reorderInfo.PharmacyPatientCode;
            newReorder.PatientFirstName = reorderInfo.FirstName;
            newReorder.PatientLastName = reorderInfo.LastName;
            newReorder.RequestorFirstName = reorderInfo.RequestorFirstName;
            newReorder.RequestorLastName = reorderInfo.RequestorLastName;
            newReorder.Notes = reorderInfo.Notes;
            // The RX code prefers the treatment's pharmacy code over the reorder's, using the same
            // rule as IsValidReorderRequest.
            newReorder.RXCode = treat.PharmacyRXCode ?? reorderInfo.RxCode;
            newReorder.TreatmentTitle = treat.Description;
            newReorder.NDC = treat.NDC;
            // Prescriber name and NPI come from the physician lookup when it returns a record.
            // Otherwise only the treatment's prescriber name is sent, with no NPI.
            var physicianInfo = GetTreatmentPhysicianInfo(treat);
            if (physicianInfo != null)
            {
                newReorder.Prescriber = physicianInfo.FullName;
                newReorder.PrescriberNpi = physicianInfo.NPI;
            }
            else
            {
                newReorder.Prescriber = treat.PrescriberName;
            }

            newReorder.TreatmentInstructions = treat.InstructionsActual;
            newReorder.TreatmentStartDate = treat.StartDateActual;
            newReorder.TreatmentUniqueId = treat.PharmacyUniqueId;
            newReorder.RequestDateTime = reorderInfo.ReorderDateTime;
            // The controlled flag, strength and form are filled only for medication treatments.
            if (treat is MedicationTreatment)
            {
                var medTreat = (MedicationTreatment)treat;
                newReorder.ControlledDrug = medTreat.IsControlled;
                newReorder.DrugStrength = medTreat.DrugStrength;
                newReorder.DrugForm = medTreat.DrugForm;
            }

            // PharmacyId is set here only from a non-blank servicing pharmacy code.
            if (ALC.ServicingPharmacyCode != null && ALC.ServicingPharmacyCode.Trim() != "")
            {
                newReorder.PharmacyId = ALC.ServicingPharmacyCode;
            }
        }
        /// <summary>
        /// Tries four sources in order and returns the first physician record with a non-empty NPI.
        /// The order is: the treatment's prescriber ID, the treatment's prescriber name matched
        /// case-insensitively against the organization's physician list, the patient's physician
        /// ID, then the patient's physician name matched against the same list.
        /// </summary>
        private GetPhysicianInfoCommand.PhysicianInfo GetTreatmentPhysicianInfo(Treatment treat)
        {
            try
            {
                var prescriberName = treat.PrescriberName;
                var prescriberId = treat.PrescriberId;
                Dictionary<Guid, string> physicianList = null;

                // First check PrescriberId from the Treatment
                if (prescriberId != null)
                {
                    var physInfo = GetPhysicianInfoCommand.GetPhysicianInfo((Guid)prescriberId);
                    if (physInfo != null && !string.IsNullOrEmpty(physInfo.NPI)) return physInfo;
                }

                if (!string.IsNullOrEmpty(prescriberName))
                {
                    // The physician list is fetched only when the treatment has a prescriber name.
                    // Without one, the final match by the patient's physician name never runs,
                    // since the list stays null.
                    physicianList = GetPhysicianInfoCommand.GetPhysicianNames(ALC.OrganizationGUID, null);
                    if (physicianList != null && physicianList.Count > 0)
                    {
                        // FirstOrDefault on a dictionary returns a default pair with a null Value
                        // when nothing matches, which the IsNullOrEmpty check then rejects.
                        var prescriberMatch = physicianList.FirstOrDefault(p => p.Value.Equals(prescriberName, StringComparison.OrdinalIgnoreCase));
                        if (!string.IsNullOrEmpty(prescriberMatch.Value) && prescriberMatch.Value.Equals(prescriberName, StringComparison.OrdinalIgnoreCase))
                        {

                            var physInfo = GetPhysicianInfoCommand.GetPhysicianInfo(prescriberMatch.Key);
                            if (physInfo != null && !string.IsNullOrEmpty(physInfo.NPI)) return physInfo;
                        }
                    }
                }

                // Then check PhysicianId from the Treatment's Patient
                var patient = Patient.Get(treat.PatientGuid);
                if (patient != null)
                {

                    if (patient.PhysicianId.HasValue)
                    {
                        var pInfo = GetPhysicianInfoCommand.GetPhysicianInfo((Guid)patient.PhysicianId);
                        if (pInfo != null && !string.IsNullOrEmpty(pInfo.NPI)) return pInfo;
                    }
                }
                if (patient != null && physicianList!= null && physicianList.Count > 0 && !string.IsNullOrEmpty(patient.Physician))
                {
                    // Attempt to get NPI from List of Physicians by the physician name on the Patient

                    var patientMatch = physicianList.FirstOrDefault(p => p.Value.Equals(patient.Physician, StringComparison.OrdinalIgnoreCase));
                    if (!string.IsNullOrEmpty(patientMatch.Value) && patientMatch.Value.Equals(patient.Physician, StringComparison.OrdinalIgnoreCase))
                    {

                        var physInfo = GetPhysicianInfoCommand.GetPhysicianInfo(patientMatch.Key);
                        if (physInfo != null && !string.IsNullOrEmpty(physInfo.NPI)) return physInfo;
                    }
                }
            }
            catch (Exception er)
            {
                // Errors are logged at Error level and not rethrown. The null result makes
                // PopulateReorder fall back to the treatment's prescriber name.
                ActivityLog.Trace(ActivityLog.LogLevel.Error, $"Error GetTreatmentPhysicianNpi: (TreatmentGuid={treat.GUID}): {er.Message}");
                
                // Do nothing, just return null
            }
            return null;
        }
    }
}
