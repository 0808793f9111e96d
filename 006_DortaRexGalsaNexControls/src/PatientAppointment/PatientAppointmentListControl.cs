/*
 * Shows a patient's appointments in a list and lets the user add, edit, delete, print and export
 * them. Setting Patient loads the appointments once through the provider into _appointments, and
 * Reload rebuilds the list rows from that cache, optionally grouped into upcoming and past.
 * Selecting a row hands its appointment, kept in the row's Tag, to the embedded editor; Save and
 * Delete call the provider and then patch both the cache and the visible rows, so no full reload
 * happens. The _addingNew flag, the selection and the editor's change and validity state together
 * decide which buttons are enabled. Print and CSV export copy the current rows into a separate
 * grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.ReadOnly.PatientAppointment;
using GalsaNex.Security;
using Telerik.WinControls.Data;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Localization;
using GalsaNex.CSMIntegration.Poviders;

namespace DortaRex.GalsaNex.Controls.PatientAppointment
{
    using PatientAppointment = DortaRex.GalsaNex.Objects.ReadOnly.PatientAppointment.PatientAppointment;

    /// <summary>
    /// The Scheduled, Title and Location columns are filled from each appointment, while the Task
    /// column has no value of its own and only shows an image in CellFormatting.
    /// </summary>
    public class PatientAppointmentListControl : Base, IPatientLazyLoadControl
    {
        /// <summary>
        /// These strings serve both as column names when adding columns and as the keys used to
        /// read and write row cells and to match header text in CellFormatting.
        /// </summary>
        private const string ScheduledColumn = "Scheduled";
        private const string TitleColumn = "Title";
        private const string LocationColumn = "Location";
        private const string TaskColumn = "Task";
        /// <summary>
        /// Details only exists in the print grid, not in the on-screen list.
        /// </summary>
        private const string DetailsColumn = "Details";


        /// <summary>
        /// Current patient; null means the list is empty and the Add button and past checkbox are
        /// disabled.
        /// </summary>
        private PatientInfo _patientInfo;
        /// <summary>
        /// Mirrors the checkbox; when true Reload adds every cached appointment and splits rows
        /// into groups, otherwise only upcoming ones are shown.
        /// </summary>
        private bool _showPastAppointments;
        /// <summary>
        /// True between pressing Add and saving, cancelling or changing selection; while set, the
        /// editor holds an unsaved appointment that has no row in the list.
        /// </summary>
        private bool _addingNew;
        /// <summary>
        /// Result of the logged-in user's EditResidentAppointment right, read once at construction;
        /// gates Add and Delete.
        /// </summary>
        private bool _alllowEdditing;
        /// <summary>
        /// Appointments fetched for the current patient; Save and Delete keep it in step with the
        /// rows so Reload with useLoadedData can rebuild without calling the provider.
        /// </summary>
        private List<PatientAppointment> _appointments;

        /// <summary>
        /// Both groups are recreated on each Reload that shows past appointments and are only added
        /// to the list in that case.
        /// </summary>
        private ListViewDataItemGroup _upcomingGroup;
        private ListViewDataItemGroup _pastGroup;

        public PatientAppointmentListControl()
        {
            InitializeComponent();
            lblAppointmentTitle.Text = "";
            _showPastAppointments = false;
            _addingNew = false;
            pnlForAppointmentInfo.Enabled = false;
            chkShowPastAppointments.Enabled = false;

            // Columns must exist before rows are added, because row cells are addressed by column
            // name.
            lvwAppointments.ViewType = ListViewType.DetailsView;
            AddColumns();
            lvwAppointments.CellFormatting += LvwAppointments_CellFormatting;
            lvwAppointments.EnableCustomGrouping = true;
            // Print/export is only available while the list holds at least one row, updated
            // whenever rows are added, removed or cleared.
            lvwAppointments.Items.CollectionChanged += (s, e) =>
            {
                btnPrint.Enabled = lvwAppointments.Items.Any();
            };

            ctlPatientApointment.PropertyHasChanged += CtlPatientApointment_PropertyHasChanged;

            // The user lookup is skipped in the designer, where no user is logged in.
            if (!InDesignMode(this))
            {
                _alllowEdditing = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditResidentAppointment);
                btnAddAppointment.Enabled = _alllowEdditing;
            }

            // Add stays disabled until a patient is assigned; the Patient setter is what enables
            // it.
            btnAddAppointment.Enabled = false;

            ctlBtnAttachment.Visible = false;
            // The hidden print grid gets its own column set, including Details, which
            // FillTheGridForPrintOrExport fills by position in this order.
            printListView.Columns.Add(ScheduledColumn);
            printListView.Columns.Add(TitleColumn);
            printListView.Columns.Add(LocationColumn);
            printListView.Columns.Add(DetailsColumn);
        }

        public PatientInfo Patient
        {
            get => _patientInfo;
            set
            {
                // Assigning the same instance again does nothing, so the provider is not called
                // twice for one patient.
                if (ReferenceEquals(_patientInfo, value)) 
                    return;

                _patientInfo = value;

                btnAddAppointment.Enabled = _patientInfo != null && _alllowEdditing;
                chkShowPastAppointments.Enabled = _patientInfo != null;

                if (_patientInfo == null)
                {
                    ClearList();
                    return;
                }
                // A new patient always fetches fresh data from the provider rather than reusing
                // the cache.
                Reload(_patientInfo.PatientGUID, false);               
            }
        }
       
        private void chkShowPastAppointments_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling only changes which cached appointments are shown and how, so the cache is
            // reused instead of fetched again.
            _showPastAppointments = chkShowPastAppointments.Checked;
            Reload(_patientInfo.PatientGUID, true);
        }

        /// <summary>
        /// Rebuilds all rows inside a long operation; if appointmentToSelect matches an appointment
        /// that is displayed, that row becomes the selection.
        /// </summary>
        private void Reload(Guid patientId, bool useLoadedData, Guid? appointmentToSelect = null)
        {
            this.ExecuteLongOperation(() =>
            {
                if (!useLoadedData)
                {
                    _appointments =
                        PatientAppointmentProvider.GetAppointmentsForPatient(patientId);
                }
                
                // Clearing also removes the old groups and turns grouping off, so a rebuild
                // without past appointments shows a flat list.
                ClearList();

                // setup groups
                if (_showPastAppointments)
                {
                    _upcomingGroup = new ListViewDataItemGroup("Upcoming Appointments");
                    _pastGroup = new ListViewDataItemGroup("Past Appointments");
                    lvwAppointments.Groups.Add(_upcomingGroup);
                    lvwAppointments.Groups.Add(_pastGroup);
                    lvwAppointments.ShowGroups = true;
                }

                foreach (var item in _appointments)
                {
                    // With the checkbox off, past appointments stay in the cache but get no row;
                    // for example three cached items of which one is upcoming produce one row.
                    if (_showPastAppointments || item.IsUpcoming)
                    {
                        var row = new ListViewDataItem();
                        // The row is added before its cells are set, and selecting it below raises
                        // SelectedItemChanged, which loads the editor.
                        lvwAppointments.Items.Add(row);
                        SetAppointmentDataToTheRow(item, row);

                        if (item.Id == (appointmentToSelect ?? Guid.Empty))
                        {
                            lvwAppointments.SelectedItem = row;
                        }
                    }
                }

                // Sorting is reapplied after every rebuild so rows appear by scheduled time,
                // earliest first.
                ApplySorting();
            });
        }

        private void ApplySorting()
        {
            lvwAppointments.SortDescriptors.Clear();
            var sortDesc = new SortDescriptor(ScheduledColumn, ListSortDirection.Ascending);
            lvwAppointments.SortDescriptors.Add(sortDesc);
        }
        
        /// <summary>
        /// Writes the display cells, group and Tag for one appointment; the Tag is what selection,
        /// formatting, save, delete and print read back.
        /// </summary>
        private void SetAppointmentDataToTheRow(PatientAppointment item, ListViewDataItem row)
        {
            // Save can pass a null row when an updated appointment has no visible row, in which
            // case nothing is written.
            if (row == null)
                return;

            row[ScheduledColumn] = item.ScheduledDateTime;
            row[TitleColumn] = item.Title;
            row[LocationColumn] = item.Location;
            row.Group = item.IsUpcoming ? _upcomingGroup : _pastGroup;
            row.Tag = item;
        }

        private void ClearList()
        {
            lvwAppointments.Items.Clear();
            lvwAppointments.ShowGroups = false;
            lvwAppointments.Groups.Clear();
        }

        /// <summary>
        /// Only the Task and Scheduled columns are customised, and only for detail cells whose row
        /// carries an appointment in its Tag.
        /// </summary>
        private void LvwAppointments_CellFormatting(object sender, ListViewCellFormattingEventArgs e)
        {
            if (lvwAppointments.Items.Count == 0)
                return;

            var columnTitle = e.CellElement.Data.HeaderText;

            if (columnTitle != TaskColumn && columnTitle != ScheduledColumn)
                return;

            if (!(e.CellElement is DetailListViewDataCellElement cell))
                return;

            if (!(cell.Row.Tag is PatientAppointment appointment))
                return;


            // A check image marks appointments that have at least one linked patient task;
            // otherwise the image is cleared, since cell elements are reused across rows.
            if (columnTitle == TaskColumn)
            {
                ((LightVisualElement)e.CellElement).Image = appointment.PatientTasks.Any() ? Resources.fa_check_small : null;
                ((LightVisualElement)e.CellElement).ImageAlignment = ContentAlignment.MiddleLeft;
                ((LightVisualElement)e.CellElement).ImageLayout = ImageLayout.None;
            }
            else if (columnTitle == ScheduledColumn)
            {
                ((RadItem)e.CellElement).Text = $"{cell.Row[ScheduledColumn]:g}";
            }
        }

        private void AddColumns()
        {
            lvwAppointments.Columns.Add(ScheduledColumn);
            lvwAppointments.Columns.Add(TitleColumn);
            lvwAppointments.Columns.Add(LocationColumn);
            lvwAppointments.Columns.Add(TaskColumn);
        }

        /// <summary>
        /// The appointment behind the selected row, or null when nothing is selected.
        /// </summary>
        private PatientAppointment SelectedAppointment =>
            lvwAppointments.SelectedItem?.Tag as PatientAppointment;

        private void lvwAppointments_SelectedItemChanged(object sender, EventArgs e)
        {
            // Any selection change, including the one caused by pressing Add, ends add mode before
            // the editor and buttons are refreshed.
            _addingNew = false;
            DisplaySelectedAppointment();
            UpdateButtonsState();
        }

        private void DisplaySelectedAppointment()
        {
            var appointment = SelectedAppointment;
            ctlPatientApointment.PatientAppointment = appointment;
            // With no selection the editor panel is disabled and the title label is cleared.
            pnlForAppointmentInfo.Enabled = appointment != null;
            lblAppointmentTitle.Text = appointment?.Title;

        }

        private void CtlPatientApointment_PropertyHasChanged(object sender, EventArgs e)
        {
            UpdateButtonsState();
        }

        /// <summary>
        /// Change Log and Delete need a saved, selected appointment; Save also needs the editor to
        /// report changes in a valid state, and Cancel needs only changes. For example, while
        /// adding with an unchanged editor, Save and Cancel are both disabled.
        /// </summary>
        private void UpdateButtonsState()
        {
            var selectedAppointment = SelectedAppointment;
            btnChangeLog.Enabled = selectedAppointment != null && !_addingNew;
            btnDelete.Enabled = selectedAppointment != null && !_addingNew && _alllowEdditing;
            btnSave.Enabled = (selectedAppointment != null || _addingNew) && ctlPatientApointment.IsChanged
                                      && ctlPatientApointment.IsInValidState;
            btnCancel.Enabled = (selectedAppointment != null || _addingNew) && ctlPatientApointment.IsChanged;
        }

        private void btnAddAppointment_Click(object sender, EventArgs e)
        {
            // Clearing the selection raises SelectedItemChanged, which resets _addingNew, so the
            // flag must be set only after this.
            lvwAppointments.CurrentItem = null;
            lvwAppointments.SelectedItem = null;

            _addingNew = true;
            var newAppointment = new PatientAppointment();
            lblAppointmentTitle.Text = newAppointment.Title;
            ctlPatientApointment.PatientAppointment = newAppointment;
            pnlForAppointmentInfo.Enabled = true;
            ctlPatientApointment.SetFocusOnTheTitle();
        }

        // Save Appointment Values
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The provider call runs through ExecuteLongOperation so the UI shows the wait state
            // during the save.
            this.ExecuteLongOperation(SaveAppointment);
        }

        // Save Appointment Values
        private void SaveAppointment()
        {
            var updatedAppointment = ctlPatientApointment.PatientAppointment;

            PatientAppointment savedAppointment;
            ListViewDataItem selectedRow = null;

            // An empty Id marks an appointment created by Add: it gets the current patient's id, a
            // new row, and an entry in the cache.
            if (updatedAppointment.Id == Guid.Empty)
            {
                updatedAppointment.PatientId = _patientInfo.PatientGUID;
                savedAppointment = PatientAppointmentProvider.AddAppointment(updatedAppointment);

                selectedRow = new ListViewDataItem();
                lvwAppointments.Items.Add(selectedRow);

                _appointments.Add(savedAppointment);
            }
            else
            {
                // For an existing appointment the row is found by Id, and the provider's returned
                // object replaces the old Tag.
                savedAppointment = PatientAppointmentProvider.UpdateAppointment(updatedAppointment);

                // update appointment data in the table
                foreach (ListViewDataItem row in lvwAppointments.Items)
                {
                    if (row.Tag is PatientAppointment app)
                    {
                        if (app.Id == savedAppointment.Id)
                        {
                            selectedRow = row;
                            break;
                        }
                    }
                }
            }

            _addingNew = false;
            SetAppointmentDataToTheRow(savedAppointment, selectedRow);
            // Clearing and then setting the selection makes SelectedItemChanged fire even when the
            // saved row was already selected, so the editor shows the saved object and the buttons
            // are recomputed.
            lvwAppointments.SelectedItem = null;
            lvwAppointments.SelectedItem = selectedRow;
        }

        // Delete Appointment
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (SelectedAppointment == null)
            {
                return;
            }

            // The confirmation text mentions tasks when the appointment has any.
            var message = SelectedAppointment.PatientTasks.Any() ?
                $"Are you sure you want to delete {SelectedAppointment.Title} and its associated tasks for {_patientInfo.PatientFullName}?" :
                $"Are you sure you want to permanently delete {SelectedAppointment.Title} for {_patientInfo.PatientFullName}?";

            if (MessageBoxYesNo.ShowMessageBox("Confirm Delete", message, this.ParentForm) == DialogResult.Yes)
            {
                // The editor's appointment is the selected one here, since Delete is only enabled
                // with a selection and outside add mode.
                var appointment = ctlPatientApointment.PatientAppointment;
                if (appointment.Id != Guid.Empty)
                {
                    this.ExecuteLongOperation(() =>
                    {
                        PatientAppointmentProvider.DeleteAppointment(appointment.Id);
                    });
                    // After the provider delete, the cache and the matching row are both removed
                    // so a later Reload with cached data stays consistent.
                    _appointments?.RemoveAll(x => x != null && x.Id == appointment.Id);
                    foreach (ListViewDataItem row in lvwAppointments.Items)
                    {
                        if (row.Tag is PatientAppointment app)
                        {
                            if (app.Id == appointment.Id)
                            {
                                lvwAppointments.Items.Remove(row);
                                break;
                            }
                        }
                    }
                }
            }
        }

        // Cancel Appointment Edit or Add
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves add mode and puts the selected appointment, or nothing, back into the editor.
            _addingNew = false;
            DisplaySelectedAppointment();
            UpdateButtonsState();
        }

        /// <summary>
        /// Opens the change history for the appointment's ScheduledEventId; any exception is shown
        /// in a dialog and the cursor is restored either way.
        /// </summary>
        private void btnChangeLog_Click(object sender, EventArgs e)
        {
            try
            {
                var selectedAppointment = SelectedAppointment;
                Cursor = Cursors.WaitCursor;
                ChangeHistoryDialog.ShowHistory(ParentForm, selectedAppointment.Title,
                    "ScheduledEvent", selectedAppointment.ScheduledEventId, true, null);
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


        /// <summary>
        /// The print grid is refilled from the list rows before printing so it reflects the current
        /// rows.
        /// </summary>
        private void OnPrintButtonClick(object sender, EventArgs e)
        {
            FillTheGridForPrintOrExport();

            var header = $"Patient Appointments: {Patient.PatientFullName}";

            this.ExecuteLongOperation(() =>
            {
                RadGridViewHelper.PrintGrid(this.ParentForm, printListView, header, ReportPrinter.TitleAlign.Center);
            });
        }

        private void OnPrintExportCSVClick(object sender, EventArgs e)
        {
            FillTheGridForPrintOrExport();
            var header = $"Patient Appointments: {Patient.PatientFullName}";

            this.ExecuteLongOperation(() =>
            {
                RadGridViewHelper.ExportToCSV(this.printListView, header);
            });
        }

        /// <summary>
        /// Copies every row of the list, in item collection order, into the print grid, reading
        /// values from each row's appointment rather than its cells.
        /// </summary>
        private void FillTheGridForPrintOrExport()
        {
            printListView.Rows.Clear();

            foreach (var row in lvwAppointments.Items)
            {
                var schedule = ((PatientAppointment)row.Tag).ScheduledDateTime;
                var title = ((PatientAppointment)row.Tag).Title;
                var location = ((PatientAppointment)row.Tag).Location;
                var details = ((PatientAppointment)row.Tag).Details;

                // Values are passed in the column order set up in the constructor, with the date
                // formatted by the shared long-date, short-time format.
                printListView.Rows.Add(new[] { schedule.ToString(DortaRex.GalsaNex.Controls.Localization.DateFormat.LongDateShortTimeFormat), title, location, details });
            }
        }

        /// <summary>
        /// Disposes the designer components container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlbBase = new System.Windows.Forms.TableLayoutPanel();
            this.pnlWoundHeader = new System.Windows.Forms.Panel();
            this.btnAddAppointment = new Telerik.WinControls.UI.RadButton();
            this.chkShowPastAppointments = new System.Windows.Forms.CheckBox();
            this.lblCalendar = new System.Windows.Forms.Label();
            this.pnlSplitAppointmentsControl = new System.Windows.Forms.Panel();
            this.pnlForGrid = new System.Windows.Forms.Panel();
            this.lvwAppointments = new Telerik.WinControls.UI.RadListView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlForAppointmentInfo = new System.Windows.Forms.Panel();
            this.tlpAppointmentInfo = new System.Windows.Forms.TableLayoutPanel();
            this.tlpTitleAndButton = new System.Windows.Forms.TableLayoutPanel();
            this.lblAppointmentTitle = new System.Windows.Forms.Label();
            this.ctlBtnAttachment = new DortaRex.GalsaNex.Controls.Simple.DocumentAttachmentButton();
            this.tlpAppointmentButtons = new System.Windows.Forms.TableLayoutPanel();
            this.flpRightButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnChangeLog = new Telerik.WinControls.UI.RadButton();
            this.ctlPatientApointment = new DortaRex.GalsaNex.Controls.PatientAppointment.PatientApointmentControl();
            this.btnDelete = new Telerik.WinControls.UI.RadButton();
            this.toolTip = new System.Windows.Forms.ToolTip();
            this.btnPrint = new DortaRex.GalsaNex.Controls.Simple.PrintExportButton();
            this.tlbBase.SuspendLayout();
            this.pnlWoundHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddAppointment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            this.pnlSplitAppointmentsControl.SuspendLayout();
            this.pnlForGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvwAppointments)).BeginInit();
            this.pnlForAppointmentInfo.SuspendLayout();
            this.tlpAppointmentInfo.SuspendLayout();
            this.tlpTitleAndButton.SuspendLayout();
            this.tlpAppointmentButtons.SuspendLayout();
            this.flpRightButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            this.SuspendLayout();
            // 
            // tlbBase
            // 
            this.tlbBase.ColumnCount = 1;
            this.tlbBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlbBase.Controls.Add(this.pnlWoundHeader, 0, 0);
            this.tlbBase.Controls.Add(this.pnlSplitAppointmentsControl, 0, 1);
            this.tlbBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlbBase.Location = new System.Drawing.Point(0, 0);
            this.tlbBase.Name = "tlbBase";
            
            this.tlbBase.RowCount = 2;
            this.tlbBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlbBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlbBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlbBase.Size = new System.Drawing.Size(1033, 608);
            this.tlbBase.TabIndex = 1;
            // 
            // pnlWoundHeader
            // 
            this.pnlWoundHeader.Controls.Add(this.btnAddAppointment);
            this.pnlWoundHeader.Controls.Add(this.btnPrint);
            this.pnlWoundHeader.Controls.Add(this.chkShowPastAppointments);
            this.pnlWoundHeader.Controls.Add(this.lblCalendar);
            this.pnlWoundHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlWoundHeader.Location = new System.Drawing.Point(3, 3);
            this.pnlWoundHeader.Name = "pnlWoundHeader";
            this.pnlWoundHeader.Size = new System.Drawing.Size(1027, 34);
            this.pnlWoundHeader.TabIndex = 1;
            // 
            // btnAddAppointment
            // 
            this.btnAddAppointment.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnAddAppointment.Location = new System.Drawing.Point(872, 5);
            this.btnAddAppointment.Name = "btnAddAppointment";
            this.btnAddAppointment.Size = new System.Drawing.Size(100, 24);
            this.btnAddAppointment.TabIndex = 2;
            this.btnAddAppointment.Text = "Add";
            this.btnAddAppointment.Click += new System.EventHandler(this.btnAddAppointment_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnPrint.Location = new System.Drawing.Point(977, 5);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(41, 24);
            this.btnPrint.TabIndex = 15;
            this.btnPrint.Text = "Print";
            this.btnPrint.PrintClick += new System.EventHandler(this.OnPrintButtonClick);
            this.btnPrint.ExportCSVClick += new System.EventHandler(this.OnPrintExportCSVClick);
            
            // 
            // chkShowPastAppointments
            // 
            this.chkShowPastAppointments.AutoSize = true;
            this.chkShowPastAppointments.Location = new System.Drawing.Point(200, 4);
            this.chkShowPastAppointments.Name = "chkShowPastAppointments";
            this.chkShowPastAppointments.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.chkShowPastAppointments.Size = new System.Drawing.Size(144, 23);
            this.chkShowPastAppointments.TabIndex = 0;
            this.chkShowPastAppointments.Text = "Show Past Appointments";
            this.chkShowPastAppointments.UseVisualStyleBackColor = true;
            this.chkShowPastAppointments.CheckedChanged += new System.EventHandler(this.chkShowPastAppointments_CheckedChanged);
            // 
            // lblCalendar
            // 
            this.lblCalendar.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblCalendar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCalendar.Location = new System.Drawing.Point(0, 0);
            this.lblCalendar.Name = "lblCalendar";
            this.lblCalendar.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblCalendar.Size = new System.Drawing.Size(156, 34);
            this.lblCalendar.TabIndex = 0;
            this.lblCalendar.Text = "Appointments";
            this.lblCalendar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlSplitAppointmentsControl
            // 
            this.pnlSplitAppointmentsControl.Controls.Add(this.pnlForGrid);
            this.pnlSplitAppointmentsControl.Controls.Add(this.splitter1);
            this.pnlSplitAppointmentsControl.Controls.Add(this.pnlForAppointmentInfo);
            this.pnlSplitAppointmentsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplitAppointmentsControl.Location = new System.Drawing.Point(3, 43);
            this.pnlSplitAppointmentsControl.Name = "pnlSplitAppointmentsControl";
            this.pnlSplitAppointmentsControl.Size = new System.Drawing.Size(1027, 562);
            this.pnlSplitAppointmentsControl.TabIndex = 2;
            // 
            // pnlForGrid
            // 
            this.pnlForGrid.Controls.Add(this.lvwAppointments);
            this.pnlForGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlForGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlForGrid.Name = "pnlForGrid";
            this.pnlForGrid.Size = new System.Drawing.Size(1027, 209);
            this.pnlForGrid.TabIndex = 2;
            // 
            // lvwAppointments
            // 
            this.lvwAppointments.AllowEdit = false;
            this.lvwAppointments.AllowRemove = false;
            this.lvwAppointments.AllowColumnReorder = false;
            this.lvwAppointments.HeaderHeight = 24F;
            this.lvwAppointments.FullRowSelect = true;
            this.lvwAppointments.MultiSelect = false;
            this.lvwAppointments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwAppointments.EnableAnalytics = false;
            this.lvwAppointments.EnableGestures = false;
            this.lvwAppointments.HotTracking = false;
            this.lvwAppointments.EnableSorting = true;
            this.lvwAppointments.Location = new System.Drawing.Point(0, 0);
            this.lvwAppointments.Name = "lvwAppointments";
            this.lvwAppointments.SelectLastAddedItem = false;
            this.lvwAppointments.Size = new System.Drawing.Size(1027, 209);
            this.lvwAppointments.TabIndex = 0;
            this.lvwAppointments.Text = "radListView1";
            this.lvwAppointments.SelectedItemChanged += new System.EventHandler(this.lvwAppointments_SelectedItemChanged);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 209);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1027, 3);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // pnlForAppointmentInfo
            // 
            this.pnlForAppointmentInfo.Controls.Add(this.tlpAppointmentInfo);
            this.pnlForAppointmentInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlForAppointmentInfo.Location = new System.Drawing.Point(0, 212);
            this.pnlForAppointmentInfo.MinimumSize = new System.Drawing.Size(0, 350);
            this.pnlForAppointmentInfo.Name = "pnlForAppointmentInfo";
            this.pnlForAppointmentInfo.Size = new System.Drawing.Size(1027, 350);
            this.pnlForAppointmentInfo.TabIndex = 0;
            // 
            // tlpAppointmentInfo
            // 
            this.tlpAppointmentInfo.ColumnCount = 1;
            this.tlpAppointmentInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAppointmentInfo.Controls.Add(this.tlpTitleAndButton, 0, 0);
            this.tlpAppointmentInfo.Controls.Add(this.tlpAppointmentButtons, 0, 2);
            this.tlpAppointmentInfo.Controls.Add(this.ctlPatientApointment, 0, 1);
            this.tlpAppointmentInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAppointmentInfo.Location = new System.Drawing.Point(0, 0);
            this.tlpAppointmentInfo.Name = "tlpAppointmentInfo";
            this.tlpAppointmentInfo.RowCount = 3;
            this.tlpAppointmentInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpAppointmentInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAppointmentInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpAppointmentInfo.Size = new System.Drawing.Size(1027, 350);
            this.tlpAppointmentInfo.TabIndex = 0;
            // 
            // tlpTitleAndButton
            // 
            this.tlpTitleAndButton.ColumnCount = 3;
            this.tlpTitleAndButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpTitleAndButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTitleAndButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpTitleAndButton.Controls.Add(this.lblAppointmentTitle, 1, 0);
            this.tlpTitleAndButton.Controls.Add(this.ctlBtnAttachment, 2, 0);
            this.tlpTitleAndButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTitleAndButton.Location = new System.Drawing.Point(0, 0);
            this.tlpTitleAndButton.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTitleAndButton.Name = "tlpTitleAndButton";
            this.tlpTitleAndButton.RowCount = 1;
            this.tlpTitleAndButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTitleAndButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpTitleAndButton.Size = new System.Drawing.Size(1027, 30);
            this.tlpTitleAndButton.TabIndex = 0;
            // 
            // lblAppointmentTitle
            // 
            this.lblAppointmentTitle.AutoSize = true;
            this.lblAppointmentTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAppointmentTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAppointmentTitle.Location = new System.Drawing.Point(53, 0);
            this.lblAppointmentTitle.Name = "lblAppointmentTitle";
            this.lblAppointmentTitle.Size = new System.Drawing.Size(921, 30);
            this.lblAppointmentTitle.TabIndex = 0;
            this.lblAppointmentTitle.Text = "Appointment Title";
            this.lblAppointmentTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctlBtnAttachment
            // 
            this.ctlBtnAttachment.Location = new System.Drawing.Point(977, 0);
            this.ctlBtnAttachment.Margin = new System.Windows.Forms.Padding(0);
            this.ctlBtnAttachment.Name = "ctlBtnAttachment";
            this.ctlBtnAttachment.Size = new System.Drawing.Size(37, 25);
            this.ctlBtnAttachment.TabIndex = 1;
            // 
            // tlpAppointmentButtons
            // 
            this.tlpAppointmentButtons.ColumnCount = 3;
            this.tlpAppointmentButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpAppointmentButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpAppointmentButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAppointmentButtons.Controls.Add(this.btnDelete, 0, 0);
            this.tlpAppointmentButtons.Controls.Add(this.flpRightButtons, 2, 0);
            this.tlpAppointmentButtons.Controls.Add(this.btnChangeLog, 0, 0);
            this.tlpAppointmentButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAppointmentButtons.Location = new System.Drawing.Point(3, 320);
            this.tlpAppointmentButtons.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tlpAppointmentButtons.Name = "tlpAppointmentButtons";
            this.tlpAppointmentButtons.RowCount = 1;
            this.tlpAppointmentButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAppointmentButtons.Size = new System.Drawing.Size(1021, 30);
            this.tlpAppointmentButtons.TabIndex = 1;
            // 
            // flpRightButtons
            // 
            this.flpRightButtons.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.flpRightButtons.Controls.Add(this.btnCancel);
            this.flpRightButtons.Controls.Add(this.btnSave);
            this.flpRightButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpRightButtons.Location = new System.Drawing.Point(654, 0);
            this.flpRightButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flpRightButtons.Name = "flpRightButtons";
            this.flpRightButtons.Size = new System.Drawing.Size(367, 30);
            this.flpRightButtons.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(254, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(138, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(110, 24);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnChangeLog
            // 
            this.btnChangeLog.Location = new System.Drawing.Point(3, 3);
            this.btnChangeLog.Name = "btnChangeLog";
            this.btnChangeLog.Size = new System.Drawing.Size(94, 24);
            this.btnChangeLog.TabIndex = 1;
            this.btnChangeLog.Text = "Change Log";
            this.btnChangeLog.Click += new System.EventHandler(this.btnChangeLog_Click);
            // 
            // ctlPatientApointment
            // 
            this.ctlPatientApointment.AutoScroll = true;
            this.ctlPatientApointment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlPatientApointment.Location = new System.Drawing.Point(3, 33);
            this.ctlPatientApointment.Name = "ctlPatientApointment";
            this.ctlPatientApointment.PatientAppointment = null;
            this.ctlPatientApointment.RaiseDataChangedEvents = false;
            this.ctlPatientApointment.Size = new System.Drawing.Size(1021, 284);
            this.ctlPatientApointment.TabIndex = 2;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(103, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(94, 24);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // PatientAppointmentListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlbBase);
            this.Name = "PatientAppointmentListControl";
            this.Size = new System.Drawing.Size(1033, 608);
            this.tlbBase.ResumeLayout(false);
            this.pnlWoundHeader.ResumeLayout(false);
            this.pnlWoundHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddAppointment)).EndInit();
            this.pnlSplitAppointmentsControl.ResumeLayout(false);
            this.pnlForGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lvwAppointments)).EndInit();
            this.pnlForAppointmentInfo.ResumeLayout(false);
            this.tlpAppointmentInfo.ResumeLayout(false);
            this.tlpTitleAndButton.ResumeLayout(false);
            this.tlpTitleAndButton.PerformLayout();
            this.tlpAppointmentButtons.ResumeLayout(false);
            this.flpRightButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Never added to the form's controls; it exists only as the data source for printing and
        /// CSV export.
        /// </summary>
        private RadGridView printListView = new RadGridView();
        private TableLayoutPanel tlbBase;
        private Panel pnlWoundHeader;
        private RadButton btnAddAppointment;
        private CheckBox chkShowPastAppointments;
        private Label lblCalendar;
        private Panel pnlSplitAppointmentsControl;
        private Panel pnlForGrid;
        private RadListView lvwAppointments;
        private Splitter splitter1;
        private Panel pnlForAppointmentInfo;
        private TableLayoutPanel tlpAppointmentInfo;
        private TableLayoutPanel tlpTitleAndButton;
        private Label lblAppointmentTitle;
        private TableLayoutPanel tlpAppointmentButtons;
        private FlowLayoutPanel flpRightButtons;
        private RadButton btnCancel;
        private RadButton btnSave;
        private RadButton btnChangeLog;
        private PatientApointmentControl ctlPatientApointment;
        private DocumentAttachmentButton ctlBtnAttachment;
        private RadButton btnDelete;
        private ToolTip toolTip;
        private PrintExportButton btnPrint;
        #endregion
    }
}
