/*
 * Bit flags for where biometrics are used; they combine, and None is zero.
 */
using System;

namespace DortaRex.GalsaNex.Objects.Business.Biometrics
{
    [Flags]
    public enum BiometricAreaUsage
    {
        None = 0x0,
        Enrollment = 0x1,
        MedPassResidentClick = 0x2,
        MedPassDispense = 0x4
    }
}
