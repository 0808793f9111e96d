/*
 * Parses one HOA schedule line into a code key, administration times, days of the week, a skip-day
 * count and order-type flags, then judges whether these form a usable schedule. The constructor
 * does all the parsing and reads column positions from HOAFile.HOAColumnDefs, so the HOA file's
 * header must be read before any record is built. ParseRecordData makes three passes over the Time
 * columns. The first collects times and day names, the second collects flag words, and the third
 * reads the X weekday grid in Time 6 to 12. IsValid then checks the parsed schedule and records
 * each reason for failure in InvalidReasons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalsaNex.Pharmacy.DataInterface;

namespace GalsaNex.Pharmacy.DataProvider.QS1
{
    public class HOARecord
    {
        #region Internal Storage

        private string _rawData;
        private string _hoaGroup;
        private string _hoaWing;
        private string _hoaCode;
        private int _daysToSkip;
        private bool _isPRN;
        private List<string> _administrationTimes = new List<string>();
        private List<DaysOfWeek> _daysOfWeek = new List<DaysOfWeek>();
        private List<string> _invalidReasons = new List<string>();

        #endregion

        #region Constructor

        public HOARecord(string recordData)
        {
            ParseRecordData(recordData);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the key under which HOAFile stores this record, using "*" for a missing group or
        /// wing. A record with group "A1", no wing and code "BID" gives "A1|*|BID".
        /// </summary>
        public override string ToString()
        {
            return (String.IsNullOrEmpty(_hoaGroup) ? "*" : _hoaGroup) + "|" + (String.IsNullOrEmpty(_hoaWing) ? "*" : _hoaWing) + "|" + _hoaCode;
        }

        #endregion

        #region Public Properties

        public string RawData
        {
            get { return _rawData; }
            set { _rawData = value; }
        }
        public string HOAGroup
        {
            get { return _hoaGroup; }
            set { _hoaGroup = value; }
        }
        public string HOAWing
        {
            get { return _hoaWing; }
            set { _hoaWing = value; }
        }
        public string HOACode
        {
            get { return _hoaCode; }
            set { _hoaCode = value; }
        }
        public List<string> AdministrationTimes
        {
            get { return _administrationTimes; }
            set { _administrationTimes = value; }
        }
        public List<DaysOfWeek> DaysOfWeekAdministered
        {
            get { return _daysOfWeek; }
            set { _daysOfWeek = value; }
        }
        public int DaysToSkip
        {
            get { return _daysToSkip; }
            set { _daysToSkip = value; }
        }
        public bool IsPRN
        {
            get { return _isPRN; }
            set { _isPRN = value; }
        }
        public bool IsTreatment
        {
            get;
            private set;
        }
        public bool? IsSlidingScale
        {
            get;
            private set;
        }
        public bool IsVital
        {
            get;
            private set;
        }
        public bool IsInformationalOrder
        {
            get; private set;
        }
        public bool? SelfAdminister
        {
            get; private set;
        }
        public bool? RecordSite
        {
            get; private set;
        }
        public bool IsSupply
        {
            get; private set;
        }
        /// <summary>
        /// True only when there is no skip count and no weekday list, so a record with DaysToSkip 2
        /// or a Monday entry is not daily.
        /// </summary>
        public bool Daily
        {
            get
            {
                return this.DaysToSkip == 0 && !this.DaysOfWeekSpecified;
            }
        }
        public bool DaysOfWeekSpecified
        {
            get
            {
                return this.DaysOfWeekAdministered.Count > 0;
            }
        }
        public List<string> InvalidReasons
        {
            get { return _invalidReasons; }
        }
        /// <summary>
        /// Skips text that is already present, so reading IsValid more than once does not repeat
        /// reasons.
        /// </summary>
        private void AddInvalidReason(string reasonText)
        {
            if (!_invalidReasons.Contains(reasonText))
            {
                _invalidReasons.Add(reasonText);
            }
        }
        /// <summary>
        /// Reading this property has a side effect: each failing check adds its message to
        /// InvalidReasons. PRN and informational orders pass without any check.
        /// </summary>
        public bool IsValid
        {
            get
            {
                bool passes = true;

                if (!this.IsPRN && !this.IsInformationalOrder)
                {
                    if (this.AdministrationTimes.Count == 0)
                    {
                        passes = false;
                        AddInvalidReason("No Administration Times could be detected.");
                    }

                    if (this.DaysOfWeekSpecified && this.DaysToSkip > 0)
                    {
                        AddInvalidReason("Days To Skip must be 0 when Days of Week are specified.");
                        passes = false;
                    }

                    // Not daily with no weekdays means DaysToSkip is non-zero, so together with
                    // the last test this fires only on a negative skip count, such as -1.
                    if (!this.Daily && !this.DaysOfWeekSpecified && this.DaysToSkip <= 0)
                    {
                        AddInvalidReason("Could not determine a schedule of Days.");
                        passes = false;
                    }
                }

                return passes;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Splits on plain commas and strips surrounding quotes from each cell. A line with fewer
        /// than 15 fields leaves every field at its default, so ToString then gives "*|*|" with an
        /// empty code.
        /// </summary>
        private void ParseRecordData(string recordData)
        {
            _rawData = recordData;

            string[] split = _rawData.Split(',');
            if (split.Length >= 15)
            {
                for (int n = 0; n < split.Length; n++)
                {
                    split[n] = split[n].Trim(new char[] { '"' });
                }

                _hoaGroup = split[getColumnIndex("HO-HOA Group")];
                _hoaCode = split[getColumnIndex("HO-HOA Code")];
                string hoaWing = "HO-HOA Wing";
                // The wing column is optional. Without it, _hoaWing stays null and ToString uses
                // "*" in its place.
                if (HOAFile.HOAColumnDefs.ContainsKey(hoaWing))
                {
                    _hoaWing = split[getColumnIndex(hoaWing)];
                }

                string[] dayAbbrs = new string[7] { "SUN", "MON", "TUE", "WED", "THU", "FRI", "SAT" };
                string[] fullDays = new string[7] { "SUNDAY", "MONDAY", "TUESDAY", "WEDNESDAY", "THURSDAY", "FRIDAY", "SATURDAY" };

                // Each Time cell may hold a day name, "M-W-F", or a time. Anything that is not a
                // day name is kept as a time string, including flag words like "PRN" or "TREAT",
                // except an "X" in Time 6 to 12, which marks the weekday grid read below.
                for (int n = 1; n <= 12; n++)
                {
                    string nextSegment = split[getColumnIndex("HO-Time " + n.ToString())].ToUpper().Trim();
                    if (Array.IndexOf(dayAbbrs, nextSegment) >= 0)
                    {
                        // The array index becomes the DaysOfWeek value, so "SUN" gives 0 and "SAT"
                        // gives 6. The full-name branch below maps the same way.
                        this.DaysOfWeekAdministered.Add((DaysOfWeek)Array.IndexOf(dayAbbrs, nextSegment));
                    }
                    else if (Array.IndexOf(fullDays, nextSegment) >= 0)
                    {
                        this.DaysOfWeekAdministered.Add((DaysOfWeek)Array.IndexOf(fullDays, nextSegment));
                    }
                    else if (nextSegment == "M-W-F")
                    {
                        this.DaysOfWeekAdministered.Add(DaysOfWeek.Monday);
                        this.DaysOfWeekAdministered.Add(DaysOfWeek.Wednesday);
                        this.DaysOfWeekAdministered.Add(DaysOfWeek.Friday);
                    }
                    else if (!String.IsNullOrEmpty(nextSegment) && !(n >= 6 && nextSegment == "X"))
                    {
                        this._administrationTimes.Add(nextSegment);
                    }
                }

                // Step zero reads the HOA Code column and steps 1 to 12 read Time 1 to 12. Any
                // cell containing "PRN", such as "PRN Q4H", marks the record PRN, while each other
                // flag needs the whole cell to equal its word. The nullable flags are only ever
                // set to true, so they stay null, not false, when absent.
                for (int n = 0; n <= 12; n++)
                {
                    string colName = string.Empty;
                    if (n == 0)
                    {
                        colName = "HO-HOA Code";
                    }
                    else
                    {
                        colName = "HO-Time " + n.ToString();
                    }
                    string cellValue = split[getColumnIndex(colName)].ToUpper().Trim();
                    if ((cellValue).Contains("PRN"))
                    {
                        this._isPRN = true;
                    }
                    switch (cellValue.ToUpper())
                    {
                        case "TREAT":
                            this.IsTreatment = true;
                            break;
                        case "SELF":
                            this.SelfAdminister = true;
                            break;
                        case "VITAL":
                            this.IsVital = true;
                            break;
                        case "INFO":
                            this.IsInformationalOrder = true;
                            break;
                        case "SLIDE":
                            this.IsSlidingScale = true;
                            break;
                        case "SITE":
                            this.RecordSite = true;
                            break;
                        case "SUPPLY":
                            this.IsSupply = true;
                            break;
                    }
                }

                // An "X" in Time 6 to Time 12 marks Sunday to Saturday in that order, so an X in
                // Time 8 adds Tuesday. These days are added to any named in the first pass, and
                // the list keeps repeats.
                for (int n = 6; n <= 12; n++)
                {
                    string value = split[getColumnIndex("HO-Time " + n.ToString())].ToUpper();
                    if (value == "X")
                    {
                        switch (n)
                        {
                            case 6: this.DaysOfWeekAdministered.Add(DaysOfWeek.Sunday);
                                break;
                            case 7: this.DaysOfWeekAdministered.Add(DaysOfWeek.Monday);
                                break;
                            case 8: this.DaysOfWeekAdministered.Add(DaysOfWeek.Tuesday);
                                break;
                            case 9: this.DaysOfWeekAdministered.Add(DaysOfWeek.Wednesday);
                                break;
                            case 10: this.DaysOfWeekAdministered.Add(DaysOfWeek.Thursday);
                                break;
                            case 11: this.DaysOfWeekAdministered.Add(DaysOfWeek.Friday);
                                break;
                            case 12: this.DaysOfWeekAdministered.Add(DaysOfWeek.Saturday);
                                break;
                        }
                    }
                }

                // A blank or non-numeric Skip Days cell leaves DaysToSkip at 0, which counts as
                // daily when no weekday was found.
                if (IsInteger(split[getColumnIndex("HO-Skip Days")]))
                {
                    DaysToSkip = int.Parse(split[getColumnIndex("HO-Skip Days")]);
                }
            }
        }

        /// <summary>
        /// Wraps the dictionary lookup so that a missing header reports the column name in the
        /// exception.
        /// </summary>
        private int getColumnIndex(string colName)
        {
            try
            {
                return HOAFile.HOAColumnDefs[colName];
            }
            catch (KeyNotFoundException)
            {
                throw new KeyNotFoundException("Could not find the column named \"" + colName + "\" in the HOA file.");
            }
        }

        /// <summary>
        /// Normalizes a time cell, passes it to ProviderUtils.CalculateAdminTime and returns that
        /// result when it has a value, else null. "NOON" and "LUNCH" become "12:00 PM", and a 3- or
        /// 4-digit number gets a colon, so "800" becomes "08:00".
        /// </summary>
        private DateTime? IsDate(string p)
        {
            if (p.ToUpper() == "NOON" || p.ToUpper() == "LUNCH")
            {
                p = "12:00 PM";
            }

            if (p.Length > 0)
            {
                if (p.Length == 3 || p.Length == 4)
                {
                    if (this.IsInteger(p))
                    {
                        if (p.Length == 3)
                        {
                            p = "0" + p;
                        }

                        p = p.Substring(0, 2) + ":" + p.Substring(2, 2);
                    }
                }

                // Rewrites an hour or hour-minute value followed by AM or PM into "hh:mmAM" form.
                // For example, "8 PM" becomes "08:00PM" and "830AM" becomes "08:30AM". "12:00 PM"
                // does not match, because a colon follows the digits.
                System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex("^(?<time>\\d+)\\s*(?<ampm>AM|PM)");

                if (rx.IsMatch(p))
                {
                    System.Text.RegularExpressions.Match m = rx.Match(p);
                    string atime = m.Groups["time"].Value;

                    if (atime.Length == 1)
                    {
                        atime = "0" + atime + "00";
                    }

                    if (atime.Length == 2)
                    {
                        atime += "00";
                    }

                    if (atime.Length == 3)
                    {
                        atime = "0" + atime;
                    }

                    p = atime.Substring(0, 2) + ":" + atime.Substring(2, 2) + m.Groups["ampm"].Value;
                }

                DateTime? next = null;
                string msg = null;
                DateTime? d = ProviderUtils.CalculateAdminTime(p, ref msg, ref next);

                if (d.HasValue)
                {
                    return d.Value;
                }

                return null;
            }

            return null;
        }
        /// <summary>
        /// True when the text parses as an int, so "0800" and "-1" pass while "8.5" and an empty
        /// string do not.
        /// </summary>
        private bool IsInteger(string p)
        {
            try
            {
                return (int.TryParse(p, out int i) ? true : false);
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
