/*
 * Applies one incoming pharmacy order (TreatmentData) to an existing Treatment. UpdateTreatment
 * drives the work and calls the helpers below. Barcodes and RX codes are reconciled first, then
 * identifiers, the hash code, instructions, dates, discontinuation and review state, medication
 * and vital-sign fields, splits and schedules, and finally import notes. Many single-field changes
 * go through an OrderFieldUpdater built from the treatment and the import settings. Processing
 * outcomes are raised with SetFlag, and errors are reported through status events instead of being
 * thrown.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

using NHapi.Base.Model;
using NHapi.Base.Parser;
using NHapi.Model.V24.Datatype;
using NHapi.Model.V24.Message;
using NHapi.Model.V24.Segment;
using NHapi.Model.V25.Segment;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using Microsoft.Win32;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using GalsaNex.Pharmacy.DataInterface.Engines.Helper;

namespace GalsaNex.Pharmacy.DataInterface
{
	public partial class DataConnection : BaseEngine
	{

        /// <summary>
        /// Returns its result through savedTreatment, which is set in only two cases: the RE/OE
        /// early return, or the auto-DC path through DiscontinueOrderForInactivePatient. The
        /// start-date block and schedule creation read treatment.StartDateTime.Value, so that value
        /// must be present when those blocks run.
        /// </summary>
        private void UpdateTreatment(Treatment treatment, TreatmentData treatData, AssistedLivingCenter alc, bool patientIsActive, bool patientIsActiveAtPharm, ImportSettings importSettings, int indentLevel, bool processAutoDC, out Treatment savedTreatment)
        {
            // Assigned before the try so the out parameter stays null whenever neither setting
            // path is taken, including after a caught exception.
            savedTreatment = null;

            // Created outside the try, so every field setter below shares one updater bound to
            // this treatment and these import settings.
            OrderFieldUpdater orderFieldUpdater = new OrderFieldUpdater(treatment, importSettings);
            try
            {
                // Barcodes and RX codes are reconciled before the RE/OE early return, so they are
                // applied even when the rest of the update is skipped. rxChanged later suppresses
                // the schedule-change note.
                UpdateBarCodes(treatment, treatData, indentLevel);
                bool rxChanged = UpdateTreatmentRXCodes(treatment, treatData, indentLevel);

                //-------------------------------------------------
                //If the Pharmacy says the barcode has switched, then ALC Must have switched it to something else.  In this case
                //Only do the barcode update, it we just got done with the barcode update, and we're getting a response
                // A response is an Order that was form-filled by a pervasive user at home.We need to NOT process the full update, because this ALC could 
                //have a DC on the order, and we want to Accept that DC'd state and not instantly Reactivate the order.
                if (treatData.OrderControl.Equals ("RE") || treatData.OrderControl.Equals ("OE"))
                {
                    // Returns before any other field, date or note is touched when the incoming
                    // unique id already matches the stored one. Any DC state the facility has set
                    // on the order is left as it is.
                    if (treatment.PharmacyUniqueId.Equals(treatData.UniqueId))
                    {
                        // Only this path and the auto-DC path give the caller a non-null
                        // savedTreatment.
                        savedTreatment = treatment;
                        SetFlag(ProcessingFlags.OrderOeOnlyBarcodeUpdated);
                        return;
                    }
                }

                // An empty incoming id never clears a stored id. The id is replaced only by a
                // different non-empty value.
                if (!string.IsNullOrEmpty(treatData.UniqueId) && treatment.PharmacyUniqueId != treatData.UniqueId)
                {
                    treatment.PharmacyUniqueId = treatData.UniqueId;
                }

                // Reorder responses never change the NDC, even when they carry a different one.
                if (!string.IsNullOrEmpty(treatData.NDCNumber) && treatment.NDC != treatData.NDCNumber && !treatData.IsReorderResponse)
                {
                    treatment.NDC = treatData.NDCNumber;
                }

                // The new hash is compared with the stored hash before it overwrites it.
                // Title-less data and data marked IgnoreHashCodeForExisting leave the stored hash
                // as it is.
                if (!string.IsNullOrEmpty(treatData.Title) && !treatData.IgnoreHashCodeForExisting)
                {
                    byte[] newHashCode = treatData.GetOrderHashCode();
                    // The schedule-change note is added only when the RX code did not switch
                    // during this import, the data asks for schedule changes to be flagged, and
                    // the two hashes differ in their schedule part.
                    if (!rxChanged && treatData.FlagSchedChanges && TreatmentData.OrderHashScheduleChanged(treatment.HashCode, newHashCode)) {
                        string msg = "Pharmacy has changed Schedule, but changes not applied.  Please verify schedule.";
                        ReplaceTreatmentImportNotes(treatment, msg, true);
                    }

                    // Stored after the comparison, so the next import is compared against this
                    // one.
                    treatment.HashCode = newHashCode;
                }

                // Must run before the incoming instructions overwrite Instructions below.
                // Otherwise the overridden text would be lost when the override flag is set but
                // the override field is empty.
                if (treatment.InstructionsOverriden && string.IsNullOrEmpty(treatment.InstructionsOverride))
                {
                    treatment.InstructionsOverride = treatment.Instructions;
                }

                // Empty incoming instructions leave the existing instructions unchanged.
                if (!string.IsNullOrEmpty(treatData.FullInstructions))
                {
                    treatment.Instructions = treatData.FullInstructions;
                }

                orderFieldUpdater.SetSelfAdmin(treatData.IsSelfAdmin);
                orderFieldUpdater.SetSite(treatData.RecordSite);
                orderFieldUpdater.SetDiagnosis(treatData.Diagnosis);
                orderFieldUpdater.SetDiagnosisCode(treatData.DiagnosisCode);

                ApplyTreatmentPhysician(treatData, treatment, orderFieldUpdater);

                orderFieldUpdater.SetExpirationDate(treatData.PackageExpireDate);
                orderFieldUpdater.SetOriginDate(treatData.OriginalDate);
                orderFieldUpdater.SetPrescribedDate(treatData.PrescribedDate);

                // Treated as the creation time. The block runs only for records whose ChangeType
                // contains NEW (any case) and that changed less than five minutes ago. For
                // example, a change at 10:00 qualifies at 10:04 but not at 10:06.
                DateTime createDateTime = treatment.ChangeDateTime; //Only Creation Date in the ODS
                if (createDateTime.AddMinutes(5) > DateTime.Now &&
                    treatment.ChangeType.ToUpper().Contains("NEW"))
                {
                    // Vital-sign treatments take their single DataToRecord from VitalSignName.
                    // Other treatment types take up to four record-vital names.
                    if (treatment is VitalSignTreatment)
                    {
                        if (!string.IsNullOrEmpty(treatData.VitalSignName))
                        {
                            ((VitalSignTreatment)treatment).DataToRecord = treatData.VitalSignName;
                        }
                    }
                    else
                    {
                        //last effort (should have been done when the import was saved the first time)- only on INSERT though
                        if (!string.IsNullOrEmpty(treatData.RecordVitalName) || !string.IsNullOrEmpty(treatData.RecordVitalName2) || !string.IsNullOrEmpty(treatData.RecordVitalName3) || !string.IsNullOrEmpty(treatData.RecordVitalName4))
                        {
                            // Reached if any one of the four names is non-empty, so RecordData is
                            // switched on even when only a later slot is filled.
                            treatment.RecordData = true;
                            // The ?? operator keeps the existing value only when the incoming name
                            // is null. An empty string still overwrites it.
                            treatment.DataToRecord = treatData.RecordVitalName ?? treatment.DataToRecord; //default if not set presribes typically
                            treatment.DataToRecord2 = treatData.RecordVitalName2 ?? treatment.DataToRecord2;
                            treatment.DataToRecord3 = treatData.RecordVitalName3 ?? treatment.DataToRecord3;
                            treatment.DataToRecord4 = treatData.RecordVitalName4 ?? treatment.DataToRecord4;
                        }
                    }
                }

                // Vendor notes are re-applied only when the data asks for it and the validation
                // level is Warning or higher.
                if (treatData.ReFlagErrors && treatData.ValidationIssues.Level >= ValidationIssueLevel.Warning) //only worry if we're warnining or higher and allow re-issue notes through vendor here
                {
                    ReApplyImportNotesFromVendor(treatment, treatData.ValidationIssues);
                }

                //*************************************************************
                //Start and End Dates
                //*************************************************************
                if (!treatData.CycleStartDate.HasValue && string.IsNullOrEmpty(treatment.AltPharmacyRXCode))
                {
                    // Start dates are skipped when a cycle start date is supplied or an alternate
                    // RX code exists. Only the date parts are compared, so a time-only difference
                    // changes nothing.
                    if (treatment.StartDateTime.Value.Date != treatData.StartDate.Date)
                    {
                        if (treatData.StartDate.Date == DateTime.Today)
                        {
                            // An incoming start of today uses the current time, not midnight, and
                            // always passes false instead of the PreventBackDating setting.
                            UpdateTreatmentStartDate(treatment, RoundDateTimeToHour(DateTime.Now, -1), false);
                        }
                        else
                        {
                            UpdateTreatmentStartDate(treatment, RoundDateTimeToHour(treatData.StartDate, -1), importSettings.PreventBackDating);
                        }
                    }
                }
                //*************************************************************


                orderFieldUpdater.SetDescription(treatData.Title, treatData.IsTitleEditable);

                // The branches are exclusive: Supply takes precedence over AutoDC, and only when
                // neither applies is the end date reconciled against the pharmacy's value.
                if (treatData.IsSupply)
                {
                    //Logic received from the community specified that once it is marked as a "Supply" order, normal tracking was not necessary.
                    if (treatment.EndDateTime.HasValue && treatment.EndDateTime.Value > DateTime.Now) {
                        // Only a future end date is pulled back to now. An open-ended order (null
                        // EndDateTime) or one already ended is left unchanged, and no note or flag
                        // is raised.
                        treatment.EndDateTime = RoundDateTimeToHour(DateTime.Now, -1);
                        string msg = "Order DC'd because it is defined as a 'Supply' Medication.";

                        SetFlag(ProcessingFlags.OrderDCAsSupply);
                        ReplaceTreatmentImportNotes(treatment, msg, false);
                    }
                }
                else if (treatData.AutoDC)
                {
                    // The time is computed in either case, but the order is discontinued only when
                    // the caller passes processAutoDC.
                    DateTime autoDCDateTime = RoundDateTimeToHour(DateTime.Now, -1);
                    if (processAutoDC)
                    {
                        DiscontinueOrderForInactivePatient(treatment, autoDCDateTime, "??", patientIsActive, importSettings, alc, indentLevel, out savedTreatment);
                    }
                }
                else
                {
                    //Evaluate treatData.OrderControl 
                    DateTime currentEndDate = treatment.EndDateTime ?? DateTime.MaxValue;
                    // A null end date stands in as DateTime.MaxValue, so any real incoming end
                    // date counts as a change. GetCorrectDCDate picks the date to apply, taking
                    // PreventBackDating into account.
                    DateTime newDCDate = GetCorrectDCDate(currentEndDate, treatData.EndDate, importSettings.PreventBackDating);

                    // Compared by date only. An end date that differs only in time falls through
                    // to the DC-today branch below.
                    if (currentEndDate.Date != newDCDate.Date)
                    {
                        // Applied when the new date is earlier than the stored one, or when
                        // KeepOlderEndDate is unset or false. For example, with KeepOlderEndDate
                        // true and a stored end on the 10th, a new end on the 5th is applied but
                        // one on the 20th is not. A null stored end never counts as later.
                        if ((treatment.EndDateTime > newDCDate) || !treatData.KeepOlderEndDate.HasValue || !treatData.KeepOlderEndDate.Value)
                        {
                            // An end date of today or earlier means a discontinuation. It is
                            // always marked for acknowledgement, and a DC review is started only
                            // when reviews are enabled for this type and no override already ends
                            // the order by today.
                            if (newDCDate.Date <= DateTime.Today)
                            {
                                treatment.MarkForAcknowledgement("DC", "End Date Changed by pharmacy.");
                                if (alc.ReviewEnabledForType(treatment))
                                {
                                    // EndDateOverride.Value is read only when IsEndDateOverridden
                                    // is true, so the code relies on the override value being
                                    // present whenever that flag is set.
                                    if (!treatment.IsEndDateOverridden || treatment.EndDateOverride.Value.Date > DateTime.Today)
                                    {
                                        if (patientIsActive)
                                        {
                                            treatment.InitReviewStatus(TreatmentReview.ReviewType.DC, false);
                                        }
                                        else
                                        {
                                            SetFlag(ProcessingFlags.OrderReviewNotSetForInactivePatient);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                //Clear Ack if it already exists, and we're updating end date to not be DC anymore
                                if ((treatment.ReviewType == TreatmentReview.ReviewType.DC))
                                {
                                    // A pending DC review is cleared when the order is being moved
                                    // to a future end, so it does not wait for acknowledgement of
                                    // a discontinuation that no longer applies.
                                    treatment.ClearReviewStatus();
                                }
                            }

                            // Runs before the end date is written below, so the extension check
                            // compares the incoming date with the treatment's current end.
                            CheckForExtendedEndDate(treatment, treatData, newDCDate);

                            // A midnight time means the pharmacy sent only a date. Today becomes
                            // the current time, and a future date becomes the end of that day. A
                            // time that was actually sent is rounded instead.
                            if (newDCDate.TimeOfDay == new TimeSpan(0, 0, 0, 0))
                            {
                                if (newDCDate.Date == DateTime.Today)
                                {
                                    UpdateTreatmentEndDate(treatment, RoundDateTimeToHour(DateTime.Now, -1), true, false, importSettings.PreventBackDating);
                                }
                                else
                                {
                                    // With AutoDCOrders on and the patient inactive at the
                                    // pharmacy, future end dates are not applied; only a flag is
                                    // raised.
                                    if (!importSettings.AutoDCOrders || patientIsActiveAtPharm)
                                    {
                                        UpdateTreatmentEndDate(treatment, RoundDateTimeToEndOfDay(newDCDate.Date), true,false, importSettings.PreventBackDating);
                                    }
                                    else
                                    {
                                        SetFlag(ProcessingFlags.OrderNotUpdatedForInactivePatient);
                                    }
                                }
                            }
                            else
                            {
                                UpdateTreatmentEndDate(treatment, RoundDateTimeToHour(newDCDate, -1), true,false, importSettings.PreventBackDating);
                            }
                        }
                    }
                    else if (treatData.OrderControl == "DC" && currentEndDate.Date == DateTime.Today && (newDCDate != treatment.EndDateTime))
                    {
                        // Handles a DC message whose end date is today but whose time differs from
                        // the stored end. The unrounded time is applied, and a review is started
                        // just as in the date-change path.
                        treatment.MarkForAcknowledgement("DC", "End Date Changed by pharmacy.");
                        if (!importSettings.AutoDCOrders || patientIsActiveAtPharm)
                        {
                            UpdateTreatmentEndDate(treatment, newDCDate, true, true,false);
                        }

                        // Be sure the treatment initializes reviews if the end date is set
                        // to Today
                        if (alc.ReviewEnabledForType(treatment))
                        {
                            if (!treatment.IsEndDateOverridden || treatment.EndDateOverride.Value.Date > DateTime.Today)
                            {
                                if (patientIsActive)
                                {
                                    treatment.InitReviewStatus(TreatmentReview.ReviewType.DC, false);
                                }
                                else
                                {
                                    SetFlag(ProcessingFlags.OrderReviewNotSetForInactivePatient);
                                }
                            }
                        }
                    }
                    else if (_forceRedFlagOnOverrideEndDate)
                    {
                        // When red flags are forced by configuration, the extension check also
                        // runs when the end date did not change.
                        CheckForExtendedEndDate(treatment, treatData, newDCDate);
                    }
                }

                // Medication-only fields. Each incoming value replaces the stored one only when it
                // is present.
                if (treatment is MedicationTreatment)
                {
                    MedicationTreatment medTreat = (MedicationTreatment)treatment;

                    if (!string.IsNullOrEmpty(treatData.UnitType))
                        medTreat.DrugForm = treatData.UnitType;

                    if (!string.IsNullOrEmpty(treatData.UnitSize))
                    {
                        if (string.IsNullOrEmpty(medTreat.DrugStrength) || !medTreat.DrugStrength.Equals(treatData.UnitSize))
                        {
                            medTreat.DrugStrength = treatData.UnitSize;
                        }

                    }

                    // The generic equivalent is preferred, and the brand name is used only when
                    // the generic is null.
                    orderFieldUpdater.SetEquivalent(treatData.GenericEquivalent ?? treatData.BrandNameEquivalent);

                    if (treatData.LastFillDate != null)
                    {
                        // With the provider setting OnlyApplyLastFillFromRf set to Y, only RF
                        // messages update the last fill date. The default N lets every message
                        // with a fill date update it.
                        if (GetProviderSetting("OnlyApplyLastFillFromRf", "N") == "Y")
                        {
                            if (treatData.OrderControl == "RF")
                            {
                                medTreat.LastFillDate = treatData.LastFillDate.Value;
                            }
                        }
                        else
                            medTreat.LastFillDate = treatData.LastFillDate.Value;
                    }

                    if (treatData.DEAClassNumber.HasValue)
                    {
                        // The incoming class number is narrowed to short before it is stored.
                        medTreat.DEAClassNumber = (short)treatData.DEAClassNumber.Value;
                    }
                    orderFieldUpdater.SetControlled(treatData.IsControlled);
                    orderFieldUpdater.SetSlidingScale(treatData.IsSlidingScale);
                    orderFieldUpdater.SetRoute(RouteCodeData.GetTreatmentRouteFromCode(treatData.Route));

                    if (treatData.MinPRNDosage.HasValue)
                        medTreat.MinPRNDosage = treatData.MinPRNDosage.Value;

                    if (treatData.MaxPRNDosage.HasValue)
                        medTreat.MaxPRNDosage = treatData.MaxPRNDosage.Value;

                    // The supplier is looked up only while none is set, so an existing supplier is
                    // never replaced. A failed lookup leaves it null, and that null is passed to
                    // the updater.
                    if(!medTreat.SupplierGUID.HasValue)
                        medTreat.SupplierGUID = GetMedicationSupplier(treatData);

                    orderFieldUpdater.SetSupplierGuid(medTreat.SupplierGUID);
                }

                // Unlike the new-order block above, this sets DataToRecord on every update that
                // carries a vital-sign name.
                if (treatment is VitalSignTreatment)
                {
                    VitalSignTreatment vsTreat = (VitalSignTreatment)treatment;
                    if (!string.IsNullOrEmpty(treatData.VitalSignName))
                    {
                        vsTreat.DataToRecord = treatData.VitalSignName;
                    }
                }

                // Existing splits are matched by unique id first and then by sequence number,
                // where a null SeqNo is looked up as 0. Incoming splits with no match are skipped,
                // not created.
                if (treatData.SplitsExist)
                {
                    //now the harder part...the splits - to make match order of items since counts may not match add it if not exista
                    foreach (SplitData split in treatData.Splits)
                    {
                        //first find the sqlLite one
                        TreatmentSplit treatSplit = treatment.TreatmentSplits[split.UniqueId];
                        if (treatSplit == null)
                        {
                            //guids can sometimes change for reasons unknow - always prefer guid mismatch, then fall back to seqNoMatch
                            treatSplit = treatment.TreatmentSplits.GetBySeqNo(split.SeqNo.GetValueOrDefault());
                        }
                        if (treatSplit != null)
                        {
                            UpdateTreatmentSplit(treatSplit, split, treatData, treatment, indentLevel);
                            // Yields the rest of the thread's time slice after each split.
                            Thread.Sleep(0);
                        }

                    }

                }
                else
                {
                    //split logic - don't create from reorders ever - cause they don't have info
                    //single vitals can create
                    if (treatData.AllowScheduleCreation.HasValue)
                    {
                        // A schedule is created only when creation is explicitly allowed, the
                        // treatment has no schedule yet, and it is not PRN. It also needs either
                        // incoming schedules or an incoming PRN flag.
                        if (treatData.AllowScheduleCreation.Value && treatment.TreatmentSchedule.Count == 0 && !treatment.PRN)
                        {
                            //create schedule if it doesn't exist in a sqlLite if we know it needs to exist
                            if (treatData.Schedules.Count > 0 || treatData.IsPRN)
                            {
                                treatment.PRN = treatData.IsPRN;
                                CreateTreatmentSchedule(treatment.PRN, treatData, treatment.StartDateTime.Value, treatment.TreatmentSchedule);
                                treatment.NeedsReview = false; //false and NeedsReview reference the same thing kind of...these are meant to be "Invisible" to the SManager"
                            }
                        }
                    }
                }


                // Import notes are updated last, after all field changes. The RE/OE early return
                // skips this step.
                UpdateTreatmentImportNotes(treatment, treatData.ValidationIssues, indentLevel);

            }
            catch (Exception ex)
            {
                // Changes made before the exception stay on the treatment object. The error is
                // logged one indent deeper and recorded with SetResultException, not rethrown.
                FireStatusEvent(string.Format("[{0}] Failed to Update {3} '{1}' with Error: {2}", treatData.UniqueIdDescription, treatData.Title, GetExceptionDescription(ex), treatData.DataTypeName), (indentLevel + 1), StatusType.Error);
                SetResultException(ex);
            }

        }

        /// <summary>
        /// Flags a pharmacy attempt to move an order past a facility override. The first test needs
        /// the new end to be more than 28 days after EndDateActual, outside a DC message, and more
        /// than one day after the override and later than tomorrow. For example, with an override
        /// on the 1st and EndDateActual on the 1st, a new end 40 days later is flagged. The return
        /// keeps the second test from adding a duplicate note.
        /// </summary>
        private void CheckForExtendedEndDate(Treatment treatment, TreatmentData treatData, DateTime newEndDate)
        {
            DateTime newEndDt = newEndDate.Date;
            //Check if we overriden an end date - then finalize it to flag the order

            if (newEndDt - treatment.EndDateActual > TimeSpan.FromDays(28) && (treatData.OrderControl != "DC"))
            {
                //We swtich the end date from the override date to somewhere after the override date (extended it).
                //This would stop a pharm from phone DC'ing an order (which would force an override to the end date), and
                //having the order automatically reactivate when ODS sent down a new order
                if (treatment.EndDateOverride.HasValue && treatment.EndDateOverride.Value.Date.AddDays(1) < newEndDate.Date && newEndDate.Date > DateTime.Today.AddDays(1))
                {
                    // UKInterfaceMode only selects the wording. The note and flag are the same in
                    // both modes.
                    string msg = UKInterfaceMode ? "This order was previously DC’d. Pharmacy is attempting to reissue this order. To prevent recurrence and to utilise the latest barcode, this order should replace any current active order, if applicable." : 
                                                    "Pharmacy trying to Reactivate Order, it is Manually DC'd by the Facility. Confirm with Pharmacy.";

                    // The red-flag argument follows the configuration here, while the forced path
                    // below always passes true.
                    ReplaceTreatmentImportNotes(treatment, msg, _forceRedFlagOnOverrideEndDate);
                    SetFlag(ProcessingFlags.FlagPharmExtendEndDate);
                    return;
                }
            }

            // also red flag it if they are 'forcing' the red flag in configuration
            if (_forceRedFlagOnOverrideEndDate && (treatData.OrderControl != "DC"))
            {
                // The same override test as above, without the 28-day requirement, is applied only
                // when red flags are forced.
                if (treatment.EndDateOverride.HasValue && treatment.EndDateOverride.Value.Date.AddDays(1) < newEndDate.Date && newEndDate.Date > DateTime.Today.AddDays(1))
                {
                    // Don't flag the order if the cycle start date is today or later
                    if (!treatData.CycleStartDate.HasValue || (treatData.CycleStartDate.HasValue && treatData.CycleStartDate.Value < DateTime.Today))
                    {
                        string msg = UKInterfaceMode ? "This order was previously DC’d. Pharmacy is attempting to reissue this order. To prevent recurrence and to utilise the latest barcode, this order should replace any current active order, if applicable."
                                                    : "Pharmacy trying to Reactivate Order, it is Manually DC'd by the Facility. Confirm with Pharmacy.";
                        ReplaceTreatmentImportNotes(treatment, msg, true);
                        SetFlag(ProcessingFlags.FlagPharmExtendEndDate);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the data's supplier name, or falls back to Pharmacy.Name, and matches it
        /// case-insensitively against the facility's supplier list, returning the first match's
        /// Guid. It returns null when _alc is null, nothing matches, or any exception occurs, and
        /// an exception is reported only as an informational status.
        /// </summary>
        private Guid? GetMedicationSupplier(TreatmentData treatmentData)
        {
            try
            {
                if (_alc != null)
                {
                    string medSupplierName = string.IsNullOrEmpty(treatmentData.MedicationSupplierName)
                                                ? Pharmacy.Name
                                                : treatmentData.MedicationSupplierName;



                    MedicationSupplierInfo info = _alc.GetMedicationSupplierList().FirstOrDefault(p => p.MedicationSupplier.Equals(medSupplierName, StringComparison.InvariantCultureIgnoreCase));

                    if (info != null)
                        return info.Guid;
                }
            }
            catch (Exception ex)
            {
                FireStatusEvent("GetMedicationSupplier Error:" + ex.Message, 1, StatusType.Informational);
            }
            return null;
        }


        /// <summary>
        /// Follows the treatment-level order: the override text is preserved before Instructions is
        /// overwritten. Here the split's instructions are replaced even when the incoming value is
        /// empty.
        /// </summary>
        private void UpdateTreatmentSplit(TreatmentSplit split, SplitData splitData, TreatmentData treatData, Treatment treat, int indentLevel)
        {
            if (treat.InstructionsOverriden && string.IsNullOrEmpty(split.InstructionsOverride))
            {
                split.InstructionsOverride = split.Instructions;
            }
            split.Instructions = splitData.FullInstructions;

            //We don't have to do anything is someone already set the serial, but it's null in the import
            //Null serial however, we should already needing re-import & setting
            //IN GENERAL we should be preferring null versus an actual value... consider using null per import.  Lets us detect deleted order at pharm a bit better
            //Without doing some crazy logic to see if a serial still exists in imports, or if one wasn't provided.
            if (string.IsNullOrEmpty(split.PharmacyUniqueId) && !string.IsNullOrEmpty(splitData.UniqueId))
            {
                split.PharmacyUniqueId = splitData.UniqueId;
            }

            // The same schedule-creation rules as at treatment level. The split's start date is
            // used, falling back to the treatment's start.
            if (treatData.AllowScheduleCreation.HasValue)
            {
                if (treatData.AllowScheduleCreation.Value && split.TreatmentSchedules.Count == 0 && !split.PRN)
                {
                    //create schedule if it doesn't exist in a sqlLite if we know it needs to exist
                    if (splitData.Schedules.Count > 0 || splitData.IsPRN)
                    {
                        split.PRN = splitData.IsPRN;
                        CreateTreatmentSchedule(splitData.IsPRN, treatData, splitData, split.StartDateTime ?? treat.StartDateTime.Value, split.TreatmentSchedules);
                        // The flag is cleared on the parent treatment, not on the split.
                        treat.NeedsReview = false; //false and NeedsReview reference the same thing kind of...these are meant to be "Invisible" to the SManager"
                    }
                }
            }
        }

        /// <summary>
        /// With a NewBarCode, the new code becomes primary and the incoming old code is kept as an
        /// alternate. Without one, the incoming code is added only when it equals neither the
        /// primary nor the whole alternate string. For example, with alternates A;B and an incoming
        /// B, AppendNewBarCode finds both codes already present and changes nothing.
        /// </summary>
        private void UpdateBarCodes(Treatment treatment, TreatmentData treatData, int indentLevel)
        {
            if (!string.IsNullOrEmpty(treatData.NewBarCode))
            {
                if (treatment.BarCode != treatData.NewBarCode)
                {
                    if (!string.IsNullOrEmpty(treatment.BarCode))
                    {
                        TraceMessage(3, indentLevel, string.Format("Switching BarCode from {0} to {1}", treatData.BarCode, treatData.NewBarCode));
                    }
                    AppendNewBarCode(treatment, treatData.NewBarCode, treatData.BarCode, false);
                }
            }
            else
            {
                if (treatment.BarCode != treatData.BarCode && treatment.AltBarCode != treatData.BarCode)
                {
                    if (!string.IsNullOrEmpty(treatment.BarCode))
                    {
                        TraceMessage(3, indentLevel, string.Format("Switching BarCode from {0} to {1}", treatment.BarCode, treatData.BarCode));
                    }
                    AppendNewBarCode(treatment, treatData.BarCode, treatment.BarCode, true);
                }
            }

            // An incoming alternate makes the incoming barcode primary again and keeps the
            // alternate next to it, unless both are already stored.
            if (!string.IsNullOrEmpty(treatData.AltBarCode))
            {
                AppendNewBarCode(treatment, treatData.BarCode, treatData.AltBarCode, true);
            }
        }

        /// <summary>
        /// Builds a list of the primary barcode followed by the semicolon-separated alternates. It
        /// does nothing only when both codes are already present and skipIfExists is set. For
        /// example, BarCode X with alternates Y;Z and a call with W, X and false gives BarCode W
        /// and alternates X;Y;Z.
        /// </summary>
        private void AppendNewBarCode(Treatment treatment, string barCode, string altBarCode, bool skipIfExists, int insertPos = 0)
        {
            List<string> barCodeStuffing = new List<string>();
            barCodeStuffing.Add(treatment.BarCode);

            if (treatment.AltBarCode != null)
            {
                foreach (string barCodeStuff in treatment.AltBarCode.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    barCodeStuffing.Add(barCodeStuff);
                }
            }

            if (!barCodeStuffing.Contains(barCode) || !barCodeStuffing.Contains(altBarCode) || !skipIfExists)
            {
                if (barCodeStuffing.Contains(barCode))
                {
                    barCodeStuffing.Remove(barCode);
                }
                // Any earlier copy is removed first, so the primary code never also appears among
                // the alternates.
                barCodeStuffing.Insert(0, barCode);
                if (!barCodeStuffing.Contains(altBarCode))
                {
                    // altBarCode goes directly after the primary only when it is not already in
                    // the list. An existing alternate keeps its position.
                    barCodeStuffing.Insert(1, altBarCode);
                }
                string[] newAlts = new string[barCodeStuffing.Count - 1];
                barCodeStuffing.CopyTo(1, newAlts, 0, newAlts.Length);

                treatment.BarCode = barCodeStuffing[0];
                treatment.AltBarCode = string.Join(";", newAlts);
            }
        }

        /// <summary>
        /// Returns true only when the stored RX code changed, and UpdateTreatment uses that to
        /// suppress the schedule-change note. A NewRXCode moves the incoming old code into
        /// AltPharmacyRXCode. A plain RXCode that matches neither stored code pushes the current
        /// primary into the alternate. Otherwise nothing changes and false is returned.
        /// </summary>
        private bool UpdateTreatmentRXCodes(Treatment treatment, TreatmentData treatData, int indentLevel)
        {

            if (!string.IsNullOrEmpty(treatData.NewRXCode))
            {
                if (treatment.PharmacyRXCode != treatData.NewRXCode)
                {
                    TraceMessage(3, indentLevel, "Switching RXCode from " + treatData.RXCode + " to " + treatData.NewRXCode);
                    treatment.AltPharmacyRXCode = treatData.RXCode;
                    treatment.PharmacyRXCode = treatData.NewRXCode;
                    return true;
                }
            }
            else
            {
                if (treatment.PharmacyRXCode != treatData.RXCode && treatment.AltPharmacyRXCode != treatData.RXCode)
                {
                    if (!string.IsNullOrEmpty(treatment.PharmacyRXCode))
                    {
                        TraceMessage(3, indentLevel, "Switching RXCode from '" + treatment.PharmacyRXCode + "' to '" + treatData.RXCode + "'");
                    }
                    else
                    {
                        TraceMessage(3, indentLevel, "Setting RXCode to '" + treatData.RXCode + "'");
                    }
                    treatment.AltPharmacyRXCode = treatment.PharmacyRXCode;
                    treatment.PharmacyRXCode = treatData.RXCode;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Acts only when both dates are set and the start is after the end. For example, with
        /// start on the 10th, end on the 5th and actual start on the 8th, the end becomes the 8th
        /// and then the start becomes the 8th. With an actual start on the 4th, the end stays the
        /// 5th and the start becomes the 4th.
        /// </summary>
        private void FixStartEndDates(Treatment treat, int indentLevel)
        {
            if (treat.StartDateTime != null && treat.EndDateTime != null)
            {
                if (treat.StartDateTime.Value > treat.EndDateTime.Value)
                {
                    if (treat.StartDateActual > treat.EndDateTime.Value)
                    {
                        TraceMessage(2, indentLevel, "Fixing Start/End Times so that End Date = Start Date Override.");
                        treat.EndDateTime = treat.StartDateActual;
                    }

                    if ((treat.StartDateTime > treat.StartDateActual) && (treat.StartDateTime > treat.EndDateTime))
                    {
                        treat.StartDateTime = treat.StartDateActual;
                    }
                    else
                    {
                        treat.EndDateTime = treat.StartDateTime;
                    }
                }
            }
        }

        /// <summary>
        /// Convenience overload that discards the notImportable result of the full SaveTreatment.
        /// </summary>
        private Treatment SaveTreatment(Treatment treatment, ValidationIssueLevel validationLevel, string patientName, int indentLevel, string treatmentTypeName, bool markForReview)
        {
            bool notImportable;
            return SaveTreatment(treatment, validationLevel, patientName, indentLevel, treatmentTypeName, markForReview, out notImportable);
        }

    }


}
