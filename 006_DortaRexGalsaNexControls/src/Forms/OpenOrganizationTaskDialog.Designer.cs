namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class OpenOrganizationTaskDialog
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
            this.tlROInfo = new System.Windows.Forms.TableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblDetails = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.txtDetails = new System.Windows.Forms.TextBox();
            this.lblLastCompleted = new System.Windows.Forms.Label();
            this.flShortInfo = new System.Windows.Forms.FlowLayoutPanel();
            this.txtLastCompleted = new System.Windows.Forms.TextBox();
            this.lblBy = new System.Windows.Forms.Label();
            this.txtCompletedBy = new System.Windows.Forms.TextBox();
            this.lblDueDateTime = new System.Windows.Forms.Label();
            this.txtDueDateTime = new System.Windows.Forms.TextBox();
            this.lblAssignedTo = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbUserList = new System.Windows.Forms.ComboBox();
            this.btAssignToMe = new System.Windows.Forms.Button();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnCompleteTask = new Telerik.WinControls.UI.RadButton();
            this.lblInstruction = new System.Windows.Forms.Label();
            this.txtInstuction = new System.Windows.Forms.TextBox();
            this.contentPanel.SuspendLayout();
            this.tlROInfo.SuspendLayout();
            this.flShortInfo.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCompleteTask)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tlROInfo);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(8, 5, 5, 12);
            this.contentPanel.Size = new System.Drawing.Size(535, 185);
            // 
            // tlROInfo
            // 
            this.tlROInfo.ColumnCount = 2;
            this.tlROInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlROInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlROInfo.Controls.Add(this.lblTitle, 0, 0);
            this.tlROInfo.Controls.Add(this.lblDetails, 0, 2);
            this.tlROInfo.Controls.Add(this.txtTitle, 1, 0);
            this.tlROInfo.Controls.Add(this.txtDetails, 1, 2);
            this.tlROInfo.Controls.Add(this.lblLastCompleted, 0, 3);
            this.tlROInfo.Controls.Add(this.flShortInfo, 1, 3);
            this.tlROInfo.Controls.Add(this.lblAssignedTo, 0, 4);
            this.tlROInfo.Controls.Add(this.flowLayoutPanel1, 1, 4);
            this.tlROInfo.Controls.Add(this.flowLayoutPanel2, 1, 6);
            this.tlROInfo.Controls.Add(this.lblInstruction, 0, 1);
            this.tlROInfo.Controls.Add(this.txtInstuction, 1, 1);
            this.tlROInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlROInfo.Location = new System.Drawing.Point(8, 5);
            this.tlROInfo.Name = "tlROInfo";
            this.tlROInfo.RowCount = 7;
            this.tlROInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tlROInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tlROInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tlROInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tlROInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tlROInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlROInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tlROInfo.Size = new System.Drawing.Size(522, 189);
            this.tlROInfo.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(3, 6);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(30, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Title:";
            // 
            // lblDetails
            // 
            this.lblDetails.AutoSize = true;
            this.lblDetails.Location = new System.Drawing.Point(3, 64);
            this.lblDetails.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new System.Drawing.Size(42, 13);
            this.lblDetails.TabIndex = 1;
            this.lblDetails.Text = "Details:";
            // 
            // txtTitle
            // 
            this.txtTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTitle.Location = new System.Drawing.Point(104, 3);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.ReadOnly = true;
            this.txtTitle.Size = new System.Drawing.Size(415, 20);
            this.txtTitle.TabIndex = 2;
            // 
            // txtDetails
            // 
            this.txtDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDetails.Location = new System.Drawing.Point(104, 61);
            this.txtDetails.Name = "txtDetails";
            this.txtDetails.ReadOnly = true;
            this.txtDetails.Size = new System.Drawing.Size(415, 20);
            this.txtDetails.TabIndex = 3;
            // 
            // lblLastCompleted
            // 
            this.lblLastCompleted.AutoSize = true;
            this.lblLastCompleted.Location = new System.Drawing.Point(3, 93);
            this.lblLastCompleted.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.lblLastCompleted.Name = "lblLastCompleted";
            this.lblLastCompleted.Size = new System.Drawing.Size(95, 13);
            this.lblLastCompleted.TabIndex = 4;
            this.lblLastCompleted.Text = "Last Completed at:";
            // 
            // flShortInfo
            // 
            this.flShortInfo.Controls.Add(this.txtLastCompleted);
            this.flShortInfo.Controls.Add(this.lblBy);
            this.flShortInfo.Controls.Add(this.txtCompletedBy);
            this.flShortInfo.Controls.Add(this.lblDueDateTime);
            this.flShortInfo.Controls.Add(this.txtDueDateTime);
            this.flShortInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flShortInfo.Location = new System.Drawing.Point(101, 87);
            this.flShortInfo.Margin = new System.Windows.Forms.Padding(0);
            this.flShortInfo.Name = "flShortInfo";
            this.flShortInfo.Size = new System.Drawing.Size(421, 29);
            this.flShortInfo.TabIndex = 5;
            // 
            // txtLastCompleted
            // 
            this.txtLastCompleted.Location = new System.Drawing.Point(3, 3);
            this.txtLastCompleted.Name = "txtLastCompleted";
            this.txtLastCompleted.ReadOnly = true;
            this.txtLastCompleted.Size = new System.Drawing.Size(120, 20);
            this.txtLastCompleted.TabIndex = 5;
            // 
            // lblBy
            // 
            this.lblBy.AutoSize = true;
            this.lblBy.Location = new System.Drawing.Point(129, 6);
            this.lblBy.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.lblBy.Name = "lblBy";
            this.lblBy.Size = new System.Drawing.Size(19, 13);
            this.lblBy.TabIndex = 1;
            this.lblBy.Text = "By";
            // 
            // txtCompletedBy
            // 
            this.txtCompletedBy.Location = new System.Drawing.Point(154, 3);
            this.txtCompletedBy.Name = "txtCompletedBy";
            this.txtCompletedBy.ReadOnly = true;
            this.txtCompletedBy.Size = new System.Drawing.Size(100, 20);
            this.txtCompletedBy.TabIndex = 2;
            // 
            // lblDueDateTime
            // 
            this.lblDueDateTime.AutoSize = true;
            this.lblDueDateTime.Location = new System.Drawing.Point(260, 6);
            this.lblDueDateTime.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.lblDueDateTime.Name = "lblDueDateTime";
            this.lblDueDateTime.Size = new System.Drawing.Size(42, 13);
            this.lblDueDateTime.TabIndex = 3;
            this.lblDueDateTime.Text = "Due at:";
            // 
            // txtDueDateTime
            // 
            this.txtDueDateTime.Location = new System.Drawing.Point(308, 3);
            this.txtDueDateTime.Name = "txtDueDateTime";
            this.txtDueDateTime.ReadOnly = true;
            this.txtDueDateTime.Size = new System.Drawing.Size(110, 20);
            this.txtDueDateTime.TabIndex = 6;
            // 
            // lblAssignedTo
            // 
            this.lblAssignedTo.AutoSize = true;
            this.lblAssignedTo.Location = new System.Drawing.Point(3, 121);
            this.lblAssignedTo.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblAssignedTo.Name = "lblAssignedTo";
            this.lblAssignedTo.Size = new System.Drawing.Size(69, 13);
            this.lblAssignedTo.TabIndex = 6;
            this.lblAssignedTo.Text = "Assigned To:";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.cbUserList);
            this.flowLayoutPanel1.Controls.Add(this.btAssignToMe);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(101, 116);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(421, 29);
            this.flowLayoutPanel1.TabIndex = 7;
            // 
            // cbUserList
            // 
            this.cbUserList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUserList.FormattingEnabled = true;
            this.cbUserList.Location = new System.Drawing.Point(3, 3);
            this.cbUserList.Name = "cbUserList";
            this.cbUserList.Size = new System.Drawing.Size(167, 21);
            this.cbUserList.TabIndex = 0;
            // 
            // btAssignToMe
            // 
            this.btAssignToMe.AutoSize = true;
            this.btAssignToMe.Location = new System.Drawing.Point(183, 2);
            this.btAssignToMe.Margin = new System.Windows.Forms.Padding(10, 2, 3, 3);
            this.btAssignToMe.Name = "btAssignToMe";
            this.btAssignToMe.Size = new System.Drawing.Size(82, 23);
            this.btAssignToMe.TabIndex = 1;
            this.btAssignToMe.Text = "Assign To Me";
            this.btAssignToMe.UseVisualStyleBackColor = true;
            this.btAssignToMe.Click += new System.EventHandler(this.btAssignToMe_Click);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.btnCancel);
            this.flowLayoutPanel2.Controls.Add(this.btnSave);
            this.flowLayoutPanel2.Controls.Add(this.btnCompleteTask);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(101, 160);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(421, 29);
            this.flowLayoutPanel2.TabIndex = 8;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(343, 3);
            this.btnCancel.Name = "btnCancel";
            // 
            // 
            // 
            this.btnCancel.RootElement.AccessibleDescription = null;
            this.btnCancel.RootElement.AccessibleName = null;
            this.btnCancel.RootElement.ControlBounds = new System.Drawing.Rectangle(343, 3, 110, 24);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(262, 3);
            this.btnSave.Name = "btnSave";
            // 
            // 
            // 
            this.btnSave.RootElement.AccessibleDescription = null;
            this.btnSave.RootElement.AccessibleName = null;
            this.btnSave.RootElement.ControlBounds = new System.Drawing.Rectangle(262, 3, 110, 24);
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCompleteTask
            // 
            this.btnCompleteTask.Location = new System.Drawing.Point(150, 3);
            this.btnCompleteTask.Name = "btnCompleteTask";
            // 
            // 
            // 
            this.btnCompleteTask.RootElement.AccessibleDescription = null;
            this.btnCompleteTask.RootElement.AccessibleName = null;
            this.btnCompleteTask.RootElement.ControlBounds = new System.Drawing.Rectangle(150, 3, 110, 24);
            this.btnCompleteTask.Size = new System.Drawing.Size(106, 23);
            this.btnCompleteTask.TabIndex = 2;
            this.btnCompleteTask.Text = "Complete the Task";
            this.btnCompleteTask.Click += new System.EventHandler(this.btnCompleteTask_Click);
            // 
            // lblInstruction
            // 
            this.lblInstruction.AutoSize = true;
            this.lblInstruction.Location = new System.Drawing.Point(3, 35);
            this.lblInstruction.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(61, 13);
            this.lblInstruction.TabIndex = 9;
            this.lblInstruction.Text = "Instuctions:";
            // 
            // txtInstuction
            // 
            this.txtInstuction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInstuction.Location = new System.Drawing.Point(104, 32);
            this.txtInstuction.Name = "txtInstuction";
            this.txtInstuction.ReadOnly = true;
            this.txtInstuction.Size = new System.Drawing.Size(415, 20);
            this.txtInstuction.TabIndex = 10;
            // 
            // OpenOrganizationTaskDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Task";
            this.ClientSize = new System.Drawing.Size(547, 262);
            this.Name = "OpenOrganizationTaskDialog";
            this.Text = "Task";
            this.contentPanel.ResumeLayout(false);
            this.tlROInfo.ResumeLayout(false);
            this.tlROInfo.PerformLayout();
            this.flShortInfo.ResumeLayout(false);
            this.flShortInfo.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCompleteTask)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlROInfo;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblDetails;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.TextBox txtDetails;
        private System.Windows.Forms.Label lblLastCompleted;
        private System.Windows.Forms.FlowLayoutPanel flShortInfo;
        private System.Windows.Forms.TextBox txtLastCompleted;
        private System.Windows.Forms.Label lblBy;
        private System.Windows.Forms.TextBox txtCompletedBy;
        private System.Windows.Forms.Label lblDueDateTime;
        private System.Windows.Forms.TextBox txtDueDateTime;
        private System.Windows.Forms.Label lblAssignedTo;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ComboBox cbUserList;
        private System.Windows.Forms.Button btAssignToMe;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnSave;
        private Telerik.WinControls.UI.RadButton btnCompleteTask;
        private System.Windows.Forms.Label lblInstruction;
        private System.Windows.Forms.TextBox txtInstuction;
    }
}
