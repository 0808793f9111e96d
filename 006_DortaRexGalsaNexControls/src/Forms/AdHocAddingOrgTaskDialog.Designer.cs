namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class AdHocAddingOrgTaskDialog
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

        private void InitializeComponent()
        {
            this.tlpBase = new System.Windows.Forms.TableLayoutPanel();
            this.lblChooseTask = new System.Windows.Forms.Label();
            this.lblDueTime = new System.Windows.Forms.Label();
            this.lblAllowCompletionUpTo = new System.Windows.Forms.Label();
            this.lblMarksAsOverdueWhen = new System.Windows.Forms.Label();
            this.dtpDueTime = new System.Windows.Forms.DateTimePicker();
            this.cboTasks = new System.Windows.Forms.ComboBox();
            this.flpBottomButton = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblCreateBasedOn = new System.Windows.Forms.Label();
            this.flpCreateBasedOn = new System.Windows.Forms.FlowLayoutPanel();
            this.optExisted = new System.Windows.Forms.RadioButton();
            this.optNew = new System.Windows.Forms.RadioButton();
            this.flpAllowCompleation = new System.Windows.Forms.FlowLayoutPanel();
            this.ctlAllowCompleationUpTo = new DortaRex.GalsaNex.Controls.FacilityTasks.OverduePeriodControl();
            this.lblBeforeDueTime = new System.Windows.Forms.Label();
            this.flpOvedue = new System.Windows.Forms.FlowLayoutPanel();
            this.ctlMarksAsOverdueWhen = new DortaRex.GalsaNex.Controls.FacilityTasks.OverduePeriodControl();
            this.lblAfterDueTime = new System.Windows.Forms.Label();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.txtInstructions = new Telerik.WinControls.UI.RadTextBox();
            this.contentPanel.SuspendLayout();
            this.tlpBase.SuspendLayout();
            this.flpBottomButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            this.flpCreateBasedOn.SuspendLayout();
            this.flpAllowCompleation.SuspendLayout();
            this.flpOvedue.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tlpBase);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(3);
            this.contentPanel.Size = new System.Drawing.Size(451, 227);
            // 
            // tlpBase
            // 
            this.tlpBase.ColumnCount = 3;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpBase.Controls.Add(this.lblCreateBasedOn, 0, 0);
            this.tlpBase.Controls.Add(this.flpCreateBasedOn, 1, 0);
            this.tlpBase.Controls.Add(this.lblChooseTask, 0, 1);
            this.tlpBase.Controls.Add(this.cboTasks, 1, 1);
            this.tlpBase.Controls.Add(this.lblTitle, 0, 2);
            this.tlpBase.Controls.Add(this.txtTitle, 1, 2);
            this.tlpBase.Controls.Add(this.lblDueTime, 0, 3);
            this.tlpBase.Controls.Add(this.dtpDueTime, 1, 3);
            this.tlpBase.Controls.Add(this.lblAllowCompletionUpTo, 0, 4);
            this.tlpBase.Controls.Add(this.flpAllowCompleation, 1, 4);
            this.tlpBase.Controls.Add(this.lblMarksAsOverdueWhen, 0, 5);
            this.tlpBase.Controls.Add(this.flpOvedue, 1, 5);
            this.tlpBase.Controls.Add(this.lblInstructions, 0, 6);
            this.tlpBase.Controls.Add(this.txtInstructions, 1, 6);
            this.tlpBase.Controls.Add(this.flpBottomButton, 1, 8);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(8, 0);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 9;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpBase.Size = new System.Drawing.Size(443, 199);
            this.tlpBase.TabIndex = 1;
            // 
            // lblChooseTask
            // 
            this.lblChooseTask.AutoSize = false;
            this.lblChooseTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblChooseTask.Location = new System.Drawing.Point(3, 35);
            this.lblChooseTask.Name = "lblChooseTask";
            this.lblChooseTask.Size = new System.Drawing.Size(73, 13);
            this.lblChooseTask.TabIndex = 0;
            this.lblChooseTask.Text = "Choose Task:";
            this.lblChooseTask.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDueTime
            // 
            this.lblDueTime.AutoSize = false;
            this.lblDueTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDueTime.Location = new System.Drawing.Point(3, 89);
            this.lblDueTime.Name = "lblDueTime";
            this.lblDueTime.Size = new System.Drawing.Size(56, 13);
            this.lblDueTime.TabIndex = 1;
            this.lblDueTime.Text = "Due Time:";
            this.lblDueTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAllowCompletionUpTo
            // 
            this.lblAllowCompletionUpTo.AutoSize = false;
            this.lblAllowCompletionUpTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAllowCompletionUpTo.Location = new System.Drawing.Point(3, 119);
            this.lblAllowCompletionUpTo.Name = "lblAllowCompletionUpTo";
            this.lblAllowCompletionUpTo.Size = new System.Drawing.Size(116, 13);
            this.lblAllowCompletionUpTo.TabIndex = 2;
            this.lblAllowCompletionUpTo.Text = "Allow completion up to:";
            this.lblAllowCompletionUpTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMarksAsOverdueWhen
            // 
            this.lblMarksAsOverdueWhen.AutoSize = false;
            this.lblMarksAsOverdueWhen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMarksAsOverdueWhen.Location = new System.Drawing.Point(3, 149);
            this.lblMarksAsOverdueWhen.Name = "lbllblMarksAsOverdueWhen";
            this.lblMarksAsOverdueWhen.Size = new System.Drawing.Size(126, 13);
            this.lblMarksAsOverdueWhen.TabIndex = 3;
            this.lblMarksAsOverdueWhen.Text = "Marks as Overdue when:";
            this.lblMarksAsOverdueWhen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpDueTime
            // 
            this.dtpDueTime.CustomFormat = "MMM dd yyyy HH:mm";
            this.dtpDueTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDueTime.Location = new System.Drawing.Point(135, 87);
            this.dtpDueTime.Name = "dtpDueTime";
            this.dtpDueTime.Size = new System.Drawing.Size(145, 20);
            this.dtpDueTime.TabIndex = 3;
            // 
            // cboTasks
            // 
            this.cboTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboTasks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTasks.FormattingEnabled = true;
            this.cboTasks.Location = new System.Drawing.Point(135, 33);
            this.cboTasks.Name = "cboTasks";
            this.cboTasks.Size = new System.Drawing.Size(305, 21);
            this.cboTasks.TabIndex = 2;
            // 
            // flpBottomButton
            // 
            this.flpBottomButton.Controls.Add(this.btnCancel);
            this.flpBottomButton.Controls.Add(this.btnOK);
            this.flpBottomButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpBottomButton.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpBottomButton.Location = new System.Drawing.Point(132, 170);
            this.flpBottomButton.Margin = new System.Windows.Forms.Padding(0);
            this.flpBottomButton.Name = "flBottomButton";
            this.flpBottomButton.Size = new System.Drawing.Size(311, 29);
            this.flpBottomButton.TabIndex = 8;
            this.tlpBase.SetColumnSpan(this.flpBottomButton, 2);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(233, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RootElement.AccessibleDescription = null;
            this.btnCancel.RootElement.AccessibleName = null;
            this.btnCancel.RootElement.ControlBounds = new System.Drawing.Rectangle(233, 3, 110, 24);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(152, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.RootElement.AccessibleDescription = null;
            this.btnOK.RootElement.AccessibleName = null;
            this.btnOK.RootElement.ControlBounds = new System.Drawing.Rectangle(152, 3, 110, 24);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = false;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Location = new System.Drawing.Point(3, 62);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(30, 13);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "Title:";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTitle
            // 
            this.txtTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTitle.Location = new System.Drawing.Point(135, 60);
            this.txtTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 4);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(305, 20);
            this.txtTitle.TabIndex = 1;
            // 
            // lblCreateBasedOn
            // 
            this.lblCreateBasedOn.AutoSize = false;
            this.lblCreateBasedOn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCreateBasedOn.Location = new System.Drawing.Point(3, 9);
            this.lblCreateBasedOn.Name = "lblCreateBasedOn";
            this.lblCreateBasedOn.Size = new System.Drawing.Size(88, 13);
            this.lblCreateBasedOn.TabIndex = 11;
            this.lblCreateBasedOn.Text = "Create based on:";
            this.lblCreateBasedOn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // flpCreateBasedOn
            // 
            this.flpCreateBasedOn.AutoSize = false;
            this.flpCreateBasedOn.Controls.Add(this.optExisted);
            this.flpCreateBasedOn.Controls.Add(this.optNew);
            this.flpCreateBasedOn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpCreateBasedOn.Location = new System.Drawing.Point(132, 5);
            this.flpCreateBasedOn.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.flpCreateBasedOn.Name = "flCreateBasedOn";
            this.flpCreateBasedOn.Size = new System.Drawing.Size(311, 25);
            this.flpCreateBasedOn.TabIndex = 0;
            // 
            // optExisted
            // 
            this.optExisted.AutoSize = true;
            this.optExisted.Location = new System.Drawing.Point(3, 3);
            this.optExisted.Name = "optExisted";
            this.optExisted.Size = new System.Drawing.Size(88, 17);
            this.optExisted.TabIndex = 0;
            this.optExisted.TabStop = true;
            this.optExisted.Text = "Existing Task";
            this.optExisted.UseVisualStyleBackColor = true;
            this.optExisted.CheckedChanged += new System.EventHandler(this.optExisted_CheckedChanged);
            // 
            // optNew
            // 
            this.optNew.AutoSize = true;
            this.optNew.Location = new System.Drawing.Point(97, 3);
            this.optNew.Name = "optNew";
            this.optNew.Size = new System.Drawing.Size(81, 17);
            this.optNew.TabIndex = 1;
            this.optNew.TabStop = true;
            this.optNew.Text = "Create New";
            this.optNew.UseVisualStyleBackColor = true;
            this.optNew.CheckedChanged += new System.EventHandler(this.optExisted_CheckedChanged);
            // 
            // flpAllowCompleation
            // 
            this.flpAllowCompleation.Controls.Add(this.ctlAllowCompleationUpTo);
            this.flpAllowCompleation.Controls.Add(this.lblBeforeDueTime);
            this.flpAllowCompleation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpAllowCompleation.Location = new System.Drawing.Point(132, 109);
            this.flpAllowCompleation.Margin = new System.Windows.Forms.Padding(0);
            this.flpAllowCompleation.Name = "flAllowCompleation";
            this.flpAllowCompleation.Size = new System.Drawing.Size(311, 30);
            this.flpAllowCompleation.TabIndex = 5;
            // 
            // ctlAllowCompleationUpTo
            // 
            this.ctlAllowCompleationUpTo.Location = new System.Drawing.Point(3, 3);
            this.ctlAllowCompleationUpTo.Name = "ctlAllowCompleationUpTo";
            this.ctlAllowCompleationUpTo.OverdueMinutes = 1;
            this.ctlAllowCompleationUpTo.Size = new System.Drawing.Size(145, 29);
            this.ctlAllowCompleationUpTo.TabIndex = 0;
            // 
            // lblBeforeDueTime
            // 
            this.lblBeforeDueTime.AutoSize = true;
            this.lblBeforeDueTime.Location = new System.Drawing.Point(154, 9);
            this.lblBeforeDueTime.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.lblBeforeDueTime.Name = "lblBeforeDueTime";
            this.lblBeforeDueTime.Size = new System.Drawing.Size(106, 13);
            this.lblBeforeDueTime.TabIndex = 8;
            this.lblBeforeDueTime.Text = "before due date/time";
            // 
            // flpOvedue
            // 
            this.flpOvedue.Controls.Add(this.ctlMarksAsOverdueWhen);
            this.flpOvedue.Controls.Add(this.lblAfterDueTime);
            this.flpOvedue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpOvedue.Location = new System.Drawing.Point(132, 140);
            this.flpOvedue.Margin = new System.Windows.Forms.Padding(0);
            this.flpOvedue.Name = "flpOvedue";
            this.flpOvedue.Size = new System.Drawing.Size(311, 30);
            this.flpOvedue.TabIndex = 6;
            // 
            // ctlMarksAsOverdueWhen
            // 
            this.ctlMarksAsOverdueWhen.Location = new System.Drawing.Point(3, 3);
            this.ctlMarksAsOverdueWhen.Name = "ctlMarksAsOverdueWhen";
            this.ctlMarksAsOverdueWhen.OverdueMinutes = 1;
            this.ctlMarksAsOverdueWhen.Size = new System.Drawing.Size(145, 29);
            this.ctlMarksAsOverdueWhen.TabIndex = 8;
            // 
            // lblAfterDueTime
            // 
            this.lblAfterDueTime.AutoSize = true;
            this.lblAfterDueTime.Location = new System.Drawing.Point(154, 9);
            this.lblAfterDueTime.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.lblAfterDueTime.Name = "lblAfterDueTime";
            this.lblAfterDueTime.Size = new System.Drawing.Size(97, 13);
            this.lblAfterDueTime.TabIndex = 9;
            this.lblAfterDueTime.Text = "after due date/time";
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = false;
            this.lblInstructions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInstructions.Location = new System.Drawing.Point(3, 35);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Text = "Instructions:";
            this.lblInstructions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtInstructions
            // 
            this.txtInstructions.AutoSize = false;
            this.txtInstructions.AcceptsReturn = true;
            this.txtInstructions.AcceptsTab = true;
            this.txtInstructions.Multiline = true;
            this.txtInstructions.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInstructions.TextBoxElement.ShowBorder = false;
            this.txtInstructions.TextBoxElement.UseGenericBorderPaint = true;
            this.txtInstructions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInstructions.Location = new System.Drawing.Point(73, 32);
            this.txtInstructions.Name = "txtInstructions";
            this.txtInstructions.Size = new System.Drawing.Size(145, 60);
            this.txtInstructions.TabIndex = 2;
            this.tlpBase.SetRowSpan(this.txtInstructions, 2);
            // 
            // AdHocAddingOrgTaskDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MinimumSize = new System.Drawing.Size(470, 320);
            this.AutoSize = true;
            this.CancelButton = this.btnCancel;
            this.Caption = "Adding a new Task...";
            this.ClientSize = new System.Drawing.Size(470, 320);
            this.Name = "AdHocAddingOrgTaskDialog";
            this.Text = "Adding a new Task...";
            this.contentPanel.ResumeLayout(false);
            this.tlpBase.ResumeLayout(false);
            this.tlpBase.PerformLayout();
            this.flpBottomButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            this.flpCreateBasedOn.ResumeLayout(false);
            this.flpCreateBasedOn.PerformLayout();
            this.flpAllowCompleation.ResumeLayout(false);
            this.flpAllowCompleation.PerformLayout();
            this.flpOvedue.ResumeLayout(false);
            this.flpOvedue.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tlpBase;
        private System.Windows.Forms.Label lblChooseTask;
        private System.Windows.Forms.Label lblDueTime;
        private System.Windows.Forms.Label lblAllowCompletionUpTo;
        private System.Windows.Forms.Label lblMarksAsOverdueWhen;
        private System.Windows.Forms.DateTimePicker dtpDueTime;
        private System.Windows.Forms.ComboBox cboTasks;
        private System.Windows.Forms.FlowLayoutPanel flpBottomButton;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnOK;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lblCreateBasedOn;
        private System.Windows.Forms.FlowLayoutPanel flpCreateBasedOn;
        private System.Windows.Forms.RadioButton optExisted;
        private System.Windows.Forms.RadioButton optNew;
        private System.Windows.Forms.FlowLayoutPanel flpAllowCompleation;
        private DortaRex.GalsaNex.Controls.FacilityTasks.OverduePeriodControl ctlAllowCompleationUpTo;
        private System.Windows.Forms.Label lblBeforeDueTime;
        private System.Windows.Forms.FlowLayoutPanel flpOvedue;
        private DortaRex.GalsaNex.Controls.FacilityTasks.OverduePeriodControl ctlMarksAsOverdueWhen;
        private System.Windows.Forms.Label lblAfterDueTime;
        private System.Windows.Forms.Label lblInstructions;
        private Telerik.WinControls.UI.RadTextBox txtInstructions;
    }
}
