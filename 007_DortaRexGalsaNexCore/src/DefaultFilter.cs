using System;

namespace DortaRex.GalsaNex.Core
{
    /// <summary>
    /// Filters items by whether their text contains the filter's text.
    /// </summary>
    internal static class DefaultFilter
    {
        public static bool Filter(object item, object filter)
        {
            bool result = false;
            // Null item or null filter always yields false. The match is a case-sensitive
            // substring test on ToString.
            if (item != null && filter != null)
                result = item.ToString().Contains(filter.ToString());
            return result;
        }
    }
}
