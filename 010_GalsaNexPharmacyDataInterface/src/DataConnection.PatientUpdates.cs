/*
 * Applies pharmacy-side patient and order records to GalsaNex business objects during an import.
 * Most patient fields go through a PatientFieldUpdater built for each call, while codes and flags
 * are assigned directly. FindPhysician serves both the patient path and the treatment path. A
 * physician it cannot match is kept in the _physicianInfo or _treatmentPhysicianInfo field.
 * Standing orders are created and then filled by UpdateStandingOrder, and multi-part text is
 * merged chunk by chunk through UpdateInstructionBySeqNo. Other helpers end orders that switched
 * between treatment and info form, convert a treatment's type within a day window, and compare
 * drug codes, reporting through FireStatusEvent and SetFlag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using GalsaNex.Pharmacy.DataInterface.Engines.Helper;

namespace GalsaNex.Pharmacy.DataInterface
{
  public partial class DataConnection : Engines.Base.BaseEngine
  {
    #region Table Updates

    /// <summary>
    /// Applies one pharmacy record to an existing patient. Fields passed to the updater go through
    /// whatever rules importSettings gives it, while the facility code, SSN and pharmacy activity
    /// are written straight onto the patient. The method ends by reconciling the active state and
    /// the import notes.
    /// </summary>
    private void UpdatePatient(PatientData patient, Patient qmPatient, AssistedLivingCenter alc, ImportSettings importSettings, string pharmFacilId, int indentLevel)
    {
      PatientFieldUpdater updater = new PatientFieldUpdater(qmPatient, importSettings);
      updater.SetNickname(patient.Nickname);
      updater.SetRoomNumber(patient.Room);
      updater.SetFirstName(patient.FirstName);
      updater.SetLastName(patient.LastName);
      updater.SetDiet(patient.Diet);
      // A missing admit date leaves the stored one as it is, because the updater is called only
      // when the pharmacy sends a value.
      if (patient.AdminDate != null)
      {
        updater.SetAdmitDate(patient.AdminDate.Value);
      }
      updater.SetGender(patient.Gender);
      updater.SetMedRecNo(patient.MedicalRecordNo);

      // Obtain cart
      if (!string.IsNullOrEmpty(patient.CartExternalId))
      {
        // Carts with an empty ExternalId are filtered out first, so Equals is never called on a
        // null id. The match against the pharmacy's cart id is case-sensitive.
        Cart cart = UploadSupportDataCache.GetCarts(alc, CartGroup.Med).Where(e => !string.IsNullOrEmpty(e.ExternalId)).FirstOrDefault(c => c.ExternalId.Equals(patient.CartExternalId));
        // Because of short-circuit evaluation, SetCartId is called only when a matching cart
        // exists and differs from the current one. The flag is raised only when that call returns
        // true.
        if ((cart != null) && (qmPatient.CartGuid != cart.Guid) && (updater.SetCartId(cart.Guid)))
        {
          SetFlag(Engines.Base.ProcessingFlags.PatientMedCartAssigned);
        }
      }

      if (patient.DOB != null)
      {
        // A stored birth date that is missing, within the last three months, or in 1900 or earlier
        // is overwritten directly, bypassing the updater. For example, a stored 1900-01-01 is
        // replaced outright, while a stored 1950-05-02 goes through SetDateOfBirth and its import
        // rules.
        if ((qmPatient.DateOfBirth == null) || (qmPatient.DateOfBirth > DateTime.Now.AddMonths(-3)) || (qmPatient.DateOfBirth.Value.Year <= 1900))
        {
          qmPatient.DateOfBirth = patient.DOB;
        }
        else
        {
          updater.SetDateOfBirth(patient.DOB);
        }
      }

      // The pharmacy facility code is overwritten on every update with the caller's id.
      qmPatient.PharmacyALCCode = pharmFacilId;
      // The pharmacy's activity flag is copied only when the record marks its IsActive value as
      // authoritative.
      if (patient.IsActiveIsAuthoritative)
      {
        qmPatient.IsActiveAtPharmacy = patient.IsActive;
      }
      // An empty SSN in the feed keeps the stored value instead of blanking it.
      if (!string.IsNullOrEmpty(patient.SSNLast4))
      {
        qmPatient.SSN = patient.SSNLast4;
      }
      // Physician resolution may fill PhysicianLastName and PhysicianFirstName on the incoming
      // record as a side effect.
      ApplyPhysicianInfo(patient, qmPatient, updater);

      // When the patient is active locally but inactive at the pharmacy, a note is appended and
      // the departure date is copied if one was sent. IsActive itself is not changed here.
      if ((qmPatient.IsActive) && (!patient.IsActive))
      {
        UpdatePatientImportNotes(qmPatient, "Patient no longer active in Pharmacy Database.\r\n  Future patient and order data will not be updated automatically.", indentLevel);
        if (patient.DepartureDate != null)
        {
          qmPatient.DepartureDate = patient.DepartureDate;
        }
      }
      else if ((patient.IsActive) && (qmPatient.IsActive == patient.IsActive) && (qmPatient.ImportNotes != null) && (qmPatient.ImportNotes.Contains("Patient no longer active")))
      {
        // Clearing the note and review flag here undoes the inactive marking once the pharmacy
        // reports the resident active again.
        qmPatient.NeedsReview = false;
        // The whole ImportNotes text is cleared, not only the inactivity message.
        qmPatient.ImportNotes = "";
        qmPatient.IsActiveAtPharmacy = true;
        SetFlag(Engines.Base.ProcessingFlags.PatientReactivatedByPharmacy);
      }
    }

    /// <summary>
    /// Searches the cached physicians of the current ALC in priority order: NPI, then DEA number,
    /// then first plus last name, then last name alone. Each step runs only if the earlier ones
    /// found nothing and its own inputs are non-empty, and all comparisons ignore case. The method
    /// returns null when no ALC is set, when nothing matches, or after a caught exception has been
    /// reported.
    /// </summary>
    private GetPhysicianInfoCommand.PhysicianInfo FindPhysician(string npiNumber, string deaNumber, string firstName, string lastName)
    {
      GetPhysicianInfoCommand.PhysicianInfo physician = null;
      if (_currentAlc != null)
      {
        try
        {
          List<GetPhysicianInfoCommand.PhysicianInfo> physicians = UploadSupportDataCache.GetPhysicians(_currentAlc.Value);
          if (!string.IsNullOrEmpty(npiNumber))
          {
            physician = physicians.FirstOrDefault(p => string.Equals(p.NPI, npiNumber, StringComparison.InvariantCultureIgnoreCase) == true);
          }
          if ((physician == null) && (!string.IsNullOrEmpty(deaNumber)))
          {
            physician = physicians.FirstOrDefault(p => string.Equals(p.DeaNumber, deaNumber, StringComparison.InvariantCultureIgnoreCase) == true);
          }
          if ((physician == null) && (!string.IsNullOrEmpty(firstName)) && (!string.IsNullOrEmpty(lastName)))
          {
            // A full-name match needs both a first and a last name on the incoming side.
            physician = physicians.FirstOrDefault(p => (p.FirstName.Equals(firstName, StringComparison.InvariantCultureIgnoreCase) && p.LastName.Equals(lastName, StringComparison.InvariantCultureIgnoreCase)));
          }
          // When no first name is given, only physicians whose own first name is empty qualify. So
          // a last name of "Smith" will not pick up "John Smith".
          if ((physician == null) && string.IsNullOrEmpty(firstName) && (!string.IsNullOrEmpty(lastName)))
          {
            physician = physicians.FirstOrDefault(p => string.IsNullOrEmpty(p.FirstName) && p.LastName.Equals(lastName, StringComparison.InvariantCultureIgnoreCase));
          }
        }
        catch (Exception ex)
        {
          FireStatusEvent("Failed to locate Resident Physician with Error: " + ex.Message, 1, Engines.Base.StatusType.Informational);
        }
      }
      return physician;
    }

    /// <summary>
    /// Turns the free-text Physician value into name parts, looks the physician up, and assigns
    /// either the matched physician or a composed name to the patient.
    /// </summary>
    private void ApplyPhysicianInfo(PatientData patient, Patient qmPatient, PatientFieldUpdater patUpdater)
    {
      if (!string.IsNullOrEmpty(patient.Physician))
      {
        // A value made only of a comma and spaces, such as " , ", is treated as no physician at
        // all.
        if (patient.Physician.Replace(" ", "").Equals(","))
        {
          return;
        }
        // Without an explicit last name, "Last, First" text is split on commas. "Doe, Jane" gives
        // last "Doe" and first "Jane", and "A, B, C" gives last "A" and first "B".
        if ((string.IsNullOrEmpty(patient.PhysicianLastName)) && (patient.Physician.Contains(",")))
        {
          patient.PhysicianLastName = patient.Physician.Split(',')[0].Trim();
          patient.PhysicianFirstName = patient.Physician.Split(',')[1].Trim();
        }
        // Text with no comma becomes the last name as a whole, so "Dr Jones" is searched as a last
        // name only.
        if (string.IsNullOrEmpty(patient.PhysicianLastName))
        {
          patient.PhysicianLastName = patient.Physician;
        }
        GetPhysicianInfoCommand.PhysicianInfo physician = FindPhysician(patient.PhysicianNpi, patient.PhysicianDeaNumber, patient.PhysicianFirstName, patient.PhysicianLastName);

        if (physician != null)
        {
          // The updater is called only when the patient has no prescriber id or a different one,
          // so an unchanged physician causes no update and no log line.
          if ((!qmPatient.PrescriberIdentity.Id.HasValue) || (qmPatient.PrescriberIdentity.Id.Value != physician.Id))
          {
            patUpdater.SetPhysician(physician.FullName);
            patUpdater.SetPhysicianId(physician.Id);
            FireStatusEvent("Patient Physician set to " + physician.FullName, 2, Engines.Base.StatusType.Informational);
          }
        }
        else
        {
          // An unmatched physician is kept in _physicianInfo, with an empty first name in place of
          // null. The patient receives the composed name but no physician id.
          _physicianInfo = new GetPhysicianInfoCommand.PhysicianInfo()
          {
            NPI = patient.PhysicianNpi,
            DeaNumber = patient.PhysicianDeaNumber,
            FirstName = patient.PhysicianFirstName ?? "",
            LastName = patient.PhysicianLastName
          };
          patUpdater.SetPhysician(_physicianInfo.FullName);
          FireStatusEvent("Patient Physician set to " + _physicianInfo.FullName + ", Adding this physician", 2, Engines.Base.StatusType.Informational);
        }
      }
    }

    /// <summary>
    /// Resolves an order's prescriber in the same way as the patient path, trimming the identifiers
    /// and names before lookup. _treatmentPhysicianInfo is reset first, so afterwards it holds only
    /// this call's unmatched physician, if there is one.
    /// </summary>
    private void ApplyTreatmentPhysician(TreatmentData treatData, Treatment treatment, OrderFieldUpdater ordUpdater)
    {
      _treatmentPhysicianInfo = null;
      if (!string.IsNullOrEmpty(treatData.PhysicianLastName))
      {
        // A last name made only of spaces and commas is ignored.
        if (string.IsNullOrEmpty(treatData.PhysicianLastName.Replace(" ", "").Replace(",", "")))
        {
          return;
        }

        GetPhysicianInfoCommand.PhysicianInfo physician = FindPhysician(treatData.PhysicianNpi, treatData.PhysicianDeaNumber?.Trim(), treatData.PhysicianFirstName?.Trim(), treatData.PhysicianLastName?.Trim());
        if (physician != null)
        {
          // The treatment may be null for a new order, in which case any found id differs from it
          // and the prescriber is set.
          if ((physician.Id != treatment?.PrescriberId))
          {
            ordUpdater.SetPrescriberId(physician.Id);
            ordUpdater.SetPrescriber(physician.FullName);
            FireStatusEvent("Treatment Prescriber set to " + physician.FullName, 2, Engines.Base.StatusType.Informational);
          }
        }
        else
        {
          // The unmatched prescriber record also carries the address and phone details from the
          // feed.
          _treatmentPhysicianInfo = new GetPhysicianInfoCommand.PhysicianInfo()
          {
            NPI = treatData.PhysicianNpi,
            DeaNumber = treatData.PhysicianDeaNumber?.Trim(),
            FirstName = treatData.PhysicianFirstName?.Trim(),
            LastName = treatData.PhysicianLastName?.Trim(),
            Address1 = treatData.PhysicianAddress,
            City = treatData.PhysicianCity,
            State = treatData.PhysicianState,
            ZipCode = treatData.PhysicianPostalCode,
            PhoneNumber = treatData.PhysicianPhone
          };
          // Here the prescriber text comes from treatData.Prescriber, not the composed full name,
          // and no prescriber id is set.
          ordUpdater.SetPrescriber(treatData.Prescriber);
          FireStatusEvent("Treatment Prescriber set to " + _treatmentPhysicianInfo.FullName + ", Adding new physician", 2, Engines.Base.StatusType.Informational);
        }
      }
    }
    /// <summary>
    /// Builds a new patient under the ALC's organization and fills it from the pharmacy record. The
    /// patient is not saved here but returned to the caller.
    /// </summary>
    private Patient CreatePatient(PatientData patient, AssistedLivingCenter alc, string pharmFacilId, string patientName, ImportSettings settings, int indentLevel)
    {
      FireStatusEvent("New Patient: " + patientName, indentLevel);
      Patient qmPatient = Patient.Create(alc.OrganizationId, alc.OrganizationGUID);
      PatientFieldUpdater patUpdater = new PatientFieldUpdater(qmPatient, settings);

      patUpdater.SetFirstName(patient.FirstName);
      patUpdater.SetLastName(patient.LastName);
      qmPatient.PharmacyPatientCode = patient.PatientID;
      qmPatient.DateOfBirth = patient.DOB;
      // A gender of "F" in any case maps to female, and every other value maps to male. The
      // resulting enum name is then passed through the updater.
      qmPatient.Gender = patient.Gender.ToUpper() == "F" ? GenderType.Female : GenderType.Male;
      patUpdater.SetGender(qmPatient.Gender.ToString());
      qmPatient.PharmacyALCCode = pharmFacilId;
      qmPatient.SSN = patient.SSNLast4;
      qmPatient.IsActiveAtPharmacy = patient.IsActive;
      patUpdater.SetPhysician(patient.Physician);
      patUpdater.SetNickname(patient.Nickname);
      patUpdater.SetRoomNumber(patient.Room);
      patUpdater.SetDiet(patient.Diet);
      patUpdater.SetMedRecNo(patient.MedicalRecordNo);

      // Obtain cart
      Guid? lastCart = null;
      // A cart matched by external id wins. If none is found, the cart falls back to
      // auto-assignment from the med cart list. The flag is raised only for an explicit match.
      if (!string.IsNullOrEmpty(patient.CartExternalId))
      {
        Cart cart = UploadSupportDataCache.GetCarts(alc, CartGroup.Med).FirstOrDefault(c => ((c.ExternalId != null) && (c.ExternalId.Equals(patient.CartExternalId))));
        lastCart = cart?.Guid ?? qmPatient.GetAutoAssignCart(UploadSupportDataCache.GetCartList(alc, CartGroup.Med));
        if (cart != null)
        {
          SetFlag(Engines.Base.ProcessingFlags.PatientMedCartAssigned);
        }
      }
      else
      {
        lastCart = qmPatient.GetAutoAssignCart(UploadSupportDataCache.GetCartList(alc, CartGroup.Med));
      }
      if (lastCart != null)
      {
        qmPatient.CartGuid = lastCart.Value;
      }

      // A treatment cart is auto-assigned only when the ALC enables both separate treatments and a
      // separate treatment cart.
      if ((alc.SepTreatments == true) && (alc.SepTreatmentCart == true))
      {
        qmPatient.TreatmentCartGuid = qmPatient.GetAutoAssignCart(UploadSupportDataCache.GetCartList(alc, CartGroup.Treatment));
      }
      if (alc.ADLCartsEnabled == true)
      {
        qmPatient.ADLCartGuid = qmPatient.GetAutoAssignCart(UploadSupportDataCache.GetCartList(alc, CartGroup.ADL));
      }
      // Without an admit date, a new patient gets today as both arrival date and admit date.
      if (patient.AdminDate != null)
      {
        qmPatient.ArrivalDate = patient.AdminDate;
        patUpdater.SetAdmitDate(patient.AdminDate.Value);
      }
      else if (qmPatient.IsNew)
      {
        qmPatient.ArrivalDate = DateTime.Today;
        patUpdater.SetAdmitDate(DateTime.Today);
      }
      // The departure date is set a century ahead, which keeps the stay open-ended.
      qmPatient.DepartureDate = DateTime.Today.AddYears(100);
      qmPatient.IsActive = patient.IsActive;
      // Validation issues at warning level or above are written into the import notes.
      if (patient.ValidationIssues.Level >= ValidationIssueLevel.Warning)
      {
        UpdatePatientImportNotes(qmPatient, patient.ValidationIssues.ToString(ValidationIssueLevel.Warning), indentLevel);
      }
      // This runs after the fields above and calls SetPhysician again, with the matched or
      // composed name in place of the raw text set earlier.
      ApplyPhysicianInfo(patient, qmPatient, patUpdater);
      return qmPatient;
    }
    /// <summary>
    /// Creates an info order linked to the patient by GUID, sets its pharmacy ids and flags, and
    /// then lets UpdateStandingOrder fill its content. On failure it logs the error, records the
    /// exception and returns null.
    /// </summary>
    private StandingOrder CreateStandingOrder(Patient patient, TreatmentData treatData, ImportSettings importSettings, int indentLevel)
    {
      try
      {
        StandingOrder order = StandingOrder.CreateStandingOrder(patient.GUID);
        order.PharmacyUniqueId = treatData.UniqueId;
        order.PharmacyRXCode = treatData.RXCode;
        order.IsTitleEditable = treatData.IsTitleEditable;
        // Insert-only orders are not owned by the pharmacy.
        order.IsOwnedByPharmacy = !treatData.InsertOnly;
        // ShowInMedPass defaults to true unless the feed supplies a value.
        order.ShowInMedPass = true;
        if (treatData.PrintOnMAR != null)
        {
          order.PrintOnMAR = treatData.PrintOnMAR.Value;
        }
        if (treatData.ShowInMedPass != null)
        {
          order.ShowInMedPass = treatData.ShowInMedPass.Value;
        }
        UpdateStandingOrder(order, treatData, importSettings, indentLevel);
        return order;
      }
      catch (Exception ex)
      {
        FireStatusEvent(string.Format("[{0}] Failed to Create Informational Order '{1}' with Error: {2}", treatData.UniqueIdDescription, treatData.Title, GetExceptionDescription(ex)), indentLevel + 1, StatusType.Error);
        SetResultException(ex);
      }
      return null;
    }
    /// <summary>
    /// Copies title, description and dates onto an info order. Failures are logged and recorded
    /// instead of being thrown to the caller.
    /// </summary>
    private void UpdateStandingOrder(StandingOrder order, TreatmentData treatData, ImportSettings importSettings, int indentLevel)
    {
      try
      {
        //Pharmacy may have changed the unique id so make sure to update it here
        if (!string.IsNullOrEmpty(treatData.UniqueId))
        {
          order.PharmacyUniqueId = treatData.UniqueId;
        }
        // Title may contain product information, don't update;
        if ((string.IsNullOrEmpty(order.Title)) || (!treatData.IsTitleEditable))
        {
          order.Title = treatData.Title;
        }
        if (treatData.InstructionsSeqNo != null)
        {
          // The standing order is composed of several instructions rather than just 1
          if (treatData.EndDate < DateTime.Now)
          {
            // update the description with empty content so the field is still complete
            order.Description = UpdateInstructionBySeqNo(order.Description, "--", treatData.InstructionsSeqNo.Value);
          }
          else
          {
            order.Description = UpdateInstructionBySeqNo(order.Description, treatData.Instructions, treatData.InstructionsSeqNo.Value);
          }
          // ignore start and end date, use what is existing
        }
        else
        {
          order.Description = treatData.FullInstructions;
          // The start date is copied only when the feed has no cycle start date.
          if (treatData.CycleStartDate == null)
          {
            order.StartDate = treatData.StartDate;
          }

          // Supply and auto-DC orders go through DiscontinueStandingOrderForInactivePatient
          // instead of taking the feed's end date.
          if ((treatData.IsSupply) || (treatData.AutoDC))
          {
            DiscontinueStandingOrderForInactivePatient(order, "??", importSettings, indentLevel);
          }
          else
          {
            order.EndDate = treatData.EndDate;
          }
        }
      }
      catch (Exception ex)
      {
        FireStatusEvent(string.Format("[{0}] Failed to Update Informational Order '{1}' with Error: {2}", treatData.UniqueIdDescription, treatData.Title, GetExceptionDescription(ex)), indentLevel + 1, StatusType.Error);
        SetResultException(ex);
      }
    }
    /// <summary>
    /// Allergies and diagnoses are written only when the provider flags them as supported. When a
    /// sequence number is present, the incoming chunk is merged into the stored text instead of
    /// replacing it.
    /// </summary>
    private void UpdatePatientAllergiesDiagnoses(PatientData patient, Patient qmPatient, ImportSettings importSettings)
    {
      PatientFieldUpdater patUpdater = new PatientFieldUpdater(qmPatient, importSettings);
      if (patient.IsAllergySupported == true)
      {
        string allergies = patient.Allergies;
        if (patient.AllergiesSeqNo != null)
        {
          allergies = UpdateInstructionBySeqNo(qmPatient.Allergies, patient.Allergies, patient.AllergiesSeqNo.Value);
        }
        patUpdater.SetAllergies(allergies);
      }
      if (patient.IsDiagnosesSupported == true)
      {
        string diagnoses = patient.Diagnosis;
        if (patient.DiagnosesSeqNo != null)
        {
          diagnoses = UpdateInstructionBySeqNo(qmPatient.Diagnoses, patient.Diagnosis, patient.DiagnosesSeqNo.Value);
        }
        patUpdater.SetDiagnoses(diagnoses);
      }
    }
    /// <summary>
    /// Splits the text on the "\r\n. " separator, replaces the chunk at seqNo and joins the parts
    /// again, growing the array when it is too short. For example, "A\r\n. B" with seqNo 3 and "D"
    /// grows to [A, B, null, null], sets slot 3 to "D" and joins to "A\r\n. B\r\n. \r\n. D", since
    /// Join renders null as empty. A null original becomes a single empty chunk.
    /// </summary>
    private string UpdateInstructionBySeqNo(string origValue, string updatedChunk, int seqNo)
    {
      string[] parts = (origValue ?? "").Split(new string[] { "\r\n. " }, StringSplitOptions.None);
      if (parts.Length <= seqNo)
      {
        string[] newParts = new string[seqNo + 1];
        Array.Copy(parts, newParts, parts.Length);
        parts = newParts;
      }
      parts[seqNo] = updatedChunk;
      return string.Join("\r\n. ", parts);
    }

    /// <summary>
    /// Runs only for event-monitor providers. When an order now arrives as a treatment, a
    /// still-running info order with the same RX code and unique id is ended. When it arrives as an
    /// info order, a still-running treatment is ended. Either way the end time comes from
    /// RoundDateTimeToHour(DateTime.Now, -1).
    /// </summary>
    private void CheckForMovedOrder(object order, PatientOrdersCache allOrders, Patient patient, TreatmentData treatData, AssistedLivingCenter alc, int indentLevel)
    {
      if (_provider is IEventMonitorDataProvider)
      {
        if (order is Treatment)
        {
          StandingOrder so = allOrders?.FindStandingOrder(patient.GUID, treatData.RXCode, treatData.UniqueId);
          DateTime currTime = RoundDateTimeToHour(DateTime.Now, -1);
          // Only an order that ends after that time is changed and saved, so one that has already
          // ended is not saved again.
          if ((so != null) && (so.EndDate > currTime))
          {
            FireStatusEvent(string.Format("Exising Info Order '{0}' DC'd because it was converted to a {1}", so.Title, order.GetType().Name), indentLevel, StatusType.Warning);
            so.EndDate = currTime;
            SaveStandingOrder(so, ValidationIssueLevel.None, patient.FirstName + " " + patient.LastName, indentLevel);
          }
        }
        else if (order is StandingOrder)
        {
          Treatment existingTreatment = allOrders.FindTreatment(patient.GUID, treatData.RXCode, treatData.UniqueId, false, null);
          DateTime currTime = RoundDateTimeToHour(DateTime.Now, -1);
          if (existingTreatment != null)
          {
            if (existingTreatment.EndDateTime != null)
            {
              if ((existingTreatment.EndDateTime.Value > currTime))
              {
                FireStatusEvent(string.Format("Exising {1} Order '{0}' DC'd because it was converted to an Info Order", existingTreatment.Description, order.GetType().Name), indentLevel, StatusType.Warning);
                existingTreatment.EndDateTime = currTime;
                SaveTreatment(existingTreatment, ValidationIssueLevel.None, patient.FirstName + " " + patient.LastName, indentLevel, existingTreatment.GetType().Name, alc.ReviewEnabledForType(existingTreatment));
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Picks the required type by checking the flags in order: standing order, then vital sign,
    /// then physical treatment, else medication. A type mismatch is converted only when
    /// ChangeOrderTypeDays is positive or the record allows type change, and the treatment changed
    /// or started within the window. For example, a setting of 0 with AllowTypeChange true on the
    /// 10th gives a checkDate of the 7th, so a treatment started on the 8th converts. On success
    /// the cache entry is replaced and the new treatment returned; otherwise the original is
    /// returned.
    /// </summary>
    private Treatment CheckForTreatmentTypeChange(Treatment treatment, TreatmentData treatData, PatientOrdersCache allOrders, ImportSettings importSettings, int indentLevel)
    {
      Type typeRequired = typeof(MedicationTreatment);
      if (treatData.IsStandingOrder)
      {
        typeRequired = typeof(StandingOrder);
      }
      else if (treatData.IsVitalSign)
      {
        typeRequired = typeof(VitalSignTreatment);
      }
      else if (treatData.IsTreatment)
      {
        typeRequired = typeof(PhysicalTreatment);
      }
      if (treatment.GetType() != typeRequired)
      {
        string currentType = treatment.GetType().Name;
        string changedType = treatData.DataTypeName;
        int daysAllowed = importSettings.ChangeOrderTypeDays > 0 ? importSettings.ChangeOrderTypeDays : 3;
        DateTime checkDate = DateTime.Today.AddDays(-daysAllowed);
        if ((importSettings.ChangeOrderTypeDays > 0) || ((treatData.AllowTypeChange != null) && (treatData.AllowTypeChange.Value == true)))
        {
          if ((treatment.ChangeDateTime > checkDate) || (treatment.StartDateTime > checkDate))
          {
            string error = null;
            Treatment newTreatment = null;
            try
            {
              newTreatment = ChangeTreatmentTypeCommand.ChangeTreatment(treatment, typeRequired, false, ref error);
            }
            catch (Exception ex)
            {
              // An exception is folded into the error text, so thrown and reported failures are
              // logged by the same warning.
              error = ex.Message;
            }
            if ((string.IsNullOrEmpty(error)) && (newTreatment != null))
            {
              FireStatusEvent(string.Format("Successfully Changed Order '{0}' from {1} to {2}", treatData.Title, currentType, changedType), indentLevel, StatusType.UpdateNotes);
              allOrders.ReplaceOrder(treatment, newTreatment);
              return newTreatment;
            }
            else
            {
              FireStatusEvent(string.Format("Unable to Change Order '{0}' from {1} to {2}. ERROR: {3}", treatData.Title, currentType, changedType, error), indentLevel, StatusType.Warning);
            }
          }
          else
          {
            FireStatusEvent(string.Format("Order '{0}' changed from {1} to {2}.  Order can no longer be changed. More than {3} days old.", treatData.Title, currentType, changedType, daysAllowed), indentLevel, StatusType.Informational);
          }
        }
        else
        {
          FireStatusEvent(string.Format("Order '{0}' changed from {1} to {2}.  Cannot change type in GalsaNex Database.", treatData.Title, currentType, changedType), indentLevel, StatusType.Informational);
        }
      }
      return treatment;
    }
    /// <summary>
    /// In UK mode the raw codes are compared, with an optional fallback through the BNF drug cache.
    /// Otherwise both NDCs are parsed and compared, with an optional GPI fallback through the drug
    /// cache. isMatchedByGpi is true only when the exact comparison fails and the fallback
    /// succeeds.
    /// </summary>
    public bool IsSameDrug(string newTreatmentNdc, string curTreatmentNdc, bool allowGpiMatch, out bool isMatchedByGpi)
    {
      isMatchedByGpi = false;

      bool same = false;
      if (UKInterfaceMode)
      {
        same = ((!string.IsNullOrEmpty(newTreatmentNdc)) && (!string.IsNullOrEmpty(curTreatmentNdc)) && (newTreatmentNdc == curTreatmentNdc));
        if ((!same) && ((!string.IsNullOrEmpty(newTreatmentNdc)) && (!string.IsNullOrEmpty(curTreatmentNdc))) && (allowGpiMatch))
        {
          same = isMatchedByGpi = UploadSupportBnfDrugCache.IsSameMedication(newTreatmentNdc, curTreatmentNdc);
          TraceMessage(2, 0, string.Format("Finished DMnD check: result={3} for {0} to {1} at {2:HH:mm:ss.fff}", newTreatmentNdc, curTreatmentNdc, DateTime.Now, isMatchedByGpi));
        }
      }
      else
      {
        var newTreatmentDrugCode = DrugIdentifierList.ParseNationalDrugCode(newTreatmentNdc, "");
        var currTreatmentDrugCode = DrugIdentifierList.ParseNationalDrugCode(curTreatmentNdc, "");

        same = ((!string.IsNullOrEmpty(newTreatmentDrugCode)) && (!string.IsNullOrEmpty(currTreatmentDrugCode)) && (newTreatmentDrugCode == currTreatmentDrugCode));
        // The GPI fallback is given the raw codes, not the parsed ones, and runs only when both
        // parsed codes are non-empty and allowGpiMatch is set.
        if ((!same) && ((!string.IsNullOrEmpty(newTreatmentDrugCode)) && (!string.IsNullOrEmpty(currTreatmentDrugCode))) && (allowGpiMatch))
        {
          TraceMessage(2, 0, string.Format("Starting to check GPI for {0} to {1} at {2:HH:mm:ss.fff}", newTreatmentNdc, curTreatmentNdc, DateTime.Now));
          //Now we can do the GPI lookup for the same drug
          same = isMatchedByGpi = UploadSupportDrugCache.IsSameMedication(newTreatmentNdc, curTreatmentNdc);
          TraceMessage(2, 0, string.Format("Finished GPI check: result={3} for {0} to {1} at {2:HH:mm:ss.fff}", newTreatmentNdc, curTreatmentNdc, DateTime.Now, isMatchedByGpi));
        }
      }
      return same;
    }
    #endregion
  }
}
