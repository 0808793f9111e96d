/*
 * Applies the order-level import rules for pharmacy data. It matches incoming treatment data to
 * stored orders through several identifiers and skips stale or flipped-back RX numbers. It turns
 * schedule time codes into clock times, first from facility common times and then from admin-time
 * keywords. It creates and updates standing orders, and it discontinues orders that are missing
 * from the feed or that belong to inactive patients. It also records reorder responses and closes
 * per-patient import logs. The methods share CurrentStats, ImportLog, _facilityDataInput and
 * _rxFilter, and they record the chosen branch with SetFlag.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using GalsaNex.Pharmacy.DataInterface.Processors;
using GalsaNex.Pharmacy.DataInterface.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace GalsaNex.Pharmacy.DataInterface
{
	public partial class DataConnection : BaseEngine
	{
		/// <summary>
		/// Returns a detached clone only for the three treatment subtypes tested here. A null
		/// input, any other subtype, or a clone attempt that throws returns the same instance that
		/// was passed in, because the exception is swallowed.
		/// </summary>
		protected Treatment ConvertToNonChildTreatment(Treatment qmTreatment)
		{
			if (qmTreatment != null)
			{
				try
				{
					if (qmTreatment is MedicationTreatment)
					{
						return ((MedicationTreatment)qmTreatment.DetachedClone());
					}
					else if (qmTreatment is PhysicalTreatment)
					{
						return ((PhysicalTreatment)qmTreatment.DetachedClone());
					}
					else if (qmTreatment is VitalSignTreatment)
					{
						return ((VitalSignTreatment)qmTreatment.DetachedClone());
					}
				}
				catch { }
			}
			return qmTreatment;
		}

		/// <summary>
		/// Does something only in multi-import-log mode. It closes the current import log and opens
		/// a new one for the same facility and patient, after folding CurrentStats into TotalStats.
		/// Any exception is only traced, so the caller continues.
		/// </summary>
		private void SaveAndStartNewImportLog(PatientData patient, AssistedLivingCenter alc, Guid patientGuid, TreatmentData treatData = null)
		{
			try
			{
				if (IsMultiImportLogMode)
				{
					// Captured before _facilityDataInput may be assigned below, so the final reset
					// clears only the temporary FacilityData built here and never data supplied by
					// the caller.
					var usingSuppliedFacilityData = _facilityDataInput != null;
					TotalStats.Add(CurrentStats);

					// Saving is allowed when the six order and patient counters sum above zero.
					// For example, 0 added, 1 updated and 0 deleted gives 1, so the log is saved.
					bool allowSave = CurrentStats.Orders.Added + CurrentStats.Orders.Updated + CurrentStats.Orders.Deleted +
									 CurrentStats.Patients.Added + CurrentStats.Patients.Deleted + CurrentStats.Patients.Updated > 0;
					if (allowSave || _recordWhenNoChangesDetected)
					{
						// The log is only reached without changes when
						// _recordWhenNoChangesDetected forces it, so the log is marked as a
						// no-change record.
						if (!allowSave)
						{
							FireStatusEvent("No Changes detected.", 1, StatusType.Informational);
							SetFlag(ProcessingFlags.NoChangesDetected);
						}

						if (!usingSuppliedFacilityData)
						{
							// Builds a one-patient FacilityData from the patient node. The current
							// pharmacy facility code is preferred over the facility's own code.
							_facilityDataInput = new FacilityData(patient.Node, _currentPharmacyAlcCode ?? alc.PharmacyALCCode, true);
							if (treatData != null)
							{
								// PatientList[0] is the single patient built from patient.Node
								// just above. Its treatments node must be initialised before the
								// one treatment is appended.
								_facilityDataInput.PatientList[0].InitTreatmentsNode();
								_facilityDataInput.PatientList[0].Treatments.Add(treatData);
							}
						}

						// With no treatment, the ?. operators give empty segments, so the
						// description reads like "First Last: : : ".
						ImportLog.SourceMessageDescription = patient.FirstName + " " + patient.LastName + ": " + treatData?.RXCode + ": " + treatData?.Title + ": " + treatData?.FullInstructions;
						ImportLog.ParsedMessageXml = ImportLogHelper.GetParsedMessageXml(_facilityDataInput, patient.PatientID, treatData?.UniqueId);
						ImportLog.SegregatedSourceEventMessage = ImportLogHelper.GetSourceEventMessage(_provider, SourceEventMessage, patient, treatData);
						// Falls back to the parsed XML when no segregated source message could be
						// produced for this patient or treatment.
						if (string.IsNullOrEmpty(ImportLog.SegregatedSourceEventMessage))
						{
							ImportLog.SegregatedSourceEventMessage = ImportLog.ParsedMessageXml;
						}

						ImportLog.AssistedLivingCenterGUID = alc.GetALCGuid();
						ImportLog.PatientGUID = patientGuid;

						// Passes true for a patient-level log, meaning there is no treatment.
						// After an order-level log, the order flags are cleared so they do not
						// carry into the next order's log.
						FinishImportLog(treatData == null);
						if (treatData != null)
						{
							ClearOrderFlags();
						}

						ImportLog.Save();
					}

					// The new log gets the same facility and patient GUIDs at once, so entries
					// written before the next save are attributed correctly.
					SetupImportLog(true);
					ImportLog.AssistedLivingCenterGUID = alc.GetALCGuid();
					ImportLog.PatientGUID = patientGuid;

					if (!usingSuppliedFacilityData)
					{
						_facilityDataInput = null;
					}
				}
			}
			catch (Exception Err)
			{
				ActivityLog.Trace(0, string.Format("Error in SaveAndStartNewImportLog: {0}", Err));
			}
		}

		/// <summary>
		/// Returns true when the incoming order should be ignored. This applies only when a stored
		/// treatment exists and its RX differs. A match on the stored alternate RX is treated as a
		/// flip back. Otherwise both RX codes must parse as integers, and the new one must be
		/// smaller by less than 500000. Example: stored 1200345 and new 1200100 differ by 245, so
		/// the order is skipped. Stored 900000 and new 100 differ by 899900, so the pair is treated
		/// as wrap-around and not skipped. Non-numeric codes are never skipped by that second rule.
		/// </summary>
		private bool CheckSkipOldRXNumber(TreatmentData treatData, Treatment existingTreat, int indentLevel)
		{
			if (existingTreat != null
				&& !RXNumbersMatch(treatData.RXCode, existingTreat.PharmacyRXCode))
			{
				//rx has changed...make sure it's not a flip "back"
				if (RXNumbersMatch(treatData.RXCode, existingTreat.AltPharmacyRXCode))
				{
					FireStatusEvent("Order '" + treatData.Title + "' will be ignored since it has already been flipped to RX " + existingTreat.PharmacyRXCode, indentLevel, StatusType.Warning);
					SetFlag(ProcessingFlags.OrderIgnoreOldRX);
					return true;
				}
				else
				{
					//lower number... might be a flip 'back' to a 'newer' order which means the numbers wrap around and get bigger
					//check for number being more than 500k less to eliminate this situation
					int newNum, oldNum;
					if (int.TryParse(treatData.RXCode, out newNum) && int.TryParse(existingTreat.PharmacyRXCode, out oldNum) && newNum < oldNum && Math.Abs(oldNum - newNum) < 500000)
					{
						FireStatusEvent(string.Format("Order '{0}' will be ignored since its RX number is smaller than existing one in GalsaNex. (Existing: {1} New: {2})", treatData.Title, oldNum, newNum), indentLevel, StatusType.Warning);
						SetFlag(ProcessingFlags.OrderIgnoreOldRX);
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Searches the cache in a fixed priority order and stops at the first hit. The order is
		/// unique id, RX, old RX, order request id, old unique id, then RX and old RX through the
		/// regex. Each hit sets a flag naming how it matched. With an empty or null cache, or when
		/// DoNotFlip is set, nothing is searched and null is returned. The request output is set
		/// only by the request-id step.
		/// </summary>
		private Treatment FindExistingOrderById(Patient galsaNexPatient, TreatmentData treatData, bool checkBeforeFlip, PatientOrdersCache allOrders, bool alcEnableOrderRequests,
			out bool requireFlipCheck, out TreatmentRequestItem request)
		{
			requireFlipCheck = checkBeforeFlip;
			request = null;
			Treatment existingTreat = null;
			if (allOrders != null && allOrders.Count > 0 && !treatData.DoNotFlip)
			{
				existingTreat = allOrders.FindTreatmentByUniqueId(galsaNexPatient.GUID, treatData.UniqueId);
				if (existingTreat != null)
				{
					SetFlag(ProcessingFlags.OrderMatchByUniqueId);
				}

				// Both plain RX steps run only when the incoming data allows RX matching.
				if (existingTreat == null && treatData.AllowRXMatch)
				{
					existingTreat = allOrders.FindTreatmentByRXId(galsaNexPatient.GUID, treatData.RXCode);
					if (existingTreat != null)
					{
						SetFlag(ProcessingFlags.OrderMatchByRx);
					}
				}

				if (existingTreat == null && treatData.AllowRXMatch)
				{
					existingTreat = allOrders.FindTreatmentByRXId(galsaNexPatient.GUID, treatData.OldRXCode);
					if (existingTreat != null)
					{
						SetFlag(ProcessingFlags.OrderMatchByOldRx);
					}
				}

				// Request-id matching also requires the facility to have order requests enabled.
				if (existingTreat == null && !string.IsNullOrEmpty(treatData.OrderRequestId) && alcEnableOrderRequests)
				{
					existingTreat = allOrders.FindTreatmentByRequestId(galsaNexPatient.GUID, treatData.OrderRequestId, out request);
					// The request-id flag needs both the treatment and its request item, because a
					// treatment alone is not treated as a request match.
					if (existingTreat != null && request != null)
					{
						SetFlag(ProcessingFlags.OrderMatchByRequestId);
					}
				}

				if (existingTreat == null && !string.IsNullOrWhiteSpace(treatData.OldUniqueId))
				{
					existingTreat = allOrders.FindTreatmentByUniqueId(galsaNexPatient.GUID, treatData.OldUniqueId);
					if (existingTreat != null)
					{
						SetFlag(ProcessingFlags.OrderMatchByOldUniqueId);
					}
					// Forced true whenever the old-unique-id step runs, even when it finds
					// nothing.
					requireFlipCheck = true;
				}

				// The last resort compares RX codes through the order's own RXMatchRegEx. It tries
				// the current RX first and then the old RX, if one is present.
				if (existingTreat == null && treatData.AllowRXMatch && !string.IsNullOrEmpty(treatData.RXMatchRegEx))
				{
					existingTreat = allOrders.FindTreatmentByRXId(galsaNexPatient.GUID, treatData.RXCode, false, treatData.RXMatchRegEx);
					if (existingTreat != null)
					{
						SetFlag(ProcessingFlags.OrderMatchByRx);
					}

					if (existingTreat == null && !string.IsNullOrEmpty(treatData.OldRXCode))
					{
						existingTreat = allOrders.FindTreatmentByRXId(galsaNexPatient.GUID, treatData.OldRXCode, false, treatData.RXMatchRegEx);
						if (existingTreat != null)
						{
							SetFlag(ProcessingFlags.OrderMatchByOldRx);
						}
					}
				}
			}
			return existingTreat;
		}

		/// <summary>
		/// An order is old when its end date is at or before the current local time. An order that
		/// ended one minute ago counts as old.
		/// </summary>
		internal bool IsOldOrder(TreatmentData treat)
		{
			return treat.EndDate <= DateTime.Now;
		}


		/// <summary>
		/// A requested order may only be linked to a manually entered treatment. A pharmacy-linked
		/// treatment gets a warning and is rejected.
		/// </summary>
		internal bool IsValidRequest(Treatment treat, TreatmentRequestItem request)
		{
			if (!treat.IsManual)
			{
				FireStatusEvent("Cannot link Requested order since it is already linked via RX number", 1, StatusType.Warning);
				return false;
			}

			return true;
		}
		private void ApplyTimeAndScheduleConversions(TreatmentDataList treatList, AssistedLivingCenter alc, bool applyCommonTimes, int indentLevel)
		{
			//Get common times into a hashtable/dictionary for lookup later
			Dictionary<string, CommonTime> commonTimes = new Dictionary<string, CommonTime>();
			if (applyCommonTimes)
			{
				foreach (CommonTime ct in UploadSupportDataCache.GetALCCommonTimes(alc))
				{
					if (!ct.IsAutoGenerated && !string.IsNullOrEmpty(ct.Alias) && !commonTimes.ContainsKey(ct.Alias.ToUpper()))
					{
						commonTimes.Add(ct.Alias.ToUpper(), ct);
					}
				}
			}

			foreach (TreatmentData treat in treatList)
			{
				ApplyTimeAndScheduleConversions(treat, treat.Schedules, commonTimes, indentLevel);

				foreach (SplitData split in treat.Splits)
				{
					ApplyTimeAndScheduleConversions(treat, split.Schedules, commonTimes, indentLevel);
					split.Validate();
				}

				treat.Validate();
			}
		}

		/// <summary>
		/// Walks the list backwards so removing the current schedule does not shift the entries
		/// still to visit. Schedules with a blank time code are left untouched.
		/// </summary>
		private void ApplyTimeAndScheduleConversions(TreatmentData treat, ScheduleDataList schedList, Dictionary<string, CommonTime> commonTimes, int indentLevel)
		{
			List<string> adminTimeFlags = new List<string>();

			for (int i = schedList.Count - 1; i >= 0; i--)
			{
				ScheduleData sched = schedList[i];
				// A common time whose alias matches the time code, ignoring case, overrides the
				// pharmacy's start time, end time and common-time id.
				if (string.IsNullOrWhiteSpace(sched.TimeCode)) continue;

				//1. Check if CommonTimeList[] need applying
				CommonTime commonTime = null;
				//look for common times first and apply/overwrite if possible...it pharmacy didn't send proper one
				if (!string.IsNullOrEmpty(sched.TimeCode) && commonTimes.ContainsKey(sched.TimeCode.ToUpper()))
				{
					commonTime = commonTimes[sched.TimeCode.ToUpper()];
					sched.TimeOfDay = commonTime.Time;
					sched.TimeOfDayEnd = commonTime.TimeEnd;
					sched.CommonTimeId = commonTime.GUID;
					// TimeEnd is nullable, so a common time without an end adds an empty EndTime
					// to the message.
					FireStatusEvent(string.Concat("Setting Schedule to CommonTime=", sched.TimeCode, ", StartTime=", commonTime.Time.ToShortTimeString(), ", EndTime=", commonTime.TimeEnd?.ToShortTimeString()), 4, StatusType.Informational);
					sched.ClearValidationIssues();
					// Keeps every treatment issue except those containing both the
					// unrecognized-admin-times text and this time code. An issue that lists
					// several codes is dropped whole when it names this one. The Contains check
					// stops an issue from being added twice after the clear.
					try
					{
						//remove alc common times validation issue since we resolved it here
						var unrecognizedAdminTimesIssues =
							from issue in treat.ValidationIssues.Cast<ValidationIssue>()
							where !issue.Text.Contains("Unrecognized Admin Times Specified:") || !issue.Text.Contains(sched.TimeCode)
							select issue;
						ValidationIssue[] unrecognizedAdminTimesIssuesToKeep = unrecognizedAdminTimesIssues.ToArray();
						treat.ClearValidationIssues();
						foreach (ValidationIssue issue in unrecognizedAdminTimesIssuesToKeep)
						{
							if (!treat.ValidationIssues.Contains(issue))
							{
								treat.ValidationIssues.Add(issue);
							}
						}
					}
					catch (Exception error)
					{
						ActivityLog.Trace(0, "Remove CommonTime Validation Exception in DataConnection.ApplyTimeAnsScheduleConversions(): " + error.Message);
					}
					sched.Validate();
				}

				// Runs after the common-time step, so only schedules still without a valid time
				// reach the admin-time keyword conversion.
				if (!sched.IsValidTimeOfDay)
				{
					DateTime? timeOfDayEnd = null;
					string calculatedAdminTimeKeyword = "";
					DateTime? adminTime = ProviderUtils.CalculateAdminTime(sched.TimeCode, ref calculatedAdminTimeKeyword, ref timeOfDayEnd);
					if (adminTime != null)
					{
						sched.TimeOfDay = adminTime.Value;
						sched.TimeOfDayEnd = timeOfDayEnd;
						sched.ClearValidationIssues();
						sched.Validate();
					}
					else
					{
						//check if we should
						if (!ProviderUtils.ApplyAdminTimeFlag(sched.TimeCode, treat))
						{
							adminTimeFlags.Add(sched.TimeCode);
						}

						schedList.Remove(sched);
					}
				}
			}

			//clear 'incorrect' admin time flags
			ProviderUtils.CleanInvalidAdminTimes(adminTimeFlags);

			// Whatever remains becomes one Important issue, for example "Unrecognized Admin Times
			// Specified: XQ,ZZ".
			if (adminTimeFlags.Count > 0)
			{
				treat.ValidationIssues.AddIssue(ValidationIssueLevel.Important, "Unrecognized Admin Times Specified: " + string.Join(",", adminTimeFlags.ToArray()));
			}

		}

		/// <summary>
		/// A keyword-only pass over each treatment's schedules and its splits' schedules. Unlike
		/// ApplyTimeAndScheduleConversions, it uses no common times and does not validate the
		/// treatments or splits afterwards.
		/// </summary>
		private void ApplyAdminTimeKeywords(TreatmentDataList treatList)
		{
			foreach (TreatmentData treat in treatList)
			{
				ApplyAdminTimeKeywords(treat, treat.Schedules);

				foreach (SplitData split in treat.Splits)
				{
					ApplyAdminTimeKeywords(treat, split.Schedules);
				}
			}
		}
		/// <summary>
		/// Reads the raw time-of-day text instead of the time code. It ignores the result of
		/// ApplyAdminTimeFlag and adds no unrecognized-times issue, and it removes every schedule
		/// it cannot convert. The loop runs backwards for the same removal reason as above.
		/// </summary>
		private void ApplyAdminTimeKeywords(TreatmentData treat, ScheduleDataList schedList)
		{
			for (int i = schedList.Count - 1; i >= 0; i--)
			{
				ScheduleData sched = schedList[i];
				if (!sched.IsValidTimeOfDay)
				{
					DateTime? endTimeOfDay;
					endTimeOfDay = null;
					string calculatedAdminTimeKeyword = "";
					DateTime? adminTime = ProviderUtils.CalculateAdminTime(sched.TimeOfDayRaw, ref calculatedAdminTimeKeyword, ref endTimeOfDay);
					if (adminTime != null)
					{
						sched.TimeOfDay = adminTime.Value;
						sched.TimeOfDayEnd = endTimeOfDay;
						sched.ValidationIssues.Clear();
						sched.Validate();
					}
					else
					{
						ProviderUtils.ApplyAdminTimeFlag(sched.TimeOfDayRaw, treat);
						schedList.Remove(sched);
					}
				}
			}
		}



		/// <summary>
		/// Marks a superseded treatment so identifier lookups stop matching it. The unique id gets
		/// an "_old" suffix, and the RX and alternate RX codes get a "_" prefix. The guards make
		/// repeat calls harmless: "123" becomes "_123" once and then stays "_123". Empty values are
		/// left as they are.
		/// </summary>
		private void InvalidateObsoleteTreatment(TreatmentData treatData, Treatment obsoleteTreatment)
		{
			if (!string.IsNullOrEmpty(obsoleteTreatment.PharmacyUniqueId) && !obsoleteTreatment.PharmacyUniqueId.EndsWith("_old"))
			{
				obsoleteTreatment.PharmacyUniqueId = obsoleteTreatment.PharmacyUniqueId + "_old";
			}

			if (!string.IsNullOrEmpty(obsoleteTreatment.PharmacyRXCode) && !obsoleteTreatment.PharmacyRXCode.StartsWith("_"))
			{
				obsoleteTreatment.PharmacyRXCode = "_" + obsoleteTreatment.PharmacyRXCode;
			}

			if (!string.IsNullOrEmpty(obsoleteTreatment.AltPharmacyRXCode) && !obsoleteTreatment.AltPharmacyRXCode.StartsWith("_"))
			{
				obsoleteTreatment.AltPharmacyRXCode = "_" + obsoleteTreatment.AltPharmacyRXCode;
			}
		}

		/// <summary>
		/// Handles a standing (informational) order. Data with critical issues is only reported. A
		/// stored order is updated only when the data is not insert-only and the order is
		/// pharmacy-owned; otherwise the method returns early, skipping both the save and the
		/// continuation step. A new order is created only if it has not ended and is not a supply.
		/// Any order that results is saved and added to the cache.
		/// </summary>
		private void ProcessStandingOrder(TreatmentData treatData, Patient galsaNexPatient, PatientOrdersCache allOrders, string patientName, string patientId, AssistedLivingCenter alc, ImportSettings importSettings, int indentLevel)
		{
			if (treatData.ValidationIssues.AllIssues.Level >= ValidationIssueLevel.Critical)
			{
				FireTreatmentStatusMessage(treatData, patientName, true, patientId, indentLevel);
				return;
			}

			// The RX code takes part in the lookup only when RX matching is allowed; otherwise
			// only the unique id is used.
			StandingOrder existingOrder = allOrders.FindStandingOrder(galsaNexPatient.GUID, treatData.AllowRXMatch ? treatData.RXCode : null, treatData.UniqueId);

			FireTreatmentStatusMessage(treatData, patientName, existingOrder == null, patientId, indentLevel);
			if (existingOrder != null)
			{
				if (!treatData.InsertOnly && existingOrder.IsOwnedByPharmacy)
				{
					UpdateStandingOrder(existingOrder, treatData, importSettings, indentLevel);

					CheckForMovedOrder(existingOrder, allOrders, galsaNexPatient, treatData, alc, indentLevel);
				}
				else
				{
					return;
				}
			}
			else
			{
				if (!IsOldOrder(treatData) && !treatData.IsSupply)
				{
					TraceMessage(1, indentLevel, $"New {treatData.DataTypeName}: '{treatData.Title}'");
					TraceMessage(2, indentLevel, $"Instructions: '{treatData.Instructions}'");
					existingOrder = CreateStandingOrder(galsaNexPatient, treatData, importSettings, indentLevel);
					CheckForMovedOrder(existingOrder, allOrders, galsaNexPatient, treatData, alc, indentLevel);
				}
				else
				{
					TraceMessage(2, indentLevel, $"[{treatData.UniqueIdDescription}] Old Order '{treatData.Title}' Skipped.  End Date='{treatData.EndDate.ToShortDateString()}'");
				}
			}

			// existingOrder is still null here when an old or supply order was skipped, so nothing
			// is saved.
			if (existingOrder != null)
			{
				//do the save and change tracking
				StandingOrder updatedOrder = SaveStandingOrder(existingOrder, treatData.ValidationIssues.AllIssues.Level, patientName, indentLevel);
				if (updatedOrder != null)
				{
					allOrders.AddSaved(updatedOrder);
				}
			}

			// Continuation handling applies only when the order has an instruction sequence number
			// and names a different original source id. The original is ended and saved only if it
			// is still active.
			if (treatData.InstructionsSeqNo != null && treatData.OriginalSourceUniqueId != null && treatData.OriginalSourceUniqueId != treatData.UniqueId)
			{
				StandingOrder originalOrder = allOrders.FindStandingOrder(galsaNexPatient.GUID, null, treatData.OriginalSourceUniqueId);
				if (originalOrder != null && originalOrder.IsActive)
				{
					//this is another VA thing where the original order is dc'd since the instructions are being continued under a new one
					//i.e. seq 1+ orders in vitria
					originalOrder.EndDate = DateTime.Today;
					TraceMessage(1, indentLevel, "Existing order DC'd because it is now a continuation of another order.");
					SaveStandingOrder(originalOrder, treatData.ValidationIssues.AllIssues.Level, patientName, indentLevel);
				}
			}
		}

		/// <summary>
		/// Changes nothing; it only warns. Title, full instructions and barcode are compared
		/// case-insensitively with the stored treatment, and every field that differs is listed. If
		/// only the barcode differs, the message ends "(Changed:BarCode)".
		/// </summary>
		private void CheckInsertOnlyTreatmentForChanges(Treatment existingTreat, TreatmentData treatData, string patientName, int indentLevel)
		{
			//in 'insert mode', make sure important things haven't changed 
			List<string> valuesChanged = new List<string>();

			if (!treatData.Title.Equals(existingTreat.Description, StringComparison.InvariantCultureIgnoreCase))
			{
				valuesChanged.Add("Description");
			}

			if (!treatData.FullInstructions.Equals(existingTreat.Instructions, StringComparison.InvariantCultureIgnoreCase))
			{
				valuesChanged.Add("Instructions");
			}

			if (!treatData.BarCode.Equals(existingTreat.BarCode, StringComparison.InvariantCultureIgnoreCase))
			{
				valuesChanged.Add("BarCode");
			}

			if (valuesChanged.Count > 0)
			{
				string warningMsg = string.Format("Skipping 'Insert Only' Treatment '{0}' for '{1}', but the data does not match (Changed:{2})",
								   treatData.Title, patientName, string.Join(",", valuesChanged.ToArray()));
				FireStatusEvent(warningMsg, indentLevel, StatusType.Warning);
			}
		}

		/// <summary>
		/// Runs reorder processing for one facility and honours SaveValid. Any failure is reported
		/// as critical and traced, then rethrown as FacilityUploadException so the caller aborts
		/// that facility.
		/// </summary>
		private void ProcessAllPendingReorders(AssistedLivingCenter alc, int indentLevel)
		{
			try
			{
				ReorderProcessor reorderProcessor = new ReorderProcessor(GetReorderProvider(alc.GetALCGuid(), alc.OrganizationId), this, alc, UploadMethods.Reorder);
				reorderProcessor.SaveData = this.SaveValid;
				reorderProcessor.ProcessData();
			}
			catch (Exception ex)
			{
				FireStatusEvent(string.Format("Facility '{0}' Reorders Aborted with Error: {1}", alc.Name, GetExceptionDescription(ex)), 0, StatusType.Critical);
				TraceMessage(1, 0, "Exception Details:" + ex.ToString());
				throw new FacilityUploadException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Returns false and sets a flag when the treatment has no active reorder, whether the GUID
		/// is null or empty. Otherwise it returns true, even when SaveValid prevents the status
		/// update. A successful response maps to received-by-pharmacy and a failed one to rejected.
		/// </summary>
		private bool ProcessReorderResponse(Treatment qmTreatment, bool success, string reorderStatusDetails)
		{
			if (qmTreatment.ActiveReorderGUID == null || qmTreatment.ActiveReorderGUID == Guid.Empty)
			{
				FireStatusEvent("Order does not have any active Reorder Requests.  Cannot update Reorder Status.", 1, StatusType.Informational);
				SetFlag(ProcessingFlags.OrderIgnoreNoReorderMatch);
				return false;
			}

			if (SaveValid)
			{
				ReorderProcessor.UpdateReorderStatus(qmTreatment.ActiveReorderGUID.Value, qmTreatment.Description,
					success,
					success ? ReorderStatus.ReceivedByPharmacy /*3*/: ReorderStatus.Rejected /*10*/,
					reorderStatusDetails);
			}
			else
			{
				FireStatusEvent("Skipping Reorder update because SAVE NONE is specified.", 2, StatusType.Informational);
			}

			return true;

		}


		/// <summary>
		/// Makes two passes over the patient's cached orders, first treatments and then standing
		/// orders. An order is discontinued and saved when it meets all of these: it is absent from
		/// the incoming list by unique id, RX or alternate RX; it carries at least one of RX or
		/// unique id; it passes the RX filter; and it has not yet ended.
		/// </summary>
		private void DiscontinueMissingOrders(TreatmentDataList treatmentList, PatientOrdersCache allOrders, Guid patientGUID, string patientName, AssistedLivingCenter alc, int indentLevel)
		{
			TraceMessage(1, indentLevel, "Checking for Discontinued Orders...");
			foreach (Treatment treat in allOrders.GetAllOrders(patientGUID))
			{
				Thread.Sleep(1);
				if (!TreatmentExistsInList(treatmentList, treat.PharmacyUniqueId, treat.PharmacyRXCode, treat.AltPharmacyRXCode))
				{
					// Orders with neither an RX code nor a unique id are never discontinued here.
					if (!string.IsNullOrEmpty(treat.PharmacyRXCode) || !string.IsNullOrEmpty(treat.PharmacyUniqueId))
					{
						if (IncludeInMissingCheck(treat.PharmacyRXCode))
						{
							if (treat.EndDateTime > DateTime.Now)
							{
								FireStatusEvent("Order '" + treat.Description + "' No longer found in Pharmacy Database.", indentLevel, StatusType.Informational);
								// Treatments end at the hour-rounded time from
								// RoundDateTimeToHour, while standing orders below simply end
								// today.
								DiscontinueTreatment(treat, RoundDateTimeToHour(DateTime.Now, -1), true, alc.ReviewEnabledForType(treat), "Order no longer in Pharmacy Database.");
								SaveTreatment(treat, ValidationIssueLevel.None, patientName, indentLevel, "Order", alc.ReviewEnabledForType(treat));
							}
						}
					}
				}
			}

			foreach (StandingOrder standOrder in allOrders.GetExistingStandingOrders(patientGUID))
			{
				Thread.Sleep(1);
				// Only pharmacy-owned standing orders are checked. They have no alternate RX, so
				// the RX code is passed in both RX positions.
				if (standOrder.IsOwnedByPharmacy && !TreatmentExistsInList(treatmentList, standOrder.PharmacyUniqueId, standOrder.PharmacyRXCode, standOrder.PharmacyRXCode))
				{
					if (!string.IsNullOrEmpty(standOrder.PharmacyRXCode) || !string.IsNullOrEmpty(standOrder.PharmacyUniqueId))
					{
						if (IncludeInMissingCheck(standOrder.PharmacyRXCode))
						{
							if (standOrder.EndDate > DateTime.Today)
							{
								FireStatusEvent("Informational Order '" + standOrder.Title + "' No longer found in Pharmacy Database.", indentLevel, StatusType.Informational);
								DiscontinueStandingOrder(standOrder, DateTime.Today);
								SaveStandingOrder(standOrder, ValidationIssueLevel.None, patientName, indentLevel);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// A blank _rxFilter lets every order through. Otherwise an empty RX fails, and a non-empty
		/// one must match the pattern somewhere in the string. Example: the filter "^7" passes
		/// "7001" and fails "8001".
		/// </summary>
		private bool IncludeInMissingCheck(string rxNumber)
		{
			//hi-jacking the dco filter for this, if filter is blank, then all pass
			if (string.IsNullOrEmpty(_rxFilter))
			{
				return true;
			}
			//if there is a filter, must meet it!
			return (!string.IsNullOrEmpty(rxNumber) && Regex.IsMatch(rxNumber, _rxFilter));
		}

		private void DiscontinueAllOrdersForInActivePatient(Patient qmPatient,
					PatientOrdersCache allOrders, ImportSettings importSettings,
					AssistedLivingCenter alc, int indentLevel)
		{
			//time within the hour since rounding up...keep it will in actual hour so the UI view isn't confused
			DateTime dcDateTime = RoundDateTimeToHour(DateTime.Now, -1);

			// Treatments that were saved are added back to the cache so later steps see the new
			// state. Standing orders are saved but not added back.
			foreach (Treatment treat in allOrders.GetAllOrders(qmPatient.GUID))
			{
				Treatment savedTreat = null;
				DiscontinueOrderForInactivePatient(treat, dcDateTime, qmPatient.FullName,
					qmPatient.IsActive, importSettings, alc, indentLevel, out savedTreat);
				if (savedTreat != null)
				{
					allOrders.AddSaved(savedTreat);
				}
			}

			foreach (StandingOrder standOrder in allOrders.GetExistingStandingOrders(qmPatient.GUID))
			{
				DiscontinueStandingOrderForInactivePatient(standOrder, qmPatient.FullName,
					importSettings, indentLevel);
			}
		}

		/// <summary>
		/// Only orders ending after today are touched. Facility-owned and pharmacy-owned orders
		/// each need their own auto-discontinue setting. A discontinued order ends today and counts
		/// as a deleted order.
		/// </summary>
		private void DiscontinueStandingOrderForInactivePatient(StandingOrder order, string patientName, ImportSettings importSettings, int indentLevel)
		{
			if (order.EndDate > DateTime.Today)
			{
				if ((order.IsOwnedByFacility && importSettings.AutoDCFacilityOrders)
					|| (order.IsOwnedByPharmacy && importSettings.AutoDCPharmacyOrders))
				{
					if (order.EndDate > DateTime.Today)
					{
						FireStatusEvent(string.Format("Discontinuing Info Order '{0}' for inactive patient '{1}'.",
							order.Title, patientName), indentLevel, StatusType.Informational);
						order.EndDate = DateTime.Today;
						SaveStandingOrder(order, ValidationIssueLevel.None, patientName, indentLevel);
						CurrentStats.Orders.Deleted++;
					}
				}
			}
		}

		/// <summary>
		/// Acts only when the actual end is later than dcDateTime. Manual orders need the facility
		/// auto-discontinue setting and pharmacy orders need the pharmacy setting.
		/// </summary>
		private void DiscontinueOrderForInactivePatient(Treatment treat, DateTime dcDateTime, string patientName,
					bool patientIsActive, ImportSettings importSettings, AssistedLivingCenter alc,
					int indentLevel, out Treatment savedTreat)
		{
			savedTreat = null;
			if (treat.EndDateActual > dcDateTime)
			{
				if ((treat.IsManual && importSettings.AutoDCFacilityOrders) ||
					  (!treat.IsManual && importSettings.AutoDCPharmacyOrders))
				{
					SetFlag(ProcessingFlags.OrderDCInactivePatient);
					FireStatusEvent("Discontinuing Order '" + treat.Description + "' for inactive patient '" + patientName + "'.", indentLevel,
									 StatusType.Informational);
					// An end-date override later than the discontinue time is pulled back to it,
					// so the override cannot keep the order running.
					if (treat.IsEndDateOverridden)
					{
						if (treat.EndDateOverride.Value > dcDateTime)
						{
							FireStatusEvent("Updating End Date Override for Order '" + treat.Description + "' for inactive patient '" + patientName + "'.",
								indentLevel, StatusType.Informational);
							treat.EndDateOverride = dcDateTime;
						}
					}
					// Review-only discontinuation applies only to pharmacy orders, when review is
					// enabled for that type and the patient is still active.
					bool reviewOnly = alc.ReviewEnabledForType(treat) && !treat.IsManual && patientIsActive;
					DiscontinueTreatment(treat, dcDateTime, true, reviewOnly, null, patientIsActive, true, importSettings.PreventBackDating);
					savedTreat = SaveTreatment(treat, ValidationIssueLevel.None, patientName, indentLevel, "Order", reviewOnly);
					CurrentStats.Orders.Deleted++;
				}
			}
		}
	}
}
