using DortaRex.GalsaNex.Objects.Business.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Business
{
    public class PPERequiredItem
    {
        #region Properties
        public PPERequired Code { get; set; }
        public String Description { get; set; }
        #endregion
    }

    /// <summary>
    /// Helper methods for working with PPE required values
    /// </summary>
    public class PPERequiredHelper
    {
        /// <summary>
        /// Converts the string value into the desired enumeration
        /// </summary>
        public static PPERequired PPERequiredFromString(string type)
        {
            PPERequired result;

            // Same rule as the code status parser: numeric or combined values that are not a
            // single defined member fall back to NotSpecific, as do null and empty input.
            if (!System.Enum.TryParse(type, out result) || !Enum.IsDefined(typeof(PPERequired), result))
            {
                result = PPERequired.NotSpecific;
            }

            return result;
        }

        /// <summary>
        /// Generic override for converting the string value of the PPE required enumeration into a string value
        /// </summary>
        /// <param name="ppeRequired"></param>
        public static string ToString(PPERequired ppeRequired)
        {
            // NotSpecific is stored as null, and PPERequiredFromString(null) gives NotSpecific
            // back, so the round trip holds.
            if (ppeRequired == PPERequired.NotSpecific)
                return null;
            else
                return ppeRequired.ToString();
        }

        /// <summary>
        /// Returns a collection of the PPE required values
        /// </summary>
        public static List<PPERequired> GetListOfPPECodes()
        {
            var ppeCodes = new List<PPERequired>();
            // The order here is the order the values are listed in.
            ppeCodes.Add(PPERequired.NotSpecific);
            ppeCodes.Add(PPERequired.Standard);
            ppeCodes.Add(PPERequired.Contact);
            ppeCodes.Add(PPERequired.Droplet);
            ppeCodes.Add(PPERequired.Airborne);

            return ppeCodes;
        }

        /// <summary>
        /// Returns the list of PPE required values with their descriptions
        /// </summary>
        public static IEnumerable<PPERequiredItem> GetListOfCodes()
        {
            var ppeCodes = GetListOfPPECodes();

            // Deferred like the code status list; each enumeration creates new items.
            return ppeCodes.Select(c => new PPERequiredItem() { Code = c, Description = c.Description() });
        }
    }
}
