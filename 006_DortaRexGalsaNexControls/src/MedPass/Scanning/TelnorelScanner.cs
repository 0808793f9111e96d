using DortaRex.GalsaNex.Objects.Business;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Controls.MedPass.Scanning
{
    class TelnorelScanner : BaseScanner
    {
        public TelnorelScanner(string regEx) : base(regEx)
        {
        }

        public override bool RequiresPackageData
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// The pack lookup needs PackageList to be set. Without it, or without a match, every scan
        /// is parsed by the standard rules.
        /// </summary>
        internal override ScanHeader ParseScan(ScannedItemEventArgs args)
        {
            // For Telnorel, we require the package data - if it is not there, then fallback
            // to the standard logic.
            if (PackageList != null)
            {
                // The raw scan is tried first and the pattern-filtered value second, so packs
                // keyed by either form are found.
                MedPackItem medPackItem = PackageList.LookupItem(args.ScannedStringRaw) ?? PackageList.LookupItem(ProcessRegEx(args.ScannedStringRaw));
                if (medPackItem != null)
                {
                    // We have a match - return the item
                    ScanHeader returnValue;
                    // The header gets a schedule time only when the pack has both a date and a
                    // time. Otherwise it carries no patient, time or error.
                    if (medPackItem.AdminDate.HasValue && medPackItem.AdminTime.HasValue)
                    {
                        returnValue = new ScanHeader("", medPackItem.AdminDate.Value, medPackItem.AdminTime.Value);
                    }
                    else
                    {
                        returnValue = new ScanHeader(null);
                    }
                    // Each barcode contained in the pack becomes one item, filtered through the
                    // same pattern as a scanned string.
                    returnValue.AddRange(medPackItem.ContainedBarCodes.Select(x => new ScanItem(x, ProcessRegEx(x))));
                    return returnValue;
                }
            }
            return ParseOtherFormat(args);
        }

        private ScanHeader ParseOtherFormat(ScannedItemEventArgs args)
        {
            // Fallback to our standard parsing (assumes there is a one to one mapping between barcode and dosage/medication pair)
            return new StandardScanner(_regex).ParseScan(args);
        }
    }
}
