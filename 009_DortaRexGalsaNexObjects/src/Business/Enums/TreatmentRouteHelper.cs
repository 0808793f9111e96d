/*
 * Resolves TreatmentRoute values from text and returns display text for them. AsTreatmentRoute
 * accepts a member name in any case or, failing that, a display description. Descriptions are
 * looked up in a lazily built map from each route to its Description. GetRouteText uses the same
 * map in the other direction and falls back to the input text or the member name.
 */
using System;
using System.Collections.Generic;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public static class TreatmentRouteHelper
    {
        static Dictionary<TreatmentRoute, string> _cache;
        static Dictionary<TreatmentRoute, string> Cache
        {
            get
            {
                // Built on first use and reused after that. It is filled in a local dictionary and
                // assigned to _cache only once complete.
                if (_cache == null)
                {
                    Dictionary<TreatmentRoute, string> tmp = new Dictionary<TreatmentRoute, string>();
                    foreach (TreatmentRoute route in AllRoutes)
                    {
                        tmp.Add(route, route.Description());
                    }
                    _cache = tmp;
                }
                return _cache;
            }
        }

        public static IList<TreatmentRoute> AllRoutes
        {
            get
            {
                // A new list is built on each call, so callers may change it without affecting
                // later calls.
                List<TreatmentRoute> list = new List<TreatmentRoute>();
                foreach (TreatmentRoute timeUnit in Enum.GetValues(typeof(TreatmentRoute)))
                {
                    list.Add(timeUnit);
                }
                return list;
            }
        }

        public static string AsShortString(this TreatmentRoute? route)
           => route?.ToString() ?? string.Empty;

        public static TreatmentRoute? AsTreatmentRoute(this string routeCode)
        {
            if (!Enum.TryParse(routeCode, true, out TreatmentRoute route) || !Enum.IsDefined(typeof(TreatmentRoute), route))
            {
                // Description matching ignores case under the current culture. Null or unmatched
                // text falls through to return null.
                foreach (var r in Cache)
                {
                    if (string.Compare(routeCode, r.Value, StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        return r.Key;
                    }
                }
                return null;
            }
            return route;
        }

        public static string GetRouteText(string route)
        {
            TreatmentRoute? enumVal = route.AsTreatmentRoute();
            if (enumVal == null)
            {
                // Text that names no route, by name or by description, is returned unchanged.
                return route;
            }
            return GetRouteText(enumVal.Value);
        }

        public static string GetRouteText(TreatmentRoute routeEnum)
        {
            if (Cache.ContainsKey(routeEnum))
            {
                return Cache[routeEnum];
            }
            // Only values outside the map, such as an undefined number cast to TreatmentRoute,
            // reach this line, and they return their numeric text.
            return routeEnum.ToString();
        }
    }
}
