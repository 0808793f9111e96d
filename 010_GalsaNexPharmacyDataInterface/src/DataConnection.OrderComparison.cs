/*
 * Decides whether an imported pharmacy order differs in a meaningful way from an order already on
 * file, and picks which existing order, if any, an imported order may replace ("SmartFlip").
 * FindExistingOrderForSmartFlip orders the patient's orders with GetSortedTreatmentsForPatient and
 * skips locked ones. It compares order hashes and drug codes for each remaining order, then checks
 * dates, split and PRN state. Before it accepts a candidate it calls OrderHasChanged with hash
 * comparison turned off. Both paths report progress through FireStatusEvent and record outcomes
 * with SetFlag, which holds processing state shared across the engine.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System.Data.SqlClient;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;

namespace GalsaNex.Pharmacy.DataInterface
{

    public partial class DataConnection : Engines.Base.BaseEngine
    {

        /// <summary>
        /// Builds a list of named differences ("Title", "Instructions", "ScheduleType", "NDays",
        /// "AdminTimeCount", "Dosage", "Strength", "Start/End Dates", "PRN", "Order Split Status")
        /// and returns true when that list is non-empty. Hash-based keys come only from the guarded
        /// block below. The date, PRN and split checks run on every call.
        /// </summary>
        internal bool OrderHasChanged(TreatmentData importedTreat, Treatment existingTreat, out string[] changedValues, bool includeHashCompare, bool allowGpiMatch = false, ImportSettings importSettings = null)
        {
            var orderSpecinfoChangedKeys = new List<string>();

            // At this point the list is still empty, so an "RE" order from this exact provider
            // title always returns false with an empty array. No comparison runs. The title match
            // is case-sensitive.
            if (importedTreat.OrderControl.Equals("RE") && _provider.Title.Equals("Ralvotia HL7 Provider"))
            {
                // This is a cancel replace op. Do not include specifi order details.
                // An order modif should be generated instead
                changedValues = orderSpecinfoChangedKeys.ToArray();
                return orderSpecinfoChangedKeys.Count > 0;
            }

            // These three options stay false unless importSettings is supplied. When it is
            // supplied, its MatchGpi flag replaces whatever allowGpiMatch was passed in.
            bool splitsMatchRegardlessOfShiftChange = false;
            bool splitsHaveChanged = false;
            bool N_DaysVARs = false;
            if (importSettings != null)
            {
                allowGpiMatch = importSettings.SmartFlipOptions.HasFlag(ImportSettings.SmartFlipOption.MatchGpi);
                splitsMatchRegardlessOfShiftChange = importSettings.SmartFlipOptions.HasFlag(ImportSettings.SmartFlipOption.IgnoreMissingDosage);
                splitsHaveChanged = importSettings.SmartFlipOptions.HasFlag(ImportSettings.SmartFlipOption.IgnoreMissingAdminTime);
                N_DaysVARs = importSettings.SmartFlipOptions.HasFlag(ImportSettings.SmartFlipOption.IgnoreMissingSchedType);
            }

            var importedTreatHashCode = importedTreat.GetOrderHashCode();
            // True only when the imported hash has an empty schedule and the imported order is not
            // PRN. The non-short-circuit & evaluates both sides.
            var isOrderUsingSched = TreatmentData.OrderHashScheduleEmpty(importedTreatHashCode) & importedTreat.IsPRN == false;
            var isExistingOrderUsingSched = TreatmentData.OrderHashScheduleEmpty(existingTreat.HashCode);
            // Used further down to stop schedule-related and dosage differences being reported
            // when either side has no schedule to compare.
            var isSchedEmptyInEither = isOrderUsingSched | isExistingOrderUsingSched;
            var isOrderDosageEmpty = TreatmentData.OrderHashDosageEmpty(importedTreatHashCode);
            var isExistingOrderDosageEmpty = TreatmentData.OrderHashDosageEmpty(existingTreat.HashCode);
            // Computed from the imported hash alone. The existing hash is not consulted.
            var isSchedTypeEmptyInEither = TreatmentData.OrderHashSchedTypeEmpty(importedTreatHashCode);

            // Skipped when the existing order has no hash or includeHashCompare is false.
            // FindExistingOrderForSmartFlip passes false, so in that path only the date, PRN and
            // split checks below can add keys.
            if (existingTreat.HashCode != null && includeHashCompare)
            {
                bool ndcHasChanged;
                bool instructionsHaveChanged;
                bool schedTypeHasChanged;
                bool ndaysHasChanged;
                bool admTimecountHasChanged;
                bool dosageAmtHasChanged;
                bool strengthSchedHasChanged;


                // Existing hash goes first and imported hash second. CompareOrderHashes sets all
                // seven change flags through out parameters.
                TreatmentData.CompareOrderHashes(existingTreat.HashCode, importedTreatHashCode
                    , out ndcHasChanged
                    , out instructionsHaveChanged
                    , out schedTypeHasChanged
                    , out ndaysHasChanged
                    , out admTimecountHasChanged
                    , out dosageAmtHasChanged
                    , out strengthSchedHasChanged);
                
                var newOrderNatlDrugCode = DrugIdentifierList.ParseNationalDrugCode(importedTreat.NDCNumber);
                var existingNatlDrugCode = DrugIdentifierList.ParseNationalDrugCode(existingTreat.NDC);

                // True only when the existing order is a MedicationTreatment, the parsed imported
                // NDC is not blank, and both parsed codes are equal. This value later stops
                // "Title" and "Strength" from being reported.
                var navNdcMatches = ((existingTreat is MedicationTreatment)
                    && !string.IsNullOrWhiteSpace(newOrderNatlDrugCode)
                    && existingNatlDrugCode == newOrderNatlDrugCode);

                // For "RE" orders, each SmartFlip option excuses a change only when the imported
                // side lacks that value. For example, a dosage change with IgnoreMissingDosage set
                // and an empty imported dosage is dropped. A dosage change with a non-empty
                // imported dosage is kept.
                if (importedTreat.OrderControl.Equals("RE"))
                {
                    if (dosageAmtHasChanged & splitsMatchRegardlessOfShiftChange & isOrderDosageEmpty)
                    {
                        dosageAmtHasChanged = false;
                    }

                    if (admTimecountHasChanged & splitsHaveChanged & isOrderUsingSched)
                    {
                        admTimecountHasChanged = false;
                    }

                    if (schedTypeHasChanged & N_DaysVARs & isSchedTypeEmptyInEither)
                    {
                        schedTypeHasChanged = false;
                    }
                }

                // NDC and strength are left out on purpose, so the GPI fallback below is tried
                // only when the five order details agree.
                var orderIsSameSpecifics = !(instructionsHaveChanged
                    | schedTypeHasChanged
                    | ndaysHasChanged
                    | admTimecountHasChanged
                    | dosageAmtHasChanged);

                if (existingTreat is MedicationTreatment & allowGpiMatch & orderIsSameSpecifics)
                {
                    // Tried only when the parsed codes differ. IsSameDrug's result overwrites
                    // navNdcMatches. The OrderMatchByGpi flag is set only when IsSameDrug reports
                    // a match and lastCharDifferent is true.
                    if (newOrderNatlDrugCode != existingNatlDrugCode)
                    {
                        bool lastCharDifferent = false;
                        navNdcMatches = IsSameDrug(newOrderNatlDrugCode, existingNatlDrugCode, allowGpiMatch, out lastCharDifferent);
                        
                        if (navNdcMatches & lastCharDifferent) 
                        {
                            SetFlag(Engines.Base.ProcessingFlags.OrderMatchByGpi);
                        }
                    }
                }

                // For this one parent provider title, the hash's NDC verdict is replaced by a text
                // comparison of the imported Title against the existing Description. The
                // replacement happens only when the hash flagged an NDC change.
                if (ndcHasChanged && existingTreat is MedicationTreatment && _parentProvider.Title.Equals("Boots UK Provider"))
                {
                    var orderRfo = (MedicationTreatment)existingTreat;

                    // Strength and form are appended only when " " plus that value is not already
                    // in the text. Example: "Drug A 10mg" with strength "10mg" and form "Tablet"
                    // becomes "Drug A 10mg Tablet".
                    var titleWithProvider = existingTreat.Description;

                    // This needs to be restructured, but as a temp meaersure we're adding this missing information
                    // to the existing description to verify that the orders have meaningful changes.
                    if (!titleWithProvider.Contains(" " + orderRfo.DrugStrength))
                    {
                        titleWithProvider += " " + orderRfo.DrugStrength;
                    }

                    if (!titleWithProvider.Contains(" " + orderRfo.DrugForm))
                    {
                        titleWithProvider += " " + orderRfo.DrugForm;
                    }

                    // String.Equals here is ordinal and case-sensitive, so a difference only in
                    // letter case still counts as a changed title.
                    ndcHasChanged = !importedTreat.Title.Equals(titleWithProvider);
                }

                if (ndcHasChanged && !navNdcMatches) orderSpecinfoChangedKeys.Add("Title");
                // A hash difference in instructions is reported only if StringSame also disagrees.
                // StringSame returns false whenever either side is blank, so a blank on either
                // side is always reported.
                if (instructionsHaveChanged && !StringSame(existingTreat.Instructions, importedTreat.Instructions)) orderSpecinfoChangedKeys.Add("Instructions");
                // Schedule type, N days and admin time count are suppressed whenever the schedule
                // is empty on either side.
                if (schedTypeHasChanged && !isSchedEmptyInEither) orderSpecinfoChangedKeys.Add("ScheduleType");
                if (ndaysHasChanged && !isSchedEmptyInEither) orderSpecinfoChangedKeys.Add("NDays");
                if (admTimecountHasChanged && !isSchedEmptyInEither) orderSpecinfoChangedKeys.Add("AdminTimeCount");
                // The | operator binds tighter than &&, so the last test reads
                // (!isExistingOrderDosageEmpty | isOrderDosageEmpty). Example: an empty existing
                // dosage with a filled imported dosage makes it false, and no "Dosage" key is
                // added.
                if (dosageAmtHasChanged && !isSchedEmptyInEither && !isExistingOrderDosageEmpty | isOrderDosageEmpty) orderSpecinfoChangedKeys.Add("Dosage");
                if (strengthSchedHasChanged && !navNdcMatches) orderSpecinfoChangedKeys.Add("Strength");
            }

            // Runs whatever includeHashCompare is. An existing order whose actual end is before
            // the start of yesterday counts as inactive. Example: it ended three days ago and the
            // new order starts today, so "Start/End Dates" is added.
            if (existingTreat.EndDateActual < DateTime.Today.AddDays(-1))
            {
                // Order is actually inactive
                if (importedTreat.StartDate.Date > existingTreat.EndDateActual.Date)
                {
                    orderSpecinfoChangedKeys.Add("Start/End Dates");
                }
            }
            // PRN mismatch is checked only for non-split existing orders. It is not reported when
            // the imported order is in the isOrderUsingSched state (empty schedule, not PRN).
            if (!existingTreat.IsSplitted && existingTreat.PRN != importedTreat.IsPRN && !isOrderUsingSched)
            {
                orderSpecinfoChangedKeys.Add("PRN");
            }

            // A split-state mismatch is excused whenever the existing order has at least one
            // manual split. Otherwise "Order Split Status" is added.
            if (existingTreat.IsSplitted != importedTreat.SplitsExist)
            {
                var ok = false;
                if (!importedTreat.SplitsExist && existingTreat.TreatmentSplits.Any(t => t.IsManual))
                {
                    ok = true;
                    // This step changes the existing order: sequence 1's instructions are
                    // overwritten with the imported ones. That happens only when no other key has
                    // been recorded yet and the instructions differ.
                    var firstSplit = existingTreat.TreatmentSplits.GetBySeqNo(1);
                    // Order has manual, and an automatic splits are being imported
                    if (firstSplit != null && orderSpecinfoChangedKeys.Count == 0 && firstSplit.Instructions != importedTreat.Instructions)
                    {
                        firstSplit.Instructions = importedTreat.Instructions;
                    }
                }
                else if (importedTreat.SplitsExist && existingTreat.TreatmentSplits.Any(t => t.IsManual))
                {
                    ok = true;
                }

                if (!ok) orderSpecinfoChangedKeys.Add("Order Split Status");
            }

            changedValues = orderSpecinfoChangedKeys.ToArray();

            return orderSpecinfoChangedKeys.Count > 0;
        }

        /// <summary>
        /// Returns true only when both strings are non-blank and match ignoring spaces and case.
        /// Example: "Take 1 Tablet" and "take1tablet" match. Two blank strings do not.
        /// </summary>
        private bool StringSame(string str1, string str2)
        {
            if (!string.IsNullOrWhiteSpace(str1) && !string.IsNullOrWhiteSpace(str2))
            {
                // Remove whitespace and compared.
                str1 = str1.Replace(" ", "").Trim();
                // Replace removes only space characters. Trim then strips other leading or
                // trailing whitespace such as tabs, but tabs inside the text remain and still
                // count.
                str2 = str2.Replace(" ", "").Trim();

                return str1.Equals(str2, StringComparison.OrdinalIgnoreCase);
            }

            return false;
        }


        /// <summary>
        /// Orders ending after today's midnight come first, newest created first, followed by the
        /// rest, also newest first. Any end time falls in at least one group. Orders ending later
        /// today satisfy both tests, and Contains keeps them out of the second group. If anything
        /// throws, the input list is returned as given.
        /// </summary>
        public List<Treatment> GetSortedTreatmentsForPatient(List<Treatment> treatments)
        {
            try
            {
                var priorityOrders = treatments.Where(o => o.EndDateActual > DateTime.Today).OrderByDescending(c => c.CreatedDateTime).ToList();

                priorityOrders.AddRange(treatments.Where(o => o.EndDateActual < DateTime.Today.AddDays(1) && !priorityOrders.Contains(o)).OrderByDescending(c => c.CreatedDateTime).ToList());

                return priorityOrders;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error in GetSortedTreatmentsForPatient: " + ex.Message);
                return treatments;
            }
        }

        /// <summary>
        /// A leading "_" or "*" or a trailing "_old" on the RX code marks a locked order. With no RX
        /// code the order counts as unlocked.
        /// </summary>
        private bool IsTreatmentLocked(Treatment treat)
        {
            if (!string.IsNullOrEmpty(treat.PharmacyRXCode))
            {
                if (treat.PharmacyRXCode.StartsWith("_") || treat.PharmacyRXCode.StartsWith("*") || treat.PharmacyRXCode.EndsWith("_old"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Walks the sorted orders and returns, converted by ConvertToNonChildTreatment, the first
        /// one that passes every test. It returns null if none does. Because the first pass wins,
        /// the sort order decides which existing order gets replaced. Most rejections are reported
        /// as warnings through FireStatusEvent.
        /// </summary>
        internal Treatment FindExistingOrderForSmartFlip(List<Treatment> allOrders, TreatmentData newItem, bool allowOverrideExisting, int indentLevel, bool allowGpiMatch)
        {
            var treatHashCode = newItem.GetOrderHashCode();
            var newItemNatlDrugCode = DrugIdentifierList.ParseNationalDrugCode(newItem.NDCNumber);

            // Active orders, newest first, are tried before ended ones.
            foreach (var treat in GetSortedTreatmentsForPatient(allOrders))
            {
                // Do not let a locked order be flipped.
                if (IsTreatmentLocked(treat)) continue;

                // This is to improve orders CPU performance
                System.Threading.Thread.Sleep(1);

                // Orders with no stored hash are passed over without any status message.
                if (treat.HashCode != null)
                {
                    bool ndcHasChanged;
                    bool instructionsHaveChanged;
                    bool schedTypeHasChanged;
                    bool ndaysHasChanged;
                    bool admTimecountHasChanged;
                    bool dosageAmtHasChanged;
                    bool strengthSchedHasChanged;

                    // Here the new item's hash goes first and the existing hash second, the
                    // opposite order to the call in OrderHasChanged.
                    TreatmentData.CompareOrderHashes(treatHashCode, treat.HashCode
                         , out ndcHasChanged
                         , out instructionsHaveChanged
                         , out schedTypeHasChanged
                         , out ndaysHasChanged
                         , out admTimecountHasChanged
                         , out dosageAmtHasChanged
                         , out strengthSchedHasChanged);

                    var treatNatlDrugCode = DrugIdentifierList.ParseNationalDrugCode(treat.NDC);
                    var navNdcMatches = ((treat is MedicationTreatment)
                        && !string.IsNullOrWhiteSpace(newItemNatlDrugCode)
                        && treatNatlDrugCode == newItemNatlDrugCode);

                    var orderIsSameSpecifics = !(instructionsHaveChanged
                        | schedTypeHasChanged
                        | ndaysHasChanged
                        | admTimecountHasChanged
                        | dosageAmtHasChanged);

                    if (treat is MedicationTreatment & allowGpiMatch & orderIsSameSpecifics)
                    {
                        if (newItemNatlDrugCode != treatNatlDrugCode)
                        {
                            var lastCharDifferent = false;
                            navNdcMatches = IsSameDrug(newItemNatlDrugCode, treatNatlDrugCode, allowGpiMatch, out lastCharDifferent);

                            if (navNdcMatches & lastCharDifferent)
                            {
                                SetFlag(Engines.Base.ProcessingFlags.OrderMatchByGpi);
                            }
                        }
                    }

                    // A direct or IsSameDrug match on NDC clears both the NDC and strength change
                    // flags. That allows the order to be a candidate even if the hashes differ
                    // there.
                    if (navNdcMatches && !string.IsNullOrEmpty(newItemNatlDrugCode))
                    {
                        // Prevents flip if NDC is identical
                        ndcHasChanged = false;
                        strengthSchedHasChanged = false;
                    }

                    // Orders whose drug identity still differs are skipped with no status message.
                    if (!ndcHasChanged)
                    {
                        var specificDetailsChanged = new List<string>();

                        if (instructionsHaveChanged)
                        {
                            // An instruction difference is forgiven in two cases. The first is
                            // when the text matches under StringSame. The second is when
                            // overriding is allowed, the order has no LastAdministered value, and
                            // its review status is Pending or None.
                            if (StringSame(treat.Instructions, newItem.Instructions))
                            {
                                instructionsHaveChanged = false;
                            }
                            else if (allowOverrideExisting && treat.LastAdministered == DateTime.MinValue
                                && (treat.ReviewStatus == TreatmentReview.ReviewStatus.Pending || treat.ReviewStatus == TreatmentReview.ReviewStatus.None))
                            {
                                // Overriding is allowed and the order was never administered, so
                                // ignore changes to the Order's instructions when SmartFlipping.
                                instructionsHaveChanged = false;
                            }
                            else
                            {
                                specificDetailsChanged.Add("Instructions");
                            }
                        }

                        if (schedTypeHasChanged) specificDetailsChanged.Add("ScheduleType");
                        if (ndaysHasChanged) specificDetailsChanged.Add("N Days");
                        if (admTimecountHasChanged) specificDetailsChanged.Add("Admin Time Count");
                        if (dosageAmtHasChanged) specificDetailsChanged.Add("Dosage");
                        if (strengthSchedHasChanged) specificDetailsChanged.Add("Strength");
                        // The "NDC" entry only feeds the warning text. It takes no part in the
                        // decision below, and specificDetailsChanged is read only by the final
                        // warning message.
                        if (!newItemNatlDrugCode.Equals(treatNatlDrugCode)) specificDetailsChanged.Add("NDC");

                        if (!(ndcHasChanged
                            | instructionsHaveChanged
                            | schedTypeHasChanged
                            | ndaysHasChanged
                            | admTimecountHasChanged
                            | dosageAmtHasChanged
                            | strengthSchedHasChanged))
                        {
                            // No meaningful specific info has changed.  It's a candidate for a flip..
                            string[] specificChanges;

                            // An order with no end time is treated as ending at DateTime.MaxValue.
                            // The gap in hours then comes out hugely negative, so the gap test
                            // below passes.
                            var existingEndDateTime = treat.EndDateTime ?? DateTime.MaxValue;
                            var physicalTimeBetweenOrders = (int)(newItem.StartDate - existingEndDateTime).TotalHours;
                            // Lookback window measured in days. It is widened to 7 days only in
                            // the case below.
                            var timeInPastToBeginCheck = 1;

                            if (newItem.StartDate > DateTime.Now)
                            {
                                // A new order starting within the next 7 days, whose existing order ended
                                // after yesterday, gets a 7 day lookback instead of 1.
                                if ((newItem.StartDate - DateTime.Today).TotalDays < 7)
                                {
                                    // A null EndDateTime makes this comparison false, so the
                                    // lookback stays at 1 day.
                                    if (treat.EndDateTime > DateTime.Today.AddDays(-1))
                                    {
                                        timeInPastToBeginCheck = 7;
                                        FireStatusEvent($"Note: New order has a future start date," +
                                            $" existing order is DC'd with End Date of less than 24 hours gap, we will allow it to be"
                                            + $" a candidate for Smart-flip.", indentLevel, StatusType.Informational);
                                    }
                                }
                            }

                            // The order passes if the new start date is on or before the existing
                            // end date, or the gap is within the lookback. Example: the existing
                            // order ended Monday 10:00 and the new one starts Tuesday 08:00, a
                            // 22-hour gap, which is within 1 × 24 hours.
                            if (newItem.StartDate.Date <= existingEndDateTime.Date || physicalTimeBetweenOrders <= timeInPastToBeginCheck * 24)
                            {
                                // New order starts before or on the date previous order ended,
                                // or the time difference of start/end dates is within the lookback.
                                var allowDaysForFutureEndDate = UKInterfaceMode ? 24 : 0;

                                // allowOverrideExisting skips the end-date limit. Otherwise the
                                // existing order must end no later than today plus the UK
                                // allowance of 24 days, or 0 days outside UK mode. The tests that
                                // follow then reject the candidate for a new order ended today or
                                // earlier, a manual DC, a split mismatch or a PRN mismatch.
                                if (allowOverrideExisting || existingEndDateTime.Date <= DateTime.Today.AddDays(allowDaysForFutureEndDate))
                                {
                                    // Cannot smart flip if we are trying to flip to a DC'd order
                                    if (newItem.EndDate.Date <= DateTime.Today)
                                    {
                                        FireStatusEvent($"Cannot SmartFlip Order '[RX:{treat.PharmacyRXCode}] {treat.Description}' to Order '[RX:{newItem.RXCode}] {newItem.Title}' because new order is already DC'd.", indentLevel, StatusType.Warning);
                                        continue;
                                    }

                                    // Only an override ending today or earlier blocks the flip. An
                                    // override set to a future date does not.
                                    if (treat.IsEndDateOverridden)
                                    {
                                        // Cannot smart flip if order was DC'd manually
                                        if (treat.EndDateOverride.Value.Date <= DateTime.Today)
                                        {
                                            FireStatusEvent($"Cannot SmartFlip Order '[RX:{treat.PharmacyRXCode}] {treat.Description}' to Order '[RX:{newItem.RXCode}] {newItem.Title}' because existing order is manually DC'd.", indentLevel, StatusType.Warning);
                                            continue;
                                        }
                                    }

                                    // Mismatched split state is rejected before OrderHasChanged
                                    // runs. Its excuse for manual splits therefore never applies
                                    // on this path.
                                    if (treat.IsSplitted != newItem.SplitsExist)
                                    {
                                        // One order has splits, and the other one does not.
                                        FireStatusEvent($"Cannot SmartFlip Order '[RX:{treat.PharmacyRXCode}] {treat.Description}' to Order '[RX:{newItem.RXCode}] {newItem.Title}' because one order is split and the other is not.", indentLevel, StatusType.Warning);
                                        continue;
                                    }
                                    else if (!treat.IsSplitted && treat.PRN != newItem.IsPRN)
                                    {
                                        // Two non split orders, but one is a prn, and the other is routine.
                                        FireStatusEvent($"Cannot SmartFlip Order '[RX:{treat.PharmacyRXCode}] {treat.Description}' to Order '[RX:{newItem.RXCode}] {newItem.Title}' because one order is PRN and the other is Routine.", indentLevel, StatusType.Warning);
                                        continue;
                                    }

                                    // With hash comparison off and the split and PRN cases already
                                    // excluded, this call can report only the inactive-order date
                                    // check. It returns no change for an "RE" order from the
                                    // matching provider.
                                    if (OrderHasChanged(newItem, treat, out specificChanges, false, allowGpiMatch))
                                    {
                                        FireStatusEvent($"Cannot SmartFlip Order '[RX:{treat.PharmacyRXCode}] {treat.Description}' to Order '[RX:{newItem.RXCode}] {newItem.Title}' because the following have changed:" + string.Join(",", specificChanges) + ".", indentLevel, StatusType.Warning);
                                        // OrderPreventFlip is raised only for this rejection, not
                                        // for the other warnings in this loop.
                                        SetFlag(Engines.Base.ProcessingFlags.OrderPreventFlip);
                                        continue;
                                    }

                                    FireStatusEvent($"Smart Flipping Order '[RX:{treat.PharmacyRXCode}] {treat.Description}' to Order '[RX:{newItem.RXCode}] {newItem.Title}'.", indentLevel, StatusType.Informational);
                                    // The first candidate to reach here is returned, and the
                                    // remaining orders are not examined.
                                    return ConvertToNonChildTreatment(treat);
                                }
                                else
                                {
                                    // The message shows which limit applied: the order is not DC'd
                                    // at all outside UK mode, or its DC date is beyond the 24-day
                                    // UK allowance.
                                    if (allowDaysForFutureEndDate==0)
                                    {
                                        FireStatusEvent($"Cannot SmartFlip Order '[RX:{treat.PharmacyRXCode}] {treat.Description}' to Order '[RX:{newItem.RXCode}] {newItem.Title}' because existing order has not been DC'd.", indentLevel, StatusType.Warning);
                                    }
                                    else
                                    {
                                        FireStatusEvent($"Cannot SmartFlip Order '[RX:{treat.PharmacyRXCode}] {treat.Description}' to Order '[RX:{newItem.RXCode}] {newItem.Title}' because existing order has a DC date more than {allowDaysForFutureEndDate} days in the future.", indentLevel, StatusType.Warning);
                                    }
                                }
                            }
                            else
                            {
                                // The new order starts after the existing end date and beyond the
                                // lookback window.
                                FireStatusEvent($"Cannot SmartFlip Order '[RX:{treat.PharmacyRXCode}] {treat.Description}' to Order '[RX:{newItem.RXCode}] {newItem.Title}' because time gap exists between orders.", indentLevel, StatusType.Warning);
                            }
                        }
                        else
                        {
                            // Lists the details recorded above, including "NDC" when the parsed
                            // codes differ.
                            FireStatusEvent($"Cannot SmartFlip Order '[RX:{treat.PharmacyRXCode}] {treat.Description}' to Order '[RX:{newItem.RXCode}] {newItem.Title}' because values '{string.Join(",", specificDetailsChanged.ToArray())}' have changed. New item end date is {newItem.EndDate}", indentLevel, StatusType.Warning);
                        }


                    }
                }
            }
            // Reached when no order passes, including when the list is empty or every order is
            // locked.
            return null;
        }

    }
}
