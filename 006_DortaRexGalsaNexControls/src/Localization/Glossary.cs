/*
 * Holds three static helpers for the current culture. Formats checks phone numbers only when LCID
 * is 1033. DateFormat derives .NET format patterns by formatting a fixed sample date and replacing
 * its known parts with pattern letters, caching each result. Glossary resolves a term through the
 * active branding, then an en-US passthrough, then the Glossary resource set, and expands $(term)
 * placeholders inside strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace DortaRex.GalsaNex.Controls.Localization
{
    public class Formats
    {
        /// <summary>
        /// Under LCID 1033 only the digits count, so "(555) 123-4567" has 10 and passes; under any
        /// other culture it always returns true with no error.
        /// </summary>
        public static bool ValidatePhoneNumber(string phone, out string error)
        {
            error = null;
            if (Thread.CurrentThread.CurrentCulture.LCID == 1033)
            {
                var len = phone.Count( x => x >= '0' && x <= '9');
                if (len != 10)
                {
                    error = "Phone number must contain 10 digits";
                    return false;
                }
            }
            return true;
        }
    }

    public class DateFormat
    {
        #region Static Members

        /// <summary>
        /// Each pattern is computed on its first read from the culture current at that moment, and
        /// later culture changes do not refresh it.
        /// </summary>
        private static string _shortDateFormat;
        private static string _shortDateTimeFormat;
        private static string _longDateTimeFormat;
        private static string _shortTimeFormat;

        public static string ShortDateFormat
        {
            get { return _shortDateFormat ?? (_shortDateFormat = DetectShortDateFormat); }
        }

        public static string ShortDateTimeFormat
        {
            get { return _shortDateTimeFormat ?? (_shortDateTimeFormat = DetectShortDateFormat + " " + DetectShortTimeFormat); }
        }
        public static string LongDateShortTimeFormat
        {
            get { return _longDateTimeFormat ?? (_longDateTimeFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.LongDatePattern + " " + DetectShortTimeFormat); }
        }

        public static string ShortTimeFormat
        {
            get {return _shortTimeFormat ?? (_shortTimeFormat = DetectShortTimeFormat);}
        }

        /// <summary>
        /// Fixed patterns that do not depend on culture, for report output.
        /// </summary>
        public static string DateTimeFormatForReport
        {
            get { return "yyyy-MM-dd HH:mm:ss"; }
        }

        public static string DateFormatForReport
        {
            get { return "yyyy - MM - dd"; }
        }

        /// <summary>
        /// Longer tokens are replaced first so shorter ones do not split them: "1988" before "88",
        /// "03" before "3", "666" before "66" and "6". For example "3/15/1988" becomes "M/dd/yyyy",
        /// and "2:44 PM" becomes "h:mm tt".
        /// </summary>
        private static string DetectDateTimeFormat(string timeString)
        {
            timeString = timeString.Replace("1988", "yyyy");
            timeString = timeString.Replace("88", "yy");

            timeString = timeString.Replace("March", "MMMM");
            timeString = timeString.Replace("Mar", "MMM");

            timeString = timeString.Replace("03", "MM");
            timeString = timeString.Replace("3", "M");

            timeString = timeString.Replace("14", "HH");
            timeString = timeString.Replace("02", "hh");
            timeString = timeString.Replace("2", "h");

            timeString = timeString.Replace("44", "mm");
            timeString = timeString.Replace("15", "dd");

            timeString = timeString.Replace("55", "ss");

            timeString = timeString.Replace("666", "fff");
            timeString = timeString.Replace("66", "ff");
            timeString = timeString.Replace("6", "f");

            timeString = timeString.Replace("PM", "tt");

            return timeString;
        }

        private static string DetectShortTimeFormat
        {
            get { return DetectDateTimeFormat(DetectionTime.ToShortTimeString()); }
        }

        private static string DetectShortDateFormat
        {
            get { return DetectDateTimeFormat(DetectionTime.ToShortDateString()); }
        }

        /// <summary>
        /// Each field has a different value (year 1988, month 3, day 15, hour 14, minute 44, second
        /// 55, millisecond 666), so DetectDateTimeFormat can map every formatted part back to its
        /// pattern letters.
        /// </summary>
        private static DateTime DetectionTime
        {
            get { return new DateTime(1988, 03, 15, 14, 44, 55, 666); }
        }

        #endregion
    }

    public class Glossary
    {
        #region Private Members

        private static System.Resources.ResourceManager _resManager;
        private static Branding _branding;

        #endregion

        #region Public Methods

        /// <summary>
        /// Branding wins when it has a non-null value; the second branding Get is served from its
        /// cache.
        /// </summary>
        public static string Get(string glossaryItem)
        {
            try
            {
                if (_branding != null && _branding.Get(glossaryItem) != null)
                {
                    return _branding.Get(glossaryItem);
                }

                // Under en-US the key itself is returned, so glossary keys double as the English
                // text.
                if (Thread.CurrentThread.CurrentCulture.LCID == 1033)
                {
                    // EN-US
                    return glossaryItem;
                }
                return (Resources.GetString(glossaryItem, Thread.CurrentThread.CurrentCulture) ?? glossaryItem);
            }
            catch (System.Resources.MissingManifestResourceException)
            {
                return glossaryItem;
            }
        }

        public static void ApplyBranding(string brandName)
        {
            _branding = new Branding(brandName.ToUpper());
        }

        /// <summary>
        /// Only checks that "$(" occurs somewhere; a closing parenthesis is not required.
        /// </summary>
        public static bool ContainsGlossaryItems(string rawString)
        {
            return rawString != null && rawString.IndexOf("$(") >= 0;
        }

        /// <summary>
        /// Every term found is replaced with its Get result; Replace covers all copies at once, so
        /// a repeated term changes nothing on later passes. For example "Open $(Patient)" becomes
        /// "Open " plus Get("Patient").
        /// </summary>
        public static string ApplyGlossary(string sourceString)
        {
            var glossaryTerms = GetGlossaryTermsInString(sourceString);
            if (glossaryTerms.Count > 0)
            {
                var formatted = sourceString;
                foreach (var t in glossaryTerms)
                {
                    formatted = formatted.Replace("$(" + t + ")", Get(t));
                }
                return formatted;
            }
            return sourceString;
        }

        /// <summary>
        /// An unclosed "$(" is skipped, so "$(a) $(b" yields only "a". Text between "$(" and the
        /// next ")" is taken whole, so "$(a$(b)" yields "a$(b".
        /// </summary>
        private static List<string> GetGlossaryTermsInString(string sourceString)
        {
            var pos = sourceString.IndexOf("$(");
            var terms = new List<string>();
            while (pos >= 0)
            {
                var nextPos = sourceString.IndexOf(')', pos);
                if (nextPos >= 0)
                {
                    terms.Add(sourceString.Substring(pos + 2, nextPos - pos - 2));
                    pos = sourceString.IndexOf("$(", nextPos);
                }
                else
                {
                    pos = sourceString.IndexOf("$(", pos + 2);
                }
            }
            return terms;
        }

        #endregion

        /// <summary>
        /// Created on first use and reused for every later lookup.
        /// </summary>
        private static System.Resources.ResourceManager Resources
        {
            get
            {
                if (_resManager == null)
                {
                    _resManager = new System.Resources.ResourceManager("DortaRex.GalsaNex.Controls.Localization.Glossary", typeof(Strings).Assembly);
                }
                return _resManager;
            }
        }
    }
}
