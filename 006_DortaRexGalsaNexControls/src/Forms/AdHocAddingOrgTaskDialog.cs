/*
 * Lets the user schedule an ad-hoc task for the current facility, either from an existing
 * organization task or as a new titled one, and exposes the result through TaskCluster. The
 * constructor builds the controls, binds the facility's task list, defaults both periods to 60
 * minutes and then checks the ScheduleNewTask right. Both radio buttons share one handler, which
 * switches between the task combo and the title box. OK validates the input, builds the cluster
 * with CreateAdHoc and then sets DialogResult.
 */
using System;
using System.Windows.Forms;

using DortaRex.GalsaNex.Controls.BaseForms;

using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using DortaRex.GalsaNex.Objects.Business.Security;

using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Objects;

using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Handles the Ad-Hoc Task creation
    /// </summary>
    public partial class AdHocAddingOrgTaskDialog : SkinnedFormBase
    {
        /// <summary>
        /// Just creates an Instance;
        /// </summary>
        public AdHocAddingOrgTaskDialog()
        {
            InitializeComponent();

            // Replaces the designer's fixed pattern with the shared short date-time format.
            this.dtpDueTime.CustomFormat = DateFormat.ShortDateTimeFormat;
            this.LoadTaskList();
            this.ctlAllowCompleationUpTo.OverdueMinutes = 60;
            this.ctlMarksAsOverdueWhen.OverdueMinutes = 60;

            UserIdentity.LoggedInUser.CheckAllowed(global::GalsaNex.Security.SecurityRight.ScheduleNewTask);
        }

        /// <summary>
        /// Loads the List of available Tasks
        /// </summary>
        private void LoadTaskList()
        {
            // Without a current facility the combo stays unbound and neither option is checked, so
            // Validate treats the dialog as a new task and requires a title.
            if (EnvironmentInfo.CurrentFacility == null) return;

            OrganizationTasks ls = EnvironmentInfo.CurrentFacility.GetOrganizationTasks(false);
            this.cboTasks.DataBindings.Clear();
            this.cboTasks.DataSource = ls;
            this.cboTasks.DisplayMember = "Title";
            this.cboTasks.ValueMember = "GUID";

            // Selecting index 0 before checking optExisted lets the CheckedChanged handler copy
            // that task's description. With an empty list the existing option is disabled, so only
            // a new task can be made.
            if (ls.Count > 0) // do not allow without sample
            {
                this.cboTasks.SelectedIndex = 0;
                this.optExisted.Checked = true;
            }
            else
            {
                this.optExisted.Enabled = false;
                this.optNew.Checked = true;
            }

            // Attached after the initial selection, so binding and index 0 do not fire it. Later
            // picks keep the instructions in sync with the chosen task.
            cboTasks.SelectedIndexChanged += (s, e) => 
                txtInstructions.Text = (cboTasks.SelectedItem as OrganizationTask)?.Description;
        }

        private void optExisted_CheckedChanged(object sender, EventArgs e)
        {
            bool check;
            // The check flag means "existing mode". Clicking Create New fires twice, once for
            // optExisted unchecking and once for optNew checking, and both give false. Re-setting
            // Checked below therefore changes nothing and raises no further events.
            if (sender == this.optExisted)
            {
                check = this.optExisted.Checked;
            }
            else
            {
                check = !this.optNew.Checked;
            }

            // Hiding and showing rows inside one suspend lets the table re-lay out once.
            this.tlpBase.SuspendLayout();
            this.cboTasks.Visible = check;
            this.lblChooseTask.Visible = check;

            this.lblTitle.Visible = !check;
            this.txtTitle.Visible = !check;

            this.tlpBase.ResumeLayout();

            this.optExisted.Checked = check;
            this.optNew.Checked = !check;

            // In existing mode the instructions mirror the selected task and are locked. In new
            // mode they are cleared for the user to type.
            this.txtInstructions.Enabled = !check;
            this.txtInstructions.Text = !check ? String.Empty : (cboTasks.SelectedItem as OrganizationTask)?.Description;
        }


        /// <summary>
        /// Resulted Task
        /// </summary>
        public OrganizationTaskCluster TaskCluster { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (!this.Validate())
                {
                    return;
                }

                // Stays null for a new task, and title and instructions are passed either way.
                OrganizationTask ot = null;
                if (this.optExisted.Checked)
                {
                    ot = (this.cboTasks.SelectedItem as OrganizationTask);
                }

                
                TaskCluster = OrganizationTaskCluster.CreateAdHoc(ot,
                                                                  this.dtpDueTime.Value,
                                                                  ctlAllowCompleationUpTo.OverdueMinutes,
                                                                  ctlMarksAsOverdueWhen.OverdueMinutes,
                                                                  txtTitle.Text, txtInstructions.Text);
                // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
                this.DialogResult = DialogResult.OK;
            }
            finally
            {
                // Runs even on the early return from failed validation.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// to make sure user provides all necessary data
        /// </summary>
        /// <returns>true if data is good</returns>
        private bool Validate()
        {
            // A title is only demanded when no existing task is being used.
            if (!this.optExisted.Checked && String.IsNullOrWhiteSpace(this.txtTitle.Text))
            {
                MessageBoxOK.ShowMessageBox("Missing Title", "Please, enter the Title for new Task.", this);

                return false;
            }

            return true;
        }
    }
}
