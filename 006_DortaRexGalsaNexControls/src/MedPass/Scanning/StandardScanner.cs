/*
 * Default parser: builds a header with no patient or time and adds one item per scanned string,
 * each trimmed by the configured pattern.
 */
using System.Linq;

namespace DortaRex.GalsaNex.Controls.MedPass.Scanning
{
    class StandardScanner : BaseScanner
    {
        public StandardScanner(string regEx) : base(regEx)
        {
        }

        internal override ScanHeader ParseScan(ScannedItemEventArgs args)
        {
            ScanHeader result = new ScanHeader();
            result.AddRange(args.ScannedStrings.Select(x => new ScanItem(x, ProcessRegEx(x))));
            return result;
        }
    }
}
