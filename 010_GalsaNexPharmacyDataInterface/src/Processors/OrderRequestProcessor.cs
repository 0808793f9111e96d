/*
 * Collects pending treatment requests for a facility, sends them to the pharmacy provider as
 * order-change requests, and records the outcome. GetItemsToProcess gathers the requests.
 * ProcessItems sends them as one batch or one at a time, depending on the provider.
 * ProcessMultipleOrders builds an InsertOrderChangeCommand from each request through
 * PopulateRequestItem and PopulateSchedules, posts its XML and writes an import log. Each item's
 * result is stored on its ProcessItem, and UpdateStatus later turns it into SentToPharmacy or
 * Rejected on the request itself.
 */
using System;
using System.Collections.Generic;
using GalsaNex.Pharmacy.DataInterface.Processors.Base;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Dashboard;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;

namespace GalsaNex.Pharmacy.DataInterface.Processors
{
    internal class OrderRequestProcessor : BaseProcessor<TreatmentRequestItem, IUploadDataProvider>
    {
        /// <summary>
        /// Passes OrderRequest as this processor's upload method and OrderChanges as its group to
        /// the base constructor, alongside the caller's enabledMethods.
        /// </summary>
        internal OrderRequestProcessor(IUploadDataProvider provider, ITraceProvider trace, AssistedLivingCenter alc, UploadMethods enabledMethods)
            : base(trace, provider, alc, UploadMethods.OrderRequest, enabledMethods, UploadGroup.OrderChanges) { }

        protected override string ProcessItemType { get { return "Order Requests"; } }

        protected override List<ProcessItem<TreatmentRequestItem>> GetItemsToProcess(AssistedLivingCenter alc)
        {
            List<ProcessItem<TreatmentRequestItem>> result = new List<ProcessItem<TreatmentRequestItem>>();
            // Asks only for requests still in Requested status, with a cutoff seven days before
            // the current local time.
            TreatmentRequestList trList = TreatmentRequestList.Get(alc.OrganizationGUID, DateTime.Now.AddDays(-7), RequestStatus.Requested);
            foreach (TreatmentRequestItem tr in trList)
            {
                string groupBy;
                // The group key depends on the provider's batching mode. By patient, each
                // patient's requests share a key. By cart, requests with no cart all get the
                // Guid.Empty string and so share one group. Any other mode puts every request
                // under the single key "-- All --".
                switch (Provider.BatchGroupBy)
                {
                    case BatchGrouping.Patient: groupBy = tr.PatientGuid.ToString(); break;
                    case BatchGrouping.Cart: groupBy = (tr.CartGuid ?? Guid.Empty).ToString(); break;
                    default: groupBy = "-- All --"; break;
                }

                // The request's own GUID string is the item key, so each request is one
                // ProcessItem.
                result.Add(new ProcessItem<TreatmentRequestItem>(tr, tr.Guid.ToString(), groupBy));
            }
            return result;
        }

        protected override void ProcessItems(IEnumerable<ProcessItem<TreatmentRequestItem>> items)
        {
            // A null sequence is reported as a critical status rather than processed.
            if (items != null)
            {
                // Batch-capable providers get every item in one command; otherwise each item is
                // sent in its own command.
                if (Provider.SupportsBatchesFor(UploadMethods.OrderRequest) )
                {
                    ProcessMultipleOrders(items);
                }
                else
                {
                    foreach (ProcessItem<TreatmentRequestItem> item in items)
                    {
                        // Each item has its own try, so an exception on one order is reported and
                        // the loop continues with the next.
                        try
                        {
                            ProcessSingleOrder(item);
                        }
                        catch (Exception ex)
                        {
                            FireStatusEvent(string.Format("Failed To Process order '{0}' With Error: {1} - {2}", item.Item.OrderTitle, ex.GetType().Name, ex.Message),
                                            1,
                                            Engines.Base.StatusType.Critical);
                        }
                    }
                }
            }
            else
            {
                FireStatusEvent("Order methods are not supported by selected Provider",
                                1,
                                Engines.Base.StatusType.Critical);
            }
        }

        protected override void UpdateStatus(IEnumerable<ProcessItem<TreatmentRequestItem>> items)
        {
            foreach (ProcessItem<TreatmentRequestItem> item in items)
            {
                // Items never marked processed, for example when SaveData is off, are skipped.
                // Their requests stay Requested, so a later fetch can return them again while they
                // are within the seven-day window.
                if (item.Processed)
                {
                    try
                    {
                        if (item.Success)
                        {
                            // The status change is attributed to the contact of the currently
                            // logged-in user.
                            UpdateRequestStatusCommand.UpdateRequest(item.Item.Guid, RequestStatus.SentToPharmacy, UserIdentity.LoggedInUser.ContactGUID, null, false, true);
                        }
                        else
                        {
                            // A failed item's error message is stored as the reason the request
                            // was rejected.
                            UpdateRequestStatusCommand.UpdateRequest(item.Item.Guid, RequestStatus.Rejected, UserIdentity.LoggedInUser.ContactGUID, item.ErrorMessage, false, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        FireStatusEvent(string.Format("Failed To Update Request Status for order '{0}' With Error: {1} - {2}", item.Item.OrderTitle, ex.GetType().Name, ex.Message),
                                        1,
                                        Engines.Base.StatusType.Critical);
                    }
                }
            }
        }

        protected override void SetItemStatus(ProcessItem<TreatmentRequestItem> item, bool success, string errMsg)
        {
            // The workflow status is passed as the enum's name string: "SentToPharmacy" on
            // success, "Failed" otherwise.
            item.SetStatus(success, errMsg, (success ? WorkflowStatus.SentToPharmacy : WorkflowStatus.Failed).ToString());
        }

        #region PRIVATE

        private void ProcessSingleOrder(ProcessItem<TreatmentRequestItem> item)
        {
            // Wraps the item in a one-element list so the batch path does the work; that batch
            // then carries exactly one order.
            ProcessMultipleOrders(new List<ProcessItem<TreatmentRequestItem>>(new ProcessItem<TreatmentRequestItem>[] { item }));
        }

        private void ProcessMultipleOrders(IEnumerable<ProcessItem<TreatmentRequestItem>> items)
        {
            // When SaveData is false nothing is sent and no item status is set.
            if (SaveData)
            {
                try
                {
                    InsertOrderChangeCommand command = new InsertOrderChangeCommand();
                    // The command's pharmacy id is set only when the servicing pharmacy code has
                    // non-whitespace content; otherwise it is left as the command creates it.
                    if (ALC.ServicingPharmacyCode != null && ALC.ServicingPharmacyCode.Trim() != "")
                        command.PharmacyId = ALC.ServicingPharmacyCode;

                    foreach (ProcessItem<TreatmentRequestItem> item in items)
                    {
                        TreatmentRequestItem request = item.Item;
                        OrderChangeData newOrder = command.CreateOrder();
                        // PopulateRequestItem returns true on every path shown, so every item
                        // becomes an order. An exception it lets through, such as from
                        // Patient.Get, aborts the whole batch via the catch below.
                        if (PopulateRequestItem(request, newOrder))
                        {
                            command.AddOrder(newOrder);
                        }
                    }
                    // With no orders built, nothing is posted and only a warning is raised.
                    if (command.Orders.Length > 0)
                    {
                        DateTime importStart = DateTime.Now;

                        // The whole batch goes to the provider as one XML document, and its reply
                        // is wrapped for status checks.
                        CommandResult result = new CommandResult(Provider.InsertOrderChange(command.ToXMLString()));

                        // Null on success. On failure it is the four error fields joined by
                        // commas: id, code, description, details.
                        string errMessage = result.Status == StatusCodeEnum.Success ? null : String.Format("{0},{1},{2},{3}",
                                    result.ErrorId, result.ErrorCode, result.ErrorDescription, result.ErrorDetails);

                        // Log counts are per batch, not per order: a successful batch of five
                        // orders records UpdateOrderCount 1 and DataErrorCount 0. The patient GUID
                        // comes from the first order only.
                        if (ImportLog != null)
                        {
                            ImportLog.ParsedMessageXml = command.ToXMLString();
                            ImportLog.ImportSource = "RX_Upload";
                            ImportLog.SourceEventMessage = result.SourceMessage;
                            ImportLog.PatientGUID = Guid.Parse(command.FirstOrder.PatientGUID);
                            ImportLog.PharmacyId = ALC.PharmacyId;
                            ImportLog.AssistedLivingCenterGUID = ALC.GetALCGuid();
                            // Falls back to the error text when the provider returned no response
                            // message.
                            ImportLog.Details = "ORDER REQUEST PROCESSED\r\n=================\r\nResponse from Vendor System:\r\n" + (result.ResponseMessage ?? errMessage);
                            ImportLog.SourceMessageDescription = command.ToXMLString(); // outbund message
                            ImportLog.ErrorDetails = errMessage;
                            ImportLog.UpdateOrderCount = (result.Status == StatusCodeEnum.Success) ? 1 : 0;
                            ImportLog.DataErrorCount = (result.Status == StatusCodeEnum.Success) ? 0 : 1;
                            ImportLog.FinishDateTime = DateTime.Now;
                            ImportLog.ImportType = "ORDER REQUEST";
                        }
                        else
                        {
                            // Without an import log in hand, PostEntry is called with the same
                            // data plus a summary naming the first order's patient and title. The
                            // start and finish times bracket the provider call.
                            ImportLog.PostEntry("RX_Upload",
                                                        null, null,
                                                        result.SourceMessage,
                                                        Guid.Parse(command.FirstOrder.PatientGUID),
                                                        ALC.PharmacyId,
                                                        ALC.GetALCGuid(),
                                                        "ORDER REQUEST PROCESSED\r\n=================\r\nResponse from Vendor System:\r\n" + result.ResponseMessage,
                                                        "ORDER request processed for " + command.FirstOrder.PatientFullName + ", Order: " + command.FirstOrder.Title,
                                                        command.ToXMLString(),
                                                        errMessage,
                                                        0,
                                                        (result.Status == StatusCodeEnum.Success) ? 1 : 0,
                                                        0,
                                                        (result.Status == StatusCodeEnum.Success) ? 0 : 1,
                                                        importStart,
                                                        DateTime.Now,
                                                        "ORDER REQUEST");
                        }

                        // Thrown only after logging, so a failed send is still recorded before the
                        // catch marks the items as failed.
                        if (result.Status != StatusCodeEnum.Success)
                        {
                            throw new InsertOrderChangeFailedException(result);
                        }

                        // Example: a batch of three orders gives "Request for 3 Orders sent to
                        // Pharmacy X.", while a single order is named by its reference number.
                        string statusMessage = command.Orders.Length == 1 ? string.Format("Request for Order '{0}' sent to Pharmacy {1}.", command.FirstOrder.ReferenceNo, command.PharmacyId)
                                                                          : string.Format("Request for {0} Orders sent to Pharmacy {1}.", command.Orders.Length, command.PharmacyId);
                        // The change count grows by the number of orders sent, not by the number
                        // of items.
                        IncrementOrderChangeCount(command.Orders.Length);

                        FireStatusEvent(statusMessage, 1, Engines.Base.StatusType.UpdateNotes);
                    }
                    else
                    {
                        FireStatusEvent("No valid Orders could be processed", 1, Engines.Base.StatusType.Warning);
                    }

                    // Every item is marked sent here, including when the no-valid-orders warning
                    // path was taken.
                    foreach (ProcessItem<TreatmentRequestItem> item in items)
                    {
                        item.SetStatus(true, null, WorkflowStatus.SentToPharmacy.ToString());
                    }
                }
                catch (Exception ex)
                {
                    // One error is counted per failed batch, whatever its size.
                    IncrementErrorCount(1);
                    FireStatusException("Failed To Create Requests With Error:", ex, 1, Engines.Base.StatusType.Error);
                    foreach (ProcessItem<TreatmentRequestItem> item in items)
                    {
                        // Only items not already processed take the failure, with the exception
                        // message as their error.
                        if (!item.Processed)
                        {
                            SetItemStatus(item, false, ex.Message);
                        }
                    }
                }
            }
        }

        private bool PopulateRequestItem(TreatmentRequestItem request, OrderChangeData newOrder)
        {
            // The patient is loaded per request, so a batch of many orders for one patient loads
            // it once per order.
            Patient patient = Patient.Get(request.PatientGuid);

            newOrder.RxNumber = request.RXCode;
            newOrder.Title = request.OrderTitle;
            newOrder.StartDate = request.OrderStartDate;
            newOrder.EndDate = request.OrderEndDate;
            newOrder.EventDateTime = request.RequestDateTime;
            newOrder.OrderGUID = request.TreatmentGuid.ToString();
            newOrder.PatientFirstName = patient.FirstName;
            newOrder.PatientLastName = patient.LastName;
            newOrder.PatientId = patient.PharmacyPatientCode;
            newOrder.PatientDOB = patient.DateOfBirth;
            // Any gender other than Male is sent as "F".
            newOrder.PatientGender = (patient.Gender == GenderType.Male ? "M" : "F");
            newOrder.PatientGUID = patient.GUID.ToString();
            newOrder.PatientPhysician = patient.Physician;
            // The patient's own facility code wins; the facility-wide code is used only when the
            // patient's is null or empty.
            newOrder.FacilityId = string.IsNullOrEmpty(patient.PharmacyALCCode) ? ALC.PharmacyALCCode : patient.PharmacyALCCode;
            newOrder.FacilityName = ALC.Name;
            newOrder.Notes = request.RequestNotes;
            // The combined user name is "Last, First", for example "Smith, Ann".
            newOrder.User = request.RequestorLastName + ", " + request.RequestorFirstName;
            newOrder.UserFirstName = request.RequestorFirstName;
            newOrder.UserLastName = request.RequestorLastName;
            newOrder.ReferenceNo = request.ReferenceNo;

            // The drug id is cast to int for the lookup. NDC is set only when the lookup finds a
            // value, and is otherwise left as created.
            if (request.DispensableDrugID != null)
            {
                long? dispDrugId = LookupNDCCommand.LookupNDC((int)request.DispensableDrugID);
                if (dispDrugId != null)
                    newOrder.NDC = dispDrugId.ToString();
            }

            // not coming from request
            newOrder.ChangeType = UploadMethods.OrderRequest;

            // Any exception in this block sends control to the catch. Fields and splits set before
            // the exception stay on the order.
            try
            {
                MedicationTreatment medTreatment = Treatment.Get<MedicationTreatment>((Guid)request.TreatmentGuid);
                if (medTreatment != null)
                {
                    newOrder.DrugForm = medTreatment.DrugForm;
                    newOrder.DrugStrength = medTreatment.DrugStrength;
                    newOrder.ControlledDrug = medTreatment.IsControlled;
                    newOrder.Instructions = medTreatment.Instructions;
                    newOrder.Prescriber = medTreatment.PrescriberName;
                }

                // A split treatment sends its schedules per split. A non-split one sends them on
                // the order itself.
                if (medTreatment.IsSplitted)
                {
                    foreach (TreatmentSplit split in medTreatment.TreatmentSplits)
                    {
                        SplitData newSplit = newOrder.Splits.CreateNew();
                        newSplit.Instructions = split.Instructions;
                        newSplit.SeqNo = split.SequenceNo;
                        newSplit.StartDate = split.StartDateTime;
                        newSplit.EndDate = split.EndDateTime;
                        // A PRN split gets the PRN flag and no schedules; other splits get their
                        // own schedules copied.
                        if (!split.PRN)
                        {
                            PopulateSchedules(newSplit.Schedules, split.TreatmentSchedules);
                        }
                        else
                        {
                            newSplit.IsPRN = true;
                        }
                        newOrder.Splits.Add(newSplit);
                    }
                }
                else
                {
                    // A non-split PRN treatment sets the order's PRN flag instead of sending
                    // schedules.
                    if (!medTreatment.PRN)
                    {
                        PopulateSchedules(newOrder.Schedules, medTreatment.TreatmentSchedule);
                    }
                    else
                    {
                        newOrder.PRN = true;
                    }
                }
            }
            catch
            {
                // Fallback when the medication-specific path fails: the treatment is reloaded
                // generically by its GUID, and only instructions and prescriber are copied.
                Treatment t = TreatmentList.GetByID((Guid)request.TreatmentGuid).GetItem();
                if (t != null)
                {
                    // other standard columns
                    newOrder.Instructions = t.Instructions;
                    newOrder.Prescriber = t.PrescriberName;
                }
            }
            // Each order carries the same non-blank servicing pharmacy code as the command.
            if (ALC.ServicingPharmacyCode != null && ALC.ServicingPharmacyCode.Trim() != "")
                newOrder.PharmacyId = ALC.ServicingPharmacyCode;

            return true;
        }

        private void PopulateSchedules(ScheduleDataList schedList, TreatmentSchedules scheds)
        {
            // One ScheduleData is created, filled and added per treatment schedule. The
            // NNumberOfDays interval maps to EveryNDays, and the common time alias maps to
            // TimeCode.
            foreach (TreatmentSchedule sched in scheds)
            {
                ScheduleData sData = schedList.CreateNew();
                sData.Dosage = sched.Dosage;
                sData.Daily = sched.Daily;
                sData.EveryNDays = sched.NNumberOfDays;
                sData.TimeCode = sched.CommonTimeAlias;
                sData.TimeOfDay = sched.Time;
                sData.TimeOfDayEnd = sched.TimeEnd;
                sData.DaysOfMonth = sched.DaysOfMonth;
                sData.Sunday = sched.Sunday;
                sData.Monday = sched.Monday;
                sData.Tuesday = sched.Tuesday;
                sData.Wednesday = sched.Wednesday;
                sData.Thursday = sched.Thursday;
                sData.Friday = sched.Friday;
                sData.Saturday = sched.Saturday;

                schedList.Add(sData);
            }
        }
        #endregion
    }
}
