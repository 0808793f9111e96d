/*
 * Shows one patient's history for a single vital sign as a grid and a line chart, and lets a user
 * with the right to record vitals insert, edit or delete entries. ShowDialog stores the patient
 * and vital code, then LoadResults fetches results from the start date through tomorrow and hands
 * the same list to the grid and the chart. Each write (insert, update, delete) goes through
 * PatientVitalUpdateCommand, then reloads with the stored start date, reselects a row and sets the
 * changes flag. The time range combo reloads with a new start date, and selection changes enable
 * or disable the edit buttons.
 */
using System;
using System.Data.SqlTypes;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System.Linq;
using GalsaNex.Security;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Commands;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class PatientVitalHistoryDialog : SkinnedFormBase
    {
        /// <summary>
        /// Code and display name of the vital being shown; later loads, edits and the chart legend
        /// lookup all use these, not values read back from the grid.
        /// </summary>
        private string _vitalCode = null;
        private string _vitalName = null;
        private Patient _patient = null;
        /// <summary>
        /// Start of the current time range, kept so reloads after an insert, update or delete keep
        /// the range the user picked.
        /// </summary>
        private DateTime _startDate;
        /// <summary>
        /// Set to true after any write that succeeds, so the caller can tell through HasChanges
        /// whether the patient's data changed while the dialog was open.
        /// </summary>
        private bool _hasChanges;
        /// <summary>
        /// Read once, when the form is built; grdData_SelectionChanged uses it to gate both the
        /// Insert and the View/Edit buttons.
        /// </summary>
        private bool _hasEditRights;
        public bool HasChanges { get { return _hasChanges; } }

        public PatientVitalHistoryDialog()
        {
            InitializeComponent();
            CreateGridColumns();

            // InitializeComponent has already wired SelectedIndexChanged, so this fires
            // cboTimeRange_SelectedIndexChanged; _patient is still null then, so no load happens
            // here.
            cboTimeRange.SelectedIndex = 0;
            btnInsert.Enabled = false;
            btnViewEdit.Enabled = false;
            _hasChanges = false;
            _hasEditRights = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.RecordVitals);
        }

        /// <summary>
        /// The patient and vital must be set before LoadResults, which reads them. The first load
        /// covers the last 30 days, matching the first time range entry.
        /// </summary>
        public DialogResult ShowDialog(Form parent, Patient patient, string vitalCode, string vitalName)
        {
            // Sets the header label and adds a chart title, both from the vital name, before the
            // first load.
            lblTitle.Text = vitalName + " for " + patient.FullName;
            chtVitals.Titles.Add("std").Text = vitalName;
            _patient = patient;
            _vitalCode = vitalCode;
            _vitalName = vitalName;

            LoadResults(DateTime.Today.AddDays(-30), _vitalCode);
            return base.ShowDialog(parent);
        }

        private void LoadResults(DateTime startDate, string vitalCode)
        {
            _startDate = startDate;
            // The end is tomorrow's midnight rather than today's, so results recorded at any time
            // today fall inside the range.
            PatientVitalResultList list = PatientVitalResultList.Get(_patient.GUID, vitalCode, startDate, DateTime.Today.AddDays(1));

            BindResultsToGrid(list);
            BindResultsToGraph(list, startDate);
            // Called by hand so the Insert and View/Edit buttons match the reloaded rows, whether
            // or not the grid raises its own event on rebinding.
            grdData_SelectionChanged(grdData, new EventArgs());
        }

        private void BindResultsToGrid(PatientVitalResultList list)
        {
            // Clearing the source first drops the old binding before the new list is attached.
            grdData.DataSource = null;
            grdData.DataSource = list;
        }

        private void BindResultsToGraph(PatientVitalResultList list, DateTime startDate)
        {
            decimal minVal;
            // Fetched for its Code, which is passed as both the title and the vital to FillChart.
            Objects.Utils.VitalSignDecorator vs = ClientVitalSignsProvider.Instance.LookupVitalSign(_vitalCode);
            minVal = 0;
            decimal maxVal = 100;
            // With no results the range stays 0 to 100, which the rounding below turns into -40 to
            // 120.
            if (list.Count > 0)
            {
                // A missing first value counts as 100 here, so it can stretch the range even
                // though FillChart does not plot that row.
                minVal = list.Min(x => x.NumericVal1 ?? 100);
                maxVal = list.Max(x => x.NumericVal1 ?? 100);
                if (list.FirstOrDefault(x => x.NumericVal2.HasValue) != null)
                {
                    // Second values are folded in only when at least one row has one; rows without
                    // one fall back to the current bound, so they never move it.
                    minVal = Math.Min(list.Min(x => x.NumericVal2 ?? minVal), minVal);
                    maxVal = Math.Max(list.Max(x => x.NumericVal2 ?? maxVal), maxVal);
                }
            }

            // Both bounds are padded by 1, then snapped outward to multiples of 40; for values
            // from 60 to 130, yMin = floor(59/40)*40 = 40 and yMax = ceil(131/40)*40 = 160.
            double yMin = (Math.Floor((double)(minVal - 1) / 40.0) * 40.0);
            double yMax = Math.Ceiling((double)(maxVal + 1) / 40.0) * 40.0;

            FillChart(list, vs.Code, yMin, yMax, vs.Code, startDate);
        }

        public void FillChart(PatientVitalResultList vitalList, string title, double yMin, double yMax, string vital, DateTime minDate)
        {
            // Retrieve 1st chart area
            System.Windows.Forms.DataVisualization.Charting.ChartArea cArea = chtVitals.ChartAreas[0];
            cArea.AxisY.Minimum = yMin;
            cArea.AxisY.Maximum = yMax;
            cArea.AxisY.Title = "value";
            // The X axis runs from the range start to now as OLE Automation dates, the same scale
            // the chart uses for DateTime X values added below.
            cArea.AxisX.Minimum = minDate.ToOADate();
            cArea.AxisX.Maximum = DateTime.Now.ToOADate();
            cArea.ShadowOffset = 8;
            //Set the background gradient
            cArea.BackGradientStyle =
            System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            cArea.BackSecondaryColor = System.Drawing.Color.Gainsboro;
            cArea.AxisX.LabelStyle.Format = "d-MMM";
            // Removes the designer's Series1 and any series from an earlier load, so only the
            // series built here remain.
            chtVitals.Series.Clear();
            Objects.Utils.VitalSignDecorator vsData = ClientVitalSignsProvider.Instance.LookupVitalSign(vital);
            // Legend names come from the vital sign's LegendNames; when the lookup fails or has
            // too few names, the vital code is used instead.
            string legend1 = vsData != null && vsData.LegendNames.Length!=0 ? vsData.LegendNames[0] : vital;
            string legend2 = vsData != null && vsData.LegendNames.Length > 1 ? vsData.LegendNames[1] : vital;
            System.Windows.Forms.DataVisualization.Charting.Series seriesA = new System.Windows.Forms.DataVisualization.Charting.Series(legend1);
            // A second series is built only for vitals that ShowIn2Control reports as having two
            // values; otherwise seriesB stays null and each later step skips it.
            System.Windows.Forms.DataVisualization.Charting.Series seriesB = ClientVitalSignsProvider.Instance.ShowIn2Control(vital) ? new System.Windows.Forms.DataVisualization.Charting.Series(legend2) : null;
            // Only rows with both a recorded time and a first value are plotted; the second value
            // is added only for those rows and only when present, so the second line can have
            // fewer points.
            foreach (var row in vitalList.Where(x => x.RecordedTime.HasValue && x.NumericVal1.HasValue))
            {
                seriesA.Points.AddXY(row.RecordedTime.Value, row.NumericVal1.Value);
                if (seriesB != null)
                {
                    if (row.NumericVal2.HasValue)
                    {
                        seriesB.Points.AddXY(row.RecordedTime.Value, row.NumericVal2.Value);
                    }
                }
            }
            seriesA.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            chtVitals.Series.Add(seriesA);
            if (seriesB != null)
            {
                seriesB.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                chtVitals.Series.Add(seriesB);
            }
        }

        #region Grid Initialization

        private void CreateGridColumns()
        {
            // Builds a composite format string such as "{0:<pattern>}" from the shared short
            // date-time pattern.
            string dateTimeFormat = "{0:" + DateFormat.ShortDateTimeFormat + "}";

            GridViewImageColumn imgMod = RadGridViewHelper.AddGridImageColumn(this.grdData, "IsModifiedImage", "", 50, 50);
            // Setting minimum and maximum to the same value fixes the modified-marker column at 25
            // pixels.
            imgMod.MaxWidth = imgMod.MinWidth = 25;
            RadGridViewHelper.AddGridDateTimeColumn(this.grdData, typeof(DateTime), "RecordedTime", "Date/Time", 140, true, dateTimeFormat);
            RadGridViewHelper.AddGridTextColumn(this.grdData, typeof(string), "ContactFullName", "Caregiver", 160, true);
            RadGridViewHelper.AddGridTextColumn(this.grdData, typeof(string), "RawResult", "Value", 100, true);
            RadGridViewHelper.AddGridTextColumn(this.grdData, typeof(string), "OrderTitle", "Order", 140, true);
            RadGridViewHelper.AddGridTextColumn(this.grdData, typeof(string), "Note", "Note", 140, true);

            // Newest results show first; row indexes used to reselect after a reload follow this
            // sort.
            grdData.MasterTemplate.SortDescriptors.Add(new Telerik.WinControls.Data.SortDescriptor("RecordedTime", System.ComponentModel.ListSortDirection.Descending));
        }

        /// <summary>
        /// Acts on the first selected row, so a row must be selected; btnViewEdit_Click only calls
        /// this after reading that same row.
        /// </summary>
        private void DeleteVital(string enteredReason)
        {
            PatientVitalResultInfo item = this.grdData.SelectedRows[0].DataBoundItem as PatientVitalResultInfo;
            if (item == null)
                return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // A locked result throws before any command is built; the catch below shows it to
                // the user, so nothing is deleted and _hasChanges stays false.
                if (item.IsLocked)
                    throw new InvalidOperationException("Locked Vital Results cannot be edited or deleted.");
                
                PatientVitalUpdateData d = new PatientVitalUpdateData
                {
                    Guid = item.Guid,
                    PatientGuid = item.PatientGuid,
                    VitalCode = item.VitalCode,
                    OldRawResult = item.RawResult,

                    RecordedDateTime = item.RecordedTime ?? DateTime.Now,
                    ContactGuid = UserIdentity.LoggedInUser.ContactGUID,
                };
                PatientVitalUpdateCommand.Delete(d, enteredReason);
                // The index is taken before the reload, because LoadResults rebinds the grid and
                // the old row object no longer belongs to it.
                int i = grdData.ChildRows.IndexOf(grdData.SelectedRows[0]);
                LoadResults(_startDate, item.VitalCode);
                if (grdData.RowCount > 0)
                {
                    // Reselects the same position, or the last row if the list got shorter;
                    // deleting index 4 of 5 rows leaves 4 rows, so 4 is not below 4 and index 3 is
                    // selected.
                    grdData.ChildRows[i < grdData.RowCount ? i : grdData.RowCount - 1].IsSelected = true;
                    grdData.CurrentRow = grdData.SelectedRows[0];
                }
                _hasChanges = true;
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            { 
                this.Cursor = Cursors.Default; 
            }
        }

        #endregion

        private void cboTimeRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (_patient != null)
                {
                    // Entries match the combo's items in order (30 days, 90 days, 6 months, All),
                    // with All treated as the last 20 years; changing the item list means changing
                    // this array too.
                    DateTime dt = (new DateTime[] { DateTime.Today.AddDays(-30),
                                                    DateTime.Today.AddDays(-90),
                                                    DateTime.Today.AddMonths(-6),
                                                    DateTime.Today.AddYears(-20) })[cboTimeRange.SelectedIndex];
                    LoadResults(dt, _vitalCode);
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnPrint_PrintClick(object sender, EventArgs e)
        {
            // Prints the grid when the Data tab is showing and the chart otherwise, each titled
            // with the current range text.
            if (tabHistory.SelectedPage == tabData)
            {
                this.ExecuteLongOperation(() => { RadGridViewHelper.PrintGrid(this, grdData, lblTitle.Text + " (" + cboTimeRange.Text + ")"); });
            }
            else
            {
                ChartPrintDocument.PrintChart(this, chtVitals, _patient.FullName, cboTimeRange.Text);
            }
        }

        private void btnPrint_EportCSVClick(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() => { grdData.ExportToCSV(lblTitle.Text + " (" + cboTimeRange.Text + ")"); });
        }

        private void grdData_SelectionChanged(object sender, EventArgs e)
        {
            // Edit needs the right to record vitals, a selected row bound to a vital result, and a
            // result with no TreatmentGuid; Insert needs only the right.
            btnViewEdit.Enabled = _hasEditRights && grdData.SelectedRows.Count > 0 && 
                (grdData.SelectedRows[0].DataBoundItem is PatientVitalResultInfo) &&
                !(grdData.SelectedRows[0].DataBoundItem as PatientVitalResultInfo).TreatmentGuid.HasValue;
            btnInsert.Enabled = _hasEditRights;
        }

        private void btnViewEdit_Click(object sender, EventArgs e)
        {
            PatientVitalResultInfo item = this.grdData.SelectedRows[0].DataBoundItem as PatientVitalResultInfo;
            if (item == null)
                return;

            AddPatientVitalExtendedDialog dlg = new AddPatientVitalExtendedDialog();
            // The editor starts with the result's own caregiver, or the current user when the
            // result has none.
            Guid usr = UserIdentity.LoggedInUser.ContactGUID;
            DateTime? itemDate = item.RecordedTime;
            // The editor is told about PointClickCare only when the facility is integrated and the
            // patient has a facility code.
            bool isPointClickCareModOn = EnvironmentInfo.CurrentFacility.IsPointClickCareIntegrated && !string.IsNullOrWhiteSpace(_patient.FacilityPatientCode);
            if (dlg.ShowDialog(this.ParentForm, _patient, _vitalCode, _vitalName, item.ContactGuid ?? usr, itemDate, true, item.RawResult,
                                item.NumericVal1, item.NumericVal2, item.Note, isPointClickCareModOn)
                != DialogResult.OK)
                return;

            // One editor handles three outcomes, checked in this order: delete, insert as a new
            // result, otherwise update of the selected result.
            if (dlg.DeleteResult)
            {
                DeleteVital(dlg.Reason);
            }
            else if (dlg.InsertResult)
            {
                InsertVital(dlg.SelectedCaregiver, dlg.ActualDateTime, dlg.RawValue, dlg.Numeric1, dlg.Numeric2, dlg.Reason, dlg.Note);
            }
            else
            {
                UpdateVital(item, dlg.SelectedCaregiver, dlg.ActualDateTime, dlg.RawValue, dlg.Numeric1, dlg.Numeric2, dlg.Reason, dlg.Note);
            }
        }

        private void UpdateVital(PatientVitalResultInfo item, Guid selectedCaregiver, DateTime actualDateTime, string rawValue, decimal numeric1, decimal numeric2, string enteredReason, string note) 
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                Guid usr = UserIdentity.LoggedInUser.ContactGUID;
                if (item.IsLocked)
                    throw new InvalidOperationException("Locked Vital Results cannot be edited or deleted.");
                PatientVitalUpdateData d = new PatientVitalUpdateData
                {
                    Guid = item.Guid,
                    PatientGuid = _patient.GUID,
                    VitalCode = _vitalCode,
                    CaregiverGuid = selectedCaregiver,
                    ContactGuid = usr,
                    RecordedDateTime = actualDateTime,
                    RawResult = rawValue,
                    NumericResult1 = (numeric1 >= 0) ? numeric1 : (decimal?)null,
                    NumericResult2 = (numeric2 >= 0) ? numeric2 : (decimal?)null,
                    Note = note,
                    OldRawResult = item.RawResult
                };
                PatientVitalUpdateCommand.Update(d, enteredReason);

                // As in DeleteVital, the position is saved before the reload and then reused,
                // clamped to the last row.
                int i = grdData.ChildRows.IndexOf(grdData.SelectedRows[0]);
                LoadResults(_startDate, _vitalCode);
                // Clears the selection left by the reload so only the reselected row ends up
                // selected.
                grdData.ClearSelection();
                if (grdData.RowCount > 0)
                {
                    grdData.ChildRows[i < grdData.RowCount ? i : grdData.RowCount - 1].IsSelected = true;
                    grdData.CurrentRow = grdData.SelectedRows[0];
                }
                _hasChanges = true;
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            AddPatientVitalExtendedDialog dlg = new AddPatientVitalExtendedDialog();
            Guid usr = UserIdentity.LoggedInUser.ContactGUID;
            DateTime itemDate = DateTime.Now;
            if (dlg.ShowDialog(this.ParentForm, _patient, _vitalCode, _vitalName, usr, itemDate, false, null,
                null, null, null, false)
                != DialogResult.OK)
                return;

            InsertVital(dlg.SelectedCaregiver, dlg.ActualDateTime, dlg.RawValue, dlg.Numeric1, dlg.Numeric2, dlg.Reason, dlg.Note);
        }

        private void InsertVital(Guid selectedCaregiver, DateTime actualDateTime, string rawValue, decimal numeric1, decimal numeric2, string enteredReason, string note)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                Guid usr = UserIdentity.LoggedInUser.ContactGUID;
                PatientVitalUpdateData d = new PatientVitalUpdateData
                {
                    PatientGuid = _patient.GUID,
                    VitalCode = _vitalCode,
                    CaregiverGuid = selectedCaregiver,
                    ContactGuid = usr,
                    RecordedDateTime = actualDateTime,
                    RawResult = rawValue,
                    NumericResult1 = (numeric1 >= 0) ? numeric1 : (decimal?)null,
                    NumericResult2 = (numeric2 >= 0) ? numeric2 : (decimal?)null,
                    Note = note,
                    IsModified = true
                };
                // The returned id is used below to find and select the new row after the reload.
                Guid newid = PatientVitalUpdateCommand.Insert(d, enteredReason);
                LoadResults(_startDate, _vitalCode);
                grdData.ClearSelection();
                // If the new result's time falls before the current range start, no row matches
                // and nothing is selected, so CurrentRow is left alone.
                foreach (GridViewRowInfo item in grdData.Rows)
                {
                    PatientVitalResultInfo rec = item.DataBoundItem as PatientVitalResultInfo;
                    if (rec != null && rec.Guid == newid)
                    {
                        item.IsSelected = true;
                        break;
                    }
                }
                if (grdData.SelectedRows.Count>0)
                    grdData.CurrentRow = grdData.SelectedRows[0];
                _hasChanges = true;
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer components; Dispose releases it when the form is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the controls go into the inherited contentPanel, with the grid and a
        /// 30-pixel button row stacked on the Data tab and the chart filling the Graph tab.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cboTimeRange = new System.Windows.Forms.ComboBox();
            this.lblSort = new System.Windows.Forms.Label();
            this.btnPrint = new PrintExportButton();
            this.tabHistory = new Telerik.WinControls.UI.RadPageView();
            this.tabData = new Telerik.WinControls.UI.RadPageViewPage();
            this.tlpBase = new System.Windows.Forms.TableLayoutPanel();
            this.grdData = new Telerik.WinControls.UI.RadGridView();
            this.pnlForButtins = new System.Windows.Forms.Panel();
            this.flpCloseButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnClose = new Telerik.WinControls.UI.RadButton();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnViewEdit = new Telerik.WinControls.UI.RadButton();
            this.btnInsert = new Telerik.WinControls.UI.RadButton();
            this.tabGraph = new Telerik.WinControls.UI.RadPageViewPage();
            this.chtVitals = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabHistory)).BeginInit();
            this.tabHistory.SuspendLayout();
            this.tabData.SuspendLayout();
            this.tlpBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdData.MasterTemplate)).BeginInit();
            this.pnlForButtins.SuspendLayout();
            this.flpCloseButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.flpButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInsert)).BeginInit();
            this.tabGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chtVitals)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tabHistory);
            this.contentPanel.Controls.Add(this.btnPrint);
            this.contentPanel.Controls.Add(this.cboTimeRange);
            this.contentPanel.Controls.Add(this.lblSort);
            this.contentPanel.Controls.Add(this.lblTitle);
            this.contentPanel.Size = new System.Drawing.Size(781, 441);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 4);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(199, 28);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Weight for So and So";
            // 
            // cboTimeRange
            // 
            this.cboTimeRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboTimeRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeRange.FormattingEnabled = true;
            this.cboTimeRange.Items.AddRange(new object[] {
            "Last 30 Days",
            "Last 90 Days",
            "Last 6 Months",
            "All"});
            this.cboTimeRange.Location = new System.Drawing.Point(586, 4);
            this.cboTimeRange.Name = "cboTimeRange";
            this.cboTimeRange.Size = new System.Drawing.Size(135, 28);
            this.cboTimeRange.TabIndex = 8;
            this.cboTimeRange.SelectedIndexChanged += new System.EventHandler(this.cboTimeRange_SelectedIndexChanged);
            // 
            // lblSort
            // 
            this.lblSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSort.AutoSize = true;
            this.lblSort.Location = new System.Drawing.Point(486, 8);
            this.lblSort.Name = "lblSort";
            this.lblSort.Size = new System.Drawing.Size(137, 20);
            this.lblSort.TabIndex = 9;
            this.lblSort.Text = "View Time Range:";
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnPrint.Image = Properties.Resources.print;
            this.btnPrint.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Location = new System.Drawing.Point(730, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(46, 24);
            this.btnPrint.TabIndex = 16;
            this.btnPrint.Text = "Print";
            this.btnPrint.PrintClick += new System.EventHandler(this.btnPrint_PrintClick);
            this.btnPrint.ExportCSVClick += new System.EventHandler(this.btnPrint_EportCSVClick);
            // 
            // tabHistory
            // 
            this.tabHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabHistory.Controls.Add(this.tabData);
            this.tabHistory.Controls.Add(this.tabGraph);
            this.tabHistory.Location = new System.Drawing.Point(0, 33);
            this.tabHistory.Name = "tabHistory";
            this.tabHistory.SelectedPage = this.tabData;
            this.tabHistory.Size = new System.Drawing.Size(778, 393);
            this.tabHistory.TabIndex = 17;
            this.tabHistory.Text = "radPageView1";
            this.tabHistory.ThemeName = "ControlDefault";
            // 
            // tabData
            // 
            this.tabData.Controls.Add(this.tlpBase);
            this.tabData.ItemSize = new System.Drawing.SizeF(53F, 36F);
            this.tabData.Location = new System.Drawing.Point(10, 45);
            this.tabData.Name = "tabData";
            this.tabData.Size = new System.Drawing.Size(757, 337);
            this.tabData.Text = "Data";
            // 
            // tlpBase
            // 
            this.tlpBase.ColumnCount = 1;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.Controls.Add(this.grdData, 0, 0);
            this.tlpBase.Controls.Add(this.pnlForButtins, 0, 1);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(0, 0);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 2;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpBase.Size = new System.Drawing.Size(757, 337);
            this.tlpBase.TabIndex = 2;
            // 
            // grdData
            // 
            this.grdData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdData.Location = new System.Drawing.Point(3, 3);
            this.grdData.MasterTemplate.AllowAddNewRow = false;
            this.grdData.MasterTemplate.AllowCellContextMenu = false;
            this.grdData.MasterTemplate.AllowColumnChooser = false;
            this.grdData.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdData.MasterTemplate.AllowColumnReorder = false;
            this.grdData.MasterTemplate.AllowDeleteRow = false;
            this.grdData.MasterTemplate.AllowDragToGroup = false;
            this.grdData.MasterTemplate.AllowEditRow = false;
            this.grdData.MasterTemplate.AllowRowResize = false;
            this.grdData.MasterTemplate.EnableGrouping = false;
            this.grdData.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdData.Name = "grdData";
            this.grdData.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.grdData.Size = new System.Drawing.Size(751, 301);
            this.grdData.TabIndex = 0;
            this.grdData.Text = "radGridView1";
            this.grdData.SelectionChanged += new System.EventHandler(this.grdData_SelectionChanged);
            // 
            // pnlForButtins
            // 
            this.pnlForButtins.Controls.Add(this.flpCloseButtons);
            this.pnlForButtins.Controls.Add(this.flpButtons);
            this.pnlForButtins.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlForButtins.Location = new System.Drawing.Point(0, 307);
            this.pnlForButtins.Margin = new System.Windows.Forms.Padding(0);
            this.pnlForButtins.Name = "pnlForButtins";
            this.pnlForButtins.Size = new System.Drawing.Size(757, 30);
            this.pnlForButtins.TabIndex = 1;
            // 
            // flpCloseButtons
            // 
            this.flpCloseButtons.Controls.Add(this.btnClose);
            this.flpCloseButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.flpCloseButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpCloseButtons.Location = new System.Drawing.Point(557, 0);
            this.flpCloseButtons.Name = "flpCloseButtons";
            this.flpCloseButtons.Size = new System.Drawing.Size(200, 30);
            this.flpCloseButtons.TabIndex = 3;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnClose.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Location = new System.Drawing.Point(127, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(70, 21);
            this.btnClose.TabIndex = 19;
            this.btnClose.Text = "Close";
            // 
            // flpButtons
            // 
            this.flpButtons.Controls.Add(this.btnViewEdit);
            this.flpButtons.Controls.Add(this.btnInsert);
            this.flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpButtons.Location = new System.Drawing.Point(0, 0);
            this.flpButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Size = new System.Drawing.Size(757, 30);
            this.flpButtons.TabIndex = 2;
            // 
            // btnViewEdit
            // 
            this.btnViewEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewEdit.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnViewEdit.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnViewEdit.Location = new System.Drawing.Point(3, 3);
            this.btnViewEdit.Name = "btnViewEdit";
            this.btnViewEdit.Size = new System.Drawing.Size(70, 21);
            this.btnViewEdit.TabIndex = 17;
            this.btnViewEdit.Text = "View/Edit...";
            this.btnViewEdit.Click += new System.EventHandler(this.btnViewEdit_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInsert.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnInsert.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInsert.Location = new System.Drawing.Point(79, 3);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(70, 21);
            this.btnInsert.TabIndex = 18;
            this.btnInsert.Text = "Insert...";
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // tabGraph
            // 
            this.tabGraph.Controls.Add(this.chtVitals);
            this.tabGraph.ItemSize = new System.Drawing.SizeF(64F, 36F);
            this.tabGraph.Location = new System.Drawing.Point(10, 37);
            this.tabGraph.Name = "tabGraph";
            this.tabGraph.Size = new System.Drawing.Size(619, 343);
            this.tabGraph.Text = "Graph";
            // 
            // chtVitals
            // 
            chartArea1.Name = "ChartArea1";
            this.chtVitals.ChartAreas.Add(chartArea1);
            this.chtVitals.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend1";
            this.chtVitals.Legends.Add(legend1);
            this.chtVitals.Location = new System.Drawing.Point(0, 0);
            this.chtVitals.Name = "chtVitals";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chtVitals.Series.Add(series1);
            this.chtVitals.Size = new System.Drawing.Size(619, 343);
            this.chtVitals.TabIndex = 0;
            this.chtVitals.Text = "chart1";
            // 
            // PatientVitalHistoryDialog
            // 
            this.Caption = "Vital Sign History";
            this.ClientSize = new System.Drawing.Size(793, 497);
            this.Name = "PatientVitalHistoryDialog";
            this.Text = "Vital Sign History";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabHistory)).EndInit();
            this.tabHistory.ResumeLayout(false);
            this.tabData.ResumeLayout(false);
            this.tlpBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdData.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
            this.pnlForButtins.ResumeLayout(false);
            this.flpCloseButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.flpButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnViewEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInsert)).EndInit();
            this.tabGraph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chtVitals)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer-created controls; code above reads and changes lblTitle, cboTimeRange,
        /// tabHistory, tabData, grdData, chtVitals, btnViewEdit and btnInsert at run time.
        /// </summary>
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ComboBox cboTimeRange;
        private System.Windows.Forms.Label lblSort;
        private Telerik.WinControls.UI.RadPageView tabHistory;
        private Telerik.WinControls.UI.RadPageViewPage tabData;
        private Telerik.WinControls.UI.RadPageViewPage tabGraph;
        private PrintExportButton btnPrint;
        private Telerik.WinControls.UI.RadGridView grdData;
        private System.Windows.Forms.DataVisualization.Charting.Chart chtVitals;
        private System.Windows.Forms.TableLayoutPanel tlpBase;
        private System.Windows.Forms.Panel pnlForButtins;
        private System.Windows.Forms.FlowLayoutPanel flpCloseButtons;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private Telerik.WinControls.UI.RadButton btnViewEdit;
        private Telerik.WinControls.UI.RadButton btnInsert;
        /// <summary>
        /// Has DialogResult set to Cancel, so clicking it closes the modal dialog with that result.
        /// </summary>
        private Telerik.WinControls.UI.RadButton btnClose;

        #endregion
    }
}
