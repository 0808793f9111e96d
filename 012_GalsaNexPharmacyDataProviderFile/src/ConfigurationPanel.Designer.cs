namespace GalsaNex.Pharmacy.DataProvider.FileMonitor
{
    public partial class ConfigurationPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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
            this._lblMonitorFolder = new System.Windows.Forms.Label();
            this.txtMonitorFolder = new System.Windows.Forms.TextBox();
            this.btnSelectDir = new System.Windows.Forms.Button();
            this._lblExtension = new System.Windows.Forms.Label();
            this.txtFileExtension = new System.Windows.Forms.TextBox();
            this._lblDelay = new System.Windows.Forms.Label();
            this.numDelaySeconds = new System.Windows.Forms.NumericUpDown();
            this._lblArchive = new System.Windows.Forms.Label();
            this.numArchiveHours = new System.Windows.Forms.NumericUpDown();
            this.chkProcessKeywords = new System.Windows.Forms.CheckBox();
            this.chkImportLogSplit = new System.Windows.Forms.CheckBox();
            this.chkRecordNoChanges = new System.Windows.Forms.CheckBox();
            this.chkSimpleMode = new System.Windows.Forms.CheckBox();
            this.chkFullProfile = new System.Windows.Forms.CheckBox();
            this.chkPartialProfile = new System.Windows.Forms.CheckBox();
            this.chkSkipOlder = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numDelaySeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numArchiveHours)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblMonitorFolder
            // 
            this._lblMonitorFolder.Location = new System.Drawing.Point(10, 14);
            this._lblMonitorFolder.Name = "_lblMonitorFolder";
            this._lblMonitorFolder.Size = new System.Drawing.Size(120, 13);
            this._lblMonitorFolder.TabIndex = 0;
            this._lblMonitorFolder.AutoSize = true;
            this._lblMonitorFolder.Text = "Monitor Folder:";
            // 
            // txtMonitorFolder
            // 
            this.txtMonitorFolder.Location = new System.Drawing.Point(13, 30);
            this.txtMonitorFolder.Name = "txtMonitorFolder";
            this.txtMonitorFolder.Size = new System.Drawing.Size(470, 20);
            this.txtMonitorFolder.TabIndex = 1;
            this.txtMonitorFolder.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtMonitorFolder.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            this.txtMonitorFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // btnSelectDir
            // 
            this.btnSelectDir.Location = new System.Drawing.Point(489, 28);
            this.btnSelectDir.Name = "btnSelectDir";
            this.btnSelectDir.Size = new System.Drawing.Size(26, 23);
            this.btnSelectDir.TabIndex = 2;
            this.btnSelectDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectDir.Text = "...";
            this.btnSelectDir.UseVisualStyleBackColor = true;
            this.btnSelectDir.Click += new System.EventHandler(this.btnSelectDir_Click);
            // 
            // _lblExtension
            // 
            this._lblExtension.Location = new System.Drawing.Point(10, 62);
            this._lblExtension.Name = "_lblExtension";
            this._lblExtension.Size = new System.Drawing.Size(120, 13);
            this._lblExtension.TabIndex = 3;
            this._lblExtension.AutoSize = true;
            this._lblExtension.Text = "File Extension:";
            // 
            // txtFileExtension
            // 
            this.txtFileExtension.Location = new System.Drawing.Point(140, 59);
            this.txtFileExtension.Name = "txtFileExtension";
            this.txtFileExtension.Size = new System.Drawing.Size(100, 20);
            this.txtFileExtension.TabIndex = 4;
            this.txtFileExtension.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtFileExtension.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // _lblDelay
            // 
            this._lblDelay.Location = new System.Drawing.Point(10, 88);
            this._lblDelay.Name = "_lblDelay";
            this._lblDelay.Size = new System.Drawing.Size(120, 13);
            this._lblDelay.TabIndex = 5;
            this._lblDelay.AutoSize = true;
            this._lblDelay.Text = "Delay (seconds):";
            // 
            // numDelaySeconds
            // 
            this.numDelaySeconds.Location = new System.Drawing.Point(140, 85);
            this.numDelaySeconds.Name = "numDelaySeconds";
            this.numDelaySeconds.Size = new System.Drawing.Size(60, 20);
            this.numDelaySeconds.TabIndex = 6;
            this.numDelaySeconds.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            // The monitor's scan timer takes the delay as its interval, which must be above 0.
            this.numDelaySeconds.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDelaySeconds.ValueChanged += new System.EventHandler(this.OptionHasChanged);
            this.numDelaySeconds.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // _lblArchive
            // 
            this._lblArchive.Location = new System.Drawing.Point(10, 114);
            this._lblArchive.Name = "_lblArchive";
            this._lblArchive.Size = new System.Drawing.Size(120, 13);
            this._lblArchive.TabIndex = 7;
            this._lblArchive.AutoSize = true;
            this._lblArchive.Text = "Archive after (hours):";
            // 
            // numArchiveHours
            // 
            this.numArchiveHours.Location = new System.Drawing.Point(140, 111);
            this.numArchiveHours.Name = "numArchiveHours";
            this.numArchiveHours.Size = new System.Drawing.Size(60, 20);
            this.numArchiveHours.TabIndex = 8;
            this.numArchiveHours.Maximum = new decimal(new int[] { 8760, 0, 0, 0 });
            this.numArchiveHours.ValueChanged += new System.EventHandler(this.OptionHasChanged);
            this.numArchiveHours.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkProcessKeywords
            // 
            this.chkProcessKeywords.Location = new System.Drawing.Point(13, 140);
            this.chkProcessKeywords.Name = "chkProcessKeywords";
            this.chkProcessKeywords.Size = new System.Drawing.Size(400, 17);
            this.chkProcessKeywords.TabIndex = 9;
            this.chkProcessKeywords.AutoSize = true;
            this.chkProcessKeywords.Text = "Process admin time keywords";
            this.chkProcessKeywords.UseVisualStyleBackColor = true;
            this.chkProcessKeywords.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkProcessKeywords.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkImportLogSplit
            // 
            this.chkImportLogSplit.Location = new System.Drawing.Point(13, 163);
            this.chkImportLogSplit.Name = "chkImportLogSplit";
            this.chkImportLogSplit.Size = new System.Drawing.Size(400, 17);
            this.chkImportLogSplit.TabIndex = 10;
            this.chkImportLogSplit.AutoSize = true;
            this.chkImportLogSplit.Text = "Enable import log split";
            this.chkImportLogSplit.UseVisualStyleBackColor = true;
            this.chkImportLogSplit.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkImportLogSplit.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkRecordNoChanges
            // 
            this.chkRecordNoChanges.Location = new System.Drawing.Point(13, 186);
            this.chkRecordNoChanges.Name = "chkRecordNoChanges";
            this.chkRecordNoChanges.Size = new System.Drawing.Size(400, 17);
            this.chkRecordNoChanges.TabIndex = 11;
            this.chkRecordNoChanges.AutoSize = true;
            this.chkRecordNoChanges.Text = "Record when no changes are detected";
            this.chkRecordNoChanges.UseVisualStyleBackColor = true;
            this.chkRecordNoChanges.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkRecordNoChanges.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkSimpleMode
            // 
            this.chkSimpleMode.Location = new System.Drawing.Point(13, 209);
            this.chkSimpleMode.Name = "chkSimpleMode";
            this.chkSimpleMode.Size = new System.Drawing.Size(400, 17);
            this.chkSimpleMode.TabIndex = 12;
            this.chkSimpleMode.AutoSize = true;
            this.chkSimpleMode.Text = "Use simple mode processing";
            this.chkSimpleMode.UseVisualStyleBackColor = true;
            this.chkSimpleMode.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkSimpleMode.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkFullProfile
            // 
            this.chkFullProfile.Location = new System.Drawing.Point(13, 232);
            this.chkFullProfile.Name = "chkFullProfile";
            this.chkFullProfile.Size = new System.Drawing.Size(400, 17);
            this.chkFullProfile.TabIndex = 13;
            this.chkFullProfile.AutoSize = true;
            this.chkFullProfile.Text = "File is a full profile";
            this.chkFullProfile.UseVisualStyleBackColor = true;
            this.chkFullProfile.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkFullProfile.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkPartialProfile
            // 
            this.chkPartialProfile.Location = new System.Drawing.Point(13, 255);
            this.chkPartialProfile.Name = "chkPartialProfile";
            this.chkPartialProfile.Size = new System.Drawing.Size(400, 17);
            this.chkPartialProfile.TabIndex = 14;
            this.chkPartialProfile.AutoSize = true;
            this.chkPartialProfile.Text = "File is a partial profile";
            this.chkPartialProfile.UseVisualStyleBackColor = true;
            this.chkPartialProfile.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkPartialProfile.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkSkipOlder
            // 
            this.chkSkipOlder.Location = new System.Drawing.Point(13, 278);
            this.chkSkipOlder.Name = "chkSkipOlder";
            this.chkSkipOlder.Size = new System.Drawing.Size(400, 17);
            this.chkSkipOlder.TabIndex = 15;
            this.chkSkipOlder.AutoSize = true;
            this.chkSkipOlder.Text = "Skip a file if a newer one exists";
            this.chkSkipOlder.UseVisualStyleBackColor = true;
            this.chkSkipOlder.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkSkipOlder.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // ConfigurationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblMonitorFolder);
            this.Controls.Add(this.txtMonitorFolder);
            this.Controls.Add(this.btnSelectDir);
            this.Controls.Add(this._lblExtension);
            this.Controls.Add(this.txtFileExtension);
            this.Controls.Add(this._lblDelay);
            this.Controls.Add(this.numDelaySeconds);
            this.Controls.Add(this._lblArchive);
            this.Controls.Add(this.numArchiveHours);
            this.Controls.Add(this.chkProcessKeywords);
            this.Controls.Add(this.chkImportLogSplit);
            this.Controls.Add(this.chkRecordNoChanges);
            this.Controls.Add(this.chkSimpleMode);
            this.Controls.Add(this.chkFullProfile);
            this.Controls.Add(this.chkPartialProfile);
            this.Controls.Add(this.chkSkipOlder);
            this.Name = "ConfigurationPanel";
            this.Size = new System.Drawing.Size(520, 311);
            ((System.ComponentModel.ISupportInitialize)(this.numDelaySeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numArchiveHours)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _lblMonitorFolder;
        private System.Windows.Forms.TextBox txtMonitorFolder;
        private System.Windows.Forms.Button btnSelectDir;
        private System.Windows.Forms.Label _lblExtension;
        private System.Windows.Forms.TextBox txtFileExtension;
        private System.Windows.Forms.Label _lblDelay;
        private System.Windows.Forms.NumericUpDown numDelaySeconds;
        private System.Windows.Forms.Label _lblArchive;
        private System.Windows.Forms.NumericUpDown numArchiveHours;
        private System.Windows.Forms.CheckBox chkProcessKeywords;
        private System.Windows.Forms.CheckBox chkImportLogSplit;
        private System.Windows.Forms.CheckBox chkRecordNoChanges;
        private System.Windows.Forms.CheckBox chkSimpleMode;
        private System.Windows.Forms.CheckBox chkFullProfile;
        private System.Windows.Forms.CheckBox chkPartialProfile;
        private System.Windows.Forms.CheckBox chkSkipOlder;
    }
}
