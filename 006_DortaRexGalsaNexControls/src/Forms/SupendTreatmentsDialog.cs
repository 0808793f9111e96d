/*
 * Collects a start, an optional end and a reason through properties that read and write the
 * controls directly. The end picker's checkbox holds whether an end is set. RequireEndDate hides
 * that checkbox so an end is always returned, and PeriodEnd turns an unticked box into null. OK
 * closes the dialog only when the end, if there is one, is not before the start; Cancel closes
 * through its own DialogResult.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// A resident's time out of the facility, during which the resident's orders are not given: its
    /// start, its end (unless it may stay open) and the reason.
    /// </summary>
    public class SupendTreatmentsDialog : SkinnedFormBase
    {
        private Label lblStart;
        private DateTimePicker dtpStart;
        private Label lblEnd;
        private DateTimePicker dtpEnd;
        private Label lblReason;
        private TextBox txtReason;
        private RadButton btnOK;
        private RadButton btnCancel;

        public SupendTreatmentsDialog()
        {
            InitializeComponent();
        }

        public SupendTreatmentsDialog(string patientName, Guid patientGuid)
            : this()
        {
            Caption = "Out of Facility - " + patientName;
        }

        public DateTime PeriodStart
        {
            get { return dtpStart.Value; }
            set { dtpStart.Value = value; }
        }

        /// <summary>
        /// Null while the end is left open.
        /// </summary>
        public DateTime? PeriodEnd
        {
            // When the checkbox is shown and unticked, the end is null. When the checkbox is
            // hidden, the picker's value is always returned.
            get { return dtpEnd.ShowCheckBox && !dtpEnd.Checked ? (DateTime?)null : dtpEnd.Value; }
            set
            {
                if (value.HasValue)
                {
                    dtpEnd.Value = value.Value;
                }
                // A null value leaves the picker's date as it was and only unticks the box.
                dtpEnd.Checked = value.HasValue;
            }
        }

        public string Reason
        {
            get { return txtReason.Text; }
            set { txtReason.Text = value; }
        }

        /// <summary>
        /// An end that is not required can be left open (unticked).
        /// </summary>
        public bool RequireEndDate
        {
            get { return !dtpEnd.ShowCheckBox; }
            // Requiring an end removes the checkbox, so the end can no longer be left open.
            set { dtpEnd.ShowCheckBox = !value; }
        }

        public bool HideReason
        {
            get { return !txtReason.Visible; }
            set { txtReason.Visible = lblReason.Visible = !value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Example: a start at 5 PM and an end at 9 AM on the same day is rejected with a
            // warning, and the dialog stays open. An open end skips this check.
            if (PeriodEnd.HasValue && PeriodEnd.Value < PeriodStart)
            {
                MessageBoxOK.ShowMessageBox("Invalid Entry", "The end cannot be before the start.", this, MessageBoxIcon.Warning);
                return;
            }
            // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblStart = new System.Windows.Forms.Label();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.lblEnd = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.lblReason = new System.Windows.Forms.Label();
            this.txtReason = new System.Windows.Forms.TextBox();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStart
            // 
            this.lblStart.Location = new System.Drawing.Point(12, 14);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(80, 20);
            this.lblStart.Text = "From:";
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "d-MMM-yyyy h:mm tt";
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(96, 12);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(200, 20);
            this.dtpStart.TabIndex = 0;
            // 
            // lblEnd
            // 
            this.lblEnd.Location = new System.Drawing.Point(12, 44);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(80, 20);
            this.lblEnd.Text = "Until:";
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "d-MMM-yyyy h:mm tt";
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(96, 42);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.ShowCheckBox = true;
            this.dtpEnd.Size = new System.Drawing.Size(200, 20);
            this.dtpEnd.TabIndex = 1;
            // 
            // lblReason
            // 
            this.lblReason.Location = new System.Drawing.Point(12, 74);
            this.lblReason.Name = "lblReason";
            this.lblReason.Size = new System.Drawing.Size(80, 20);
            this.lblReason.Text = "Reason:";
            // 
            // txtReason
            // 
            this.txtReason.Location = new System.Drawing.Point(96, 72);
            this.txtReason.Multiline = true;
            this.txtReason.Name = "txtReason";
            this.txtReason.Size = new System.Drawing.Size(280, 60);
            this.txtReason.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(220, 144);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(301, 144);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblStart);
            this.contentPanel.Controls.Add(this.dtpStart);
            this.contentPanel.Controls.Add(this.lblEnd);
            this.contentPanel.Controls.Add(this.dtpEnd);
            this.contentPanel.Controls.Add(this.lblReason);
            this.contentPanel.Controls.Add(this.txtReason);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // SupendTreatmentsDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Caption = "Out of Facility";
            this.ClientSize = new System.Drawing.Size(398, 230);
            this.Name = "SupendTreatmentsDialog";
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
