/*
 * Keeps which patient reports are selected as a comma-separated string of report names and decodes
 * it lazily into a flag for each report that GetAllReports returns. A null string selects the
 * default reports, matched ignoring case; any other string, even an empty one, selects only the
 * names it lists that exist. Enabled separately checks the facility's PatientQuickPrintReports
 * against the logged-in user's report permissions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class ReportsUsedFor911 : KeyValueProvider
    {
        public static readonly char Separator = ',';

        private string _encodedObjects;
        private Dictionary<string, bool> _stateByCode;

        public string GetCodeForSelectedObjects()
        {
            return _encodedObjects;
        }
        public bool GetObjectVisibility(string code)
        {
            return StateByCode[code];
        }

        public void SetObjectVisibility(string code, bool isVisible)
        {
            StateByCode[code] = isVisible;
            StoreObjectsCode();
        }


        /// <summary>
        /// Returns a new instance that is not yet parsed; this instance's state is left as it is.
        /// </summary>
        public KeyValueProvider GetStateFrom(string shownObjects)
        {
            return new ReportsUsedFor911() { _encodedObjects = shownObjects };
        }

        public IDictionary<string, string> GetKeyValuesPairs()
        {
            // Keys are report names and values their titles; ToDictionary throws if two reports
            // share a name.
            return GetAllReports().ToDictionary(x => x.Name, x => x.Title);
        }

        public static List<ReportInfo> GetAllReports()
        {
            // A corporate organization loads facility and corporate reports through
            // ReportList.Get; otherwise the facility reports come from DataCache. In both cases
            // only patient reports are kept, and each call fetches the list again.
            var reports =
                (EnvironmentInfo.CurrentOrganization is Objects.Business.Corporate ?
                ReportList.Get(true, ReportList.ReportScope.Facility, ReportList.ReportScope.Corporate) :
                Util.DataCache.GetReports(ReportList.ReportScope.Facility))
                .Where(x => x.IsPatientReport).ToList();
            return reports;
        }

        public static List<String> DefaultListOfReports
        {
            get
            {
                return new List<String> { "MAR", "FACESHEET" };
            }
        }

        public static bool Enabled 
        {
            get
            {
                var watch = Stopwatch.StartNew();
                AppConfig.Trace(TraceLevel.Debug, "ReportsUsedFor911.Enabled Start Calculating Enabled Flag.");
                string patientReportNames = EnvironmentInfo.CurrentFacility.PatientQuickPrintReports;
                // No configured names means enabled.
                if (string.IsNullOrEmpty(patientReportNames))
                {
                    AppConfig.Trace(TraceLevel.Debug, "ReportsUsedFor911.Enabled execution time (ms): " + watch.ElapsedMilliseconds);
                    return true;
                }
                var allReports = GetAllReports();
                foreach (var reportName in patientReportNames.Split(new[] { ReportsUsedFor911.Separator }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Names match exactly, case included. A name with no matching report is
                    // skipped, and the first existing report the user is not allowed to run makes
                    // the result false: with "MAR,FACESHEET", a denied FACESHEET gives false.
                    ReportInfo rpt = allReports.FirstOrDefault(ri => ri.Name == reportName);
                    if (rpt != null && !UserIdentity.LoggedInUser.IsReportAllowed(rpt))
                    {
                        AppConfig.Trace(TraceLevel.Debug, "ReportsUsedFor911.Enabled execution time (ms): " + watch.ElapsedMilliseconds);
                        return false;
                    }
                }

                AppConfig.Trace(TraceLevel.Debug, "ReportsUsedFor911.Enabled execution time (ms): " + watch.ElapsedMilliseconds);
                return true;
            }
        }

        private Dictionary<string, bool> StateByCode
        {
            get
            {
                if (_stateByCode == null)
                {
                    ParseObjectsCode();
                }
                return _stateByCode;
            }
        }

        private void StoreObjectsCode()
        {
            // Only selected names are written, so names that are not among the current reports are
            // dropped at the first change.
            _encodedObjects = string.Join(Separator.ToString(),
            StateByCode
            .Where(x => x.Value)
            .Select(x => x.Key));
        }
        private void ParseObjectsCode()
        {
            _stateByCode = new Dictionary<string, bool>();
            // Null and empty differ here: null selects the defaults, while "" splits into one
            // empty name that matches nothing, so every report is off.
            if (_encodedObjects == null)
            {
                FillStatesByDefault(DefaultListOfReports);
                return;
            }


            FillStatesByDefault(false);
            foreach (var code in _encodedObjects.Split(Separator))
            {
                if (_stateByCode.ContainsKey(code))
                {
                    _stateByCode[code] = true;
                }
            }
        }

        private void FillStatesByDefault(List<string> defaultReports)
        {
            IEnumerable<string> upperCasedList = defaultReports.Select(x => x.ToUpper());
            foreach (var report in GetAllReports())
            {
                // A report named "Mar" is selected by default, because both sides are upper-cased
                // before they are compared.
                _stateByCode.Add(report.Name, upperCasedList.Contains(report.Name.ToUpper()));
            }
        }

        private void FillStatesByDefault(bool value)
        {
            foreach (var report in GetAllReports())
            {
                _stateByCode.Add(report.Name, value);
            }
        }
    }
}
