/*
 * Lets a user browse and maintain the tasks of one patient, switching between an editable list of
 * incomplete tasks and a read-only list of completed tasks within a date range. Assigning Patient
 * drives RefreshTaskList, which reloads the grid and calls SetCurrentTask to pick a task, bind it
 * to taskBindingSource and open an edit on it. Grid row changes rebind the chosen task the same
 * way. Binding changes flow back through taskBindingSource_CurrentItemChanged and the DataChanged
 * handler to enable Save and Undo. Save, delete and view switches all end by calling
 * RefreshTaskList again. _currentTask, _showScheduled and _dataUpdating are the state these paths
 * share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;

using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.ReadOnly;
using PatientInfo = DortaRex.GalsaNex.Objects.ReadOnly.PatientInfo;
using DortaRex.GalsaNex.Core.CSLACore;
using GalsaNex.Security;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    public partial class TaskMaintenance : Base, IPatientLazyLoadControl
    {
        /// <summary>
        /// Null until a patient is set; every refresh path checks it before touching the patient's
        /// tasks.
        /// </summary>
        PatientInfo _patient;
        /// <summary>
        /// Editable task bound to the editor and details panels; SetCurrentTask and the row-change
        /// handler both replace it, each time followed by BeginEdit.
        /// </summary>
        Objects.Business.Task _currentTask;
        /// <summary>
        /// True shows incomplete tasks and the editor; false shows completed tasks in the date
        /// range and the read-only details. The two toggle handlers keep it in step with the
        /// toggles.
        /// </summary>
        bool _showScheduled = true;
        /// <summary>
        /// Set while the reminder combo is filled from the task, so UpdateReminderMinutes does not
        /// write that value back into the task.
        /// </summary>
        bool _dataUpdating = false;
        /// <summary>
        /// Minutes relative to the scheduled time; negative entries in the reminder list are
        /// labelled as before and positive ones as after, so -15 is the "15 minutes" entry. New
        /// tasks start with it.
        /// </summary>
        private const int DEFAULT_TASK_REMINDER = -15;

        public TaskMaintenance()
        {
            InitializeComponent();
            this.scheduledTimeDateTimePicker.CustomFormat = DateFormat.ShortDateTimeFormat;
            ControlsCommon.FixGridDateFormats(taskListGridView, DateFormat.ShortDateTimeFormat);
            // The completed-task range starts as the last seven days up to today.
            this.startDatePicker.Value = DateTime.Now.AddDays(-7);
            this.endDatePicker.Value = DateTime.Now;

            // With no patient yet, this shows the scheduled view and lets RefreshTaskList clear
            // the grid and disable the buttons.
            ToggleControlPanels();

            var durations = new List<DurationItem> {
                    new DurationItem(0, "0 minutes"),
                    new DurationItem(-5, "5 minutes"),
                    new DurationItem(-10, "10 minutes"),
                    new DurationItem(DEFAULT_TASK_REMINDER, "15 minutes"),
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
                    new DurationItem(60, "1 hour after")};

            // Filling the combo raises SelectedValueChanged, but UpdateReminderMinutes returns at
            // once here because _currentTask is still null.
            cbReminderMinutes.DataSource = durations;
            this.cbReminderMinutes.ValueMember = "Duration";
            this.cbReminderMinutes.DisplayMember = "Title";
            this.cbReminderMinutes.SelectedValue = DEFAULT_TASK_REMINDER;

            // Save and Undo are recomputed whenever the base raises DataChanged for an edit of the
            // bound task.
            DataChanged += TaskMaintenance_DataChanged;
        }

        private void TaskMaintenance_DataChanged(object sender, EventArgs e)
        {
            // Save and Undo turn on together, and only for a task that passes its own validation
            // while online and editable.
            this.saveButton.Enabled = undoButton.Enabled = (_currentTask?.IsValid ?? false) && !_offline && CanEdit;
        }

        public Objects.ReadOnly.PatientInfo Patient
        {
            get { return _patient; }
            // The old task is dropped before the refresh, so the button state computed in
            // RefreshTaskList never refers to another patient's task. A null patient disables the
            // whole control.
            set
            {
                _currentTask = null;
                _patient = value;
                this.Enabled = _patient != null;
                RefreshTaskList();
            }
        }

        public bool CanEdit
        {
            // Needs both a patient and the EditTasks right for that patient; false with no
            // patient.
            get { return _patient != null && IsAllowed(SecurityRight.EditTasks, _patient); }
        }

        /// <summary>
        /// Guid.Empty forces a new task. Null selects the first grid row. Any other value selects
        /// the matching row, falling back to the first row if none matches. With no rows, every
        /// case ends in a new task. Requires _patient to be non-null.
        /// </summary>
        private void SetCurrentTask(Guid? taskGuid)
        {
            #region Set current task
            GridViewRowInfo rowInfo = null;
            Objects.Business.Task task = null;

            if (taskGuid != Guid.Empty)
            {
                rowInfo = taskListGridView.RowCount > 0 ? taskListGridView.ChildRows[0] : null;
                task = rowInfo != null ? ((Objects.ReadOnly.TaskInfo)rowInfo.DataBoundItem).GetTask() : null;

                if (taskGuid.HasValue)
                {
                    foreach (GridViewRowInfo r in taskListGridView.Rows)
                    {
                        var currentInfo = (Objects.ReadOnly.TaskInfo)r.DataBoundItem;
                        System.Guid id = currentInfo.TaskGuid;

                        if (id.Equals(taskGuid.Value))
                        {
                            task = currentInfo.GetTask();
                            rowInfo = r;
                            break;
                        }
                    }
                }
            }
            #endregion

            // The fallback covers Guid.Empty, an empty grid, and a missing first row.
            _currentTask = task ?? _patient.Patient.CreateTask();

            if (_currentTask.IsNew) { _currentTask.ReminderMinutes = DEFAULT_TASK_REMINDER; }

            this.taskBindingSource.DataSource = _currentTask;
            // .NET's binding begins an edit on each task the binding source is given, Mono's only on the first: Undo
            // (CancelEdit) undid nothing on a task picked after another, after a save, or after an Undo.
            _currentTask.BeginEdit();
            // An edit is watched from here, not only once a row change came: with a single task no row change comes.
            RaiseDataChangedEvents = true;
            #region Set grid current row selection
            this.taskListGridView.TableElement.BeginUpdate();
            // A new task leaves the grid without a current row, so the editor shows only the blank
            // task. BeginUpdate and EndUpdate batch the grid's refresh around the change.
            this.taskListGridView.CurrentRow = _currentTask.IsNew ? null : rowInfo;
            this.taskListGridView.TableElement.EndUpdate();
            #endregion
        }

        /// <summary>
        /// With no argument, the current row's task is kept selected across the reload where it
        /// still exists.
        /// </summary>
        private void RefreshTaskList(Guid? taskGuid = null)
        {
            if (_patient != null)
            {
                // Column 2 is the scheduled-time column, so the newest scheduled tasks come first.
                taskListGridView.Columns[2].Sort(RadSortOrder.Descending, false);

                if (!taskGuid.HasValue && taskListGridView.CurrentRow != null)
                {
                    taskGuid = (taskListGridView.CurrentRow.DataBoundItem as TaskInfo)?.TaskGuid;
                }
                try
                {
                    // The row-change handler is detached while the data source changes so
                    // rebinding does not load and edit tasks on its own; SetCurrentTask makes the
                    // selection afterwards. The finally re-attaches it even if loading throws.
                    taskListGridView.CurrentRowChanged -= new CurrentRowChangedEventHandler(taskListGridView_CurrentRowChanged);
                    // The completed range runs from midnight of the start date to the last tick of
                    // the end date, so an end date picked at any hour yields 23:59:59.9999999 of
                    // that day.
                    if (_showScheduled)
                        taskListGridView.DataSource = _patient.Patient.GetIncompletedTasks();
                    else
                        taskListGridView.DataSource = _patient.Patient.GetCompletedTasks(
                                              startDatePicker.Value.Date, endDatePicker.Value.Date.AddDays(1).AddTicks(-1));
                }
                finally
                {
                    taskListGridView.CurrentRowChanged += new CurrentRowChangedEventHandler(taskListGridView_CurrentRowChanged);
                }

                SetCurrentTask(taskGuid);
                // Delete needs a saved task. Save and Undo start enabled only for a new task; for
                // an existing task they wait for an edit.
                this.newButton.Enabled = (_offline) ? false : CanEdit;
                this.deleteButton.Enabled = _currentTask?.IsNew == false;
                taskEditorPanel.Enabled = (_offline) ? false : CanEdit;
                saveButton.Enabled = _currentTask?.IsNew ?? false;
                undoButton.Enabled = _currentTask?.IsNew ?? false;
            }
            else  // patient not selected
            {
                taskListGridView.DataSource = null;
                newButton.Enabled = false;
                deleteButton.Enabled = false;
                taskEditorPanel.Enabled = false;
                saveButton.Enabled = false;
                undoButton.Enabled = false;
            }
        }

        private void newButton_Click(object sender, EventArgs e)
        {
            // A blank new task is already bound, so the user is sent to its name rather than being
            // given another one.
            if (_currentTask?.IsNew == true)
            {
                taskNameTextBox.Focus();
                return;
            }

            SetCurrentTask(Guid.Empty);
            taskNameTextBox.Focus();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Detached while saving so binding traffic from ApplyEdit and the refresh cannot
                // re-enable the buttons midway; the finally restores it on every path.
                DataChanged -= TaskMaintenance_DataChanged;

                if (string.IsNullOrWhiteSpace(_currentTask.TaskName))
                {
                    MessageBoxOK.ShowMessageBox("Invalid Entry", "You must enter a Task Name.", this.ParentForm, MessageBoxIcon.Warning);
                    // A whitespace-only name is cleared so the box is empty when focus returns to
                    // it.
                    taskNameTextBox.ResetText();
                    taskNameTextBox.Focus();
                }
                else
                {
                    _currentTask.ApplyEdit();
                    // SaveRemote returns the saved object, which replaces the edited one; its
                    // TaskGuid then selects the same task after reloading, including a task that
                    // was new.
                    _currentTask = _currentTask.SaveRemote();
                    RefreshTaskList(_currentTask.TaskGuid);
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                DataChanged += TaskMaintenance_DataChanged;
                Cursor = Cursors.Default;
            }
        }

        private void taskListGridView_CurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Suppressed while the new task is bound so the rebinding itself is not treated as
                // a user edit.
                RaiseDataChangedEvents = false;
                TaskInfo task = taskListGridView.CurrentRow?.DataBoundItem as TaskInfo;

                // A null current row, such as an empty grid, keeps the previous task bound.
                if (task != null) { this.taskBindingSource.DataSource = _currentTask = task.GetTask(); _currentTask.BeginEdit(); }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                RaiseDataChangedEvents = true;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs when the bound task or one of its properties changes, so the Save and Undo state
        /// follows the task's IsSavable and the reminder and "by" labels follow the task.
        /// </summary>
        private void taskBindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
            try
            {
                this.saveButton.Enabled = undoButton.Enabled = _currentTask.IsSavable && !_offline && CanEdit;
                _dataUpdating = true;

                // The stored minutes are mapped through TaskReminderUpgrader before they are shown
                // in the combo.
                var foundValue = TaskReminderUpgrader.FindNearestPosibleReminder(_currentTask.ReminderMinutes);
                cbReminderMinutes.SelectedValue = foundValue;

                FillContactInfo(_currentTask.CreatedByContactGUID, lblEnteredBy);
                FillContactInfo(_currentTask.CompletedByContactGUID, lblCompletedBy);
            }
            finally
            {
                _dataUpdating = false;
            }
        }

        private void undoButton_Click(object sender, EventArgs e)
        {
            try
            {
                DataChanged -= TaskMaintenance_DataChanged;
                // CancelEdit restores the snapshot taken by the last BeginEdit. Reopening the edit
                // gives the next Undo a snapshot of its own.
                _currentTask.CancelEdit();
                _currentTask.BeginEdit();
            }
            finally
            {
                DataChanged += TaskMaintenance_DataChanged;
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (taskListGridView.CurrentRow != null)
            {
                // A fresh editable copy is fetched from the selected row, independent of
                // _currentTask.
                var task = ((Objects.ReadOnly.TaskInfo)taskListGridView.CurrentRow.DataBoundItem).GetTask();

                if (MessageBoxYesNo.ShowMessageBox("Delete Task", "Are you sure you want to permanately delete the task named '" + task.TaskName + "'?", ParentForm) == DialogResult.Yes)
                {
                    // Delete only marks the task; ApplyEdit commits the edit and SaveRemote
                    // performs the removal.
                    task.Delete();
                    task.ApplyEdit();
                    task.SaveRemote();
                    // Moves to the row above. If the deleted row was the first, null comes back,
                    // so RefreshTaskList takes the deleted row's guid from the still-current row,
                    // finds no match after reloading, and falls back to the first row.
                    RefreshTaskList(GetPreviousTaskGuid());
                }
            }
        }

        /// <summary>
        /// Walks ChildRows, the rows in displayed order. A current row at index 3 yields the task
        /// at index 2. A current row at index 0, or no current row (index -1 becoming -2), yields
        /// null.
        /// </summary>
        private Guid? GetPreviousTaskGuid()
        {
            int index = -1;
            for (int i = 0; i < taskListGridView.ChildRows.Count; i++)
            {
                if (taskListGridView.ChildRows[i].IsCurrent)
                {
                    index = i;
                    break;
                }
            }
            index--;

            TaskInfo task = null;
            if (index >= 0)
            {
                task = (TaskInfo)taskListGridView.ChildRows[index].DataBoundItem;
            }

            return task?.TaskGuid;
        }

        private void scheduledTasksButton_Click(object sender, EventArgs e)
        {
            _showScheduled = true;
            ToggleControlPanels();
        }

        private void completedTasksButton_Click(object sender, EventArgs e)
        {
            _showScheduled = false;
            ToggleControlPanels();
        }

        private void ToggleControlPanels()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                this.SuspendLayout();
                // The date pickers are disabled during the switch and re-enabled in the finally.
                startDatePicker.Enabled = this.endDatePicker.Enabled = false;

                if (_showScheduled)
                {
                    scheduledControlsPanel.Visible = true;
                    completedTasksControlsPanel.Visible = false;
                    taskEditorPanel.Visible = true;
                    taskViewDetailsPanel.Visible = false;
                }
                else
                {
                    scheduledControlsPanel.Visible = false;
                    completedTasksControlsPanel.Visible = true;
                    taskEditorPanel.Visible = false;
                    taskViewDetailsPanel.Visible = true;
                }
                // Clearing the row stops RefreshTaskList carrying the other view's selection
                // across, so the first row of the new list is chosen.
                taskListGridView.CurrentRow = null;
                RefreshTaskList();
            }
            finally
            {
                this.ResumeLayout();
                startDatePicker.Enabled = this.endDatePicker.Enabled = true;
                Cursor = Cursors.Default;
            }

            // Columns 3 to 5 follow the grid's column order: result, completed time and completed
            // by.
            for (int i = 3; i < 6; i++)
            {
                // Make Completed Time, Result, and CompletedBy columns
                // visible only in completed tasks view and invisible in 
                // the scheduled tasks view.
                taskListGridView.Columns[i].IsVisible = !_showScheduled;
            }
        }

        void FillContactInfo(Guid? contactGuid, Label destLabel)
        {
            UserInfo_Name user = null;
            // A missing guid or an unknown user produces an empty label.
            if (contactGuid != null)
            {
                user = Util.DataCache.GetUser((Guid)contactGuid);
            }

            if (user != null)
            {
                destLabel.Text = "by " + user.FullName;
                destLabel.Visible = true;
            }
            else
            {
                destLabel.Text = "";
            }
        }

        private void datePicker_ValueChanged(object sender, EventArgs e)
        {
            // Every change to either date reloads the completed list immediately.
            RefreshTaskList();
        }

        private void datePicker_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both errors are cleared first, so once the dates are in order again a leftover error
            // on the other picker disappears.
            errorProvider1.SetError(startDatePicker, string.Empty);
            errorProvider1.SetError(endDatePicker, string.Empty);
            if (this.startDatePicker.Value.Date > this.endDatePicker.Value.Date)
            {
                this.errorProvider1.SetError(sender as Control, "Start Date must be on or before End Date");
                // Cancelling keeps focus on the picker until start is on or before end.
                e.Cancel = true;
            }
        }

        private void toggleScheduled_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Only becoming checked acts. Unchecking the other toggle raises that toggle's
                // handler, which then does nothing, so ToggleControlPanels runs once per switch.
                if (toggleScheduled.IsChecked)
                {
                    _showScheduled = toggleScheduled.IsChecked;
                    toggleCompleted.IsChecked = !toggleScheduled.IsChecked;

                    ToggleControlPanels();
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void toggleCompleted_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (toggleCompleted.IsChecked)
                {
                    _showScheduled = !toggleCompleted.IsChecked;
                    toggleScheduled.IsChecked = !toggleCompleted.IsChecked;
                    ToggleControlPanels();
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        public override void SetOfflineState(bool offline)
        {
            // Mirrors the New and Delete rules of RefreshTaskList so going offline or online
            // updates them before the base applies its own state.
            this.newButton.Enabled = (offline) ? false : CanEdit;
            this.deleteButton.Enabled = _currentTask?.IsNew == false;

            base.SetOfflineState(offline);
        }

        private void cbReminderMinutes_SelectedValueChanged(object sender, EventArgs e)
        {
            UpdateReminderMinutes();
        }

        private void UpdateReminderMinutes()
        {
            if (_dataUpdating || _currentTask == null) { return; }

            // The combo holds DurationItem.Duration values, which are ints, so SelectedValue
            // unboxes straight into the task's reminder.
            _currentTask.ReminderMinutes = (int)cbReminderMinutes.SelectedValue;

            this.saveButton.Enabled = undoButton.Enabled = (_currentTask?.IsValid ?? false) && !_offline && CanEdit;
        }

        private void btnPrint_PrintClick(object sender, EventArgs e)
        {
            string title = GenerateTitle();
         
            this.ExecuteLongOperation(() =>
                {
                    Dictionary<string, string> customRounder = new Dictionary<string, string>();
                    // Keys are grid column names, so printed scheduled and completed times include
                    // the time of day as well as the date.
                    customRounder.Add("ScheduledTime0", "{0:dd-MMM-yyyy h:mm tt}");
                    customRounder.Add("CompletedTime0", "{0:dd-MMM-yyyy h:mm tt}");
                    RadGridViewHelper.PrintGrid(this.ParentForm, taskListGridView, title, customRounder, true);
                });
        }

        private void btnPrint_EportCSVClick(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() =>
            {
                RadGridViewHelper.ExportToCSV(this.taskListGridView, GenerateTitle());
            });
        }

        private string GenerateTitle()
        {
            string title;
            if(toggleCompleted.IsChecked)
            {
                title = "COMPLETED TASKS";
            }
            else
            {
                title = "CURRENT TASKS";
            }
            // The title takes two lines, the list kind and then the patient's name in upper case;
            // a patient must be set.
            return title + "\n" + this.Patient.PatientFullName.ToUpper();
                
        }

        private void taskListGridView_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Every DateTime cell is shown in the culture's general short date and time format,
            // whatever format string its column sets.
            if ((e.CellElement.Value != null) && (e.CellElement.Value is DateTime))
            {
                e.CellElement.Text = string.Format("{0:g}", e.CellElement.Value);
            }
        }
    }
}
