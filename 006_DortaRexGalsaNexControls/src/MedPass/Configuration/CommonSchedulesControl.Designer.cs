namespace DortaRex.GalsaNex.Controls.MedPass.Configuration
{
    partial class CommonSchedulesControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.Label lblExpandedText;
        private Telerik.WinControls.UI.RadTextBox tbCode;
        private Telerik.WinControls.UI.RadTextBox tbExpandedText;
        private OrderMgmt.TreatmentSchedulesControl treatmentSchedulesControl;
        private BaseControls.EditorControl editorControl;
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.ColumnHeader headerCode;
        private System.Windows.Forms.ColumnHeader headerExpandedText;
        private System.Windows.Forms.ColumnHeader headerSchedule;
        private System.Windows.Forms.Button btMoveDown;
        private System.Windows.Forms.Button btMoveUp;
        private Simple.ToggleButton optRoutine;
        private Simple.ToggleButton optPRN;
        private Telerik.WinControls.UI.RadCheckBox cbDose;
        private System.Windows.Forms.NumericUpDown nuDose;
        private Telerik.WinControls.UI.RadCheckBox cbRecordSite;
        private Telerik.WinControls.UI.RadCheckBox cbSelfAdmin;
        private Telerik.WinControls.UI.RadCheckBox cbSlidingScale;
        private Telerik.WinControls.UI.RadCheckBox chkIncludeSchedule;
        private Telerik.WinControls.UI.RadCheckBox chkShowInDropdown;
        private Simple.VitalDataToCollectControl vitalDataToCollectControl1;
        private System.Windows.Forms.ColumnHeader headerDetails;
        private System.Windows.Forms.Panel pnlSchedules;
        private System.Windows.Forms.PictureBox picSiteLocation;
        private System.Windows.Forms.ToolTip toolTip1;
        private Telerik.WinControls.UI.RadButton btnPrint;

        private bool _isPtCentredCareUsed = true;
        private bool _instantSave = true;
        private string _siteRotationPattern = string.Empty;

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
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblCode = new System.Windows.Forms.Label();
            this.lblExpandedText = new System.Windows.Forms.Label();
            this.tbCode = new Telerik.WinControls.UI.RadTextBox();
            this.tbExpandedText = new Telerik.WinControls.UI.RadTextBox();
            this.listView = new System.Windows.Forms.ListView();
            this.headerCode = new System.Windows.Forms.ColumnHeader();
            this.headerExpandedText = new System.Windows.Forms.ColumnHeader();
            this.headerDetails = new System.Windows.Forms.ColumnHeader();
            this.headerSchedule = new System.Windows.Forms.ColumnHeader();
            this.btMoveDown = new System.Windows.Forms.Button();
            this.btMoveUp = new System.Windows.Forms.Button();
            this.cbDose = new Telerik.WinControls.UI.RadCheckBox();
            this.cbRecordSite = new Telerik.WinControls.UI.RadCheckBox();
            this.cbSelfAdmin = new Telerik.WinControls.UI.RadCheckBox();
            this.cbSlidingScale = new Telerik.WinControls.UI.RadCheckBox();
            this.nuDose = new System.Windows.Forms.NumericUpDown();
            this.chkIncludeSchedule = new Telerik.WinControls.UI.RadCheckBox();
            this.chkShowInDropdown = new Telerik.WinControls.UI.RadCheckBox();
            this.pnlSchedules = new System.Windows.Forms.Panel();
            this.picSiteLocation = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnPrint = new Telerik.WinControls.UI.RadButton();
            this.optPRN = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optRoutine = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.treatmentSchedulesControl = new DortaRex.GalsaNex.Controls.OrderMgmt.TreatmentSchedulesControl();
            this.vitalDataToCollectControl1 = new DortaRex.GalsaNex.Controls.Simple.VitalDataToCollectControl();
            this.editorControl = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbExpandedText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRecordSite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSelfAdmin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSlidingScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuDose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowInDropdown)).BeginInit();
            this.pnlSchedules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSiteLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.86667F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 78.13333F));
            this.tableLayoutPanel1.Controls.Add(this.lblCode, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblExpandedText, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbCode, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tbExpandedText, 1, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 24.44444F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 75.55556F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(416, 62);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(3, 6);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(37, 13);
            this.lblCode.TabIndex = 0;
            this.lblCode.Text = "CODE";
            // 
            // lblExpandedText
            // 
            this.lblExpandedText.AutoSize = true;
            this.lblExpandedText.Location = new System.Drawing.Point(93, 6);
            this.lblExpandedText.Name = "lblExpandedText";
            this.lblExpandedText.Size = new System.Drawing.Size(97, 13);
            this.lblExpandedText.TabIndex = 1;
            this.lblExpandedText.Text = "EXPANDED TEXT";
            // 
            // tbCode
            // 
            this.tbCode.ForeColor = System.Drawing.Color.Black;
            this.tbCode.Location = new System.Drawing.Point(3, 28);
            this.tbCode.Name = "tbCode";
            this.tbCode.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.tbCode.Size = new System.Drawing.Size(71, 22);
            this.tbCode.TabIndex = 8;
            this.tbCode.TabStop = false;
            this.tbCode.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // tbExpandedText
            // 
            this.tbExpandedText.ForeColor = System.Drawing.Color.Black;
            this.tbExpandedText.Location = new System.Drawing.Point(93, 28);
            this.tbExpandedText.Name = "tbExpandedText";
            this.tbExpandedText.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.tbExpandedText.Size = new System.Drawing.Size(311, 22);
            this.tbExpandedText.TabIndex = 9;
            this.tbExpandedText.TabStop = false;
            this.tbExpandedText.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // listView
            // 
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.headerCode,
            this.headerExpandedText,
            this.headerDetails,
            this.headerSchedule});
            this.listView.FullRowSelect = true;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(3, 310);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(570, 161);
            this.listView.TabIndex = 13;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            // 
            // headerCode
            // 
            this.headerCode.Text = "CODE";
            this.headerCode.Width = 68;
            // 
            // headerExpandedText
            // 
            this.headerExpandedText.Text = "EXPANDED TEXT";
            this.headerExpandedText.Width = 108;
            // 
            // headerDetails
            // 
            this.headerDetails.Text = "DETAILS";
            this.headerDetails.Width = 192;
            // 
            // headerSchedule
            // 
            this.headerSchedule.Text = "SCHEDULE";
            this.headerSchedule.Width = 164;
            // 
            // btMoveDown
            // 
            this.btMoveDown.Location = new System.Drawing.Point(579, 338);
            this.btMoveDown.Name = "btMoveDown";
            this.btMoveDown.Size = new System.Drawing.Size(75, 23);
            this.btMoveDown.TabIndex = 15;
            this.btMoveDown.Text = "Move Down";
            this.btMoveDown.UseVisualStyleBackColor = true;
            this.btMoveDown.Click += new System.EventHandler(this.btMoveDown_Click);
            // 
            // btMoveUp
            // 
            this.btMoveUp.Location = new System.Drawing.Point(579, 309);
            this.btMoveUp.Name = "btMoveUp";
            this.btMoveUp.Size = new System.Drawing.Size(75, 23);
            this.btMoveUp.TabIndex = 14;
            this.btMoveUp.Text = "Move Up";
            this.btMoveUp.UseVisualStyleBackColor = true;
            this.btMoveUp.Click += new System.EventHandler(this.btMoveUp_Click);
            // 
            // cbDose
            // 
            this.cbDose.ForeColor = System.Drawing.Color.Black;
            this.cbDose.Location = new System.Drawing.Point(9, 71);
            this.cbDose.Name = "cbDose";
            this.cbDose.Size = new System.Drawing.Size(45, 18);
            this.cbDose.TabIndex = 5;
            this.cbDose.Text = "Dose";
            this.cbDose.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbDose.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbDose_ToggleStateChanged);
            // 
            // cbRecordSite
            // 
            this.cbRecordSite.ForeColor = System.Drawing.Color.Black;
            this.cbRecordSite.Location = new System.Drawing.Point(9, 97);
            this.cbRecordSite.Name = "cbRecordSite";
            this.cbRecordSite.Size = new System.Drawing.Size(95, 18);
            this.cbRecordSite.TabIndex = 8;
            this.cbRecordSite.Text = "Note Body Site";
            this.cbRecordSite.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbRecordSite.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.checkbox_ToggleStateChanged);
            // 
            // cbSelfAdmin
            // 
            this.cbSelfAdmin.ForeColor = System.Drawing.Color.Black;
            this.cbSelfAdmin.Location = new System.Drawing.Point(175, 71);
            this.cbSelfAdmin.Name = "cbSelfAdmin";
            this.cbSelfAdmin.Size = new System.Drawing.Size(160, 18);
            this.cbSelfAdmin.TabIndex = 7;
            this.cbSelfAdmin.Text = "Given by SELF, Nurse, or HH";
            this.cbSelfAdmin.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbSelfAdmin.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.checkbox_ToggleStateChanged);
            // 
            // cbSlidingScale
            // 
            this.cbSlidingScale.ForeColor = System.Drawing.Color.Black;
            this.cbSlidingScale.Location = new System.Drawing.Point(9, 123);
            this.cbSlidingScale.Name = "cbSlidingScale";
            this.cbSlidingScale.Size = new System.Drawing.Size(83, 18);
            this.cbSlidingScale.TabIndex = 9;
            this.cbSlidingScale.Text = "Sliding Scale";
            this.cbSlidingScale.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbSlidingScale.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.checkbox_ToggleStateChanged);
            // 
            // nuDose
            // 
            this.nuDose.DecimalPlaces = 3;
            this.nuDose.Enabled = false;
            this.nuDose.Location = new System.Drawing.Point(74, 68);
            this.nuDose.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nuDose.Name = "nuDose";
            this.nuDose.Size = new System.Drawing.Size(50, 20);
            this.nuDose.TabIndex = 6;
            // 
            // chkIncludeSchedule
            // 
            this.chkIncludeSchedule.ForeColor = System.Drawing.Color.Black;
            this.chkIncludeSchedule.Location = new System.Drawing.Point(9, 150);
            this.chkIncludeSchedule.Name = "chkIncludeSchedule";
            this.chkIncludeSchedule.Size = new System.Drawing.Size(105, 18);
            this.chkIncludeSchedule.TabIndex = 5;
            this.chkIncludeSchedule.Text = "Include Schedule";
            this.chkIncludeSchedule.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkIncludeSchedule.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkIncludeSchedule_ToggleStateChanged);
            // 
            // chkShowInDropdown
            // 
            this.chkShowInDropdown.ForeColor = System.Drawing.Color.Black;
            this.chkShowInDropdown.Location = new System.Drawing.Point(175, 148);
            this.chkShowInDropdown.Name = "chkShowInDropdown";
            this.chkShowInDropdown.Size = new System.Drawing.Size(178, 18);
            this.chkShowInDropdown.TabIndex = 5;
            this.chkShowInDropdown.Text = "Include in Schedule Drop-down";
            this.chkShowInDropdown.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkShowInDropdown.Visible = false;
            this.chkShowInDropdown.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.checkbox_ToggleStateChanged);
            // 
            // pnlSchedules
            // 
            this.pnlSchedules.Controls.Add(this.optPRN);
            this.pnlSchedules.Controls.Add(this.optRoutine);
            this.pnlSchedules.Controls.Add(this.treatmentSchedulesControl);
            this.pnlSchedules.Enabled = false;
            this.pnlSchedules.Location = new System.Drawing.Point(4, 174);
            this.pnlSchedules.Name = "pnlSchedules";
            this.pnlSchedules.Size = new System.Drawing.Size(660, 125);
            this.pnlSchedules.TabIndex = 28;
            // 
            // picSiteLocation
            // 
            this.picSiteLocation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picSiteLocation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSiteLocation.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_crosshairs;
            this.picSiteLocation.Location = new System.Drawing.Point(111, 97);
            this.picSiteLocation.Name = "picSiteLocation";
            this.picSiteLocation.Size = new System.Drawing.Size(18, 18);
            this.picSiteLocation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picSiteLocation.TabIndex = 52;
            this.picSiteLocation.TabStop = false;
            this.picSiteLocation.Visible = false;
            this.picSiteLocation.Click += new System.EventHandler(this.picSiteLocation_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnPrint.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.btnPrint.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Location = new System.Drawing.Point(579, 367);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(28, 24);
            this.btnPrint.TabIndex = 53;
            this.btnPrint.Text = "Print";
            this.btnPrint.Visible = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // optPRN
            // 
            this.optPRN.Location = new System.Drawing.Point(423, 3);
            this.optPRN.Name = "optPRN";
            this.optPRN.OneWayToggle = true;
            this.optPRN.Size = new System.Drawing.Size(64, 24);
            this.optPRN.TabIndex = 16;
            this.optPRN.Text = "PRN";
            this.optPRN.IsCheckedChanged += new System.EventHandler(this.optPRN_CheckedChanged);
            // 
            // optRoutine
            // 
            this.optRoutine.Location = new System.Drawing.Point(490, 3);
            this.optRoutine.Name = "optRoutine";
            this.optRoutine.OneWayToggle = true;
            this.optRoutine.Size = new System.Drawing.Size(80, 24);
            this.optRoutine.TabIndex = 17;
            this.optRoutine.Text = "Routine";
            this.optRoutine.IsCheckedChanged += new System.EventHandler(this.optRoutine_CheckedChanged);
            // 
            // treatmentSchedulesControl
            // 
            this.treatmentSchedulesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treatmentSchedulesControl.AutoScroll = true;
            this.treatmentSchedulesControl.Location = new System.Drawing.Point(3, 3);
            this.treatmentSchedulesControl.Name = "treatmentSchedulesControl";
            this.treatmentSchedulesControl.RaiseDataChangedEvents = false;
            this.treatmentSchedulesControl.SelectedALC = null;
            this.treatmentSchedulesControl.ShowDosage = true;
            this.treatmentSchedulesControl.ShowPRNMessage = false;
            this.treatmentSchedulesControl.ShowShiftsOnly = false;
            this.treatmentSchedulesControl.Size = new System.Drawing.Size(651, 118);
            this.treatmentSchedulesControl.TabIndex = 1;
            this.treatmentSchedulesControl.TreatmentStart = new System.DateTime(((long)(0)));
            this.treatmentSchedulesControl.treatType = null;
            // 
            // vitalDataToCollectControl1
            // 
            this.vitalDataToCollectControl1.HideCheckBox = false;
            this.vitalDataToCollectControl1.Location = new System.Drawing.Point(176, 94);
            this.vitalDataToCollectControl1.Name = "vitalDataToCollectControl1";
            this.vitalDataToCollectControl1.Size = new System.Drawing.Size(232, 22);
            this.vitalDataToCollectControl1.TabIndex = 10;
            this.vitalDataToCollectControl1.VitalsToObject = null;
            this.vitalDataToCollectControl1.Validating += new System.ComponentModel.CancelEventHandler(this.vitalDataToCollectControl1_Validating);
            // 
            // editorControl
            // 
            this.editorControl.AutoScroll = true;
            this.editorControl.EditButtonVisible = false;
            this.editorControl.Location = new System.Drawing.Point(439, 71);
            this.editorControl.Name = "editorControl";
            this.editorControl.RaiseDataChangedEvents = false;
            this.editorControl.Size = new System.Drawing.Size(200, 56);
            this.editorControl.TabIndex = 9;
            this.editorControl.SaveButtonClicked += new System.EventHandler(this.OnSaveButtonClicked);
            this.editorControl.CancelButtonClicked += new System.EventHandler(this.OnCancelButtonClicked);
            this.editorControl.DeleteButtonClicked += new System.EventHandler(this.OnDeleteButtonClicked);
            this.editorControl.NewButtonClicked += new System.EventHandler(this.OnNewButtonClicked);
            // 
            // CommonSchedulesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.pnlSchedules);
            this.Controls.Add(this.vitalDataToCollectControl1);
            this.Controls.Add(this.cbRecordSite);
            this.Controls.Add(this.picSiteLocation);
            this.Controls.Add(this.nuDose);
            this.Controls.Add(this.cbDose);
            this.Controls.Add(this.chkShowInDropdown);
            this.Controls.Add(this.cbSlidingScale);
            this.Controls.Add(this.cbSelfAdmin);
            this.Controls.Add(this.chkIncludeSchedule);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.btMoveDown);
            this.Controls.Add(this.btMoveUp);
            this.Controls.Add(this.editorControl);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CommonSchedulesControl";
            this.Size = new System.Drawing.Size(675, 482);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbExpandedText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRecordSite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSelfAdmin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSlidingScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuDose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowInDropdown)).EndInit();
            this.pnlSchedules.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSiteLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
