/*
 * Builds pipe-delimited HL7 text from PatientData by joining strings. EncodeHL7 escapes the HL7
 * delimiter characters in free-text values. ConvertToHl7 places those values in PID and PV1
 * segments after the MSH segment the caller passes in. It then adds one numbered AL1 segment per
 * allergy and one DG1 segment per diagnosis. Every segment ends with CRLF.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHapi.Model.V25.Segment;

using NHapi.Base.Parser;

namespace GalsaNex.Pharmacy.DataInterface
{
  public class HL7Util
  {
    /// <summary>
    /// Backslash is escaped first, so the backslashes added by later escapes are not escaped again:
    /// 'A|B^C' becomes 'A\F\B\S\C'. CRLF is replaced before a lone CR, so each line break gives one
    /// \X0D\ and its LF is removed. A lone LF stays as is, and null gives an empty string.
    /// </summary>
    public static string EncodeHL7(string rawString)
    {
      string encodedString = rawString != null ?
                          rawString.Replace("\\", "\\E\\")
                                   .Replace("|", "\\F\\")
                                   .Replace("~", "\\R\\")
                                   .Replace("^", "\\S\\")
                                   .Replace("&", "\\T\\")
                                   .Replace("\r\n", "\\X0D\\")
                                   .Replace("\r", "\\X0D\\")
                           : "";

      return encodedString;
    }

    /// <summary>
    /// altId and altId2 go into PID-3 and PID-4 as passed, without EncodeHL7, unlike the patient
    /// fields.
    /// </summary>
    public static string ConvertToHl7(string pharmacyAlcCode, PatientData patient, string mshSegment, string altId = "", string altId2 = "")
    {
      string setId = "1";  // Constant, shows patient identified in MSH and is single instance of patient data
      string mrn = EncodeHL7(patient.PatientID);
      string altIdData = altId;
      string altIdData2 = altId2;
      string lastName = EncodeHL7(patient.LastName);
      string firstName = EncodeHL7(patient.FirstName);
      string middleName = "";
      // Dates use the HL7 yyyyMMdd form; a missing DOB leaves the field empty.
      string dob = (patient.DOB.HasValue) ? String.Format("{0:yyyyMMdd}", patient.DOB.Value) : "";

      string sex = EncodeHL7(patient.Gender);
      string alias = EncodeHL7(patient.Nickname);
      string race = "";
      string maritalStatus = "";
      string religion = "";
      string mothersMaidenName = "";
      string approxAge = "";
      string age = "";
      string ethnicity = "";
      string addrInfo2Line2 = "";
      string addrInfo2Type = "";
      // The field after this holds SSNLast4. This one carries MedicalRecordNo.
      string ssn = EncodeHL7(patient.MedicalRecordNo);
      string ssnLast4 = EncodeHL7(patient.SSNLast4);
      string driversLicense = "";
      string motherIdentifier = "";
      string ethnicGroup = "";
      string birthPlace = "";
      string multipleBirth = "";
      string birthOrder = "";
      string citizenship = "";
      string veteransMilitaryStatus = "";
      string nationality = "";
      string patientDeathTime = "";
      string patientDeathIndicator = "";
      string identityUnknownIndicator = "";
      string identityReliabilityCode = "";
      string lastUpdateDateTime = "";
      string lastUpdateFacility = "";
      string speciesCode = "";
      string breedCode = "";
      string strain = "";
      string productionClass = "";

      string bedStatus = "";
      string accountStatus = "";
      string pendingLocation = "";
      string priorTempLocation = "";
      string admitDateTime = "";
      string admitSource = "";

      string ambulatoryStatus = "";
      string vipIndicator = "";
      // Escaping runs first, so the ^ added here are the only component separators: 'Smith, John'
      // becomes 'Smith^ John'. PV1 puts an empty component before it.
      string attendingDoctor = EncodeHL7(patient.Physician).Replace(",", "^");
      string referringDoctor = "";
      string consultingDoctor = "";
      string admittingDoctor = "";
      string hospitalService = "";
      string temporaryLocation = "";
      string prevePatientEncounterClassification = "";
      string pendingPatientDischargeType = "";
      string dischargedToLocation = "";
      string financialClass = "";
      string chargePriceIndicator = "";
      string courtesyCode = "";
      string creditRating = "";
      string patientType = "I";
      // Cart id, room, an empty component and the encoded facility code make up the components of
      // the PV1 location field, in that order.
      string patientNumber = EncodeHL7(patient.CartExternalId);
      string roomName = EncodeHL7(patient.Room);
      string suitCode = "";
      string assignedFacility = EncodeHL7(pharmacyAlcCode);
      string currentPatientStatus = "";
      string assignedPatientLocation = "";
      string admissionType = "";
      string txOperatingRoom = "";
      string txFacility = "";
      string patientBedStatus = "";
      string braceCode = "";
      string isolationCode = "";
      string isolationDesc = "";
      string precautionCode = "";
      string precautionDesc = "";
      string treatmentTempLocation = "";
      string diet = EncodeHL7(patient.Diet);
      string extFacilityCode = "";
      string extBedCode = "";
      string extDepartmentCode = "";
      string extRoomCode = "";
      string extPriorLocationCode = "";
      // Null rather than empty when missing; joining a null string adds nothing, so the field
      // comes out empty.
      string admissionDate = (patient.AdminDate != null) ? patient.AdminDate.Value.ToString("yyyyMMdd") : null;
      string dischargeDate = (patient.DepartureDate != null) ? patient.DepartureDate.Value.ToString("yyyyMMdd") : null;

      string hl7String = mshSegment + "\r\n";    // Assumes MSH already correctly formed based on requirements

      // Create PID Segment
      hl7String += "PID|" + setId + "|" + mrn + "|" + altIdData + "|" + altIdData2 + "|" + lastName + "^" + firstName + "^" + alias + "|" + middleName + "|" + dob + "|" + sex + "|" + alias + "|" + race + "|" + addrInfo2Line2 + "|" + addrInfo2Type + "|" +
                   ethnicity + "|" + approxAge + "|" + age + "|" + maritalStatus + "|" + religion + "|" + ssn + "|" + ssnLast4 + "|" + driversLicense + "|" + mothersMaidenName + "|" + motherIdentifier + "|" + ethnicGroup + "|" + birthPlace + "|" +
                   multipleBirth + "|" + birthOrder + "|" + citizenship + "|" + veteransMilitaryStatus + "|" + nationality + "|" + patientDeathTime + "|" + patientDeathIndicator + "|" + identityUnknownIndicator + "|" + identityReliabilityCode +
                   "|" + lastUpdateDateTime + "|" + lastUpdateFacility + "|" + speciesCode + "|" + breedCode + "|" + strain + "|" + productionClass + "\r\n";

      // Create PV1 Segment - Classifies patient as an Inpatient
      hl7String += "PV1|" + setId + "|" + patientType + "|" + patientNumber + "^" + roomName + "^" + suitCode + "^" + assignedFacility + "|" + admissionType + "|" + txFacility + "|" + txOperatingRoom + "|^" + attendingDoctor + "|" +
                   referringDoctor + "|" + consultingDoctor + "|" + hospitalService + "|" + temporaryLocation + "|" + braceCode + "|" + priorTempLocation + "|" + admitDateTime + "|" + admitSource + "|" + ambulatoryStatus + "|" + vipIndicator + "|" +
                   admittingDoctor + "|" + currentPatientStatus + "|" + assignedPatientLocation + "|" + prevePatientEncounterClassification + "|" + patientBedStatus + "|" + bedStatus + "|" + accountStatus + "|" + pendingLocation + "|" +
                   priorTempLocation + "|" + treatmentTempLocation + "|" + isolationCode + "|" + isolationDesc + "|" + precautionCode + "|" + precautionDesc + "|" + financialClass + "|" + chargePriceIndicator + "|" + courtesyCode + "|" +
                   creditRating + "|" + pendingPatientDischargeType + "|" + dischargedToLocation + "|" + diet + "|" + extFacilityCode + "|" + extBedCode + "|" + extDepartmentCode +
                   "|" + extRoomCode + "|" + extPriorLocationCode + "|" + admissionDate + "|" + dischargeDate + "\r\n";

      // Allergies are split on commas with empty entries dropped, then trimmed, escaped and
      // numbered from 1 by the counter the lambda captures. 'Peanuts, Penicillin' adds
      // AL1|1||Peanuts||| and AL1|2||Penicillin|||.
      if (!String.IsNullOrEmpty(patient.Allergies))
      {
        List<string> allergies = new List<string>();
        allergies.AddRange(patient.Allergies.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
        int ctr = 1;
        hl7String = allergies.Aggregate(hl7String, (current, alg) => current + (String.Format("AL1|{0}||{1}|||" + "\r\n", ctr++, EncodeHL7(alg.Trim()))));
      }

      if (!String.IsNullOrEmpty(patient.Diagnosis))
      {
        List<string> diagnosis = new List<string>();
        diagnosis.AddRange(patient.Diagnosis.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
        int ctr = 1;
        // Numbered like the allergies but escaped without trimming, so 'A, B' yields DG1|1|||A and
        // DG1|2||| B with the space kept.
        hl7String = diagnosis.Aggregate(hl7String, (current, diag) => current + (String.Format("DG1|{0}|||{1}" + "\r\n", ctr++, EncodeHL7(diag))));
      }

      return hl7String;
    }

    /// <summary>
    /// Returns only the MSH segment followed by CRLF; it adds no PID, PV1 or treatment segments.
    /// </summary>
    public static string ConvertToHl7(string pharmacyAlcCode, PatientData patient, TreatmentData treat, string mshSegment)
    {
      return mshSegment + "\r\n";
    }
  }
}
