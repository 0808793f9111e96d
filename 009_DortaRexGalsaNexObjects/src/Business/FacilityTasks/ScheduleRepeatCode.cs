/*
 * Parses and formats the compact repeat code that says on which days a task recurs, and describes
 * it for display. CreateFromString turns stored text into an object and ToString writes it back in
 * the same grammar: QD for daily, Q plus a day count and an optional start date then D for every N
 * days, QW plus seven 0 or 1 flags from Sunday to Saturday, and QM plus a list of days of the
 * month. The N fields, weekday flags and day list are kept independently, and ScheduleType picks
 * which of them the text and descriptions use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Objects.Business.FacilityTasks
{
    [Serializable]
    public class ScheduleRepeatCode : MobileObject
    {
        #region Business Properties
        private ScheduleType _scheduleType;
        /// <summary>
        /// Starts at 2, the same value as DEFAULT_NUMBER_OF_DAYS, so a code switched to EveryNDays
        /// without setting N formats as Q2D.
        /// </summary>
        private int _NNumberOfDays = 2;
        private DateTime? _NStartingDate = null;
        /// <summary>
        /// Used with the invariant culture both when writing and when parsing the start date, so
        /// the stored text does not depend on the machine's culture settings.
        /// </summary>
        public const string DATE_FORMAT = "MM/dd/yyyy";
        public const int DEFAULT_NUMBER_OF_DAYS = 2;

        private bool _sunday = false;
        private bool _monday = false;
        private bool _tuesday = false;
        private bool _wednesday = false;
        private bool _thursday = false;
        private bool _friday = false;
        private bool _saturday = false;
        /// <summary>
        /// Empty by default; days parsed from text lie in 1 to 31 without duplicates, but the
        /// setter stores any array as given.
        /// </summary>
        private int[] _daysOfMonth = new int[0];

        /// <summary>
        /// Days between doses, in Q#D or Q#,2/17/2012D formats.
        /// </summary>
        public int NNumberOfDays
        {
            get { return _NNumberOfDays; }
            set { _NNumberOfDays = value; }
        }

        /// <summary>
        /// In Q8D format, N is the number of day starting at.
        /// </summary>
        public DateTime? NStartingDate
        {
            get
            {
                // The stored date survives a change of ScheduleType and shows again if the type is
                // set back to EveryNDays.
                if (ScheduleType != ScheduleType.EveryNDays)
                    return null;
                return _NStartingDate;
            }
            set { _NStartingDate = value; }
        }

        /// <summary>
        /// Type of schedule (Daily, Weekly, Monthly, etc...)
        /// </summary>
        public ScheduleType ScheduleType
        {
            get { return _scheduleType; }
            set { _scheduleType = value; }
        }

        /// <summary>
        /// If true, doses are performed on Sundays
        /// </summary>
        public bool Sunday
        {
            get { return _sunday; }
            set { _sunday = value; }
        }

        /// <summary>
        /// If true, doses are performed on Mondays
        /// </summary>
        public bool Monday
        {
            get { return _monday; }
            set { _monday = value; }
        }

        /// <summary>
        /// If true, doses are performed on Tuesdays
        /// </summary>
        public bool Tuesday
        {
            get { return _tuesday; }
            set { _tuesday = value; }
        }

        /// <summary>
        /// If true, doses are performed on Wednesdays
        /// </summary>
        public bool Wednesday
        {
            get { return _wednesday; }
            set { _wednesday = value; }
        }

        /// <summary>
        /// If true, doses are performed on Thusdays
        /// </summary>
        public bool Thursday
        {
            get { return _thursday; }
            set { _thursday = value; }
        }

        /// <summary>
        /// If true, doses are performed on Fridays
        /// </summary>
        public bool Friday
        {
            get { return _friday; }
            set { _friday = value; }
        }

        /// <summary>
        /// If true, doses are performed on Saturdays
        /// </summary>
        public bool Saturday
        {
            get { return _saturday; }
            set { _saturday = value; }
        }

        /// <summary>
        /// Days of month (1 to 31)
        /// </summary>
        public int[] DaysOfMonth
        {
            get { return _daysOfMonth; }
            set { _daysOfMonth = value; }
        }

        /// <summary>
        /// 0=Sunday, 6=Saturday
        /// </summary>
        public int[] DaysOfWeek
        {
            get
            {
                // Indexes follow the Sunday-first numbering of .NET's DayOfWeek, e.g. Monday and
                // Wednesday set give [1, 3]; all flags clear give an empty array.
                List<int> days = new List<int>();
                if (Sunday) days.Add(0);
                if (Monday) days.Add(1);
                if (Tuesday) days.Add(2);
                if (Wednesday) days.Add(3);
                if (Thursday) days.Add(4);
                if (Friday) days.Add(5);
                if (Saturday) days.Add(6);
                return days.ToArray();
            }
        }
        #endregion

        #region General Info

        public string LongDetails
        {
            get 
            {
                string repeatCode = "";
                // Each text ends in " | " so the repeat-times text can follow directly. An
                // EveryNDays code with N of 3 and no date reads "Every 3 Days  | " with two
                // spaces; with a date, the date appears in the current culture's short date form.
                switch (_scheduleType) {
                    case ScheduleType.Daily:
                        repeatCode = "Daily | ";
                        break;
                    case ScheduleType.EveryNDays:
                        repeatCode = "Every " + _NNumberOfDays.ToString() + " Days " + (_NStartingDate.HasValue ? ", Starting " + _NStartingDate.Value.ToShortDateString() : string.Empty) + " | ";
                        break;
                    case ScheduleType.DaysOfWeek: {
                            int totalDays = (_sunday ? 1 : 0) +
                                            (_monday ? 1 : 0) +
                                            (_tuesday ? 1 : 0) +
                                            (_wednesday ? 1 : 0) +
                                            (_thursday ? 1 : 0) +
                                            (_friday ? 1 : 0) +
                                            (_saturday ? 1 : 0);
                            // No days selected leaves the text empty; three flags set give "3
                            // times a Week | ".
                            if (totalDays == 1)
                                repeatCode = "Once a Week | ";
                            else if (totalDays > 1)
                                repeatCode = totalDays.ToString() + " times a Week | ";
                        }
                        break;
                    case ScheduleType.DaysOfMonth: {
                            int totalDays = this.DaysOfMonth.Length;
                            if (totalDays == 1)
                                repeatCode = "Once a Month | ";
                            else if (totalDays > 1)
                                repeatCode = totalDays.ToString() + " times a Month | ";
                        }
                        break;
                }
                return repeatCode;
            }
        }

        private string BoolToStr(bool value)
        {
            return value ? ("1") : ("0");
        }

        /// <summary>
        /// Returns a string deatailing of what the repeat code is, with this specific format.
        /// Usage of this format:
        /// This is hopefully temporarily manually stored in the OrganizationTaskSchedule.RepeatCode
        /// column in the database.
        /// When NH maps the OrganizationTask OOP model to the OrganizationTaskSchedule DB table,
        /// the RepeatCode column is transormed into a RepeatCode OOP object, using its CreateFromString factory.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string repeatCode = "";
            // Any ScheduleType without a case here produces an empty string.
            switch (_scheduleType) {
                case ScheduleType.Daily:
                    repeatCode = "QD";
                    break;
                case ScheduleType.EveryNDays:
                    repeatCode = "Q" + _NNumberOfDays.ToString() + (_NStartingDate.HasValue ? "," + _NStartingDate.Value.ToString(DATE_FORMAT, CultureInfo.InvariantCulture) : string.Empty) + "D";
                    break;
                case ScheduleType.DaysOfWeek:
                    // Flags are written Sunday first, e.g. Monday, Tuesday and Wednesday set give
                    // QW0111000, exactly the nine characters CreateFromString reads.
                    repeatCode = "QW" +
                                  BoolToStr(_sunday) +
                                  BoolToStr(_monday) +
                                  BoolToStr(_tuesday) +
                                  BoolToStr(_wednesday) +
                                  BoolToStr(_thursday) +
                                  BoolToStr(_friday) +
                                  BoolToStr(_saturday);
                    break;
                case ScheduleType.DaysOfMonth:
                    repeatCode = "QM";
                    string days = "";
                    // Days are joined with commas in array order, e.g. [1, 15] gives QM1,15; an
                    // empty array gives just QM.
                    foreach (int day in DaysOfMonth) {
                        days = days + (days.Length > 0 ? "," : "") + day.ToString();
                    }
                    repeatCode += days;
                    break;
            }

            return repeatCode;
        }
        #endregion

        #region Data Access
        public static ScheduleRepeatCode CreateFromString(string repeatCode)
        {
            ScheduleRepeatCode returnValue = new ScheduleRepeatCode();
            // A null, empty or blank code gives a new object with default field values rather than
            // an error.
            if (string.IsNullOrWhiteSpace(repeatCode))
                return returnValue;

            // Trimming and upper-casing make a padded or lowercase code such as " qd " parse the
            // same as QD.
            repeatCode = repeatCode.Trim().ToUpper();

            if (repeatCode[0] != 'Q') {
                throw new Exception(String.Format("Wrong format for RepeatCode. At position {0} in: {1}", 1, repeatCode));
            }

            //Q#D = Once each # of days
            //QD = Every day
            if (repeatCode == "QD") {
                // This exact match must come before the ending-in-D test below, where QD would
                // leave an empty day count between Q and D and throw.
                returnValue.ScheduleType = ScheduleType.Daily;
                return returnValue;
            }

            if (repeatCode.StartsWith("QW")) {
                //Q01110000
                //QW = "Q A Week"
                //0 = Sunday
                //1 = Monday
                //1 = Tuesday
                //1 = Wednesday
                //0 = Thusday
                //0 = Friday
                //0 = Saturday
                if (repeatCode.Length < 9)
                    throw new Exception(String.Format("Wrong format for RepeatCode. Not enough characters : {0}", repeatCode));
                // Characters after the ninth are ignored, and any flag character other than '1'
                // counts as not selected.
                returnValue.ScheduleType = ScheduleType.DaysOfWeek;
                returnValue._sunday = repeatCode[2] == '1';
                returnValue._monday = repeatCode[3] == '1';
                returnValue._tuesday = repeatCode[4] == '1';
                returnValue._wednesday = repeatCode[5] == '1';
                returnValue._thursday = repeatCode[6] == '1';
                returnValue._friday = repeatCode[7] == '1';
                returnValue._saturday = repeatCode[8] == '1';
                return returnValue;
            }

            if (repeatCode.StartsWith("QM")) {
                returnValue.ScheduleType = ScheduleType.DaysOfMonth;
                HashSet<int> validDates = new HashSet<int>();
                char[] trim = new[] { ',', ';' };
                // Commas and semicolons both separate days, so QM1;15 equals QM1,15. An empty
                // piece, as in QM with nothing after it or QM1,,15, fails to parse and throws.
                string[] strValidDates = repeatCode.Substring(2).Split(trim);
                foreach (string aDate in strValidDates) {
                    int dayOfMonth;
                    if (int.TryParse(aDate, out dayOfMonth) && dayOfMonth >= 1 && dayOfMonth <= 31)
                        validDates.Add(dayOfMonth);
                    else
                        throw new Exception(String.Format("Wrong format for RepeatCode. Couldn't parse sequence \"{0}\" or it lay out of bounds. Found in: {1}", aDate, repeatCode));
                }
                // The HashSet drops repeats, e.g. QM5,5,12 keeps 5 and 12 once each; HashSet does
                // not guarantee that the array keeps the text's order.
                returnValue._daysOfMonth = validDates.ToArray();
                return returnValue;
            }

            if (repeatCode.EndsWith("D")) {
                //Q2D
                //Q8,2/17/2012D
                returnValue.ScheduleType = ScheduleType.EveryNDays;
                // Strips the leading Q and trailing D and splits on commas, e.g. Q2D gives the
                // single part 2, and a code with a date gives the count and the date. Three or
                // more parts fall through to the unknown-format error.
                string[] splat = repeatCode.Substring(1, repeatCode.Length - 2).Split(new[] { ',' });
                // The count is parsed straight into the field with no range check, so values such
                // as 0 or a negative number are accepted.
                if (!Int32.TryParse(splat[0], out returnValue._NNumberOfDays)) {
                    throw new Exception(String.Format("Wrong format for RepeatCode. Couldn't parse Number of Days : {0}", repeatCode));
                }
                if (splat.Length == 1)
                    return returnValue;
                else if (splat.Length == 2) {
                    DateTime firstDateTime;
                    // The date must match DATE_FORMAT in the invariant culture, the same way
                    // ToString writes it.
                    if (!DateTime.TryParseExact(splat[1], DATE_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out firstDateTime)) {
                        throw new Exception(String.Format("Wrong format for RepeatCode. Couldn't parse : {0}", repeatCode));
                    }
                    returnValue._NStartingDate = firstDateTime;
                    return returnValue;
                }
            }
            // Reached by codes that start with Q but match no form, such as ones not ending in D,
            // and by D codes with more than one comma.
            throw new Exception(String.Format("Unknown format for RepeatCode: {0}", repeatCode));
        }
        #endregion

        #region Serialization

        /// <summary>
        /// Specifies the data to be serialized and deserialized.
        /// </summary>
        /// <param name="info">The structure used for data transmission.</param>
        /// <param name="getState">true for SetState, false for GetState.</param>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // Key names must stay the same on both sides. Every field is carried, including the
            // weekday flags and day list for schedule types that do not use them.
            base.RegisterState(info, getState);
            this.GetOrSet(info, "_scheduleType", ref this._scheduleType, getState);
            this.GetOrSet(info, "_NNumberOfDays", ref this._NNumberOfDays, getState);
            this.GetOrSet(info, "_NStartingDate", ref this._NStartingDate, getState);
            this.GetOrSet(info, "_sunday", ref this._sunday, getState);
            this.GetOrSet(info, "_monday", ref this._monday, getState);
            this.GetOrSet(info, "_tuesday", ref this._tuesday, getState);
            this.GetOrSet(info, "_wednesday", ref this._wednesday, getState);
            this.GetOrSet(info, "_thursday", ref this._thursday, getState);
            this.GetOrSet(info, "_friday", ref this._friday, getState);
            this.GetOrSet(info, "_saturday", ref this._saturday, getState);
            this.GetOrSet(info, "_daysOfMonth", ref this._daysOfMonth, getState);
        }
        #endregion
    }
}
