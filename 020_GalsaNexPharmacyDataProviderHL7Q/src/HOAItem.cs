/*
 * Parses an HOA schedule into administration times, days of week, skip days and order-type flags.
 * Both constructors turn the amount text into an optional dosage and pass everything to LoadData.
 * That method reads the HOA code, the times list and the days string, and records a ParseError
 * message instead of throwing when a value cannot be read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Text.RegularExpressions;
using GalsaNex.Pharmacy.DataProvider.HL7.QS1.Segments;

namespace GalsaNex.Pharmacy.DataProvider.HL7.QS1
{
    class HOAItem
    {
        /// <summary>
        /// Takes code, days, times and dates from the quantity/timing segment; an amount that fails
        /// to parse or is zero yields no dosage, so Dosage stays 0.
        /// </summary>
        public HOAItem(ZMT_QT quantityTiming, string instructions, string adminAmt, int? skipDays)
        {
            decimal adminTime;
            decimal.TryParse(adminAmt, out adminTime);
            LoadData(
                quantityTiming.HOACode, 
                instructions, 
                quantityTiming.HOADays, 
                quantityTiming.HOATimes, 
                adminTime == 0 ? (decimal?)null : adminTime, 
                skipDays,
                quantityTiming.StartDate,
                quantityTiming.EndDate);
        }

        public HOAItem(string hoaCode, string instructions, string daysOfWeek, string adminTimes, string adminAmt, int? skipDays,
            DateTime? startDate, DateTime? endDate)
        {
            decimal adminTime;
            decimal.TryParse(adminAmt, out adminTime);
            LoadData(hoaCode, instructions, daysOfWeek, adminTimes, adminTime == 0 ? (decimal?)null : adminTime, skipDays, startDate, endDate);
        }

        private void LoadData(string hoaCode, string instructions, string daysOfWeek, string adminTimesRaw, decimal? adminAmt, int? skipDays,
            DateTime? startDate, DateTime? endDate)
        {
            if (adminAmt.HasValue) Dosage = adminAmt.Value;
            SkipDays = skipDays;
            Instructions = instructions;
            StartDate = startDate;
            EndDate = endDate;

            // Tokens come from the untrimmed code split on single spaces, so runs of spaces give
            // empty tokens: "PR  P" splits into "PR", "", "P".
            var tokens = hoaCode.Split(' ');
            hoaCode = hoaCode.Trim();
            HOACode = hoaCode;

            // Order matters: "PRT Z" must be checked before the generic " T" ending; a
            // five-character code such as "ABCDT" also counts as a treatment.
            if (hoaCode.StartsWith("PR  P"))
            {
                IsPRN = true;
            }
            else if (hoaCode.StartsWith("PRT Z"))
            {
                IsPRN = true;
                IsTreatment = true;
            }
            else if (hoaCode.EndsWith(" T"))
            {
                IsTreatment = true;
            }
            else if (hoaCode.Length == 5 && hoaCode.EndsWith("T"))
            {
                IsTreatment = true;
            }

            int times = -1;
            // For example "AB C 3" gives tokens "AB", "C", "3", so TimesPerDay is 3.
            if (tokens.Length >= 3 && int.TryParse(tokens[2], out times)) //generic exception.  Numbers may not always be in 3rd position
            {
                TimesPerDay = times;
            }
            if (!String.IsNullOrEmpty(adminTimesRaw)) adminTimesRaw = adminTimesRaw.Replace("P,R,N", ""); //I saw huge times that were just "P,R,N"

            AdminTimes = String.IsNullOrEmpty(adminTimesRaw) ? new string[0] : adminTimesRaw.Split(',');

            // Positions 0 to 6 map Sunday to Saturday; a day is on only when its position holds
            // that day's letter, so "-M-W-F-" means Monday, Wednesday and Friday.
            if (daysOfWeek.Length >= 7 && Regex.IsMatch(daysOfWeek, "^*[SMTWF]+", RegexOptions.IgnoreCase))//weird combinations like MWS or M3WF.
            {
                char[] downWeek = daysOfWeek.ToUpper().ToCharArray();
                DaysOfWeek = new[] { downWeek[0] == 'S', downWeek[1] == 'M', downWeek[2] == 'T', downWeek[3] == 'W', downWeek[4] == 'T',
                    downWeek[5] == 'F', downWeek[6] == 'S' };
                DaysOfWeekSpecified = true;
            }
            else if (Regex.IsMatch(daysOfWeek, "^*[SMTWF]+", RegexOptions.IgnoreCase))
            {
                // A day value shorter than the seven positions cannot be read, so it is reported
                // rather than taken as daily.
                ParseError = "Days of week cannot be parsed from value '" + daysOfWeek + "'";
            }
            // Anything after the seventh character is read as skip days, only when no skip days
            // were passed in: "SMTWTFS2" gives SkipDays 2.
            if (!skipDays.HasValue && daysOfWeek.Length > 7)//skip days seems to also come at the end.
            {
                int skip = 0;
                string skipSt = daysOfWeek.Substring(7);
                if (int.TryParse(skipSt, out skip)) 
                {
                    SkipDays = skip;
                }
                else
                {
                    ParseError = "Skip Days cannot be parsed from value '" + skipSt + "'";
                }
            }
            if (Array.IndexOf(tokens, "PRN") >= 0) IsPRN = true;

            List<string> adminTimesList = new List<string>();
            // Keyword entries such as TREAT or PRN set a flag and are dropped; every other entry
            // is kept, trimmed, as a real time, so "0800,PRN" leaves just "0800" with IsPRN true.
            foreach (var adminTimeRaw in AdminTimes)
            {
                var adminTime = adminTimeRaw.Trim().ToUpper();
                switch (adminTime)
                {
                    case "TREAT": IsTreatment = true; break;
                    case "SELF": SelfAdmin = true; break;
                    case "VITAL": IsVital = true; break;
                    case "INFO": IsInfoOrder = true; break;
                    case "SLIDE": IsSlidingScale = true; break;
                    case "SITE": RecordSite = true; break;
                    case "SUPPLY": IsSupply = true; break;
                    case "PRN": IsPRN = true; break;
                    default: adminTimesList.Add(adminTimeRaw.Trim()); break;// normal administration time
                }
            }
            AdminTimes = adminTimesList.ToArray();
        }

        public string Instructions { get; private set; }
        public decimal Dosage { get; private set; }
        public string[] AdminTimes { get; private set; }
        public int? SkipDays { get; private set; }
        public bool DaysOfWeekSpecified { get; private set; }
        public bool[] DaysOfWeek { get; private set; }
        public string HOACode { get; private set; }
        /// <summary>
        /// The nullable flags are only ever set to true by parsing or left null.
        /// </summary>
        public bool? IsTreatment { get; private set; }
        public bool? IsSlidingScale { get; private set; }
        public bool? IsVital { get; private set; }
        public bool? IsControlled { get; private set; }
        public bool IsPRN { get; private set; }
        public int? TimesPerDay { get; private set; }
        public bool? SelfAdmin { get; private set; }
        public bool? IsInfoOrder { get; private set; }
        public bool? RecordSite { get; private set; }
        public bool? IsSupply { get; private set; }
        public DateTime? StartDate { get; private set; }
        public DateTime? EndDate { get; private set; }
        public string ParseError { get; private set; }
    }
}
