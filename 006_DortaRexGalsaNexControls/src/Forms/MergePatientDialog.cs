/*
 * Lets the user pick another resident and merge the given resident into them. The caller must use
 * ShowDialog(patient, parentForm, candidates), which stores the patient and fills the list. The
 * Merge click then reads the selected PatientInfo and the check boxes, runs
 * MergePatientsCommand.Merge, reloads the target as NewPatient and closes with OK. Cancel closes
 * through its button's result without merging, leaving NewPatient null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Merges a resident's record into another resident of the facility (a duplicate record): the
    /// orders go to the other resident, with the chosen parts of this record.
    /// </summary>
    public class MergePatientDialog : SkinnedFormBase
    {
        private Patient _patient;
        private Label lblPrompt;
        private ListBox lstResidents;
        private CheckBox chkKeepExistingOrders;
        private CheckBox chkKeepNewOrders;
        private CheckBox chkCopyPatientId;
        private CheckBox chkCopyPhoto;
        private CheckBox chkCopyCart;
        private CheckBox chkCopyFacilityId;
        private CheckBox chkReAdmit;
        private RadButton btnMerge;
        private RadButton btnCancel;

        public MergePatientDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The resident merged into.
        /// </summary>
        public Patient NewPatient { get; private set; }

        /// <summary>
        /// Without candidates, every resident of the facility but this one is offered.
        /// </summary>
        public DialogResult ShowDialog(Patient patient, Form parentForm, IEnumerable<PatientInfo> candidates)
        {
            _patient = patient;
            lblPrompt.Text = "Merge " + patient.FullName + " into:";
            // The resident being merged is dropped by GUID, so it cannot become its own target,
            // and the rest are sorted by full name. ToList gives the list box a fixed list to
            // bind.
            var residents = (candidates ?? EnvironmentInfo.CurrentFacility.GetPatientList(PatientList.Filter.All))
                .Where(p => p.PatientGUID != patient.GUID).OrderBy(p => p.PatientFullName).ToList();
            lstResidents.DisplayMember = "PatientFullName";
            lstResidents.DataSource = residents;
            return ShowDialog(parentForm);
        }

        private void btnMerge_Click(object sender, EventArgs e)
        {
            var target = lstResidents.SelectedItem as PatientInfo;
            // No selection, as with an empty list, only warns and returns; the dialog stays open
            // for another choice.
            if (target == null)
            {
                MessageBoxOK.ShowMessageBox("Merge Residents", "Please select the resident to merge into.", this, MessageBoxIcon.Warning);
                return;
            }

            // Arguments are positional: both order flags, then the patient ID, photo, cart,
            // re-admit and facility ID flags, in that order. Reordering the call swaps which box
            // drives which option.
            MergePatientsCommand.Merge(_patient.GUID, target.PatientGUID, chkKeepExistingOrders.Checked, chkKeepNewOrders.Checked,
                chkCopyPatientId.Checked, chkCopyPhoto.Checked, chkCopyCart.Checked, chkReAdmit.Checked, chkCopyFacilityId.Checked);
            // Reloaded by GUID after the merge, so the caller gets the target with the merged
            // data.
            NewPatient = Patient.Get(target.PatientGUID);
            // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
            DialogResult = DialogResult.OK;
        }

        private CheckBox NewCheckBox(string name, string text, int top, bool isChecked)
        {
            // All check boxes share one column at x 250 with width 220; callers pass only the top,
            // set 24 pixels apart.
            return new CheckBox { Name = name, Text = text, Location = new System.Drawing.Point(250, top), Size = new System.Drawing.Size(220, 22), Checked = isChecked };
        }

        private void InitializeComponent()
        {
            this.lblPrompt = new System.Windows.Forms.Label();
            this.lstResidents = new System.Windows.Forms.ListBox();
            this.chkKeepExistingOrders = NewCheckBox("chkKeepExistingOrders", "Keep this resident's orders", 34, true);
            this.chkKeepNewOrders = NewCheckBox("chkKeepNewOrders", "Keep the other resident's orders", 58, true);
            this.chkCopyPatientId = NewCheckBox("chkCopyPatientId", "Copy the pharmacy resident ID", 82, false);
            this.chkCopyFacilityId = NewCheckBox("chkCopyFacilityId", "Copy the facility resident ID", 106, false);
            this.chkCopyPhoto = NewCheckBox("chkCopyPhoto", "Copy the photo", 130, false);
            this.chkCopyCart = NewCheckBox("chkCopyCart", "Copy the cart", 154, false);
            this.chkReAdmit = NewCheckBox("chkReAdmit", "Re-admit the resident", 178, false);
            this.btnMerge = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnMerge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.Location = new System.Drawing.Point(8, 8);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(460, 20);
            // 
            // lstResidents
            // 
            this.lstResidents.Location = new System.Drawing.Point(8, 34);
            this.lstResidents.Name = "lstResidents";
            this.lstResidents.Size = new System.Drawing.Size(232, 186);
            this.lstResidents.TabIndex = 0;
            // 
            // btnMerge
            // 
            this.btnMerge.Location = new System.Drawing.Point(314, 228);
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.Size = new System.Drawing.Size(75, 28);
            this.btnMerge.TabIndex = 8;
            this.btnMerge.Text = "Merge";
            this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(395, 228);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblPrompt);
            this.contentPanel.Controls.Add(this.lstResidents);
            this.contentPanel.Controls.Add(this.chkKeepExistingOrders);
            this.contentPanel.Controls.Add(this.chkKeepNewOrders);
            this.contentPanel.Controls.Add(this.chkCopyPatientId);
            this.contentPanel.Controls.Add(this.chkCopyFacilityId);
            this.contentPanel.Controls.Add(this.chkCopyPhoto);
            this.contentPanel.Controls.Add(this.chkCopyCart);
            this.contentPanel.Controls.Add(this.chkReAdmit);
            this.contentPanel.Controls.Add(this.btnMerge);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // MergePatientDialog
            // 
            this.AcceptButton = this.btnMerge;
            this.CancelButton = this.btnCancel;
            this.Caption = "Merge Residents";
            this.ClientSize = new System.Drawing.Size(490, 314);
            this.Name = "MergePatientDialog";
            ((System.ComponentModel.ISupportInitialize)(this.btnMerge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
