/*
 * Imports pharmacy treatment data for one resident and saves resident records. The outer
 * ProcessTreatments overload fetches and parses the pharmacy's treatments and hands them to the
 * inner overload. The inner overload normalises the list, then routes each entry to
 * ProcessStandingOrder or ProcessTreatment, and afterwards discontinues orders the pharmacy no
 * longer sends. ProcessTreatment matches an incoming order to an existing treatment (by id, smart
 * flip or request), decides whether to update, flip, replace, create or skip it, and then saves.
 * Shared instance state links the steps: processing flags set through SetFlag, the pending
 * _physicianInfo consumed by SavePatient, and the import-log mode and multi-order fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DortaRex.GalsaNex.Core;
using LogLevel = GalsaNex.Pharmacy.DataInterface.ActivityLog.LogLevel;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business.Security;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;

namespace GalsaNex.Pharmacy.DataInterface
{
    #region Class: DataConnection

    /// <summary>
    /// Base Data Connection Class. This class is in charge of GalsaNex -> Pharmacy
    /// communications.
    /// </summary>
    public partial class DataConnection : BaseEngine
    {
        /// <summary>
        /// Saves a resident only when it has pending changes, using the SaveAll/SaveValid options
        /// and the record's validation level to decide. The caller's reference is replaced with the
        /// object returned by the save. Any pending physician info is written first, and then
        /// cleared on every path that does not throw.
        /// </summary>
        private void SavePatient(ref Patient patient,
            ValidationIssueLevel validationLevel, string patientName,
            int facilityId, int indentLevel)
        {
            try
            {
                ActivityLog.Trace(LogLevel.Verbose, string.Format("SavePatient: {0} {1}", patient.FirstName, patient.LastName));
                // A resident with no changes skips validation and saving entirely and goes to the
                // no-change branch below.
                if (patient.IsDirty || patient.IsNew || patient.IsDeleted)
                {
                    // The label chosen here also drives the statistics switch further down, so its
                    // three strings must match the case labels.
                    String sImportJob = ((patient.IsNew) ? "New" : ((patient.IsDeleted) ? "Deleted" : "Updated"));
                    string sChangedProps;
                    if (patient.IsSavable)
                    {
                        sChangedProps = "";
                        // New and deleted records list no changed properties; only updates report
                        // which fields moved.
                        if (!(patient.IsNew || patient.IsDeleted))
                        {
                            sChangedProps = string.Join(",", patient.ChangedProperties.ToArray());
                        }
                        bool saved = false;
                        // Save rule: SaveAll saves anything below Critical, and SaveValid saves
                        // anything at Warning or below, plus any existing resident whatever its
                        // level. Example: with only SaveValid on, an existing resident at Error
                        // level is saved, but a new one at Error level is not.
                        if ((SaveAll && validationLevel < ValidationIssueLevel.Critical) || (SaveValid && (validationLevel <= ValidationIssueLevel.Warning || !patient.IsNew)))
                        {
                            // Physician data is written before the resident so that a newly
                            // created physician id can be stored on the resident before it is
                            // saved.
                            if (_physicianInfo != null)
                            {
                                try
                                {
                                    AssistedLivingCenter alc = UploadSupportDataCache.GetALC(patient.AssistedLivingCenterId);
                                    // An empty Guid means the physician is new; the id returned by
                                    // the command becomes the resident's PhysicianId. The note is
                                    // appended only when other changed properties were already
                                    // listed.
                                    if (_physicianInfo.Id == Guid.Empty)
                                    {
                                        patient.PhysicianId = UpdatePhysicianInfoCommand.UpdatePhysicianInfo(
                                            _physicianInfo, false, alc.OrganizationGUID);
                                        sChangedProps += (string.IsNullOrEmpty(sChangedProps)) ? "" : ",Physician Added";
                                    }
                                    else
                                    {
                                        UpdatePhysicianInfoCommand.UpdatePhysicianInfo(_physicianInfo, false, alc.OrganizationGUID);
                                        sChangedProps += (string.IsNullOrEmpty(sChangedProps)) ? "" : ",Physician Info Changed";
                                    }

                                    // Clears the cached physicians for the organisation so later
                                    // lookups reload them after this write.
                                    UploadSupportDataCache.ClearPhysicians(alc.OrganizationGUID);
                                }
                                catch (Exception physEx)
                                {
                                    // A physician failure is reported only as informational; the
                                    // resident save still continues below.
                                    FireStatusEvent("Error Saving Physician Data: " + physEx.Message, indentLevel, StatusType.Informational);
                                }
                            }
                            _physicianInfo = null;
                            // Clears the facility's cached residents before saving so later
                            // lookups do not return the stale copy.
                            UploadSupportDataCache.ClearPatients(facilityId);
                            // The retry helper returns the saved object, and assigning it to the
                            // ref parameter lets the caller continue with the persisted instance.
                            patient = SaveObjectWithRetry(patient, 1, indentLevel);
                            CurrentStats.Patients.Saved++;
                            saved = true;
                        }
                        string statusMessage = string.Format("{0} Patient: '{1}'{2}{3}",
                            sImportJob, patientName, (sChangedProps.Length > 0) ? "(Changed: " + sChangedProps + ")" : "", (saved) ? " [Saved]" : " [Not Saved]");
                        FireStatusEvent(statusMessage, indentLevel, StatusType.UpdateNotes);
                        // Added, Deleted and Updated are counted for every savable record, even
                        // one the save rule skipped; only Saved depends on an actual save.
                        switch (sImportJob)
                        {
                            case "New":
                                CurrentStats.Patients.Added++;
                                break;
                            case "Deleted":
                                CurrentStats.Patients.Deleted++;
                                break;
                            case "Updated":
                                CurrentStats.Patients.Updated++;
                                break;
                        }
                    }
                    else
                    {
                        // Broken rule descriptions are joined with spaces and then trimmed so the
                        // message ends cleanly.
                        string brokenRules = string.Empty;
                        foreach (BrokenRule brokenRule in patient.BrokenRulesCollection)
                            brokenRules += brokenRule.Description + " ";
                        string reason = string.Format("Patient '{0}' Cannot be Saved for the following reason(s):{1}", patientName, brokenRules.Trim());
                        FireStatusEvent(reason, indentLevel, StatusType.Critical);
                        // Recording the exception marks the whole run result as failed, not just
                        // this resident.
                        SetResultException(new FacilityUploadException(reason, null));
                    }
                }
                else
                {
                    ActivityLog.Trace(LogLevel.Verbose, string.Format("SavePatient: No Changes detected for {0} {1}", patient.FirstName, patient.LastName));
                    // With no resident changes, a pending physician is still written when SaveAll
                    // is on and a current ALC is known. Any failure here is ignored.
                    if (_physicianInfo != null && SaveAll && _currentAlc.HasValue)
                    {
                        try
                        {
                            patient.PhysicianId = UpdatePhysicianInfoCommand.UpdatePhysicianInfo(_physicianInfo, false, _currentAlc.Value);
                        }
                        catch {}
                    }
                }
                // A resident left unsaved leaves its pending physician data too.
                _physicianInfo = null;
            }
            catch (Exception ex)
            {
                // Any failure in the steps above is reported one indent deeper and recorded as the
                // run's result exception.
                FireStatusEvent(string.Format("Patient '{0}' Failed to Save with Error: {1}", patientName, GetExceptionDescription(ex)), indentLevel + 1, StatusType.Critical);
                SetResultException(ex);
            }
        }

        /// <summary>
        /// Fetches treatments for one pharmacy resident through the interactive provider, parses
        /// the XML into a TreatmentDataList and passes it to the list-based overload.
        /// </summary>
        private void ProcessTreatments(PatientData patient, string pharmFacilId,
            Patient galsaNexPatient, AssistedLivingCenter alc,
            PatientOrdersCache allOrders, ImportSettings importSettings, bool processAutoDC,
            int indentLevel)
        {
            TreatmentDataList treatmentList = null;
            try
            {
                // Preprocess the data
                treatmentList = new TreatmentDataList( 
                    _loadXML(
                        ((IInteractiveDataProvider)_provider).GetTreatments(pharmFacilId,patient.PatientID)));

                ProcessTreatments(patient, treatmentList, galsaNexPatient, alc, allOrders, importSettings, processAutoDC, indentLevel);
                
            }
            catch (Exception ex)
            {
                // Retrieval or parse errors are reported and traced here but, unlike the inner
                // overload, do not call SetResultException.
                FireStatusEvent(string.Format("Treatments for '{0}' Data Retrieval Failed with Error '{1}'",
                    patient.FirstName + " " + patient.LastName, ex.GetType().Name + ": " + ex.Message), indentLevel, StatusType.Error);
                TraceMessage(1, indentLevel, "Exception Details:" + ex.ToString());
            }
        }

        /// <summary>
        /// Processes the treatments found for the current patient.
        /// </summary>
        /// <param name="patient">Patient demographic information</param>
        /// <param name="treatmentList">List of treatments from the Pharmacy</param>
        /// <param name="galsaNexPatient">patient object</param>
        /// <param name="alc">an assisted living center object</param>
        /// <param name="allOrders">orders on file for the given patient</param>
        /// <param name="importSettings">settings for this import run</param>
        /// <param name="indentLevel">number of indentations</param>
        private void ProcessTreatments(PatientData patient, TreatmentDataList treatmentList,
            Patient galsaNexPatient, AssistedLivingCenter alc,
            PatientOrdersCache allOrders, ImportSettings importSettings, bool processAutoDC,
            int indentLevel)
        {
            // This flag still holds the value left by an earlier call; it is recomputed for this
            // list further down, before the loop.
            if(IsMultiImportLogMode)
            {
                indentLevel = 0;
            }
            string patientName = patient.FirstName + " " + patient.LastName;
            // When the pharmacy sends neither first nor last name, the existing resident's full
            // name is used in messages instead.
            if (String.IsNullOrWhiteSpace(patient.LastName) && String.IsNullOrWhiteSpace(patient.FirstName) && galsaNexPatient != null)
            {
                patientName = galsaNexPatient.FullName;
            }
            string patientId = patient.PatientID;
            // Time, schedule and keyword conversions, and the smart-flip sort, run only on a
            // non-empty list. The sort decides the order in which entries are matched below.
            if(treatmentList.Count > 0)
            {
                ApplyTimeAndScheduleConversions(treatmentList, alc, importSettings.UseCommonTimes, indentLevel);
                if (_processAdminTimeKeywords)
                {
                    ApplyAdminTimeKeywords(treatmentList);
                }
                if (importSettings.SmartFlipEnabled)
                {
                    treatmentList.SortForSmartFlip();
                }
            }

            // The input list is written out even when it is empty.
            WriteInputTreatments(patientId, treatmentList); 
            
            try
            {
                // These fields are read by ProcessTreatment: a multi-order package disables the
                // full-profile smart-flip shortcut, and split logging saves a log after each
                // treatment.
                _isPackageContainsMultipleOrders = treatmentList.Count > 1;
                IsMultiImportLogMode = _enableImportLogSplitting && treatmentList.Count > 1;
                foreach (TreatmentData treatData in treatmentList)
                {
                    Thread.Sleep(5);
                    if (!string.IsNullOrEmpty(treatData.ProviderGeneratedImportFlags))
                    {
                        // The Where filter keeps only entries that Enum.TryParse accepts, leaving
                        // the parsed value in ipFlag. Because the query is evaluated lazily,
                        // SetFlag receives the value parsed for that same entry. Example:
                        // "A,Unknown" sets only A when A is a ProcessingFlags name.
                        ProcessingFlags ipFlag = default(ProcessingFlags);
                        foreach (
                            string flag in
                                treatData.ProviderGeneratedImportFlags.Split(',').Where(
                                    flag => Enum.TryParse(flag, out ipFlag)))
                        {
                            SetFlag(ipFlag);
                        }
                    }
                    // Special Case Processing

                    if (UKInterfaceMode)
                    {
                        // A one-day order ending today is extended to 23:59:59 today. Example:
                        // start today 08:00 and end today 10:00 gives an end of today 23:59:59.
                        DateTime endDate = RoundDateTimeToHour(treatData.EndDate, -1);
                        TraceMessage(1, indentLevel, "UK Mode Enabled");
                        if(endDate.Date == treatData.StartDate.Date && endDate.Date == DateTime.Today)
                        {
                            TraceMessage(1, indentLevel, "One Day order end date extended to end of day.");
                            treatData.EndDate = DateTime.Today.AddDays(1).AddSeconds(-1);
                            SetFlag(ProcessingFlags.OneDayOrderExtendedEndTime);
                        }
                    }
                    
                    // For a discharged resident with Auto-DC on, any order ending after the
                    // rounded current time is cut back to that time and marked AutoDC before
                    // matching.
                    if (!patient.IsActive && importSettings.AutoDCOrders)
                    {
                        DateTime yesterday = RoundDateTimeToHour(DateTime.Now, -1);
                        if (treatData.EndDate > yesterday)
                        {
                            TraceMessage(3, indentLevel, "Order '" + treatData.Title +
                                                  "' unexpectedly still Active at the Pharmacy for Discharged Patient.  Overriding DC Date since 'Auto-DC' is enabled.");
                            treatData.EndDate = yesterday;
                            treatData.AutoDC = true;
                        }
                    }

                    // Standing orders take their own path; every other entry goes through
                    // ProcessTreatment with the whole list, which smart-flip counting needs.
                    if (treatData.IsStandingOrder)
                    {
                        ProcessStandingOrder(treatData, galsaNexPatient, allOrders,
                            patientName, patientId, alc, importSettings, indentLevel);
                    }
                    else
                    {
                        ProcessTreatment(treatData, treatmentList, patientName, patientId, 
                            galsaNexPatient, importSettings, allOrders, alc, processAutoDC, indentLevel);
                    }

                    if (IsMultiImportLogMode)
                    {
                        // In split mode each treatment's log is saved and a new one started, so
                        // each order gets its own import log.
                        SaveAndStartNewImportLog(patient, alc, galsaNexPatient.GUID, treatData);
                    }
                }

                // Orders on file that are missing from this list are discontinued only when the
                // run is not update-only.
                if (!UpdateOnly)
                {
                    DiscontinueMissingOrders(treatmentList, allOrders, galsaNexPatient.GUID, patientName, alc,
                        indentLevel);
                }

            }
            catch (Exception ex)
            {
                // An exception here stops the remaining treatments and the discontinue step for
                // this resident, and it is recorded as the run's result exception.
                FireStatusEvent("Treatments for '" + patientName + "' Update Aborted with Error: " +
                      GetExceptionDescription(ex), indentLevel, StatusType.Error);
                TraceMessage(1, indentLevel, "Exception Details:" + ex.ToString());
                SetResultException(ex);
            }
        }

        /// <summary>
        /// Processes a single treatment for the current patient
        /// </summary>
        /// <param name="treatData">Information about the treatment from the Pharmacy</param>
        /// <param name="treatmentList">the full list of treatments from the Pharmacy</param>
        /// <param name="patientName">full name of the patient</param>
        /// <param name="patientId">Pharmacy ID for the patient</param>
        /// <param name="galsaNexPatient">Patient object</param>
        /// <param name="importSettings">settings fore this import run</param>
        /// <param name="allOrders">List of orders already in the system</param>
        /// <param name="alc">ALC Details</param>
        /// <param name="processAutoDC">flips on auto DC functionality</param>
        /// <param name="indentLevel">number of indents</param>
        private void ProcessTreatment(TreatmentData treatData, TreatmentDataList treatmentList, string patientName,
            string patientId, Patient galsaNexPatient, ImportSettings importSettings,
            PatientOrdersCache allOrders, AssistedLivingCenter alc, bool processAutoDC, int indentLevel)
        {
            // galsaNexEntity is declared but not used in the steps shown here.
            Treatment galsaNexEntity = null;
            // oldEntity holds an existing order that is being replaced rather than updated; it is
            // saved, discontinued, after the new one.
            Treatment oldEntity = null;
            TreatmentRequestItem galsaNexRequest = null;
            TraceMessage(2, indentLevel,
                string.Format("Checking {0} Order '{1}' (RX:{2})...",
                    treatData.DataTypeName, treatData.Title, treatData.RXCode));
            TraceMessage(3, indentLevel, string.Format("Details: UniqueId={0};RX={1};StartDate={2};EndDate={3}", treatData.UniqueId, treatData.RXCode, treatData.StartDate.ToShortDateString(), treatData.EndDate.ToShortDateString()));

            #region Index Object Code

            bool dcRXMatch;
            Treatment indexTreat;
            TreatmentRequestItem trtReq = null;

            // Assigning a new cache to the parameter replaces only this method's reference. If no
            // current ALC is set, allOrders keeps its incoming value, which may be null.
            if (allOrders == null || allOrders.Count == 0 || !allOrders.IsPatientLoaded(galsaNexPatient.GUID))
            {
                if (_currentAlc != null)
                    allOrders = new PatientOrdersCache(galsaNexPatient, (Guid)_currentAlc);
            }
            // The lookup also reports whether the match came through the DC/RX rules (dcRXMatch)
            // and any order request linked to the match (trtReq). Later checks work on the
            // treatment ConvertToNonChildTreatment returns.
            indexTreat = FindExistingOrderById(galsaNexPatient, treatData, importSettings.CheckBeforeFlip, allOrders, alc.EnableOrderRequests, out dcRXMatch, out trtReq);
            indexTreat = ConvertToNonChildTreatment(indexTreat);

            // With the DC-by-unique-id option on, a DC message discontinues a match only if the
            // OrderMatchByUniqueId flag has been set. Otherwise the whole order is skipped.
            if(indexTreat != null && treatData.OrderControl == "DC" && _dcUniqueIdMatch && !HasFlag(ProcessingFlags.OrderMatchByUniqueId))
            {
                FireStatusEvent("DC Only Matching UniqueID option has prevented DC of non-matching order.", indentLevel);
                SetFlag(ProcessingFlags.OrderDcOnlyMatchByUniqueId);
                return; //Skip This Order
            }
            // Reorder responses are skipped when nothing matched, or when an RE message's unique
            // id differs from the match. An RE cannot reopen an order whose actual end is today or
            // earlier. A denied RE is recorded on the order and then stops. Other reorder
            // responses continue through normal processing.
            if (treatData.IsReorderResponse)
            {
                // Deal with that
                if (indexTreat == null || 
                    (treatData.OrderControl == "RE" && indexTreat.PharmacyUniqueId != treatData.UniqueId) )
                {
                    FireStatusEvent("Unable to locate order matching reorder response for '" + treatData.RXCode + "-" + treatData.Title + "'",
                                                indentLevel, StatusType.Informational);
                    SetFlag(ProcessingFlags.OrderIgnoreNoReorderMatch);
                    return; //Skip this order
                }
                else if(treatData.OrderControl == "RE" && indexTreat.EndDateActual <= DateTime.Today)
                {
                    FireStatusEvent("RE Messages cannot reactivate a DC'd order.", indentLevel, StatusType.Informational);
                    SetFlag(ProcessingFlags.OrderCannotReactivate);
                    return; //Skip this order
                }
                else
                {
                    if(ProcessReorderResponse(indexTreat, treatData.IsReorderSuccessful, treatData.ReorderStatusDetails))
                    {
                        SetFlag(ProcessingFlags.OrderReorderReponseProcessed);
                    }
                    if (treatData.OrderControl == "RE" && !treatData.IsReorderSuccessful)
                    {
                        FireStatusEvent("Reorder request was denied: " + treatData.ReorderStatusDetails, 1,StatusType.Informational);
                        SetFlag(ProcessingFlags.OrderReorderDenied);
                        return;
                    }
                }
            }
            
            // Some orders are just supply orders that need to be "reordered" daily.
            if (indexTreat != null && treatData.PreventOldRxProcessing)
            {
                // Runs on the initial match; the same check runs again further down, after the
                // match may have been replaced.
                if (CheckSkipOldRXNumber(treatData, indexTreat, indentLevel))
                {
                    //Ignore this Treatment
                    SetFlag(ProcessingFlags.OrderIgnoreOldRX);
                    return;
                }
            }

            if (indexTreat != null && trtReq != null)
            {
                FireStatusEvent("Found request for order with status '" + trtReq.Status + "'", indentLevel,
                    StatusType.Informational);
                // A valid request keeps the match and is marked Completed after a successful save.
                // An invalid one drops the match, so a non-DC entry is treated as a new order.
                if (IsValidRequest(indexTreat, trtReq))
                {
                    galsaNexRequest = trtReq;
                    if (treatData.MarkRequestForReview)
                    {
                        if (alc.ReviewEnabledForType(indexTreat)) indexTreat.InitReviewStatus(TreatmentReview.ReviewType.None, true);
                    }
                }
                else
                {
                    indexTreat = null;
                    SetFlag(ProcessingFlags.OrderIgnoreInvalidRequest);
                }
            }

            // A match found by the DC/RX rules with a different RX number is normally flipped.
            // When flipping is disabled or OrderHasChanged returns true, the old order is kept as
            // oldEntity and a new order is created. Example: new start tomorrow 09:00, old end
            // next month, so the old order is DC'd at tomorrow 09:00. If OrderHasChanged returns
            // false, the match stays and is flipped below.
            if (indexTreat != null && dcRXMatch && treatData.OrderControl != "DC" &&
                !RXNumbersMatch(treatData.RXCode, indexTreat.PharmacyRXCode, true))
            {
                string[] unflippableChanges = null;
                if (_doNotFlip || OrderHasChanged(treatData, indexTreat, out unflippableChanges, true, importSettings.SmartFlipOptions.HasFlag(ImportSettings.SmartFlipOption.MatchGpi), importSettings))
                {
                    if(unflippableChanges != null && unflippableChanges.Length > 0)
                    {
                        FireStatusEvent("Order '" + indexTreat.Description + " (ID:" + indexTreat.PharmacyUniqueId + ")' cannot be flipped normally since the following changed: " + string.Join(",", unflippableChanges), indentLevel, StatusType.Warning);
                    }

                    oldEntity = indexTreat;
                    indexTreat = null;
                    SetFlag(ProcessingFlags.OrderPreventFlip);
                    //Create the new entity, but also DC the old one.
                    DateTime newEndDate = treatData.StartDate > DateTime.Now
                        ? treatData.StartDate
                        : DateTime.Now;
                    if (oldEntity.EndDateTime.Value > newEndDate)
                    {
                        DiscontinueTreatment(oldEntity, newEndDate, false, true, "Order superceded by new order", galsaNexPatient.IsActive, true, importSettings.PreventBackDating);
                    }
                }
            }
            else if (indexTreat == null && importSettings.SmartFlipEnabled && !treatData.DoNotFlip && treatData.OrderControl != "DC")
            {
                // isFullAndHasSameCardinality is true only for a single-order package on a full
                // profile (or with AllowOverrideExistingOrders set to Y) whose hash code occurs
                // exactly once in the list. This result is passed on to the smart-flip search.
                int hashCount = treatmentList.GetCountForHasCode(treatData.GetOrderHashCode());
                bool isFullAndHasSameCardinality = !_isPackageContainsMultipleOrders
                                                   && ((IsFullPatientProfile || _parentProvider.Config.GetValue("AllowOverrideExistingOrders", "N").Equals("Y"))
                                                       && hashCount == 1);
                // Supply orders are never smart-flipped when either the entry's own option or the
                // DoNotFlipSupplyOrders config value is set.
                if (treatData.IsSupply && (treatData.DoNotFlipSupplyOrders || _parentProvider.Config.GetValue("DoNotFlipSupplyOrders","N").Equals("Y")))
                {
                    SetFlag(ProcessingFlags.OrderPreventFlip, ProcessingFlags.OrderIgnoreSupply);
                }
                else
                {
                    if(allOrders != null)
                        indexTreat = FindExistingOrderForSmartFlip(allOrders.GetAllOrders(galsaNexPatient.GUID),
                                                               treatData, isFullAndHasSameCardinality,indentLevel,
                                                               importSettings.SmartFlipOptions.HasFlag(
                                                                   ImportSettings
                                                                       .SmartFlipOption
                                                                       .MatchGpi));
                }

                if (indexTreat != null) SetFlag(ProcessingFlags.OrderMatchBySmartFlip, ProcessingFlags.OrderFlipped);

                // A smart-flipped order under review loses import notes about pharmacy back-dating
                // or DC, along with its NeedsReview mark, so those notes do not carry over onto
                // the flipped order.
                if (indexTreat != null && 
                        (indexTreat.ReviewType != TreatmentReview.ReviewType.None ||
                         indexTreat.ReviewStatus != TreatmentReview.ReviewStatus.None))
                {
                    if (indexTreat.ImportNotes != null)
                    {
                        if (indexTreat.ImportNotes.Contains("Pharmacy Has back-dated") ||
                            indexTreat.ImportNotes.Contains("Pharmacy Has DC'd the order"))
                        {
                            indexTreat.ImportNotes = null;
                            indexTreat.NeedsReview = false;
                        }
                    }
                }
            }

            // Any surviving match whose RX number differs is flagged as flipped, whichever path
            // found it.
            if (indexTreat != null && treatData.OrderControl != "DC" &&
                !RXNumbersMatch(treatData.RXCode, indexTreat.PharmacyRXCode, true))
            {
                SetFlag(ProcessingFlags.OrderFlipped);
            }

            // With back-dating prevention on, an order whose scheduled end is before yesterday and
            // whose actual end is before today is not reopened by a non-old order. It becomes
            // oldEntity and a new order is created. Example: an order DC'd three days ago and
            // resent as active becomes a new order.
            if (importSettings.PreventBackDating && indexTreat != null && treatData.OrderControl != "DC" &&
                indexTreat.EndDateTime < DateTime.Today.AddDays(-1) && indexTreat.EndDateActual < DateTime.Today &&
                !IsOldOrder(treatData))
            {
                FireStatusEvent(
                    string.Format(
                        "RX# {0}, '{1}' cannot be re-activated since it has been DC'd since {2:MMM dd, yyyy} ",
                        indexTreat.PharmacyRXCode, indexTreat.Description, indexTreat.EndDateTime), indentLevel,
                    StatusType.Warning);
                oldEntity = indexTreat;
                indexTreat = null;
                SetFlag(ProcessingFlags.OrderCannotReactivate);
            }

            // An order reviewed and approved for DC after its actual end date is not reopened. An
            // Error issue is added to the incoming data, and SaveTreatment receives that raised
            // level when it saves the new order.
            if ((indexTreat != null) && 
                indexTreat.EndDateActual.Date < treatData.EndDate.Date &&
                indexTreat.ReviewType == TreatmentReview.ReviewType.DC &&
                indexTreat.ReviewStatus == TreatmentReview.ReviewStatus.Approved && 
                indexTreat.ReviewStatusDateTime.HasValue &&
                indexTreat.ReviewStatusDateTime.Value > indexTreat.EndDateActual.Date && !IsOldOrder(treatData))
            {
                FireStatusEvent(
                    string.Format(
                        "RX# {0}, Order '{1}' cannot be re-activated since it has been DC'd and approved.",
                        indexTreat.PharmacyRXCode, indexTreat.Description), indentLevel,
                    StatusType.Warning);
                oldEntity = indexTreat;
                indexTreat = null;
                treatData.ValidationIssues.AddIssue(ValidationIssueLevel.Error, string.Format("Existing order ({0}) was already DC'd and approved.  Please verify that this new order is correct.", oldEntity.PharmacyRXCode));
                SetFlag(ProcessingFlags.OrderAlreadyDCApproved);
            }

            /* Determine if there were any exceptions in data processing.
                 * An exception is any condition in which a significant problem
                 * is detected in the data to be imported. The import should be
                 * aborted */
            bool isNewTreatment = indexTreat == null && treatData.OrderControl != "DC";
            
            // Critical validation issues stop processing for anything but a reorder response.
            if (!treatData.IsReorderResponse && treatData.ValidationIssues.AllIssues.Level >= ValidationIssueLevel.Critical)
            {
                FireTreatmentStatusMessage(treatData, patientName, true, patientId, indentLevel);
                SetFlag(ProcessingFlags.OrderIgnoreInvalid);
                return;
            }
            else if (!isNewTreatment && treatData.InsertOnly)
            {
                CheckInsertOnlyTreatmentForChanges(indexTreat, treatData, patientName, indentLevel);
                SetFlag(ProcessingFlags.OrderIgnoreInsertOnly);
                return;
            }
            else
            {
                // Pre-Processing complete, now check for skipped RXs
                if (treatData.PreventOldRxProcessing)
                {
                    if (isNewTreatment)
                    {
                        // For a new order, the cache is searched by RX. If the found order's
                        // alternate RX equals the incoming RX, the order was already flipped to a
                        // newer RX and this one is ignored.
                        Treatment newTreatment = allOrders?.FindTreatmentByRXId(galsaNexPatient.GUID, treatData.RXCode, true);
                        if (newTreatment != null && newTreatment.AltPharmacyRXCode == treatData.RXCode)
                        {
                            FireStatusEvent("Order '" + treatData.Title + "' will be ignored since it has already been flipped to RX " + newTreatment.PharmacyRXCode, indentLevel, StatusType.Warning);
                            SetFlag(ProcessingFlags.OrderIgnoreOldRX);
                            return;
                        }
                    }
                    else if (CheckSkipOldRXNumber(treatData, indexTreat, indentLevel))
                    {
                        //Ignore this Treatment
                        SetFlag(ProcessingFlags.OrderIgnoreOldRX);
                        return;
                    }
                }

                //Assume the RX Code is not numeric.
                int rxCheck;
                // A failed parse leaves rxCheck at 0, so a null, empty, non-numeric or "0"
                // NewRXCode takes the normal path. Example: "A12" gives 0 and takes the normal
                // path, while "4567" takes the RX-only branch.
                int.TryParse(treatData.NewRXCode, out rxCheck);
                if (string.IsNullOrEmpty(treatData.NewRXCode) || rxCheck == 0)
                {
                    if (indexTreat != null)
                    {
                        FireTreatmentStatusMessage(treatData, patientName, isNewTreatment, patientId, indentLevel);
                        // When the instructions are not overridden and a sequence number is
                        // present, only that instruction segment is merged, and UpdateTreatment is
                        // not run.
                        if (!indexTreat.InstructionsOverriden && treatData.InstructionsSeqNo != null)
                        {
                            indexTreat.Instructions = UpdateInstructionBySeqNo(indexTreat.Instructions,
                                treatData.Instructions, (int) treatData.InstructionsSeqNo);
                        }
                        else
                        {
                            if (!treatData.InsertOnly)
                            {
                                //Check Check for a COADM -> scheduled or PRN, or visa versa
                                indexTreat = CheckForTreatmentTypeChange(indexTreat, treatData, allOrders, importSettings, indentLevel);
                                Treatment mainTreatment = null;
                                UpdateTreatment(indexTreat, treatData, alc,
                                    galsaNexPatient.IsActive,
                                    galsaNexPatient.IsActiveAtPharmacy ?? galsaNexPatient.IsActive,
                                    importSettings, indentLevel, processAutoDC, out mainTreatment);
                                if (mainTreatment != null)
                                {
                                    allOrders.AddSaved(mainTreatment);
                                    indexTreat = mainTreatment;
                                }
                                
                                // Runs on whichever treatment is current after the type check and
                                // update.
                                CheckForMovedOrder(indexTreat, allOrders, galsaNexPatient, treatData, alc,
                                    indentLevel);
                            }
                            else
                            {
                                TraceMessage(1, indentLevel, "Skipping Update of Insert-Only Order");
                            }
                        }
                    }
                    else if (!IsOldOrder(treatData) && (!treatData.IsSupply) && (!treatData.OrderControl.Equals("DC")))
                    {
                        TraceMessage(1, indentLevel, string.Format("New {0}: '{1}'", treatData.DataTypeName, treatData.Title));
                        TraceMessage(2, indentLevel, string.Format("Instructions: '{0}'", treatData.Instructions));
                        indexTreat = CreateTreatment(galsaNexPatient, treatData, allOrders, alc,
                            importSettings.PreventBackDating, importSettings, indentLevel);
                        FireTreatmentStatusMessage(treatData, patientName, true, patientId, indentLevel);
                    }
                    else
                    {
                        if (treatData.IsSupply)
                        {
                            TraceMessage(2, indentLevel, string.Format("[{0}] Supply Order '{1}' Skipped.",
                                                             treatData.UniqueIdDescription,
                                                             treatData.Title));
                            SetFlag(ProcessingFlags.OrderIgnoreSupply);
                        }
                        else
                        {
                            TraceMessage(2, indentLevel, string.Format("[{0}] Old Order '{1}' Skipped.  End Date='{2}'",
                                                             treatData.UniqueIdDescription,
                                                             treatData.Title, treatData.EndDate.ToShortDateString()));
                            SetFlag(ProcessingFlags.OrderIgnoreAlreadyDC);
                        }
                    }
                }
                else if (indexTreat != null && treatData.OrderControl != "DC")
                {   // This is a non-standard flip that bypassed the import rules.
                    // A numeric NewRXCode on a non-DC match only rewrites the order's RX codes; no
                    // other field is updated.
                    FireTreatmentStatusMessage(treatData, patientName, isNewTreatment, patientId, indentLevel);
                    UpdateTreatmentRXCodes(indexTreat, treatData, indentLevel);
                    SetFlag(ProcessingFlags.OrderFlippedWithNewRXOnly, ProcessingFlags.OrderFlipped);
                }
            }

            #endregion

            #region Save Code

            // Defaults to true and is overwritten by the first SaveTreatment call. Without that
            // call, the old order is still saved and the continuation step still runs.
            bool isAutoDCSave = true;
            Treatment saveTreatEntity = null;

            if (indexTreat != null || oldEntity != null)
            {
                if (indexTreat != null)
                {
                    // Saved changes to indexOrder

                    saveTreatEntity = SaveTreatment(indexTreat, treatData.ValidationIssues.AllIssues.Level, patientName,
                        indentLevel, treatData.DataTypeName, alc.ReviewEnabledForType(indexTreat), out isAutoDCSave);
                    // A null result means nothing was saved. Only a real save completes the linked
                    // request and adds the saved copy to the cache.
                    if(saveTreatEntity != null)
                    {
                        if (galsaNexRequest != null)
                        {
                            UpdateRequestStatusCommand.UpdateRequest(galsaNexRequest.Guid,
                                RequestStatus.Completed, UserIdentity.LoggedInUser.ContactGUID, null, false, true);
                        }
                        allOrders?.AddSaved(saveTreatEntity);
                    }
                    else
                    {
                        FireStatusEvent("Order '" + treatData.Title + "' Not Saved, no changes detected, or the option [Save NONE] was selected.", indentLevel, StatusType.Informational);
                    }
                }
                if (oldEntity != null)
                {
                    // The replaced order is invalidated and saved with no validation issues when
                    // the new save allows auto-DC, or when no new order was saved.
                    if (isAutoDCSave || (saveTreatEntity == null))
                    {
                        InvalidateObsoleteTreatment(treatData, oldEntity);
                        Treatment savedOldEntity = SaveTreatment(oldEntity, ValidationIssueLevel.None, patientName, indentLevel,
                            treatData.DataTypeName, alc.ReviewEnabledForType(oldEntity));
                        allOrders.AddSaved(savedOldEntity);
                    }
                }

                #region Continuation Post Processing

                // Continuation handling runs only when the save allowed auto-DC.
                if (isAutoDCSave)
                {
                    // If the current order is a continuation of another order, DC the indexOrder.
                    if (treatData.InstructionsSeqNo != null && !treatData.OriginalSourceUniqueId.Equals(treatData.UniqueId, StringComparison.OrdinalIgnoreCase))
                    {
                        Treatment oldOrder = allOrders.FindTreatmentByUniqueId(galsaNexPatient.GUID, treatData.OriginalSourceUniqueId);
                        if (oldOrder != null && oldOrder.EndDateTime.HasValue && oldOrder.EndDateTime.Value > DateTime.Now)
                        {
                            oldOrder.EndDateTime = RoundDateTimeToHour(DateTime.Now, -1);
                            TraceMessage(1, indentLevel, "Existing order DC'd because it is now a continuation of another order.");
                            SaveTreatment(oldOrder, treatData.ValidationIssues.AllIssues.Level, patientName, indentLevel,
                                treatData.DataTypeName, alc.ReviewEnabledForType(oldOrder));
                        }
                    }
                }

                #endregion
            }

            #endregion // Save Code
        }
    }

    #endregion // class DataConnection

}
