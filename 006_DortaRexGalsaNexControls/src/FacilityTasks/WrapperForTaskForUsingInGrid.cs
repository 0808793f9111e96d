/*
 * Adapts an OrganizationTaskCluster for grid binding by exposing display text, permission flags
 * and state as read-only properties. Open, Accept, AssignTo and CompleteTask change the task, save
 * it with ApplyChanges and refresh the assignee text. Where the task ends up closed, they also
 * raise TaskHaveBeenCompleted. The dialog-based actions run optional prep and post callbacks
 * around their work. PropertyChanged is raised for Assign, Index and TaskCluster, so a bound grid
 * redraws the row.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using DortaRex.GalsaNex.Objects.Business.Security;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Controls.FacilityTasks {
    public class WrapperForTaskForUsingInGrid : INotifyPropertyChanged {
        /// <summary>
        /// Raised by MakeComplete when Open or CompleteTask leaves the task closed.
        /// </summary>
        public event TaskHaveBeenModifiedEventHandler TaskHaveBeenCompleted;
        /// <summary>
        /// Raised by UpdateAssigned after every refresh except the one in the constructor.
        /// </summary>
        public event TaskHaveBeenModifiedEventHandler TaskHasNewAssignedPerson;

        private readonly OrganizationTaskCluster _task;

        /// <summary>
        /// Run by DoPrep and DoPost around Open, AssignTo and CompleteTask. The post action runs in
        /// a finally block, so it also runs when a dialog or save throws.
        /// </summary>
        private Action _prepAction;
        private Action _postAction;

        private string _assignedTo;
        private bool _canTake;
        private bool _completionDisabled;
        
        private int _index;

        public WrapperForTaskForUsingInGrid(OrganizationTaskCluster task) {
            _task = task;
            // _canTake starts true for any logged-in user. UpdateAssigned(false) then clears it if
            // that user is already the assignee, without raising the assignment event.
            _canTake = UserIdentity.LoggedInUser != null;
            UpdateAssigned(false);
            // Computed once, so later changes to the user's rights are not reflected.
            CanAssign = UserIdentity.LoggedInUser != null && UserIdentity.LoggedInUser.IsAllowed(SecurityRight.AssignOrgTaskToOtherUsers);
        }

        // This is where the UI-Grid-Control looks for column-addresses to figure out which columns it displays
        public string Details => _task.Title;
        public string When => _task.DueIn;
        public string Assign => _assignedTo;

        // - - - Actions

        public bool CanEdit => true;
        public bool CanAssign { get; }
        public bool CanTake => _canTake;
        public bool CanClose => !_completionDisabled;

        // - - - Markers

        public TaskState State => _task.State;
        public string Info => _task.Instruction;

        // - - - 

        public WrapperForTaskForUsingInGrid ThisData => this;
        public Guid AssignedUserId => _task.AssignedUserId;
        public DateTime OverdueDateTime => _task.OverdueDateTime;
        public DateTime? DueDateTime => _task.DueDateTime;

        public OrganizationTaskCluster TaskCluster => _task;

        // To enable 'striping'
        public int Index {
            get => _index;
            set {
                _index = value;
                OnPropertyChanged();
                Notify();
            }
        }

        /// <summary>
        /// One-way switch with no way to turn completion back on. It affects CanClose and the flag
        /// passed to the open dialog.
        /// </summary>
        public void DisableCompletion() {
            _completionDisabled = true;
        }

        public void Open() {
            try {
                DoPrep();

                using (var frm = new OpenOrganizationTaskDialog(_task, _completionDisabled)) {
                    frm.TopMost = true;
                    // Changes are applied only when the dialog returns OK.
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                        _task.ApplyChanges();
                        UpdateAssigned();
                        if (_task.IsClosed) {
                            MakeComplete();
                        }
                    }
                }
            } finally {
                DoPost();
            }
        }

        public void Accept() {
            // Assigns the task to the logged-in user's ContactGUID and saves it at once, without
            // any dialog or prep and post callbacks.
            _task.AssignTo(UserIdentity.LoggedInUser.ContactGUID);
            _task.ApplyChanges();
            UpdateAssigned();
        }

        public void AssignTo() {
            try {
                DoPrep();

                // The selection dialog starts from the current assignee.
                using (var frm = new UserSelectionDialog(_task.AssignedUserId)) {
                    if(frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                        _task.AssignTo(frm.SelectedUserId);
                        _task.ApplyChanges();
                        UpdateAssigned();
                    }
                }
            } finally {
                DoPost();
            }
        }

        public void CompleteTask() {
            try {
                DoPrep();

                var input = AquireInputForCompletionFactory.Create(_task, null);
                _task.MakeFinished(input);
                _task.ApplyChanges();
                // The completed event is raised only if the task reports itself closed after
                // saving.
                if (_task.IsClosed) {
                    MakeComplete();
                }
            } finally {
                DoPost();
            }
        }

        // For trick with form-closing effect
        public void SetPrepAndPostAction(Action prep, Action post) {
            _prepAction = prep;
            _postAction = post;
        }

        // Internal
        private void UpdateAssigned(bool raiseEvent = true) {
            if (_task.AssignedUserId != Guid.Empty) {
                bool found = true;
                if (UserIdentity.LoggedInUser != null) {
                    _canTake = UserIdentity.LoggedInUser.ContactGUID != _task.AssignedUserId;
                    found = UserIdentity.LoggedInUser.ContactGUID != _task.AssignedUserId;
                    if (!found) {
                        _assignedTo = "Assigned to Me";
                    }
                }
                if (found) {
                    _assignedTo = DataCache.GetUser(_task.AssignedUserId).FullName;
                }
            }

            OnPropertyChanged("Assign");
            Notify();

            if (raiseEvent && TaskHasNewAssignedPerson != null) {
                TaskHasNewAssignedPerson(this);
            }
        }

        private void Notify() {
            OnPropertyChanged(nameof(TaskCluster));
        }

        private void DoPrep() {
            _prepAction?.Invoke();
        }

        private void DoPost() {
            _postAction?.Invoke();
        }

        private void MakeComplete() {
            TaskHaveBeenCompleted?.Invoke(this);
        }

        #region IPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, for example "Index" from its
        /// setter.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        public delegate void TaskHaveBeenModifiedEventHandler(WrapperForTaskForUsingInGrid taskWrapper);
    }
}
