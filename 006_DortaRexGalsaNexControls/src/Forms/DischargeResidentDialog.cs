using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.Business;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Confirms a resident's discharge and its date and time.
    /// </summary>
    public class DischargeResidentDialog : SkinnedFormBase
    {
        private Label lblPrompt;
        private DateTimePicker dtpDischarge;
        private RadButton btnOK;
        private RadButton btnCancel;
        private DateTime? _leaveStart;

        public DischargeResidentDialog(DateTime dischargeDate)
        {
            InitializeComponent();
            dtpDischarge.Value = dischargeDate;
        }

        public DateTime DischargedDate
        {
            get { return dtpDischarge.Value; }
        }

        public DialogResult ShowDialog(Patient patient, Form parentForm)
        {
            lblPrompt.Text = "Discharge " + patient.FullName + " on:";
            _leaveStart = patient.CurrentLeaveId != null ? patient.LeaveDate : null;
            // Her leave began after the date offered (the profile's today, at midnight): now is offered, which follows it.
            if (dtpDischarge.Value < _leaveStart)
                dtpDischarge.Value = DateTime.Now;
            return ShowDialog(parentForm);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // No date ahead, as the profile's Discharge Date allows none (a MaxDate here: Mono's calendar throws past it);
            // none before her open leave's start either, as the save ends that leave at the discharge date.
            string refusal = DischargedDate > DateTime.Now ? "The discharge date cannot be in the future."
                : DischargedDate < _leaveStart ? "The discharge date cannot be before her leave's start, " + _leaveStart.Value.ToString(dtpDischarge.CustomFormat) + "."
                : null;
            if (refusal != null)
            {
                MessageBoxOK.ShowMessageBox("Invalid Entry", refusal, this, MessageBoxIcon.Warning);
                return;
            }
            // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblPrompt = new System.Windows.Forms.Label();
            this.dtpDischarge = new System.Windows.Forms.DateTimePicker();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.Location = new System.Drawing.Point(12, 12);
            this.lblPrompt.Name = "lblPrompt";
            // Two lines: a long name wraps onto the second.
            this.lblPrompt.Size = new System.Drawing.Size(330, 34);
            // 
            // dtpDischarge
            // 
            this.dtpDischarge.CustomFormat = "d-MMM-yyyy h:mm tt";
            this.dtpDischarge.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDischarge.Location = new System.Drawing.Point(12, 52);
            this.dtpDischarge.Name = "dtpDischarge";
            this.dtpDischarge.Size = new System.Drawing.Size(200, 20);
            this.dtpDischarge.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(186, 86);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Discharge";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(267, 86);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblPrompt);
            this.contentPanel.Controls.Add(this.dtpDischarge);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // DischargeResidentDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Caption = "Discharge Resident";
            this.ClientSize = new System.Drawing.Size(364, 174);
            this.Name = "DischargeResidentDialog";
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
