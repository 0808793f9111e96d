/*
 * Gathers recent data-review entries for an assisted living center and sends them to the pharmacy
 * provider as order changes, then records each entry's workflow status. GetItemsToProcess maps
 * each supported upload method to a review type, loads the matching reviews from the last seven
 * days, and groups them by patient, cart or review type as the provider asks. ProcessItems either
 * packs every item into one InsertOrderChangeCommand or sends each item alone, depending on
 * whether the provider batches new manual orders. Both paths build each order through
 * PopulateReviewItem and mark items sent or failed, and UpdateStatus writes the statuses of
 * processed items back in one command. Imported order changes carry no changed fields until
 * OrderFieldFilter has been set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalsaNex.Pharmacy.DataInterface.Processors.Base;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Commands;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;

namespace GalsaNex.Pharmacy.DataInterface.Processors
{
    /// <summary>
    /// Handles the order-change upload group, working on DataReviewInfo items through an
    /// IUploadDataProvider.
    /// </summary>
    class OrderChangeProcessor : BaseProcessor<DataReviewInfo, IUploadDataProvider>
    {
        /// <summary>
        /// Upper-case field names that imported order changes may carry. It stays null until
        /// OrderFieldFilter is set, and while it is null IsFieldInFilter rejects every field.
        /// </summary>
        List<string> _orderFields;
        /// <summary>
        /// Raw bit mask last assigned through OrderFieldFilter, where bit n selects the OrderFields
        /// value n.
        /// </summary>
        int _orderFieldMask;

        /// <summary>
        /// Passes the base class the fixed set of upload methods this processor can handle,
        /// together with the enabled methods and the OrderChanges group.
        /// </summary>
        internal OrderChangeProcessor(IUploadDataProvider provider, ITraceProvider trace, AssistedLivingCenter alc, UploadMethods enabledMethods)
            : base(trace, provider, alc, UploadMethods.NewManual | UploadMethods.DcImported | UploadMethods.SchedChangeImported | UploadMethods.RejectedNewImported | UploadMethods.RejectedDcImported | UploadMethods.OrderChangeImported | UploadMethods.RedFlaggedOrder, enabledMethods, UploadGroup.OrderChanges)
        { }

        protected override string ProcessItemType
        {
            get { return "Order Changes"; }
        }

        protected override List<ProcessItem<DataReviewInfo>> GetItemsToProcess(AssistedLivingCenter alc)
        {
            List<ProcessItem<DataReviewInfo>> result = new List<ProcessItem<DataReviewInfo>>();

            //Load the Review Items that could be modifications.
            List<DataReviewType> reviewTypes = new List<DataReviewType>();
            // Each supported upload method adds the review type it comes from.
            if (Supports(UploadMethods.NewManual))
                reviewTypes.Add(DataReviewType.Order);

            if (Supports(UploadMethods.DcImported))
                reviewTypes.Add(DataReviewType.DiscontinueOrder);

            // The two rejected-import methods are tested together, and both feed the single
            // ImportRejected type.
            if (Supports(UploadMethods.RejectedNewImported | UploadMethods.RejectedDcImported))
                reviewTypes.Add(DataReviewType.ImportRejected);

            if (Supports(UploadMethods.SchedChangeImported))
                reviewTypes.Add(DataReviewType.ScheduleChangeImport);

            if (Supports(UploadMethods.OrderChangeImported))
                reviewTypes.Add(DataReviewType.ModifyOrder);

            if (Supports(UploadMethods.RedFlaggedOrder))
                reviewTypes.Add(DataReviewType.RedFlaggedOrder);


            // When no type is supported, an empty list is returned without querying.
            if (reviewTypes.Count > 0)
            {//This list contains the changes to be Sent.
                // The window runs from seven days before now to one hour after now. At 10:00, for
                // example, it spans 10:00 seven days earlier to 11:00 today.
                var reviewItems = DortaRex.GalsaNex.Objects.ReadOnly.DataReviewList.Get(alc.OrganizationGUID, DateTime.Now.AddDays(-7), DateTime.Now.AddHours(1), reviewTypes.ToArray());

                foreach (var reviewInfo in reviewItems)
                {
                    // The group name is the patient GUID text, the cart name or the review type
                    // name, chosen by Provider.BatchGroupBy. The item key is always the review
                    // GUID.
                    string groupName = Provider.BatchGroupBy == BatchGrouping.Patient ? reviewInfo.PatientGuid.ToString() :
                                       Provider.BatchGroupBy == BatchGrouping.Cart ? reviewInfo.CartName : reviewInfo.ReviewType.ToString();

                    result.Add(new ProcessItem<DataReviewInfo>(reviewInfo, reviewInfo.Guid.ToString(), groupName));
                }

                return result;
            }

            return new List<ProcessItem<DataReviewInfo>>();
        }

        /// <summary>
        /// Whether to batch is decided only by the provider's batch support for NewManual, whatever
        /// change types the items hold. A null sequence is reported as an unsupported provider.
        /// </summary>
        protected override void ProcessItems(IEnumerable<ProcessItem<DataReviewInfo>> items)
        {
            if (items != null)
            {
                if (Provider.SupportsBatchesFor(UploadMethods.NewManual))
                {
                    ProcessMultipleOrders(items);
                }
                else
                {
                    foreach (ProcessItem<DataReviewInfo> item in items)
                    {
                        try
                        {
                            // An exception that escapes one item is reported as critical, and the
                            // loop moves on to the next item.
                            ProcessSingleOrder(item);
                        }
                        catch (Exception ex)
                        {
                            FireStatusEvent(string.Format("Failed To Process order '{0}' With Error: {1} - {2}", item.Item.Title, ex.GetType().Name, ex.Message), 1, StatusType.Critical);
                        }
                    }
                }
            }
            else
            {
                FireStatusEvent("Order methods are not supported by selected Provider", 1, StatusType.Critical);
            }
        }

        /// <summary>
        /// Only items marked Processed go into the command, each recorded under the logged-in
        /// user's contact GUID. Items that fail to update are each reported as errors rather than
        /// thrown.
        /// </summary>
        protected override void UpdateStatus(IEnumerable<ProcessItem<DataReviewInfo>> items)
        {
            var command = new UpdateDataReviewStatusCommand();
            foreach (ProcessItem<DataReviewInfo> item in items)
            {
                if (item.Processed)
                {
                    DataReviewInfo info = item.Item;
                    command.AddItem(info.Guid, UserIdentity.LoggedInUser.ContactGUID, info.Title, item.NewStatus, item.ErrorMessage);
                }
            }

            var response = command.Execute();
            foreach (var failure in response.FailedItems)
            {
                FireStatusEvent(string.Format("Failed to Update Review Status for '{0}' [ReviewGUID: {1}]: {2}", failure.Description, failure.ReviewGuid, failure.UpdateError), 0, StatusType.Error);
            }
        }

        /// <summary>
        /// Success maps to the SentToPharmacy name and failure to the Failed name, both passed as
        /// enum name strings.
        /// </summary>
        protected override void SetItemStatus(ProcessItem<DataReviewInfo> item, bool success, string errMsg)
        {
            item.SetStatus(success, errMsg, success ? WorkflowStatus.SentToPharmacy.ToString() : WorkflowStatus.Failed.ToString());
        }

        /// <summary>
        /// Does nothing when SaveData is false, which leaves the item unprocessed. Otherwise it
        /// builds a command holding at most one order.
        /// </summary>
        private void ProcessSingleOrder(ProcessItem<DataReviewInfo> item)
        {
            if (SaveData)
            {
                try
                {
                    DateTime orderDate = DateTime.Now;
                    InsertOrderChangeCommand orderCommand = new InsertOrderChangeCommand();
                    DataReviewInfo reviewInfo = item.Item;
                    // The servicing pharmacy code is copied only when it is non-blank.
                    if (ALC.ServicingPharmacyCode != null && ALC.ServicingPharmacyCode.Trim() != "")
                        orderCommand.PharmacyId = ALC.ServicingPharmacyCode;

                    var newOrder = orderCommand.CreateOrder();
                    // An order rejected here leaves Orders empty, which leads to the warning
                    // branch below.
                    if (PopulateReviewItem(reviewInfo, newOrder))
                    {
                        orderCommand.AddOrder(newOrder);
                    }

                    if (orderCommand.Orders.Length > 0)
                    {
                        // The command is serialized to XML, and the provider's reply is parsed
                        // into a CommandResult.
                        var commandResult = new CommandResult(Provider.InsertOrderChange(orderCommand.ToXMLString()));
                        // Null on success; otherwise the error id, code, description and details
                        // joined by commas.
                        string resultMessage = commandResult.Status == StatusCodeEnum.Success ? null : string.Format("{0},{1},{2},{3}", commandResult.ErrorId, commandResult.ErrorCode,
                                                                                                                     commandResult.ErrorDescription, commandResult.ErrorDetails);

                        // The log entry is written before the status check, so failed sends are
                        // logged too. The numeric arguments put the 1 in one slot for success and
                        // in a different slot for failure.
                        ImportLog.PostEntry("RX_Upload", null, null, commandResult.SourceMessage, reviewInfo.PatientGuid, ALC.PharmacyId, ALC.GetALCGuid(),
                                            "ORDER CHANGE PROCESSED\r\n=================\r\nResponse from Vendor System:\r\n" + commandResult.ResponseMessage,
                                            "CHANGE processed for " + reviewInfo.PatientName + ", RX# " + reviewInfo.RXCode + ", Order: " + reviewInfo.Title,
                                            orderCommand.ToXMLString(), resultMessage, 0, commandResult.Status == StatusCodeEnum.Success ? 1 : 0, 0,
                                            commandResult.Status == StatusCodeEnum.Success ? 0 : 1, orderDate, DateTime.Now, "ORDER CHANGE");

                        if (commandResult.Status != StatusCodeEnum.Success)
                        {
                            // Throwing sends control to the catch block, which marks the item
                            // failed with the exception message.
                            throw new InsertOrderChangeFailedException(commandResult);
                        }

                        string message = string.Format("{2} for Order {0} sent to Pharmacy {1}.", orderCommand.FirstOrder.RxNumber, orderCommand.PharmacyId, orderCommand.FirstOrder.ChangeType);
                        IncrementOrderChangeCount(orderCommand.Orders.Length);
                        FireStatusEvent(message, 1, StatusType.UpdateNotes);
                    }
                    else
                    {
                        FireStatusEvent("No valid Orders could be processed", 1, StatusType.Warning);
                    }

                    // Reached both when the order was sent and when no valid order existed, so
                    // both cases mark the item SentToPharmacy.
                    item.SetStatus(true, null, WorkflowStatus.SentToPharmacy.ToString());
                }
                catch (Exception ex)
                {
                    FireStatusException("Failed To Create Order Changes With Error:", ex, 1, StatusType.Error);
                    // The item is marked failed only if no status was set before the exception.
                    if (!item.Processed)
                        SetItemStatus(item, false, ex.Message);
                }
            }
        }

        /// <summary>
        /// Puts all items into one command and makes one provider call, so a single outcome applies
        /// to every item. On success every item is marked sent. On any exception, every item not
        /// yet processed is marked failed with the same message. No import log entry is written on
        /// this path.
        /// </summary>
        private void ProcessMultipleOrders(IEnumerable<ProcessItem<DataReviewInfo>> items)
        {
            if (SaveData)
            {
                try
                {
                    InsertOrderChangeCommand orderCommand = new InsertOrderChangeCommand();
                    if (ALC.ServicingPharmacyCode != null && ALC.ServicingPharmacyCode.Trim() != "")
                        orderCommand.PharmacyId = ALC.ServicingPharmacyCode;


                    foreach (ProcessItem<DataReviewInfo> item in items)
                    {
                        DataReviewInfo reviewInfo = item.Item;

                        // Each order is created from the shared command and is added only if
                        // PopulateReviewItem accepts it.
                        var newOrder = orderCommand.CreateOrder();
                        if (PopulateReviewItem(reviewInfo, newOrder))
                        {
                            orderCommand.AddOrder(newOrder);
                        }
                    }

                    if (orderCommand.Orders.Length > 0)
                    {
                        var commandResult = new CommandResult(Provider.InsertOrderChange(orderCommand.ToXMLString()));
                        if (commandResult.Status != StatusCodeEnum.Success)
                        {
                            throw new InsertOrderChangeFailedException(commandResult);
                        }

                        // The message names the order when there is exactly one. Three orders, for
                        // example, give "Changes for 3 orders sent to Pharmacy " followed by the
                        // pharmacy id.
                        string message = orderCommand.Orders.Length == 1 ? string.Format("{2} for Order {0} sent to Pharmacy {1}.", orderCommand.FirstOrder.RxNumber, orderCommand.PharmacyId, orderCommand.FirstOrder.ChangeType) :
                                                                           string.Format("Changes for {0} orders sent to Pharmacy {1}.", orderCommand.Orders.Length, orderCommand.PharmacyId);

                        IncrementOrderChangeCount(orderCommand.Orders.Length);
                        FireStatusEvent(message, 1, StatusType.UpdateNotes);
                    }
                    else
                    {
                        FireStatusEvent("No valid Orders could be processed", 1, StatusType.Warning);
                    }

                    // Items whose orders PopulateReviewItem rejected are also marked sent here.
                    foreach (var item in items)
                        item.SetStatus(true, null, WorkflowStatus.SentToPharmacy.ToString());
                }
                catch (Exception ex)
                {
                    FireStatusException("Failed To Create Order Changes With Error:", ex, 1, StatusType.Error);
                    foreach (ProcessItem<DataReviewInfo> item in items)
                    {
                        if (!item.Processed)
                            SetItemStatus(item, false, ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Copies review, patient, facility and treatment data into newOrder, and returns whether
        /// the provider should receive this order.
        /// </summary>
        private bool PopulateReviewItem(DataReviewInfo reviewInfo, OrderChangeData newOrder)
        {
            Patient patient = Patient.Get(reviewInfo.PatientGuid);

            //Common Order Info
            newOrder.RxNumber = reviewInfo.RXCode;
            newOrder.Title = reviewInfo.OrderTitle;
            newOrder.StartDate = reviewInfo.OrderStartDate;
            newOrder.EndDate = reviewInfo.OrderEndDate;
            newOrder.EventDateTime = reviewInfo.EventDateTime;
            newOrder.OrderGUID = reviewInfo.ObjectGuid.ToString();
            //Patient
            newOrder.PatientFirstName = patient.FirstName;
            newOrder.PatientLastName = patient.LastName;
            newOrder.PatientId = patient.PharmacyPatientCode;
            newOrder.PatientGUID = patient.GUID.ToString();
            newOrder.PatientDOB = patient.DateOfBirth;
            // Any gender other than Male is sent as "F".
            newOrder.PatientGender = patient.Gender == GenderType.Male ? "M" : "F";
            newOrder.PatientRoomNumber = patient.RoomNumber;
            //Facility
            newOrder.FacilityId = string.IsNullOrEmpty(patient.PharmacyALCCode) ? ALC.PharmacyALCCode : patient.PharmacyALCCode;
            newOrder.FacilityName = ALC.Name;
            newOrder.Notes = reviewInfo.EventDetails;
            newOrder.User = reviewInfo.EditUserName;
            newOrder.ImportNotes = reviewInfo.ImportNotes;
            newOrder.NeedsReview = reviewInfo.NeedsReview;
            newOrder.ChangeType = UploadMethodFromReviewType(reviewInfo.ReviewType);

            // For imported order changes, only fields that pass the OrderFieldFilter list are
            // copied. Every other change type copies all changed fields.
            foreach (var field in reviewInfo.ChangedFields)
            {
                //Include the ChangedField if it is not A Special OrderChanged type of change, or if it is, it is a field that is supported.
                if (newOrder.ChangeType != UploadMethods.OrderChangeImported || IsFieldInFilter(field.Key))
                    newOrder.AddChangedValue(field.Key, field.Value.OldValue, field.Value.NewValue);
            }

            try
            {
                // When loading the full medication treatment throws, the catch falls back to the
                // treatment list lookup. That lookup fills only NDC and instructions.
                var treatment = Treatment.Get<MedicationTreatment>(reviewInfo.TreatmentGuid.Value);
                if (treatment != null)
                {
                    newOrder.NDC = treatment.NDC;
                    newOrder.DrugForm = treatment.DrugForm;
                    newOrder.DrugStrength = treatment.DrugStrength;
                    newOrder.ControlledDrug = treatment.IsControlled;
                    newOrder.Instructions = treatment.Instructions;
                    newOrder.UniqueId = treatment.PharmacyUniqueId;
                }
            }
            catch
            {
                var lightItem = TreatmentList.GetByID(reviewInfo.TreatmentGuid.Value);
                var treatment = lightItem.GetItem();
                if (treatment != null)
                {
                    newOrder.NDC = treatment.NDC;
                    newOrder.Instructions = treatment.Instructions;
                }
            }

            // The pharmacy id is set on each order as well as on the command.
            if (ALC.ServicingPharmacyCode != null && ALC.ServicingPharmacyCode.Trim() != "")
                newOrder.PharmacyId = ALC.ServicingPharmacyCode;
 

            // An order change needs provider support and at least one changed value left after
            // filtering. For example, if only fields outside the filter changed, ChangedValues is
            // empty and the order is dropped.
            if (newOrder.ChangeType == UploadMethods.OrderChangeImported)
            {//It is an Order Change, verify that the Provider supports those order changes and there is an actual change
                return Provider.SupportsMethod(newOrder.ChangeType) && newOrder.ChangedValues.Length > 0;
            }
            else
            {//It is an New or DC, verify that the Provider supports the change
                return Provider.SupportsMethod(newOrder.ChangeType);
            }
        }

        /// <summary>
        /// The name is upper-cased before the lookup, so "Diagnosis" matches "DIAGNOSIS". A null
        /// name, or a filter that was never set, gives false.
        /// </summary>
        private bool IsFieldInFilter(string fieldName)
        {
            return _orderFields != null && fieldName != null && _orderFields.Contains(fieldName.ToUpper());
        }

        /// <summary>
        /// Setting this property rebuilds _orderFields from scratch out of the mask, replacing any
        /// earlier list.
        /// </summary>
        public int OrderFieldFilter
        {
            get { return _orderFieldMask; }
            set
            {
                _orderFieldMask = value;
                _orderFields = new List<string>();
                foreach (ImportSettings.OrderFields @field in Enum.GetValues(typeof(ImportSettings.OrderFields)))
                {
                    // For enum value n, the test checks bit 2^n. A mask of 5 (binary 101), for
                    // example, selects the values 0 and 2.
                    if ((_orderFieldMask & (int)Math.Pow(2, (int)@field)) != 0)
                    {
                        // Some stored names differ from the enum names, such as Site becoming
                        // RECORDBODYLOCATION and Instructions becoming INSTRUCTIONSOVERRIDE. Enum
                        // values without a case add nothing.
                        switch (@field)
                        {
                            case ImportSettings.OrderFields.Controlled:
                                _orderFields.Add("ISCONTROLLED");
                                break;
                            case ImportSettings.OrderFields.Diagnosis:
                                _orderFields.Add("DIAGNOSIS");
                                break;
                            case ImportSettings.OrderFields.Equivalent:
                                _orderFields.Add("EQUIVALENT");
                                break;
                            case ImportSettings.OrderFields.ExpirationDate:
                                _orderFields.Add("EXPIRATIONDATE");
                                break;
                            case ImportSettings.OrderFields.OriginDate:
                                _orderFields.Add("ORIGINDATE");
                                break;
                            case ImportSettings.OrderFields.Prescriber:
                                _orderFields.Add("PRESCRIBER");
                                break;
                            case ImportSettings.OrderFields.SelfAdmin:
                                _orderFields.Add("SELFADMINISTER");
                                break;
                            case ImportSettings.OrderFields.Site:
                                _orderFields.Add("RECORDBODYLOCATION");
                                break;
                            case ImportSettings.OrderFields.SlidingScale:
                                _orderFields.Add("ISSLIDINGSCALE");
                                break;
                            case ImportSettings.OrderFields.Instructions:
                                _orderFields.Add("INSTRUCTIONSOVERRIDE");
                                break;
                        }
                    }
                }
            }
        }
    }
}
