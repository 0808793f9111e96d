/*
 * Keeps the set of patient vital signs chosen for display as a semicolon-separated code string,
 * decoded lazily into a visibility flag for each vital code that ClientVitalSignsProvider lists.
 * All reads and writes go through StateByCode, and every change is written back into the string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Controls.Util;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class PatientVitalsToShow : KeyValueProvider
    {
        String _vitalsCode = string.Empty;

        Dictionary<String, Boolean> _stateByCode;

        /// <summary>
        /// Throws KeyNotFoundException for a code the provider does not list.
        /// </summary>
        public bool GetObjectVisibility(String vitalCode)
        {
            return StateByCode[vitalCode];
        }

        public void SetObjectVisibility(string vitalCode, bool isVisible)
        {
            StateByCode[vitalCode] = isVisible;
            StoreVitalsCode();
        }

        public static PatientVitalsToShow GetPatientVitals(string shownVitals)
        {
            return new PatientVitalsToShow { _vitalsCode = shownVitals };
        }

        public KeyValueProvider GetStateFrom(string shownVitals)
        {
            return GetPatientVitals(shownVitals);
        }

        public String GetCodeForSelectedObjects()
        {
            return _vitalsCode;
        }

        private void StoreVitalsCode()
        {
            // Only visible codes are kept; when all are hidden the result is empty, which a later
            // parse reads as all visible.
            _vitalsCode = string.Join(";",
            StateByCode
            .Where(x => x.Value)
            .Select(x => x.Key));
        }

        private Dictionary<string, bool> StateByCode
        {
            get
            {
                if (_stateByCode == null)
                {
                    ParseVitalsCode();
                }
                return _stateByCode;
            }
        }

        private void ParseVitalsCode()
        {
            _stateByCode = new Dictionary<string, bool>();
            // An empty or blank code means every known vital is shown.
            if (String.IsNullOrWhiteSpace(_vitalsCode))
            {
                FillStatesByDefault(true);
                return;
            }


            FillStatesByDefault(false);
            // With known codes BP, PULSE and TEMP, the code "BP;PULSE;XYZ" marks BP and PULSE
            // visible and TEMP hidden; XYZ is dropped.
            foreach (var code in _vitalsCode.Split(';'))
            {
                if (_stateByCode.ContainsKey(code))
                {
                    _stateByCode[code] = true;
                }
            }
        }

        public IDictionary<string, string> GetKeyValuesPairs()
        {
            return ClientVitalSignsProvider.Instance.GetVitalsDescription();
        }

        private void FillStatesByDefault(bool value)
        {
            foreach (var vitalCode in ClientVitalSignsProvider.Instance.GetVitalsCodes(false))
            {
                _stateByCode.Add(vitalCode, value);
            }
        }
    }
}
