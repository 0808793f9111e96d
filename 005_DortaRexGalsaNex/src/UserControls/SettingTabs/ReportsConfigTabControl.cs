/*
 * Loads one facility's report settings into the tab and writes edits back on save. LoadSettings
 * copies the report texts, the optional MAR-of-record and go-live dates and the quick-print report
 * selection from the facility object, and fills two GUID-keyed dictionaries with each listed
 * report's parameter definitions and stored defaults. The list box selection picks which report's
 * parameters and defaults the print-preference editor shows. SaveSettings copies the fields back,
 * saves every defaults list, and logs which default values changed since the last load or save.
 * LoadSettings must run before SaveSettings, because saving compares against the snapshot that
 * loading takes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.PrintReportParameters;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Controls.PrintReportParameters;

namespace DortaRex.GalsaNex.UserControls.SettingTabs
{
    public partial class ReportsConfigTabControl : BaseControl
    {
        /// <summary>
        /// Parameter definitions per report GUID; filled together with _reportsDefaults, so both
        /// hold the same keys.
        /// </summary>
        Dictionary<Guid, ReportParameters> _reportsParameters = new Dictionary<Guid, ReportParameters>();
        Dictionary<Guid, ReportParameterDefaultList> _reportsDefaults = new Dictionary<Guid, ReportParameterDefaultList>();
        List<ReportInfo> _reportInfos  = new List<ReportInfo>();
        /// <summary>
        /// Snapshot of default values taken at load or at the last save; SaveReportDefaults
        /// compares against it to find edits.
        /// </summary>
        List<ReportParameterChanges> _currentReportParameters;

        public ReportsConfigTabControl()
        {
            InitializeComponent();
            // Gives the quick-print control the provider it draws its selectable reports from.
            ctlReportsFor911.SetProvider(new ReportsUsedFor911());
        }

        public void LoadSettings(AssistedLivingCenter alc)
        {
            dpGoLive.CustomFormat = DortaRex.GalsaNex.Controls.Localization.DateFormat.ShortDateTimeFormat;
            tbPhysiciansOrderEveryPageText.Text = alc.PhysicianOrderText_EveryPage;
            tbPhysiciansOrderBottomPageText.Text = alc.PhysicianOrderText_Bottom;
            tbLeaveOfAbsenceDirectionsBottomLastPageText.Text = alc.LeaveOfAbsenseText;
            LoadReportDynamicParametrs(alc);
            // The pickers start hidden, and setting Checked to true raises CheckStateChanged,
            // which shows them; an unset date leaves the box unchecked and its picker hidden.
            chkEnableMARofRecord.Checked = (alc.MARofRecordDate != null);
            // A picker cannot hold null, so an unset date shows today, which is what appears if
            // the user then ticks the box.
            dpMARofRecord.Value = alc.MARofRecordDate ?? DateTime.Today;
            chkEnableGoLive.Checked = (alc.GoLiveDateTime != null);
            dpGoLive.Value = alc.GoLiveDateTime ?? DateTime.Today;
            alc.GoLiveDateTime = chkEnableGoLive.Checked ? dpGoLive.Value : (DateTime?) null;
            ctlReportsFor911.SelectedObjects = alc.PatientQuickPrintReports;
        }

        public void SaveSettings(AssistedLivingCenter _alc)
        {
            _alc.PhysicianOrderText_Bottom = tbPhysiciansOrderBottomPageText.Text;
            _alc.PhysicianOrderText_EveryPage = tbPhysiciansOrderEveryPageText.Text;
            _alc.LeaveOfAbsenseText = tbLeaveOfAbsenceDirectionsBottomLastPageText.Text;
            _alc.MARofRecordDate = chkEnableMARofRecord.Checked ? dpMARofRecord.Value : (DateTime?)null;
            _alc.GoLiveDateTime = chkEnableGoLive.Checked ? dpGoLive.Value : (DateTime?)null;
            SaveReportDefaults(_alc);
            _alc.PatientQuickPrintReports = ctlReportsFor911.SelectedObjects;
        }

        /// <summary>
        /// Keeps only the five reports named below (compared ignoring case) out of the
        /// facility-scope report list, binds them to the list box, then caches each report's
        /// definitions and defaults.
        /// </summary>
        private void LoadReportDynamicParametrs(AssistedLivingCenter alc)
        {
            _reportInfos.Clear();
            ReportList rep = ReportList.Get(true, ReportList.ReportScope.Facility);
            foreach (ReportInfo report in rep)
            {
                if (report.Name.Equals("MAR", StringComparison.InvariantCultureIgnoreCase) ||
                    report.Name.Equals("TAR", StringComparison.InvariantCultureIgnoreCase) ||
                    report.Name.Equals("PHYSICIANS_ORDERS", StringComparison.InvariantCultureIgnoreCase) ||
                    report.Name.Equals("FACESHEET", StringComparison.InvariantCultureIgnoreCase) ||
                    report.Name.Equals("MAR_ADVANCED", StringComparison.InvariantCultureIgnoreCase))
                        _reportInfos.Add(report);
            }
            // The selection handler may run during binding, before the dictionaries are filled;
            // its empty-dictionary check clears the editor in that case.
            ReportTypesList.DataSource = _reportInfos;
            ReportTypesList.DisplayMember = "Title";

            // With no facility the list is still bound but no parameters are cached, so selecting
            // a report only clears the editor.
            if (alc == null) return;
            // Clearing before Add keeps a repeated load from throwing on keys left by the previous
            // one.
            _reportsParameters.Clear();
            _reportsDefaults.Clear();
            foreach (ReportInfo reportInfo in _reportInfos)
            {
                ReportParameters reportParameters = alc.GetReportParametersForOrg(reportInfo.GUID);
                _reportsParameters.Add(reportInfo.GUID, reportParameters);

                ReportParameterDefaultList reportValues = alc.GetReportDefaultsForOrg(reportInfo.GUID);
                _reportsDefaults.Add(reportInfo.GUID, reportValues);
            }
            
            _currentReportParameters = RememberReportsParameters();
            ReportTypesList_SelectedValueChanged(null, null);
        }

        /// <summary>
        /// Flattens every cached default into a record of report name, parameter name and current
        /// value; a default whose parameter GUID has no matching definition is skipped. OldValue
        /// here holds the value as it is now.
        /// </summary>
        private List<ReportParameterChanges> RememberReportsParameters()
        {
            List<ReportParameterChanges> reportParameterses = new List<ReportParameterChanges>();
            foreach (KeyValuePair<Guid, ReportParameterDefaultList> pair in _reportsDefaults)
            {
                ReportParameterDefaultList reportValues = pair.Value;
                ReportInfo reportInfo = _reportInfos.FirstOrDefault(x => x.GUID == pair.Key);
                ReportParameters reportDefinitions = _reportsParameters[pair.Key];

                if (reportInfo != null)
                {
                    foreach (ReportParameterDefault reportValue in reportValues)
                    {
                        ReportParameter p =
                            reportDefinitions.FirstOrDefault(x => x.Guid == reportValue.ParameterGuid);
                        if (p != null)
                        {
                            var reportParameterValue = new ReportParameterChanges()
                                                           {
                                                               ReportName = reportInfo.Name,
                                                               ParameterName = p.ParameterName,
                                                               OldValue = reportValue.Value,
                                                           };
                            reportParameterses.Add(reportParameterValue);
                        }
                    }
                }
            }
            return reportParameterses;
        }

        private void SaveReportDefaults(AssistedLivingCenter alc)
        {
            //review here which report parameters change and log these changes into LOG table 
            var newParams = new Dictionary<Guid, ReportParameterDefaultList>();
            // Records are matched on report name and parameter name. For example, if MAR's
            // parameter X was "A" at load and is now "B", the baseline record gets NewValue "B"
            // and is logged as A to B. A parameter found only in the new snapshot is not logged.
            List<ReportParameterChanges> newReportParameterses = RememberReportsParameters();
            List<ReportParameterChanges> changedParameters = new List<ReportParameterChanges>();
            foreach (ReportParameterChanges oldParam in _currentReportParameters)
            {
                ReportParameterChanges newParam = newReportParameterses.FirstOrDefault(x => x.ReportName == oldParam.ReportName && x.ParameterName ==oldParam.ParameterName );
                if (newParam != null &&
                    newParam.OldValue != oldParam.OldValue)
                {
                    oldParam.NewValue = newParam.OldValue;
                    changedParameters.Add(oldParam);
                }
            }

            // Saved lists go into a new dictionary, so _reportsDefaults is not changed while it is
            // enumerated; each list Save returns replaces the edited one.
            foreach (KeyValuePair<Guid, ReportParameterDefaultList> pair in _reportsDefaults)
            {
                ReportParameterDefaultList reportValues = pair.Value;
                reportValues.ApplyEdit();
                reportValues = reportValues.Save();
                newParams.Add(pair.Key, reportValues);
            }
            _reportsDefaults = newParams;
            // Rebinds the editor to the saved lists, since the ones it was showing have been
            // replaced.
            ReportTypesList_SelectedValueChanged(null, null);
            // The new snapshot becomes the baseline, so the next save logs only edits made after
            // this one.
            _currentReportParameters = newReportParameterses;
            alc.LogChangesInReportParameters(changedParameters);
        }

        private void chkEnableGoLive_CheckStateChanged(object sender, EventArgs e)
        {
            dpGoLive.Visible = chkEnableGoLive.Checked;
        }

        private void chkEnableMARofRecord_CheckStateChanged(object sender, EventArgs e)
        {
            dpMARofRecord.Visible = chkEnableMARofRecord.Checked;
        }

        private void ReportTypesList_SelectedValueChanged(object sender, EventArgs e)
        {
            ReportInfo reportInfo = ReportTypesList.SelectedItem as ReportInfo;
            // No selection, or nothing cached yet, leaves the editor empty rather than showing
            // another report's values.
            if (reportInfo == null || _reportsParameters.Count == 0)
            {
                reportPrintReferenceControl.Clear();
                return;
            }
            ReportParameters reportParameters = _reportsParameters[reportInfo.GUID];
            ReportParameterDefaultList reportDefaults = _reportsDefaults[reportInfo.GUID];
            reportPrintReferenceControl.InitializeControlsBy(reportParameters, reportDefaults);
        }
    }
}
