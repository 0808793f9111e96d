/*
 * Builds the RXO segment text for a requested treatment: ToHl7String joins 28 fields with | after
 * the RXO tag and trims trailing empty fields. The requested give code lives in a CeDataType that
 * can be replaced from a string through RequestedGiveCode or edited in place through the read-only
 * GiveCodeCe. Get fills an instance from a ReorderData record, flattening and shortening the
 * instructions and splitting the prescriber text into a DEA number and a name.
 */
using GalsaNex.Pharmacy.DataInterface.Data;
using System;

namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public class RxoSegment
    {
        /// <summary>
        /// Starts as a CE built from an empty string. GiveCodeCe has no setter, so callers can only
        /// change this object's components or swap it through RequestedGiveCode.
        /// </summary>
        private CeDataType _giveCode = new CeDataType("");
        public CeDataType GiveCodeCe
        {
            get { return _giveCode; }
        }
        /// <summary>
        /// Setting replaces the CE with one built from the string, and reading renders whatever the
        /// CE holds now.
        /// </summary>
        public string RequestedGiveCode
        {
            get { return GiveCodeCe.ToString(); }
            set { _giveCode = new CeDataType(value); }
        }
        public string RequestedGiveAmountMinimum { get; set; }
        public string RequestedGiveAmountMaximum { get; set; }
        public string RequestedGiveUnits { get; set; }
        public string RequestedDosageForm { get; set; }
        public string ProviderPharmacyTreatmentInstructions { get; set; }
        public string ProviderAdministrationInstructions { get; set; }
        public string DeliverToLocation { get; set; }
        public string AllowSubstitutions { get; set; }
        public string RequestedDispenseCode { get; set; }
        public string RequestedDispenseAmount { get; set; }
        public string RequestedDispenseUnits { get; set; }
        public string NumberOfRefills { get; set; }
        public string OrderingProviderDeaNumber { get; set; }
        public string PharmacistTreatmentSupplierVerifierId { get; set; }
        public string NeedsHumanReview { get; set; }
        public string RequestedGivePer { get; set; }
        public string RequestedGiveStrength { get; set; }
        public string RequestedGiveStrengthUnits { get; set; }
        public string Indication { get; set; }
        public string RequestedGiveRateAmount { get; set; }
        public string RequestedGiveRateUnits { get; set; }
        public string TotalDailyDose { get; set; }
        public string SupplementaryCode { get; set; }
        public string RequestedDrugStrengthVolume { get; set; }
        public string RequestedDrugStrengthVolumeUnits { get; set; }
        public string PharmacyOrderType { get; set; }
        public string DispensingInterval { get; set; }

        public string ToHl7String()
        {
            string hl7 = "RXO" + "|" +
                   RequestedGiveCode + "|" +
                   RequestedGiveAmountMinimum + "|" +
                   RequestedGiveAmountMaximum + "|" +
                   RequestedGiveUnits + "|" +
                   RequestedDosageForm + "|" +
                   ProviderPharmacyTreatmentInstructions + "|" +
                   ProviderAdministrationInstructions + "|" +
                   DeliverToLocation + "|" +
                   AllowSubstitutions + "|" +
                   RequestedDispenseCode + "|" +
                   RequestedDispenseAmount + "|" +
                   RequestedDispenseUnits + "|" +
                   NumberOfRefills + "|" +
                   OrderingProviderDeaNumber + "|" +
                   PharmacistTreatmentSupplierVerifierId + "|" +
                   NeedsHumanReview + "|" +
                   RequestedGivePer + "|" +
                   RequestedGiveStrength + "|" +
                   RequestedGiveStrengthUnits + "|" +
                   Indication + "|" +
                   RequestedGiveRateAmount + "|" +
                   RequestedGiveRateUnits + "|" +
                   TotalDailyDose + "|" +
                   SupplementaryCode + "|" +
                   RequestedDrugStrengthVolume + "|" +
                   RequestedDrugStrengthVolumeUnits + "|" +
                   PharmacyOrderType + "|" +
                   DispensingInterval;

            // Removes trailing empty fields; for example, a segment with only RequestedGiveCode
            // set ends right after that field.
            while (hl7.EndsWith("|"))
                hl7 = hl7.Substring(0, hl7.Length - 1);

            return hl7;
        }
        public static RxoSegment Get(ReorderData reorder)
        {
            // Null instructions become empty, and CR and LF each become a space, so a CRLF pair
            // turns into two spaces and the field stays on one line.
            string instruct = (reorder.TreatmentInstructions ?? "").Replace('\n', ' ').Replace('\r', ' ');
            // The 200-character limit applies to the raw text before encoding, not to the encoded
            // result.
            if (instruct.Length > 200)
                instruct = instruct.Substring(0, 200);

            // Prescriber text of the form "DEA,Name" is split at the first comma: "AB123,N" gives
            // DEA "AB123" and name "N", and anything after a second comma is dropped. Without a
            // comma the whole text is the DEA number and the name is empty, giving "AB123^".
            string dea = reorder.Prescriber;
            string name = "";
            if (dea.Contains(","))
            {
                dea = reorder.Prescriber.Split(',')[0];
                name = reorder.Prescriber.Split(',')[1];
            }

            // Any non-empty Notes flags the order for human review with "Y", otherwise "N". The
            // nested initializer sets components on the existing default CE instead of assigning a
            // new one, which is how it works with the read-only GiveCodeCe.
            return new RxoSegment
            {
                RequestedGiveStrength = HL7Util.EncodeHL7(reorder.DrugStrength),
                RequestedDosageForm = HL7Util.EncodeHL7(reorder.DrugForm),
                ProviderAdministrationInstructions = HL7Util.EncodeHL7(instruct),
                OrderingProviderDeaNumber = HL7Util.EncodeHL7(dea) + "^" + HL7Util.EncodeHL7(name),
                NeedsHumanReview = String.IsNullOrEmpty(reorder.Notes) ? "N" : "Y",
                GiveCodeCe = {
                    Identifier = reorder.NDC,
                    Text = HL7Util.EncodeHL7(reorder.TreatmentTitle),
                    NameOfCodingSystem = "NDC"
                }
            };
        }
    }
}
