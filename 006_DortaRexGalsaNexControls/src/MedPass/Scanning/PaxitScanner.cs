/*
 * Turns a scanned barcode into a ScanHeader. A pipe-delimited code goes through this class's own
 * parser, and anything else is passed to a StandardScanner built with the same regex. The pipe
 * format has five or more fields: profile, patient, a date or PRN marker, a time, and a semicolon
 * list of item codes with optional quantities. Malformed pipe input gives an error header rather
 * than an exception.
 */
using System;
using System.Text.RegularExpressions;

namespace DortaRex.GalsaNex.Controls.MedPass.Scanning
{
  class PaxitScanner : BaseScanner
  {
    public PaxitScanner(string regEx) : base(regEx)
    {
    }

    internal override ScanHeader ParseScan(ScannedItemEventArgs args)
    {
      // The match is not anchored, so a letter or digit followed by a pipe and a digit anywhere in
      // the string selects the pipe parser.
      var defaultFormat = "[0-9a-zA-Z][|][0-9]";

      if (Regex.IsMatch(args.ScannedStringRaw, defaultFormat))
        return ParseDefaultFormat(args.ScannedStringRaw);
      else
        return ParseOtherFormat(args);
    }

    private ScanHeader ParseDefaultFormat(string rawBarCode)
    {
      string[] splitCode = rawBarCode.Split('|');

      // Profile, patient, date or PRN, time and items need at least five fields; extra fields are
      // ignored.
      if(splitCode.Length < 5)
        return new ScanHeader("Barcode is not formatted correctly");

      try
      {
        string profile = splitCode[0];
        string patient = splitCode[1];
        string dateTimeString = splitCode[2] + splitCode[3];
        bool isPRN = splitCode[2].Equals("PRN", StringComparison.CurrentCultureIgnoreCase); //may only ever be time or prn

        ScanHeader header;

        if (!isPRN)
        {
          // The joined third and fourth fields are read as year (4 characters), month, day, hour
          // and minute (2 each); fewer than 12 characters throws ArgumentOutOfRangeException,
          // which is caught below.
          DateTime scanDateTime = DateTime.Parse(string.Format("{0}-{1}-{2} {3}:{4}", dateTimeString.Substring(0, 4),
                  dateTimeString.Substring(4, 2), dateTimeString.Substring(6, 2), dateTimeString.Substring(8, 2),
                  dateTimeString.Substring(10, 2)));
    
          header = new ScanHeader(patient.Trim(), scanDateTime.Date, scanDateTime, profile) {UsePreciseTime = true};
        }
        else
        {
          // A PRN scan has no time in the barcode, so it takes today's date and the current time.
          header = new ScanHeader(patient.Trim(), DateTime.Today, DateTime.Now, profile) { IsPRN = true };
        }

        foreach (string s in splitCode[4].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
          string[] codeAndQuantity = s.Split('-');
          if (codeAndQuantity.Length == 0 || string.IsNullOrWhiteSpace(codeAndQuantity[0]))
            continue;

          // Example: "ABC-2" gives code ABC with quantity 2. PRN items, and items whose second
          // part is missing or does not parse as a decimal, are added without a quantity.
          if (!isPRN && codeAndQuantity.Length > 1 && decimal.TryParse(codeAndQuantity[1], out decimal netQty))
            header.AddItem(new ScanItem(codeAndQuantity[0], ProcessRegEx(codeAndQuantity[0]), netQty));
          else
            header.AddItem(new ScanItem(codeAndQuantity[0], ProcessRegEx(codeAndQuantity[0])));
        }

        return header;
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

    private ScanHeader ParseOtherFormat(ScannedItemEventArgs args)
    {
      // The regex held by the base class is passed on, so codes are matched the same way in both
      // formats.
      var s = new StandardScanner(_regex);
      return s.ParseScan(args);
    }
  }
}
