/*
 * Single-letter flag codes for order kinds, with Description giving the full name. Each letter is
 * one bit, and All ORs them together: 1+2+4+8+16+32 = 63.
 */
using System;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    [Flags]
    public enum OrderTypeCode
    {
        [Description("Undefined")]
        Undefined = 0,

        [Description("ADL")]
        A = 1,

        [Description("Behavior")]
        B = 2,

        [Description("Lab")]
        L = 4,

        [Description("Medication")]
        M = 8,

        [Description("Treatment")]
        T = 16,

        [Description("Vital")]
        V = 32,

        [Description("All")]
        All = A | B | L | M | T | V
    }
}
