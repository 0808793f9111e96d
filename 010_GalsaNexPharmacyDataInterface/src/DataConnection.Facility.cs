/*
 * Uploads one pharmacy facility's patient data into the GalsaNex database, patient by patient.
 * PreQueryFacilityData primes a sliding window of facilities ahead of the current one and records
 * any failure in _preFetchFailedExceptions. The first ProcessFacility overload consults that map,
 * fetches the facility's patient list XML (or handles pending reorders only) and passes the list
 * to the second overload. The second overload switches the thread's server group, may take an
 * upload lock, loads existing patients and their orders, runs ProcessPatient for each incoming
 * patient and then flags patients missing from the list. ProcessPatient matches each record to an
 * existing patient or creates one, then saves it and processes its treatments; the finally block
 * of the second overload releases the lock and restores the server group and trace levels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Xml.Serialization;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;

namespace GalsaNex.Pharmacy.DataInterface
{
    public partial class DataConnection : BaseEngine
    {
        /// <summary>
        /// Pre-fetches data for the upcoming facilities in the provider's queue
        /// </summary>
        private void PreQueryFacilityData(Dictionary<string, AssistedLivingCenterInfo> facilities, string[] keys, int curIndex)
        {
            // The cast requires _provider to implement IPrimingDataProvider; if it does not, an
            // InvalidCastException is thrown before any facility is primed.
            var prefetcher = (IPrimingDataProvider)_provider;
            // The first call fills the whole window and later calls add one facility QueueCount
            // ahead. With QueueCount 3, curIndex 0 primes indices 0 to 3, curIndex 1 primes only
            // index 4 and curIndex 2 only index 5; the loop also stops at facilities.Count.
            int first = curIndex == 0 ? 0 : curIndex + prefetcher.QueueCount;
            int end = curIndex + prefetcher.QueueCount;
            for (int i = first ; i < facilities.Count && i <= end; i++)
            {
                // keys is indexed by the same position as the facility count, so it must list the
                // facility keys in processing order and be at least as long as the dictionary.
                string curKey = keys[i];
                try
                {
                    prefetcher.PreQueryData(curKey);
                }
                catch (Exception ex)
                {
                    // A failure does not stop the loop, and the facility is later skipped by
                    // ProcessFacility. Dictionary.Add throws on a duplicate Id, so a second
                    // recorded failure for the same facility escapes this catch block and ends the
                    // method.
                    _preFetchFailedExceptions.Add(facilities[curKey].Id, ex);
                    FireStatusEvent("PreQuery for Facility id '" + curKey + "' Failed:" + ex.GetType().Name + ": " + ex.Message, 0,
                                    StatusType.Critical);
                }
            }
        }

        /// <summary>
        /// Handles the provider's trace event and forwards the message at the provider's level with
        /// no indent.
        /// </summary>
        void _provider_TraceMessage(ICoreProvider sender, int level, string traceMessage)
        {
            TraceMessage(level, null, traceMessage);
        }

        private void ProcessFacility(AssistedLivingCenter facility, string pharmFacilId, int indentLevel, int percentStart, int percentSpan)
        {
            // Facilities whose prefetch failed are skipped with a critical status but no
            // exception, so the caller continues to the next facility.
            if (_preFetchFailedExceptions.ContainsKey(facility.OrganizationId))
            {
                Exception ex = _preFetchFailedExceptions[facility.OrganizationId];
                FireStatusEvent(String.Format("Facility '{0}' Upload Skipped due to pre-query error. '{1}'",
                    facility.Name, ex.GetType().Name + ": " + ex.Message), indentLevel, StatusType.Critical);
                return;
            }

            PatientDataList patientList = null;
            // The current ALC GUID and pharmacy facility code are stored on shared state before
            // any processing, so methods called further down can read them.
            ImportLog.AssistedLivingCenterGUID = _currentAlc;
            _currentPharmacyAlcCode = pharmFacilId;

            try
            {
                // In reorder-only mode the patient list is never requested, and the second
                // overload with its locking and patient loop does not run.
                if (ProcessPendingReordersOnly)
                {
                    FireProgressEvent($"ProcessPendingReordersOnly = {ProcessPendingReordersOnly}, Facility={facility.Name}",
                        percentStart, 100 * percentStart, percentSpan);
                    ProcessAllPendingReorders(facility, indentLevel);
                }
                else
                {
                    FireProgressEvent("Requesting PatientList for pharmFacilId=" + pharmFacilId,
                        percentStart, 100 * percentStart, percentSpan);
                    // The provider must also implement IInteractiveDataProvider here; the raw
                    // result is parsed by _loadXML before PatientDataList wraps it.
                    var data = _loadXML(((IInteractiveDataProvider)_provider).GetPatientList(pharmFacilId));

                    patientList = new PatientDataList(data);

                    FireProgressEvent($"PatientList for {pharmFacilId}, count = {patientList.Count}",
                        percentStart, 100 * percentStart, percentSpan);
                    ProcessFacility(facility, pharmFacilId, patientList, indentLevel, percentStart, percentSpan);
                }

            }
            catch (Exception ex)
            {
                // This catch also sees the FacilityUploadException thrown by the inner overload,
                // so such a failure is reported a second time and wrapped again.
                FireStatusEvent(String.Format("Facility '{0} ({2})' Data Retrieval of Patients Failed with Error '{1}'",
                                              facility.Name, ex.GetType().Name + ": " + ex.Message, pharmFacilId), indentLevel, StatusType.Critical);
                TraceMessage(0, indentLevel, "Exception Details: ProcessFacility [677]:" + ex);
                throw new FacilityUploadException(ex.Message, ex);
            }


        }

        public string GetProviderSetting(string propertyName, string defaultValue)
        {
            // Reads a per-provider configuration value and falls back to defaultValue. Callers
            // below compare the result with "Y" to read on/off switches.
            return _parentProvider.Config.GetValue(propertyName, defaultValue);
        }

        private void ProcessFacility(AssistedLivingCenter facility, string pharmFacilId, PatientDataList patientList, int indentLevel, int percentStart, int percentSpan)
        {
            // Declared outside the try because the finally block passes it to ReleaseLock. If a
            // failure happens before the pharmacy GUID is read, the release runs with Guid.Empty.
            Guid userId = Guid.Empty;
            string origServerGRoup = null;
            try
            {
                // The server group is set per thread, so the database calls below go to the
                // facility's group; the original value is saved so finally can restore it for the
                // thread's next unit of work.
                origServerGRoup = AppConfig.CurrentThreadServerGroup;
                AppConfig.CurrentThreadServerGroup = facility.ServerGroup;
                ActivityLog.Trace(0, "Server Group = " + facility.ServerGroup);

                // The facility is marked processed before the validity checks, so it counts as
                // processed even when it is skipped below for a missing code or an empty list.
                MarkFacilityProcessed(facility.OrganizationGUID);
                // The lock and the support-data lookups are keyed on the pharmacy's organization
                // GUID, not on an individual user.
                userId = Pharmacy.OrganizationGUID;
                CurrentStats.Clear();
                // The full 0–100 range means this facility owns the whole progress bar, as for a
                // single message, so a message-style caption is shown; otherwise the facility is
                // one slice of a larger upload.
                if (percentSpan == 100 && percentStart == 0)
                {
                    FireProgressEvent(string.Format("Processing Message for Facility '{0}', OrgId:{1}...", facility.Name, facility.OrganizationId), 0, 0, percentStart);
                }
                else
                {
                    FireProgressEvent(string.Format("Uploading Facility '{0}', OrgId:{1}...", facility.Name, facility.OrganizationId), 0, 0, percentStart);
                }

                FireStatusEvent(String.Format("Starting upload of Facility '{0}' (Facility ID:{1}) OrgID:{2}  [ {3} ]",
                                              facility.Name, pharmFacilId, facility.OrganizationId,
                                              DateTime.Now.ToString("HH:mm:ss")), indentLevel, StatusType.Summary);

                #region Acquire Lock
                // The lock is only requested when saving, but finally releases it in every case.
                if (SaveAll)
                {
                    FireProgressEvent("Requesting Lock for facility " + facility.Name, 0, 0, percentStart);
                    PharmacyUploadLockCommand.RequestLock(userId, facility.OrganizationGUID, true);
                    FireProgressEvent("Lock Acquired for facility " + facility.Name, 0, 0, percentStart);
                }
                #endregion

                // Start time for the lock renewal check inside the patient loop.
                DateTime lockAquired = DateTime.Now;

                // This return and the one below still pass through finally, so a lock taken above
                // is released.
                if (String.IsNullOrEmpty(pharmFacilId))
                {
                    FireStatusEvent(
                        "Invalid Pharmacy Code for Facility '" + facility.Name + "'  Facility will be skipped.",
                        indentLevel, StatusType.Error);
                    return;
                }

                if (patientList.Count == 0)
                {
                    FireStatusEvent(
                        "No Patients found for Facility '" + facility.Name + "'  Facility will be skipped.",
                        indentLevel, StatusType.Error);
                    SetFlag(ProcessingFlags.NoFacilityPatients);
                    return;
                }

                // Import settings apply per pharmacy and facility. SetCustomTraceLevels is
                // reversed by RestoreTraceLevels in finally.
                ImportSettings importSettings = UploadSupportDataCache.GetImportSettings(userId, facility.OrganizationGUID, facility.OrganizationId);
                SetCustomTraceLevels(importSettings);

                //Write ALC data from pharmacy
                WriteInputFacility(pharmFacilId, patientList);

                // PatientDataList is enumerated non-generically, so it is cast to PatientData
                // before counting. This count drives the progress percentages in the loop.
                var activePatientCount = ((IEnumerable)patientList).Cast<PatientData>().Count(pat => pat.IsActive);
                FireStatusEvent(String.Format("Message: {0} Active Patients Found. {1} Total Patients", activePatientCount, patientList.Count),
                    indentLevel + 1, StatusType.Informational);

                //Load all patients for facility from database
                Patients qmPatients = null;

                // The targeted lookup is used only for a single-patient message whose ID is
                // neither empty nor the empty GUID's string form. It queries just the records with
                // that pharmacy patient code.
                if (_useUniquePatientLookup && patientList.Count == 1 && !String.IsNullOrEmpty(patientList[0].PatientID) && patientList[0].PatientID != Guid.Empty.ToString())
                {
                    IFilterExpression filter = ExtraFilter.Equals("PharmacyPatientCode", patientList[0].PatientID);
                    qmPatients = Patients.GetForALC(facility.OrganizationId, Patients.Filter.All, filter);
                    ActivityLog.Trace(0,
                        $"Unique patient lookup for PatientID={patientList[0].PatientID}, FacilityId={facility.OrganizationId}, ServerGroup={facility.ServerGroup},AppConfig.CurrentThreadServerGroup={AppConfig.CurrentThreadServerGroup}");
                }

                // When the switch is "Y", the incoming file lists only some of the facility's
                // patients, so the database load and the missing-patient pass below are limited.
                bool isPartialProfileFile = GetProviderSetting("IsFileIsPartialProfile", "N") == "Y";

                // Falls back to a broader load when the targeted lookup did not run or did not
                // find exactly one record. With zero or several matches, the single patient is
                // matched against a wider set.
                if (qmPatients == null || qmPatients.Count != 1)
                {
                    if (isPartialProfileFile && !UpdateOnly && patientList.Count > 1)
                    {
                        ActivityLog.Trace(0,
                            $"Gathering Partial Patient list from QM for OrganizationID={facility.OrganizationId}");
                        FireProgressEvent(
                            $"Gathering Partial Patient list from QM for OrganizationID={facility.OrganizationId}", 0, 0,
                            percentStart);
                        // The partial load only fetches database patients whose pharmacy code
                        // appears in the incoming file, so a file with 3 patients loads at most
                        // those codes' records instead of the whole facility.
                        var pharmacyPatientIds = patientList.OfType<PatientData>().Select(p => p.PatientID).ToArray();
                        IFilterExpression filter = ExtraFilter.In("PharmacyPatientCode", pharmacyPatientIds);
                        qmPatients = Patients.GetForALC(facility.OrganizationId, Patients.Filter.All, filter);
                    }
                    else
                    {
                        ActivityLog.Trace(0,
                            $"Gathering Full Patient list from QM for OrganizationID={facility.OrganizationId}");
                        FireProgressEvent(
                            $"Gathering Patient list from QM for OrganizationID={facility.OrganizationId}", 0, 0,
                            percentStart);
                        qmPatients = UploadSupportDataCache.GetPatients(facility.OrganizationId);
                    }
                    ActivityLog.Trace(0, $"Patients Found in DB = {qmPatients.Count}");
                }

                PatientOrdersCache allOrders = null;

                // Orders are preloaded in bulk only for multi-patient lists. For a single patient
                // allOrders stays null here and ProcessPatient loads that patient's orders itself.
                if (patientList.Count > 1)
                {
                    FireProgressEvent("Loading Patient Orders for Facility " + facility.Name + "...", 0, 0, percentStart);
                    allOrders = new PatientOrdersCache(qmPatients);
                }

                int activePatientIndex = 0;
                int percentOff = percentStart;
                // With splitting enabled and several patients, each patient gets its own import
                // log. ProcessPatient saves it and starts a new one after each patient is saved.
                IsMultiImportLogMode = _enableImportLogSplitting && patientList.Count > 1;


                foreach (PatientData patient in patientList)
                {
                    // Adds a fixed 5 ms per patient, so 1000 patients add about 5 seconds to the
                    // run.
                    Thread.Sleep(5);
                    if (IsMultiImportLogMode)
                    {
                        // Per-patient logs start with fresh counters and entries at indent 0.
                        // indentLevel stays 0 afterwards, including for the missing-patient pass.
                        ResetStatusCounter();
                        ResetLogEntrys();
                        indentLevel = 0;
                    }
                    if (patient.IsActive)
                    {
                        activePatientIndex++;
                        // The +1 in the divisor keeps the last active patient below percentStart +
                        // percentSpan. For 3 active patients and a span of 100, the progress
                        // values are 25, 50 and 75. Inactive patients leave activePatientIndex and percentOff
                        // unchanged.
                        percentOff = percentStart + (int)(percentSpan * ((double)activePatientIndex / (activePatientCount + 1)));
                    }
                    FireProgressEvent(String.Format("Updating '{0}'...", facility.Name), activePatientIndex, activePatientCount, percentOff);
                    // ProcessPatient catches and records its own exceptions, so one failing
                    // patient does not stop the loop.
                    ProcessPatient(patient, qmPatients, facility, pharmFacilId, allOrders, importSettings, indentLevel + 1);

                    if (SaveAll)
                    {
                        // The lock is renewed once it is more than 10 minutes old. The check only
                        // runs between patients, so a single long-running patient can push the
                        // lock's age past that.
                        if ((DateTime.Now.Subtract(lockAquired)).TotalMinutes > 10)
                        {
                            PharmacyUploadLockCommand.RequestLock(userId, facility.OrganizationGUID, true);
                            lockAquired = DateTime.Now;
                        }
                    }
                }

                // Missing patients are only looked for in a full multi-patient list. In
                // partial-profile mode qmPatients holds only the incoming codes, and a
                // single-patient message says nothing about the others.
                if (!UpdateOnly && patientList.Count > 1 && !isPartialProfileFile)
                {
                    FireStatusEvent(string.Format("Updating Missing Patients for facility {0}", facility.Name), indentLevel + 0, StatusType.Informational);
                    UpdateMissingPatients(patientList, qmPatients, pharmFacilId, facility, importSettings, allOrders, indentLevel);
                }

                PrintFacilitySummary(facility.Name, true);
            }
            catch (Exception ex)
            {
                // Records the exception as the command result and reports it, then rethrows it
                // wrapped so the caller can tell a facility failure from other errors.
                SetResultException(ex);
                FireStatusEvent(String.Format("Facility '{0}' Update Aborted with Error: {1}",
                                              facility.Name, GetExceptionDescription(ex)), indentLevel, StatusType.Critical);
                TraceMessage(0, indentLevel, "Exception Details:" + ex);
                throw new FacilityUploadException(ex.Message, ex);
            }
            finally
            {
                // Runs on every exit path: the lock is released even if SaveAll was off or the
                // lock was never requested, and the thread's server group and trace levels go back
                // to their earlier values.
                PharmacyUploadLockCommand.ReleaseLock(userId, facility.OrganizationGUID, false);
                AppConfig.CurrentThreadServerGroup = origServerGRoup;
                RestoreTraceLevels();
            }

        }

        /// <summary>
        /// Scans the database patients and handles each one that this facility's pharmacy code owns
        /// but that the incoming list no longer contains.
        /// </summary>
        private void UpdateMissingPatients(PatientDataList patientList, Patients qmPatients, string pharmFacilId, AssistedLivingCenter facility,
           ImportSettings importSettings, PatientOrdersCache allOrders, int indentLevel)
        {
            foreach (var patient in qmPatients)
            {
                Thread.Sleep(1);
                // A null from the list's indexer means the code is absent. The ALC code check
                // keeps patients that belong to another pharmacy facility from being touched.
                if (patientList[patient.PharmacyPatientCode] == null && patient.PharmacyALCCode == pharmFacilId)
                {
                    // A null pharmacy-active flag counts as active. The value is captured before
                    // the flag is cleared below, so the discontinue check still sees the earlier
                    // state.
                    bool isActiveAtPharmacy = patient.IsActiveAtPharmacy ?? true;
                    if (patient.IsActive && isActiveAtPharmacy)
                    {
                        FireStatusEvent(
                            $"Patient '{patient.FirstName + " " + patient.LastName}' is no longer in the Pharmacy Database! (Patient Code:{patient.PharmacyPatientCode}",
                            indentLevel, StatusType.Warning);

                        UpdatePatientImportNotes(patient, "Patient no longer active in Pharmacy Database.\r\n " +
                            " Future patient and order data will not be updated automatically.", indentLevel);

                        // A foreach iteration variable cannot be passed by ref, so it is copied
                        // into a local for SavePatient.
                        Patient patientToSave = patient;
                        patientToSave.IsActiveAtPharmacy = false;
                        SavePatient(ref patientToSave, ValidationIssueLevel.Warning, patient.FullName, facility.OrganizationId, indentLevel);
                    }
                    // Orders are discontinued even when the patient record itself is already
                    // inactive, as long as it was still active at the pharmacy.
                    if (importSettings.AutoDCOrders && isActiveAtPharmacy)
                    {
                        DiscontinueAllOrdersForInActivePatient(patient, allOrders, importSettings, facility, indentLevel);
                    }
                }
            }
        }

        /// <summary>
        /// Fuzzy first-name test used in patient matching. Nulls become empty, case is ignored and
        /// spaces are removed, and both names need at least 4 characters. "JOHNATHAN" vs "JOHN"
        /// matches by containment and "KATHERINE" vs "KATHRYN" by the shared "KATH"; "ANN" vs
        /// "ANNE" fails because "ANN" is too short.
        /// </summary>
        private bool IsNameCloseMatch(string name1, string name2)
        {
            name1 = (name1 ?? "").ToUpper().Replace(" ", "");
            name2 = (name2 ?? "").ToUpper().Replace(" ", "");

            if (name1.Length >= 4 && name2.Length >= 4)
            {
                if (name1.Contains(name2) || name2.Contains(name1))
                    return true;
                if (name1.Substring(0, 4) == name2.Substring(0, 4))
                    return true;
            }
            return false;
        }

        private void ProcessPatient(
            PatientData patient,
            Patients galsaNexPatientList,
            AssistedLivingCenter alc,
            string pharmFacilId,
            PatientOrdersCache allOrders,
            ImportSettings importSettings,
            int indentLevel)
        {
            ActivityLog.Trace(0, "Starting to process patient: " + patient.FirstName + " " + patient.LastName);

            // Each metrics.Add starts a named timing. The collected timings are written to the
            // trace only when the patient fails.
            MetricsCollection metrics = new MetricsCollection("ProcessPatient");
            string name = patient.LastName + ", " + patient.FirstName;
            try
            {
                metrics.Add("FindPatientByPharmacyId");
                // Primary match by pharmacy patient ID. The name, SSN and DOB search further down
                // runs only when this returns null.
                Patient qmPatient = FindPatientByPharmacyId(galsaNexPatientList, patient.PatientID, pharmFacilId, alc);
                metrics.Stop();
                // Fixed before the fallback match runs, so it stays true even if a name or SSN
                // match is adopted later. It still widens validation reporting for that patient.
                bool isNewPatient = qmPatient == null && !patient.IsPseudoPatient;

                if (qmPatient != null)
                {
                    MarkPatientProcessed(qmPatient.GUID);
                    // A pseudo patient that maps to an inactive database record is forced
                    // inactive, so the activity check below skips it unless uploads are enabled
                    // for the record.
                    if (patient.IsPseudoPatient && !qmPatient.IsActive)
                    {
                        patient.IsActive = false;
                        SetFlag(ProcessingFlags.PatientIsPseudo);
                    }
                    // name is "Last, First", so two empty names give ", ", which is empty once the
                    // comma is removed and it is trimmed. The names are then taken from the
                    // database record.
                    if (String.IsNullOrEmpty(name.Replace(",", "").Trim()))
                    {
                        patient.FirstName = qmPatient.FirstName;
                        patient.LastName = qmPatient.LastName;
                        name = patient.LastName + ", " + patient.FirstName;
                        ActivityLog.Trace(0, "Found Patient: " + name);
                    }
                }

                // Work only happens for active incoming patients or existing records with uploads
                // enabled. An inactive patient with no record, or whose record is upload-disabled,
                // just gets the completion trace.
                if (patient.IsActive || (qmPatient != null && qmPatient.UploadEnabled))
                {
                    // The record's pharmacy-active state before this message is applied, with null
                    // read as false. It decides whether orders are auto-discontinued and is passed
                    // to ProcessTreatments.
                    bool isActiveToDB = qmPatient != null && (qmPatient.IsActiveAtPharmacy ?? false);

                    // Here the record exists with uploads disabled, so the incoming patient must
                    // be active. Event-monitor providers continue after making sure the orders are
                    // loaded; every other provider skips the patient.
                    if (qmPatient != null && !qmPatient.UploadEnabled)
                    {
                        if (_provider is IEventMonitorDataProvider)
                        {
                            //Must load orders here. (For event monitor, orders are loaded during patient loop by default
                            if (allOrders != null)
                            {
                                // Checked so that the shared facility cache does not receive this
                                // patient's orders twice.
                                if (!allOrders.IsPatientLoaded(qmPatient.GUID))
                                {
                                    metrics.Add("allOrders.AppendPatientOrders");
                                    allOrders.AppendPatientOrders(qmPatient, alc.OrganizationGUID);
                                    metrics.Stop();
                                }
                            }
                            else
                            {
                                metrics.Add("UploadSupportDataCache.GetPatientOrders");
                                // With no facility cache, a cache of this patient's orders alone
                                // is built. Only the local variable changes, not the caller's.
                                allOrders = UploadSupportDataCache.GetPatientOrders(qmPatient, alc.OrganizationGUID);
                                metrics.Stop();
                            }
                        }
                        else
                        {
                            SetFlag(ProcessingFlags.PatientIgnoreInActive);
                            FireStatusEvent("Skipping InActive Patient '" + name + "'", indentLevel, StatusType.Important);
                            return;
                        }
                    }

                    FireStatusEvent("Checking Patient: '" + name + "'", indentLevel);

                    // Fallback matching for patients the ID lookup did not find. Only records with
                    // the same trimmed, case-insensitive last name are considered, and a null
                    // incoming first or last name throws and ends up in the catch below.
                    if (isNewPatient && !_useUniquePatientLookup)
                    {
                        Patient matchingPatient = null;
                        Patient matchingPatientByNameOrSsn = null;

                        foreach (Patient p in galsaNexPatientList)
                        {
                            // Adds 1 ms per database patient scanned, so a 500-patient facility
                            // adds about half a second for each new patient.
                            Thread.Sleep(1);
                            if ((p.LastName ?? "").ToUpper().Trim() == patient.LastName.ToUpper().Trim())
                            {
                                // store entered data as new variables for transparency, assumignment, and clarity
                                string courseLastName = (p.LastName ?? "").ToUpper().Trim();
                                string orderLastName = patient.LastName.ToUpper().Trim();

                                string courseFirstName = (p.FirstName ?? "").ToUpper().Trim();
                                string orderFirstName = patient.FirstName.ToUpper().Trim();
                                // Cache the first initial of the patient names to allow us to check for early warning signs of possible differences
                                string patientInitials = (courseFirstName.Length > 0 ? courseFirstName[0].ToString() : " ") + (courseLastName?.Length > 0 ? courseLastName[0].ToString() : " ");
                                string orderInitials = (orderFirstName.Length > 0 ? orderFirstName[0].ToString() : " ") + (orderLastName.Length > 0 ? orderLastName[0].ToString() : " ");

                                // Rule 1 is same last name and same birth date with the time
                                // ignored. It always sets the weak match. It becomes a strong
                                // match only when the first names are equal or close, and this
                                // assignment can replace an earlier SSN or ID match found on a
                                // previous record.
                                if ((orderLastName == courseLastName) && ((patient.DOB != null) && p.DateOfBirth != null) &&
                                    (patient.DOB.Value.Date == p.DateOfBirth.Value.Date))
                                {
                                    matchingPatient = p;

                                    if (orderFirstName == courseFirstName || IsNameCloseMatch(orderFirstName, courseFirstName))
                                    {
                                        SetFlag(ProcessingFlags.PatientMatchByFullNameDOB);
                                        matchingPatientByNameOrSsn = p;
                                    }
                                    else
                                    {
                                        SetFlag(ProcessingFlags.PatientMatchByLastNameDOB);
                                    }
                                }

                                // Rule 2 needs no strong match so far, an SSN on the record, the
                                // last four digits on the message and ProviderUtils.IsSSNMatch. It
                                // also needs either equal birth dates or identical initials.
                                if (matchingPatientByNameOrSsn == null && !string.IsNullOrEmpty(p.SSN) && !string.IsNullOrEmpty(patient.SSNLast4) &&
                                    ProviderUtils.IsSSNMatch(p.SSN, patient.SSNLast4) && ((p.DateOfBirth != null && patient.DOB != null && p.DateOfBirth.Value.Date == patient.DOB.Value.Date) || (patientInitials == orderInitials)))
                                {
                                    SetFlag(ProcessingFlags.PatientMatchBySSNDOB);
                                    matchingPatientByNameOrSsn = p;
                                }

                                // Rule 3 is exact first and last names plus the same non-empty
                                // pharmacy patient code, for a record the ID lookup did not
                                // return.
                                if ((matchingPatientByNameOrSsn == null) && (orderLastName == courseLastName) && (orderFirstName == courseFirstName) &&
                                    (p.PharmacyPatientCode == patient.PatientID) && !String.IsNullOrEmpty(patient.PatientID))
                                {
                                    SetFlag(ProcessingFlags.PatientMatchByIdButNotALCId);
                                    matchingPatientByNameOrSsn = p;
                                }
                            }
                        }

                        // A strong match is adopted and its pharmacy codes are rewritten to this
                        // message's values. With an empty incoming ID only an error is reported,
                        // but the record is still used for the update.
                        if (matchingPatientByNameOrSsn != null)
                        {
                            FireStatusEvent(String.Format("Patient '{0}' already found at the Facility.  Patient's Pharmacy ID will be Updated.", name),
                                    indentLevel, StatusType.Warning);
                            if (String.IsNullOrEmpty(patient.PatientID))
                            {
                                FireStatusEvent(
                                    String.Format("Pharmacy Patient ID for '{0}' is empty.  Cannot update patient in GalsaNex", name),
                                       indentLevel, StatusType.Error);
                            }
                            else
                            {
                                matchingPatientByNameOrSsn.PharmacyPatientCode = patient.PatientID;
                                matchingPatientByNameOrSsn.PharmacyALCCode = pharmFacilId;
                                SetFlag(ProcessingFlags.PatientIdChanged);
                            }
                            qmPatient = matchingPatientByNameOrSsn;
                        }
                        else if (matchingPatient != null)
                        {
                            // A weak match is reported as a possible duplicate. Without SaveAll
                            // the patient stops here; with SaveAll, qmPatient stays null and a new
                            // patient is created next to the similar one.
                            FireStatusEvent(String.Format("A patient similar to '{0}' already exists at the Facility.  Please verify that this is not a duplicate patient.", name),
                            indentLevel, StatusType.Error);
                            if (!SaveAll)
                                return;
                        }
                    }

                    // Prevent new patient record from getting created if there are no active orders for this patient. Any patients already in the database (i.e. updates) will still be processed
                    if (qmPatient == null && !patient.IsActiveIsAuthoritative && !patient.HasActiveOrders)
                    {
                        // Only new records are held back here. An existing patient still goes
                        // through, even with no active orders.
                        SetFlag(ProcessingFlags.PatientIgnoreNoActiveOrders);
                        FireStatusEvent($"Skipping New patient '{name}' with no active orders.", indentLevel, StatusType.Important);
                        return;
                    }

                    if (!patient.IsValid)
                    {
                        // Validation problems are reported only for new patients or when
                        // ValidateAll is set, and they never stop processing. The result entry is
                        // added only when a CommandResult exists.
                        if (isNewPatient || ValidateAll)
                        {
                            FireStatusEvent(String.Format("Patient '{0}' Invalid:{1}",
                                                      name, patient.ValidationIssues.ToString()), indentLevel, StatusType.Error);
                            if (CommandResult != null)
                                CommandResult.AddValidationError(patient.ValidationIssues.Level, patient.PatientID, "",
                                    patient.ValidationIssues.ToString(patient.ValidationIssues.Level));
                        }
                    }

                    if (patient.ValidationIssues.Level >= ValidationIssueLevel.Warning)
                    {
                        if (isNewPatient || ValidateAll)
                        {
                            FireStatusEvent(String.Format("Patient '{0}' Warning:{1}",
                                                      name, patient.ValidationIssues.ToString()), indentLevel, StatusType.Warning);
                        }
                    }

                    if (qmPatient == null)
                    {
                        // Pseudo patients never create records; isNewPatient is false for them, so
                        // this path ends with a warning.
                        if (!patient.IsPseudoPatient)
                        {
                            metrics.Add("CreatePatient");
                            qmPatient = CreatePatient(patient, alc, pharmFacilId, name, importSettings, indentLevel);
                            metrics.Stop();
                            SetFlag(ProcessingFlags.PatientCreated);
                            if (patient.FlagIfNoMatch)
                            {
                                // FlagIfNoMatch marks the new record for review and replaces its
                                // import notes.
                                qmPatient.NeedsReview = true;
                                qmPatient.ImportNotes = "Resident from pharmacy did not match any existing Residents";
                            }
                        }
                        else
                        {
                            SetFlag(ProcessingFlags.PatientIsPseudo);
                            FireStatusEvent(String.Format("Patient '{0}' Warning:{1}",
                                name, "Patient is a Pseudo Patient, ignoring message"), indentLevel, StatusType.Warning);
                            return;
                        }
                    }
                    else
                    {
                        metrics.Add("Update Patient");

                        var onlyUpdatePatientFromAdt = GetProviderSetting("OnlyUpdatePatientFromAdt", "N") == "Y";
                        // With OnlyUpdatePatientFromAdt set to "Y", an existing patient's
                        // demographics are updated only when the message type starts with "ADT";
                        // an ADT^A08 message updates and any other type does not. Allergies,
                        // diagnoses and the save below still run.
                        if ((patient.MessageType != null && patient.MessageType.StartsWith("ADT")) || !onlyUpdatePatientFromAdt)
                        {
                            UpdatePatient(patient, qmPatient, alc, importSettings, pharmFacilId, indentLevel);
                        }
                        else
                        {
                            ActivityLog.Trace(0, "SavePatient: No update when OnlyUpdatePatientFromAdt is set, " +
                                patient.FirstName + " " + patient.LastName);
                        }
                    }
                    metrics.Add("Update Allergies");
                    UpdatePatientAllergiesDiagnoses(patient, qmPatient, importSettings);

                    metrics.Add("Save Patient");
                    // Passed by ref, so the instance SavePatient leaves in qmPatient is the one
                    // whose GUID and orders are used from here on.
                    SavePatient(ref qmPatient, patient.ValidationIssues.Level, name, alc.OrganizationId, indentLevel);

                    metrics.Add("MarkPatientProcessed");
                    MarkPatientProcessed(qmPatient.GUID);

                    if (IsMultiImportLogMode)
                    {
                        metrics.Add("SaveAndStartNewImportLog");
                        // Runs after the save so that the new import log can carry the patient's
                        // GUID.
                        SaveAndStartNewImportLog(patient, alc, qmPatient.GUID, null);
                        metrics.Stop();
                    }

                    // Orders are loaded only when no cache exists or it is empty, and only for a
                    // saved record. Inside this branch IsNew is false, so the constructor that
                    // loads the patient's orders is used.
                    if (allOrders == null || allOrders.Count == 0)
                    {
                        if (!qmPatient.IsNew)
                        {
                            FireStatusEvent("Loading Patient Orders...", indentLevel);
                            metrics.Add("allOrders = new PatientOrdersCache...");
                            allOrders = qmPatient.IsNew ? new PatientOrdersCache() : new PatientOrdersCache(qmPatient, alc.OrganizationGUID);
                            metrics.Stop();
                        }
                    }

                    if ((patient.IsActive || qmPatient.UploadEnabled))
                    {

                        // Treatments carried in the message take precedence. Otherwise an
                        // interactive provider fetches them by facility code, and with neither
                        // source no treatments are processed.
                        if (patient.Treatments != null && patient.Treatments.Count > 0)
                        {
                            metrics.Add("ProcessTreatments #1");
                            ProcessTreatments(patient, patient.Treatments, qmPatient, alc, allOrders, importSettings, isActiveToDB, indentLevel + 1);
                            metrics.Stop();
                        }
                        else if (_provider is IInteractiveDataProvider)
                        {
                            metrics.Add("ProcessTreatments #2");
                            ProcessTreatments(patient, pharmFacilId, qmPatient, alc, allOrders, importSettings, isActiveToDB, indentLevel + 1);
                            metrics.Stop();
                        }
                    }

                    // Orders are auto-discontinued when the message marks the patient inactive,
                    // AutoDCOrders is on and the record was active at the pharmacy before this
                    // message.
                    if ((!patient.IsActive && importSettings.AutoDCOrders) && isActiveToDB)
                    {
                        metrics.Add("DiscontinueAllOrdersForInActivePatient");
                        DiscontinueAllOrdersForInActivePatient(qmPatient, allOrders, importSettings, alc, indentLevel + 1);
                        metrics.Stop();
                    }
                }
                ActivityLog.Trace(0, "Completed processing patient: " + patient.FirstName + " " + patient.LastName);
            }
            catch (Exception ex)
            {
                // The exception is reported, traced with its metrics and recorded, but not
                // rethrown, so the facility loop continues with the next patient.
                FireStatusEvent(
                    "Patient '" + name + "' Update Aborted with Error: " + GetExceptionDescription(ex),
                    indentLevel, StatusType.Critical);
                TraceMessage(1, indentLevel, "Exception Details:" + ex);
                TraceMessage(0, indentLevel, $"METRICS:\r\n{metrics}");
                SetResultException(ex);
            }
        }
    }
}
