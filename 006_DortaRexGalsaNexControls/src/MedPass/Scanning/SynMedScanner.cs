/*
 * Parses packaging barcodes in either a pipe-delimited layout or a fixed-width layout into a
 * header with patient, schedule date, schedule time and items. Any other input is passed to
 * StandardScanner. ParseScan chooses the layout by testing the raw string against two patterns. In
 * both layouts, malformed input of the caught exception types becomes an error header instead of
 * an exception. The date part of the parsed schedule becomes AdminDate, and the full date and time
 * become AdminTime.
 */
using System;
using System.Text.RegularExpressions;

namespace DortaRex.GalsaNex.Controls.MedPass.Scanning
{
    class SynMedScanner : BaseScanner
    {
        public SynMedScanner(string regEx) : base(regEx)
        {
        }

        internal override ScanHeader ParseScan(ScannedItemEventArgs args)
        {
            // Fallback to standard logic, in case no fixed width
            string bcFormat1 = "[0-9a-zA-Z][|][0-9]"; // Default format
            string bcFormat2 = "[0-9a-zA-Z][ ]+[0-9]"; // Fixed Width

            // The pipe pattern is tested first, so a string matching both patterns is parsed as
            // pipe-delimited. Neither pattern is anchored, so a match anywhere in the string
            // counts.
            if (Regex.IsMatch(args.ScannedStringRaw, bcFormat1)) { return ParseDefaultFormat(args.ScannedStringRaw); }
            if (Regex.IsMatch(args.ScannedStringRaw, bcFormat2)) { return ParseFixedWidthFormat(args.ScannedStringRaw); }

            return ParseOtherFormat(args);
        }

        private ScanHeader ParseDefaultFormat(string rawBarCode)
        {
            // Field 0 is the patient ID, fields 1 and 2 join into the date and time, and field 3
            // holds the semicolon-separated barcodes. Any fields after the fourth are ignored.
            var args = rawBarCode.Split('|');
            if (args.Length < 4)
            {
                return new ScanHeader("Barcode is not formatted correctly");
            }

            try
            {
                string patientId = args[0];
                // The joined text is read as four digits of year, then two digits each for month,
                // day, hour and minute. Fewer than 12 characters throws
                // ArgumentOutOfRangeException and becomes an error header. Characters beyond the
                // twelfth are ignored.
                string dateTime = args[1] + args[2];
                DateTime scheduleTime = DateTime.Parse(string.Format("{0}-{1}-{2} {3}:{4}",
                    dateTime.Substring(0, 4), dateTime.Substring(4, 2), dateTime.Substring(6, 2),
                    dateTime.Substring(8, 2), dateTime.Substring(10, 2)));
                ScanHeader result = new ScanHeader(patientId.Trim(), scheduleTime.Date, scheduleTime);
                var barCodes = args[3].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string barCode in barCodes)
                {
                    var s = barCode.Split('-');
                    // Only the text before the first '-' becomes the barcode, so "A12-3" gives
                    // "A12". Entries with an empty leading part are skipped.
                    if (s.Length > 0 && !string.IsNullOrWhiteSpace(s[0])) { result.AddItem(new ScanItem(s[0], ProcessRegEx(s[0]))); }
                }
                return result;
            }
            catch (FormatException)
            {
                return new ScanHeader("Barcode is not formatted correctly.");
            }
            catch (ArgumentOutOfRangeException)
            {
                return new ScanHeader("Barcode is not formatted correctly.");
            }
            catch (InvalidOperationException)
            {
                return new ScanHeader("Barcode is not formatted correctly.");
            }
        }

        private ScanHeader ParseFixedWidthFormat(string rawBarCode)
        {
            ScanHeader result = new ScanHeader();
            // The layout is 15 characters of patient ID, 12 of date and time, then 18-character
            // item segments starting at offset 27.
            if (rawBarCode.Length < 28)
            {
                result = new ScanHeader("Barcode is not formatted correctly");
            }
            else
            {
                try
                {
                    string patientId = rawBarCode.Substring(0, 15);
                    string dateTime = rawBarCode.Substring(15, 12);
                    DateTime scheduleTime = DateTime.Parse(string.Format("{0}-{1}-{2} {3}:{4}",
                        dateTime.Substring(0, 4), dateTime.Substring(4, 2), dateTime.Substring(6, 2),
                        dateTime.Substring(8, 2), dateTime.Substring(10, 2)));
                    result = new ScanHeader(patientId.Trim(), scheduleTime.Date, scheduleTime);

                    // Every segment must be a full 18 characters. At length 63, two items are
                    // read, at offsets 27 and 45. At length 50, the second segment at offset 45
                    // runs past the end, the Substring throws, and the whole scan becomes an error
                    // header.
                    for (int i = 27; i < rawBarCode.Length; i += 18)
                    {
                        string medId = rawBarCode.Substring(i, 18);
                        // The barcode is the first 15 characters of the segment, trimmed.
                        var barCode = medId.Substring(0, 15).Trim();
                        // The remaining fields of the segment are not used
                        medId.Substring(15, 2).Trim();
                        medId.Substring(17, 1);
                        result.AddItem(new ScanItem(barCode, ProcessRegEx(barCode)));
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                    return new ScanHeader("Barcode is not formatted correctly.");
                }
                catch (FormatException)
                {
                    return new ScanHeader("Barcode is not formatted correctly.");
                }
                catch (InvalidOperationException)
                {
                    return new ScanHeader("Barcode is not formatted correctly.");
                }
            }
            return result;
        }

        /// <summary>
        /// The same pattern is passed on, so items from the fallback are trimmed the same way.
        /// </summary>
        private ScanHeader ParseOtherFormat(ScannedItemEventArgs args)
        {
            // Fallback to our standard parsing (assumes there is a one to one mapping between barcode and dosage/medication pair)
            return new StandardScanner(_regex).ParseScan(args);
        }
    }
}
