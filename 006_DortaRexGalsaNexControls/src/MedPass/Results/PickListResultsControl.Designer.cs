namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    partial class PickListResultsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PickListResultsControl));
            this.ContentPanel = new Telerik.WinControls.UI.RadPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.flpContainerForResultItems = new System.Windows.Forms.FlowLayoutPanel();
            this.flpAddCharting = new Simple.StackPanel();
            this.btnCreateTask = new Telerik.WinControls.UI.RadButton();
            this.btnRecord = new Telerik.WinControls.UI.RadButton();
            this.btnBack = new Telerik.WinControls.UI.RadButton();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.PatientButton1 = new PatientButton();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnMarkReAssess = new Telerik.WinControls.UI.RadButton();
            this.btnChartingNote = new Telerik.WinControls.UI.RadButton();
            this.btnIntakeOutput = new Telerik.WinControls.UI.RadDropDownButton();
            this.btnWoundObservation = new Telerik.WinControls.UI.RadDropDownButton();
            this.btnMedDisposition = new Telerik.WinControls.UI.RadButton();
            this.pnlTop = new System.Windows.Forms.TableLayoutPanel();
            this.picNote = new Telerik.WinControls.UI.RadButton();
            this.ctlExceptions = new StylishExceptionComboBox();
            this.pnlWitnessNote = new System.Windows.Forms.Panel();
            this.lblWitnessWarning = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblAdd = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.lblConfirmation = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).BeginInit();
            this.ContentPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flpAddCharting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCreateTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMarkReAssess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWoundObservation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChartingNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIntakeOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMedDisposition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRecord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).BeginInit();
            this.pnlLeft.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlWitnessNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNote)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.AutoScroll = true;
            this.ContentPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ContentPanel.Controls.Add(this.tableLayoutPanel2);
            this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel.Location = new System.Drawing.Point(164, 94);
            this.ContentPanel.Name = "ContentPanel";
            this.ContentPanel.Padding = new System.Windows.Forms.Padding(2);
            this.ContentPanel.RootElement.ControlBounds = new System.Drawing.Rectangle(164, 47, 200, 100);
            this.ContentPanel.Size = new System.Drawing.Size(705, 362);
            this.ContentPanel.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoScroll = true;
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 701F));
            this.tableLayoutPanel2.Controls.Add(this.flpContainerForResultItems, 0, 7);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 8;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(701, 358);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // flpContainerForResultItems
            // 
            this.flpContainerForResultItems.AutoScroll = true;
            this.flpContainerForResultItems.HorizontalScroll.Visible = false;
            this.flpContainerForResultItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpContainerForResultItems.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpContainerForResultItems.Location = new System.Drawing.Point(3, 3);
            this.flpContainerForResultItems.Name = "flpContainerForResultItems";
            this.flpContainerForResultItems.Size = new System.Drawing.Size(695, 352);
            this.flpContainerForResultItems.TabIndex = 0;
            this.flpContainerForResultItems.WrapContents = false;
            this.flpContainerForResultItems.Layout += new System.Windows.Forms.LayoutEventHandler(this.flpContainerForResultItems_Layout);
            // 
            // btnCreateTask
            // 
            this.btnCreateTask.AutoSize = false;
            this.btnCreateTask.Name = "btnCreateTask";
            this.btnCreateTask.Size = new System.Drawing.Size(120, 24);
            this.btnCreateTask.Margin = new System.Windows.Forms.Padding(20, 10, 20, 10);
            this.btnCreateTask.TabIndex = 1;
            this.btnCreateTask.Text = "Resident Task";
            this.btnCreateTask.Click += new System.EventHandler(this.btnCreateTask_Click);
            // 
            // btnRecord
            // 
            this.btnRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRecord.Location = new System.Drawing.Point(622, 16);
            this.btnRecord.Name = "RecordButton";
            this.btnRecord.RootElement.ControlBounds = new System.Drawing.Rectangle(622, 16, 110, 24);
            this.btnRecord.Size = new System.Drawing.Size(75, 28);
            this.btnRecord.TabIndex = 4;
            this.btnRecord.Text = "Record All";
            this.btnRecord.Click += new System.EventHandler(this.RecordButton_Click);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBack.Location = new System.Drawing.Point(20, 16);
            this.btnBack.Name = "BackButton";
            this.btnBack.RootElement.ControlBounds = new System.Drawing.Rectangle(20, 16, 110, 24);
            this.btnBack.Size = new System.Drawing.Size(75, 28);
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "Back";
            this.btnBack.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.PatientButton1);
            this.pnlLeft.Controls.Add(this.flpAddCharting);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 30);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(164, 485);
            this.pnlLeft.TabIndex = 1;
            // 
            // flpAddCharting
            // 
            this.flpAddCharting.AutoSize = true;
            this.flpAddCharting.Location = new System.Drawing.Point(0, 200);
            this.flpAddCharting.Size = new System.Drawing.Size(160, 100);
            this.flpAddCharting.Controls.Add(this.lblAdd);
            this.flpAddCharting.Controls.Add(this.btnCreateTask);
            this.flpAddCharting.Controls.Add(this.btnMarkReAssess);
            this.flpAddCharting.Controls.Add(this.btnWoundObservation);
            this.flpAddCharting.Controls.Add(this.btnChartingNote);
            this.flpAddCharting.Controls.Add(this.btnIntakeOutput);
            this.flpAddCharting.Controls.Add(this.btnMedDisposition);
            // 
            // PatientButton1
            // 
            this.PatientButton1.AutoScroll = true;
            this.PatientButton1.BackColor = System.Drawing.Color.Transparent;
            this.PatientButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PatientButton1.BackgroundImage")));
            this.PatientButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.PatientButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PatientButton1.Location = new System.Drawing.Point(0, 0);
            this.PatientButton1.Name = "PatientButton1";
            this.PatientButton1.PatientInfo = null;
            this.PatientButton1.RaiseDataChangedEvents = false;
            this.PatientButton1.Size = new System.Drawing.Size(160, 188);
            this.PatientButton1.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnRecord);
            this.pnlBottom.Controls.Add(this.btnBack);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(164, 456);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(705, 59);
            this.pnlBottom.TabIndex = 6;
            // 
            // btnMarkReAssess
            // 
            this.btnMarkReAssess.AutoSize = false;
            this.btnMarkReAssess.Name = "btnMarkReAssess";
            this.btnMarkReAssess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMarkReAssess.Margin = new System.Windows.Forms.Padding(20, 0, 20, 15);
            this.btnMarkReAssess.TabIndex = 2;
            this.btnMarkReAssess.Text = "Flag for Re-Assess";
            this.btnMarkReAssess.Visible = false;
            this.btnMarkReAssess.Click += new System.EventHandler(this.btnMarkReAssess_Click);
            // 
            // btnChartingNote
            // 
            this.btnChartingNote.AutoSize = false;
            this.btnChartingNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnChartingNote.Margin = new System.Windows.Forms.Padding(20, 0, 20, 15);
            this.btnChartingNote.Name = "btnChartingNote";
            this.btnChartingNote.TabIndex = 2;
            this.btnChartingNote.Text = "Charting Note";
            this.btnChartingNote.Click += new System.EventHandler(this.btnChartingNote_Click);
            // 
            // btnIntakeOutput
            // 
            this.btnIntakeOutput.AutoSize = false;
            this.btnIntakeOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnIntakeOutput.Margin = new System.Windows.Forms.Padding(20, 0, 20, 15);
            this.btnIntakeOutput.DropDownDirection = Telerik.WinControls.UI.RadDirection.Down;
            this.btnIntakeOutput.ShowArrow = false;
            this.btnIntakeOutput.Name = "btnIntakeOutput";
            this.btnIntakeOutput.TabIndex = 2;
            this.btnIntakeOutput.Text = "Intake/Output";
            this.btnIntakeOutput.Visible = false;
            // 
            // btnWoundObservation
            // 
            this.btnWoundObservation.AutoSize = false;
            this.btnWoundObservation.Margin = new System.Windows.Forms.Padding(20, 0, 20, 15);
            this.btnWoundObservation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnWoundObservation.DropDownDirection = Telerik.WinControls.UI.RadDirection.Down;
            this.btnWoundObservation.ShowArrow = false;
            this.btnWoundObservation.Name = "btnWoundObservation";
            this.btnWoundObservation.TabIndex = 2;
            this.btnWoundObservation.Text = "Wound Observation";
            this.btnWoundObservation.Visible = false;
            // 
            // btnMedDisposition
            // 
            this.btnMedDisposition.AutoSize = false;
            this.btnMedDisposition.Name = "btnMedDisposition";
            this.btnMedDisposition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMedDisposition.Margin = new System.Windows.Forms.Padding(20, 0, 20, 15);
            this.btnMedDisposition.TabIndex = 2;
            this.btnMedDisposition.Text = "$(Med Disposition)";
            this.btnMedDisposition.Click += new System.EventHandler(this.btnMedDisposition_Click);
            this.btnMedDisposition.Visible = false;
            // 
            // pnlTop
            // 
            this.pnlTop.AutoSize = true;
            this.pnlTop.ColumnCount = 3;
            this.pnlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.pnlTop.Controls.Add(this.lblConfirmation, 0, 1);
            this.pnlTop.Controls.Add(this.pnlWitnessNote, 0, 0);
            this.pnlTop.Controls.Add(this.ctlExceptions, 1, 1);
            this.pnlTop.Controls.Add(this.picNote, 2, 1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(164, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.RowCount = 2;
            this.pnlTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlTop.Size = new System.Drawing.Size(705, 60);
            this.pnlTop.TabIndex = 1;
            // 
            // picNote
            // 
            this.picNote.AutoSize = true;
            this.picNote.Margin = new System.Windows.Forms.Padding(4, 5, 3, 3);
            this.picNote.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picNote.Click += new System.EventHandler(this.PicNote_Click);
            this.picNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picNote.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_sticky_note;
            this.picNote.Location = new System.Drawing.Point(647, 3);
            this.picNote.Name = "picNote";
            this.picNote.TabIndex = 7;
            this.picNote.TabStop = false;
            this.ttMain.SetToolTip(this.picNote, "Add Note to One or More Results");
            // 
            // ctlExceptions
            // 
            this.ctlExceptions.AutoSize = true;
            this.ctlExceptions.Margin = new System.Windows.Forms.Padding(0, 6, 3, 3);
            this.ctlExceptions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ctlExceptions.Dock = System.Windows.Forms.DockStyle.Right;
            this.ctlExceptions.Name = "ctlExceptions";
            this.ctlExceptions.TabIndex = 8;
            this.ctlExceptions.SelectionChanged += new System.EventHandler<DortaRex.GalsaNex.Objects.ReadOnly.Facility.TreatmentExceptionInfo>(this.CtlExceptions_SelectionChanged);
            this.ttMain.SetToolTip((System.Windows.Forms.Control)this.ctlExceptions.DropDownElement, "Add Exception for all Results");
            // 
            // pnlWitnessNote
            // 
            this.pnlWitnessNote.Visible = false;
            this.pnlWitnessNote.AutoSize = false;
            this.pnlWitnessNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWitnessNote.BackColor = System.Drawing.Color.Plum;
            this.pnlWitnessNote.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTop.SetColumnSpan(this.pnlWitnessNote, 3);
            this.pnlWitnessNote.Controls.Add(this.lblWitnessWarning);
            this.pnlWitnessNote.Controls.Add(this.pictureBox1);
            this.pnlWitnessNote.Name = "pnlWitnessNote";
            this.pnlWitnessNote.Size = new System.Drawing.Size(619, 20);
            this.pnlWitnessNote.TabIndex = 2;
            // 
            // lblWitnessWarning
            // 
            this.lblWitnessWarning.AutoSize = true;
            this.lblWitnessWarning.Location = new System.Drawing.Point(28, 3);
            this.lblWitnessWarning.Name = "lblWitnessWarning";
            this.lblWitnessWarning.Size = new System.Drawing.Size(182, 13);
            this.lblWitnessWarning.TabIndex = 1;
            this.lblWitnessWarning.Text = "One or more items requires a witness.";
            // 
            // lblAdd
            // 
            this.lblAdd.AutoSize = true;
            this.lblAdd.Name = "lblAdd";
            this.lblAdd.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.lblAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdd.Text = "Add:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_user_16;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Location = new System.Drawing.Point(2, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(18, 18);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label12, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(3, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(37, 13);
            this.label12.TabIndex = 3;
            this.label12.Text = "Result";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(103, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(87, 13);
            this.label13.TabIndex = 2;
            this.label13.Text = "Task Description";
            // 
            // lblConfirmation
            // 
            this.lblConfirmation.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblConfirmation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfirmation.Location = new System.Drawing.Point(3, 26);
            this.lblConfirmation.Name = "lblConfirmation";
            this.lblConfirmation.Size = new System.Drawing.Size(140, 34);
            this.lblConfirmation.TabIndex = 9;
            this.lblConfirmation.Text = "Confirmation";
            this.lblConfirmation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PickListResultsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.DoubleBuffered = true;
            this.Controls.Add(this.ContentPanel);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlLeft);
            this.Name = "PickListResultsControl";
            this.Size = new System.Drawing.Size(869, 515);
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).EndInit();
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.flpAddCharting.ResumeLayout(false);
            this.flpAddCharting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCreateTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMarkReAssess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWoundObservation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChartingNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIntakeOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMedDisposition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRecord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlWitnessNote.ResumeLayout(false);
            this.pnlWitnessNote.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNote)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Telerik.WinControls.UI.RadPanel ContentPanel;
        private PatientButton PatientButton1;
        private Telerik.WinControls.UI.RadButton btnRecord;
        private Telerik.WinControls.UI.RadButton btnBack;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        public System.Windows.Forms.Panel pnlLeft;
        public System.Windows.Forms.Panel pnlBottom;
        public System.Windows.Forms.TableLayoutPanel pnlTop;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ToolTip ttMain;
        private System.Windows.Forms.Panel pnlWitnessNote;
        private System.Windows.Forms.Label lblWitnessWarning;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.FlowLayoutPanel flpContainerForResultItems;
        private Simple.StackPanel flpAddCharting;
        private System.Windows.Forms.Label lblAdd;
        private Telerik.WinControls.UI.RadButton btnCreateTask;
        private Telerik.WinControls.UI.RadButton btnMarkReAssess;
        private Telerik.WinControls.UI.RadDropDownButton btnWoundObservation;
        private Telerik.WinControls.UI.RadButton btnChartingNote;
        private Telerik.WinControls.UI.RadDropDownButton btnIntakeOutput;
        private Telerik.WinControls.UI.RadButton btnMedDisposition;
        private StylishExceptionComboBox ctlExceptions;
        private Telerik.WinControls.UI.RadButton picNote;
        private System.Windows.Forms.Label lblConfirmation;
    }
}
