/*
 * Saves treatments and standing orders, reports each outcome as a status event and counts it in
 * CurrentStats, and finds a patient by pharmacy code. Both save methods choose whether to write
 * from SaveAll, SaveValid and the validation level. They write through SaveObjectWithRetry. On
 * failure they raise a status event, call SetResultException and return null. SaveTreatment also
 * reads the _treatmentPhysicianInfo field and clears it on every exit. The other helpers copy
 * input data to an optional InputDataWriter in StartFacility, AppendPatientTreatments, Close
 * order, copy status messages into CommandResult traces, and round times to the hour.
 */
using System;
using System.Xml;
using System.Linq;
using System.Windows.Forms;
using System.Security;
using DortaRex.GalsaNex.Objects.Business;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using GalsaNex.Pharmacy.DataInterface.HL7Response;
using DortaRex.GalsaNex.Core;
using GalsaNex.Pharmacy.DataInterface.Commands;
using DortaRex.GalsaNex.Objects.Commands;

namespace GalsaNex.Pharmacy.DataInterface
{
  public partial class DataConnection : BaseEngine
  {
    #region Treatment Saving 

    /// <summary>
    /// Returns the saved treatment, or the unsaved treatment when the save is skipped or blocked.
    /// Returns null when nothing changed, when the treatment is not savable, or on any exception.
    /// saved becomes true only after SaveObjectWithRetry returns a result that passes the version
    /// check.
    /// </summary>
    private Treatment SaveTreatment(Treatment treatment, ValidationIssueLevel validationLevel, string patientName, int indentLevel, string treatmentTypeName, bool markForReview, out bool saved)
    {
      Treatment result = null;
      saved = false;
      // Runs before IsDirty and ChangedProperties are read, so any change it makes is seen by both
      // checks below.
      this.FixStartEndDates(treatment, indentLevel);

      try
      {
        if (treatment.IsDirty || treatment.IsNew || treatment.IsDeleted)
        {
          // Counts as discontinued only when EndDateTime is among the changed properties and its
          // date is today or earlier. An end moved to yesterday gives Discontinued; one moved to
          // next week gives Updated.
          bool orderDiscontinued = (Array.IndexOf(treatment.ChangedProperties, "EndDateTime") >= 0 && treatment.EndDateTime.HasValue && treatment.EndDateTime.Value.Date <= DateTime.Today);
          // Order of precedence is New, Deleted, Discontinued, Updated. The verb drives both the
          // status text and the statistics switch below.
          string operationVerb = treatment.IsNew ? "New" : treatment.IsDeleted ? "Deleted" : orderDiscontinued ? "Discontinued" : "Updated";

          if (treatment.IsSavable)
          {
            string changedProps = string.Empty;

            if (!treatment.IsNew && !treatment.IsDeleted)
            {
              changedProps = String.Join(",", treatment.ChangedProperties);
              // Contains runs on the comma-joined list, so any changed property whose name
              // contains Instructions or Description as a substring also triggers the CHANGED
              // acknowledgement.
              if (changedProps.Contains("Instructions") || changedProps.Contains("Description"))
              {
                treatment.MarkForAcknowledgement("CHANGED", "Changed: " + changedProps);
              }

              // Review status is set only for medication treatments that already exist, and only
              // when the caller asks for it.
              if (markForReview && treatment is MedicationTreatment)
              {
                treatment.InitReviewStatus(DortaRex.GalsaNex.Objects.Business.TreatmentReview.ReviewType.Changed, false);
              }
            }
            if (treatment.IsNew)
            {
              // Mark as New
              treatment.MarkForAcknowledgement("NEW", "");
            }

            ActivityLog.Trace(0, String.Format("Checking to see if we can save... SaveAll={0}, SaveValid = {1}, validationLevel={2}, treatment.IsNew={3}", SaveAll, SaveValid, validationLevel, treatment.IsNew));
            // Under SaveValid, existing treatments pass at any validation level; only new ones
            // must be at or below Critical. With SaveAll false and SaveValid true, a new treatment
            // above Critical is not saved, while an update at the same level is.
            if (SaveAll || (SaveValid && ((validationLevel <= ValidationIssueLevel.Critical) || !treatment.IsNew)))
            {
              ActivityLog.Trace(0, "In Save Section");
              // Attempt to save object
              if (treatment.PatientGuid == Guid.Empty)
              {
                // A treatment with no patient is returned unsaved, with saved left false. It still
                // reaches the status message and the statistics below.
                FireStatusEvent("Cannot Save Order - Patient GUID is blank.", 1);
                TraceMessage(1, indentLevel, "Cannot Save Order - Patient GUID is blank.");
                result = treatment;
              }
              else
              {
                // Taken before the save so the check after it can tell whether a new revision was
                // written.
                int startVersion = treatment.RecordVersion;
                treatment.PharmacyAllowManualSplits = Pharmacy.AllowManualSplits;
                ActivityLog.Trace(0, String.Format("RecordVersion={0}, AllowManualSplits={1}", startVersion, treatment.PharmacyAllowManualSplits));
                // Prescriber data is written only when the physician info has no Id and a facility
                // is current. The returned id becomes PrescriberId. The facility's cached
                // physicians are then cleared so later lookups see the new entry.
                if (_treatmentPhysicianInfo != null && _treatmentPhysicianInfo.Id == Guid.Empty && _currentAlc != null)
                {
                  ActivityLog.Trace(0, "Updating Prescriber Info");
                  treatment.PrescriberId = UpdatePhysicianInfoCommand.UpdatePhysicianInfo(_treatmentPhysicianInfo, false, _currentAlc.Value);
                  UploadSupportDataCache.ClearPhysicians(_currentAlc.Value);
                }

                FireStatusEvent("Saving Treatment.", 1);

                try
                {
                  // Up to 5 attempts. Both catch blocks record the failure on CommandResult and
                  // rethrow to the outer catch.
                  result = this.SaveObjectWithRetry<Treatment>(treatment, 5, indentLevel);
                }
                catch (System.Security.SecurityException secEx)
                {
                  CommandResult.ErrorCode = ApplicationErrorCode.Security;
                  CommandResult.SetStatus(StatusCodeEnum.CriticalAppErrors, "Security", "Account does not have permission to save this transaction.", secEx.StackTrace);
                  ActivityLog.Trace(0, String.Format("Failed to Save Treatment: {0}", secEx));

                  throw;
                }
                catch (Exception ex)
                {
                  CommandResult.ErrorCode = ApplicationErrorCode.SaveTreatmentError;
                  CommandResult.SetStatus(StatusCodeEnum.CriticalAppErrors, "SaveError", "Unable to save this transaction. " + ex.Message, ex.StackTrace);
                  ActivityLog.Trace(0, String.Format("Failed to Save Treatment: {0}", ex));

                  throw;
                }

                // A version no higher than the starting one means nothing was written, unless it
                // is 1 or less. Start 3 with result 3 throws, while start 1 with result 1 is
                // accepted.
                if (result.RecordVersion <= startVersion && result.RecordVersion > 1)
                {
                  ActivityLog.Trace(0, "Failed to Save Treatment: Version was not incremented.");

                  throw new ObjectNotSavedExcetpion("Order", treatment.GUID, "Version was not incremented.");
                }
                // Saved counts only real writes; the verb switch below counts every savable
                // change, whether saved or not.
                CurrentStats.Orders.Saved++;
                ActivityLog.Trace(0, "Order Saved Successfully");
                saved = true;
              }
            }
            else
            {
              // With no validation issues, only the SaveAll and SaveValid switches refused the
              // save, so the message reports those.
              if (validationLevel == ValidationIssueLevel.None)
              {
                this.FireStatusEvent(String.Format("Failed to save, No validation issues detected. SaveAll = {0},  SaveValid = {1}", SaveAll, SaveValid), indentLevel, StatusType.Error);
              }
              else
              {
                // Don't save 
                this.FireStatusEvent(String.Format("Failed to save because of validation level = {0}", validationLevel), indentLevel, StatusType.Error);
              }
              result = treatment;
            }

            string msg = operationVerb + " " + treatmentTypeName + " for '" + patientName + "': '" + treatment.Description + "'" +
                        ((changedProps.Length > 0) ? "(Changed: " + changedProps + ")" : "") +
                        (saved ? " [Saved]" : " [Not Saved]");

            this.FireStatusEvent(msg, indentLevel, StatusType.UpdateNotes);

            // Discontinued orders add to the Deleted counter. The Deleted verb has no case and
            // adds to no counter here.
            switch (operationVerb)
            {
              case "New":
                CurrentStats.Orders.Added++;
                break;
              case "Discontinued":
                CurrentStats.Orders.Deleted++;
                break;
              case "Updated":
                CurrentStats.Orders.Updated++;
                break;
            }
          }
          else
          {
            // Not saveable, Fail
            string failReason = String.Empty;
            // The descriptions of the broken rules are joined into one message, reported as
            // critical and stored as the result exception. result stays null.
            foreach (var rule in treatment.BrokenRulesCollection)
            {
              failReason += rule.Description + " ";
            }

            string errorMessage = (treatmentTypeName + " '" + treatment.Description + "' for '" + patientName + "' Cannot be Saved for the following reason(s):" + failReason.Trim());

            this.FireStatusEvent(errorMessage, indentLevel, StatusType.Critical);
            this.SetResultException(new FacilityUploadException(errorMessage));
          }
        }
        else if (_treatmentPhysicianInfo != null && SaveAll && _currentAlc != null)
        {
          // No change to treatment, but need to update physician data for next processing
          // Do so but don't let exceptions stop the save.
          try
          {
            // Runs only when the treatment itself is unchanged. Errors are swallowed so the caller
            // still gets its null result.
            UpdatePhysicianInfoCommand.UpdatePhysicianInfo(_treatmentPhysicianInfo, false, _currentAlc.Value);
            UploadSupportDataCache.ClearPhysicians(_currentAlc.Value);
          }
          catch { }
        }
        return result;
      }
      catch (Exception ex)
      {
        // Every failure ends here, including the rethrown save errors and the version check: it is
        // reported, stored through SetResultException, and null is returned.
        this.FireStatusEvent(
          String.Format("Treatment '{0}' for '{1}' Failed to Save With Error: {2}", treatment.Description, patientName, GetExceptionDescription(ex))
                                , indentLevel, StatusType.Critical);
        this.SetResultException(ex);
        return null;
      }
      finally
      {
        // Physician info applies to one treatment only. It is cleared on every exit, exceptions
        // included, so it cannot carry over into the next SaveTreatment call.
        _treatmentPhysicianInfo = null;
      }
    }

    /// <summary>
    /// Follows SaveTreatment's flow without the patient, version and physician steps. It makes one
    /// save attempt. Under SaveValid it needs a level at or below Critical even for existing
    /// orders. It returns null when nothing changed.
    /// </summary>
    private StandingOrder SaveStandingOrder(StandingOrder order, ValidationIssueLevel validationLevel, string patientName, int indentLevel)
    {
      StandingOrder result = null;

      try
      {
        if (order.IsDirty || order.IsNew || order.IsDeleted)
        {
          // EndDate is not nullable, so any changed end date on or before today marks the order
          // Discontinued.
          bool orderDiscontinued = (Array.IndexOf(order.ChangedProperties, "EndDate") >= 0 && order.EndDate.Date <= DateTime.Today);
          string operationVerb = order.IsNew ? "New" : order.IsDeleted ? "Deleted" : orderDiscontinued ? "Discontinued" : "Updated";

          if (order.IsSavable)
          {
            string changedProps = string.Empty;

            if (!order.IsNew && !order.IsDeleted)
            {
              changedProps = String.Join(",", order.ChangedProperties);
            }

            bool saved = false;

            if (SaveAll || (SaveValid && (validationLevel <= ValidationIssueLevel.Critical)))
            {
              // Attempt to save object
              result = this.SaveObjectWithRetry<StandingOrder>(order, 1, indentLevel);
              // An exception from the save skips this counter; the catch below reports it and
              // returns null.
              CurrentStats.Orders.Saved++;
              saved = true;
            }
            else
            {
              result = order;
            }

            string msg = operationVerb + " Informational Order for " + "'" + patientName + "': '" + order.Title + "'" +
                  ((changedProps.Length > 0) ? "(Changed: " + changedProps + ")" : "") +
                  (saved ? " [Saved]" : " [Not Saved]");
            this.FireStatusEvent(msg, indentLevel, StatusType.UpdateNotes);

            switch (operationVerb)
            {
              case "New":
                CurrentStats.Orders.Added++;
                break;
              case "Discontinued":
                CurrentStats.Orders.Deleted++;
                break;
              case "Updated":
                CurrentStats.Orders.Updated++;
                break;
            }
          }
          else
          {
            // Not saveable, Fail
            string failReason = String.Empty;
            foreach (var rule in order.BrokenRulesCollection)
            {
              failReason += rule.Description + ", ";
            }

            string errorMessage = ("Informational Order '" + order.Title + "' for '" + patientName + "' Cannot be Saved for the following reason(s):" + failReason.Trim());

            this.FireStatusEvent(errorMessage, indentLevel, StatusType.Critical);
            this.SetResultException(new FacilityUploadException(errorMessage));
          }
        }
        return result;
      }
      catch (Exception ex)
      {
        this.FireStatusEvent(
          String.Format("Informational Order '{0}' for '{1}' Failed to Save With Error: {2}", order.Title, patientName, GetExceptionDescription(ex))
                                , indentLevel, StatusType.Critical);
        this.SetResultException(ex);
        return null;
      }
    }

    /// <summary>
    /// Matches PharmacyPatientCode without regard to case. A single hit wins outright. Several hits
    /// are narrowed to the first whose PharmacyALCCode equals pharmFacilCode. Returns null for an
    /// empty code or list, for no match, or after an error reported as Important.
    /// </summary>
    private Patient FindPatientByPharmacyId(Patients galsaNexPatientList, string pharmPatientCode, string pharmFacilCode, AssistedLivingCenter alc)
    {
      try
      {
        if (!String.IsNullOrEmpty(pharmPatientCode) && (galsaNexPatientList != null) && (galsaNexPatientList.Count > 0))
        {
          var results = galsaNexPatientList.Where(p => (!String.IsNullOrEmpty(p.PharmacyPatientCode) &&
                                                            p.PharmacyPatientCode.Equals(pharmPatientCode, StringComparison.OrdinalIgnoreCase))).ToList();
          if (results != null)
          {
            // Two patients sharing code 'A1' in facilities 'F1' and 'F2' resolve to the one whose
            // PharmacyALCCode matches pharmFacilCode. With no hits the loop below is empty and
            // null is returned.
            if (results.Count() == 1)
            {
              SetFlag(ProcessingFlags.PatientMatchById);
              return results[0];
            }
            else
            {
              // Return the patient that matches the PharmacyALCCode, if one is found
              foreach (var p in results)
              {
                if (!string.IsNullOrEmpty(p.PharmacyALCCode) && p.PharmacyALCCode.Equals(pharmFacilCode,StringComparison.OrdinalIgnoreCase))
                {
                  SetFlag(ProcessingFlags.PatientMatchById);
                  return p;
                }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        FireStatusException("Error in FindPatientByPharmacyId: " + ex.Message, ex, 0, StatusType.Important);
      }

      return null;

    }

    #endregion

    #region Utilities 

    /// <summary>
    /// Returns the root element of the parsed string; malformed XML throws XmlException to the
    /// caller.
    /// </summary>
    private XmlNode _loadXML(string xmlData)
    {
      XmlDocument xdoc = new XmlDocument();
      xdoc.LoadXml(xmlData);

      return xdoc.DocumentElement;
    }

    /// <summary>
    /// After the base handling, copies the message into the CommandResult trace when trace data was
    /// requested and the level is no higher than TraceLevel. TraceLevel 1 captures levels 0 and 1
    /// but not 2.
    /// </summary>
    protected override void FireStatusEvent(string msg, int level, StatusType statusType, bool rememberIndent)
    {
      base.FireStatusEvent(msg, level, statusType, rememberIndent);

      if (CommandResult != null && CommandResult.ReturnTraceData && CommandResult.TraceLevel >= level)
      {
        CommandResult.AddTraceMessage(level, statusType.ToString(), msg);
      }
    }

    #endregion

    #region Input Data Caching 

    /// <summary>
    /// Does nothing without an input writer. Errors become warnings, so a caching failure does not
    /// stop processing.
    /// </summary>
    private void WriteInputFacility(string facilityId, PatientDataList patientData)
    {
      try
      {
        if (_inputWriter != null)
        {
          this._inputWriter.StartFacility(facilityId, patientData, UpdateOnly);
        }
      }
      catch (Exception ex)
      {
        FireStatusEvent("Failed to Output Facility Data to file with error:" + ex.Message, 1, StatusType.Warning);
      }
    }

    /// <summary>
    /// Must follow WriteInputFacility for the same facility, because the writer looks the patient
    /// up in the facility it currently holds.
    /// </summary>
    private void WriteInputTreatments(string patientId, TreatmentDataList treatData)
    {
      try
      {
        if (_inputWriter != null)
        {
          this._inputWriter.AppendPatientTreatments(patientId, treatData);
        }
      }
      catch (Exception ex)
      {
        FireStatusEvent("Failed to Output Treatment Data to file with error:" + ex.Message, 0, StatusType.Warning);
      }
    }


    /// <summary>
    /// Writes the closing tags. UpdateOnly matters here only if no facility was flushed before,
    /// since it then sets the header.
    /// </summary>
    private void WriteInputClose()
    {
      try
      {
        if (_inputWriter != null)
        {
          this._inputWriter.Close(UpdateOnly);
        }
      }
      catch (Exception ex)
      {
        FireStatusEvent("Failed to Close Output file with error:" + ex.Message, 0, StatusType.Warning);
      }
    }

    #endregion

    #region Utils

    /// <summary>
    /// A roundDirection of -1 rounds down to the hour, 1 moves up to the next hour, and any other
    /// value rounds to the nearest hour. Minutes and seconds are dropped and the result has
    /// Unspecified kind. For 14:20 the three modes give 14:00, 15:00 and 14:00; 14:00 with 1 still
    /// gives 15:00.
    /// </summary>
    private DateTime RoundDateTimeToHour(DateTime dateTimeValue, int roundDirection)
    {
      if (roundDirection == -1)
      {
        return new DateTime(dateTimeValue.Year, dateTimeValue.Month, dateTimeValue.Day, dateTimeValue.Hour, 0, 0);
      }
      else if (roundDirection == 1)
      {
        // Can't exceed time of day so set to end of day
        if (dateTimeValue.Hour == 23)
        {
          // Adding an hour to 23 would leave the day, so 23:xx becomes 23:59 of the same day.
          return RoundDateTimeToEndOfDay(dateTimeValue);
        }
        else
        {
          return new DateTime(dateTimeValue.Year, dateTimeValue.Month, dateTimeValue.Day, dateTimeValue.Hour + 1, 0, 0);
        }
      }
      else
      {
        // Only minutes above 30 round up, so 14:30 gives 14:00 and 14:31 gives 15:00. Hour 23
        // always rounds down to stay on the same day.
        if (dateTimeValue.Minute > 30 && (dateTimeValue.Hour < 23))
        {
          return new DateTime(dateTimeValue.Year, dateTimeValue.Month, dateTimeValue.Day, dateTimeValue.Hour + 1, 0, 0);
        }
        else
        {
          return new DateTime(dateTimeValue.Year, dateTimeValue.Month, dateTimeValue.Day, dateTimeValue.Hour, 0, 0);
        }
      }
    }

    private DateTime RoundDateTimeToEndOfDay(DateTime dateTimeValue)
    {
      // End of day is 23:59 with seconds at zero.
      return new DateTime(dateTimeValue.Year, dateTimeValue.Month, dateTimeValue.Day, 23, 59, 0);
    }

    #endregion
  }
}
