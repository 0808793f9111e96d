namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class RequireResultForOrgTaskDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tlBase = new System.Windows.Forms.TableLayoutPanel();
            this.tlResult = new System.Windows.Forms.TableLayoutPanel();
            this.lblName = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.tlForEnteringData = new System.Windows.Forms.TableLayoutPanel();
            this.txtText = new System.Windows.Forms.TextBox();
            this.nudNumber = new RequireResultForOrgTaskDialog.CustomNumericUpDown();
            this.flForRadioButton = new System.Windows.Forms.FlowLayoutPanel();
            this.optYes = new System.Windows.Forms.RadioButton();
            this.optNo = new System.Windows.Forms.RadioButton();
            this.cboAvailableOptions = new System.Windows.Forms.ComboBox();
            this.pnlSeparator1 = new System.Windows.Forms.Panel();
            this.flBottomButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.tlTaskCompletion = new System.Windows.Forms.TableLayoutPanel();
            this.chkIsNotCompleted = new System.Windows.Forms.CheckBox();
            this.lblException = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.txtException = new System.Windows.Forms.TextBox();
            this.tlOverdue = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSeparator2 = new System.Windows.Forms.Panel();
            this.lblReason = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.txtEarlyLateReason = new System.Windows.Forms.TextBox();
            this.pnlSeparator3 = new System.Windows.Forms.Panel();
            this.contentPanel.SuspendLayout();
            this.tlBase.SuspendLayout();
            this.tlResult.SuspendLayout();
            this.tlForEnteringData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumber)).BeginInit();
            this.flForRadioButton.SuspendLayout();
            this.flBottomButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            this.tlTaskCompletion.SuspendLayout();
            this.tlOverdue.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.AutoSize = true;
            this.contentPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.contentPanel.Controls.Add(this.tlBase);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(8, 5, 8, 12);
            this.contentPanel.Size = new System.Drawing.Size(542, 413);
            // 
            // tlBase
            // 
            this.tlBase.AutoSize = true;
            this.tlBase.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlBase.ColumnCount = 1;
            this.tlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlBase.Controls.Add(this.tlResult, 0, 1);
            this.tlBase.Controls.Add(this.flBottomButtons, 0, 5);
            this.tlBase.Controls.Add(this.tlTaskCompletion, 0, 0);
            this.tlBase.Controls.Add(this.tlOverdue, 0, 2);
            this.tlBase.Controls.Add(this.pnlSeparator3, 0, 3);
            this.tlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlBase.Location = new System.Drawing.Point(8, 5);
            this.tlBase.Name = "tlBase";
            this.tlBase.RowCount = 6;
            this.tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tlBase.Size = new System.Drawing.Size(526, 396);
            this.tlBase.TabIndex = 1;
            // 
            // tlResult
            // 
            this.tlResult.AutoSize = true;
            this.tlResult.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlResult.ColumnCount = 2;
            this.tlResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlResult.Controls.Add(this.lblName, 0, 1);
            this.tlResult.Controls.Add(this.tlForEnteringData, 1, 1);
            this.tlResult.Controls.Add(this.pnlSeparator1, 0, 0);
            this.tlResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlResult.Location = new System.Drawing.Point(3, 109);
            this.tlResult.Name = "tlResult";
            this.tlResult.RowCount = 2;
            this.tlResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.tlResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlResult.Size = new System.Drawing.Size(520, 112);
            this.tlResult.TabIndex = 4;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Location = new System.Drawing.Point(3, 12);
            this.lblName.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.lblName.Name = "lblName";
            this.lblName.RelatedControl = null;
            this.lblName.ShowAsterisk = true;
            this.lblName.Size = new System.Drawing.Size(50, 20);
            this.lblName.Status = DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel.StatusType.Normal;
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            this.lblName.WarningColor = System.Drawing.Color.Red;
            // 
            // tlForEnteringData
            // 
            this.tlForEnteringData.AutoSize = true;
            this.tlForEnteringData.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlForEnteringData.ColumnCount = 1;
            this.tlForEnteringData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlForEnteringData.Controls.Add(this.txtText, 0, 0);
            this.tlForEnteringData.Controls.Add(this.nudNumber, 0, 1);
            this.tlForEnteringData.Controls.Add(this.flForRadioButton, 0, 2);
            this.tlForEnteringData.Controls.Add(this.cboAvailableOptions, 0, 3);
            this.tlForEnteringData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlForEnteringData.Location = new System.Drawing.Point(44, 4);
            this.tlForEnteringData.Margin = new System.Windows.Forms.Padding(0);
            this.tlForEnteringData.Name = "tlForEnteringData";
            this.tlForEnteringData.RowCount = 5;
            this.tlForEnteringData.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlForEnteringData.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlForEnteringData.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlForEnteringData.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlForEnteringData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlForEnteringData.Size = new System.Drawing.Size(476, 108);
            this.tlForEnteringData.TabIndex = 1;
            // 
            // txtText
            // 
            this.txtText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtText.Location = new System.Drawing.Point(3, 4);
            this.txtText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(470, 20);
            this.txtText.TabIndex = 0;
            // 
            // nudNumber
            // 
            this.nudNumber.DecimalPlaces = 3;
            this.nudNumber.Dock = System.Windows.Forms.DockStyle.Left;
            this.nudNumber.Location = new System.Drawing.Point(3, 31);
            this.nudNumber.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.nudNumber.Name = "nudNumber";
            this.nudNumber.Size = new System.Drawing.Size(174, 20);
            this.nudNumber.TabIndex = 1;
            // 
            // flForRadioButton
            // 
            this.flForRadioButton.AutoSize = true;
            this.flForRadioButton.Controls.Add(this.optYes);
            this.flForRadioButton.Controls.Add(this.optNo);
            this.flForRadioButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.flForRadioButton.Location = new System.Drawing.Point(3, 57);
            this.flForRadioButton.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.flForRadioButton.Name = "flForRadioButton";
            this.flForRadioButton.Size = new System.Drawing.Size(94, 24);
            this.flForRadioButton.TabIndex = 2;
            // 
            // optYes
            // 
            this.optYes.AutoSize = true;
            this.optYes.Location = new System.Drawing.Point(3, 3);
            this.optYes.Name = "optYes";
            this.optYes.Size = new System.Drawing.Size(43, 17);
            this.optYes.TabIndex = 0;
            this.optYes.TabStop = true;
            this.optYes.Text = "Yes";
            this.optYes.UseVisualStyleBackColor = true;
            this.optYes.CheckedChanged += new System.EventHandler(this.optYes_CheckedChanged);
            // 
            // optNo
            // 
            this.optNo.AutoSize = true;
            this.optNo.Location = new System.Drawing.Point(52, 4);
            this.optNo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.optNo.Name = "optNo";
            this.optNo.Size = new System.Drawing.Size(39, 17);
            this.optNo.TabIndex = 1;
            this.optNo.TabStop = true;
            this.optNo.Text = "No";
            this.optNo.UseVisualStyleBackColor = true;
            this.optNo.Click += new System.EventHandler(this.optYes_CheckedChanged);
            // 
            // cboAvailableOptions
            // 
            this.cboAvailableOptions.Dock = System.Windows.Forms.DockStyle.Left;
            this.cboAvailableOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAvailableOptions.FormattingEnabled = true;
            this.cboAvailableOptions.Location = new System.Drawing.Point(3, 84);
            this.cboAvailableOptions.Name = "cboAvailableOptions";
            this.cboAvailableOptions.Size = new System.Drawing.Size(174, 21);
            this.cboAvailableOptions.TabIndex = 3;
            // 
            // pnlSeparator1
            // 
            this.pnlSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlResult.SetColumnSpan(this.pnlSeparator1, 2);
            this.pnlSeparator1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSeparator1.Location = new System.Drawing.Point(0, 1);
            this.pnlSeparator1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.pnlSeparator1.Name = "pnlSeparator1";
            this.pnlSeparator1.Size = new System.Drawing.Size(520, 2);
            this.pnlSeparator1.TabIndex = 2;
            // 
            // flBottomButtons
            // 
            this.flBottomButtons.AutoSize = true;
            this.flBottomButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flBottomButtons.Controls.Add(this.btnCancel);
            this.flBottomButtons.Controls.Add(this.btnOK);
            this.flBottomButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flBottomButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flBottomButtons.Location = new System.Drawing.Point(0, 367);
            this.flBottomButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flBottomButtons.Name = "flBottomButtons";
            this.flBottomButtons.Size = new System.Drawing.Size(526, 29);
            this.flBottomButtons.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(448, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RootElement.ControlBounds = new System.Drawing.Rectangle(448, 3, 110, 24);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(367, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.RootElement.ControlBounds = new System.Drawing.Rectangle(367, 3, 110, 24);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tlTaskCompletion
            // 
            this.tlTaskCompletion.AutoSize = true;
            this.tlTaskCompletion.ColumnCount = 1;
            this.tlTaskCompletion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlTaskCompletion.Controls.Add(this.chkIsNotCompleted, 0, 0);
            this.tlTaskCompletion.Controls.Add(this.lblException, 0, 1);
            this.tlTaskCompletion.Controls.Add(this.txtException, 0, 2);
            this.tlTaskCompletion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlTaskCompletion.Location = new System.Drawing.Point(3, 3);
            this.tlTaskCompletion.Name = "tlTaskCompletion";
            this.tlTaskCompletion.RowCount = 3;
            this.tlTaskCompletion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlTaskCompletion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlTaskCompletion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlTaskCompletion.Size = new System.Drawing.Size(520, 100);
            this.tlTaskCompletion.TabIndex = 5;
            // 
            // chkIsNotCompleted
            // 
            this.chkIsNotCompleted.AutoSize = true;
            this.chkIsNotCompleted.Location = new System.Drawing.Point(3, 3);
            this.chkIsNotCompleted.Name = "chkIsNotCompleted";
            this.chkIsNotCompleted.Size = new System.Drawing.Size(150, 17);
            this.chkIsNotCompleted.TabIndex = 0;
            this.chkIsNotCompleted.Text = "Task was NOT completed";
            this.chkIsNotCompleted.UseVisualStyleBackColor = true;
            this.chkIsNotCompleted.CheckedChanged += new System.EventHandler(this.chkIsNotCompleted_CheckedChanged);
            // 
            // lblException
            // 
            this.lblException.AutoSize = false;
            this.lblException.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblException.Location = new System.Drawing.Point(3, 23);
            this.lblException.Name = "lblException";
            this.lblException.RelatedControl = this.txtException;
            this.lblException.ShowAsterisk = true;
            this.lblException.Size = new System.Drawing.Size(100, 20);
            this.lblException.Status = DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel.StatusType.Normal;
            this.lblException.TabIndex = 1;
            this.lblException.Text = "Exception:";
            this.lblException.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblException.WarningColor = System.Drawing.Color.Red;
            // 
            // txtException
            // 
            this.txtException.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtException.Location = new System.Drawing.Point(3, 39);
            this.txtException.Multiline = true;
            this.txtException.Name = "txtException";
            this.txtException.Size = new System.Drawing.Size(514, 58);
            this.txtException.TabIndex = 2;
            // 
            // tlOverdue
            // 
            this.tlOverdue.AutoSize = true;
            this.tlOverdue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlOverdue.ColumnCount = 1;
            this.tlOverdue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlOverdue.Controls.Add(this.pnlSeparator2, 0, 0);
            this.tlOverdue.Controls.Add(this.lblReason, 0, 1);
            this.tlOverdue.Controls.Add(this.txtEarlyLateReason, 0, 2);
            this.tlOverdue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlOverdue.Location = new System.Drawing.Point(3, 227);
            this.tlOverdue.Name = "tlOverdue";
            this.tlOverdue.RowCount = 3;
            this.tlOverdue.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.tlOverdue.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlOverdue.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlOverdue.Size = new System.Drawing.Size(520, 115);
            this.tlOverdue.TabIndex = 6;
            // 
            // pnlSeparator2
            // 
            this.pnlSeparator2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSeparator2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSeparator2.Location = new System.Drawing.Point(0, 1);
            this.pnlSeparator2.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.pnlSeparator2.Name = "pnlSeparator2";
            this.pnlSeparator2.Size = new System.Drawing.Size(520, 2);
            this.pnlSeparator2.TabIndex = 0;
            // 
            // lblReason
            // 
            this.lblReason.AutoSize = false;
            this.lblReason.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblReason.Location = new System.Drawing.Point(3, 14);
            this.lblReason.Margin = new System.Windows.Forms.Padding(3, 5, 0, 3);
            this.lblReason.Name = "lblReason";
            this.lblReason.RelatedControl = this.txtEarlyLateReason;
            this.lblReason.ShowAsterisk = true;
            this.lblReason.Size = new System.Drawing.Size(514, 20);
            this.lblReason.Status = DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel.StatusType.Normal;
            this.lblReason.TabIndex = 1;
            this.lblReason.Text = "Provide the reason the task was completed late:";
            this.lblReason.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblReason.RelatedControl = this.txtEarlyLateReason;
            this.lblReason.WarningColor = System.Drawing.Color.Red;
            // 
            // txtEarlyLateReason
            // 
            this.txtEarlyLateReason.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEarlyLateReason.Location = new System.Drawing.Point(3, 35);
            this.txtEarlyLateReason.Multiline = true;
            this.txtEarlyLateReason.Name = "txtEarlyLateReason";
            this.txtEarlyLateReason.Size = new System.Drawing.Size(514, 77);
            this.txtEarlyLateReason.TabIndex = 2;
            // 
            // pnlSeparator3
            // 
            this.pnlSeparator3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSeparator3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSeparator3.Location = new System.Drawing.Point(3, 346);
            this.pnlSeparator3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.pnlSeparator3.Name = "pnlSeparator3";
            this.pnlSeparator3.Size = new System.Drawing.Size(520, 2);
            this.pnlSeparator3.TabIndex = 7;
            // 
            // RequireResultForOrgTaskDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AllowResize = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btnCancel;
            this.Caption = "Enter result";
            this.ClientSize = new System.Drawing.Size(554, 469);
            this.Name = "RequireResultForOrgTaskDialog";
            this.Text = "Enter result";
            this.TopMost = true;
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.tlBase.ResumeLayout(false);
            this.tlBase.PerformLayout();
            this.tlResult.ResumeLayout(false);
            this.tlResult.PerformLayout();
            this.tlForEnteringData.ResumeLayout(false);
            this.tlForEnteringData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumber)).EndInit();
            this.flForRadioButton.ResumeLayout(false);
            this.flForRadioButton.PerformLayout();
            this.flBottomButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            this.tlTaskCompletion.ResumeLayout(false);
            this.tlTaskCompletion.PerformLayout();
            this.tlOverdue.ResumeLayout(false);
            this.tlOverdue.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlBase;
        private System.Windows.Forms.FlowLayoutPanel flBottomButtons;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnOK;
        private System.Windows.Forms.TableLayoutPanel tlResult;
        private DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblName;
        private System.Windows.Forms.TableLayoutPanel tlForEnteringData;
        private System.Windows.Forms.TextBox txtText;
        private RequireResultForOrgTaskDialog.CustomNumericUpDown nudNumber;
        private System.Windows.Forms.FlowLayoutPanel flForRadioButton;
        private System.Windows.Forms.RadioButton optYes;
        private System.Windows.Forms.RadioButton optNo;
        private System.Windows.Forms.ComboBox cboAvailableOptions;
        private System.Windows.Forms.Panel pnlSeparator1;
        private System.Windows.Forms.TableLayoutPanel tlTaskCompletion;
        private System.Windows.Forms.CheckBox chkIsNotCompleted;
        private DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblException;
        private System.Windows.Forms.TextBox txtException;
        private System.Windows.Forms.TableLayoutPanel tlOverdue;
        private System.Windows.Forms.Panel pnlSeparator2;
        private DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblReason;
        private System.Windows.Forms.TextBox txtEarlyLateReason;
        private System.Windows.Forms.Panel pnlSeparator3;
    }
}
