/*
 * Exposes lookup tables stored as resource strings, each parsed into a dictionary keyed by its
 * first column. Every property read calls GetDictionary again on the resource text, so each access
 * returns a new dictionary. Callers that look up many values should keep one result rather than
 * re-reading the property.
 */
using GalsaNex.Pharmacy.DataInterface.Properties;
using System.Collections.Generic;
using System.Linq;

namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public class Hl7Tables
    {
        public static Dictionary<string, string> Table_0119
        {
            get
            {
                return GetDictionary(Resources.table_0119);
            }
        }

        public static Dictionary<string, string> Table_0038
        {
            get
            {
                return GetDictionary(Resources.table_0038);
            }
        }

        public static Dictionary<string, string> Table_0121
        {
            get
            {
                return GetDictionary(Resources.table_0121);
            }
        }

        public static Dictionary<string, string> Table_0339
        {
            get
            {
                return GetDictionary(Resources.table_0339);
            }
        }

        public static Dictionary<string, string> Table_0177
        {
            get
            {
                return GetDictionary(Resources.table_0177);
            }
        }

        public static Dictionary<string, string> Table_0482
        {
            get
            {
                return GetDictionary(Resources.table_0482);
            }
        }
        public static Dictionary<string, string> Table_0483
        {
            get
            {
                return GetDictionary(Resources.table_0483);
            }
        }

        public static Dictionary<string, string> Table_0167
        {
            get
            {
                return GetDictionary(Resources.table_0167);
            }
        }

        public static Dictionary<string, string> Table_0203
        {
            get
            {
                return GetDictionary(Resources.table_0203);
            }
        }

        public static Dictionary<string, string> Table_0357
        {
            get
            {
                return GetDictionary(Resources.table_0357);
            }
        }

        /// <summary>
        /// Each non-empty line separated by CRLF is split on tabs. Column 0 becomes the key and
        /// column 1 the value, and any further columns are ignored. A line without a tab throws
        /// IndexOutOfRangeException, and a repeated key throws ArgumentException from ToDictionary.
        /// Lines separated only by LF are not split apart.
        /// </summary>
        private static Dictionary<string, string> GetDictionary(string resourceData)
        {
            return resourceData
                .Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries) 
                .Select(item => item.Split('\t'))
                .ToDictionary(s => s[0], s => s[1]);
        }
    }
}
