namespace DortaRex.GalsaNex.UserControls.SettingTabs
{
    partial class ReportsConfigTabControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlReportTexts = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlPhysicianOrderBottomPageText = new System.Windows.Forms.Panel();
            this.tbPhysiciansOrderBottomPageText = new Telerik.WinControls.UI.RadTextBox();
            this.lblPhysiciansOrderBottomPageTextHint = new Telerik.WinControls.UI.RadLabel();
            this.lblPhysiciansOrderText = new Telerik.WinControls.UI.RadLabel();
            this.pnlPhysicianOrderEveryPageText = new System.Windows.Forms.Panel();
            this.tbPhysiciansOrderEveryPageText = new Telerik.WinControls.UI.RadTextBox();
            this.lblPhysiciansOrderEveryPageTextHint = new Telerik.WinControls.UI.RadLabel();
            this.pnlLeaveOfAbsenceDirectionsBottomLastPageText = new System.Windows.Forms.Panel();
            this.tbLeaveOfAbsenceDirectionsBottomLastPageText = new Telerik.WinControls.UI.RadTextBox();
            this.lblLeaveOfAbsenceDirectionsTextHint = new Telerik.WinControls.UI.RadLabel();
            this.lblLeaveOfAbsenceDirectionsText = new Telerik.WinControls.UI.RadLabel();
            this.pnlReportSettings = new System.Windows.Forms.Panel();
            this.chkEnableGoLive = new Telerik.WinControls.UI.RadCheckBox();
            this.dpGoLive = new System.Windows.Forms.DateTimePicker();
            this.dpMARofRecord = new System.Windows.Forms.DateTimePicker();
            this.chkEnableMARofRecord = new Telerik.WinControls.UI.RadCheckBox();
            this.gpReportsFor911 = new System.Windows.Forms.GroupBox();
            this.ctlReportsFor911 = new DortaRex.GalsaNex.Controls.Simple.ManageKeyValueOptionsControl();
            this.gbReportPrintPreference = new System.Windows.Forms.GroupBox();
            this.reportPrintReferenceControl = new DortaRex.GalsaNex.Controls.PrintReportParameters.ReportPrintReferenceControl();
            this.ReportTypesList = new System.Windows.Forms.ListBox();
            this.lblFacilityPrintPreference = new Telerik.WinControls.UI.RadLabel();
            this.radPanel1.SuspendLayout();
            this.pnlReportTexts.SuspendLayout();
            this.pnlPhysicianOrderBottomPageText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPhysiciansOrderBottomPageText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPhysiciansOrderBottomPageTextHint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPhysiciansOrderText)).BeginInit();
            this.pnlPhysicianOrderEveryPageText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPhysiciansOrderEveryPageText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPhysiciansOrderEveryPageTextHint)).BeginInit();
            this.pnlLeaveOfAbsenceDirectionsBottomLastPageText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbLeaveOfAbsenceDirectionsBottomLastPageText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLeaveOfAbsenceDirectionsTextHint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLeaveOfAbsenceDirectionsText)).BeginInit();
            this.pnlReportSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableGoLive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableMARofRecord)).BeginInit();
            this.gpReportsFor911.SuspendLayout();
            this.gbReportPrintPreference.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFacilityPrintPreference)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.AutoScroll = true;
            this.radPanel1.AutoSize = true;
            this.radPanel1.Controls.Add(this.pnlReportSettings);
            this.radPanel1.Controls.Add(this.pnlReportTexts);
            this.radPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.radPanel1.Padding = new System.Windows.Forms.Padding(0);
            this.radPanel1.Size = new System.Drawing.Size(842, 843);
            // 
            // pnlReportTexts
            // 
            this.pnlReportTexts.AutoSize = true;
            this.pnlReportTexts.Controls.Add(this.pnlPhysicianOrderBottomPageText);
            this.pnlReportTexts.Controls.Add(this.pnlPhysicianOrderEveryPageText);
            this.pnlReportTexts.Controls.Add(this.pnlLeaveOfAbsenceDirectionsBottomLastPageText);
            this.pnlReportTexts.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReportTexts.Location = new System.Drawing.Point(0, 0);
            this.pnlReportTexts.Name = "pnlReportTexts";
            this.pnlReportTexts.Size = new System.Drawing.Size(842, 468);
            this.pnlReportTexts.TabIndex = 8;
            // 
            // pnlPhysicianOrderBottomPageText
            // 
            this.pnlPhysicianOrderBottomPageText.Controls.Add(this.tbPhysiciansOrderBottomPageText);
            this.pnlPhysicianOrderBottomPageText.Controls.Add(this.lblPhysiciansOrderBottomPageTextHint);
            this.pnlPhysicianOrderBottomPageText.Controls.Add(this.lblPhysiciansOrderText);
            this.pnlPhysicianOrderBottomPageText.Location = new System.Drawing.Point(3, 3);
            this.pnlPhysicianOrderBottomPageText.Name = "pnlPhysicianOrderBottomPageText";
            this.pnlPhysicianOrderBottomPageText.Size = new System.Drawing.Size(420, 150);
            this.pnlPhysicianOrderBottomPageText.TabIndex = 0;
            // 
            // tbPhysiciansOrderBottomPageText
            // 
            this.tbPhysiciansOrderBottomPageText.AutoSize = false;
            this.tbPhysiciansOrderBottomPageText.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tbPhysiciansOrderBottomPageText.ForeColor = System.Drawing.Color.Black;
            this.tbPhysiciansOrderBottomPageText.Location = new System.Drawing.Point(25, 44);
            this.tbPhysiciansOrderBottomPageText.Multiline = true;
            this.tbPhysiciansOrderBottomPageText.Name = "tbPhysiciansOrderBottomPageText";
            // 
            // 
            // 
            this.tbPhysiciansOrderBottomPageText.RootElement.ControlBounds = new System.Drawing.Rectangle(25, 44, 382, 98);
            this.tbPhysiciansOrderBottomPageText.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.tbPhysiciansOrderBottomPageText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbPhysiciansOrderBottomPageText.Size = new System.Drawing.Size(382, 98);
            this.tbPhysiciansOrderBottomPageText.TabIndex = 0;
            this.tbPhysiciansOrderBottomPageText.TabStop = false;
            // 
            // lblPhysiciansOrderBottomPageTextHint
            // 
            this.lblPhysiciansOrderBottomPageTextHint.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblPhysiciansOrderBottomPageTextHint.ForeColor = System.Drawing.Color.Black;
            this.lblPhysiciansOrderBottomPageTextHint.Location = new System.Drawing.Point(15, 25);
            this.lblPhysiciansOrderBottomPageTextHint.Name = "lblPhysiciansOrderBottomPageTextHint";
            // 
            // 
            // 
            this.lblPhysiciansOrderBottomPageTextHint.RootElement.ControlBounds = new System.Drawing.Rectangle(15, 25, 359, 18);
            this.lblPhysiciansOrderBottomPageTextHint.Size = new System.Drawing.Size(359, 18);
            this.lblPhysiciansOrderBottomPageTextHint.TabIndex = 0;
            this.lblPhysiciansOrderBottomPageTextHint.Text = "This text will appear one time, at the bottom of the last page of the PO";
            this.lblPhysiciansOrderBottomPageTextHint.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblPhysiciansOrderText
            // 
            this.lblPhysiciansOrderText.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblPhysiciansOrderText.ForeColor = System.Drawing.Color.Black;
            this.lblPhysiciansOrderText.Location = new System.Drawing.Point(10, 5);
            this.lblPhysiciansOrderText.Name = "lblPhysiciansOrderText";
            // 
            // 
            // 
            this.lblPhysiciansOrderText.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 5, 131, 18);
            this.lblPhysiciansOrderText.Size = new System.Drawing.Size(131, 18);
            this.lblPhysiciansOrderText.TabIndex = 0;
            this.lblPhysiciansOrderText.Text = "$(Physician)\'s Order Text:";
            this.lblPhysiciansOrderText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // pnlPhysicianOrderEveryPageText
            // 
            this.pnlPhysicianOrderEveryPageText.Controls.Add(this.tbPhysiciansOrderEveryPageText);
            this.pnlPhysicianOrderEveryPageText.Controls.Add(this.lblPhysiciansOrderEveryPageTextHint);
            this.pnlPhysicianOrderEveryPageText.Location = new System.Drawing.Point(3, 159);
            this.pnlPhysicianOrderEveryPageText.Name = "pnlPhysicianOrderEveryPageText";
            this.pnlPhysicianOrderEveryPageText.Size = new System.Drawing.Size(420, 150);
            this.pnlPhysicianOrderEveryPageText.TabIndex = 1;
            // 
            // tbPhysiciansOrderEveryPageText
            // 
            this.tbPhysiciansOrderEveryPageText.AutoSize = false;
            this.tbPhysiciansOrderEveryPageText.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tbPhysiciansOrderEveryPageText.ForeColor = System.Drawing.Color.Black;
            this.tbPhysiciansOrderEveryPageText.Location = new System.Drawing.Point(25, 44);
            this.tbPhysiciansOrderEveryPageText.Multiline = true;
            this.tbPhysiciansOrderEveryPageText.Name = "tbPhysiciansOrderEveryPageText";
            // 
            // 
            // 
            this.tbPhysiciansOrderEveryPageText.RootElement.ControlBounds = new System.Drawing.Rectangle(25, 44, 382, 98);
            this.tbPhysiciansOrderEveryPageText.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.tbPhysiciansOrderEveryPageText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbPhysiciansOrderEveryPageText.Size = new System.Drawing.Size(382, 98);
            this.tbPhysiciansOrderEveryPageText.TabIndex = 0;
            this.tbPhysiciansOrderEveryPageText.TabStop = false;
            // 
            // lblPhysiciansOrderEveryPageTextHint
            // 
            this.lblPhysiciansOrderEveryPageTextHint.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblPhysiciansOrderEveryPageTextHint.ForeColor = System.Drawing.Color.Black;
            this.lblPhysiciansOrderEveryPageTextHint.Location = new System.Drawing.Point(15, 25);
            this.lblPhysiciansOrderEveryPageTextHint.Name = "lblPhysiciansOrderEveryPageTextHint";
            // 
            // 
            // 
            this.lblPhysiciansOrderEveryPageTextHint.RootElement.ControlBounds = new System.Drawing.Rectangle(15, 25, 300, 18);
            this.lblPhysiciansOrderEveryPageTextHint.Size = new System.Drawing.Size(300, 18);
            this.lblPhysiciansOrderEveryPageTextHint.TabIndex = 0;
            this.lblPhysiciansOrderEveryPageTextHint.Text = "This text will appear at the bottom of every page of the PO";
            this.lblPhysiciansOrderEveryPageTextHint.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // pnlLeaveOfAbsenceDirectionsBottomLastPageText
            // 
            this.pnlLeaveOfAbsenceDirectionsBottomLastPageText.Controls.Add(this.tbLeaveOfAbsenceDirectionsBottomLastPageText);
            this.pnlLeaveOfAbsenceDirectionsBottomLastPageText.Controls.Add(this.lblLeaveOfAbsenceDirectionsTextHint);
            this.pnlLeaveOfAbsenceDirectionsBottomLastPageText.Controls.Add(this.lblLeaveOfAbsenceDirectionsText);
            this.pnlLeaveOfAbsenceDirectionsBottomLastPageText.Location = new System.Drawing.Point(3, 315);
            this.pnlLeaveOfAbsenceDirectionsBottomLastPageText.Name = "pnlLeaveOfAbsenceDirectionsBottomLastPageText";
            this.pnlLeaveOfAbsenceDirectionsBottomLastPageText.Size = new System.Drawing.Size(460, 150);
            this.pnlLeaveOfAbsenceDirectionsBottomLastPageText.TabIndex = 2;
            // 
            // tbLeaveOfAbsenceDirectionsBottomLastPageText
            // 
            this.tbLeaveOfAbsenceDirectionsBottomLastPageText.AutoSize = false;
            this.tbLeaveOfAbsenceDirectionsBottomLastPageText.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tbLeaveOfAbsenceDirectionsBottomLastPageText.ForeColor = System.Drawing.Color.Black;
            this.tbLeaveOfAbsenceDirectionsBottomLastPageText.Location = new System.Drawing.Point(25, 44);
            this.tbLeaveOfAbsenceDirectionsBottomLastPageText.Multiline = true;
            this.tbLeaveOfAbsenceDirectionsBottomLastPageText.Name = "tbLeaveOfAbsenceDirectionsBottomLastPageText";
            this.tbLeaveOfAbsenceDirectionsBottomLastPageText.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.tbLeaveOfAbsenceDirectionsBottomLastPageText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbLeaveOfAbsenceDirectionsBottomLastPageText.Size = new System.Drawing.Size(382, 98);
            this.tbLeaveOfAbsenceDirectionsBottomLastPageText.TabIndex = 0;
            this.tbLeaveOfAbsenceDirectionsBottomLastPageText.TabStop = false;
            // 
            // lblLeaveOfAbsenceDirectionsTextHint
            // 
            this.lblLeaveOfAbsenceDirectionsTextHint.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblLeaveOfAbsenceDirectionsTextHint.ForeColor = System.Drawing.Color.Black;
            this.lblLeaveOfAbsenceDirectionsTextHint.Location = new System.Drawing.Point(15, 25);
            this.lblLeaveOfAbsenceDirectionsTextHint.Name = "lblLeaveOfAbsenceDirectionsTextHint";
            this.lblLeaveOfAbsenceDirectionsTextHint.Size = new System.Drawing.Size(415, 18);
            this.lblLeaveOfAbsenceDirectionsTextHint.TabIndex = 0;
            this.lblLeaveOfAbsenceDirectionsTextHint.Text = "This text will appear at the bottom of the last page of the Leave of Absence repo" +
    "rt";
            this.lblLeaveOfAbsenceDirectionsTextHint.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblLeaveOfAbsenceDirectionsText
            // 
            this.lblLeaveOfAbsenceDirectionsText.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblLeaveOfAbsenceDirectionsText.ForeColor = System.Drawing.Color.Black;
            this.lblLeaveOfAbsenceDirectionsText.Location = new System.Drawing.Point(10, 5);
            this.lblLeaveOfAbsenceDirectionsText.Name = "lblLeaveOfAbsenceDirectionsText";
            this.lblLeaveOfAbsenceDirectionsText.Size = new System.Drawing.Size(120, 18);
            this.lblLeaveOfAbsenceDirectionsText.TabIndex = 0;
            this.lblLeaveOfAbsenceDirectionsText.Text = "Leave of Absence Text:";
            this.lblLeaveOfAbsenceDirectionsText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // pnlReportSettings
            // 
            this.pnlReportSettings.Controls.Add(this.chkEnableGoLive);
            this.pnlReportSettings.Controls.Add(this.dpGoLive);
            this.pnlReportSettings.Controls.Add(this.dpMARofRecord);
            this.pnlReportSettings.Controls.Add(this.chkEnableMARofRecord);
            this.pnlReportSettings.Controls.Add(this.gpReportsFor911);
            this.pnlReportSettings.Controls.Add(this.gbReportPrintPreference);
            this.pnlReportSettings.Controls.Add(this.ReportTypesList);
            this.pnlReportSettings.Controls.Add(this.lblFacilityPrintPreference);
            this.pnlReportSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReportSettings.Location = new System.Drawing.Point(0, 468);
            this.pnlReportSettings.Name = "pnlReportSettings";
            this.pnlReportSettings.Size = new System.Drawing.Size(842, 320);
            this.pnlReportSettings.TabIndex = 9;
            // 
            // chkEnableGoLive
            // 
            this.chkEnableGoLive.Location = new System.Drawing.Point(21, 6);
            this.chkEnableGoLive.Name = "chkEnableGoLive";
            this.chkEnableGoLive.Size = new System.Drawing.Size(116, 18);
            this.chkEnableGoLive.TabIndex = 2;
            this.chkEnableGoLive.Text = "Go-Live Date/Time:";
            this.chkEnableGoLive.CheckStateChanged += new System.EventHandler(this.chkEnableGoLive_CheckStateChanged);
            // 
            // dpGoLive
            // 
            this.dpGoLive.CustomFormat = "dd-MMM-yyyy h:mm tt";
            this.dpGoLive.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpGoLive.Location = new System.Drawing.Point(149, 4);
            this.dpGoLive.Name = "dpGoLive";
            this.dpGoLive.Size = new System.Drawing.Size(161, 20);
            this.dpGoLive.TabIndex = 3;
            this.dpGoLive.Visible = false;
            // 
            // dpMARofRecord
            // 
            this.dpMARofRecord.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpMARofRecord.Location = new System.Drawing.Point(149, 37);
            this.dpMARofRecord.Name = "dpMARofRecord";
            this.dpMARofRecord.Size = new System.Drawing.Size(161, 20);
            this.dpMARofRecord.TabIndex = 5;
            this.dpMARofRecord.Visible = false;
            // 
            // chkEnableMARofRecord
            // 
            this.chkEnableMARofRecord.Location = new System.Drawing.Point(21, 37);
            this.chkEnableMARofRecord.Name = "chkEnableMARofRecord";
            this.chkEnableMARofRecord.Size = new System.Drawing.Size(125, 18);
            this.chkEnableMARofRecord.TabIndex = 4;
            this.chkEnableMARofRecord.Text = "MAR of Record Date:";
            this.chkEnableMARofRecord.CheckStateChanged += new System.EventHandler(this.chkEnableMARofRecord_CheckStateChanged);
            // 
            // gpReportsFor911
            // 
            this.gpReportsFor911.Controls.Add(this.ctlReportsFor911);
            this.gpReportsFor911.Location = new System.Drawing.Point(650, 73);
            this.gpReportsFor911.Name = "gpReportsFor911";
            this.gpReportsFor911.Size = new System.Drawing.Size(292, 236);
            this.gpReportsFor911.TabIndex = 57;
            this.gpReportsFor911.TabStop = false;
            this.gpReportsFor911.Text = " Reports used by the $(911)-Quick Print button ";
            // 
            // ctlReportsFor911
            // 
            this.ctlReportsFor911.AutoScroll = true;
            this.ctlReportsFor911.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlReportsFor911.Location = new System.Drawing.Point(3, 16);
            this.ctlReportsFor911.Margin = new System.Windows.Forms.Padding(5);
            this.ctlReportsFor911.Name = "ctlReportsFor911";
            this.ctlReportsFor911.RaiseDataChangedEvents = false;
            this.ctlReportsFor911.SelectedObjects = "";
            this.ctlReportsFor911.Size = new System.Drawing.Size(286, 217);
            this.ctlReportsFor911.TabIndex = 0;
            // 
            // gbReportPrintPreference
            // 
            this.gbReportPrintPreference.Controls.Add(this.reportPrintReferenceControl);
            this.gbReportPrintPreference.Location = new System.Drawing.Point(274, 73);
            this.gbReportPrintPreference.Name = "gbReportPrintPreference";
            this.gbReportPrintPreference.Size = new System.Drawing.Size(361, 236);
            this.gbReportPrintPreference.TabIndex = 56;
            this.gbReportPrintPreference.TabStop = false;
            this.gbReportPrintPreference.Text = " Report Print Preference";
            // 
            // reportPrintReferenceControl
            // 
            this.reportPrintReferenceControl.AutoScroll = true;
            this.reportPrintReferenceControl.Location = new System.Drawing.Point(3, 18);
            this.reportPrintReferenceControl.Name = "reportPrintReferenceControl";
            this.reportPrintReferenceControl.Size = new System.Drawing.Size(355, 210);
            this.reportPrintReferenceControl.TabIndex = 7;
            // 
            // ReportTypesList
            // 
            this.ReportTypesList.FormattingEnabled = true;
            this.ReportTypesList.Location = new System.Drawing.Point(21, 96);
            this.ReportTypesList.Name = "ReportTypesList";
            this.ReportTypesList.Size = new System.Drawing.Size(236, 212);
            this.ReportTypesList.TabIndex = 6;
            this.ReportTypesList.SelectedValueChanged += new System.EventHandler(this.ReportTypesList_SelectedValueChanged);
            // 
            // lblFacilityPrintPreference
            // 
            this.lblFacilityPrintPreference.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblFacilityPrintPreference.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFacilityPrintPreference.ForeColor = System.Drawing.Color.Black;
            this.lblFacilityPrintPreference.Location = new System.Drawing.Point(13, 63);
            this.lblFacilityPrintPreference.Name = "lblFacilityPrintPreference";
            this.lblFacilityPrintPreference.Size = new System.Drawing.Size(222, 25);
            this.lblFacilityPrintPreference.TabIndex = 54;
            this.lblFacilityPrintPreference.Text = "Facility Print Preferences";
            this.lblFacilityPrintPreference.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ReportsConfigTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Name = "ReportsConfig";
            this.Size = new System.Drawing.Size(842, 843);
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            this.pnlReportTexts.ResumeLayout(false);
            this.pnlPhysicianOrderBottomPageText.ResumeLayout(false);
            this.pnlPhysicianOrderBottomPageText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPhysiciansOrderBottomPageText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPhysiciansOrderBottomPageTextHint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPhysiciansOrderText)).EndInit();
            this.pnlPhysicianOrderEveryPageText.ResumeLayout(false);
            this.pnlPhysicianOrderEveryPageText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPhysiciansOrderEveryPageText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPhysiciansOrderEveryPageTextHint)).EndInit();
            this.pnlLeaveOfAbsenceDirectionsBottomLastPageText.ResumeLayout(false);
            this.pnlLeaveOfAbsenceDirectionsBottomLastPageText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbLeaveOfAbsenceDirectionsBottomLastPageText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLeaveOfAbsenceDirectionsTextHint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLeaveOfAbsenceDirectionsText)).EndInit();
            this.pnlReportSettings.ResumeLayout(false);
            this.pnlReportSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableGoLive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableMARofRecord)).EndInit();
            this.gpReportsFor911.ResumeLayout(false);
            this.gbReportPrintPreference.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblFacilityPrintPreference)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.FlowLayoutPanel pnlReportTexts;
        private System.Windows.Forms.Panel pnlPhysicianOrderBottomPageText;
        private Telerik.WinControls.UI.RadTextBox tbPhysiciansOrderBottomPageText;
        private Telerik.WinControls.UI.RadLabel lblPhysiciansOrderBottomPageTextHint;
        private Telerik.WinControls.UI.RadLabel lblPhysiciansOrderText;
        private System.Windows.Forms.Panel pnlPhysicianOrderEveryPageText;
        private Telerik.WinControls.UI.RadTextBox tbPhysiciansOrderEveryPageText;
        private Telerik.WinControls.UI.RadLabel lblPhysiciansOrderEveryPageTextHint;
        private System.Windows.Forms.Panel pnlLeaveOfAbsenceDirectionsBottomLastPageText;
        private Telerik.WinControls.UI.RadTextBox tbLeaveOfAbsenceDirectionsBottomLastPageText;
        private Telerik.WinControls.UI.RadLabel lblLeaveOfAbsenceDirectionsTextHint;
        private Telerik.WinControls.UI.RadLabel lblLeaveOfAbsenceDirectionsText;
        private System.Windows.Forms.Panel pnlReportSettings;
        private Telerik.WinControls.UI.RadCheckBox chkEnableGoLive;
        private System.Windows.Forms.DateTimePicker dpGoLive;
        private System.Windows.Forms.DateTimePicker dpMARofRecord;
        private Telerik.WinControls.UI.RadCheckBox chkEnableMARofRecord;
        private System.Windows.Forms.GroupBox gpReportsFor911;
        private DortaRex.GalsaNex.Controls.Simple.ManageKeyValueOptionsControl ctlReportsFor911;
        private System.Windows.Forms.GroupBox gbReportPrintPreference;
        private DortaRex.GalsaNex.Controls.PrintReportParameters.ReportPrintReferenceControl reportPrintReferenceControl;
        private System.Windows.Forms.ListBox ReportTypesList;
        private Telerik.WinControls.UI.RadLabel lblFacilityPrintPreference;
    }
}
