/*
 * Converts ResponsiblePartyType to and from text. The short form is the member name, or empty for
 * null; the long form is its Description. Parsing ignores case and returns null for null or
 * unknown text and for numbers like "999" that match no member.
 */
using System;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public static class ResponsiblePartyTypeExtensions
    {
        public static string AsShortString(this ResponsiblePartyType? @this)
            => @this?.ToString() ?? string.Empty;

        public static string AsString(this ResponsiblePartyType @this)
            => @this.Description();

        public static ResponsiblePartyType? AsResponsiblePartyType(this string @this)
        {
            if (!Enum.TryParse(@this, true, out ResponsiblePartyType resPartyCode))
                return null;
            if (!Enum.IsDefined(typeof(ResponsiblePartyType), resPartyCode))
                return null;
            return resPartyCode;
        }
    }

}
