/*
 * Shows two grids of facility tasks: current ones taken from OrganizationTaskMonitor, and upcoming
 * ones for the period picked in cboShow. LoadTaskToDashboards fills both lists. Each list is
 * sorted with CompareTasks, wrapped, and bound through an ObservableCollection. After that,
 * wrapper events and the add dialog change the collections in place: they remove or insert at a
 * compared position, then renumber Index. Each wrapper's Index must equal its position in its
 * collection, because UpdateSortOrderFor removes by it. The Task Center button only raises
 * ShowNotificationConsole.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using DortaRex.GalsaNex.Objects.Business.Security;
using Telerik.WinControls.UI;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Controls.FacilityTasks
{
	public partial class FacilityTasksDashboard : UserControl
	{
		#region Fields

		/// <summary>
		/// Rebuilt by PrepareAction before each load and handed to every wrapper; both stay null
		/// when the parent is not a DropDownContainer.
		/// </summary>
		private Action _prepAction;
		private Action _postAction;

		/// <summary>
		/// Kept so AddTaskToList can tell whether a newly added task falls inside the upcoming
		/// range being shown.
		/// </summary>
		private QueryingPeriodType   _periodForFuture;
		/// <summary>
		/// Used as the grid data sources; replaced on each full load and changed in place after
		/// that.
		/// </summary>
		private ObservableCollection<WrapperForTaskForUsingInGrid> _currentTasks;
		private ObservableCollection<WrapperForTaskForUsingInGrid> _futureTasks;

		#endregion
        /// <summary>
        /// Raised by the Task Center button; the control does nothing else for it.
        /// </summary>
        public event EventHandler ShowNotificationConsole;

		/// <summary>
		/// Each grid shows one task per row, as a cell of the task's wrapper; the upcoming list is
		/// for today until another period is picked.
		/// </summary>
		public FacilityTasksDashboard()
		{
			InitializeComponent();
			foreach (var grid in new[] { grdCurrentTasks, grdFutureTasks })
			{
				grid.MasterTemplate.Columns.Add(new ColumnForFacilityTaskDashboard(nameof(WrapperForTaskForUsingInGrid.ThisData)));
				// Each row is a fixed 50 pixels high.
				grid.TableElement.RowHeight = 50;
			}
			cboShow.Items.AddRange(new object[] { QueryingPeriodType.CurrentShift, QueryingPeriodType.Today, QueryingPeriodType.Next3Days, QueryingPeriodType.Next7Days });
			// Setting this raises cboShow_SelectedIndexChanged, which is already wired, so the
			// upcoming list loads here if a facility is set.
			cboShow.SelectedItem = QueryingPeriodType.Today;
			// Rights are checked again on every visibility change, so the buttons follow the
			// current user; with no user logged in they keep their last state.
			VisibleChanged += FacilityTasksDashboard_VisibleChanged;
		}

		private void FacilityTasksDashboard_VisibleChanged(object sender, EventArgs e)
		{
			if (UserIdentity.LoggedInUser != null)
			{
                btnAdd.Enabled = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ScheduleNewTask);
                btnOpenTaskCenter.Enabled = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditOrgTask);
            }
		}

		public void LoadTaskToDashboards()
		{
			try
			{
				Cursor = Cursors.WaitCursor;

				// Requires a logged in user, since the property is read without a null check.
				chkShowTasksForOtherUsers.Visible = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ViewOrgTaskAssignedOnOtherUsers);

				LoadCurrentTasks();
				// Read again from the combo so that _periodForFuture matches the selection used
				// for the reload.
				_periodForFuture = (QueryingPeriodType)cboShow.SelectedItem;
				LoadFutureTasks(_periodForFuture);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void btnOpenTaskCenter_Click(object sender, EventArgs e)
		{
            if (ShowNotificationConsole != null)
			{
                ShowNotificationConsole(this, EventArgs.Empty);
			}
		}

		private void LoadCurrentTasks()
		{
			// Marshals the call to the UI thread, because the grid and cursor may only be touched
			// there.
			if (InvokeRequired)
			{
				Invoke(new Action(LoadCurrentTasks));
				return;
			}

			// Without a facility nothing is loaded, and the grid keeps its old rows.
			if (EnvironmentInfo.CurrentFacility == null) return;

			// The previous cursor is restored rather than Default, since a caller may already show
			// a wait cursor.
			var prevCursor = Cursor;
			try
			{
				Cursor = Cursors.WaitCursor;
				//load all tasks
				OrganizationTaskMonitor.Instance.LoadCurrentTasks();

				var tasks = OrganizationTaskMonitor.Instance.CurrentTasks.Select(x =>
					 {
						 return new WrapperForTaskForUsingInGrid(x);
					 }).ToList();
				// Must run before PrepareWrapper so each wrapper gets actions that match the
				// current parent.
				PrepareAction();
				tasks.Sort(CompareTasks);
				tasks.ForEach(x => PrepareWrapper(x, true));
				// Indexes are assigned only after sorting, so they match grid positions.
				UpdateIndexes(tasks);

				_currentTasks = new ObservableCollection<WrapperForTaskForUsingInGrid>(tasks);
				grdCurrentTasks.SuspendLayout();
				grdCurrentTasks.DataSource = _currentTasks;
			}
			finally
			{
				grdCurrentTasks.ResumeLayout();
				Cursor = prevCursor;
			}
		}

		private void UpdateIndexes(IList<WrapperForTaskForUsingInGrid> list)
		{
			var i = 0;
			foreach (var elem in list)
			{
				elem.Index = i;
				i++;
			}
		}

		/// <summary>
		/// Orders tasks in this way: tasks assigned to the logged in user come first, then overdue
		/// tasks by OverdueDateTime, then all others by DueDateTime. For example, two tasks of
		/// other users, neither overdue, due at 9:00 and 10:00, compare as -1, so the 9:00 task
		/// comes first. DueDateTime must have a value.
		/// </summary>
		private int CompareTasks(WrapperForTaskForUsingInGrid left, WrapperForTaskForUsingInGrid right)
		{
			//First are tasks assigned to the logged in user
			var loggedInGUID = UserIdentity.LoggedInUser.ContactGUID;
			if (left.AssignedUserId == loggedInGUID && right.AssignedUserId != loggedInGUID) return -1;
			if (left.AssignedUserId != loggedInGUID && right.AssignedUserId == loggedInGUID) return 1;

			var leftState = left.State;
			var rightState = right.State;

			//Then overdue tasks
			if (leftState == TaskState.Overdue && rightState != TaskState.Overdue) return -1;
			if (leftState != TaskState.Overdue && rightState == TaskState.Overdue) return 1;

			//Overdue tasks sorted by overdue time
			if (leftState == TaskState.Overdue)
			{
				// Equal overdue times fall through to the due time comparison.
				var overdue = left.OverdueDateTime.CompareTo(right.OverdueDateTime);
				if (overdue != 0) return overdue;
			}

			//Then tasks sorted by due
			return left.DueDateTime.Value.CompareTo(right.DueDateTime.Value);
		}

		private void LoadFutureTasks(QueryingPeriodType period)
		{
			if (InvokeRequired)
			{
				// The period is captured in the lambda, so the marshalled call reloads the same
				// range.
				Invoke(new Action(() => LoadFutureTasks(period)));
				return;
			}
			if (EnvironmentInfo.CurrentFacility == null) return;
			var prevCursor = Cursor;
			try
			{
				Cursor = Cursors.WaitCursor;
				//load all tasks
				var tasks =
					EnvironmentInfo.CurrentFacility.GetResultsForCurrentTask(chkShowTasksForOtherUsers.Checked, period)
								   .Select(x =>
									{
										return new WrapperForTaskForUsingInGrid(x);
									}).ToList();
				PrepareAction();
				tasks.Sort(CompareTasks);
				tasks.ForEach(x => PrepareWrapper(x, false));
				UpdateIndexes(tasks);
				_futureTasks = new ObservableCollection<WrapperForTaskForUsingInGrid>(tasks);
				grdFutureTasks.SuspendLayout();
				grdFutureTasks.DataSource = _futureTasks;
			}
			finally
			{
				grdFutureTasks.ResumeLayout();
				Cursor = prevCursor;
			}
		}

		/// <summary>
		/// Both lists send completion to the same handler. Reassignment handlers differ so that the
		/// re-sort hits the right list. Upcoming tasks cannot be completed.
		/// </summary>
		private void PrepareWrapper(WrapperForTaskForUsingInGrid wrapper, bool forCurrent)
		{
			wrapper.SetPrepAndPostAction(_prepAction, _postAction);
			wrapper.TaskHaveBeenCompleted += taskUnit_TaskHaveBeenCompleted;
			if (forCurrent)
			{
				wrapper.TaskHasNewAssignedPerson += taskUnit_CurrentTaskHasNewAssignedPerson;
			}
			else
			{
				wrapper.TaskHasNewAssignedPerson += taskUnit_FutureTaskHasNewAssignedPerson;
				wrapper.DisableCompletion();
			}
		}

		private void UpdateSortOrderFor(WrapperForTaskForUsingInGrid taskWrapper, bool forCurrent)
		{
			var grid = forCurrent ? grdCurrentTasks : grdFutureTasks;
			try
			{
				Cursor = Cursors.WaitCursor;
				grid.SuspendLayout();

				var collection = forCurrent ? _currentTasks : _futureTasks;
				// Taken before removal so the code can check whether the row actually moved.
				var oldIndex = taskWrapper.Index;
				//remove from collection
				collection.RemoveAt(taskWrapper.Index);

				var place = -1;
                // Searches the collection without the task, so its own old place is not counted.
                place = FindPlaceToInsert(taskWrapper, collection);
                
				// Example: four items, the task removed from index 1, and no remaining item sorts
				// after it, so place = 3, the end.
				if (place == -1)//collection is empty or should be added to end of list;
					place = collection.Count;
				
				collection.Insert(place, taskWrapper);
				UpdateIndexes(collection);
				if (place != oldIndex)
					grid.Rows[place].EnsureVisible();
				// Refreshing the single column redraws the rows after the collection changed.
				grid.MasterTemplate.Refresh(new[] {grid.Columns[0]});
			}
			finally
			{
				grid.ResumeLayout();
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Returns the index of the first item that sorts after the given task, so equal items keep
		/// the new one behind them. Returns -1 when none does, which includes an empty list.
		/// Example: for [A, B, C] where only C sorts after the task, the result is 2.
		/// </summary>
		private int FindPlaceToInsert(WrapperForTaskForUsingInGrid taskWrapper, ObservableCollection<WrapperForTaskForUsingInGrid> tasks)
		{
			var place = 0;
			foreach (var task in tasks)
			{
                var compareResult = CompareTasks(task, taskWrapper);
				if (compareResult > 0)
					return place;
				place++;
			}
			return -1;
		}

		private void PrepareAction()
		{
			// Freeze is applied only when hosted in a DropDownContainer; otherwise wrappers get
			// null actions.
			var dashboard = Parent as Notifications.PictureBoxDropDownControl.DropDownContainer;
			_prepAction = null;
			_postAction = null;
			if (dashboard != null)
			{
				_prepAction = () =>
					  {
						  dashboard.Freeze = true;
						  Cursor = Cursors.WaitCursor;
					  };
				_postAction = () =>
					  {
						  dashboard.Freeze = false;
						  Cursor = Cursors.Default;
					  };
			}
		}

		private void ShowAddingNewTaskDialog()
		{
			var dashboard = Parent as Notifications.PictureBoxDropDownControl.DropDownContainer;
			if (dashboard == null)
				throw new Exception("Invalid parent is set for FacilityTaskDashboard.");
			try
			{
				Cursor = Cursors.WaitCursor;
				dashboard.Freeze = true;
				using (var dialog = new AdHocAddingOrgTaskDialog())
				{
					if (dialog.ShowDialog() == DialogResult.OK)
					{
						var cluster = dialog.TaskCluster;
						AddTaskToList(cluster);
					}
				}
			}
			finally
			{
				dashboard.Freeze = false;
				Cursor = Cursors.Default;
			}
		}

		private void RemoveCompletedTaskFromList(WrapperForTaskForUsingInGrid taskWrapper)
		{
			try
			{
				// Only current tasks can be completed, because upcoming wrappers have completion
				// disabled.
				Cursor = Cursors.WaitCursor;
                //remove from monitor
                OrganizationTaskMonitor.Instance.RemoveCompletedTask(taskWrapper.TaskCluster);
                //Of course it is in current tasks.
                _currentTasks.Remove(taskWrapper);
				UpdateIndexes(_currentTasks);
				grdCurrentTasks.MasterTemplate.Refresh(new[] {grdCurrentTasks.Columns[0]});
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void AddTaskToList(OrganizationTaskCluster taskCluster)
		{
			var curPeriod = ResultPeriod.PrepareResultPeriod(QueryingPeriodType.Today);
			var futurePeriod = ResultPeriod.PrepareResultPeriod(_periodForFuture);
			// A task becomes current at its due time minus MaxEarlyMinutes; for example, due 14:00
			// with 30 minutes gives 13:30. It is dropped if that is after the end of the upcoming
			// period, goes to the current list if at or before now, and to the upcoming list
			// otherwise.
			var startOverdue = taskCluster.DueDateTime.Value.AddMinutes(-taskCluster.MaxEarlyMinutes.Value);
			if (startOverdue > futurePeriod.Until)
			{
				return;
			}
			var current = startOverdue <= curPeriod.Now;
			var grid = current ? grdCurrentTasks : grdFutureTasks;

			try
			{
				Cursor = Cursors.WaitCursor;
				if (current)
				{
					//add to monitor
					OrganizationTaskMonitor.Instance.AddNewTask(taskCluster);
				}
				var collection = current ? _currentTasks : _futureTasks;
				var wrapper = new WrapperForTaskForUsingInGrid(taskCluster);
				PrepareWrapper(wrapper, current);
				//Find where the task belongs in collection
				var place = FindPlaceToInsert(wrapper, collection);
				grid.SuspendLayout();
				if (!current)
				{
					wrapper.DisableCompletion();
				}
				if (place != -1)
				{
					collection.Insert(place, wrapper);
				}
				else
				{
					collection.Add(wrapper);
					place = collection.Count - 1;
				}
				UpdateIndexes(collection);
				// The new row is always scrolled into view so that the user sees the added task.
				grid.Rows[place].EnsureVisible();
				grid.MasterTemplate.Refresh(new[] {grid.Columns[0]});
			}
			finally
			{
				grid.ResumeLayout();
				Cursor = Cursors.Default;
			}
		}

		#region Event Handlers

		private void btnAdd_Click(object sender, EventArgs e)
		{
			ShowAddingNewTaskDialog();
		}

		private void cboShow_Format(object sender, ListControlConvertEventArgs e)
		{
			// Shows each period's Description text instead of the enum name.
			e.Value = ((QueryingPeriodType) e.Value).Description();
		}

		private void cboShow_SelectedIndexChanged(object sender, EventArgs e)
		{
			_periodForFuture = (QueryingPeriodType)cboShow.SelectedItem;
			// Only the upcoming list depends on the period, so the current list is left as it is.
			LoadFutureTasks(_periodForFuture);
		}

		private void chkShowTasksForOtherUsers_CheckedChanged(object sender, EventArgs e)
		{
			// The monitor flag is set before the full reload, so the current list also honours the
			// checkbox.
			OrganizationTaskMonitor.Instance.ShowForOtherUsers = chkShowTasksForOtherUsers.Checked;
			LoadTaskToDashboards();
		}

		private void taskUnit_TaskHaveBeenCompleted(WrapperForTaskForUsingInGrid taskWrapper)
		{
			RemoveCompletedTaskFromList(taskWrapper);
		}

		private void taskUnit_FutureTaskHasNewAssignedPerson(WrapperForTaskForUsingInGrid taskWrapper)
		{
			UpdateSortOrderFor(taskWrapper, false);
		}

		private void taskUnit_CurrentTaskHasNewAssignedPerson(WrapperForTaskForUsingInGrid taskWrapper)
		{
			UpdateSortOrderFor(taskWrapper, true);
		}

		#endregion

		/// <summary>
		/// Shared by both grids. Row fill and border are turned off so that only the cell borders
		/// below are drawn.
		/// </summary>
		private void grdCurrentTasks_RowFormatting(object sender, RowFormattingEventArgs e)
		{
			e.RowElement.DrawFill = false;
			e.RowElement.DrawBorder = false;
		}

		private void grdCurrentTasks_ViewCellFormatting(object sender, CellFormattingEventArgs e)
		{
			e.CellElement.DrawFill = false;
			e.CellElement.BorderWidth = 1;
			e.CellElement.DrawBorder = true;
			e.CellElement.BorderBoxStyle = Telerik.WinControls.BorderBoxStyle.SingleBorder;
			// Each task cell gets a one-pixel solid light blue border.
			e.CellElement.BorderColor = Color.FromArgb(209, 225, 245);
			e.CellElement.BorderGradientStyle = Telerik.WinControls.GradientStyles.Solid;
		}
	}
}
