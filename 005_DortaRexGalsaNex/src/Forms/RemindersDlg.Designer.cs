namespace DortaRex.GalsaNex.Forms
{
    partial class RemindersDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.patientRemindersControl1 = new DortaRex.GalsaNex.Controls.MedPass.PatientRemindersControl();
            this.btnRefresh = new Telerik.WinControls.UI.RadButton();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblAlertsTitle = new System.Windows.Forms.Label();
            this.lblTimeframe = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.patientRemindersControl1);
            this.contentPanel.Controls.Add(this.pnlTop);
            this.contentPanel.Size = new System.Drawing.Size(760, 452);
            // 
            // patientRemindersControl1
            // 
            this.patientRemindersControl1.AutoScroll = true;
            this.patientRemindersControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.patientRemindersControl1.Location = new System.Drawing.Point(8, 34);
            this.patientRemindersControl1.Name = "patientRemindersControl1";
            this.patientRemindersControl1.RaiseDataChangedEvents = false;
            this.patientRemindersControl1.Reminders = null;
            this.patientRemindersControl1.Size = new System.Drawing.Size(752, 406);
            this.patientRemindersControl1.TabIndex = 0;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Image = DortaRex.GalsaNex.Properties.Resources.refresh;
            this.btnRefresh.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRefresh.Location = new System.Drawing.Point(717, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Padding = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.btnRefresh.Size = new System.Drawing.Size(30, 28);
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.TabStop = false;
            this.toolTip1.SetToolTip(this.btnRefresh, "Refresh Alerts");
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblAlertsTitle);
            this.pnlTop.Controls.Add(this.lblTimeframe);
            this.pnlTop.Controls.Add(this.btnRefresh);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(8, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(752, 34);
            this.pnlTop.TabIndex = 4;
            // 
            // lblAlertsTitle
            // 
            this.lblAlertsTitle.AutoSize = true;
            this.lblAlertsTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlertsTitle.Location = new System.Drawing.Point(6, 7);
            this.lblAlertsTitle.Name = "lblAlertsTitle";
            this.lblAlertsTitle.Size = new System.Drawing.Size(78, 20);
            this.lblAlertsTitle.TabIndex = 4;
            this.lblAlertsTitle.Text = "Loading...";
            // 
            // lblTimeframe
            // 
            this.lblTimeframe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTimeframe.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTimeframe.Location = new System.Drawing.Point(410, 7);
            this.lblTimeframe.Name = "lblTimeframe";
            this.lblTimeframe.Size = new System.Drawing.Size(300, 20);
            this.lblTimeframe.TabStop = false;
            this.lblTimeframe.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // RemindersDlg
            // 
            this.Caption = "Alerts";
            this.ClientSize = new System.Drawing.Size(772, 508);
            this.Name = "RemindersDlg";
            this.Text = "Alerts";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RemindersDlg_FormClosing);
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DortaRex.GalsaNex.Controls.MedPass.PatientRemindersControl patientRemindersControl1;
        private Telerik.WinControls.UI.RadButton btnRefresh;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblAlertsTitle;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblTimeframe;
    }
}
