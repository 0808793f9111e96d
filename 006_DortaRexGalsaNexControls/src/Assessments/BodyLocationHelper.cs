using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business.Facility;

namespace DortaRex.GalsaNex.Controls.Assessments
{
    /// <summary>
    /// Class containing helper methods for site rotation.
    /// </summary>
    public class BodyLocationHelper
    {
        /// <summary>
        /// Converts the sites location.
        /// </summary>
        /// <param name="sites">The sites.</param>
        /// <returns></returns>
        public static string ConvertSitesLocation(List<BodyLocation> sites)
        {
            // Codes are joined with a bare comma, the format ParseSitesLocation splits on.
            return string.Join(",", sites.ConvertAll(x=>x.Code));
        }

        /// <summary>
        /// Gets the list of sites.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<BodyLocation> GetListOfSites()
        { 
            return DataCache.GetBodyLocations(ControlsCommon.ALC);
        }

        /// <summary>
        /// Parses the sites location.
        /// </summary>
        /// <param name="siteRotationPattern">The site rotation pattern.</param>
        /// <returns></returns>
        public static List<BodyLocation> ParseSitesLocation(string siteRotationPattern)
        {
            // Entries are not trimmed, so "A, B" looks for the code " B". Unknown codes are
            // dropped, a null pattern gives an empty list, and order and duplicates are kept.
            var arraySites = siteRotationPattern == null? new string[]{}:siteRotationPattern.Split(new[]{','});
            List<BodyLocation> selectedSites = new List<BodyLocation>();
            var all = GetListOfSites();
            foreach (var item in arraySites)
            {
                try
                {
                    var site = all.FirstOrDefault(x => x.Code == item);
                    if(site != null) selectedSites.Add(site);
                }
                catch (Exception)
                {
                    continue;
                }
            }
            return selectedSites;
        }

        /// <summary>
        /// Gets the tooltip for.
        /// </summary>
        /// <param name="siteRotationPattern">The site rotation pattern.</param>
        /// <returns></returns>
        public static string GetTooltipFor(string siteRotationPattern)
        {
            if (!string.IsNullOrWhiteSpace(siteRotationPattern)) return "Rotation: " + siteRotationPattern;

            return "Define site rotation...";
        }

        /// <summary>
        /// Gets the next site.
        /// </summary>
        /// <param name="siteRotationPattern">The site rotation pattern.</param>
        /// <param name="lastLocation">The last location.</param>
        /// <returns></returns>
        public static BodyLocation GetNextSite(string siteRotationPattern, string lastLocation)
        {
            var pattern = ParseSitesLocation(siteRotationPattern);
            // FindIndex returns -1 for a missing or null last location, so rotation starts at the
            // first site, and it wraps after the last site. Example: pattern "A,B,C" gives B after
            // A, A after C, and A after X.
            var index = pattern.FindIndex(x => x.Code == lastLocation) + 1;
            if(index >= pattern.Count)
                index = 0;
            // An empty pattern, or one with no known codes, gives no site.
            if (pattern.Count == 0)
                return null;
            return pattern[index];
        }
    }
}
