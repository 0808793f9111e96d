using System;
using System.Linq;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace GalsaNex.Pharmacy.DataInterface.Data
{
    /// <summary>
    /// Turns the route a pharmacy sends ("PO", "By Mouth", ...) into the facility's route code,
    /// through the route code map (RouteCode and its Synonyms).
    /// </summary>
    public static class RouteCodeData
    {
        /// <summary>
        /// The mapped route code; a route the map does not know is returned trimmed, and a blank
        /// route gives null.
        /// </summary>
        public static string GetTreatmentRouteFromCode(string code)
        {
            if (String.IsNullOrWhiteSpace(code))
                return null;

            code = code.Trim();
            RouteCodeMapInfo map = RouteCodeMapList.Get().FirstOrDefault(m =>
                String.Equals(m.RouteCode, code, StringComparison.OrdinalIgnoreCase) ||
                String.Equals(m.Synonym, code, StringComparison.OrdinalIgnoreCase));
            return map != null ? map.RouteCode : code;
        }
    }
}
