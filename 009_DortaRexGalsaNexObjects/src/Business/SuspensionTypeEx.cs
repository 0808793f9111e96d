/*
 * Converts between SuspensionType values and the strings stored for them. ToType ignores case, so
 * "ORDER" and "order" both give Order, while ToStringValue writes the mixed-case form, so the two
 * methods round-trip. Any other string or enum value throws NotImplementedException rather than
 * falling back to a default.
 */
using System;

namespace DortaRex.GalsaNex.Objects.Business
{
    public static class SuspensionTypeEx
    {
        public static SuspensionType ToType(this string suspensionType)
        {
            // A null string fails at ToLower before the switch is reached.
            switch (suspensionType.ToLower())
            {
                case "order":
                    return SuspensionType.Order;

                case "selfadministered":
                    return SuspensionType.SelfAdministered;

                case "patientabsence":
                    return SuspensionType.PatientAbsence;

                default:
                    throw new NotImplementedException("SuspensionTypeEx.ToType is not implemented for type: " + suspensionType);
            }
        }

        public static string ToStringValue(this SuspensionType suspensionType)
        {
            switch (suspensionType)
            {
                case SuspensionType.Order:
                    return "Order";

                case SuspensionType.SelfAdministered:
                    return "SelfAdministered";

                case SuspensionType.PatientAbsence:
                    return "PatientAbsence";

                default:
                    throw new NotImplementedException("SuspensionTypeEx.ToString is not implemented for type: " + suspensionType.ToString());
            }
        }
    }
}
