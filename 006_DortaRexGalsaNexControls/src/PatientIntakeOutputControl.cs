/*
 * Shows a patient's intake, output and bowel-movement entries in a Telerik grid, limited to a date
 * range and to the intake/output kinds checked in a filter list. The range is chosen from preset
 * spans or custom date pickers and is kept in _startDate/_endDate. SetPatient, the range combo,
 * the filter list and the Refresh button all end in ReloadData. ReloadData fetches the list
 * through AsyncExecuteLongOperation and binds it back through Invoke. The record and View/Edit
 * buttons open dialogs, then reload and reselect the affected row. A security right and the
 * offline state gate those buttons, and nested converters turn whole row objects into cell text.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Dashboard;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.Util.TypeConverters;

namespace DortaRex.GalsaNex.Controls
{
    public class PatientIntakeOutputControl : Base
    {
        /// <summary>
        /// Guid.Empty means no patient is set yet, and ReloadData does nothing while it stays that
        /// way.
        /// </summary>
        private Guid _patientId = Guid.Empty;
        private string _patientName;
        /// <summary>
        /// Query window passed to PatientIntakeOutputList.Get; a preset range sets the start from
        /// today and the end to one day after now.
        /// </summary>
        private DateTime _startDate;
        private DateTime _endDate;
        /// <summary>
        /// Once set by the "Custom Period..." entry, the date pickers drive the range and the
        /// header shows both ends.
        /// </summary>
        private bool _customPeriod;
        /// <summary>
        /// Right to record bowel and intake/output entries, read once in the constructor and reused
        /// by SetOfflineState.
        /// </summary>
        private bool _securityCheck;

        public PatientIntakeOutputControl()
        {
            InitializeComponent();

            // Columns bound to "this" receive the whole row object, so their converters can choose
            // text from the row's EventType.
            var dateColumn = RadGridViewHelper.AddGridDateTimeColumn(lstRecords, typeof(DateTime), "EventDateTime", "Occurred", 120, true, DateFormat.LongDateShortTimeFormat);
            dateColumn.MaxWidth = 120;
            dateColumn.MinWidth = 120;

            var typeColumn = RadGridViewHelper.AddGridTextColumn(lstRecords, "this", "Type", 50, ContentAlignment.MiddleLeft);
            typeColumn.DataTypeConverter = new TypeToStringConverter();
            typeColumn.MinWidth = 40;
            typeColumn.MaxWidth = 50;

            var routeColumn = RadGridViewHelper.AddGridTextColumn(lstRecords, "IntakeRoute", "Route", 60, ContentAlignment.MiddleLeft);
            routeColumn.DataTypeConverter = new EnumToStringConverter<IntakeRoute>(default(IntakeRoute));

            var amountColumn = RadGridViewHelper.AddGridTextColumn(lstRecords, "this", "Amount", 60, ContentAlignment.MiddleLeft);
            amountColumn.DataTypeConverter = new AmountToStringConverter();

            var volumeColumn = RadGridViewHelper.AddGridTextColumn(lstRecords, "this", "Volume", 60, ContentAlignment.MiddleLeft);
            volumeColumn.DataTypeConverter = new VolumeToStringConverter();

            RadGridViewHelper.AddGridTextColumn(lstRecords, "Caregiver", "Caregiver", 130, ContentAlignment.MiddleLeft);
            RadGridViewHelper.AddGridTextColumn(lstRecords, "Note", "Note", 200, ContentAlignment.MiddleLeft);

            // Newest entries come first.
            lstRecords.MasterTemplate.SortDescriptors.Add(new Telerik.WinControls.Data.SortDescriptor("EventDateTime", System.ComponentModel.ListSortDirection.Descending));
            lstRecords.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;

            // Moving the index from -1 to 0 fires cboTimeRange_SelectedIndexChanged. That sets
            // _startDate to seven days before today, because the default start date differs.
            // ReloadData then returns at once, since no patient is set yet.
            cboTimeRange.SelectedIndex = 0;

            dtFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtFrom.CustomFormat = DateFormat.ShortDateTimeFormat;
            dtTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtTo.CustomFormat = DateFormat.ShortDateTimeFormat;

            SetPeriodState();

            BindFiltrationData();

            // The user lookup is skipped while the designer hosts the control.
            if (!InDesignMode(this))
            {
                _securityCheck = Objects.Business.Security.UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.RecordBowelHealthAndIntakeOutput);
                btnRecordBowelActivity.Enabled = _securityCheck && !_offline;
                btnRecordIntakeOutput.Enabled = _securityCheck && !_offline;
                // Stays disabled until ReloadData binds at least one row.
                btnViewEditRecord.Enabled = false;
            }
        }

        public void SetPatient(Guid patientGuid, string patientName)
        {
            // Passing the same patient again returns early, so the name is not updated and nothing
            // reloads.
            if (_patientId == patientGuid)
            {
                return;
            }

            _patientName = patientName;
            _patientId = patientGuid;

            ReloadData();
        }

        private void BindFiltrationData()
        {
            // Both kinds start out checked and selected, so the first query asks for Intake |
            // Output.
            cbFilter.Items.Add(new CustomListDataItem
            {
                Text = IntakeOutputFilter.Intake.Description(),
                Value = IntakeOutputFilter.Intake,
                Selected = true,
                Checked = true,
            });

            cbFilter.Items.Add(new CustomListDataItem
            {
                Text = IntakeOutputFilter.Output.Description(),
                Value = IntakeOutputFilter.Output,
                Selected = true,
                Checked = true,
            });

            // Items added from code do not go through the editor, so its displayed text is
            // synchronised by hand through the popup's owning element.
            var popupForm = (DropDownPopupForm)cbFilter.Popup.ElementTree.Control;
            if (popupForm != null)
            {
                ((CustomEditorElement)popupForm.OwnerDropDownListElement).SynchronizeText();
            }
        }

        private void OnFilterSelectedItemsChanged(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void cboTimeRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            DateTime from = DateTime.Today;

            switch (cboTimeRange.SelectedIndex)
            {
                // Example: on the 10th, case 0 gives a start of the 3rd at midnight, and the end
                // becomes this moment plus one day.
                case 0:
                    from = DateTime.Today.AddDays(-7);
                    break;
                case 1:
                    from = DateTime.Today.AddDays(-15);
                    break;
                case 2:
                    from = DateTime.Today.AddDays(-30);
                    break;
                case 3:
                    from = DateTime.Today.AddDays(-90);
                    break;
                case 4:
                    from = DateTime.Today.AddMonths(-6);
                    break;
                // Custom period shows the pickers with the current start preloaded and does not
                // reload. The pickers take effect only when Refresh is clicked.
                case 5:
                    _customPeriod = true;
                    dtFrom.Value = _startDate;
                    SetPeriodState();
                    return;
            }

            // Choosing a range that starts on the same day as the current one keeps the existing
            // data without a new query.
            if (from.Date != _startDate.Date)
            {
                _startDate = from;
                _endDate = DateTime.Now.AddDays(1);
                ReloadData();
            }
        }

        /// <summary>
        /// ORs the values of all selected items. With both selected the result is Intake | Output,
        /// and with none it is the enum's default value.
        /// </summary>
        private IntakeOutputFilter SelectedFilter => cbFilter.Items.Where(item => item.Selected).Select(item => (IntakeOutputFilter)item.Value).Aggregate(default(IntakeOutputFilter), (current, filter) => current | filter);

        /// <summary>
        /// Select the row in the grid which corresponds to the id of the intake/output
        /// that has been added/updated.
        /// </summary>
        /// <param name="id"></param>
        private void SelectRecord(Guid id)
        {
            // With no matching row, the selection stays cleared; the loop stops at the first
            // matching Id.
            lstRecords.ClearSelection();
            foreach (var r in lstRecords.Rows)
            {
                var carePlanRow = (PatientIntakeOutputInfo)r.DataBoundItem;
                if (carePlanRow.Id == id)
                {
                    r.IsSelected = true;
                    r.IsCurrent = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Also gates on _offline, so no fetch happens while offline. selectId is the row to
        /// reselect once the new data is bound.
        /// </summary>
        private void ReloadData(Guid? selectId = null)
        {
            if (_patientId == Guid.Empty || _offline)
            {
                return;
            }

            this.AsyncExecuteLongOperation(() =>
            {
                // Reads the patient, range and filter as they are when the operation runs, not
                // when ReloadData was called.
                var data = PatientIntakeOutputList.Get(_patientId, _startDate, _endDate, SelectedFilter);
                // Grid and button updates go through Invoke so they run on the thread that owns
                // the control.
                Invoke(new Action(() =>
                {
                    this.lstRecords.DataSource = data;
                    this.btnPrint.Enabled = data.Count > 0;
                    this.btnViewEditRecord.Enabled = data.Count > 0 && !_offline;
                    if (selectId != null)
                    {
                        SelectRecord(selectId.Value);
                    }
                }));
            });
        }

        private void btnChangeLogHistory_Click(object sender, EventArgs e)
        {
            // Any failure, including an empty selection where SelectedRows[0] throws, is shown in
            // the exception dialog. The finally block restores the cursor in every case.
            try
            {
                Cursor = Cursors.WaitCursor;
                var row = lstRecords.SelectedRows[0].DataBoundItem as PatientIntakeOutputInfo;
                ChangeHistoryDialog.ShowHistory(ParentForm, $"{_patientName} Intake/Output", "PatientIntakeOutput", row.Id, false);
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Custom period copies both picker values into the range. A preset keeps its start and
            // only moves the end to one day after now, so entries added since the last load fall
            // inside it.
            if (_customPeriod)
            {
                _startDate = dtFrom.Value;
                _endDate = dtTo.Value;
            }
            else
            {
                _endDate = DateTime.Now.AddDays(1);
            }

            ReloadData();
        }

        private void btnPrint_PrintClick(object sender, EventArgs e)
        {
            var header = GenerateHeader();
            this.ExecuteLongOperation(() => RadGridViewHelper.PrintGrid(ParentForm, lstRecords, header, ReportPrinter.TitleAlign.Left));
        }

        private void btnPrint_ExportCSVClick(object sender, EventArgs e)
        {
            var header = GenerateHeader();
            this.ExecuteLongOperation(() => RadGridViewHelper.ExportToCSV(lstRecords, header));
        }

        private string GenerateHeader()
        {
            // The end date is added only for a custom period. Example header: the title label, the
            // patient name, then "From  <start>  to  <end>", each on its own line.
            var periodText = "From  " + _startDate.ToString(DateFormat.ShortDateTimeFormat);
            if (_customPeriod)
            {
                periodText += "  to  " + _endDate.ToString(DateFormat.ShortDateTimeFormat);
            }
            return lblIntakeOutputLog.Text + "\n" + _patientName + "\n" + periodText;
        }

        private void btnRecordIntakeOutput_Click(object sender, EventArgs e)
        {
            PatientIntakeOutput record = null;

            // The dialog runs inside ExecuteLongOperation and returns its DialogResult. The new
            // record is captured through the closure before the dialog is disposed.
            var result = this.ExecuteLongOperation(() =>
            {
                using (var recordIntakeOutputDialog = new RecordIntakeOutputDialog(_patientId, _patientName))
                {
                    if (recordIntakeOutputDialog.ShowDialog(ParentForm) != System.Windows.Forms.DialogResult.OK)
                    {
                        return recordIntakeOutputDialog.DialogResult;
                    }
                    record = recordIntakeOutputDialog.Record;
                }
                return System.Windows.Forms.DialogResult.OK;
            });

            if (result != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // No Save is called on this path, unlike the bowel-activity path. The reload reselects
            // the new entry by its Id.
            ReloadData(record.Id);
        }

        private void btnRecordBowelActivity_Click(object sender, EventArgs e)
        {
            PatientBowelResult record = null;
            var result = this.ExecuteLongOperation(() =>
            {
                using (var editBowelItemDialog = new EditBowelItemDialog())
                {
                    if (editBowelItemDialog.ShowDialogForInserting(ParentForm, _patientId, _patientName) != System.Windows.Forms.DialogResult.OK)
                    {
                        return editBowelItemDialog.DialogResult;
                    }

                    record = editBowelItemDialog.Result;
                }
                return System.Windows.Forms.DialogResult.OK;
            });

            if (result != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // Save returns the object that replaces record, and its Id is then used to reselect
            // the row after reload.
            this.ExecuteLongOperation(() => record = record.Save());
            ReloadData(record.Id);
        }

        private void btnViewEditRecord_Click(object sender, EventArgs e)
        {
            if (lstRecords.SelectedRows.Count <= 0)
            {
                return;
            }

            // MultiSelect is off in the designer, so the first selected row is the only one.
            if (!(lstRecords.SelectedRows[0].DataBoundItem is PatientIntakeOutputInfo data))
            {
                return;
            }

            DialogResult? result = null;
            // BM rows are edited as bowel results loaded by the row Id, then ApplyEdit and Save
            // run here. Other rows reload the full intake/output record and leave any saving to
            // their dialog.
            if (data.EventType == Objects.Business.Enums.IntakeOutputType.BM)
            {
                result = this.ExecuteLongOperation(() =>
                {
                    var bowelUoM = PatientBowelResultList.Get(_patientId, data.Id);
                    using (var editBowelItemDialog = new EditBowelItemDialog())
                    {
                        if (editBowelItemDialog.ShowDialogForViewAndEditing(ParentForm, _patientName, bowelUoM) != System.Windows.Forms.DialogResult.OK)
                        {
                            return editBowelItemDialog.DialogResult;
                        }
                    }
                    bowelUoM.ApplyEdit();
                    bowelUoM.Save();
                    return System.Windows.Forms.DialogResult.OK;
                });
            }
            else
            {
                result = this.ExecuteLongOperation(() =>
                {
                    using (var recordIntakeOutputDialog = new RecordIntakeOutputDialog(PatientIntakeOutput.Get(data.Id), _patientName))
                    {
                        return recordIntakeOutputDialog.ShowDialog(ParentForm);
                    }
                });
            }

            // Cancel or any non-OK result leaves the grid as it is. OK reloads and reselects the
            // edited row.
            if (result != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            ReloadData(data.Id);
        }

        /// <summary>
        /// The pickers and the preset combo are never visible together.
        /// </summary>
        private void SetPeriodState()
        {
            lblTo.Visible = _customPeriod;
            lblFrom.Visible = _customPeriod;
            dtFrom.Visible = _customPeriod;
            dtTo.Visible = _customPeriod;
            lblTimeRange.Visible = !_customPeriod;
            cboTimeRange.Visible = !_customPeriod;
        }

        /// <summary>
        /// Recomputes the button states after the base handling. View/Edit uses the same row-count
        /// rule as ReloadData.
        /// </summary>
        public override void SetOfflineState(bool offline)
        {
            base.SetOfflineState(offline);

            btnRecordBowelActivity.Enabled = _securityCheck && !_offline;
            btnRecordIntakeOutput.Enabled = _securityCheck && !_offline;
            btnViewEditRecord.Enabled = lstRecords.RowCount > 0 && !_offline;
        }

        #region Component Designer generated code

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
        /// Controls added later to a container are docked first. So pnlTop takes the top edge,
        /// pnlFiltration sits below it, pnlBottom takes the bottom, and the Fill grid takes what
        /// remains. AutoGenerateColumns is off, so only the constructor's columns appear.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlFiltration = new System.Windows.Forms.Panel();
            this.flpPeriod = new System.Windows.Forms.FlowLayoutPanel();
            this.cboTimeRange = new System.Windows.Forms.ComboBox();
            this.lblTimeRange = new System.Windows.Forms.Label();
            this.dtTo = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtFrom = new System.Windows.Forms.DateTimePicker();
            this.lblFrom = new System.Windows.Forms.Label();
            this.lblIntakeOutputLog = new System.Windows.Forms.Label();
            this.btnPrint = new DortaRex.GalsaNex.Controls.Simple.PrintExportButton();
            this.btnRefresh = new Telerik.WinControls.UI.RadButton();
            this.lstRecords = new Telerik.WinControls.UI.RadGridView();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnRecordIntakeOutput = new Telerik.WinControls.UI.RadButton();
            this.btnRecordBowelActivity = new Telerik.WinControls.UI.RadButton();
            this.btnViewEditRecord = new Telerik.WinControls.UI.RadButton();
            this.cbFilter = new DortaRex.GalsaNex.Controls.Simple.CustomDropDownList();
            this.lblShow = new System.Windows.Forms.Label();
            this.pnlTop.SuspendLayout();
            this.pnlFiltration.SuspendLayout();
            this.flpPeriod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRecords.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFilter)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRecordIntakeOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRecordBowelActivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewEditRecord)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblIntakeOutputLog);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pblTop";
            this.pnlTop.Size = new System.Drawing.Size(884, 30);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlFiltration
            // 
            this.pnlFiltration.Controls.Add(this.flpPeriod);
            this.pnlFiltration.Controls.Add(this.btnPrint);
            this.pnlFiltration.Controls.Add(this.btnRefresh);
            this.pnlFiltration.Controls.Add(this.cbFilter);
            this.pnlFiltration.Controls.Add(this.lblShow);
            this.pnlFiltration.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltration.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltration.Name = "pnlFilter";
            this.pnlFiltration.Size = new System.Drawing.Size(884, 30);
            this.pnlFiltration.TabIndex = 1;
            // 
            // lblShow
            // 
            this.lblShow.AutoSize = true;
            this.lblShow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblShow.Location = new System.Drawing.Point(4, 10);
            this.lblShow.Name = "lblShow";
            this.lblShow.Size = new System.Drawing.Size(37, 13);
            this.lblShow.TabIndex = 2;
            this.lblShow.Text = "Show:";
            // 
            // cbFilter
            // 
            this.cbFilter.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cbFilter.Location = new System.Drawing.Point(47, 5);
            this.cbFilter.Name = "cbFilter";
            this.cbFilter.Size = new System.Drawing.Size(210, 21);
            this.cbFilter.TabIndex = 3;
            this.cbFilter.SelectedItemsChanged += new System.EventHandler(this.OnFilterSelectedItemsChanged);
            // 
            // flpPeriod
            // 
            this.flpPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flpPeriod.AutoSize = true;
            this.flpPeriod.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpPeriod.Controls.Add(this.cboTimeRange);
            this.flpPeriod.Controls.Add(this.lblTimeRange);
            this.flpPeriod.Controls.Add(this.dtTo);
            this.flpPeriod.Controls.Add(this.lblTo);
            this.flpPeriod.Controls.Add(this.dtFrom);
            this.flpPeriod.Controls.Add(this.lblFrom);
            this.flpPeriod.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpPeriod.Location = new System.Drawing.Point(148, 2);
            this.flpPeriod.Name = "flpPeriod";
            this.flpPeriod.Size = new System.Drawing.Size(639, 27);
            this.flpPeriod.TabIndex = 0;
            // 
            // cboTimeRange
            // 
            this.cboTimeRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboTimeRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeRange.FormattingEnabled = true;
            this.cboTimeRange.Items.AddRange(new object[] {
            "Last 7 Days",
            "Last 15 Days",
            "Last 30 Days",
            "Last 90 Days",
            "Last 6 Months",
            "Custom Period..."});
            this.cboTimeRange.Location = new System.Drawing.Point(473, 3);
            this.cboTimeRange.Name = "cboTimeRange";
            this.cboTimeRange.Size = new System.Drawing.Size(163, 21);
            this.cboTimeRange.TabIndex = 2;
            this.cboTimeRange.SelectedIndexChanged += new System.EventHandler(this.cboTimeRange_SelectedIndexChanged);
            // 
            // lblTimeRange
            // 
            this.lblTimeRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTimeRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTimeRange.Location = new System.Drawing.Point(373, 6);
            this.lblTimeRange.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblTimeRange.Name = "lblTimeRange";
            this.lblTimeRange.Size = new System.Drawing.Size(94, 13);
            this.lblTimeRange.TabIndex = 73;
            this.lblTimeRange.Text = "View Time Range:";
            // 
            // dtTo
            // 
            this.dtTo.Location = new System.Drawing.Point(217, 3);
            this.dtTo.Name = "dtTo";
            this.dtTo.Size = new System.Drawing.Size(150, 20);
            this.dtTo.TabIndex = 1;
            // 
            // lblTo
            // 
            this.lblTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTo.AutoSize = true;
            this.lblTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTo.Location = new System.Drawing.Point(195, 6);
            this.lblTo.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(16, 13);
            this.lblTo.TabIndex = 75;
            this.lblTo.Text = "to";
            // 
            // dtFrom
            // 
            this.dtFrom.Location = new System.Drawing.Point(39, 3);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.Size = new System.Drawing.Size(150, 20);
            this.dtFrom.TabIndex = 0;
            // 
            // lblFrom
            // 
            this.lblFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFrom.AutoSize = true;
            this.lblFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFrom.Location = new System.Drawing.Point(3, 6);
            this.lblFrom.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(30, 13);
            this.lblFrom.TabIndex = 77;
            this.lblFrom.Text = "From";
            // 
            // lblIntakeOutputLog
            // 
            this.lblIntakeOutputLog.AutoSize = true;
            this.lblIntakeOutputLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblIntakeOutputLog.Location = new System.Drawing.Point(4, 5);
            this.lblIntakeOutputLog.Name = "lblIntakeOutputLog";
            this.lblIntakeOutputLog.Size = new System.Drawing.Size(154, 20);
            this.lblIntakeOutputLog.TabIndex = 70;
            this.lblIntakeOutputLog.Text = "Intake/Output";
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Enabled = false;
            this.btnPrint.Location = new System.Drawing.Point(826, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(46, 24);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "Print";
            this.btnPrint.PrintClick += new System.EventHandler(this.btnPrint_PrintClick);
            this.btnPrint.ExportCSVClick += new System.EventHandler(this.btnPrint_ExportCSVClick);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnRefresh.ForeColor = System.Drawing.Color.Black;
            this.btnRefresh.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.refresh;
            this.btnRefresh.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRefresh.Location = new System.Drawing.Point(792, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(28, 24);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lstRecords
            // 
            this.lstRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstRecords.Location = new System.Drawing.Point(0, 30);
            this.lstRecords.MultiSelect = false;
            this.lstRecords.AutoSizeRows = true;
            // 
            // 
            // 
            this.lstRecords.MasterTemplate.AllowAddNewRow = false;
            this.lstRecords.MasterTemplate.AllowCellContextMenu = false;
            this.lstRecords.MasterTemplate.AllowColumnChooser = false;
            this.lstRecords.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.lstRecords.MasterTemplate.AllowColumnReorder = false;
            this.lstRecords.MasterTemplate.AllowColumnResize = true;
            this.lstRecords.MasterTemplate.AllowDeleteRow = false;
            this.lstRecords.MasterTemplate.AllowDragToGroup = false;
            this.lstRecords.MasterTemplate.AllowEditRow = false;
            this.lstRecords.MasterTemplate.AllowRowResize = true;
            this.lstRecords.MasterTemplate.AutoGenerateColumns = false;
            this.lstRecords.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.lstRecords.Name = "gridList";
            this.lstRecords.ShowGroupPanel = false;
            this.lstRecords.Size = new System.Drawing.Size(884, 421);
            this.lstRecords.TabIndex = 1;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnViewEditRecord);
            this.pnlBottom.Controls.Add(this.btnRecordIntakeOutput);
            this.pnlBottom.Controls.Add(this.btnRecordBowelActivity);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 451);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(884, 30);
            this.pnlBottom.TabIndex = 2;
            // 
            // btnRecordIntakeOutput
            // 
            this.btnRecordIntakeOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRecordIntakeOutput.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnRecordIntakeOutput.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btnRecordIntakeOutput.ForeColor = System.Drawing.Color.Black;
            this.btnRecordIntakeOutput.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRecordIntakeOutput.Location = new System.Drawing.Point(711, 3);
            this.btnRecordIntakeOutput.Name = "btnRecordIntakeOutput";
            this.btnRecordIntakeOutput.Size = new System.Drawing.Size(161, 24);
            this.btnRecordIntakeOutput.TabIndex = 3;
            this.btnRecordIntakeOutput.Text = "Record Intake/Output";
            this.btnRecordIntakeOutput.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRecordIntakeOutput.Click += new System.EventHandler(this.btnRecordIntakeOutput_Click);
            // 
            // btnRecordBowelActivity
            // 
            this.btnRecordBowelActivity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRecordBowelActivity.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnRecordBowelActivity.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btnRecordBowelActivity.ForeColor = System.Drawing.Color.Black;
            this.btnRecordBowelActivity.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRecordBowelActivity.Location = new System.Drawing.Point(540, 3);
            this.btnRecordBowelActivity.Name = "btnRecordBowelActivity";
            this.btnRecordBowelActivity.Size = new System.Drawing.Size(161, 24);
            this.btnRecordBowelActivity.TabIndex = 3;
            this.btnRecordBowelActivity.Text = "Record Bowel Activity";
            this.btnRecordBowelActivity.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRecordBowelActivity.Click += new System.EventHandler(this.btnRecordBowelActivity_Click);
            // 
            // btnViewEditRecord
            // 
            this.btnViewEditRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewEditRecord.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnViewEditRecord.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btnViewEditRecord.ForeColor = System.Drawing.Color.Black;
            this.btnViewEditRecord.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnViewEditRecord.Location = new System.Drawing.Point(430, 3);
            this.btnViewEditRecord.Name = "btnViewEditIntakeOutput";
            this.btnViewEditRecord.Size = new System.Drawing.Size(100, 24);
            this.btnViewEditRecord.TabIndex = 3;
            this.btnViewEditRecord.Text = "View/Edit...";
            this.btnViewEditRecord.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnViewEditRecord.Click += new System.EventHandler(this.btnViewEditRecord_Click);
            // 
            // PatientIntakeOutputControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lstRecords);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlFiltration);
            this.Controls.Add(this.pnlTop);
            this.Name = "PatientIntakeOutputControl";
            this.Size = new System.Drawing.Size(884, 481);
            this.pnlFiltration.ResumeLayout(false);
            this.pnlFiltration.PerformLayout();
            this.flpPeriod.ResumeLayout(false);
            this.flpPeriod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRecords.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFilter)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnRecordIntakeOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRecordBowelActivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewEditRecord)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlFiltration;
        /// <summary>
        /// Bound to the list returned by PatientIntakeOutputList.Get. Each DataBoundItem is cast to
        /// PatientIntakeOutputInfo by SelectRecord and the View/Edit handler.
        /// </summary>
        private Telerik.WinControls.UI.RadGridView lstRecords;
        private DortaRex.GalsaNex.Controls.Simple.PrintExportButton btnPrint;
        private Telerik.WinControls.UI.RadButton btnRefresh;
        private System.Windows.Forms.Label lblIntakeOutputLog;
        private System.Windows.Forms.Panel pnlBottom;
        private Telerik.WinControls.UI.RadButton btnRecordIntakeOutput;
        private Telerik.WinControls.UI.RadButton btnRecordBowelActivity;
        private Telerik.WinControls.UI.RadButton btnViewEditRecord;
        private System.Windows.Forms.FlowLayoutPanel flpPeriod;
        private System.Windows.Forms.ComboBox cboTimeRange;
        private System.Windows.Forms.Label lblTimeRange;
        private System.Windows.Forms.DateTimePicker dtTo;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.DateTimePicker dtFrom;
        private System.Windows.Forms.Label lblFrom;
        private DortaRex.GalsaNex.Controls.Simple.CustomDropDownList cbFilter;
        private System.Windows.Forms.Label lblShow;

        #endregion

        #region DataTypeConverters

        /// <summary>
        /// Amount cell text. Output rows and blank amounts give null, which leaves the cell empty.
        /// BM rows show the raw amount, and other kinds add a percent sign, so "50" becomes "50 %".
        /// A value that is not a row, or any other destination type, comes back unchanged.
        /// </summary>
        private class AmountToStringConverter : PrintableDataTypeConverter
        {
            public AmountToStringConverter()
            {
                DestinationType = typeof(string);
            }

            public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
            {
                return (DestinationType == destinationType);
            }

            public override Object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType)
            {
                var row = value as PatientIntakeOutputInfo;
                if (destinationType == DestinationType && row != null)
                {
                    if (!string.IsNullOrWhiteSpace(row.Amount))
                    {
                        switch (row.EventType)
                        {
                            case IntakeOutputType.Output:
                                break;
                            case IntakeOutputType.BM:
                                return row.Amount;
                            default:
                                return row.Amount + " %";
                        }
                    }
                    return null;
                }

                return value;
            }
        }
        /// <summary>
        /// Volume cell text. BM rows and a null volume give null. Output volumes are wrapped in
        /// parentheses, so 200 shows as "(200) ml", and other kinds show "200 ml".
        /// </summary>
        private class VolumeToStringConverter : PrintableDataTypeConverter
        {
            public VolumeToStringConverter()
            {
                DestinationType = typeof(string);
            }

            public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
            {
                return (DestinationType == destinationType);
            }

            public override Object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType)
            {
                var row = value as PatientIntakeOutputInfo;
                if (destinationType == DestinationType && row != null)
                {
                    if (row.Volume != null)
                    {
                        switch (row.EventType)
                        {
                            case IntakeOutputType.BM:
                                break;
                            case IntakeOutputType.Output:
                                return $"({row.Volume}) ml";
                            default:
                                return (row.Volume) + " ml";
                        }
                    }

                    return null;
                }

                return value;
            }
        }
        /// <summary>
        /// Type cell text. BM rows show "BM", Intake rows use the IntakeType description, and every
        /// other kind uses the OutputType description. A missing subtype yields null through the
        /// null-conditional.
        /// </summary>
        private class TypeToStringConverter : PrintableDataTypeConverter
        {
            public TypeToStringConverter()
            {
                DestinationType = typeof(string);
            }

            public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
            {
                // Only conversion to string is supported, matching the DestinationType set in the
                // constructor.
                return (DestinationType == destinationType);
            }

            public override Object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType)
            {
                var row = value as PatientIntakeOutputInfo;
                if (destinationType == DestinationType && row != null)
                {
                    if (row.EventType == IntakeOutputType.BM)
                    {
                        return "BM";
                    }
                    else if (row.EventType == IntakeOutputType.Intake)
                    {
                        return row.IntakeType?.Description();
                    }
                    else
                    {
                        return row.OutputType?.Description();
                    }
                }

                return value;
            }
        }
        #endregion
    }
}
