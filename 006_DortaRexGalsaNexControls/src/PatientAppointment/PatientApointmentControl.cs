/*
 * Hosts an editor for one patient appointment and its list of tasks, built from WinForms and
 * Telerik controls. The PatientAppointment setter loads an appointment into the fields and the
 * task grid. The getter writes the fields back into that same object and returns it. Task edits
 * are collected in three lists (added, updated, deleted), and these are merged only when the
 * appointment is read back. Every edit raises PropertyHasChanged so the host can check
 * IsInValidState and IsChanged again. Two user rights and a view mode decide whether the
 * appointment fields and the task controls can be edited.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly.PatientAppointment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.PatientAppointment
{
    public class PatientApointmentControl : Base
    {
        /// <summary>
        /// The object being edited. It is null until the PatientAppointment setter runs, and the
        /// getter overwrites its fields on every read.
        /// </summary>
        private DortaRex.GalsaNex.Objects.ReadOnly.PatientAppointment.PatientAppointment _appointmentInfo;

        /// <summary>
        /// True while the single-task editor panel is shown. While it is true, IsInValidState is
        /// false, so the appointment can't be saved with a task half edited.
        /// </summary>
        public bool _isTaskEditorShown;

        /// <summary>
        /// The task loaded into the editor. Null means the editor is creating a new task, and
        /// ApplyDataFromControls then builds a new object.
        /// </summary>
        public PatientTask _taskInEdit;

        public event EventHandler PropertyHasChanged;

        /// <summary>
        /// The three indexes are set by InitGrid and then compared against cell column indexes in
        /// every grid handler. InitGrid must run before anything reads them.
        /// </summary>
        private int _removeColumnIndex;         // remove column index
        private int _editColumnIndex;           // edit column index
        private int _viewColumnIndex;           // view column index

        /// <summary>
        /// Ordered ascending, which AdjustDuration relies on. The value 0 is the "Select"
        /// placeholder, and IsInValidState rejects it.
        /// </summary>
        private static readonly List<DurationItem> _durations = new List<DurationItem>
        {
            new DurationItem(0, "Select"),
            new DurationItem(15, "15 minutes"),
            new DurationItem(30, "30 minutes"),
            new DurationItem(45, "45 minutes"),
            new DurationItem(60, "1 hour"),
            new DurationItem(90, "1.5 hours"),
            new DurationItem(120, "2 hours"),
            new DurationItem(180, "3 hours"),
            new DurationItem(240, "4 hours"),
            new DurationItem(360, "6 hours")
        };

        /// <summary>
        /// Negative values are minutes before the task time and positive values are minutes after
        /// it. The first entry uses the sentinel STUB_TASK_DURATION, which IsTasksInValidState
        /// rejects.
        /// </summary>
        private static readonly List<DurationItem> _reminders = new List<DurationItem>
        {
            new DurationItem(STUB_TASK_DURATION, "Before"),
            new DurationItem(0, "0 minutes"),
            new DurationItem(-5, "5 minutes"),
            new DurationItem(-10, "10 minutes"),
            new DurationItem(-15, "15 minutes"),
            new DurationItem(-30, "30 minutes"),
            new DurationItem(-60, "1 hour"),
            new DurationItem(-120, "2 hours"),
            new DurationItem(-180, "3 hours"),
            new DurationItem(-240, "4 hours"),
            new DurationItem(-300, "5 hours"),
            new DurationItem(-360, "6 hours"),
            new DurationItem(-420, "7 hours"),
            new DurationItem(-480, "8 hours"),
            new DurationItem(-540, "9 hours"),
            new DurationItem(-600, "10 hours"),
            new DurationItem(-660, "11 hours"),
            new DurationItem(-720, "12 hours"),
            new DurationItem(30, "30 minutes after"),
            new DurationItem(60, "1 hour after")
        };

        /// <summary>
        /// Both rights flags stay false in design mode because the constructor only reads them at
        /// run time.
        /// </summary>
        private bool _allowEditingAppointment;

        private bool _allowEditingTask;

        /// <summary>
        /// Set by SetInViewMode. It keeps task editing off when SwitchPanels returns to the list,
        /// and the PatientAppointment setter clears it.
        /// </summary>
        private bool _isInViewMode;

        /// <summary>
        /// The grid's data source. It holds the tasks currently shown, including new ones and
        /// excluding deleted ones.
        /// </summary>
        private readonly BindingList<PatientTask> _tasksToShow = new BindingList<PatientTask>();

        //tasks which were added
        private readonly List<PatientTask> _addedTasks = new List<PatientTask>();

        //tasks, which were altered
        private readonly List<PatientTask> _updatedTasks = new List<PatientTask>();

        //tasks, which were been deleted
        private readonly List<PatientTask> _deletedTasks = new List<PatientTask>();

        // reminder duration signifying the reminder before the start time or null
        const int STUB_TASK_DURATION = -123456789;

        // default Reminder selection
        const int DEFAULT_TASK_REMINDER = -15;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.TableLayoutPanel tlpAppointment;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Label lblDetails;
        private System.Windows.Forms.Label lblPreparationInstructions;
        private System.Windows.Forms.Label lblScheduled;
        private System.Windows.Forms.Label lblDuration;
        private Telerik.WinControls.UI.RadTextBox edtTitle;
        private Telerik.WinControls.UI.RadTextBox edtLocation;
        private Telerik.WinControls.UI.RadTextBox edtDetails;
        private Telerik.WinControls.UI.RadTextBox edtPreparationInstructions;
        private DortaRex.GalsaNex.Controls.Simple.DurationComboBox cbDuration;
        private System.Windows.Forms.TableLayoutPanel tlpTasks;
        private System.Windows.Forms.Panel pnlAddTask;
        private System.Windows.Forms.TableLayoutPanel tlpAddTask;
        private System.Windows.Forms.Label lblAddTask;
        private System.Windows.Forms.Label lblTask;
        private System.Windows.Forms.Label lblTaskDetails;
        private System.Windows.Forms.Label lblTaskScheduled;
        private System.Windows.Forms.Label lblReminder;
        private System.Windows.Forms.Panel pnlShowTasks;
        private Telerik.WinControls.UI.RadTextBox edtTaskName;
        private Telerik.WinControls.UI.RadTextBox edtTaskDetails;
        private System.Windows.Forms.FlowLayoutPanel flpTaskButtons;
        private Telerik.WinControls.UI.RadButton btnCancelTask;
        private Telerik.WinControls.UI.RadButton btnSaveTask;
        private System.Windows.Forms.TableLayoutPanel tlpShowTasks;
        private Telerik.WinControls.UI.RadGridView grdTasks;
        private System.Windows.Forms.TableLayoutPanel tlpTitleAndButton;
        private System.Windows.Forms.Label lblAppointmentTask;
        private Telerik.WinControls.UI.RadButton btnAddTask;
        private DortaRex.GalsaNex.Controls.Simple.DurationComboBox cbTaskReminder;
        private System.Windows.Forms.TableLayoutPanel tlpAppointmentDate;
        private System.Windows.Forms.TableLayoutPanel tlpTaskDate;
        private System.Windows.Forms.DateTimePicker dtScheduledTime;
        private System.Windows.Forms.DateTimePicker dtScheduledDate;
        private System.Windows.Forms.DateTimePicker dtTaskScheduledTime;
        private System.Windows.Forms.DateTimePicker dtTaskScheduledDate;

        /// <summary>
        /// Order matters here: InitGrid must record the column indexes before SetTaskControlState
        /// toggles those columns' visibility. The combo boxes get their data source before a value
        /// is selected, so SelectedValue can resolve against the items.
        /// </summary>
        public PatientApointmentControl()
        {
            InitializeComponent();

            if (!InDesignMode(this))
            {
                // Each right is read once, when the control is built. Permission changes after
                // construction are not picked up.
                _allowEditingAppointment = UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.EditResidentAppointment);
                _allowEditingTask = UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.EditTasks);
            }

            edtPreparationInstructions.NullText = Glossary.ApplyGlossary(edtPreparationInstructions.NullText);

            pnlAddTask.Visible = false;

            InitGrid();
            SetTaskControlState(_allowEditingTask);
            SetAppointmentControlState(_allowEditingAppointment);

            dtScheduledDate.Format = DateTimePickerFormat.Custom;
            dtScheduledDate.CustomFormat = DateFormat.ShortDateFormat;

            dtScheduledTime.Format = DateTimePickerFormat.Custom;
            dtScheduledTime.CustomFormat = DateFormat.ShortTimeFormat;

            dtTaskScheduledDate.Format = DateTimePickerFormat.Custom;
            dtTaskScheduledDate.CustomFormat = DateFormat.ShortDateFormat;

            dtTaskScheduledTime.Format = DateTimePickerFormat.Custom;
            dtTaskScheduledTime.CustomFormat = DateFormat.ShortTimeFormat;

            cbDuration.DataSource = _durations;
            cbDuration.MarkItemWithValueAsCustom(0);
            cbDuration.ValueMember = nameof(DurationItem.Duration);
            cbDuration.DisplayMember = nameof(DurationItem.Title);
            cbDuration.SelectedValue = 0;

            cbTaskReminder.DataSource = _reminders;
            cbTaskReminder.MarkItemWithValueAsCustom(STUB_TASK_DURATION);
            cbTaskReminder.ValueMember = nameof(DurationItem.Duration);
            cbTaskReminder.DisplayMember = nameof(DurationItem.Title);
            // 0 selects the "0 minutes" entry, not the "Before" sentinel.
            cbTaskReminder.SelectedValue = 0;
        }

        public DortaRex.GalsaNex.Objects.ReadOnly.PatientAppointment.PatientAppointment PatientAppointment
        {
            // Reading this property changes _appointmentInfo itself. After a read, the field
            // comparisons in IsChanged match, and only Id == Guid.Empty or pending task changes
            // still report a change.
            get
            {
                if (_appointmentInfo == null) { return null; }
                _appointmentInfo.Title = edtTitle.Text;
                _appointmentInfo.Location = edtLocation.Text;
                _appointmentInfo.Details = edtDetails.Text;
                _appointmentInfo.PreparationInstructions = edtPreparationInstructions.Text;

                // Combines the date picker's calendar day with the time picker's time of day. For
                // example, any day plus 14:30 becomes that day at 14:30.
                _appointmentInfo.ScheduledDateTime =
                    dtScheduledDate.Value.Date.AddMilliseconds(dtScheduledTime.Value.TimeOfDay.TotalMilliseconds);

                _appointmentInfo.DurationMinutes = (int)cbDuration.SelectedValue;
                // This also sets IsDeleted on every task the user deleted, so each read marks them
                // again.
                _appointmentInfo.PatientTasks = CombineTaskList();

                return _appointmentInfo;
            }

            // Accepts null. In that case the fields are blanked, the date is today, the time is
            // the next whole hour, and the duration is 60. Every assignment resets the task
            // bookkeeping, clears view mode and returns to the task list.
            set
            {
                _appointmentInfo = value;

                edtTitle.Text = _appointmentInfo?.Title ?? "";
                edtLocation.Text = _appointmentInfo?.Location ?? "";
                edtDetails.Text = _appointmentInfo?.Details ?? "";
                edtPreparationInstructions.Text = _appointmentInfo?.PreparationInstructions ?? "";
                dtScheduledDate.Value = _appointmentInfo?.ScheduledDateTime ?? DateTime.Today;

                // The default is the next whole hour: at 9:40 this gives 10:00. After 23:00 it
                // rolls to midnight of the next day, but the getter uses only the time of day from
                // this picker.
                dtScheduledTime.Value = _appointmentInfo?.ScheduledDateTime ?? (DateTime.Today.AddHours(DateTime.Now.Hour + 1));

                // Snaps a stored duration onto a list entry so the combo box can show it. A value
                // of 50 shows as 60 minutes.
                cbDuration.SelectedValue = AdjustDuration(_appointmentInfo?.DurationMinutes ?? 60);

                _tasksToShow.Clear();
                _addedTasks.Clear();
                _updatedTasks.Clear();
                _deletedTasks.Clear();

                // The grid is filled with each task's GetCopy result. The editor later changes
                // those objects, not the entries of _appointmentInfo.PatientTasks.
                foreach (var task in _appointmentInfo?.PatientTasks ?? new List<PatientTask>())
                {
                    _tasksToShow.Add(task.GetCopy());
                }
                grdTasks.DataSource = _tasksToShow;

                _isInViewMode = false;
                SwitchPanels(false);
            }
        }

        /// <summary> indicates whether Control can be saved </summary>
        public bool IsInValidState => !string.IsNullOrWhiteSpace(edtTitle.Text) && (int)cbDuration.SelectedValue != 0 && !_isTaskEditorShown;

        /// <summary> indicates whether there are changes detected in controls comparing to the loaded PatientAppointment values </summary>
        public bool IsChanged
        {
            get
            {
                // Returns false when nothing is loaded. A new appointment (Id == Guid.Empty)
                // always counts as changed. Otherwise each field is compared with the loaded
                // values, and the date and time pickers are compared separately.
                return _appointmentInfo != null &&
                       (_appointmentInfo.Id == Guid.Empty ||
                        (edtTitle.Text != _appointmentInfo.Title ||
                         edtLocation.Text != _appointmentInfo.Location ||
                         edtDetails.Text != _appointmentInfo.Details ||
                         edtPreparationInstructions.Text != _appointmentInfo.PreparationInstructions ||
                         dtScheduledDate.Value.Date != _appointmentInfo.ScheduledDateTime.Date ||
                         dtScheduledTime.Value.TimeOfDay != _appointmentInfo.ScheduledDateTime.TimeOfDay ||
                         (int)cbDuration.SelectedValue != _appointmentInfo.DurationMinutes ||
                         IsTasksChanged));
            }
        }

        /// <summary> indicates whether there are changes detected in controls comparing to the loaded Patient Task values </summary>
        public bool IsCurrentTaskChanged
        {
            get
            {
                // When _taskInEdit is null, each comparison is against null and comes out true, so
                // a new task always counts as changed. The date line compares the picker's full
                // Value with the task's date at midnight.
                return edtTaskName.Text != _taskInEdit?.Name ||
                       edtTaskDetails.Text != _taskInEdit?.Description ||
                       dtTaskScheduledDate.Value != _taskInEdit?.ScheduledDateTime.Date ||
                       dtTaskScheduledTime.Value.TimeOfDay != _taskInEdit?.ScheduledDateTime.TimeOfDay ||
                       (int)cbTaskReminder.SelectedValue != _taskInEdit?.ReminderMinutes;
            }
        }

        /// <summary> panels Add one task and list tasks </summary>
        private void SwitchPanels(bool showAddingTask)
        {
            SuspendLayout();

            pnlAddTask.Visible = showAddingTask;
            pnlShowTasks.Visible = !showAddingTask;
            _isTaskEditorShown = showAddingTask;

            // Save stays disabled until an edit makes TaskChanged enable it.
            btnSaveTask.Enabled = false;

            // Returning to the list restores the task controls, which undoes the disabling done by
            // ViewSelectedTask. Opening the editor leaves them as they are.
            if (!showAddingTask)
            {
                SetTaskControlState(_allowEditingTask && !_isInViewMode);
            }

            FireChangeEvent();
            
            ResumeLayout();
        }

        ///<summary>Merges tasks for saving</summary>
        private List<PatientTask> CombineTaskList()
        {
            foreach(PatientTask d in _deletedTasks)
            {
                d.IsDeleted = true;
            }
            return _tasksToShow.Union(_deletedTasks).ToList();
        }

        /// <summary>
        /// Caps the value at the largest duration (360), then takes the first entry that is at
        /// least that large. Examples: 50 gives 60, 400 gives 360, 0 gives 0 ("Select"), and a
        /// negative value gives 0.
        /// </summary>
        private static int AdjustDuration(int src)
        {
            src = Math.Min(src, _durations.Select(d => d.Duration).Max());

            return _durations.Select(d => d.Duration).FirstOrDefault(d => d >= src);
        }

        /// <summary> Task control state depends on the current user right </summary>
        private void SetTaskControlState(bool enable)
        {

            btnAddTask.Enabled = enable;
            edtTaskName.Enabled = enable;
            edtTaskDetails.Enabled = enable;
            dtTaskScheduledDate.Enabled = enable;
            dtTaskScheduledTime.Enabled = enable;
            cbTaskReminder.Enabled = enable;

            grdTasks.Columns[_editColumnIndex].IsVisible = enable;
            grdTasks.Columns[_removeColumnIndex].IsVisible = enable;
            grdTasks.Columns[_viewColumnIndex].IsVisible = !enable;
        }
        /// <summary> Appointment edit controls disable if editing of apts is not allowed </summary>
        private void SetAppointmentControlState(bool enabled)
        {
            edtTitle.Enabled = enabled;
            edtDetails.Enabled = enabled;
            edtLocation.Enabled = enabled;
            edtPreparationInstructions.Enabled = enabled;

            dtScheduledDate.Enabled = enabled;
            dtScheduledTime.Enabled = enabled;
            cbDuration.Enabled = enabled;
        }

        /// <summary> setup grid columns </summary>
        private void InitGrid()
        {
            //adding columns manually for proper positioning
            grdTasks.AddGridTextColumn(typeof(string), nameof(PatientTask.Name), "Title", 100);

            grdTasks.AddGridDateTimeColumn(typeof(DateTime), nameof(PatientTask.ScheduledDateTime), "Scheduled", 100,
                true, DateFormat.LongDateShortTimeFormat);

            grdTasks.AddGridTextColumn(typeof(string), nameof(PatientTask.ReminderMinutesTextView), "Reminder (minutes)", 100);

            var col = grdTasks.AddGridImageColumn(nameof(PatientTask.EditButtonImage));
            _editColumnIndex = grdTasks.MasterTemplate.Columns.IndexOf(col);

            col = grdTasks.AddGridImageColumn(nameof(PatientTask.RemoveButtonImage));
            _removeColumnIndex = grdTasks.MasterTemplate.Columns.IndexOf(col);

            col = grdTasks.AddGridImageColumn(nameof(PatientTask.ViewButtonImage));
            _viewColumnIndex = grdTasks.MasterTemplate.Columns.IndexOf(col);

            grdTasks.CellFormatting += GrdTasks_CellFormatting;
            grdTasks.CellClick += GrdTasks_CellClick;

            grdTasks.ToolTipTextNeeded += GrdTasks_ToolTipTextNeeded;
            grdTasks.CellMouseMove += GrdTasks_CellMouseMove;
        }

        /// <summary>
        /// Follows the same rules as GrdTasks_CellFormatting and GrdTasks_CellClick. A completed
        /// task's edit cell reads "View Task", and its remove cell gets no tooltip.
        /// </summary>
        private void GrdTasks_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            GridDataCellElement cell = sender as GridDataCellElement;

            if (cell != null)
            {
                var task = cell.RowInfo.DataBoundItem as PatientTask;

                if (cell.ColumnIndex == _editColumnIndex)
                {
                    e.ToolTipText = "Edit Task";

                    if (task != null && task.IsCompleted)
                    {
                        e.ToolTipText = "View Task";
                    }
                }
                else if (cell.ColumnIndex == _removeColumnIndex)
                {
                    if (task?.IsCompleted != true)
                    {
                        e.ToolTipText = "Delete Task";
                    }
                }
                else if (cell.ColumnIndex == _viewColumnIndex)
                {
                    e.ToolTipText = "View Task";
                }
            }
        }

        /// <summary> fires when grid cell is clicked to ivoke operation button </summary>
        private void GrdTasks_CellClick(object sender, GridViewCellEventArgs e)
        {
            if (e == null)
                return;

            PatientTask task = e.Row.DataBoundItem as PatientTask;

            if (e.ColumnIndex == _editColumnIndex)
            {
                //view only
                if (task != null && task.IsCompleted)
                {
                    ViewSelectedTask();

                    return;
                }

                EditSelectedTask();
            }
            else if (e.ColumnIndex == _removeColumnIndex)
            {
                //remove only when not completed
                if (task?.IsCompleted != true)
                {
                    DeleteSelectedTask();
                }
            }
            else if (e.ColumnIndex == _viewColumnIndex)
            {
                ViewSelectedTask();
            }
        }

        /// <summary> fires when each cell on grid is painted </summary>
        private void GrdTasks_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            PatientTask task = e.Row.DataBoundItem as PatientTask;

            if (e.CellElement.ColumnInfo.Index == _editColumnIndex)
            {
                e.CellElement.Image = Properties.Resources.fa_pencil;

                if (task != null && task.IsCompleted)
                {
                    e.CellElement.Image = Properties.Resources.file_preview;
                }
            }
            else if (e.CellElement.ColumnInfo.Index == _removeColumnIndex)
            {
                if (task?.IsCompleted != true)
                {
                    e.CellElement.Image = Properties.Resources.delete3;
                }
            }
            else if (e.CellElement.ColumnInfo.Index == _viewColumnIndex)
            {
                e.CellElement.Image = Properties.Resources.file_preview;
            }
        }

        /// <summary>
        /// Shows a hand cursor only over cells that GrdTasks_CellClick acts on. A completed task's
        /// remove cell falls through to the default cursor.
        /// </summary>
        private void GrdTasks_CellMouseMove(object sender, MouseEventArgs e)
        {
            if (sender is GridDataCellElement cell)
            {
                var task = cell.RowInfo.DataBoundItem as PatientTask;

                if (cell.ColumnIndex == _editColumnIndex)
                {
                    grdTasks.Cursor = Cursors.Hand;

                    return;
                }

                if (cell.ColumnIndex == _removeColumnIndex)
                {
                    if (task?.IsCompleted != true)
                    {
                        grdTasks.Cursor = Cursors.Hand;

                        return;
                    }
                }
                else if (cell.ColumnIndex == _viewColumnIndex)
                {
                    grdTasks.Cursor = Cursors.Hand;

                    return;
                }
            }

            grdTasks.Cursor = Cursors.Default;
        }

        /// <summary> returns current selected task in the grid </summary>
        private PatientTask GetSelectedTask()
        {
            if (grdTasks.SelectedRows.Count == 0)
                return null;

            return grdTasks.SelectedRows[0].DataBoundItem as PatientTask;
        }

        /// <summary> deletes tasks selected by user </summary>
        private void DeleteSelectedTask()
        {
            var task = GetSelectedTask();

            if (task == null)
                return;

            string m = "Are you sure you want to delete task " + task.Name + "?";

            if (MessageBoxYesNo.ShowMessageBox("Confirm Delete", m, ParentForm) != DialogResult.Yes)
                return;

            if (_addedTasks.Contains(task))
            {
                _addedTasks.Remove(task);
            }
            else
            {
                _deletedTasks.Add(task);
            }

            // Deletion overrides any earlier edit, so the task no longer counts as updated.
            if (_updatedTasks.Contains(task))
            {
                _updatedTasks.Remove(task);
            }

            _tasksToShow.Remove(task);

            FireChangeEvent();
        }

        /// <summary> opens saved task for editing </summary>
        private void EditSelectedTask()
        {
            var task = GetSelectedTask();

            if (task == null)
                return;

            ApplyTaskToControls(task);
            SwitchPanels(true);
        }

        /// <summary> opens saved task for preview </summary>
        private void ViewSelectedTask()
        {
            SetTaskControlState(false);

            EditSelectedTask();
        }

        /// <summary> saves the new or edited task </summary>
        private void SaveTask()
        {
            // The task is changed in place, so the grid is refreshed to show new values on an
            // existing row.
            ApplyDataFromControls();
            grdTasks.Update();
            grdTasks.MasterTemplate.Refresh();

            SwitchPanels(false);
        }

        /// <summary> starts a new task </summary>
        private void AddTask()
        {
            ApplyTaskToControls(null);
            SwitchPanels(true);
        }

        //shows control with particular task
        private void ApplyTaskToControls(PatientTask task)
        {
            // A null task prepares the editor for a new task. Setting each control raises its
            // change handler, so TaskChanged runs several times during the load.
            _taskInEdit = task;
            edtTaskName.Text = task?.Name ?? "";
            edtTaskDetails.Text = task?.Description ?? "";
            // A new task starts at the appointment's own date and time. Without an appointment
            // it starts at the date and time shown in the appointment pickers.
            dtTaskScheduledDate.Value = task?.ScheduledDateTime.Date ?? _appointmentInfo?.ScheduledDateTime.Date ?? dtScheduledDate.Value.Date;
            dtTaskScheduledTime.Value = task?.ScheduledDateTime ?? _appointmentInfo?.ScheduledDateTime ?? dtScheduledTime.Value;
            // New tasks default to -15, which shows as "15 minutes".
            cbTaskReminder.SelectedValue = task?.ReminderMinutes ?? DEFAULT_TASK_REMINDER;
        }

        /// <summary>
        /// Writes the editor values into _taskInEdit, or into a new task when it is null. A new
        /// task joins both the grid list and _addedTasks. An existing task is recorded in
        /// _updatedTasks unless it was added in this session.
        /// </summary>
        private void ApplyDataFromControls()
        {
            var task = _taskInEdit ?? new PatientTask();

            task.Name = edtTaskName.Text;
            task.Description = edtTaskDetails.Text;

            task.ScheduledDateTime =
                dtTaskScheduledDate.Value.Date.AddMilliseconds(dtTaskScheduledTime.Value.TimeOfDay.TotalMilliseconds);

            task.ReminderMinutes = (int)cbTaskReminder.SelectedValue;

            if (_taskInEdit == null)
            {
                _tasksToShow.Add(task);
                _addedTasks.Add(task);
                return;
            }

            // Nothing checks for duplicates here, so a task edited twice appears twice in
            // _updatedTasks. That list is only counted, by IsTasksChanged.
            if (!_addedTasks.Contains(task))
            {
                _updatedTasks.Add(task);
            }
        }

        private void btnAddTask_Click(object sender, EventArgs e)
        {
            AddTask();
        }

        private void btnSaveTask_Click(object sender, EventArgs e)
        {
            SaveTask();
        }

        /// <summary>
        /// Discards the editor's values: nothing is written back to _taskInEdit.
        /// </summary>
        private void btnCancelTask_Click(object sender, EventArgs e)
        {
            SwitchPanels(false);
        }

        /// <summary> Indicates whether the task in the editor is valid </summary>
        private bool IsTasksInValidState => !string.IsNullOrWhiteSpace(edtTaskName.Text) && STUB_TASK_DURATION != (int)cbTaskReminder.SelectedValue;

        /// <summary> Indicates whether there are pending changes to save </summary>
        private bool IsTasksChanged => _addedTasks.Count > 0 || _deletedTasks.Count > 0 || _updatedTasks.Count > 0;

        private void edtTitle_TextChanged(object sender, EventArgs e)
        {
            FireChangeEvent();
        }

        private void edtLocation_TextChanged(object sender, EventArgs e)
        {
            FireChangeEvent();
        }

        private void edtDetails_TextChanged(object sender, EventArgs e)
        {
            FireChangeEvent();
        }

        private void edtPreparationInstructions_TextChanged(object sender, EventArgs e)
        {
            FireChangeEvent();
        }

        private void dtScheduled_ValueChanged(object sender, EventArgs e)
        {
            FireChangeEvent();
        }

        private void dtScheduledTime_ValueChanged(object sender, EventArgs e)
        {
            FireChangeEvent();
        }

        private void cbDuration_SelectedValueChanged(object sender, EventArgs e)
        {
            FireChangeEvent();
        }

        private void FireChangeEvent()
        {
            // Sends null event args. Handlers can only re-query the control's properties.
            PropertyHasChanged?.Invoke(this, null);
        }

        public void SetFocusOnTheTitle()
        {
            edtTitle.Focus();
        }

        /// <summary>
        /// Locks both the appointment fields and the task controls. Call it after assigning
        /// PatientAppointment, because the setter clears _isInViewMode.
        /// </summary>
        public void SetInViewMode()
        {
            _isInViewMode = true;
            SetAppointmentControlState(false);
            SetTaskControlState(false);
        }

        private void edtTaskName_TextChanged(object sender, EventArgs e)
        {
            TaskChanged();
        }

        private void edtTaskDetails_TextChanged(object sender, EventArgs e)
        {
            TaskChanged();
        }

        private void dtTaskScheduled_ValueChanged(object sender, EventArgs e)
        {
            TaskChanged();
        }

        private void dtTaskScheduledTime_ValueChanged(object sender, EventArgs e)
        {
            TaskChanged();
        }

        private void cbTaskReminder_SelectedValueChanged(object sender, EventArgs e)
        {
            TaskChanged();
        }

        ///<summary>enables/disables the Save Task button</summary>
        private void TaskChanged()
        {
            btnSaveTask.Enabled = IsTasksInValidState && IsCurrentTaskChanged;
            FireChangeEvent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout: appointment fields in a top panel, and below it a table holding the
        /// task editor panel and the task list panel, which SwitchPanels shows one at a time. It
        /// also wires the field change events and button clicks to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.tlpAppointment = new System.Windows.Forms.TableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblLocation = new System.Windows.Forms.Label();
            this.lblDetails = new System.Windows.Forms.Label();
            this.lblPreparationInstructions = new System.Windows.Forms.Label();
            this.lblScheduled = new System.Windows.Forms.Label();
            this.lblDuration = new System.Windows.Forms.Label();
            this.edtTitle = new Telerik.WinControls.UI.RadTextBox();
            this.edtLocation = new Telerik.WinControls.UI.RadTextBox();
            this.edtDetails = new Telerik.WinControls.UI.RadTextBox();
            this.edtPreparationInstructions = new Telerik.WinControls.UI.RadTextBox();
            this.cbDuration = new DortaRex.GalsaNex.Controls.Simple.DurationComboBox();
            this.tlpAppointmentDate = new System.Windows.Forms.TableLayoutPanel();
            this.tlpTasks = new System.Windows.Forms.TableLayoutPanel();
            this.pnlAddTask = new System.Windows.Forms.Panel();
            this.tlpAddTask = new System.Windows.Forms.TableLayoutPanel();
            this.cbTaskReminder = new DortaRex.GalsaNex.Controls.Simple.DurationComboBox();
            this.lblAddTask = new System.Windows.Forms.Label();
            this.lblTask = new System.Windows.Forms.Label();
            this.lblTaskDetails = new System.Windows.Forms.Label();
            this.lblTaskScheduled = new System.Windows.Forms.Label();
            this.lblReminder = new System.Windows.Forms.Label();
            this.edtTaskName = new Telerik.WinControls.UI.RadTextBox();
            this.edtTaskDetails = new Telerik.WinControls.UI.RadTextBox();
            this.flpTaskButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancelTask = new Telerik.WinControls.UI.RadButton();
            this.btnSaveTask = new Telerik.WinControls.UI.RadButton();
            this.tlpTaskDate = new System.Windows.Forms.TableLayoutPanel();
            this.pnlShowTasks = new System.Windows.Forms.Panel();
            this.tlpShowTasks = new System.Windows.Forms.TableLayoutPanel();
            this.grdTasks = new Telerik.WinControls.UI.RadGridView();
            this.tlpTitleAndButton = new System.Windows.Forms.TableLayoutPanel();
            this.lblAppointmentTask = new System.Windows.Forms.Label();
            this.btnAddTask = new Telerik.WinControls.UI.RadButton();
            this.dtScheduledTime = new System.Windows.Forms.DateTimePicker();
            this.dtScheduledDate = new System.Windows.Forms.DateTimePicker();
            this.dtTaskScheduledTime = new System.Windows.Forms.DateTimePicker();
            this.dtTaskScheduledDate = new System.Windows.Forms.DateTimePicker();
            this.pnlTop.SuspendLayout();
            this.tlpAppointment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtPreparationInstructions)).BeginInit();
            this.tlpAppointmentDate.SuspendLayout();
            this.tlpTasks.SuspendLayout();
            this.pnlAddTask.SuspendLayout();
            this.tlpAddTask.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtTaskName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTaskDetails)).BeginInit();
            this.flpTaskButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveTask)).BeginInit();
            this.tlpTaskDate.SuspendLayout();
            this.pnlShowTasks.SuspendLayout();
            this.tlpShowTasks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTasks.MasterTemplate)).BeginInit();
            this.tlpTitleAndButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddTask)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.tlpAppointment);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(931, 150);
            this.pnlTop.TabIndex = 0;
            // 
            // tlpAppointment
            // 
            this.tlpAppointment.ColumnCount = 4;
            this.tlpAppointment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tlpAppointment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAppointment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tlpAppointment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpAppointment.Controls.Add(this.lblTitle, 0, 0);
            this.tlpAppointment.Controls.Add(this.lblLocation, 0, 1);
            this.tlpAppointment.Controls.Add(this.lblDetails, 0, 2);
            this.tlpAppointment.Controls.Add(this.lblPreparationInstructions, 0, 3);
            this.tlpAppointment.Controls.Add(this.lblScheduled, 2, 0);
            this.tlpAppointment.Controls.Add(this.lblDuration, 2, 1);
            this.tlpAppointment.Controls.Add(this.edtTitle, 1, 0);
            this.tlpAppointment.Controls.Add(this.edtLocation, 1, 1);
            this.tlpAppointment.Controls.Add(this.edtDetails, 1, 2);
            this.tlpAppointment.Controls.Add(this.edtPreparationInstructions, 1, 3);
            this.tlpAppointment.Controls.Add(this.cbDuration, 3, 1);
            this.tlpAppointment.Controls.Add(this.tlpAppointmentDate, 3, 0);
            this.tlpAppointment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAppointment.Location = new System.Drawing.Point(0, 0);
            this.tlpAppointment.Name = "tlpAppointment";
            this.tlpAppointment.RowCount = 4;
            this.tlpAppointment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpAppointment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpAppointment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpAppointment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpAppointment.Size = new System.Drawing.Size(931, 150);
            this.tlpAppointment.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Location = new System.Drawing.Point(3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(69, 28);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Title:";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLocation.Location = new System.Drawing.Point(3, 28);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(69, 28);
            this.lblLocation.TabIndex = 1;
            this.lblLocation.Text = "Location:";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDetails
            // 
            this.lblDetails.AutoSize = true;
            this.lblDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDetails.Location = new System.Drawing.Point(3, 56);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblDetails.Size = new System.Drawing.Size(69, 47);
            this.lblDetails.TabIndex = 2;
            this.lblDetails.Text = "Details:";
            // 
            // lblPreparationInstructions
            // 
            this.lblPreparationInstructions.AutoSize = true;
            this.lblPreparationInstructions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPreparationInstructions.Location = new System.Drawing.Point(3, 103);
            this.lblPreparationInstructions.Name = "lblPreparationInstructions";
            this.lblPreparationInstructions.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblPreparationInstructions.Size = new System.Drawing.Size(69, 47);
            this.lblPreparationInstructions.TabIndex = 3;
            this.lblPreparationInstructions.Text = "Preparation Instructions:";
            // 
            // lblScheduled
            // 
            this.lblScheduled.AutoSize = true;
            this.lblScheduled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblScheduled.Location = new System.Drawing.Point(659, 0);
            this.lblScheduled.Name = "lblScheduled";
            this.lblScheduled.Size = new System.Drawing.Size(69, 28);
            this.lblScheduled.TabIndex = 4;
            this.lblScheduled.Text = "Scheduled:";
            this.lblScheduled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDuration
            // 
            this.lblDuration.AutoSize = true;
            this.lblDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDuration.Location = new System.Drawing.Point(659, 28);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(69, 28);
            this.lblDuration.TabIndex = 5;
            this.lblDuration.Text = "Duration:";
            this.lblDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtTitle
            // 
            this.edtTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtTitle.Location = new System.Drawing.Point(78, 3);
            this.edtTitle.Name = "edtTitle";
            this.edtTitle.NullText = "New Appointment";
            this.edtTitle.Padding = new System.Windows.Forms.Padding(3);
            this.edtTitle.Size = new System.Drawing.Size(575, 22);
            this.edtTitle.TabIndex = 6;
            this.edtTitle.TextChanged += new System.EventHandler(this.edtTitle_TextChanged);
            // 
            // edtLocation
            // 
            this.edtLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtLocation.Location = new System.Drawing.Point(78, 31);
            this.edtLocation.Name = "edtLocation";
            this.edtLocation.Padding = new System.Windows.Forms.Padding(3);
            this.edtLocation.Size = new System.Drawing.Size(575, 22);
            this.edtLocation.TabIndex = 7;
            this.edtLocation.TextChanged += new System.EventHandler(this.edtLocation_TextChanged);
            // 
            // edtDetails
            // 
            this.edtDetails.AutoSize = false;
            this.edtDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtDetails.Location = new System.Drawing.Point(78, 59);
            this.edtDetails.Multiline = true;
            this.edtDetails.Name = "edtDetails";
            this.edtDetails.Padding = new System.Windows.Forms.Padding(3);
            this.edtDetails.Size = new System.Drawing.Size(575, 41);
            this.edtDetails.TabIndex = 8;
            this.edtDetails.TextChanged += new System.EventHandler(this.edtDetails_TextChanged);
            // 
            // edtPreparationInstructions
            // 
            this.edtPreparationInstructions.AutoSize = false;
            this.edtPreparationInstructions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtPreparationInstructions.Location = new System.Drawing.Point(78, 106);
            this.edtPreparationInstructions.Multiline = true;
            this.edtPreparationInstructions.Name = "edtPreparationInstructions";
            this.edtPreparationInstructions.NullText = "Displays in the $(Med Pass)";
            this.edtPreparationInstructions.Padding = new System.Windows.Forms.Padding(3);
            this.edtPreparationInstructions.Size = new System.Drawing.Size(575, 41);
            this.edtPreparationInstructions.TabIndex = 9;
            this.edtPreparationInstructions.TextChanged += new System.EventHandler(this.edtPreparationInstructions_TextChanged);
            // 
            // cbDuration
            // 
            this.cbDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbDuration.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDuration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDuration.Location = new System.Drawing.Point(734, 31);
            this.cbDuration.Name = "cbDuration";
            this.cbDuration.Size = new System.Drawing.Size(194, 21);
            this.cbDuration.TabIndex = 11;
            this.cbDuration.SelectedValueChanged += new System.EventHandler(this.cbDuration_SelectedValueChanged);
            // 
            // tlpAppointmentDate
            // 
            this.tlpAppointmentDate.ColumnCount = 2;
            this.tlpAppointmentDate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpAppointmentDate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpAppointmentDate.Controls.Add(this.dtScheduledTime, 1, 0);
            this.tlpAppointmentDate.Controls.Add(this.dtScheduledDate, 0, 0);
            this.tlpAppointmentDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAppointmentDate.Location = new System.Drawing.Point(731, 0);
            this.tlpAppointmentDate.Margin = new System.Windows.Forms.Padding(0);
            this.tlpAppointmentDate.Name = "tlpAppointmentDate";
            this.tlpAppointmentDate.RowCount = 1;
            this.tlpAppointmentDate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAppointmentDate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpAppointmentDate.Size = new System.Drawing.Size(200, 28);
            this.tlpAppointmentDate.TabIndex = 12;
            // 
            // tlpTasks
            // 
            this.tlpTasks.ColumnCount = 1;
            this.tlpTasks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTasks.Controls.Add(this.pnlAddTask, 0, 0);
            this.tlpTasks.Controls.Add(this.pnlShowTasks, 0, 1);
            this.tlpTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTasks.Location = new System.Drawing.Point(0, 150);
            this.tlpTasks.Name = "tlpTasks";
            this.tlpTasks.RowCount = 2;
            this.tlpTasks.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTasks.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTasks.Size = new System.Drawing.Size(931, 259);
            this.tlpTasks.TabIndex = 1;
            // 
            // pnlAddTask
            // 
            this.pnlAddTask.Controls.Add(this.tlpAddTask);
            this.pnlAddTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAddTask.Location = new System.Drawing.Point(0, 0);
            this.pnlAddTask.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAddTask.Name = "pnlAddTask";
            this.pnlAddTask.Size = new System.Drawing.Size(931, 130);
            this.pnlAddTask.TabIndex = 0;
            // 
            // tlpAddTask
            // 
            this.tlpAddTask.ColumnCount = 4;
            this.tlpAddTask.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tlpAddTask.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAddTask.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tlpAddTask.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpAddTask.Controls.Add(this.cbTaskReminder, 3, 2);
            this.tlpAddTask.Controls.Add(this.lblAddTask, 0, 0);
            this.tlpAddTask.Controls.Add(this.lblTask, 0, 1);
            this.tlpAddTask.Controls.Add(this.lblTaskDetails, 0, 2);
            this.tlpAddTask.Controls.Add(this.lblTaskScheduled, 2, 1);
            this.tlpAddTask.Controls.Add(this.lblReminder, 2, 2);
            this.tlpAddTask.Controls.Add(this.edtTaskName, 1, 1);
            this.tlpAddTask.Controls.Add(this.edtTaskDetails, 1, 2);
            this.tlpAddTask.Controls.Add(this.flpTaskButtons, 2, 3);
            this.tlpAddTask.Controls.Add(this.tlpTaskDate, 3, 1);
            this.tlpAddTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAddTask.Location = new System.Drawing.Point(0, 0);
            this.tlpAddTask.Name = "tlpAddTask";
            this.tlpAddTask.RowCount = 4;
            this.tlpAddTask.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpAddTask.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpAddTask.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAddTask.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpAddTask.Size = new System.Drawing.Size(931, 130);
            this.tlpAddTask.TabIndex = 0;
            // 
            // cbTaskReminder
            // 
            this.cbTaskReminder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbTaskReminder.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTaskReminder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTaskReminder.Location = new System.Drawing.Point(734, 57);
            this.cbTaskReminder.Name = "cbTaskReminder";
            this.cbTaskReminder.Size = new System.Drawing.Size(194, 21);
            this.cbTaskReminder.TabIndex = 12;
            this.cbTaskReminder.SelectedValueChanged += new System.EventHandler(this.cbTaskReminder_SelectedValueChanged);
            // 
            // lblAddTask
            // 
            this.lblAddTask.AutoSize = true;
            this.lblAddTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAddTask.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAddTask.Location = new System.Drawing.Point(3, 0);
            this.lblAddTask.Name = "lblAddTask";
            this.lblAddTask.Size = new System.Drawing.Size(69, 26);
            this.lblAddTask.TabIndex = 0;
            this.lblAddTask.Text = "Add Task";
            this.lblAddTask.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTask
            // 
            this.lblTask.AutoSize = true;
            this.lblTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTask.Location = new System.Drawing.Point(3, 26);
            this.lblTask.Name = "lblTask";
            this.lblTask.Size = new System.Drawing.Size(69, 28);
            this.lblTask.TabIndex = 1;
            this.lblTask.Text = "Task:";
            this.lblTask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTaskDetails
            // 
            this.lblTaskDetails.AutoSize = true;
            this.lblTaskDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaskDetails.Location = new System.Drawing.Point(3, 54);
            this.lblTaskDetails.Name = "lblTaskDetails";
            this.lblTaskDetails.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblTaskDetails.Size = new System.Drawing.Size(69, 46);
            this.lblTaskDetails.TabIndex = 2;
            this.lblTaskDetails.Text = "Details:";
            // 
            // lblTaskScheduled
            // 
            this.lblTaskScheduled.AutoSize = true;
            this.lblTaskScheduled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaskScheduled.Location = new System.Drawing.Point(659, 26);
            this.lblTaskScheduled.Name = "lblTaskScheduled";
            this.lblTaskScheduled.Size = new System.Drawing.Size(69, 28);
            this.lblTaskScheduled.TabIndex = 3;
            this.lblTaskScheduled.Text = "Scheduled:";
            this.lblTaskScheduled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblReminder
            // 
            this.lblReminder.AutoSize = true;
            this.lblReminder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblReminder.Location = new System.Drawing.Point(659, 54);
            this.lblReminder.Name = "lblReminder";
            this.lblReminder.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblReminder.Size = new System.Drawing.Size(69, 46);
            this.lblReminder.TabIndex = 4;
            this.lblReminder.Text = "Reminder:";
            // 
            // edtTaskName
            // 
            this.edtTaskName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtTaskName.Location = new System.Drawing.Point(78, 29);
            this.edtTaskName.Name = "edtTaskName";
            this.edtTaskName.Padding = new System.Windows.Forms.Padding(3);
            this.edtTaskName.Size = new System.Drawing.Size(575, 22);
            this.edtTaskName.TabIndex = 5;
            this.edtTaskName.TextChanged += new System.EventHandler(this.edtTaskName_TextChanged);
            // 
            // edtTaskDetails
            // 
            this.edtTaskDetails.AutoSize = false;
            this.edtTaskDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtTaskDetails.Location = new System.Drawing.Point(78, 57);
            this.edtTaskDetails.Multiline = true;
            this.edtTaskDetails.Name = "edtTaskDetails";
            this.edtTaskDetails.Padding = new System.Windows.Forms.Padding(3);
            this.edtTaskDetails.Size = new System.Drawing.Size(575, 40);
            this.edtTaskDetails.TabIndex = 6;
            this.edtTaskDetails.TextChanged += new System.EventHandler(this.edtTaskDetails_TextChanged);
            // 
            // flpTaskButtons
            // 
            this.tlpAddTask.SetColumnSpan(this.flpTaskButtons, 2);
            this.flpTaskButtons.Controls.Add(this.btnCancelTask);
            this.flpTaskButtons.Controls.Add(this.btnSaveTask);
            this.flpTaskButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpTaskButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpTaskButtons.Location = new System.Drawing.Point(656, 100);
            this.flpTaskButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flpTaskButtons.Name = "flpTaskButtons";
            this.flpTaskButtons.Size = new System.Drawing.Size(275, 30);
            this.flpTaskButtons.TabIndex = 8;
            // 
            // btnCancelTask
            // 
            this.btnCancelTask.Location = new System.Drawing.Point(162, 3);
            this.btnCancelTask.Name = "btnCancelTask";
            this.btnCancelTask.Size = new System.Drawing.Size(110, 24);
            this.btnCancelTask.TabIndex = 0;
            this.btnCancelTask.Text = "Cancel Task";
            this.btnCancelTask.Click += new System.EventHandler(this.btnCancelTask_Click);
            // 
            // btnSaveTask
            // 
            this.btnSaveTask.Location = new System.Drawing.Point(46, 3);
            this.btnSaveTask.Name = "btnSaveTask";
            this.btnSaveTask.Size = new System.Drawing.Size(110, 24);
            this.btnSaveTask.TabIndex = 1;
            this.btnSaveTask.Text = "Save Task";
            this.btnSaveTask.Click += new System.EventHandler(this.btnSaveTask_Click);
            // 
            // tlpTaskDate
            // 
            this.tlpTaskDate.ColumnCount = 2;
            this.tlpTaskDate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTaskDate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTaskDate.Controls.Add(this.dtTaskScheduledTime, 1, 0);
            this.tlpTaskDate.Controls.Add(this.dtTaskScheduledDate, 0, 0);
            this.tlpTaskDate.Location = new System.Drawing.Point(731, 26);
            this.tlpTaskDate.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTaskDate.Name = "tlpTaskDate";
            this.tlpTaskDate.RowCount = 1;
            this.tlpTaskDate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTaskDate.Size = new System.Drawing.Size(200, 28);
            this.tlpTaskDate.TabIndex = 13;
            // 
            // pnlShowTasks
            // 
            this.pnlShowTasks.Controls.Add(this.tlpShowTasks);
            this.pnlShowTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlShowTasks.Location = new System.Drawing.Point(3, 133);
            this.pnlShowTasks.Name = "pnlShowTasks";
            this.pnlShowTasks.Size = new System.Drawing.Size(925, 123);
            this.pnlShowTasks.TabIndex = 1;
            // 
            // tlpShowTasks
            // 
            this.tlpShowTasks.ColumnCount = 1;
            this.tlpShowTasks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpShowTasks.Controls.Add(this.grdTasks, 0, 1);
            this.tlpShowTasks.Controls.Add(this.tlpTitleAndButton, 0, 0);
            this.tlpShowTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpShowTasks.Location = new System.Drawing.Point(0, 0);
            this.tlpShowTasks.Name = "tlpShowTasks";
            this.tlpShowTasks.RowCount = 2;
            this.tlpShowTasks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpShowTasks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpShowTasks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpShowTasks.Size = new System.Drawing.Size(925, 123);
            this.tlpShowTasks.TabIndex = 0;
            // 
            // grdTasks
            // 
            this.grdTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdTasks.Location = new System.Drawing.Point(3, 33);
            // 
            // 
            // 
            this.grdTasks.MasterTemplate.AllowAddNewRow = false;
            this.grdTasks.MasterTemplate.AllowCellContextMenu = false;
            this.grdTasks.MasterTemplate.AllowColumnChooser = false;
            this.grdTasks.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdTasks.MasterTemplate.AllowDragToGroup = false;
            this.grdTasks.MasterTemplate.AllowEditRow = false;
            this.grdTasks.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.grdTasks.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grdTasks.MasterTemplate.ShowFilteringRow = false;
            this.grdTasks.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdTasks.Name = "grdTasks";
            this.grdTasks.ShowGroupPanel = false;
            this.grdTasks.Size = new System.Drawing.Size(919, 87);
            this.grdTasks.TabIndex = 2;
            this.grdTasks.Text = "radGridView1";
            // 
            // tlpTitleAndButton
            // 
            this.tlpTitleAndButton.ColumnCount = 3;
            this.tlpTitleAndButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpTitleAndButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTitleAndButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tlpTitleAndButton.Controls.Add(this.lblAppointmentTask, 0, 0);
            this.tlpTitleAndButton.Controls.Add(this.btnAddTask, 2, 0);
            this.tlpTitleAndButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTitleAndButton.Location = new System.Drawing.Point(0, 0);
            this.tlpTitleAndButton.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTitleAndButton.Name = "tlpTitleAndButton";
            this.tlpTitleAndButton.RowCount = 1;
            this.tlpTitleAndButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTitleAndButton.Size = new System.Drawing.Size(925, 30);
            this.tlpTitleAndButton.TabIndex = 3;
            // 
            // lblAppointmentTask
            // 
            this.lblAppointmentTask.AutoSize = true;
            this.lblAppointmentTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAppointmentTask.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAppointmentTask.Location = new System.Drawing.Point(3, 0);
            this.lblAppointmentTask.Name = "lblAppointmentTask";
            this.lblAppointmentTask.Size = new System.Drawing.Size(194, 30);
            this.lblAppointmentTask.TabIndex = 1;
            this.lblAppointmentTask.Text = "Appointment Tasks";
            this.lblAppointmentTask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAddTask
            // 
            this.btnAddTask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddTask.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.new2;
            this.btnAddTask.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddTask.Location = new System.Drawing.Point(812, 3);
            this.btnAddTask.Name = "btnAddTask";
            this.btnAddTask.Size = new System.Drawing.Size(110, 24);
            this.btnAddTask.TabIndex = 2;
            this.btnAddTask.Text = "Add Task";
            this.btnAddTask.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddTask.Click += new System.EventHandler(this.btnAddTask_Click);
            // 
            // dtScheduledTime
            // 
            this.dtScheduledTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtScheduledTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtScheduledTime.Location = new System.Drawing.Point(103, 3);
            this.dtScheduledTime.Name = "dtScheduledTime";
            this.dtScheduledTime.ShowUpDown = true;
            this.dtScheduledTime.Size = new System.Drawing.Size(94, 20);
            this.dtScheduledTime.TabIndex = 8;
            this.dtScheduledTime.ValueChanged += new System.EventHandler(this.dtScheduledTime_ValueChanged);
            // 
            // dtScheduledDate
            // 
            this.dtScheduledDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtScheduledDate.Location = new System.Drawing.Point(3, 3);
            this.dtScheduledDate.Name = "dtScheduledDate";
            this.dtScheduledDate.Size = new System.Drawing.Size(94, 20);
            this.dtScheduledDate.TabIndex = 7;
            this.dtScheduledDate.ValueChanged += new System.EventHandler(this.edtPreparationInstructions_TextChanged);
            // 
            // dtTaskScheduledTime
            // 
            this.dtTaskScheduledTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtTaskScheduledTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtTaskScheduledTime.Location = new System.Drawing.Point(103, 3);
            this.dtTaskScheduledTime.Name = "dtTaskScheduledTime";
            this.dtTaskScheduledTime.ShowUpDown = true;
            this.dtTaskScheduledTime.Size = new System.Drawing.Size(94, 20);
            this.dtTaskScheduledTime.TabIndex = 9;
            this.dtTaskScheduledTime.ValueChanged += new System.EventHandler(this.dtTaskScheduledTime_ValueChanged);
            // 
            // dtTaskScheduledDate
            // 
            this.dtTaskScheduledDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtTaskScheduledDate.Location = new System.Drawing.Point(3, 3);
            this.dtTaskScheduledDate.Name = "dtTaskScheduledDate";
            this.dtTaskScheduledDate.Size = new System.Drawing.Size(94, 20);
            this.dtTaskScheduledDate.TabIndex = 10;
            this.dtTaskScheduledDate.ValueChanged += new System.EventHandler(this.dtTaskScheduled_ValueChanged);
            // 
            // PatientApointmentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpTasks);
            this.Controls.Add(this.pnlTop);
            this.Name = "PatientApointmentControl";
            this.Size = new System.Drawing.Size(931, 409);
            this.pnlTop.ResumeLayout(false);
            this.tlpAppointment.ResumeLayout(false);
            this.tlpAppointment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtPreparationInstructions)).EndInit();
            this.tlpAppointmentDate.ResumeLayout(false);
            this.tlpTasks.ResumeLayout(false);
            this.pnlAddTask.ResumeLayout(false);
            this.tlpAddTask.ResumeLayout(false);
            this.tlpAddTask.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtTaskName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTaskDetails)).EndInit();
            this.flpTaskButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveTask)).EndInit();
            this.tlpTaskDate.ResumeLayout(false);
            this.pnlShowTasks.ResumeLayout(false);
            this.tlpShowTasks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdTasks.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTasks)).EndInit();
            this.tlpTitleAndButton.ResumeLayout(false);
            this.tlpTitleAndButton.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddTask)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
