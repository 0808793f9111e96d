/*
 * Maps SecondSignatureType to and from the exact text of its member names. ToEnum returns Unknown
 * for null, empty or unmatched text, and AsString returns null for Unknown, so Unknown round-trips
 * through null back to Unknown.
 */
namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public static class SecondSignatureTypeExt
    {
        public static SecondSignatureType ToEnum(this string type)
        {
            if (string.IsNullOrEmpty(type))
            {
                return SecondSignatureType.Unknown;
            }
            // Matching is exact and case-sensitive, so "allmeds" gives Unknown.
            switch (type)
            {
                case "AllMeds":
                    return SecondSignatureType.AllMeds;
                case "ForControlledMedsOnly":
                    return SecondSignatureType.ForControlledMedsOnly;
                case "OnlyAtOrdersScreen":
                    return SecondSignatureType.OnlyAtOrdersScreen;
                default:
                    return SecondSignatureType.Unknown;
            }
        }

        public static string AsString(this SecondSignatureType type)
        {
            switch (type)
            {
                case SecondSignatureType.AllMeds:
                    return "AllMeds";
                case SecondSignatureType.ForControlledMedsOnly:
                    return "ForControlledMedsOnly";
                case SecondSignatureType.OnlyAtOrdersScreen:
                    return "OnlyAtOrdersScreen";
                case SecondSignatureType.Unknown:
                default:
                    return null;
            }
        }
    }
}
