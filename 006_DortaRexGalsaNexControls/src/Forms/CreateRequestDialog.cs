/*
 * Confirms a medication request for a treatment, pre-filled from the treatment's existing request
 * when it has one. After the modal loop returns OK, an existing request whose status is still in
 * progress is edited and saved in place; otherwise UpdateRequestStatusCommand.CreateRequest makes
 * a new request under the logged-in user. The pharmacy settings decide which checkboxes appear,
 * and a hidden box stores null instead of a value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Controls.BaseForms;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class CreateRequestDialog : SkinnedFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox txtNotes;
        private Label _lblTitle;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnOK;
        public CreateRequestDialog()
        {
            InitializeComponent();
        }

        public String Descriptions;
        public String OldName;
        public int IndexCategory;

        private Label lblOrder;
        private Label label2;
        private Label lblPatientName;
        private Label label1;
        private CheckBox chkDAW;
        private CheckBox chkDoNotFill;
        private CheckBox chkSTAT;

        public DialogResult ShowDialog(Form parentForm, MedicationTreatment treat, AssistedLivingCenter alc, String patientName)
        {
            Text = "Confirm Request";
            this.lblOrder.Text = treat.Description;
            this.lblPatientName.Text = patientName;

            var pharmacy = EnvironmentInfo.CurrentPharmacy;
            
            // Visible and Enabled are tied together because the save step reads Enabled to decide
            // whether a field stores null.
            chkSTAT.Visible = chkSTAT.Enabled = pharmacy.ShowRequestSTATField;
            chkDoNotFill.Visible = chkDoNotFill.Enabled = pharmacy.ShowRequestDoNotFillField;
            chkDAW.Visible = chkDAW.Enabled = pharmacy.ShowRequestAllowSubField;

            TreatmentRequest existingRequest = null;

            if (treat.RequestGuid != null)
            {
                existingRequest = TreatmentRequest.Get(treat.RequestGuid.Value);

                this.txtNotes.Text = existingRequest.RequestNotes;
                
                // Null STAT and DoNotFill values show as unchecked.
                this.chkSTAT.Checked = existingRequest.STAT ?? false;
                // The box shows the inverse of AllowSubstitutions, and a null value counts as
                // substitutions allowed. For example, AllowSubstitutions set to false shows the
                // box checked.
                this.chkDAW.Checked = !(existingRequest.AllowSubstitutions ?? true);
                this.chkDoNotFill.Checked = existingRequest.DoNotFill ?? false;
            }

            // btnOK carries DialogResult.OK, so the form closes without a handler, and saving
            // happens here after the form closes.
            DialogResult res = base.ShowDialog(parentForm);

            if (res == DialogResult.OK)
            {
                bool? newStat = chkSTAT.Enabled ? chkSTAT.Checked : (bool?)null;
                bool? newDoNotFill = chkDoNotFill.Enabled ? chkDoNotFill.Checked : (bool?)null;
                // The inverse is applied again on save, so a checked box that is enabled stores
                // false, and a disabled box stores null.
                bool? newAllowSub = chkDAW.Enabled ? !chkDAW.Checked : (bool?)null;

                // A request whose status is not in progress is left unchanged, and a new request
                // is created instead.
                if (existingRequest != null && TreatmentRequest.IsStatusInProgress(existingRequest.Status))
                {
                    existingRequest.RequestNotes = this.txtNotes.Text;
                    existingRequest.AllowSubstitutions = newAllowSub;
                    existingRequest.STAT = newStat;
                    existingRequest.DoNotFill = newDoNotFill;

                    existingRequest.Save();
                }
                else
                {
                    UpdateRequestStatusCommand.CreateRequest(treat.GUID, UserIdentity.LoggedInUser.ContactGUID, txtNotes.Text, newStat, newAllowSub, newDoNotFill);
                }
            }

            // Any result other than OK returns without saving anything.
            return res;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this._lblTitle = new System.Windows.Forms.Label();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblPatientName = new System.Windows.Forms.Label();
            this.lblOrder = new System.Windows.Forms.Label();
            this.chkSTAT = new System.Windows.Forms.CheckBox();
            this.chkDoNotFill = new System.Windows.Forms.CheckBox();
            this.chkDAW = new System.Windows.Forms.CheckBox();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.chkDAW);
            this.contentPanel.Controls.Add(this.chkDoNotFill);
            this.contentPanel.Controls.Add(this.chkSTAT);
            this.contentPanel.Controls.Add(this.txtNotes);
            this.contentPanel.Controls.Add(this.lblOrder);
            this.contentPanel.Controls.Add(this.label2);
            this.contentPanel.Controls.Add(this.lblPatientName);
            this.contentPanel.Controls.Add(this.label1);
            this.contentPanel.Controls.Add(this._lblTitle);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Size = new System.Drawing.Size(452, 174);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(368, 125);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(287, 125);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "Confirm";
            // 
            // _lblTitle
            // 
            this._lblTitle.AutoSize = true;
            this._lblTitle.Location = new System.Drawing.Point(41, 78);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(84, 13);
            this._lblTitle.TabIndex = 8;
            this._lblTitle.Text = "Notes: (optional)";
            // 
            // txtNotes
            // 
            this.txtNotes.Location = new System.Drawing.Point(41, 99);
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(400, 20);
            this.txtNotes.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(41, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Patient:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(41, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Order:";
            // 
            // lblPatientName
            // 
            this.lblPatientName.AutoSize = true;
            this.lblPatientName.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblPatientName.Location = new System.Drawing.Point(104, 17);
            this.lblPatientName.Name = "lblPatientName";
            this.lblPatientName.Size = new System.Drawing.Size(53, 13);
            this.lblPatientName.TabIndex = 8;
            this.lblPatientName.Text = "First Last";
            // 
            // lblOrder
            // 
            this.lblOrder.AutoSize = true;
            this.lblOrder.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblOrder.Location = new System.Drawing.Point(104, 45);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Size = new System.Drawing.Size(39, 13);
            this.lblOrder.TabIndex = 8;
            this.lblOrder.Text = "Order:";
            // 
            // chkSTAT
            // 
            this.chkSTAT.AutoSize = true;
            this.chkSTAT.Location = new System.Drawing.Point(319, 17);
            this.chkSTAT.Name = "chkSTAT";
            this.chkSTAT.Size = new System.Drawing.Size(83, 17);
            this.chkSTAT.TabIndex = 9;
            this.chkSTAT.Text = "STAT Order";
            this.chkSTAT.UseVisualStyleBackColor = true;
            this.chkSTAT.Visible = false;
            // 
            // chkDoNotFill
            // 
            this.chkDoNotFill.AutoSize = true;
            this.chkDoNotFill.Location = new System.Drawing.Point(319, 40);
            this.chkDoNotFill.Name = "chkDoNotFill";
            this.chkDoNotFill.Size = new System.Drawing.Size(75, 17);
            this.chkDoNotFill.TabIndex = 9;
            this.chkDoNotFill.Text = "Do Not Fill";
            this.chkDoNotFill.UseVisualStyleBackColor = true;
            this.chkDoNotFill.Visible = false;
            // 
            // chkDAW
            // 
            this.chkDAW.AutoSize = true;
            this.chkDAW.Location = new System.Drawing.Point(319, 63);
            this.chkDAW.Name = "chkDAW";
            this.chkDAW.Size = new System.Drawing.Size(122, 17);
            this.chkDAW.TabIndex = 9;
            this.chkDAW.Text = "Dispense As Written";
            this.chkDAW.UseVisualStyleBackColor = true;
            // 
            // CreateRequestDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(464, 230);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CreateRequestDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
