/*
 * Shows one patient's bowel activity records in a grid, filtered by a date range and by activity
 * categories, and lets permitted users record or edit entries through a dialog. Patient, filter
 * and time-range changes all lead to ReloadData, which fetches the list inside
 * AsyncExecuteLongOperation and hands the result back through Invoke. The fields _patientId,
 * _startDate, _endDate and _customPeriod hold what is queried, and the print and CSV header reuses
 * them. ReloadData does nothing until SetPatient supplies a non-empty id.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Controls
{
    public partial class PatientBowelHealthControl : Base
    {
        /// <summary>
        /// Stored in each bottom button's Tag by the designer, so one click handler serves both
        /// buttons and reads its mode from the sender.
        /// </summary>
        private enum BowelResultsManagementTypes
        {
            Insert,
            Edit
        }

        private string _patientName;
        /// <summary>
        /// Query window. For preset ranges _endDate is set one day past now, so entries made later
        /// today still fall inside it.
        /// </summary>
        private DateTime _startDate, _endDate;
        private Guid _patientId = Guid.Empty;
        /// <summary>
        /// Permission result cached at construction so SetOfflineState can restore the add button
        /// without asking again.
        /// </summary>
        private bool _securityCheck = false;

        /// <summary>
        /// True once "Custom Period..." is chosen. It swaps the preset combo for the date pickers,
        /// makes Refresh read the pickers, and adds the end date to the print header.
        /// </summary>
        public bool _customPeriod;

        public PatientBowelHealthControl()
        {
            // Must run first, because lstRecords and the other controls are created inside it.
            InitializeComponent();

            GridViewDateTimeColumn date = RadGridViewHelper.AddGridDateTimeColumn(lstRecords, "EventDateTime", @"Date", 120);
            date.MaxWidth = 120;
            date.MinWidth = 120;
            GridViewTextBoxColumn activityColumn = RadGridViewHelper.AddGridTextColumn(lstRecords, "ActivityCode", @"Type", 100);
            activityColumn.MaxWidth = 110;
            RadGridViewHelper.AddGridTextColumn(lstRecords, "Details", @"Details", 400);
            GridViewTextBoxColumn caregiverColumn = RadGridViewHelper.AddGridTextColumn(lstRecords, "Caregiver", "Caregiver", 65);
            caregiverColumn.MaxWidth = 65;
            RadGridViewHelper.AddGridTextColumn(lstRecords, "Note", @"Note", 200);
            // Sorts newest first by the date column's name.
            lstRecords.MasterTemplate.SortDescriptors.Add(new SortDescriptor(date.Name, ListSortDirection.Descending));
            lstRecords.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;

            _patientId = Guid.Empty;
            // Changing the index from -1 to 0 fires cboTimeRange_SelectedIndexChanged. That sets
            // _startDate to today minus 7 days and sets _endDate, but no data loads because no
            // patient is set yet.
            cboTimeRange.SelectedIndex = 0;
            dtFrom.Format = DateTimePickerFormat.Custom;
            dtFrom.CustomFormat = DateFormat.ShortDateTimeFormat;
            dtTo.Format = DateTimePickerFormat.Custom;
            dtTo.CustomFormat = DateFormat.ShortDateTimeFormat;
            _customPeriod = false;
            SetPeriodState();

            BindFiltrationData();

            if (!InDesignMode(this))
            {
                _securityCheck = IsUserAllowed(SecurityRight.RecordBowelHealthAndIntakeOutput);
                btnAddBowelActivity.Enabled = _securityCheck;
                // Edit stays disabled until gridList_SelectionChanged sees a usable row.
                btnViewInsertBowelActivity.Enabled = false;
            }
        }

        private static void AddFilterValue(CustomDropDownList dropDownList, BowelMovementFilter value, BowelMovementFilter? filterPreset = null)
        {
            // With a null preset every item starts checked. Otherwise an item is checked only if
            // its flag is in the preset, so the default BowelMovements|PRNMeds leaves
            // ScheduledMeds unchecked.
            bool isSelected = filterPreset?.HasFlag(value) ?? true;
            dropDownList.Items.Add(new CustomListDataItem
            {
                Text = EnumExtensions.Description(value),
                Value = value,
                Selected = isSelected,
                Checked = isSelected
            });
        }

        /// <summary>
        /// By default ScheduledMeds starts unchecked.
        /// </summary>
        private void BindFiltrationData(BowelMovementFilter? preset = BowelMovementFilter.BowelMovements | BowelMovementFilter.PRNMeds)
        {
            AddFilterValue(cbFilter, BowelMovementFilter.BowelMovements, preset);
            AddFilterValue(cbFilter, BowelMovementFilter.PRNMeds, preset);
            AddFilterValue(cbFilter, BowelMovementFilter.ScheduledMeds, preset);
            cbFilter.SynchronizeText();
        }

        public void SetPatient(Guid patientGuid, string patientName)
        {
            // Passing the same id again returns early, so the data is not fetched twice and the
            // stored name is not changed.
            if (_patientId == patientGuid)
                return;
            _patientName = patientName;
            _patientId = patientGuid;
            ReloadData();
        }

        public event EventHandler SelectedFilterChanged;
        public BowelMovementFilter SelectedFilter
        {
            get
            {
                // ORs together the flags of all selected items, starting from None. With
                // BowelMovements and PRNMeds selected it yields BowelMovements|PRNMeds; with
                // nothing selected it yields None.
                return cbFilter.Items.Where(item => item.Selected).Select(item => (BowelMovementFilter)item.Value)
                        .Aggregate(BowelMovementFilter.None, (current, filter) => current | filter);
            }
            set
            {
                // The handler is detached while items are rewritten, so per-item changes neither
                // reload repeatedly nor raise SelectedFilterChanged. Setting the property reloads
                // once and does not raise the event.
                cbFilter.SelectedItemsChanged -= OnFilterSelectedItemsChanged;
                foreach (CustomListDataItem dataItem in cbFilter.Items)
                {
                    var checkItem = value.HasFlag((BowelMovementFilter)dataItem.Value);
                    dataItem.Selected = checkItem;
                    dataItem.Checked = checkItem;
                }
                cbFilter.SelectedItemsChanged += OnFilterSelectedItemsChanged;
                cbFilter.SynchronizeText();
                ReloadData();
            }
        }

        private void OnFilterSelectedItemsChanged(object sender, EventArgs e)
        {
            ReloadData();
            // Raised only for changes made in the dropdown itself, after the reload has been
            // started.
            SelectedFilterChanged?.Invoke(this, EventArgs.Empty);
        }

        private void cboTimeRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            DateTime tmpStartDate = DateTime.Today;
            // Each index maps to a start at midnight. For example, index 2 gives today minus 30
            // days, and index 4 gives six calendar months back.
            switch (cboTimeRange.SelectedIndex)
            {
                case 0:
                    tmpStartDate = DateTime.Today.AddDays(-7);
                    break;
                case 1:
                    tmpStartDate = DateTime.Today.AddDays(-15);
                    break;
                case 2:
                    tmpStartDate = DateTime.Today.AddDays(-30);
                    break;
                case 3:
                    tmpStartDate = DateTime.Today.AddDays(-90);
                    break;
                case 4:
                    tmpStartDate = DateTime.Today.AddMonths(-6);
                    break;
                case 5:
                    // Custom mode seeds dtFrom with the current start, shows the pickers and
                    // returns without loading. The new period is fetched only when Refresh is
                    // clicked.
                    _customPeriod = true;
                    dtFrom.Value = _startDate;
                    SetPeriodState();
                    return;
            }

            // Reloads only when the start day changes. Choosing a range whose start day is
            // unchanged leaves both the data and _endDate as they were.
            if (tmpStartDate.Date != _startDate.Date)
            {
                _startDate = tmpStartDate;
                _endDate = DateTime.Now.AddDays(1);
                ReloadData();
            }
        }

        private void ReloadData()
        {
            if (_patientId == Guid.Empty)
                return;
            this.AsyncExecuteLongOperation(() =>
            {
                var data = PatientBowelHealthList.Get(_patientId, _startDate, _endDate, SelectedFilter);
                // The grid and print button are updated through Invoke so they are touched on the
                // control's own thread.
                Invoke(new Action(() =>
                {
                    lstRecords.DataSource = data;
                    // Printing is allowed only when there are rows.
                    btnPrint.Enabled = data.Count > 0;
                }));
            });
        }


        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // In custom mode the pickers are read only here, so editing them has no effect until
            // Refresh. In preset mode only the end moves forward and the start stays fixed.
            if (_customPeriod)
            {
                _startDate = dtFrom.Value;
                _endDate = dtTo.Value;
            }
            else
                _endDate = DateTime.Now.AddDays(1);
            ReloadData();
        }

        private void btnPrint_PrintClick(object sender, EventArgs e)
        {
            string headerText = GenerateHeader();

            this.ExecuteLongOperation(() => RadGridViewHelper.PrintGrid(ParentForm, lstRecords, headerText, Util.ReportPrinter.TitleAlign.Left));
        }

        private void btnPrint_ExportCSVClick(object sender, EventArgs e)
        {
            string headerText = GenerateHeader();

            this.ExecuteLongOperation(() => RadGridViewHelper.ExportToCSV(lstRecords, headerText ));
        }

        private string GenerateHeader()
        {
            // Preset ranges print only the start date, because they always run up to now.
            var period = "From  " + _startDate.ToString(DateFormat.ShortDateTimeFormat);
            if (_customPeriod)
                period += "  to  " + _endDate.ToString(DateFormat.ShortDateTimeFormat);
            return lblBowelActivityLog.Text + "\n" + _patientName + "\n" + period;
        }

        private void btnAddBowelActivity_Click(object sender, EventArgs e)
        {
            // Checks the permission again at click time instead of relying on the button's enabled
            // state.
            if(!UserIdentity.LoggedInUser.IsAllowed(SecurityRight.RecordBowelHealthAndIntakeOutput))
                return;
            try
            {
                PatientBowelResult tmp = null;
                using (var editDialog = new EditBowelItemDialog())
                {
                    RadButton btn = sender as RadButton;
                    if (BowelResultsManagementTypes.Edit == (BowelResultsManagementTypes)btn.Tag)
                    {
                        // Takes the first selected row. The grid is set to single selection.
                        var activity = (PatientBowelHealthInfo) lstRecords.SelectedRows[0].DataBoundItem;
                        tmp = PatientBowelResultList.Get(_patientId, activity.Id);
                        // If the record can no longer be loaded, editing is disabled and nothing
                        // else happens.
                        if (tmp == null)
                        {
                            btnViewInsertBowelActivity.Enabled = false;
                            return;
                        }

                        if (editDialog.ShowDialogForViewAndEditing(ParentForm, _patientName, tmp) != DialogResult.OK)
                            return;
                        Cursor = Cursors.WaitCursor;
                        // ApplyEdit is called before Save. Save's return value replaces tmp, and
                        // its Id is used below to reselect the row.
                        tmp.ApplyEdit();
                        tmp = tmp.Save();
                    }
                    else
                    {
                        if (editDialog.ShowDialogForInserting(ParentForm, _patientId, _patientName) != DialogResult.OK)
                            return;
                        tmp = editDialog.Result;
                        Cursor = Cursors.WaitCursor;
                        tmp = tmp.Save();
                    }
                }
                // Fetched synchronously rather than through ReloadData, so the saved record is
                // already in the grid when its row is searched for.
                var data = PatientBowelHealthList.Get(_patientId, _startDate, _endDate, SelectedFilter);
                lstRecords.DataSource = data;
                btnPrint.Enabled = data.Count > 0;

                // Selects the row whose Id matches the saved record and makes it current.
                foreach (var row in lstRecords.Rows)
                    if (((PatientBowelHealthInfo) row.DataBoundItem).Id == tmp.Id)
                    {
                        row.IsSelected = true;
                        row.IsCurrent = true;
                        break;
                    }
            }
            catch (Exception err)
            {
                ExceptionDialog.DisplayException(err, ParentForm);
            }
            finally
            {
                // Restores the cursor on every exit, including the early returns inside the try.
                Cursor = Cursors.Default;
            }
        }

        private void gridList_SelectionChanged(object sender, EventArgs e)
        {
            // Without the permission, the edit button keeps whatever state it already had.
            if (!IsUserAllowed(SecurityRight.RecordBowelHealthAndIntakeOutput))
                return;
            if (lstRecords.SelectedRows.Count == 0)
                btnViewInsertBowelActivity.Enabled = false;
            else
            {
                var activity = ((PatientBowelHealthInfo)lstRecords.SelectedRows[0].DataBoundItem);
                // Rows where IsMed is true cannot be opened in the edit dialog.
                if (activity.IsMed)
                {
                    btnViewInsertBowelActivity.Enabled = false;
                    return;
                }

                // _offline is inherited from Base. Editing is enabled only when the control is not
                // offline.
                btnViewInsertBowelActivity.Enabled = !_offline;
            }
        }

        private void SetPeriodState()
        {
            lblTo.Visible = _customPeriod;
            lblFrom.Visible = _customPeriod;
            dtFrom.Visible = _customPeriod;
            dtTo.Visible = _customPeriod;
            lblTimeRange.Visible = !_customPeriod;
            cboTimeRange.Visible = !_customPeriod;
        }

        public override void SetOfflineState(bool offline)
        {
            base.SetOfflineState(offline);
            btnAddBowelActivity.Enabled = _securityCheck;
            btnViewInsertBowelActivity.Enabled = false;
            // Re-runs the selection logic so the edit button reflects both the new offline flag
            // and the current row.
            gridList_SelectionChanged(this, EventArgs.Empty);
        }
    }
}
