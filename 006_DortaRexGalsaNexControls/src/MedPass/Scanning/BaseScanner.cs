/*
 * Base for barcode scan parsers. Each subclass turns a scan event into a ScanHeader, and
 * GetScanner picks the subclass from a configured type name. All subclasses share one pattern,
 * applied to each barcode through ProcessRegEx. RequiresPackageData tells a caller to fill
 * PackageList before parsing.
 */
using System.Text.RegularExpressions;

namespace DortaRex.GalsaNex.Controls.MedPass.Scanning
{
    public abstract class BaseScanner
    {
        public string _regex;
        internal abstract ScanHeader ParseScan(ScannedItemEventArgs args);

        public BaseScanner(string regEx)
        {
            _regex = regEx;
        }

        public virtual bool RequiresPackageData
        {
            get
            {
                return false;
            }
        }

        public Objects.Business.MedPackItemList PackageList { get; internal set; }

        /// <summary>
        /// The type match ignores case. A null or unknown type falls back to StandardScanner.
        /// "TELNOREL" and "MCKESSON" share one parser.
        /// </summary>
        public static BaseScanner GetScanner(string scannerType, string regEx)
        {
            switch ((scannerType ?? "").ToUpper())
            {
                case "SYNMED":
                    return new SynMedScanner(regEx);
                case "TELNOREL":
                case "MCKESSON":
                    return new TelnorelScanner(regEx);
                case "PAXIT":
                    return new PaxitScanner(regEx);
                default:
                    return new StandardScanner(regEx);
            }
        }

        /// <summary>
        /// An empty or whitespace pattern returns the input unchanged. Otherwise only the first
        /// match is kept, and no match gives an empty string. The Regex object is rebuilt on every
        /// call.
        /// </summary>
        public string ProcessRegEx(string rawStr)
        {
            if (!string.IsNullOrWhiteSpace(_regex))
            {
                Regex rgx = new Regex(_regex);
                return rgx.Match(rawStr).Value;
            }
            return rawStr;
        }
    }
}
