/*
 * Caches a patient's treatment orders and standing orders so that pharmacy records can be matched
 * against them without fetching again for each lookup. One of three constructors fills the cache:
 * it loads several patients through per-patient treatment fetches, loads one patient through a
 * single orders command, or loads a command keyed by a fresh random GUID. Orders are held either
 * in one combined treatment list or in separate medication, physical and vital-sign lists, and
 * AddOrder, RemoveOrder and the listing methods follow whichever form is filled. Orders saved
 * during the run go through AddSaved into separate lists that are searched first. Request lookups
 * fill a per-patient request list the first time each patient is asked for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace GalsaNex.Pharmacy.DataInterface
{
    class PatientOrdersCache
    {
        /// <summary>
        /// The three typed lists below are filled only by the command-based constructors; AddOrder
        /// and RemoveOrder use them only while _allOrders is null.
        /// </summary>
        private MedicationTreatments _meds;
        private PhysicalTreatments _treats;
        private StandingOrders _standingOrders;
        private VitalSignTreatments _vitals;
        /// <summary>
        /// Combined list of treatments; when it is non-null, it takes priority over the typed lists
        /// for listing, adding and removing.
        /// </summary>
        private Treatments _allOrders;
        internal int Count
        {
            get
            {
                // Counts only the combined list, so this is 0 when only the typed lists hold
                // orders, and the first constructor relies on that to start the list.
                return _allOrders?.Count ?? 0;
            }
        }
        /// <summary>
        /// Both lists get each new order inserted at index 0, so the newest saved order comes
        /// first.
        /// </summary>
        private List<Treatment> _newTreatments = new List<Treatment>();
        private List<StandingOrder> _newStandingOrders = new List<StandingOrder>();
        /// <summary>
        /// Patients whose orders were loaded; Contains-only checks, so a repeated GUID does no
        /// harm.
        /// </summary>
        private List<Guid> _loadedPatGuids = new List<Guid>();
        /// <summary>
        /// Patients whose treatment requests have already been put into _orderRequests, so each
        /// patient's requests are fetched at most once.
        /// </summary>
        private List<Guid> _loadedRequestPatGuids = new List<Guid>();

        List<TreatmentRequestItem> _orderRequests = new List<TreatmentRequestItem>(); 

        internal PatientOrdersCache(Patients patientList)
        {
            // With a null or empty list, nothing is loaded and all order fields stay null.
            if (patientList != null && patientList.Count > 0)
            {
                foreach (Patient patient in patientList.Where(p => p.GUID != Guid.Empty))
                {
                    // tryCnt advances only in the catch, so a patient gets up to 20 attempts, one
                    // second apart, and the 20th failure rethrows out of the constructor.
                    for (int tryCnt = 0; tryCnt < 20; )
                    {
                        try
                        {
                            // The first successful fetch becomes the combined list; later
                            // patients' orders are appended to it. If that first fetch is empty,
                            // Count is still 0 and the next patient's fetch replaces it.
                            if (Count == 0)
                            {
                                _allOrders = Treatments.Get(patient.GUID);
                            }
                            else
                            {
                                foreach (var treatItem in Treatments.Get(patient.GUID))
                                    _allOrders.Add(treatItem);
                            }
                            break;
                        }
                        catch (Exception ex)
                        {
                            if (++tryCnt >= 20)
                                throw;
                            Thread.Sleep(1000);
                            ActivityLog.Trace(0, $"Error in PatientOrdersCache: {ex.Message}, PatientGuid={patient.GUID}");
                        }
                    }
                }

                _standingOrders = StandingOrders.Get(patientList);
                // The GUIDs marked as loaded come from GetPatientGuidListForUpload(false), not
                // from the patients fetched in the loop above.
                List<Guid> loadedPatients = patientList.GetPatientGuidListForUpload(false).ToList();
                _loadedPatGuids.AddRange(loadedPatients);
            }
        }

        internal PatientOrdersCache(Patient patient, Guid alcGuid)
        {
            Exception lastError = null;
            // Retries run until 15 seconds have passed, 500 ms apart, instead of for a fixed
            // count.
            DateTime cutoff = DateTime.UtcNow.AddSeconds(15);
            GetAllPatientOrdersCommand cmd = null;
            if (patient.GUID != Guid.Empty)
            {
                while (cmd == null && DateTime.UtcNow < cutoff)
                {
                    try
                    {
                        cmd = GetAllPatientOrdersCommand.GetData(alcGuid, patient.GUID, true);
                    }
                    catch (Exception ex)
                    {
                        ActivityLog.Trace(0, $"Error Get Patient Order Cache for ID={patient.GUID}, Name = {patient.LastName}, {patient.FirstName} :{ex}");
                        lastError = ex;
                        Thread.Sleep(500);
                    }
                }
                // The last caught exception is rethrown so the caller sees the real cause; the
                // generic exception covers a loop that ended without any attempt.
                if (cmd == null && lastError != null)
                    throw lastError;
                if (cmd == null)
                    throw new Exception($"Could not load Patient Order cache for ID={patient.GUID}, Name = {patient.LastName}, {patient.FirstName}");
                // This constructor fills the combined list and the typed lists, so FindTreatment
                // may search both.
                _allOrders = cmd.AllTreatments;
                _meds = cmd.Meds;
                _treats = cmd.Treatments;
                _standingOrders = cmd.InfoOrders;
                _vitals = cmd.Vitals;
                _loadedPatGuids.Add(patient.GUID);
            }
        }

        /// <summary>
        /// Uses one new random GUID for both command arguments and marks no patient as loaded, so
        /// IsPatientLoaded returns false for every patient.
        /// </summary>
        internal PatientOrdersCache()
        {
            var id = Guid.NewGuid();
            var cmd = GetAllPatientOrdersCommand.GetData(id, id, true);
            _allOrders = cmd.AllTreatments;
            _meds = cmd.Meds;
            _treats = cmd.Treatments;
            _standingOrders = cmd.InfoOrders;
            _vitals = cmd.Vitals;
        }

        public bool IsPatientLoaded(Guid patientGuid)
        {
            return _loadedPatGuids.Contains(patientGuid);
        }

        public void AppendPatientOrders(Patient patient, Guid alcGuid)
        {
            // The command is always fetched, but its orders are used only when the cache has no
            // combined list yet. Otherwise the patient's orders come from Treatments.Get and are
            // appended, and the typed lists are never updated.
            var cmd = GetAllPatientOrdersCommand.GetData(alcGuid, patient.GUID, true);
            if (_allOrders == null)
                _allOrders = cmd.AllTreatments;
            else
            {
                if (patient.GUID != Guid.Empty)
                {
                    foreach (var treatItem in Treatments.Get(patient.GUID))
                        _allOrders.Add(treatItem);
                }
            }

            if (patient.GUID != Guid.Empty)
            {
                _loadedPatGuids.Add(patient.GUID);
            }
        }

        public Treatment FindTreatmentByRequestId(Guid patientGuid, string requestId, out TreatmentRequestItem request)
        {
            // Requests are read once per patient, covering the last 7 days by local time; later
            // calls reuse that list even when the requestId is not in it.
            if (!_loadedRequestPatGuids.Contains(patientGuid))
            {
                var origRequests = TreatmentRequestList.GetForPatient(patientGuid, (DateTime.Now.AddDays(-7)));
                _orderRequests.AddRange(origRequests);
                _loadedRequestPatGuids.Add(patientGuid);
            }

            // Matches on the exact, case-sensitive reference number; the first match wins.
            request = _orderRequests.FirstOrDefault(x => x.PatientGuid == patientGuid && x.ReferenceNo == requestId);
            
            if (request != null)
            {
                // A request without a linked treatment yields no order.
                if (request.TreatmentGuid == null)
                    return null;
                var treatGuid = request.TreatmentGuid.Value;
                // An order saved during this run takes precedence over the loaded copy with the
                // same GUID.
                return _newTreatments.FirstOrDefault(x => x.GUID == treatGuid) ?? _allOrders?.FirstOrDefault(x => x.GUID == treatGuid);
            }

            return null;
        }

        public Treatment FindTreatmentByUniqueId(Guid patientGUID, string uniqueId)
        {
            return FindTreatment(patientGUID, null, uniqueId, false, null);
        }

        public Treatment FindTreatmentByRXId(Guid patientGUID, string pharmRXCode, bool checkAltRx = false)
        {
            return FindTreatmentByRXId(patientGUID, pharmRXCode, checkAltRx, null);
        }

        /// <summary>
        /// Tries the primary RX code first; only if that finds nothing, and checkAltRx is set, does
        /// it compare against each order's alternate RX code.
        /// </summary>
        public Treatment FindTreatmentByRXId(Guid patientGUID, string pharmRXCode, bool checkAltRx, string rxRegEx)
        {
            var treat = FindTreatment(patientGUID, pharmRXCode, null, false, rxRegEx);
            if (treat == null && checkAltRx) treat = FindTreatment(patientGUID, pharmRXCode, null, true, rxRegEx);
            return treat;
        }

        public Treatment FindTreatment(Guid patientGUID, string pharmRXCode, string uniqueId, bool checkAltRx, string rxRegEx)
        {
            // With neither an RX code nor a unique id, nothing is searched and the result is null.
            if (uniqueId != null || pharmRXCode != null)
            {
                // Search order: saved orders, then the combined list, then medications, vitals and
                // physical treatments. The first source with a match decides.
                var result = _newTreatments.FirstOrDefault(
                    treat => treatmentsMatch(treat, checkAltRx ? treat.AltPharmacyRXCode : treat.PharmacyRXCode, patientGUID, pharmRXCode, uniqueId, rxRegEx));
                if (result != null)
                        return result;
                if (_allOrders != null)
                {
                    var treatList = _allOrders.Where(treat => treatmentsMatch(treat, checkAltRx ? treat.AltPharmacyRXCode :
                      treat.PharmacyRXCode, patientGUID, pharmRXCode, uniqueId, rxRegEx)).ToList();
                    // When the combined list has several matches, the one with the latest
                    // CreatedDateTime is returned; the other sources return their first match.
                    if (treatList.Count > 1)
                        return treatList.OrderByDescending(o => o.CreatedDateTime).ToList()[0];
                    if (treatList.Count == 1)
                        return treatList[0];
                }
                if (_meds != null && _meds.Count > 0)
                {
                    result = _meds.ConvertAll(m => (Treatment)m).FirstOrDefault(
                        treat => treatmentsMatch(treat, checkAltRx ? treat.AltPharmacyRXCode : treat.PharmacyRXCode, patientGUID, pharmRXCode, uniqueId, rxRegEx));
                    if (result != null)
                        return result;
                }
                if (_vitals != null && _vitals.Count > 0)
                {
                    result = _vitals.ConvertAll(m => (Treatment)m).FirstOrDefault(
                        treat => treatmentsMatch(treat, checkAltRx ? treat.AltPharmacyRXCode : treat.PharmacyRXCode, patientGUID, pharmRXCode, uniqueId, rxRegEx));
                    if (result != null)
                        return result;
                }
                if (_treats != null && _treats.Count > 0)
                {
                    return _treats.ConvertAll(m => (Treatment)m).FirstOrDefault(
                        treat => treatmentsMatch(treat, checkAltRx ? treat.AltPharmacyRXCode :treat.PharmacyRXCode, patientGUID, pharmRXCode, uniqueId, rxRegEx));
                }
            }
            return null;
        }

        public List<Treatment> GetAllExistingOrders(Guid patientGUID)
        {
            List<Treatment> allOrders = new List<Treatment>();
            // An empty patient GUID yields an empty list. Locked orders are always left out.
            if (patientGUID != Guid.Empty)
            {
                // The typed lists are read only when there is no combined list, so orders are not
                // listed twice when both are filled.
                if (_allOrders != null)
                {
                    foreach (Treatment treat in _allOrders.Where(o => !IsTreatmentLocked(o) && o.PatientGuid.Equals(patientGUID)))
                    {
                        allOrders.Add(treat);
                    }
                }
                else
                {
                    if (_meds != null)
                    {
                        foreach (Treatment treat in _meds.Where(o => !IsTreatmentLocked(o) && o.PatientGuid.Equals(patientGUID)))
                            allOrders.Add(treat);
                    }
                    if (_treats != null)
                    {
                        foreach (Treatment treat in _treats.Where(o => !IsTreatmentLocked(o) && o.PatientGuid.Equals(patientGUID)))
                            allOrders.Add(treat);
                    }
                    if (_vitals != null)
                    {
                        foreach (Treatment treat in _vitals.Where(o => !IsTreatmentLocked(o) && o.PatientGuid.Equals(patientGUID)))
                            allOrders.Add(treat);
                    }
                }
            }
            return allOrders;
        }

        internal List<Treatment> GetAllOrders(Guid patientGUID)
        {
            List<Treatment> allOrders = new List<Treatment>();
            // Starts from the loaded, unlocked orders and lays orders saved in this run over them,
            // replacing any loaded order with the same non-empty GUID.
            if (patientGUID != Guid.Empty)
            {
                allOrders = GetAllExistingOrders(patientGUID);
                // Walking from the end visits saved orders oldest first, since AddSaved inserts at
                // 0. If A and then B were saved with the same GUID, A is added first and B then
                // removes it, so only the newest copy remains. Orders with an empty GUID are never
                // de-duplicated.
                for (int i = _newTreatments.Count - 1; i >= 0; i--)
                {
                    Treatment treat = _newTreatments[i];
                    if (treat.PatientGuid == patientGUID)
                    {
                        // After RemoveAt j steps back, so the entry that moves into the removed
                        // slot is checked too.
                        for (int j = 0; j < allOrders.Count; j++)
                        {
                            if (allOrders[j].GUID != Guid.Empty && allOrders[j].GUID == treat.GUID)
                            {
                                allOrders.RemoveAt(j--);
                            }
                        }
                        allOrders.Add(treat);
                    }
                } 
            }
            return allOrders;
        }

        internal List<StandingOrder> GetExistingStandingOrders(Guid patientGUID)
        {
            List<StandingOrder> list = new List<StandingOrder>();
            if (_standingOrders == null)
                return list;
            // Only the loaded standing orders are listed; those passed to AddSaved are not
            // included here.
            foreach (StandingOrder order in _standingOrders)
            {
                if (order.PatientGuid == patientGUID)
                    list.Add(order);
            }
            return list;
        }

        private static bool IsTreatmentLocked(Treatment treat)
        {
            // A locked order has an RX code that starts with "_" or "*" or ends with "_old". Such
            // orders are hidden from every match and listing in this class.
            if (!string.IsNullOrEmpty(treat.PharmacyRXCode))
            {
                if (treat.PharmacyRXCode.StartsWith("_") || treat.PharmacyRXCode.StartsWith("*") || treat.PharmacyRXCode.EndsWith("_old"))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool treatmentsMatch(Treatment treat, string treatPharmacyRXCode, Guid patientGUID, string pharmRXCode, string uniqueId, string rxRegEx)
        {
            // The codes are normalized only when both are non-empty and the order is unlocked;
            // otherwise they are compared as given.
            if (!IsTreatmentLocked(treat) && !string.IsNullOrEmpty(treatPharmacyRXCode) && !string.IsNullOrEmpty(pharmRXCode))
            {
                // A pattern is used only for orders whose actual end date is after today. Both
                // codes are then cut down to the first regex match, and a code the pattern does
                // not match becomes an empty string.
                if (!string.IsNullOrEmpty(rxRegEx) && treat.EndDateActual > DateTime.Today)
                {
                    treatPharmacyRXCode = Regex.Match(treatPharmacyRXCode, rxRegEx).Value;
                    pharmRXCode = Regex.Match(pharmRXCode, rxRegEx).Value;
                }
                else
                {
                    // For '0', 'R' and 'S' in that order, when exactly one code starts with the
                    // character, all leading copies of it are stripped from both. Example: stored
                    // "0456" and incoming "456" differ on '0', both become "456", and they match.
                    foreach (char ch in new[] { '0', 'R', 'S' })
                    {
                        var test = ch.ToString();
                        if (treatPharmacyRXCode.StartsWith(test) != pharmRXCode.StartsWith(test))
                        {
                            treatPharmacyRXCode = treatPharmacyRXCode.TrimStart(ch);
                            pharmRXCode = pharmRXCode.TrimStart(ch);
                        }
                    }
                }
            }
            if (patientGUID == treat.PatientGuid && !IsTreatmentLocked(treat))
            {
                // A null RX code or a null unique id skips that test. When both are given, both
                // must match, ignoring case.
                if (pharmRXCode == null || (treatPharmacyRXCode != null && treatPharmacyRXCode.Equals(pharmRXCode, StringComparison.OrdinalIgnoreCase)))
                {
                    if (uniqueId == null || (treat.PharmacyUniqueId != null && treat.PharmacyUniqueId.Equals(uniqueId, StringComparison.OrdinalIgnoreCase)))
                        return true;
                }
            }
            return false;
        }

        private static bool standingOrdersMatch(StandingOrder order, Guid patientGUID, string pharmRXCode, string uniqueId)
        {
            if (patientGUID == order.PatientGuid)
            {
                // Unlike treatments, one match is enough here, on either the RX code or the unique
                // id, and the comparison is case-sensitive.
                if (!String.IsNullOrEmpty(pharmRXCode) && order.PharmacyRXCode == pharmRXCode)
                    return true;
                if (!String.IsNullOrEmpty(uniqueId) && order.PharmacyUniqueId == uniqueId)
                    return true;
            }
            return false;
        }

        internal void AddSaved(object savedOrder)
        {
            // Objects of any other type are ignored.
            if (savedOrder is Treatment) _newTreatments.Insert(0, (Treatment)savedOrder);
            if (savedOrder is StandingOrder) _newStandingOrders.Insert(0, (StandingOrder)savedOrder);
        }

        internal StandingOrder FindStandingOrder(Guid patientGUID, string pharmRXCode, string uniqueId)
        {
            // An empty patient GUID never matches. Standing orders saved in this run are checked
            // before the loaded ones.
            if (patientGUID != Guid.Empty)
            {
                foreach (StandingOrder order in _newStandingOrders)
                {
                    if (standingOrdersMatch(order, patientGUID, pharmRXCode, uniqueId))
                        return order;
                }
                if (_standingOrders != null)
                {
                    foreach (StandingOrder order in _standingOrders)
                    {
                        if (standingOrdersMatch(order, patientGUID, pharmRXCode, uniqueId))
                            return order;
                    }
                }
            }
            return null;
        }

        internal Treatment FindPossibleDuplicate(Treatment qmTreatment)
        {
            // Loaded orders are compared first, then saved ones. Saved orders are not filtered for
            // locked RX codes, unlike the loaded list.
            var allOrders = GetAllExistingOrders(qmTreatment.PatientGuid);
            foreach (var order in allOrders)
            {
                if (TreatmentsSimilar(qmTreatment, order))
                    return order;
            }
            foreach (var treat in _newTreatments)
            {
                if (TreatmentsSimilar(qmTreatment, treat))
                    return treat;
            }
            return null;
        }

        /// <summary>
        /// Similar means same concrete type, same description ignoring case, same end date (time
        /// ignored) and same non-empty patient. Two missing end dates count as the same.
        /// </summary>
        internal bool TreatmentsSimilar(Treatment treatment1, Treatment treatment2)
        {
            return treatment1.GetType() == treatment2.GetType() &&
                   treatment1.Description.Equals(treatment2.Description, StringComparison.InvariantCultureIgnoreCase) &&
                   treatment1.EndDateTime?.Date == treatment2.EndDateTime?.Date &&
                   treatment1.PatientGuid == treatment2.PatientGuid &&
                   treatment1.PatientGuid != Guid.Empty;
                 
        }

        /// <summary>
        /// Works on the loaded orders only; the saved-order lists are left as they are.
        /// </summary>
        internal void ReplaceOrder(Treatment treatment, Treatment newTreat)
        {
            RemoveOrder(treatment);
            AddOrder(newTreat);
        }

        private void AddOrder(Treatment treat)
        {
            // Adds to the combined list when one exists. Otherwise the order goes into the typed
            // list for its runtime type, and those lists must be non-null in that case.
            if (_allOrders != null)
            {
                _allOrders.Add(treat);
                return;
            }
            if (treat is VitalSignTreatment)
                _vitals.Add((VitalSignTreatment)treat);
            if (treat is PhysicalTreatment)
                _treats.Add((PhysicalTreatment)treat);
            if (treat is MedicationTreatment)
                _meds.Add((MedicationTreatment)treat);
        }

        private void RemoveOrder(Treatment treat)
        {
            if (_allOrders != null)
            {
                // Removal uses the list's Contains and Remove, from the combined list when
                // present, or otherwise from the typed list that matches the order's type.
                if (_allOrders.Contains(treat))
                    _allOrders.Remove(treat); 
            }
            else 
            {
                if (treat is VitalSignTreatment && _vitals.Contains((VitalSignTreatment)treat))
                    _vitals.Remove((VitalSignTreatment)treat);
                if (treat is PhysicalTreatment && _treats.Contains((PhysicalTreatment)treat))
                    _treats.Remove((PhysicalTreatment)treat);
                if (treat is MedicationTreatment && _meds.Contains((MedicationTreatment)treat))
                    _meds.Remove((MedicationTreatment)treat);
            }
        }
    }
}
