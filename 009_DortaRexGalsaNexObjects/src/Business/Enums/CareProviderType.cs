/*
 * Lists the kinds of care provider, each with display text in a Description attribute, except
 * Unknown, whose description is null.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums {
    public enum CareProviderType {
        [Description(null)]
        Unknown = 0,
        [Description("Care Support Services")]
        CareSupportServices = 1,
        [Description("Medical/Professional Services")]
        MedicalProfessionalServices = 2,
        [Description("Physician")]
        Physician = 3,
        [Description("Therapist")]
        Therapist = 4
    }
}
