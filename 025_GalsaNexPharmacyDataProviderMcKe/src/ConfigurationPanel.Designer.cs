namespace GalsaNex.Pharmacy.DataProvider.McKesson
{
    partial class ConfigurationPanel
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
            this._lblOutput = new System.Windows.Forms.Label();
            this.txtOutputFolder = new System.Windows.Forms.TextBox();
            this.btnSelectDir = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.ckTreatPatientIdAsInteger = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblOutput
            // 
            this._lblOutput.AutoSize = true;
            this._lblOutput.Location = new System.Drawing.Point(10, 14);
            this._lblOutput.Name = "_lblOutput";
            this._lblOutput.Size = new System.Drawing.Size(77, 13);
            this._lblOutput.TabIndex = 5;
            this._lblOutput.Text = "Monitor Folder:";
            // 
            // txtOutputFolder
            // 
            this.txtOutputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOutputFolder.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtOutputFolder.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtOutputFolder.Location = new System.Drawing.Point(13, 30);
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.Size = new System.Drawing.Size(501, 20);
            this.txtOutputFolder.TabIndex = 3;
            this.txtOutputFolder.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtOutputFolder.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // btnSelectDir
            // 
            this.btnSelectDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectDir.Location = new System.Drawing.Point(520, 27);
            this.btnSelectDir.Name = "btnSelectDir";
            this.btnSelectDir.Size = new System.Drawing.Size(26, 23);
            this.btnSelectDir.TabIndex = 4;
            this.btnSelectDir.Text = "...";
            this.btnSelectDir.UseVisualStyleBackColor = true;
            this.btnSelectDir.Click += new System.EventHandler(this.btnSelectDir_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "xml";
            this.openFileDialog1.Title = "Process McKesson XML file";
            // 
            // ckTreatPatientIdAsInteger
            // 
            this.ckTreatPatientIdAsInteger.AutoSize = true;
            this.ckTreatPatientIdAsInteger.Location = new System.Drawing.Point(13, 56);
            this.ckTreatPatientIdAsInteger.Name = "ckTreatPatientIdAsInteger";
            this.ckTreatPatientIdAsInteger.Size = new System.Drawing.Size(138, 17);
            this.ckTreatPatientIdAsInteger.TabIndex = 10;
            this.ckTreatPatientIdAsInteger.Text = "TreatPatientIdAsInteger";
            this.ckTreatPatientIdAsInteger.UseVisualStyleBackColor = true;
            this.ckTreatPatientIdAsInteger.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.ckTreatPatientIdAsInteger.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // ConfigurationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ckTreatPatientIdAsInteger);
            this.Controls.Add(this._lblOutput);
            this.Controls.Add(this.txtOutputFolder);
            this.Controls.Add(this.btnSelectDir);
            this.Name = "ConfigurationPanel";
            this.Size = new System.Drawing.Size(549, 145);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSelectDir;
        private System.Windows.Forms.TextBox txtOutputFolder;
        private System.Windows.Forms.Label _lblOutput;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.CheckBox ckTreatPatientIdAsInteger;
    }
}
