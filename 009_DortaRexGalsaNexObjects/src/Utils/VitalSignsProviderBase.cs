/*
 * Holds the full set of vital signs for one organization and offers lookup, joining and splitting
 * of values, and range validation for them. The static constructor builds the shared built-in
 * definitions and display names before any instance exists. Each instance's Init wraps every
 * built-in, paired with the organization's matching record if any, then appends the custom vitals
 * and indexes everything by upper-cased code and alternate name. ShowIn2Control and
 * ValidateVitalSigns resolve names through LookupVitalSign, and BuildVitalValue goes through
 * ShowIn2Control, so they all match names the same way. Two-part values, such as blood pressure,
 * are kept as one string joined by a slash.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Utils
{
    public abstract class VitalSignsProviderBase
    {
        /// <summary>
        /// Init reads _builtInVitals, which the static constructor has already filled by the time
        /// any instance is built.
        /// </summary>
        protected VitalSignsProviderBase(VitalSigns customVitals)
        {
            Init(customVitals);
        }

        private static readonly IList<VitalSignBuiltIn> _builtInVitals;

        /// <summary>
        /// Returns a new list on each call, so callers cannot change the provider's own list.
        /// </summary>
        public IList<VitalSignDecorator> AllVitals
        {
            get { return _allVitals.ToList(); }
        }

        public IList<VitalSignDecorator> BuiltInVitals
        {
            get { return _allVitals.Where(v => v.BuiltIn).ToList(); }
        }

        /// <summary>
        /// Matches built-in codes only, ignoring case, and not alternate names: "bp" is true,
        /// "BLOOD PRESSURE" is false.
        /// </summary>
        public static bool IsBuiltIn(string vitalName)
        {
            return _builtInVitals.Any(v => String.Equals(v.Code, vitalName, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// For a vital that needs two entries, BP with 120 and 80 gives "120/80"; for any other
        /// vital, secondValue is dropped.
        /// </summary>
        public string BuildVitalValue(string vitalName, string firstValue, string secondValue)
        {
            if(ShowIn2Control(vitalName))
            {
                return firstValue + _delimeterForCustomVitals + secondValue;
            }

            return firstValue;
        }

        public string[] GetVitalsCodes(bool addDefaultItem = false)
        {
            // Distinct keeps a single entry when two vitals share a code.
            var vitalSigns = AllVitals.Select(x => x.Code).Distinct().ToList();

            if(addDefaultItem)
            {
                vitalSigns.Insert(0, DefaultVitalSign);
            }

            return vitalSigns.ToArray();
        }

        public IDictionary<string, string> GetVitalsDescription()
        {
            // Built-ins take their display name from _vitalsSupported; custom vitals use their
            // Title, or the code when the title is blank. ToDictionary throws if two vitals share
            // a code.
            return AllVitals.ToDictionary(v => v.Code, v => v.BuiltIn ? _vitalsSupported[v.Code] :
                string.IsNullOrWhiteSpace(v.Vital.Title) ? v.Code: v.Vital.Title);
        }

        public VitalSignDecorator LookupVitalSign(string vitalName)
        {
            if(vitalName != null)
            {
                // Tries the exact code or alternate name in upper case first (so "bs" finds BG),
                // then the looser BP and BG spellings. A null or unknown name gives null.
                if(_vitalDict.ContainsKey(vitalName.ToUpper()))
                {
                    return _vitalDict[vitalName.ToUpper()];
                }

                if(IsBpVital(vitalName))
                {
                    return _vitalDict["BP"];
                }

                if(IsBgVital(vitalName))
                {
                    return _vitalDict["BG"];
                }
            }

            return null;
        }

        public Tuple<string, string> ParseValueForVitalIn2Control(string value)
        {
            var first = string.Empty;
            var second = string.Empty;

            if(value != null)
            {
                // Empty parts are dropped before positions are taken, so "120/80" gives (120, 80),
                // "/80" gives (80, empty), and any part after the second is ignored.
                var vitalValues = value.Split(new[] { _delimeterForCustomVitals }, StringSplitOptions.RemoveEmptyEntries);
                if(vitalValues.Length > 0)
                {
                    first = vitalValues[0];
                }

                if(vitalValues.Length > 1)
                {
                    second = vitalValues[1];
                }
            }

            return new Tuple<string, string>(first, second);
        }

        public bool ShowIn2Control(string vitalName)
        {
            var vitalSign = LookupVitalSign(vitalName);

            // Unknown names give false, so their values are never joined into two parts.
            return (vitalSign != null) && vitalSign.RequireTwo;
        }

        public bool ValidateVitalSigns(string vitalSign, string value, out string errorDescription)
        {
            errorDescription = string.Empty;

            // Blank input, or a value ending in a slash such as "120/", fails with an empty error
            // text.
            if(string.IsNullOrWhiteSpace(value) || value.EndsWith("/"))
            {
                return false;
            }

            // If we don't know this vital sign, then we do no validation on it.
            var vitalSignDecorator = LookupVitalSign(vitalSign);
            if(vitalSignDecorator != null)
            {
                // Range checks run only when both bounds are set; otherwise any non-blank value
                // passes.
                if(vitalSignDecorator.MinValue != null && vitalSignDecorator.MaxValue != null)
                {
                    if(vitalSignDecorator.RequireTwo)
                    {
                        // Exactly two non-empty parts are required, so "120/80/70" fails. Both
                        // parts are checked against the same bounds, for example 10 to 500 for BP.
                        var values = value.Split(new[] { _delimeterForCustomVitals }, StringSplitOptions.RemoveEmptyEntries);
                        if(values.Length != 2)
                        {
                            errorDescription = "Please enter two values of measurement.";
                            return false;
                        }

                        var first = values[0].Trim();
                        var second = values[1].Trim();

                        // The || stops at the first failing part, so the error text describes that
                        // part.
                        if(!CheckValueMinMax(first, vitalSignDecorator.MinValue.Value, vitalSignDecorator.MaxValue.Value, out errorDescription) ||
                            !CheckValueMinMax(second, vitalSignDecorator.MinValue.Value, vitalSignDecorator.MaxValue.Value, out errorDescription))
                        {
                            return false;
                        }
                    }
                    else if(!CheckValueMinMax(value, vitalSignDecorator.MinValue.Value, vitalSignDecorator.MaxValue.Value, out errorDescription))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Parses with decimal.TryParse under the current culture and checks inclusive bounds. For
        /// TEMP (0 to 150), "151" yields "Value should be from 0 to 150", and "abc" yields the
        /// not-a-number message. A passing value sets errorDescription to null.
        /// </summary>
        private static bool CheckValueMinMax(string value, decimal minValue, decimal maxValue, out string errorDescription)
        {
            decimal procResult;

            if(decimal.TryParse(value, out procResult))
            {
                if(procResult < minValue || procResult > maxValue)
                {
                    errorDescription = string.Format("Value should be from {0:0.###} to {1:0.###}", minValue, maxValue);

                    return false;
                }
            }
            else
            {
                errorDescription = "Value should be a number";

                return false;
            }

            errorDescription = null;

            return true;
        }

        private static bool IsBgVital(string vitalName)
        {
            // Upper-cases the name and strips dots, semicolons, spaces and both kinds of slash, so
            // "Blood Sugar" and "B.G." both become BG.
            var procVital = vitalName.Trim().ToUpper().Replace(".", string.Empty).Replace(";", string.Empty).Replace(" ", string.Empty).Replace("/", string.Empty).Replace("\\", string.Empty);
            if(procVital == "BLOODSUGAR")
            {
                procVital = "BG";
            }

            return procVital.Equals("BG");
        }

        /// <summary>
        /// Joins and splits two-part values in BuildVitalValue, ParseValueForVitalIn2Control and
        /// ValidateVitalSigns.
        /// </summary>
        private readonly string _delimeterForCustomVitals = "/";
        private List<VitalSignDecorator> _allVitals;
        private IDictionary<string, VitalSignDecorator> _vitalDict;
        private void Init(VitalSigns customVitals)
        {
            _allVitals = new List<VitalSignDecorator>();
            // Built-ins always come first, in the fixed order of _builtInVitals. An organization
            // record marked BuiltIn with the same code, ignoring case, is attached as the
            // override.
            if(customVitals != null && customVitals.Any(v => v.BuiltIn))
            {
                foreach(var builtinVital in _builtInVitals)
                {
                    var orgvital = customVitals.FirstOrDefault(v => v.BuiltIn && String.Equals(v.Code, builtinVital.Code,
                        StringComparison.CurrentCultureIgnoreCase));
                    _allVitals.Add(orgvital != null
                        ? new VitalSignDecorator(true, builtinVital, orgvital)
                        : new VitalSignDecorator(true, builtinVital, null));
                }
            }
            else
            {
                _allVitals.AddRange(_builtInVitals.Select(v => new VitalSignDecorator(true, v, null)));
            }
            if(customVitals != null)
            {
                if(customVitals.Any(v => !v.BuiltIn))
                {
                    // Custom vitals follow, ordered by code.
                    foreach(var cv in customVitals.Where(v => !v.BuiltIn).OrderBy(x => x.Code))
                    {
                        _allVitals.Add(new VitalSignDecorator(false, null, cv));
                    }
                }
            }

            _vitalDict = new Dictionary<string, VitalSignDecorator>();

            foreach(var vital in _allVitals)
            {
                // Later entries overwrite earlier keys, so a custom vital whose upper-cased code
                // equals a built-in code or alternate name takes over that key in LookupVitalSign.
                _vitalDict[vital.Code.ToUpper()] = vital;
                foreach(var altName in vital.AltNames)
                {
                    _vitalDict[altName.ToUpper()] = vital;
                }
            }
        }

        private static readonly IDictionary<string, string> _vitalsSupported;

        private bool IsBpVital(string vitalName)
        {
            // Same normalising as IsBgVital, so "b/p" and "Blood Pressure" both become BP.
            var procVital = vitalName.Trim().ToUpper().Replace(".", string.Empty).Replace(";", string.Empty).Replace(" ", string.Empty).Replace("/", string.Empty).Replace("\\", string.Empty);
            if(procVital == "BLOODPRESSURE")
            {
                procVital = "BP";
            }

            return procVital.Equals("BP");
        }

        public const string DefaultVitalSign = "(none)";

        /// <summary>
        /// Fixed numeric ranges for each built-in: BP 10 to 500 with two entries labelled Systolic
        /// and Diastolic, PULSE 0 to 500, BG 0 to 999, WEIGHT 0 to 1999, TEMP 0 to 150, PAIN 0 to
        /// 10, O2 SAT % 0 to 100 and RESP 0 to 100.
        /// </summary>
        static VitalSignsProviderBase()
        {
            var bpSystolicMin = 10;
            var bpSystolicMax = 500;
            var otherMax = 999;
            var weightMax = 1999;
            var tempMax = 150;
            var bsMax = 100;
            _builtInVitals = new List<VitalSignBuiltIn>
            {
                new VitalSignBuiltIn("BP", "BLOOD PRESSURE", "Systolic,Diastolic", bpSystolicMin, bpSystolicMax, true,
                    VitalSign.VitalEntryType.Number),
                new VitalSignBuiltIn("PULSE", null, null, 0, bpSystolicMax, false, VitalSign.VitalEntryType.Number),
                new VitalSignBuiltIn("BG", "BS", null, 0, otherMax, false, VitalSign.VitalEntryType.Number),
                new VitalSignBuiltIn("WEIGHT", "WT", null, 0, weightMax, false, VitalSign.VitalEntryType.Number),
                new VitalSignBuiltIn("TEMP", "TMP,TEMPERATURE", null, 0, tempMax, false, VitalSign.VitalEntryType.Number),
                new VitalSignBuiltIn("PAIN", null, null, 0, bpSystolicMin, false, VitalSign.VitalEntryType.Number),
                new VitalSignBuiltIn("O2 SAT %", "O2SAT", null, 0, bsMax, false, VitalSign.VitalEntryType.Number),
                new VitalSignBuiltIn("RESP", "RESPIRATIONS", null, 0, bsMax, false, VitalSign.VitalEntryType.Number)
            };
            // Display names keyed by built-in code. Each code above has an entry here, which
            // GetVitalsDescription needs for its lookup.
            _vitalsSupported = new Dictionary<string, string>()
            {
                {"WEIGHT", "Weight"}, {"PULSE", "Pulse"}, {"BP", "Blood Pressure"}, {"BG", "Blood Sugar"},
                {"TEMP", "Temperature"}
                , {"O2 SAT %", "O2 Saturation %"}, {"PAIN", "Pain"}, {"RESP", "Respirations"}
            };
        }
    }
}
