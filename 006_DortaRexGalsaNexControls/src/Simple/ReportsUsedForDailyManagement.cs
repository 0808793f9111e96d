/*
 * Stores which daily-management reports are shown as a comma-separated list of report names, and
 * converts that list to and from a flag per report. The flag dictionary is built lazily from the
 * encoded string on first access: every report usable in daily reports starts as false, then each
 * listed name is set to true. Setting a flag re-encodes only the true entries. GetStateFrom gives
 * a new instance holding a given string, and the report list depends on whether the current
 * organization is Corporate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class ReportsUsedForDailyManagement : KeyValueProvider
    {
        public static readonly char Separator = ',';

        private string _encodedObjects;
        Dictionary<string, bool> _stateByCode;

        public string GetCodeForSelectedObjects()
        {
            return this._encodedObjects;
        }

        public bool GetObjectVisibility(string code)
        {
            // The dictionary holds only current report names, so an unknown code throws
            // KeyNotFoundException.
            return this.StateByCode[code];
        }

        public void SetObjectVisibility(string code, bool isVisible)
        {
            StateByCode[code] = isVisible;

            StoreObjectsCode();
        }

        public KeyValueProvider GetStateFrom(string shownObjects)
        {
            // Names are dropped on first use if they are not current reports. For example, "A,X"
            // with reports A and B gives A=true and B=false, and the next store writes "A".
            return new ReportsUsedForDailyManagement { _encodedObjects = shownObjects };
        }

        public IDictionary<string, string> GetKeyValuesPairs()
        {
            // ToDictionary throws if two reports share a Name.
            return GetAllReports().ToDictionary(x=>x.Name,x=>x.Title);
        }

        public static List<ReportInfo> GetAllReports()
        {
            var list = (EnvironmentInfo.CurrentOrganization is Corporate)
                ? ReportList.Get(true, ReportList.ReportScope.Facility, ReportList.ReportScope.Corporate)
                : DataCache.GetReports(ReportList.ReportScope.Facility);

            return list.Where(x => x.CanBeUsedInDailyReport).ToList();
        }

        Dictionary<string, bool> StateByCode
        {
            get
            {
                if (this._stateByCode == null)
                    ParseObjectsCode();

                return _stateByCode;
            }
        }

        void StoreObjectsCode()
        {
            // Names are written in the dictionary's enumeration order, which is the order
            // GetAllReports returned them in.
            this._encodedObjects = string.Join(Separator.ToString(), StateByCode.Where(x=>x.Value).Select(x=>x.Key));
        }

        void ParseObjectsCode()
        {
            _stateByCode = new Dictionary<string, bool>();

            // An empty or blank string leaves every report hidden.
            if (string.IsNullOrWhiteSpace(_encodedObjects))
            {
                FillStatesByDefault(false);
                return;
            }

            FillStatesByDefault(false);

            foreach (string element in _encodedObjects.Split(Separator))
            {
                // Listed names that are not current reports are ignored rather than added.
                if (_stateByCode.ContainsKey(element))
                    _stateByCode[element] = true;
            }
        }

        void FillStatesByDefault(bool value)
        {
            foreach (var report in GetAllReports())
            {
                // Add throws on a duplicate report Name.
                _stateByCode.Add(report.Name,value);
            }
        }
    }
}
