/*
 * Builds the RXE segment text for a pharmacy order: ToHl7String joins 44 fields with | after the
 * RXE tag and trims trailing empty fields. The give code is held as a CeDataType that can be set
 * whole or rebuilt from a string. The ordering provider field comes from the Prescriber composite
 * when it has an ID or name, and otherwise from the plain DEA string. Get fills a new instance
 * from a ReorderData record, and ToString returns the same text as ToHl7String.
 */
using GalsaNex.Pharmacy.DataInterface.Data;
using System;

namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public class RxeSegment
    {
        public string QuantityTiming { get; set; }
        /// <summary>
        /// Starts as a CE built from an empty string, so the GiveCode getter has an object to
        /// render before anything is assigned.
        /// </summary>
        private CeDataType _giveCode = new CeDataType("");
        /// <summary>
        /// Assigning here swaps the whole CE object; later reads of GiveCode render the new one.
        /// </summary>
        public CeDataType GiveCodeCe
        {
            get { return _giveCode; }
            set { _giveCode = value; }
        }
        /// <summary>
        /// String view of the give code: reading renders the current CE, and writing replaces it
        /// with a new CE built from the string, discarding components set earlier on the old
        /// object.
        /// </summary>
        public string GiveCode
        {
            get { return GiveCodeCe.ToString(); }
            set { _giveCode = new CeDataType(value); }
        }
        public string GiveAmountMinimum { get; set; }
        public string GiveAmountMaximum { get; set; }
        public string GiveUnits { get; set; }
        public string GiveDosageForm { get; set; }
        public string ProvidersAdministrationInstructions { get; set; }
        public string DeliverToLocation { get; set; }
        public string SubstitutionStatus { get; set; }
        public string DispenseAmount { get; set; }
        public string DispenseUnits { get; set; }
        public string NumberOfRefills { get; set; }
        public string OrderingProvidersDEANumber { get; set; }
        public string PharmacistTreatmentSuppliersVerifierID { get; set; }
        public string PrescriptionNumber { get; set; }
        public string NumberofRefillsRemaining { get; set; }
        public string NumberofRefillsDosesDispensed { get; set; }
        public string DTofMostRecentRefillorDoseDispensed { get; set; }
        public string TotalDailyDose { get; set; }
        public string NeedsHumanReview { get; set; }
        public string PharmacyTreatmentSuppliersSpecialDispensingInstructions { get; set; }
        public string GivePer { get; set; }
        public string GiveRateAmount { get; set; }
        public string GiveRateUnits { get; set; }
        public string GiveStrength { get; set; }
        public string GiveStrengthUnits { get; set; }
        public string GiveIndication { get; set; }
        public string DispensePackageSize { get; set; }
        public string DispensePackageSizeUnit { get; set; }
        public string DispensePackageMethod { get; set; }
        public string SupplementaryCode { get; set; }
        public string OriginalOrderDateTime { get; set; }
        public string GiveDrugStrengthVolume { get; set; }
        public string GiveDrugStrengthVolumeUnits { get; set; }
        public string ControlledSubstanceSchedule { get; set; }
        public string FormularyStatus { get; set; }
        public string PharmaceuticalSubstanceAlternative { get; set; }
        public string PharmacyofMostRecentFill { get; set; }
        public string InitialDispenseAmount { get; set; }
        public string DispensingPharmacy { get; set; }
        public string DispensingPharmacyAddress { get; set; }
        public string DelivertoPatientLocation { get; set; }
        public string DelivertoAddress { get; set; }

        /// <summary>
        /// Created empty, so IsEmpty is true until Id, FirstName or FamilyName is set, and
        /// OrderingProvidersDEANumber is used by default.
        /// </summary>
        public XcnDataType Prescriber { get; set; } = new XcnDataType();
        /// <summary>
        /// Defaults to "M" and is the last of the 44 fields, so while it is set the trailing trim
        /// removes nothing and every earlier empty field keeps its separator.
        /// </summary>
        public string PharmacyOrderType { get; set; } = "M";

        public string ToHl7String()
        {
            // IsEmpty looks only at Id, FirstName and FamilyName, so a prescriber with only other
            // parts filled still yields the DEA string.
            string dea = Prescriber.IsEmpty() ? OrderingProvidersDEANumber : Prescriber.ToString();
            // The chosen provider value takes the DEA number's slot, field 13, whichever source it
            // came from.
            string hl7 = "RXE" + "|" +
                   QuantityTiming + "|" +
                   GiveCode + "|" +
                   GiveAmountMinimum + "|" +
                   GiveAmountMaximum + "|" +
                   GiveUnits + "|" +
                   GiveDosageForm + "|" +
                   ProvidersAdministrationInstructions + "|" +
                   DeliverToLocation + "|" +
                   SubstitutionStatus + "|" +
                   DispenseAmount + "|" +
                   DispenseUnits + "|" +
                   NumberOfRefills + "|" +
                   dea + "|" +
                   PharmacistTreatmentSuppliersVerifierID + "|" +
                   PrescriptionNumber + "|" +
                   NumberofRefillsRemaining + "|" +
                   NumberofRefillsDosesDispensed + "|" +
                   DTofMostRecentRefillorDoseDispensed + "|" +
                   TotalDailyDose + "|" +
                   NeedsHumanReview + "|" +
                   PharmacyTreatmentSuppliersSpecialDispensingInstructions + "|" +
                   GivePer + "|" +
                   GiveRateAmount + "|" +
                   GiveRateUnits + "|" +
                   GiveStrength + "|" +
                   GiveStrengthUnits + "|" +
                   GiveIndication + "|" +
                   DispensePackageSize + "|" +
                   DispensePackageSizeUnit + "|" +
                   DispensePackageMethod + "|" +
                   SupplementaryCode + "|" +
                   OriginalOrderDateTime + "|" +
                   GiveDrugStrengthVolume + "|" +
                   GiveDrugStrengthVolumeUnits + "|" +
                   ControlledSubstanceSchedule + "|" +
                   FormularyStatus + "|" +
                   PharmaceuticalSubstanceAlternative + "|" +
                   PharmacyofMostRecentFill + "|" +
                   InitialDispenseAmount + "|" +
                   DispensingPharmacy + "|" +
                   DispensingPharmacyAddress + "|" +
                   DelivertoPatientLocation + "|" +
                   DelivertoAddress + "|" +
                   PharmacyOrderType;

            // Strips trailing empty fields; with PharmacyOrderType cleared and only GiveCode set,
            // the text ends right after the GiveCode field.
            while (hl7.EndsWith("|"))
                hl7 = hl7.Substring(0, hl7.Length - 1);

            return hl7;
        }

        public override string ToString()
        {
            return ToHl7String();
        }

        /// <summary>
        /// Maps a reorder record into the drug code, dosage form, prescription number, strength and
        /// controlled flag. ControlledDrug true becomes "1" and false becomes "0".
        /// </summary>
        public static RxeSegment Get(ReorderData reorder)
        {
            // The GiveCode setter runs first and creates a new CE from the raw NDC^title^NDC text.
            // The nested GiveCodeCe initializer then writes Identifier, Text and
            // NameOfCodingSystem on that same instance, so those three hold the encoded NDC and
            // title. Text falls back to an empty string if encoding returns null.
            return new RxeSegment
            {
                GiveCode = reorder.NDC + "^" + reorder.TreatmentTitle + "^NDC",
                GiveCodeCe = {
                    Identifier = HL7Util.EncodeHL7(reorder.NDC),
                    Text = HL7Util.EncodeHL7(reorder.TreatmentTitle) ?? "",
                    NameOfCodingSystem = "NDC"
                },
                GiveDosageForm = HL7Util.EncodeHL7(reorder.DrugForm),
                PrescriptionNumber = HL7Util.EncodeHL7(reorder.RXCode),
                GiveStrength = HL7Util.EncodeHL7(reorder.DrugStrength),
                ControlledSubstanceSchedule = reorder.ControlledDrug ? "1" : "0"
            };
        }
    }
}
