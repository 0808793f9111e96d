/*
 * A Windows Forms user control that lists the current facility's organization tasks and edits the
 * one picked. LoadTasksToView fills lvTasks from the facility's task collection, which is kept in
 * _tasks, and each row's Tag holds its task. Picking a row sets CurrentTask. That cancels the
 * previous task's unsaved edits, clears the old bindings and binds the form's controls to the new
 * task and to its Schedule, each inside an open edit. Save applies and saves the whole collection
 * and then reloads the list, while Cancel undoes the edit. CheckScheduleType is rerun after each
 * schedule or option change to decide whether the floating-schedule choices are available.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core;
using Telerik.WinControls;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.FuncRoles;
using DortaRex.GalsaNex.Objects;
using Telerik.WinControls.Primitives;
using DortaRex.GalsaNex.Objects.Business.Enums;
using GalsaNex.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Controls.Util;

namespace DortaRex.GalsaNex.UserControls
{
	public partial class TaskCenter : BaseControl
	{

		#region Private Fields

		/// <summary>
		/// The collection every row's task belongs to. Add creates drafts in it, and Save replaces
		/// it with the collection it returns.
		/// </summary>
		OrganizationTasks _tasks;
		OrganizationTask _currentTask;
		/// <summary>
		/// Index of the last row accepted as the selection, or -1 when there is none. When the user
		/// declines to lose unsaved changes, the list is put back on this row.
		/// </summary>
		int _selectedIndex = -1;
		/// <summary>
		/// Set after the user answers No, so the next selection change that reaches the refuse
		/// branch is turned back without a second prompt. That pass resets the flag to false.
		/// </summary>
		bool _supressInforming;
		bool _showDiscontinued;

		#endregion

		#region Public Methods

		public TaskCenter()
		{
			InitializeComponent();
            // The restriction picker is given every role type, no security rights and only the
            // current facility.
            performedByControl.Init(FuncRoleType.All, new SecurityRight[] { }
                , new OrganizationInfoForRoles[] { new OrganizationInfoForRoles(EnvironmentInfo.CurrentFacility) }, GalsaNex.Controls.Simple.FuncRoles.FuncRoleColumns.Name, true);
            // _showDiscontinued is still false here, so only active tasks are listed at first.
            LoadTasksToView(_showDiscontinued);
			// The editing panels stay off until a task is picked or added.
			SetAccessToControls(false);
			ctlScheduleRepeatCode.RepeatCodeChanged += ctlScheduleRepeatCode_RepeatCodeChanged;
			ctlScheduleRepeatTime.RepeatTimeChanged += ctlScheduleRepeatTime_RepeatTimeChanged;
            Objects.Business.Security.UserIdentity.LoggedInUser.CheckAllowed(SecurityRight.EditOrgTask);
		}

		public OrganizationTask CurrentTask
		{
			get
			{
				return _currentTask;
			}
			set
			{
				// Reassigning the same task, as AppendTaskToList does when it reselects a row,
				// neither cancels nor rebinds.
				if (ReferenceEquals( _currentTask,value))
				{
					return;
				}
				if(_currentTask != null && _currentTask.IsDirty)
				{
					//if user selects from list and has previius unsaves data - undo this data
					_currentTask.Cancel();
				}
				// This runs while _currentTask is still the old task, so CleanupBinding
				// unsubscribes its PropertyChanged handler from that task.
				CleanupBinding();
				_currentTask = value;
				if (CurrentTask != null)
				{
					SetupBinding();
					SetAccessToControls(true);
                    // Attachments are keyed by the task's GUID and are offered only for a task
                    // that is not new.
                    if (_currentTask.IsNew)
					{
						btnAttachments.Enabled = false;
					}
					else
					{
						// Lit again after a new task greyed it.
						btnAttachments.Enabled = true;
						btnAttachments.Init(_currentTask.GUID, DocumentReferenceType.FacilityTask, _currentTask.Title, true);
					}
				}
				else
				{
					SetAccessToControls(false);
				}
			}
		}

		#endregion

		#region Private Methods

		private void SetAccessToControls(bool enabled)
		{
			tlDescription.Enabled = enabled;
			tlScheduleLayout.Enabled = enabled;
			btnChangeLog.Enabled = enabled;
		}

		private void SetupBinding()
		{
			// When the task arrives already dirty, no wrapping edit is opened or cancelled, so its
			// pending changes survive the rebinding.
			bool wasDirty = _currentTask.IsDirty;
			if (!wasDirty) _currentTask.BeginEdit();
			txtTask.DataBindings.Add("Text", _currentTask, "Title", false, DataSourceUpdateMode.OnPropertyChanged);
			txtInstructions.DataBindings.Add("Text", _currentTask, "Description", false, DataSourceUpdateMode.OnPropertyChanged);
			dtpStart.DataBindings.Add("Value", _currentTask, "StartDateTime", false, DataSourceUpdateMode.OnPropertyChanged);
			// Only this binding and the restriction list's binding enable formatting.
			dtpEnd.DataBindings.Add("Value", _currentTask, "EndDateTime", true, DataSourceUpdateMode.OnPropertyChanged);
			cbRecordData.DataBindings.Add("Checked", _currentTask, "HasDataToRecord", false, DataSourceUpdateMode.OnPropertyChanged);
			txtWhatDataToRecord.DataBindings.Add("Text", _currentTask, "DataToRecord1", false, DataSourceUpdateMode.OnPropertyChanged);
            ctlDataType.DataBindings.Add("Value", _currentTask, "DataToRecord1ValueType", false, DataSourceUpdateMode.OnPropertyChanged);
			// Mono's binding writes the value it puts in a control back into the task (Record Data's box, the data type's Min
			// and Max one at a time), which marks a task just picked, saved or cancelled dirty: the edit opened above puts its own
			// values back.
			if (!wasDirty) _currentTask.Cancel();
			// Save and Cancel follow IsDirty, and Admin History follows IsOld.
			btnSave.DataBindings.Add("Enabled", _currentTask, "IsDirty", false, DataSourceUpdateMode.OnPropertyChanged);
			btnCancel.DataBindings.Add("Enabled", _currentTask, "IsDirty", false, DataSourceUpdateMode.OnPropertyChanged);
			btnAdminHistory.DataBindings.Add("Enabled", _currentTask, "IsOld", false, DataSourceUpdateMode.OnPropertyChanged);
			// Mono's binding reads IsDirty again only on its own PropertyChanged, which the task does not raise.
			_currentTask.PropertyChanged += CurrentTask_PropertyChanged;
			
			optPrn.DataBindings.Add("IsChecked", _currentTask, "IsPRN", false, DataSourceUpdateMode.OnPropertyChanged);
			optRoutine.DataBindings.Add("IsChecked", _currentTask, "IsRoutine", false, DataSourceUpdateMode.OnPropertyChanged);

			// The schedule controls bind to the task's Schedule, a separate object. That is why
			// the schedule gets its own BeginEdit below and its own Cancel through the task.
			ctlScheduleRepeatCode.DataBindings.Add("RepeatCode", _currentTask.Schedule, "ScheduleRepeatCode", false, DataSourceUpdateMode.OnPropertyChanged);
			ctlScheduleRepeatTime.DataBindings.Add("RepeatTime", _currentTask.Schedule, "ScheduleRepeatTimes", false, DataSourceUpdateMode.OnPropertyChanged);

			ctlAllowCompleationUpTo.DataBindings.Add("OverdueMinutes", _currentTask.Schedule, "MaxEarlyMinutes", false, DataSourceUpdateMode.OnPropertyChanged);
			ctlMarksAsOverdueWhen.DataBindings.Add("OverdueMinutes", _currentTask.Schedule, "PastDueMinutes", false, DataSourceUpdateMode.OnPropertyChanged);
			optRequireResultEveryTime.DataBindings.Add("Checked", _currentTask.Schedule, "RequireEachTime", false, DataSourceUpdateMode.OnPropertyChanged);
			optFloatingSchedule.DataBindings.Add("Checked", _currentTask.Schedule, "IsFloatingSchedule", false, DataSourceUpdateMode.OnPropertyChanged);            
			cbRequireWitness.DataBindings.Add("Checked", _currentTask, "RequireWitness", false, DataSourceUpdateMode.OnPropertyChanged);
			
			performedByControl.DataBindings.Add("RestrictedRoleList", _currentTask, "RestrictedRoleList", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
			// .NET's binding opens the task's and the schedule's edit (IEditableObject.BeginEdit) before it writes a control's
			// value into them, so Cancel undoes the edits (the schedule's first, its repeat code read again); Mono's does not,
			// so they are opened here.
			_currentTask.BeginEdit();
			_currentTask.Schedule.BeginEdit();
		}

		private void CleanupBinding()
		{
			txtTask.DataBindings.ClearBindings();
			txtInstructions.DataBindings.ClearBindings();
			// With the bindings gone, the controls are emptied so a null task leaves no stale text
			// on the form.
			txtTask.Clear();
			txtInstructions.Clear();

            dtpStart.DataBindings.ClearBindings();
            dtpEnd.DataBindings.ClearBindings();
            cbRecordData.DataBindings.ClearBindings();
            txtWhatDataToRecord.DataBindings.ClearBindings();
            ctlDataType.DataBindings.ClearBindings();

			cbRecordData.Checked = false;
			txtWhatDataToRecord.Clear();

			// The handler is removed before the button bindings are cleared. Otherwise a later
			// property change would look up an "Enabled" binding that no longer exists.
			if (_currentTask != null) _currentTask.PropertyChanged -= CurrentTask_PropertyChanged;
			btnSave.DataBindings.ClearBindings();
			btnCancel.DataBindings.ClearBindings();
			btnAdminHistory.DataBindings.ClearBindings();
			btnSave.Enabled = false;
			btnCancel.Enabled = false;
			btnAdminHistory.Enabled = false;

			optPrn.DataBindings.ClearBindings();
			optRoutine.DataBindings.ClearBindings();

			ctlScheduleRepeatCode.DataBindings.ClearBindings();
			// This drops a schedule error left over from the previous task.
			ctlScheduleRepeatCode.ClearError();
			ctlScheduleRepeatTime.DataBindings.ClearBindings();

			ctlAllowCompleationUpTo.DataBindings.ClearBindings();
			ctlMarksAsOverdueWhen.DataBindings.ClearBindings();
			optRequireResultEveryTime.DataBindings.ClearBindings();
			optFloatingSchedule.DataBindings.ClearBindings();
			
			cbRequireWitness.DataBindings.ClearBindings();
			cbRequireWitness.Checked = false;//hardcoded because DataBindings.Clear() is not setting this checkbox to false;	

			performedByControl.DataBindings.ClearBindings();
		}

		private void CurrentTask_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Save and Cancel pull IsDirty again after each task property change, so they light up
			// as soon as an edit begins.
			btnSave.DataBindings["Enabled"].ReadValue();
			btnCancel.DataBindings["Enabled"].ReadValue();
		}

		private void LoadTasksToView(bool showDiscontinued)
		{
			AssistedLivingCenter facility = EnvironmentInfo.CurrentFacility;
			// With no current facility, the list and _tasks are left as they are.
			if (facility == null)
			{
				return;
			}
			try
			{
				Cursor = Cursors.WaitCursor;
				SetAccessToControls(false);
				lvTasks.BeginUpdate();
				_tasks = facility.GetOrganizationTasks(showDiscontinued);
				// The selected task's GUID is kept before the list is rebuilt. AppendTaskToList
				// then reselects the matching task in the freshly fetched collection, which is a
				// different object, so CurrentTask rebinds to it.
				Guid selectedId = (CurrentTask == null) ? Guid.Empty : CurrentTask.GUID;
                lvTasks.Items.Clear();
				lvTasks.Groups.Clear();
				ListViewGroup activeGroup = null;
				ListViewGroup discontinuedGroup = null;
				// Groups are used only when discontinued tasks are shown. Otherwise both groups
				// stay null and rows go straight into the list.
				if (showDiscontinued)
				{
					activeGroup = lvTasks.Groups.Add("lvActive", "Active Tasks");
					discontinuedGroup = lvTasks.Groups.Add("lvDiscontinued", "Discontinued Tasks");
				}
				foreach (OrganizationTask item in _tasks)
				{					
					// A task is active when it ends after today's midnight. For example, one
					// ending today at 08:00 is active, while one ending yesterday or exactly at
					// today's midnight is discontinued and listed only when showDiscontinued is
					// true.
					if (item.EndDateTime > DateTime.Today)
					{
						AppendTaskToList(item, activeGroup, selectedId);
					}
					else if (showDiscontinued)
					{
						AppendTaskToList(item, discontinuedGroup, selectedId);
					}
				}
				if (lvTasks.SelectedItems.Count > 0)
				{
					lvTasks.SelectedItems[0].EnsureVisible();
				}
				else//it will occur when user select new task then change HasDataToRecord checkBox - OnPropertyChanged is changing CurrentTask to null because SortTaskByDataRecording method changed the tasks list order
				{
					// When no row matched the remembered GUID, CurrentTask is set to null. This
					// cancels any dirty edit and disables the editing panels.
					CurrentTask = null;				
				}
			}
			finally
			{
				lvTasks.EndUpdate();
				Cursor = Cursors.Default;
			}
		}

		private void AppendTaskToList(OrganizationTask task, ListViewGroup group, Guid selectedId)
		{
			// Tag carries the task itself, which the selection handler reads back.
			ListViewItem item = new ListViewItem { Text = task.Title, Tag = task };
			item.SubItems.Add(task.Details);
			
			string completed = "";
			
			// A completion today at 14:05 shows "Today at 14:05", and one yesterday shows
			// "Yesterday at" plus the time. Anything older shows just the short date, and no
			// completion leaves the column empty.
			if (task.LastCompletedDateTime != null)
			{
				DateTime lastComplDateTime = task.LastCompletedDateTime.Value;
				if (lastComplDateTime.Date == DateTime.Today)
				{
					completed = "Today at " + lastComplDateTime.ToString("HH:mm");
				}
				else if (lastComplDateTime.Date == DateTime.Today.AddDays(-1))
				{
					completed = "Yesterday at " + lastComplDateTime.ToString("HH:mm");
				}
				else
				{
					completed = lastComplDateTime.ToShortDateString();
				}
			}
			item.SubItems.Add(completed);
			
			if (group != null)
			{
				group.Items.Add(item);
			}
			lvTasks.Items.Add(item);
			// Only the row whose GUID matches the remembered one becomes CurrentTask and is
			// selected and scrolled into view.
			if (selectedId == task.GUID)
			{
				this.CurrentTask = task;
				item.Selected = true;
				item.EnsureVisible();
			}
		}

		private void AddTask()
		{
			if (CurrentTask != null && CurrentTask.IsDirty)
			{
				string message = "You have unsaved changes. If you will proceed they won't be saved." + "\n" + "Do you want to proceed?";
				if (GalsaNex.Controls.Forms.MessageBoxYesNo.ShowMessageBox("Confirmation", message, null, MessageBoxIcon.Warning) != DialogResult.Yes)
				{
					return;
				}
			}
            try
            {
                Cursor = Cursors.WaitCursor;
                // A new draft is created only when nothing is being edited or the task being
                // edited is already saved. Pressing Add while a draft is open reverts that draft
                // instead of adding a second one.
                if (CurrentTask == null || !CurrentTask.IsNew)
                {
                    CurrentTask = _tasks.Add();
                    lvTasks.SelectedItems.Clear();
                    // No row is the draft's, so picking the row picked before asks about the draft as any other row does.
                    _selectedIndex = -1;
                }
                else
                {
                    CurrentTask.Cancel();
                    // Rebound as in CancelTask, so the controls show the draft reverted.
                    CleanupBinding();
                    SetupBinding();
                }
                txtTask.Focus();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
			
		}

		private void SaveTask()
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				// The repeat code's own error is checked first. If it has one, a message is shown
				// and nothing is saved.
				String scheduleError = ctlScheduleRepeatCode.GetError();
				if (!String.IsNullOrEmpty(scheduleError))
				{
					GalsaNex.Controls.Forms.MessageBoxOK.ShowMessageBox("Invalid Schedule", scheduleError, ParentForm);
					return;
				}
				if (CurrentTask != null && CurrentTask.IsValid && CurrentTask.IsSavable)
				{
					bool isNew = this.CurrentTask.IsNew;
					// ApplyEdit commits the edits opened in SetupBinding for the whole collection,
					// and the collection that Save returns replaces _tasks.
					_tasks.ApplyEdit();
					_tasks = _tasks.Save();
					if (isNew)
					{
						// For a new task, the selection is dropped before reloading. The reload
						// then finds no GUID to select, and the form stays empty.
						this.CurrentTask = null;

					}
					// An existing task is found by its GUID in the reloaded list and rebound.
					LoadTasksToView(this.ShowDiscontinued);
				}
				else
				{
					// A task that is valid but not savable falls through here with no message.
					if (!CurrentTask.IsValid)
					{
						GalsaNex.Controls.Forms.MessageBoxOK.ShowObjectCannotBeSaved(CurrentTask, "Task", ParentForm);
						return;
					}
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void CancelTask()
		{
			if (CurrentTask != null)
			{
				// Cancel reverts the open edit. A draft is then removed from the collection and
				// the form is cleared, while a saved task is rebound so its controls show the
				// reverted values and a new edit is opened.
				CurrentTask.Cancel();
				if (CurrentTask.IsNew)
				{
					_tasks.Remove(CurrentTask);
					CurrentTask = null;
				}
				else
				{
					CleanupBinding();
					SetupBinding();
				}
			}
		}

		private void DisableDataRecording(bool turnOffDataRecording)
		{
			// The parameter turns recording off, so passing true disables the description box and
			// the type picker.
			txtWhatDataToRecord.Enabled = !turnOffDataRecording;
			ctlDataType.Enabled = !turnOffDataRecording;	
		}

		private void CheckScheduleType()
		{
			optFloatingSchedule.Enabled = false;
			optNonFloatingSchedule.Enabled = false;
			if (_currentTask != null)
			{
				// The floating options can be turned on only when the pattern is Daily or
				// EveryNDays and the times are Once or EveryNHours (the schedule keeps floating only then). Any other combination keeps both
				// options off.
				if ((_currentTask.Schedule.ScheduleRepeatCode.ScheduleType == ScheduleType.Daily || _currentTask.Schedule.ScheduleRepeatCode.ScheduleType == ScheduleType.EveryNDays))
				{
					if((_currentTask.Schedule.ScheduleRepeatTimes.RepeatType == RepeatType.Once || _currentTask.Schedule.ScheduleRepeatTimes.RepeatType == RepeatType.EveryNHours))
					{
						optFloatingSchedule.Enabled = true;
						optNonFloatingSchedule.Enabled = true;
					}
				}
			}

			// Even when the pattern allows floating, both choices stay off while "show every time
			// it is due" is checked. For example, Daily with Once enables them, but the same
			// pattern with that option checked disables them.
			bool isControlsEnabled = optFloatingSchedule.Enabled && !optRequireResultEveryTime.Checked;
			optNonFloatingSchedule.Enabled = isControlsEnabled;
			optFloatingSchedule.Enabled = isControlsEnabled;

		}

		#endregion

		#region Public Properties

		public bool ShowDiscontinued
		{
			set
			{
				// Only a real change does anything.
				if (_showDiscontinued != value)
				{
					if (CurrentTask!=null && CurrentTask.IsDirty)
					{
						string message = "You have unsaved changes. If you will proceed they won't be saved." + "\n" + "Do you want to proceed?";
						if (GalsaNex.Controls.Forms.MessageBoxYesNo.ShowMessageBox("Confirmation", message, null, MessageBoxIcon.Warning) != DialogResult.Yes)
						{
							// Setting the box back raises CheckedChanged again with the old value.
							// That value equals _showDiscontinued, so the nested call does
							// nothing.
							cbShowDiscontinued.Checked = _showDiscontinued;
							return;
						}
						else
						{
							// Setting CurrentTask to null cancels the unsaved edits before the
							// list is rebuilt.
							CurrentTask = null;
						}
					}
					LoadTasksToView(value);
					// The field is set after loading because LoadTasksToView receives the new
					// value directly.
					_showDiscontinued = value;
				}
			}
			get
			{
				return _showDiscontinued;
			}
		}

		#endregion

		#region Events

		private void cbShowDiscontinued_CheckedChanged(object sender, EventArgs e)
		{
			ShowDiscontinued = cbShowDiscontinued.Checked;
		}

		private void btnAddTask_Click(object sender, EventArgs e)
		{
			AddTask();
			// This rechecks the floating options against the draft's schedule.
			CheckScheduleType();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			SaveTask();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			CancelTask();
		}

		private void cbRecordData_CheckedChanged(object sender, EventArgs e)
		{
			DisableDataRecording(!cbRecordData.Checked);
		}

		private void lvTasks_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lvTasks.SelectedItems != null && lvTasks.SelectedItems.Count > 0)
			{
				// The prompt appears only when moving to a different row while the current task
				// has unsaved changes.
				if (lvTasks.SelectedIndices[0] != _selectedIndex && _currentTask != null && _currentTask.IsDirty)
				{
					DialogResult res = DialogResult.Yes;
					//2 confirmations appeares because last time "do you want to proceed?" schows after scrolling current list
					if (!_supressInforming)
					{
						string message = "You have unsaved changes. If you will proceed they won't be saved." + "\n" + "Do you want to proceed?";
						res = GalsaNex.Controls.Forms.MessageBoxYesNo.ShowMessageBox("Confirmation", message, null, MessageBoxIcon.Warning);
					}
					// The list is put back on the previous row, or left with no selection when
					// there was none.
					if (res == DialogResult.No  || _supressInforming)
					{
						lvTasks.SelectedIndices.Clear();
						if (_selectedIndex >= 0)
						{

							lvTasks.SelectedIndices.Add(_selectedIndex);
						}
						_supressInforming = (res == DialogResult.No);
						return;
					}
					else
					{
						// After a Yes, the unsaved edits are undone before the new task is bound.
						CancelTask();
					}
				}
				CurrentTask = lvTasks.SelectedItems[0].Tag as OrganizationTask;
				// The index is recorded only once the change has been accepted.
				_selectedIndex = lvTasks.SelectedIndices[0];
			}
			// This also runs when the selection is emptied, which disables both floating options
			// when no task is bound.
			CheckScheduleType();
		}

		private void optPrn_IsCheckedChanged(object sender, EventArgs e)
		{
			// A checked PRN toggle turns off the schedule details, its heading and the options.
			bool enable = !optPrn.IsChecked;
			tlDetails.Enabled = enable;
			tlScheduleTime.Enabled = enable;
			tlOptionsDetails.Enabled = enable;
		}

		private void btnChangeLog_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// The history covers OrganizationTask entries for this GUID together with the
				// "OrganizationTaskResult" entries.
				GalsaNex.Controls.Forms.ChangeHistoryDialog.ShowHistory(ParentForm, this.CurrentTask.Title, "OrganizationTask", CurrentTask.GUID, true, new string[] { "OrganizationTaskResult" });
			}
			catch (Exception ex)
			{
				GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(ex, ParentForm);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void ctlScheduleRepeatTime_RepeatTimeChanged(object sender, EventArgs e)
		{
			CheckScheduleType();
		}

		private void ctlScheduleRepeatCode_RepeatCodeChanged(object sender, EventArgs e)
		{
			// .NET's binding shows the schedule's code again once it has written it (the type picked shows the values it stores);
			// Mono's does not.
			ctlScheduleRepeatCode.DataBindings["RepeatCode"].ReadValue();
			CheckScheduleType();
		}

		private void optNotRequireResultEveryTime_CheckedChanged(object sender, EventArgs e)
		{
			CheckScheduleType();
		}

		private void optRequireResultEveryTime_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking this option checks its partner, so one of the pair always stays checked.
			if (!optRequireResultEveryTime.Checked)
			{
				optNotRequireResultEveryTime.Checked = true;
			}
			CheckScheduleType();
		}

		private void optNonFloatingSchedule_CheckedChanged(object sender, EventArgs e)
		{
			CheckScheduleType();
		}

		private void optFloatingSchedule_CheckedChanged(object sender, EventArgs e)
		{
			if (!optFloatingSchedule.Checked)
			{
				// The same pairing rule applies to the floating and non-floating choices.
				optNonFloatingSchedule.Checked = true;
			}	
			CheckScheduleType();
		}

        private void btnAdminHistory_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The history dialog is opened modelessly over the parent form, using the task's
                // GUID, title and DataToRecord1. Any failure is shown through the exception
                // dialog.
                GalsaNex.Controls.Forms.FacilityTaskHistoryDialog dlg = new GalsaNex.Controls.Forms.FacilityTaskHistoryDialog(_currentTask.GUID, _currentTask.Title, _currentTask.DataToRecord1);
                dlg.Show(ParentForm);
            }
            catch (Exception ex)
            {
                GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally { this.Cursor = Cursors.Default; }
        }

        #endregion

    }
}
