/*
 * Shows one task cluster in a dialog: its title, details, instructions, last completion and due
 * time as read-only text, plus an assignee picker. The constructor stores the cluster before
 * building and filling the controls, because both fill steps read it. An assignee choice is
 * written back to the cluster only by Save, or by Complete once the cluster reports it is closed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class OpenOrganizationTaskDialog : SkinnedFormBase
    {
        private OrganizationTaskCluster _taskCluster;

        public OpenOrganizationTaskDialog(OrganizationTaskCluster taskCluster, bool completionDisabled)
        {
            _taskCluster = taskCluster;
            InitializeComponent();
            // Only a logged-in user with the AssignOrgTaskToOtherUsers right can pick another
            // assignee from the list.
            cbUserList.Enabled = UserIdentity.LoggedInUser != null &&
                             UserIdentity.LoggedInUser.IsAllowed(
                               SecurityRight.AssignOrgTaskToOtherUsers);
            FillListOfAvailableUsers();
            SetControlsValue();
            btAssignToMe.Enabled = UserIdentity.LoggedInUser != null;

            btnCompleteTask.Enabled = !completionDisabled;
        }

        private void FillListOfAvailableUsers()
        {
            var list = EnvironmentInfo.CurrentFacility.GetUserList(true);
            cbUserList.DataBindings.Clear();
            var currentSelectedValue = Guid.Empty;
            // With an existing assignee, the user list is bound as-is and that user is
            // preselected. Otherwise a "None" entry with Guid.Empty is put first and selected.
            if (_taskCluster.AssignedUserId != Guid.Empty)
            {
                cbUserList.DataSource = list;
                currentSelectedValue = _taskCluster.AssignedUserId;
             
            }
            else
            {
                var noneUser = new UserShortInfo { ContactGuid = Guid.Empty, FirstAndLastName = "None" };
                var userShortInfos = new List<UserShortInfo>();
                userShortInfos.Add(noneUser);
                foreach (var user in list)
                {
                    userShortInfos.Add(new UserShortInfo{ContactGuid = user.ContactGuid, FirstAndLastName = user.FirstAndLastName});
                }
                cbUserList.DataSource = userShortInfos;
               
            }
           
     
            // These strings must match the property names that every bound item exposes.
            // SelectedValue is set last so it can be matched against the bound ContactGuid values.
            cbUserList.DisplayMember = "FirstAndLastName";
            cbUserList.ValueMember = "ContactGuid";
            cbUserList.SelectedValue = currentSelectedValue;
        }

        class UserShortInfo
        {
            public Guid ContactGuid
            { get; set; }

            public string FirstAndLastName
            { get; set; }
        }

        private void SetControlsValue()
        {
            txtTitle.Text = _taskCluster.Title;
            txtDetails.Text = _taskCluster.Details;

            // "None" is shown when the task has no recorded completing user.
            var completedBy = "None";
            if (_taskCluster.LastCompletedUserId.HasValue)
            {
                completedBy = DataCache.GetUser(_taskCluster.LastCompletedUserId.Value).FullName;
            }

            txtCompletedBy.Text = completedBy;

            if (_taskCluster.LastCompletedDateTime.HasValue)
            {
                txtLastCompleted.Text = _taskCluster.LastCompletedDateTime.Value.ToString(DateFormat.ShortDateTimeFormat);
            }
            txtInstuction.Text = _taskCluster.Instruction;
            txtDueDateTime.Text = _taskCluster.DueDateTime.Value.ToString(DateFormat.ShortDateTimeFormat);

        }

        private void SetAssignedToIfNeeded()
        {
            // Guid.Empty, the "None" entry, leaves the cluster's assignment as it was, so choosing
            // "None" does not unassign anyone.
            var assignedTo = (Guid)cbUserList.SelectedValue;
            if (assignedTo != Guid.Empty)
            {
                _taskCluster.AssignTo(assignedTo);
            }
        }

        private void btAssignToMe_Click(object sender, EventArgs e)
        {
            // This only moves the list selection. The cluster changes only when Save or Complete
            // calls SetAssignedToIfNeeded.
            cbUserList.SelectedValue = UserIdentity.LoggedInUser.ContactGUID;
        }

        private void btnCompleteTask_Click(object sender, EventArgs e)
        {
            var aquireInput = AquireInputForCompletionFactory.Create(_taskCluster, this);
            _taskCluster.MakeFinished(aquireInput);
            // If completion did not close the cluster, the dialog stays open and the chosen
            // assignee is not applied.
            if (!_taskCluster.IsClosed)
            {
                return;
            }
            SetAssignedToIfNeeded();
            DialogResult = DialogResult.OK;
        }


        private void btnSave_Click(object sender, EventArgs e)
        {
            // btnSave has DialogResult.OK set in the designer, so the dialog closes after this
            // handler runs.
            SetAssignedToIfNeeded();
           
        }
    }
}
