/*
 * Converts between ContactCategoryType values and their description texts through a map that is
 * built once, when the class is first used.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Business.Enums {
    public static class ContactCategoryTypeExtensions{

        private static Dictionary<ContactCategoryType, string> _enumToDesc;

        static ContactCategoryTypeExtensions() {
            _enumToDesc = EnumExtensions.GetValues<ContactCategoryType>().ToDictionary(x => x, x=> EnumExtensions.Description(x));
        }
        public static ContactCategoryType ToContactCategoryType(this string description) {
            if(string.IsNullOrWhiteSpace(description)){return ContactCategoryType.Unknown;}
            // Matches the text ignoring case. Casting each pair to nullable lets FirstOrDefault
            // return null when nothing matches, so a miss falls back to Unknown.
            return _enumToDesc.Select(e=>(KeyValuePair<ContactCategoryType, string>?)e).FirstOrDefault(kv => string.Equals(description, kv?.Value, StringComparison.OrdinalIgnoreCase))?.Key ?? ContactCategoryType.Unknown;
        }

        public static string Description(this ContactCategoryType @this) {
            // Returns null when the value has no entry in the map.
            return _enumToDesc.Select(e => (KeyValuePair<ContactCategoryType, string>?)e).FirstOrDefault(kv => kv?.Key == @this)?.Value ?? null;
        }
    }
}
