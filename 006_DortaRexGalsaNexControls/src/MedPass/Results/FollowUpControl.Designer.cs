namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    partial class FollowUpControl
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
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.cbResult = new System.Windows.Forms.ComboBox();
            this.recordResultsNowCheckBox = new System.Windows.Forms.CheckBox();
            this.followUpTimeDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.btnCreateFollowup = new Telerik.WinControls.UI.RadButton();
            this.cbFollowUpDefaults = new System.Windows.Forms.ComboBox();
            this.lblResultNow = new System.Windows.Forms.Label();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCreateFollowup)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMain.Controls.Add(this.cbResult, 0, 3);
            this.tlpMain.Controls.Add(this.recordResultsNowCheckBox, 2, 0);
            this.tlpMain.Controls.Add(this.followUpTimeDateTimePicker, 0, 2);
            this.tlpMain.Controls.Add(this.btnCreateFollowup, 0, 1);
            this.tlpMain.Controls.Add(this.cbFollowUpDefaults, 0, 0);
            this.tlpMain.Controls.Add(this.lblResultNow, 1, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(343, 120);
            this.tlpMain.TabIndex = 0;
            // 
            // cbResult
            // 
            this.cbResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbResult.DisplayMember = "ResultCode";
            this.cbResult.FormattingEnabled = true;
            this.cbResult.Location = new System.Drawing.Point(0, 61);
            this.cbResult.Margin = new System.Windows.Forms.Padding(0);
            this.cbResult.Name = "cbResult";
            this.cbResult.Size = new System.Drawing.Size(259, 21);
            this.cbResult.TabIndex = 9;
            // 
            // recordResultsNowCheckBox
            // 
            this.recordResultsNowCheckBox.AutoSize = true;
            this.recordResultsNowCheckBox.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.recordResultsNowCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recordResultsNowCheckBox.Location = new System.Drawing.Point(328, 3);
            this.recordResultsNowCheckBox.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.recordResultsNowCheckBox.Name = "recordResultsNowCheckBox";
            this.tlpMain.SetRowSpan(this.recordResultsNowCheckBox, 4);
            this.recordResultsNowCheckBox.Size = new System.Drawing.Size(15, 117);
            this.recordResultsNowCheckBox.TabIndex = 7;
            this.recordResultsNowCheckBox.UseVisualStyleBackColor = true;
            this.recordResultsNowCheckBox.CheckedChanged += new System.EventHandler(this.recordResultsNowCheckBox_CheckedChanged);
            // 
            // followUpTimeDateTimePicker
            // 
            this.followUpTimeDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.followUpTimeDateTimePicker.CustomFormat = "dd-MMM-yyyy h:mm tt";
            this.followUpTimeDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.followUpTimeDateTimePicker.Location = new System.Drawing.Point(0, 41);
            this.followUpTimeDateTimePicker.Margin = new System.Windows.Forms.Padding(0);
            this.followUpTimeDateTimePicker.Name = "followUpTimeDateTimePicker";
            this.followUpTimeDateTimePicker.Size = new System.Drawing.Size(259, 20);
            this.followUpTimeDateTimePicker.TabIndex = 6;
            this.followUpTimeDateTimePicker.ValueChanged += new System.EventHandler(this.followUpTimeDateTimePicker_ValueChanged);
            // 
            // btnCreateFollowup
            // 
            this.btnCreateFollowup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateFollowup.Location = new System.Drawing.Point(0, 21);
            this.btnCreateFollowup.Margin = new System.Windows.Forms.Padding(0);
            this.btnCreateFollowup.Name = "btnCreateFollowup";
            this.btnCreateFollowup.Size = new System.Drawing.Size(259, 20);
            this.btnCreateFollowup.TabIndex = 5;
            this.btnCreateFollowup.Text = "Schedule Follow-up";
            this.btnCreateFollowup.Click += new System.EventHandler(this.btnCreateFollowup_Click);
            // 
            // cbFollowUpDefaults
            // 
            this.cbFollowUpDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbFollowUpDefaults.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFollowUpDefaults.FormattingEnabled = true;
            this.cbFollowUpDefaults.Location = new System.Drawing.Point(0, 0);
            this.cbFollowUpDefaults.Margin = new System.Windows.Forms.Padding(0);
            this.cbFollowUpDefaults.Name = "cbFollowUpDefaults";
            this.cbFollowUpDefaults.Size = new System.Drawing.Size(259, 21);
            this.cbFollowUpDefaults.TabIndex = 4;
            this.cbFollowUpDefaults.SelectedIndexChanged += new System.EventHandler(this.cbFollowUpDefaults_SelectedValueChanged);
            // 
            // lblResultNow
            // 
            this.lblResultNow.AutoSize = true;
            this.lblResultNow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblResultNow.Location = new System.Drawing.Point(262, 0);
            this.lblResultNow.Name = "lblResultNow";
            this.tlpMain.SetRowSpan(this.lblResultNow, 4);
            this.lblResultNow.Size = new System.Drawing.Size(63, 120);
            this.lblResultNow.TabIndex = 8;
            this.lblResultNow.Text = "Result now:";
            this.lblResultNow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FollowUpControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Name = "FollowUpControl";
            this.Size = new System.Drawing.Size(343, 120);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCreateFollowup)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.ComboBox cbFollowUpDefaults;
        private Telerik.WinControls.UI.RadButton btnCreateFollowup;
        private System.Windows.Forms.DateTimePicker followUpTimeDateTimePicker;
        private System.Windows.Forms.CheckBox recordResultsNowCheckBox;
        private System.Windows.Forms.Label lblResultNow;
        private System.Windows.Forms.ComboBox cbResult;
    }
}
