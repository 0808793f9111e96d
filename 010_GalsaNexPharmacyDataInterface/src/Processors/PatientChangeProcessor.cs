/*
 * Turns patient review records from the past week (admissions, discharges, readmissions, leaves,
 * returns, room moves and data changes) into process items, sends them to the upload provider as
 * one XML patient-change command, and writes each outcome back to its review record.
 * GetItemsToProcess picks only review types that are both enabled and supported, and gives each
 * item a batch key. ProcessItems sends the items either in one call or one call per item; both
 * paths go through ProcessMultiplePatients. PopulateReviewItem fills each outgoing record from the
 * stored patient. The field list built by the PatientFieldFilter setter limits data-change
 * records, so data changes are only sent after that setter has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Business.Security;
using GalsaNex.Pharmacy.DataInterface.Engines;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Processors.Base;
using GalsaNex.Pharmacy.DataInterface.Data;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;

namespace GalsaNex.Pharmacy.DataInterface.Processors {
   internal class PatientChangeProcessor : BaseProcessor<DataReviewInfo, IUploadDataProvider> {
      /// <summary>
      /// Upper-case field names built by PatientFieldFilter. While null, IsFieldInFilter rejects
      /// every name, so data-change records carry no values and are dropped.
      /// </summary>
      List<string> _patientFields;
      /// <summary>
      /// Raw bitmask last assigned to PatientFieldFilter, returned unchanged by its getter.
      /// </summary>
      int _patFieldMask;
      UploadMethods _enabledMethods;

      /// <summary>
      /// The seven methods passed to the base are the ones this processor can handle;
      /// enabledMethods is also kept locally for the per-type checks in GetItemsToProcess.
      /// </summary>
      internal PatientChangeProcessor(IUploadDataProvider provider, ITraceProvider trace, AssistedLivingCenter alc, UploadMethods enabledMethods) :
         base(trace, provider, alc,
            UploadMethods.Admit | UploadMethods.Discharge | UploadMethods.ReAdmit | UploadMethods.RoomChange | UploadMethods.PatientDataChange | UploadMethods.PatientLeave | UploadMethods.PatientReturn,
            enabledMethods,
            UploadGroup.PatientChanges) {
         _enabledMethods = enabledMethods;
      }

      protected override string ProcessItemType {
         get { return "Patient Changes"; }
      }

      protected override List<ProcessItem<DataReviewInfo>> GetItemsToProcess(AssistedLivingCenter alc) {
         List<ProcessItem<DataReviewInfo>> processingList = new List<ProcessItem<DataReviewInfo>>();

         List<DataReviewType> methods = new List<DataReviewType>();
         // Each review type is queried only when its method bit is enabled and the provider
         // supports it. For example, with Admit enabled but unsupported, admissions are not
         // fetched.
         if (((_enabledMethods & UploadMethods.Admit) > 0) && Provider.SupportsMethod(UploadMethods.Admit)) {
            methods.Add(DataReviewType.PatientBeingAdmitted);
         }
         if (((_enabledMethods & UploadMethods.Discharge) > 0) && Provider.SupportsMethod(UploadMethods.Discharge)) {
            methods.Add(DataReviewType.PatientBeingDischarged);
         }
         if (((_enabledMethods & UploadMethods.ReAdmit) > 0) && Provider.SupportsMethod(UploadMethods.ReAdmit)) {
            methods.Add(DataReviewType.PatientBeingReadmitted);
         }
         if (((_enabledMethods & UploadMethods.PatientLeave) > 0) && Provider.SupportsMethod(UploadMethods.PatientLeave)) {
            methods.Add(DataReviewType.PatientBeingOnLeave);
         }
         if (((_enabledMethods & UploadMethods.PatientReturn) > 0) && Provider.SupportsMethod(UploadMethods.PatientReturn)) {
            methods.Add(DataReviewType.PatientReturningFromLeave);
         }
         // PatientChanged covers both room moves and data changes. It is queried whenever the
         // provider supports either one and that one is enabled.
         // UploadMethodFromReviewType decides the change type for each item.
         if ((((_enabledMethods & UploadMethods.RoomChange) > 0) && Provider.SupportsMethod(UploadMethods.RoomChange)) || (((_enabledMethods & UploadMethods.PatientDataChange) > 0) && Provider.SupportsMethod(UploadMethods.PatientDataChange))) {
            methods.Add(DataReviewType.PatientChanged);
         }

         // If no type qualifies, no query runs and an empty list is returned.
         if (methods.Count > 0) {
            // The window runs from seven days before now to one hour ahead. At 10:00 it covers
            // events from 10:00 seven days earlier through 11:00 today.
            List<DataReviewInfo> newPatients = new List<DataReviewInfo>(DataReviewList.Get(alc.OrganizationGUID, DateTime.Now.AddDays(-7), DateTime.Now.AddHours(1), methods.ToArray()));
            foreach (DataReviewInfo patientItem in newPatients) {
               // The batch key is the patient GUID, the cart name, or, for any other grouping, the
               // review type name. The item id is always the review record's GUID.
               string batchId = Provider.BatchGroupBy == BatchGrouping.Patient ? patientItem.PatientGuid.ToString() :
                                Provider.BatchGroupBy == BatchGrouping.Cart ? patientItem.CartName :
                                patientItem.ReviewType.ToString();
               processingList.Add(new ProcessItem<DataReviewInfo>(patientItem, patientItem.Guid.ToString(), batchId));
            }
            return processingList;
         } else {
            return new List<ProcessItem<DataReviewInfo>>();
         }
      }

      protected override void ProcessItems(IEnumerable<ProcessItem<DataReviewInfo>> items) {
         if (items != null) {
            // Batch support for Admit alone decides the path for every change type. The batched
            // path sends all items in one call, so one failure fails them all. The other path
            // sends each item separately.
            if (Provider.SupportsBatchesFor(UploadMethods.Admit)) {
               ProcessMultiplePatients(items);
            } else {
               foreach (ProcessItem<DataReviewInfo> item in items) {
                  try {
                     ProcessSinglePatient(item);
                  } catch (Exception ex) {
                     // Reports anything that escapes ProcessMultiplePatients and moves on to the
                     // next item.
                     FireStatusEvent(string.Format("Failed To Process patient '{0}' With Error: {1} - {2}", item.Item.PatientName, ex.GetType().Name, ex.Message), 1, StatusType.Critical);
                  }
               }
            }
         } else {
            FireStatusEvent("Order methods are not supported by selected Provider", 1, StatusType.Critical);
         }
      }

      protected override void UpdateStatus(IEnumerable<ProcessItem<DataReviewInfo>> items) {
         UpdateDataReviewStatusCommand command = new UpdateDataReviewStatusCommand();
         foreach (ProcessItem<DataReviewInfo> item in items) {
            // Only items with a status set are written back. Items left untouched, for example
            // when SaveData is false, are skipped. All rows go in one command, and each row that
            // fails is reported as an error.
            if (item.Processed) {
               DataReviewInfo patientItem = item.Item;
               command.AddItem(patientItem.Guid, UserIdentity.LoggedInUser.ContactGUID, patientItem.Title, item.NewStatus, item.ErrorMessage);
            }
         }
         foreach (UpdateDataReviewStatusCommand.ReviewData failedData in command.Execute().FailedItems) {
            FireStatusEvent(string.Format("Failed to Update Review Status for '{0}' [ReviewGUID: {1}]: {2}", failedData.Description, failedData.ReviewGuid, failedData.UpdateError), 0, StatusType.Error);
         }
      }

      protected override void SetItemStatus(ProcessItem<DataReviewInfo> item, bool success, string errMsg) {
         // The stored status is the WorkflowStatus name, Completed or Failed.
         item.SetStatus(success, errMsg, (success ? WorkflowStatus.Completed : WorkflowStatus.Failed).ToString());
      }

      private void ProcessSinglePatient(ProcessItem<DataReviewInfo> item) {
         // A one-element list lets a single item take the same send, count and status path as a
         // batch.
         ProcessMultiplePatients(new List<ProcessItem<DataReviewInfo>>(new ProcessItem<DataReviewInfo>[] { item }));
      }

      private void ProcessMultiplePatients(IEnumerable<ProcessItem<DataReviewInfo>> items) {
         // When SaveData is false, nothing is sent and no item status is set.
         if (SaveData) {
            try {
               InsertPatientChangeCommand query = new InsertPatientChangeCommand();
               // A servicing pharmacy code that is null, empty or only whitespace leaves
               // PharmacyId unset.
               if (ALC.ServicingPharmacyCode != null && ALC.ServicingPharmacyCode.Trim() != "") {
                  query.PharmacyId = ALC.ServicingPharmacyCode;
               }
               foreach (ProcessItem<DataReviewInfo> item in items) {
                  DataReviewInfo reviewInfo = item.Item;
                  PatientChangeData newPatient = query.CreatePatient();
                  // Records that PopulateReviewItem rejects are left out of the XML, but they are
                  // still marked Completed after a successful send.
                  if (PopulateReviewItem(reviewInfo, newPatient)) {
                     query.AddPatient(newPatient);
                  }
               }

               if (query.Patients.Length > 0) {
                  CommandResult result = new CommandResult(Provider.InsertPatientChange(query.ToXMLString()));
                  if (result.Status != StatusCodeEnum.Success) {
                     // A non-success result throws. The catch below then marks the batch Failed
                     // with that result's message.
                     throw new InsertPatientChangeFailedException(result);
                  }
                  // One patient gives a message naming the change type and patient. Two or more
                  // give a count, such as "Change for 3 patients sent to Pharmacy …".
                  string msg = query.Patients.Length == 1 ?
                     string.Format("{2} for {0} sent to Pharmacy {1}.", query.FirstPatient.FullName, query.PharmacyId, query.FirstPatient.ChangeType) :
                     string.Format("Change for {0} patients sent to Pharmacy {1}.", query.Patients.Length, query.PharmacyId);
                  IncrementPatChangeCount(query.Patients.Length);
                  FireStatusEvent(msg, 1, StatusType.UpdateNotes);
               } else {
                  FireStatusEvent("No valid Patients could be processed", 1, StatusType.Warning);
               }
               // Every item in the batch is marked Completed, including records that were filtered
               // out.
               foreach (ProcessItem<DataReviewInfo> item in items) {
                  item.SetStatus(true, null, WorkflowStatus.Completed.ToString());
               }
            } catch (Exception ex) {
               // The error count rises by one per failed call, whatever the number of items.
               IncrementErrorCount(1);
               FireStatusException("Failed To Create Reorders With Error:", ex, 1, StatusType.Error);
               foreach (ProcessItem<DataReviewInfo>item in items) {
                  // Items already given a status keep it. Only the rest are set to Failed.
                  if (!item.Processed) SetItemStatus(item, false, ex.Message);
               }

            }
         }
      }

      private bool PopulateReviewItem(DataReviewInfo reviewInfo, PatientChangeData newPatient) {
         // Any exception here, such as from the patient lookup, propagates to
         // ProcessMultiplePatients and fails the whole batch.
         Patient patient = Patient.Get(reviewInfo.ObjectGuid);

         newPatient.FacilityName = ALC.Name;
         newPatient.PatientGUID = patient.GUID.ToString();
         newPatient.IsActive = patient.IsActive;
         newPatient.FirstName = patient.FirstName;
         newPatient.LastName = patient.LastName;
         newPatient.Room = patient.RoomNumber;
         newPatient.Nickname = patient.NickName;
         newPatient.Notes = reviewInfo.EventDetails;
         newPatient.AdmitDate = patient.ArrivalDate.Value;
         newPatient.DepartureDate = patient.DepartureDate;
         newPatient.User = reviewInfo.EditUserName;
         newPatient.EventDateTime = reviewInfo.EventDateTime;
         newPatient.EventDetails = reviewInfo.EventDetails;
         newPatient.Physician = patient.Physician;
         newPatient.Allergies = patient.Allergies;
         newPatient.Diagnosis = patient.Diagnoses;
         // Any gender other than Male is sent as "F".
         newPatient.Gender = patient.Gender == GenderType.Male ? "M" : "F";
         newPatient.DOB = patient.DateOfBirth.Value;

         newPatient.PatientId = patient.PharmacyPatientCode;
         // The patient's own pharmacy facility code is used if present; when it is null or empty,
         // the facility's code is used instead.
         newPatient.FacilityId = string.IsNullOrEmpty(patient.PharmacyALCCode) ? ALC.PharmacyALCCode : patient.PharmacyALCCode;

         newPatient.ChangeType = UploadMethodFromReviewType(reviewInfo.ReviewType);
         foreach (KeyValuePair<string, ChangedField> entry in reviewInfo.ChangedFields) {
            // Non-data-change records carry every changed field, while data changes carry only
            // filtered fields. With only Room in the mask, a change to LASTNAME and ROOMNUMBER
            // sends just ROOMNUMBER.
            if (newPatient.ChangeType != UploadMethods.PatientDataChange || IsFieldInFilter(entry.Key)) {
               newPatient.AddChangedValue(entry.Key, entry.Value.OldValue, entry.Value.NewValue);
            }
         }
         if (ALC.ServicingPharmacyCode != null && ALC.ServicingPharmacyCode.Trim() != "") {
            newPatient.PharmacyId = ALC.ServicingPharmacyCode;
         }
         // A data change with no field left after filtering is rejected. Other types only need
         // provider support, so a room move is dropped when the provider supports data changes but
         // not room changes.
         if (newPatient.ChangeType == UploadMethods.PatientDataChange) {
            return Provider.SupportsMethod(newPatient.ChangeType) && newPatient.ChangedValues.Length > 0;
         } else {
            return Provider.SupportsMethod(newPatient.ChangeType);
         }
      }

      private bool IsFieldInFilter(string fieldName) {
         // Matching upper-cases the incoming name, so it ignores case. A null list or a null name
         // gives false.
         return _patientFields != null ? fieldName != null ? _patientFields.Contains(fieldName.ToUpper()) : false : false;
      }

      #region Public Properties

      public int PatientFieldFilter {
         get { return _patFieldMask; }
         // Each assignment rebuilds the list from scratch. A member is selected when the mask has
         // bit 2^value set, so a mask of 5 selects the members whose numeric values are 0 and 2.
         set {
            _patFieldMask = value;
            _patientFields = new List<string>();
            foreach (ImportSettings.PatientFields item in Enum.GetValues(typeof(ImportSettings.PatientFields))) {
               if ((_patFieldMask & (int)Math.Pow(2, (int)item)) != 0) {
                  switch (item) {
                     case ImportSettings.PatientFields.FirstName:
                        _patientFields.Add("FIRSTNAME");
                        break;
                     case ImportSettings.PatientFields.LastName:
                        _patientFields.Add("LASTNAME");
                        break;
                     case ImportSettings.PatientFields.AdmitDate:
                        _patientFields.Add("ARRIVALDATE");
                        break;
                     case ImportSettings.PatientFields.Allergies:
                        _patientFields.Add("ALLERGIES");
                        break;
                     case ImportSettings.PatientFields.Diagnoses:
                        _patientFields.Add("DIAGNOSES");
                        break;
                     case ImportSettings.PatientFields.DischargeDate:
                        _patientFields.Add("DEPARTUREDATE");
                        break;
                     case ImportSettings.PatientFields.DOB:
                        _patientFields.Add("DATEOFBIRTH");
                        break;
                     case ImportSettings.PatientFields.Room:
                        _patientFields.Add("ROOMNUMBER");
                        break;
                     case ImportSettings.PatientFields.Gender:
                        _patientFields.Add("GENDER");
                        break;
                     case ImportSettings.PatientFields.Nickname:
                        _patientFields.Add("NICKNAME");
                        break;
                     case ImportSettings.PatientFields.Physician:
                        _patientFields.Add("PHYSICIAN");
                        break;
                     case ImportSettings.PatientFields.Diet:
                        _patientFields.Add("DIET");
                        break;
                     case ImportSettings.PatientFields.NursingStation:
                        // Names are stored upper-case to match IsFieldInFilter. NursingStation is
                        // filtered under the changed-field key "CART", and enum members not listed
                        // here add nothing.
                        _patientFields.Add("CART");
                        break;
                  }
               }
            }
         }
      }

      #endregion

   }
}
