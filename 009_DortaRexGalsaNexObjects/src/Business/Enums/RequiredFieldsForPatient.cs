/*
 * Bit values for patient fields that can be required, each a power of two from 1 to 64, so any
 * combination fits in seven bits; several member names differ from their display text.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum RequiredFieldsForPatient
    {
        [Description("Nothing")]
        Nothing = 0,

        [Description("Allergies")]
        Allergies = 1 << 0,

        [Description("Diagnoses")]
        Diagnoses = 1 << 1,

        [Description("Diet")]
        Diet = 1 << 2,

        [Description("Physician")]
        Physician = 1 << 3,

        [Description("NHS / CHI Number")]
        MedicalRecordNumber = 1 << 4,

        [Description("Primary Pharmacy")]
        PrimarySupplierGuid = 1 << 5,

        [Description("Code status")]
        CodeStatus = 1 << 6,
    }
}
