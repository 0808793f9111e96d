/*
 * Builds new Treatment business objects from pharmacy order data and moves the start and end dates
 * of existing treatments and standing orders when the pharmacy changes or discontinues an order.
 * CreateTreatment picks a Treatment subtype from the data's kind flags. The generic overload then
 * copies fields, mostly through an OrderFieldUpdater, applies the start-date back-dating rules,
 * and builds either splits or a single schedule list. End-date changes go through GetCorrectDCDate
 * and UpdateTreatmentEndDate, which may add warning text to the treatment's ImportNotes and set
 * NeedsReview. The import-note helpers all work on that one ImportNotes string per treatment,
 * skipping text it already contains, while RXNumbersMatch compares prescription numbers loosely by
 * stripping some leading characters.
 */
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core.CSLACore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.XPath;
using GalsaNex.Pharmacy.DataInterface.Util;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using GalsaNex.Pharmacy.DataInterface.Engines.Helper;

namespace GalsaNex.Pharmacy.DataInterface {
    public partial class DataConnection : BaseEngine {

        #region Private CreateObjectHelper Methods

        /// <summary>
        /// Ends a treatment, then adds the acknowledgement and review only if the treatment has
        /// pending changes afterwards. An end date before the start is clamped to the start, with
        /// back-dating prevention turned off for that call. Any other end date is passed through
        /// RoundDateTimeToHour with -1 before it is applied.
        /// </summary>
        private void DiscontinueTreatment(Treatment treat, DateTime newEndDate, bool checkAndCreateWarnings, bool markForReview, string ackMsg, bool? patientIsActive = null, bool forceTimeChange = false, bool preventBackdating = false) {
            // If StartDateTime is null, this lifted comparison is false, so the else branch runs
            // and the Value read on the next line only happens when a start exists.
            if (treat.StartDateTime > newEndDate) {
                UpdateTreatmentEndDate(treat, treat.StartDateTime.Value, checkAndCreateWarnings, forceTimeChange, false);
            }
            else {
                UpdateTreatmentEndDate(treat, RoundDateTimeToHour(newEndDate, -1), checkAndCreateWarnings, forceTimeChange, preventBackdating);
            }
            // If the end date was left as it was and nothing else changed, no discontinue
            // acknowledgement or review is added.
            if (treat.IsDirty) {
                if (!string.IsNullOrEmpty(ackMsg)) {
                    treat.MarkForAcknowledgement("DISCONTINUED", ackMsg);
                }
                // A null patientIsActive counts as active. A DC review is skipped only when an
                // end-date override exists whose date is today or earlier. For example, an
                // override dated tomorrow still gets the review, while one dated today does not.
                if (markForReview && (!patientIsActive.HasValue || patientIsActive.Value) && (!treat.IsEndDateOverridden || (treat.EndDateOverride.Value.Date > DateTime.Today))) {
                    treat.InitReviewStatus(TreatmentReview.ReviewType.DC, false);
                }
            }
        }

        /// <summary>
        /// A standing order that starts after today is ended on its own start date so it never
        /// runs. Otherwise newEndDate is used exactly as given, with no rounding or back-dating
        /// check.
        /// </summary>
        private void DiscontinueStandingOrder(StandingOrder order, DateTime newEndDate) {
            if (order.StartDate > DateTime.Today) {
                order.EndDate = order.StartDate;
            }
            else {
                order.EndDate = newEndDate;
            }
        }

        /// <summary>
        /// Changes the start only for treatments created less than 24 hours ago; a null
        /// CreatedDateTime counts as old. Warnings are appended only when the new date is actually
        /// written.
        /// </summary>
        private void UpdateTreatmentStartDate(Treatment treat, DateTime newStartDate, bool preventBackDating) {
            var importWarnings = new List<string>();
            if (treat.CreatedDateTime != null && treat.CreatedDateTime.Value > DateTime.Now.AddHours(-24)) {
                // Warns only when the start moves to a later calendar day that is also after
                // today.
                if (newStartDate.Date > treat.StartDateTime.Value.Date && newStartDate.Date > DateTime.Today) {
                    importWarnings.Add("Pharmacy has pushed out the start date into the future.");
                }
                // DateTime.Today is midnight, so any time today counts as not back-dated. For
                // example, a new start at 06:00 today is accepted even when preventBackDating is
                // true.
                if (newStartDate >= DateTime.Today || !preventBackDating) {
                    treat.StartDateTime = newStartDate;
                    AppendTreatmentImportNotes(treat, importWarnings, true);
                }
                else {
                    TraceMessage(2, null, "Start date cannot be back-dated, so it will be left alone");
                }
            }
            else {
                TraceMessage(2, null, "Order is more than 24 hours old, so Start Date will not be updated.");
            }
        }

        /// <summary>
        /// Changes newEndDate only when back-dating is prevented and the new date is before today's
        /// midnight. In that case it never returns newEndDate. It keeps an existing end that is
        /// already at or before the rounded current time; otherwise it returns that rounded time.
        /// An open-ended treatment arrives as DateTime.MaxValue, so it gets the current time.
        /// </summary>
        private DateTime GetCorrectDCDate(DateTime currentEndDate, DateTime newEndDate, bool preventBackDating) {
            if (preventBackDating && (newEndDate < DateTime.Today)) {
                DateTime now = RoundDateTimeToHour(DateTime.Now, -1);
                if (currentEndDate <= now) {
                    return currentEndDate;
                }
                else {
                    TraceMessage(2, null, "Setting EndDate to Now to prevent back-dating");
                    return now;
                }
            }
            else {
                return newEndDate;
            }
        }

        private void UpdateTreatmentEndDate(Treatment treat, DateTime newEndDate, bool checkAndCreateWarnings, bool forceTimeChange, bool preventBackDating) {
            // An open-ended treatment is treated as ending at DateTime.MaxValue, so every real
            // date compares as earlier and as a different date.
            var currentEndDate = treat.EndDateTime ?? DateTime.MaxValue;

            newEndDate = GetCorrectDCDate(currentEndDate, newEndDate, preventBackDating);

            //This check is causing any treatment from being DC'ed like a Med to a PRN to actually created the warning because the Scheds don't match
            //This is about the only place we can add this warning now.  Should be ok because all other ways to change end date already handled.
            if (checkAndCreateWarnings && (newEndDate.Date != currentEndDate.Date)) {
                // Warnings are built only when the caller asks for them and the calendar date of
                // the end actually changes.
                var importWarnings = new System.Collections.Generic.List<string>();
                // Today.AddHours(-1) is 23:00 yesterday, so an end any time today never counts as
                // back-dated. The back-dating warning also needs an override later than tomorrow's
                // midnight.
                if (newEndDate < DateTime.Today.AddHours(-1)) {
                    if ((treat.EndDateOverride != null) && (treat.EndDateOverride.Value > DateTime.Today.AddDays(1))) {
                        // Counted in whole calendar days, so an end at 18:00 three days ago gives
                        // "3 days ago."
                        var importDays = DateTime.Today.Subtract(newEndDate.Date).Days;
                        importWarnings.Add("Pharmacy Has back-dated the DC date to " + importDays + (importDays == 1 ? " day ago." : " days ago."));
                    }
                }

                if (treat.EndDateOverride != null) {
                    // Applies when the override date is more than one day after the new end date
                    // and also after today. If the new end is today and the override is in five
                    // days, the first message is used. If the new end is in three days and the
                    // override is in ten, the end is beyond tomorrow's midnight, so the second
                    // message is used.
                    if ((treat.EndDateOverride.Value.Date > newEndDate.Date.AddDays(1)) && (treat.EndDateOverride.Value.Date > DateTime.Today)) {
                        if (newEndDate <= DateTime.Today.AddDays(1)) {
                            importWarnings.Add("Pharmacy Has DC'd the order, but it is still active due to an End Date Override.");
                        }
                        else {
                            importWarnings.Add("Pharmacy Has changed the end date, but the End Date Override is beyond the new pharmacy end date.");
                        }
                    }
                }
                // Any of these texts already in ImportNotes are dropped, so repeated imports do
                // not stack the same warning.
                AppendTreatmentImportNotes(treat, importWarnings, true); //Create End Date Flag in Import notes
            }
            
            // The end date is left alone only when the new and current ends fall on the same day
            // and that day is today. This keeps the existing time of day; for example, a current
            // end today at 23:59:59 is not moved to 14:00 today unless forceTimeChange is set.
            if (forceTimeChange || (newEndDate.Date != DateTime.Today) || (newEndDate.Date != currentEndDate.Date)) {
                treat.EndDateTime = newEndDate;
            }
        }

        /// <summary>
        /// Returns on the first match. A match is an equal, non-empty UniqueId or, when the entry
        /// allows RX matching, a loose match against either the main or the alternate RX code. An
        /// empty list returns false.
        /// </summary>
        private bool TreatmentExistsInList(TreatmentDataList treatmentList, string uniqueId, string rxCode, string altRxCode) {
            foreach (TreatmentData td in treatmentList) {
                if ((!string.IsNullOrEmpty(td.UniqueId) && (td.UniqueId == uniqueId)) || (td.AllowRXMatch && (RXNumbersMatch(td.RXCode, rxCode, false) || RXNumbersMatch(td.RXCode, altRxCode, false)))) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Equal strings match. Strings that share a first character but differ never match. When
        /// the first characters differ, the first of '0', 'R', 'S' that begins either string is
        /// stripped (every leading copy) from both, and the results are compared case-sensitively.
        /// For example, "R123" against "123" strips 'R' and matches. "S12" against "R12" strips
        /// only 'R', giving "S12" against "12", which does not match, because 'S' is never tried.
        /// </summary>
        private bool RXNumbersMatch(string rx1, string rx2, bool allowNullMatch = false) {
            if (!string.IsNullOrEmpty(rx1) && !string.IsNullOrEmpty(rx2)) {
                Char char1 = rx1[0];
                Char char2 = rx2[0];

                if (rx1 == rx2) { //if the exact same return true
                    return true;
                }

                if (char1 != char2) { //if the firsts char are different
                    foreach (Char c in new Char[] { '0', 'R', 'S' }) {    //check for certain calenderous chars
                        if (char1 == c || char2 == c) {
                            rx1 = rx1.TrimStart(new Char[] { c });
                            rx2 = rx2.TrimStart(new Char[] { c });

                            return rx1 == rx2;
                        }
                    }
                }
            }
            else { // one of the strings is empty or null
                // Two null or empty values match only when allowNullMatch is set; one empty value
                // against a non-empty one never matches.
                if (string.IsNullOrEmpty(rx1) && string.IsNullOrEmpty(rx2)) {
                    return allowNullMatch;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Reports nothing unless the overall issue level is Warning or higher, the order is new or
        /// ValidateAll is set, and the order is not a supply.
        /// </summary>
        private void FireTreatmentStatusMessage(TreatmentData treatData, string patientName, bool isNew, string patientId, int indentLevel) {
            ValidationIssueList issues = treatData.ValidationIssues.AllIssues;            
            if (issues.Level >= ValidationIssueLevel.Warning) {
                if (isNew || ValidateAll) { //only report changes if this is a new Order
                    if (!treatData.IsSupply) { //don't fire anything for supplies
                        // Warning maps to Warning, Important to Important and Critical to Error;
                        // any other level at or above Warning maps to Informational.
                        StatusType type = (issues.Level == ValidationIssueLevel.Warning) ? StatusType.Warning : ((issues.Level == ValidationIssueLevel.Important) ? StatusType.Important : ((issues.Level == ValidationIssueLevel.Critical) ? StatusType.Error : StatusType.Informational));
                        // The label falls back from UniqueIdDescription to UniqueId to RXCode,
                        // using the first non-empty one.
                        var id = !string.IsNullOrEmpty(treatData.UniqueIdDescription) ? treatData.UniqueIdDescription : (!string.IsNullOrEmpty(treatData.UniqueId) ? treatData.UniqueId : treatData.RXCode);

                        // The bracketed tag is the label with the end date, formatted yyyy-MM-dd,
                        // appended with no separator.
                        FireStatusEvent(string.Format("[{4}] {2} '{0}' for '{1}':{3}", treatData.Title, patientName, treatData.DataTypeName, issues.ToString(ValidationIssueLevel.Warning), id + treatData.EndDate.ToString("yyyy-MM-dd")), indentLevel, type);
                        // CommandResult may be absent; when present it also receives the issue
                        // text, keyed by patient and order UniqueId.
                        if (CommandResult != null) {
                            CommandResult.AddValidationError(issues.Level, patientId, treatData.UniqueId, issues.ToString(ValidationIssueLevel.Warning));
                        }
                    }
                }
            }
        }
        

        /// <summary>
        /// Checks the vital-sign flag first, then the treatment flag, so data with both flags
        /// becomes a VitalSignTreatment, and anything else becomes a medication. A null result
        /// means the generic creation already reported an exception, so none of the center-level
        /// steps run.
        /// </summary>
        private Treatment CreateTreatment(Patient patient, TreatmentData treatData, PatientOrdersCache allOrders, AssistedLivingCenter alc, bool preventBackDating, ImportSettings importSettings, int indentLevel) {
            Treatment treat = null;
            if (treatData.IsVitalSign) {
                treat = CreateTreatment<VitalSignTreatment>(patient, treatData, preventBackDating, importSettings, indentLevel);
            }
            else if (treatData.IsTreatment) {
                treat = CreateTreatment<PhysicalTreatment>(patient, treatData, preventBackDating, importSettings, indentLevel);
            }
            else {
                treat = CreateTreatment<MedicationTreatment>(patient, treatData, preventBackDating, importSettings, indentLevel);
            }

            if (treat == null) {
                return null;
            }

            if (alc.ReviewEnabledForType(treat)) {
                treat.InitReviewStatus(TreatmentReview.ReviewType.New, true);
            }

            // Runs after the generic creation has set TrackInventory, so this center setting turns
            // tracking on even for orders the data left untracked.
            if ((treat is MedicationTreatment) && alc.InventoryIncludeAllScope) {
                (treat as MedicationTreatment).TrackInventory = true;
            }
            
            // Duplicate checking is skipped for editable titles. A possible duplicate counts only
            // when its PRN flag equals the new treatment's.
            if (treatData.CheckForDuplicates && !treatData.IsTitleEditable) {
                var dupe = allOrders.FindPossibleDuplicate(treat);
                if ((dupe != null) && (dupe.PRN == treat.PRN)) {
                    treatData.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Treatment is possibly a duplicate for this resident.  Please verify.");
                    // Passes AllIssues so the new Error issue is included, but
                    // UpdateTreatmentImportNotes still leaves existing notes alone when the
                    // treatment is already flagged for review.
                    UpdateTreatmentImportNotes(treat, treatData.ValidationIssues.AllIssues, indentLevel);
                }
            }

            CheckForMovedOrder(treat, allOrders, patient, treatData, alc, indentLevel);

            return treat;
        }

        /// <summary>
        /// Any exception during construction is reported one indent level deeper, recorded through
        /// SetResultException, and turned into a null return, which CreateTreatment checks.
        /// </summary>
        private Treatment CreateTreatment<T>(Patient patient, TreatmentData treatData, bool preventBackDating, ImportSettings importSettings, int indentLevel) where T: Treatment {
            try {
                Treatment treat = (Treatment)Treatment.Create<T>(patient);
                var helper = new OrderFieldUpdater(treat, importSettings);

                UpdateBarCodes(treat, treatData, indentLevel);
                UpdateTreatmentRXCodes(treat, treatData, indentLevel);

                treat.PharmacyUniqueId = treatData.UniqueId;
                treat.NDC = treatData.NDCNumber;
                helper.SetDescription(treatData.Title, treatData.IsTitleEditable);
                treat.Instructions = treatData.FullInstructions;
                treat.PRN = treatData.IsPRN;
                treat.HashCode = treatData.GetOrderHashCode();
                helper.SetPrescriber(treatData.Prescriber);
                helper.SetOriginDate(treatData.OriginalDate);
                helper.SetExpirationDate(treatData.PackageExpireDate);
                helper.SetSelfAdmin(treatData.IsSelfAdmin);
                helper.SetSite(treatData.RecordSite);
                helper.SetDiagnosis(treatData.Diagnosis);        //ideally only save description from the code!!
                helper.SetDiagnosisCode(treatData.DiagnosisCode);
                helper.SetPrescribedDate(treatData.PrescribedDate);

                // The start is chosen in this order. A start earlier today becomes the current
                // time rounded by RoundDateTimeToHour with -1. A start before today, with
                // back-dating prevented, becomes today's midnight. Anything else is the data's
                // start, rounded the same way. For example, at 10:30 a start of 08:00 today takes
                // the first branch, while a start of yesterday without prevention keeps yesterday.
                if ((treatData.StartDate.Date == DateTime.Today) && (treatData.StartDate < DateTime.Now)) {
                    treat.StartDateTime = RoundDateTimeToHour(DateTime.Now, -1); //start Today has "none" and ends as Today could be "PRN"
                }
                else if ((treatData.StartDate < DateTime.Today) & preventBackDating) {
                    TraceMessage(2, null, "Order Start set to Today because start date is back-dated.");
                    treat.StartDateTime = DateTime.Today; //past dated start - probable regularly scheduled
                    // The original date was already set from OriginalDate above; the back-dated
                    // start fills it only when that left it empty.
                    if (treat.OriginDate == null) {
                        helper.SetOriginDate(treatData.StartDate); //set origin date for reference if we have a back-dated start date
                    }
                }
                else {
                    treat.StartDateTime = RoundDateTimeToHour(treatData.StartDate, -1); // anything else send the treatData time
                }

                // The start is allowed to be 24 days ahead in UK mode and 7 days otherwise. Beyond
                // that, a warning is added. For example, outside UK mode, a start 10 days and 2
                // hours ahead gives "10 days in the future."
                int daysMax = UKInterfaceMode ? 24 : 7;
                if(treat.StartDateTime.Value.AddDays(-daysMax) > DateTime.Now) {
                    string warning = string.Format("Start Date is {0:0} days in the future.  Please check for accuracy.", treat.StartDateTime.Value.Subtract(DateTime.Now).Days);
                    AppendTreatmentImportNotes(treat, new List<string>() { warning }, true);
                }

                // An end time of exactly midnight is taken as a date-only value and moved to the
                // end of that day; any other time is kept as sent.
                if (treatData.EndDate.TimeOfDay == new TimeSpan(0)) {
                    treat.EndDateTime = RoundDateTimeToEndOfDay(treatData.EndDate); //26 Sep 2013 : Start using 23:59:59 as end of day                    
                }
                else {
                    treat.EndDateTime = treatData.EndDate;
                }

                ApplyTreatmentPhysician(treatData, treat, helper);

                if (treat is MedicationTreatment) {
                    var medTreat = (treat as MedicationTreatment);
                    medTreat.DrugForm = treatData.UnitType;
                    medTreat.DrugStrength = treatData.UnitSize;

                    if (treatData.DEAClassNumber != null) {
                        // The cast to short throws if the value does not fit, and the outer catch
                        // then turns that into a failed creation.
                        medTreat.DEAClassNumber = (short)treatData.DEAClassNumber;
                    }
                    // The generic equivalent is preferred and the brand name is used only when it
                    // is null.
                    helper.SetEquivalent(treatData.GenericEquivalent ?? treatData.BrandNameEquivalent);
                    if (treatData.LastFillDate != null) {
                        medTreat.LastFillDate = treatData.LastFillDate.Value;
                    }
                    helper.SetRoute(RouteCodeData.GetTreatmentRouteFromCode(treatData.Route));
                    // When IsControlled is null, TrackInventory is left at its default. Otherwise
                    // an explicit TrackInventory value wins, and without one controlled orders are
                    // tracked.
                    if (treatData.IsControlled != null) {
                        helper.SetControlled(treatData.IsControlled);
                        medTreat.TrackInventory = (treatData.TrackInventory != null) ? treatData.TrackInventory.Value : treatData.IsControlled.Value; //Track All Controlled or based on tracking level of Order
                    }
                    helper.SetSlidingScale(treatData.IsSlidingScale);

                    // Only the first vital name turns on RecordData; names 2 to 4 only fill their
                    // own slots.
                    if (!string.IsNullOrEmpty(treatData.RecordVitalName)) {
                        treat.RecordData = true;
                        treat.DataToRecord = treatData.RecordVitalName;
                    }

                    if (!string.IsNullOrEmpty(treatData.RecordVitalName2)) {
                        treat.DataToRecord2 = treatData.RecordVitalName2;
                    }

                    if (!string.IsNullOrEmpty(treatData.RecordVitalName3)) {
                        treat.DataToRecord3 = treatData.RecordVitalName3;
                    }

                    if (!string.IsNullOrEmpty(treatData.RecordVitalName4)) {
                        treat.DataToRecord4 = treatData.RecordVitalName4;
                    }
                    // A diagnosis beginning with HAZARDOUS, in any case, sets Low first. A
                    // recognised HazardLevel below overrides it, and an unrecognised one leaves it
                    // as it is.
                    if (!string.IsNullOrEmpty(treatData.Diagnosis) && treatData.Diagnosis.ToUpper().StartsWith("HAZARDOUS")) {
                        medTreat.DrugHazardLevel = HazardFlag.Low;
                    }

                    if (!string.IsNullOrEmpty(treatData.HazardLevel)) {
                        switch (treatData.HazardLevel.ToUpper()) {
                            case "1": case "UNIVERSAL": medTreat.DrugHazardLevel = HazardFlag.Universal; break;
                            case "2": case "LOW": medTreat.DrugHazardLevel = HazardFlag.Low; break;
                            case "3": case "MODERATE": medTreat.DrugHazardLevel = HazardFlag.Moderate; break;
                            case "4": case "HIGH": medTreat.DrugHazardLevel = HazardFlag.High; break;
                        }
                    }
                    if (treatData.MinPRNDosage != null) {
                        medTreat.MinPRNDosage = treatData.MinPRNDosage.Value;
                    }

                    if (treatData.MaxPRNDosage != null) {
                        medTreat.MaxPRNDosage = treatData.MaxPRNDosage.Value;
                    }

                    helper.SetSupplierGuid(GetMedicationSupplier(treatData));
                }

                // A vital sign records its named vital, or the order title when no name is given.
                if (treat is VitalSignTreatment) {
                    treat.DataToRecord = string.IsNullOrEmpty(treatData.VitalSignName) ? treatData.Title : treatData.VitalSignName;
                }

                if (treat is PhysicalTreatment) {
                    // PrintOnMAR is copied only for physical treatments and only when the data
                    // gives a value.
                    if (treatData.PrintOnMAR != null) {
                        treat.PrintOnMAR = treatData.PrintOnMAR.Value;
                    }

                    if (!string.IsNullOrEmpty(treatData.RecordVitalName)) {
                        treat.RecordData = true;
                        treat.DataToRecord = treatData.RecordVitalName;
                    }

                    if (!string.IsNullOrEmpty(treatData.RecordVitalName2)) {
                        treat.DataToRecord2 = treatData.RecordVitalName2;
                    }

                    if (!string.IsNullOrEmpty(treatData.RecordVitalName3)) {
                        treat.DataToRecord3 = treatData.RecordVitalName3;
                    }

                    if (!string.IsNullOrEmpty(treatData.RecordVitalName4)) {
                        treat.DataToRecord4 = treatData.RecordVitalName4;
                    }
                }

                // An order gets either per-split schedules or one schedule list on the treatment,
                // never both.
                if (treatData.SplitsExist) {
                    CreateTreatmentSplits(treatData, treat);
                }
                else {
                    CreateTreatmentSchedule(treat.PRN, treatData, treat.StartDateTime.Value, treat.TreatmentSchedule);
                }
                // Validation issues reach the import notes only if they are Important or higher,
                // because the treatment is new at this point.
                UpdateTreatmentImportNotes(treat, treatData.ValidationIssues, indentLevel);

                return treat;
            }
            catch (Exception ex) {
                FireStatusEvent(string.Format("[{0}] Failed to Create {3} '{1}' with Error: {2}", treatData.UniqueIdDescription, treatData.Title, GetExceptionDescription(ex), treatData.DataTypeName), indentLevel + 1, StatusType.Error);
                SetResultException(ex);
            }
            return null;
        }

        /// <summary>
        /// The treatment's start, or the data's start if the treatment has none, is passed on as
        /// the anchor for every-N-days schedules in each split.
        /// </summary>
        private void CreateTreatmentSplits(TreatmentData treatData, Treatment treat) {
            var defaultStart = treat.StartDateTime ?? treatData.StartDate;
            foreach (SplitData s in treatData.Splits) {
                var split = treat.TreatmentSplits.Add();
                split.SequenceNo = s.SeqNo.Value;
                split.Instructions = s.FullInstructions;
                // A split gets its own start only when it begins on a later calendar day than the
                // treatment; otherwise it inherits the treatment start.
                if (s.StartDate != null && treat.StartDateTime != null && s.StartDate.Value.Date > treat.StartDateTime.Value.Date) {
                    split.StartDateTime = s.StartDate;
                }
                // A split end is stored only when its day differs from the treatment's end day,
                // with the same midnight-to-end-of-day rule as the treatment end.
                if (s.EndDate != null && treat.EndDateTime != null && s.EndDate.Value.Date != treat.EndDateTime.Value.Date) {
                    if (s.EndDate.Value.TimeOfDay == new TimeSpan(0)) {
                        split.EndDateTime = RoundDateTimeToEndOfDay(s.EndDate.Value);
                    }
                    else {
                        split.EndDateTime = s.EndDate;
                    }

                }
                
                split.PRN = s.IsPRN;
                split.PharmacyUniqueId = s.UniqueId;
                // Schedules use the split's own start when one was set above, otherwise the
                // treatment start.
                var splitStart = split.StartDateTime ?? treat.StartDateTime.Value;
                CreateTreatmentSchedule(s.IsPRN, s.Schedules, splitStart, defaultStart, split.TreatmentSchedules);
            }

        }

        /// <summary>
        /// Uses the order data's own StartDate as the every-N-days anchor.
        /// </summary>
        private void CreateTreatmentSchedule(bool isPRN, TreatmentData treat, DateTime startDate, TreatmentSchedules newScheds) {
            CreateTreatmentSchedule(isPRN, treat.Schedules, startDate, treat.StartDate, newScheds);
        }

        /// <summary>
        /// Takes the split's schedules but still anchors every-N-days cycles on the order's
        /// StartDate.
        /// </summary>
        private void CreateTreatmentSchedule(bool isPRN, TreatmentData treat, SplitData split, DateTime startDate, TreatmentSchedules newScheds) {
            CreateTreatmentSchedule(isPRN, split.Schedules, startDate, treat.StartDate, newScheds);
        }

        /// <summary>
        /// PRN orders get no schedules at all. Each schedule is anchored on startDate, unless it
        /// repeats every N days without weekday selection and the anchor date differs. In that case
        /// the cycle counts from nDaysStartDate, so for example an every-2-days order sent with a
        /// start three days ago but started today keeps its original rhythm.
        /// </summary>
        private void CreateTreatmentSchedule(bool isPRN, ScheduleDataList schedData, DateTime startDate, DateTime nDaysStartDate, TreatmentSchedules newScheds) {
            if (!isPRN) {
                foreach (ScheduleData sched in schedData) {
                    Thread.Sleep(1); //sleep for 1ms to ensure a unique time is used for these schedules.
                    var newSched = newScheds.Add();
                    var scheduleStartDateTime = (sched.SomeDaysOfWeekSelected || sched.EveryNDays <= 0 || nDaysStartDate == startDate) ? startDate : nDaysStartDate;
                    // InitialDelayDays is added only when both anchors are identical, including
                    // the time of day. Otherwise the time is applied to the chosen anchor through
                    // Utilities.ReplaceTime.
                    newSched.Time = (nDaysStartDate == startDate) ? scheduleStartDateTime.Date.Add(sched.TimeOfDay.TimeOfDay).AddDays(sched.InitialDelayDays) : Utilities.ReplaceTime(scheduleStartDateTime, sched.TimeOfDay);

                    if (sched.TimeOfDayEnd != null) {
                        // An end time is stored only when it is later than the start time; equal
                        // or earlier values leave TimeEnd unset.
                        if (sched.TimeOfDayEnd.Value > sched.TimeOfDay) {
                            newSched.TimeEnd = scheduleStartDateTime.Date.Add(sched.TimeOfDayEnd.Value.TimeOfDay).AddDays(sched.InitialDelayDays);
                        }
                        else {
                            TraceMessage(2, null, "End Time greater than Start Time.  Ignoring End Time for Schedule.");
                        }
                    }
                    newSched.Dosage = sched.Dosage;
                    newSched.Daily = sched.Daily;
                    newSched.DaysOfMonth = sched.DaysOfMonth;

                    // Days 29 to 31 are dropped. For example, {1, 15, 30} becomes {1, 15}, and
                    // {29, 31} becomes an empty array.
                    if (newSched.DaysOfMonth != null && newSched.DaysOfMonth.Length > 0 && newSched.DaysOfMonth.Max() > 28) {
                        newSched.DaysOfMonth = newSched.DaysOfMonth.Where(x => x <= 28).ToArray();
                    }

                    // The every-N-days count is stored only when no weekdays are selected. The
                    // weekday flags are copied under a separate DaysOfWeekSelected check.
                    if (!sched.SomeDaysOfWeekSelected) {
                        newSched.NNumberOfDays = sched.EveryNDays;
                    }
                    if (sched.DaysOfWeekSelected) {
                        newSched.Sunday = sched.Sunday;
                        newSched.Monday = sched.Monday;
                        newSched.Tuesday = sched.Tuesday;
                        newSched.Wednesday = sched.Wednesday;
                        newSched.Thursday = sched.Thursday;
                        newSched.Friday = sched.Friday;
                        newSched.Saturday = sched.Saturday;
                    }

                    // The alias comes from TimeCode and is stored only together with the common
                    // time id.
                    if (sched.CommonTimeId != null) {
                        newSched.CommonTimeGUID = sched.CommonTimeId;
                        newSched.CommonTimeAlias = sched.TimeCode;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the whole notes text and flags the treatment for review. Without flagAlways, it
        /// does nothing when the notes already contain newNotes as a substring; null notes count as
        /// empty.
        /// </summary>
        private void ReplaceTreatmentImportNotes(Treatment treat, string newNotes, bool flagAlways) {
            if (flagAlways || !(treat.ImportNotes ?? "").Contains(newNotes)) {
                TraceMessage(2, null, "Adding Flag to order: " + newNotes);

                treat.ImportNotes = newNotes;
                treat.NeedsReview = true;
            }
        }

        /// <summary>
        /// Removes from the caller's list any warning already found, as a substring, in the notes,
        /// so the list passed in is changed. The loop runs backwards so RemoveAt does not skip
        /// entries.
        /// </summary>
        private void AppendTreatmentImportNotes(Treatment treat, List<string> importWarnings, bool flagForReview) {
            if (importWarnings != null && importWarnings.Count > 0) {
                if (!string.IsNullOrEmpty(treat.ImportNotes)) {//only add new messages or remove duplicates
                    for (int i = importWarnings.Count - 1; i >= 0; i--) {
                        if (treat.ImportNotes.Contains(importWarnings[i])) {
                            importWarnings.RemoveAt(i);
                        }
                    }
                }
                if (importWarnings.Count > 0) {
                    // New warnings go on new lines, separated by carriage return and line feed,
                    // after any existing text.
                    treat.ImportNotes = string.IsNullOrEmpty(treat.ImportNotes) ? string.Join("\r\n", importWarnings.ToArray()) : (treat.ImportNotes + "\r\n" + string.Join("\r\n", importWarnings.ToArray()));
                    // The combined text is cut to 255 characters, so the end of a long warning can
                    // be lost.
                    if (treat.ImportNotes.Length > 255) {
                        treat.ImportNotes = treat.ImportNotes.Substring(0, 255);
                    }
                    // Review is flagged only when at least one new warning was actually added.
                    if (flagForReview) {
                        treat.NeedsReview = true;
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on new treatments whose issues reach Important. It collects every distinct
        /// issue of Warning or higher, prefixed by its upper-cased level, for example "WARNING:
        /// text", and sorts them alphabetically. No 255-character cut is applied here.
        /// </summary>
        private void UpdateTreatmentImportNotes(Treatment treatment, ValidationIssueList validationIssues, int indentLevel) {
            if ((validationIssues.Level >= ValidationIssueLevel.Important) && treatment.IsNew) {
                var importWarnings = new List<string>();

                foreach (var issue in validationIssues) {
                    var text = issue.Level.ToString().ToUpper() + ": " + issue.Text;
                    if ((issue.Level >= ValidationIssueLevel.Warning) && !importWarnings.Contains(text)) {
                        importWarnings.Add(text);
                    }
                }
                // Existing notes on a treatment already flagged for review are kept as they are;
                // otherwise the sorted list replaces the notes.
                if (!treatment.NeedsReview || string.IsNullOrEmpty(treatment.ImportNotes)) {
                    importWarnings.Sort();
                    treatment.NeedsReview = true;
                    treatment.ImportNotes = string.Join("\r\n", importWarnings.ToArray());
                }
            }
        }

        /// <summary>
        /// Replaces the notes with only the vendor-supplied issues of Warning or higher; if there
        /// are none, the notes and review flag are left unchanged.
        /// </summary>
        private void ReApplyImportNotesFromVendor(Treatment treatment, ValidationIssueList validationIssues) {
            var importWarnings = new List<string>();
            foreach(var issue in validationIssues.AllIssues) {
                if((issue.SuppliedByVendor) && (issue.Level >= ValidationIssueLevel.Warning)) {
                    importWarnings.Add(issue.Text);
                }
            }

            if (importWarnings.Count > 0) {
                treatment.NeedsReview = true;
                treatment.ImportNotes = string.Join("\r\n", importWarnings.ToArray());
            }
        }


        private void UpdatePatientImportNotes(Patient patient, string importNote, int indentLevel) {
            // Writing the same note again does not set NeedsReview, so repeated imports of an
            // unchanged note do not re-flag the patient.
            if (patient.ImportNotes != importNote) {
                patient.ImportNotes = importNote;
            
                patient.NeedsReview = true;
            }
        }

        #endregion
    }
}
