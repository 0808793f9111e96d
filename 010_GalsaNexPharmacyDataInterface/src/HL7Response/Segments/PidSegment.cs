/*
 * Builds the PID segment text for a patient. The segment's fields are held as strings or composite
 * objects, and ToHl7String joins them with | in a fixed order after the PID tag. The two static
 * Get overloads fill a new instance from either a business Patient looked up by GUID or a
 * ReorderData record. Both encode names and codes with HL7Util.EncodeHL7 and map gender through
 * GetGenderType. ToString returns the same text as ToHl7String, so an instance can be concatenated
 * directly into a message.
 */
using GalsaNex.Pharmacy.DataInterface.Data;
using System;
using System.Collections.Generic;

namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public class PidSegment
    {
        /// <summary>
        /// Set ID is a public field rather than a property and starts at "1", so a new segment
        /// carries that value unless a caller overwrites it.
        /// </summary>
        public string SetId = "1";
        public string PatientId { get; set; }
        /// <summary>
        /// Created up front so ToHl7String can read IdNumber without a null check; an untouched
        /// instance lets the plain PatientId string win.
        /// </summary>
        public CxDataType PatientIdCx { get; set; } = new CxDataType(); 
        public string PatientIdentifierList { get; set; }
        public string AlternatePatientId { get; set; }
        public string PatientName { get; set; }
        /// <summary>
        /// Optional structured name; when it is null, ToHl7String falls back to the preformatted
        /// PatientName string.
        /// </summary>
        public XpnDataType PatientNameXpn { get; set; }
        public XpnDataType MothersMaidenName { get; set; }
        public string DateTimeOfBirth { get; set; }
        public string AdministrativeSex { get; set; }
        public XpnDataType PatientAlias { get; set; }
        public CeDataType Race { get; set; }
        public XadDataType PatientAddress { get; set; }
        public string CountyCode { get; set; }
        public string PhoneNumberHome { get; set; }
        public string PhoneNumberBusiness { get; set; }
        public string PrimaryLanguage { get; set; }
        public string MaritalStatus { get; set; }
        public string Religion { get; set; }
        public string PatientAccountNumber { get; set; }
        public string Ssn { get; set; }
        public string DriversLicenseNumber { get; set; }
        public string MothersIdentifier { get; set; }
        public string EthnicGroup { get; set; }
        public string BirthPlace { get; set; }
        public string MultipleBirthIndicator { get; set; }
        public string BirthOrder { get; set; }
        public string Citizenship { get; set; }
        public string VeteransMilitaryStatus { get; set; }
        public string Nationality { get; set; }
        public string PatientDeathDateTime { get; set; }
        public string PatientDeathIndicator { get; set; }
        public string IdentityUnknownIndicator { get; set; }
        public string IdentityReliabilityCode { get; set; }
        public string LastUpdateDateTime { get; set; }
        public string LastUpdateFacility { get; set; }
        public string SpeciesCode { get; set; }
        public string BreedCode { get; set; }
        public string Strain { get; set; }
        public string ProductionClassCode { get; set; }
        public string TribalCitizenship { get; set; }

        public override string ToString()
        {
            return ToHl7String();
        }

        public string ToHl7String()
        {
            string patientid;
            // A CX value with an IdNumber takes precedence over the plain PatientId; a null or
            // empty IdNumber sends the string instead.
            if (!String.IsNullOrEmpty(PatientIdCx.IdNumber))
                patientid = PatientIdCx.ToString();
            else
                patientid = PatientId;
            // The structured name wins whenever it is set, even if PatientName also holds text.
            string patname = PatientNameXpn?.ToString() ?? PatientName;

            // Null fields concatenate as empty text, and composite fields such as
            // MothersMaidenName, Race and PatientAddress contribute their own ToString output.
            // Each field therefore keeps its position even when blank.
            string hl7 = "PID" + "|" +
                   SetId + "|" +
                   patientid + "|" +
                   PatientIdentifierList + "|" +
                   AlternatePatientId + "|" +
                   patname + "|" +
                   MothersMaidenName + "|" +
                   DateTimeOfBirth + "|" +
                   AdministrativeSex + "|" +
                   PatientAlias + "|" +
                   Race + "|" +
                   PatientAddress + "|" +
                   CountyCode + "|" +
                   PhoneNumberHome + "|" +
                   PhoneNumberBusiness + "|" +
                   PrimaryLanguage + "|" +
                   MaritalStatus + "|" +
                   Religion + "|" +
                   PatientAccountNumber + "|" +
                   Ssn + "|" +
                   DriversLicenseNumber + "|" +
                   MothersIdentifier + "|" +
                   EthnicGroup + "|" +
                   BirthPlace + "|" +
                   MultipleBirthIndicator + "|" +
                   BirthOrder + "|" +
                   Citizenship + "|" +
                   VeteransMilitaryStatus + "|" +
                   Nationality + "|" +
                   PatientDeathDateTime + "|" +
                   PatientDeathIndicator + "|" +
                   IdentityUnknownIndicator + "|" +
                   IdentityReliabilityCode + "|" +
                   LastUpdateDateTime + "|" +
                   LastUpdateFacility + "|" +
                   SpeciesCode + "|" +
                   BreedCode + "|" +
                   Strain + "|" +
                   ProductionClassCode + "|" +
                   TribalCitizenship;
            // Drops trailing empty fields: with only SetId "1" and PatientId "X" set, the joined
            // text "PID|1|X||...|" shrinks to "PID|1|X". Empty fields in the middle keep their
            // separators.
            while (hl7.EndsWith("|"))
                hl7 = hl7.Substring(0, hl7.Length - 1);
            return hl7;
        }
        /// <summary>
        /// Loads the business Patient and maps it; PatientId becomes a hash of the patient GUID
        /// from ProviderUtils, not the GUID itself.
        /// </summary>
        public static PidSegment Get(Guid patientGuid)
        {
            var patient = DortaRex.GalsaNex.Objects.Business.Patient.Get(patientGuid);
            // Birth date goes out as yyyyMMdd, eight digits with no separators; a missing date
            // yields an empty field.
            string dob = patient.DateOfBirth?.ToString("yyyyMMdd") ?? string.Empty;

            // Names are sent as Last^First^^^ with each part encoded separately before the carets
            // are added. The account number uses the medical record number tagged MR when one
            // exists, otherwise the pharmacy patient code tagged PI, so MedicalRecordNo "123"
            // gives "123^^^^MR".
            return new PidSegment {
                PatientId = ProviderUtils.GetGuidHash(patient.GUID),
                PatientIdentifierList = HL7Util.EncodeHL7(patient.PharmacyPatientCode) + "^^^^PI",
                PatientName = HL7Util.EncodeHL7(patient.LastName) + "^" + HL7Util.EncodeHL7(patient.FirstName) + "^^^",
                DateTimeOfBirth = dob,
                AdministrativeSex = GetGenderType(patient.Gender.ToString()),
                PatientAccountNumber = (String.IsNullOrEmpty(patient.MedicalRecordNo) ? HL7Util.EncodeHL7(patient.PharmacyPatientCode) + "^^^^PI" : HL7Util.EncodeHL7(patient.MedicalRecordNo) + "^^^^MR")
            };
        }
        /// <summary>
        /// Builds the segment from a reorder record. Unlike the Guid overload, it copies
        /// PatientGUID into PatientId as it stands and never sets PatientAccountNumber, so that
        /// field stays empty.
        /// </summary>
        public static PidSegment Get(ReorderData reorder)
        {
            string dob = reorder.PatientDOB?.ToString("yyyyMMdd") ?? string.Empty;

            return new PidSegment
            {
                PatientId = reorder.PatientGUID,
                PatientIdentifierList = HL7Util.EncodeHL7(reorder.PatientId) + "^^^^PI",
                PatientName = HL7Util.EncodeHL7(reorder.PatientLastName) + "^" + HL7Util.EncodeHL7(reorder.PatientFirstName) + "^^^",
                DateTimeOfBirth = dob,
                AdministrativeSex = GetGenderType(reorder.PatientGender)
            };
        }

        /// <summary>
        /// Maps a gender name to its one-letter code. Lookup is case-sensitive: "Male" gives "M", a
        /// value that is already a code such as "F" passes through, and "male", null or empty all
        /// fall to "U".
        /// </summary>
        static string GetGenderType(string value)
        {
            // The table is rebuilt on every call; its values double as the set of codes accepted
            // unchanged.
            Dictionary<string, string> translation = new Dictionary<string, string>{
                { "Female", "F" },
                { "Male", "M" },
                { "Other", "O" },
                { "Unknown", "U" },
                { "Ambiguous", "A" },
                { "Not applicable", "N" },
            };

            if (!String.IsNullOrEmpty(value))
            {
                if (translation.ContainsKey(value))
                    return translation[value];
                // Lets callers that already hold a one-letter code use the same method without a
                // second lookup table.
                if (translation.ContainsValue(value))
                    return value;
            }

            // Fallback for null, empty or unrecognised input.
            return translation["Unknown"];
        }
    }
}
