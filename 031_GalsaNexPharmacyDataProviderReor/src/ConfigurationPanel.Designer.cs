namespace GalsaNex.Pharmacy.DataProvider.Reorder.Misc.FileWriter
{
    partial class ConfigurationPanel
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
            this._lblOutput = new System.Windows.Forms.Label();
            this.txtOutputFolder = new System.Windows.Forms.TextBox();
            this.btnSelectDir = new System.Windows.Forms.Button();
            this._lblFormat = new System.Windows.Forms.Label();
            this.cboFileFormat = new System.Windows.Forms.ComboBox();
            this._lblFacIdRegEx = new System.Windows.Forms.Label();
            this.txtFacIdRegEx = new System.Windows.Forms.TextBox();
            this.ckMultiplePerFile = new System.Windows.Forms.CheckBox();
            this.ckUseCustomFmt = new System.Windows.Forms.CheckBox();
            this._lblReorderFormat = new System.Windows.Forms.Label();
            this.txtReorderFormat = new System.Windows.Forms.TextBox();
            this._lblPatientFormat = new System.Windows.Forms.Label();
            this.txtPatientFormat = new System.Windows.Forms.TextBox();
            this._lblOrderFormat = new System.Windows.Forms.Label();
            this.txtOrderFormat = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // _lblOutput
            // 
            this._lblOutput.AutoSize = true;
            this._lblOutput.Location = new System.Drawing.Point(10, 14);
            this._lblOutput.Name = "_lblOutput";
            this._lblOutput.Text = "Output Folder:";
            this._lblOutput.TabIndex = 0;
            // 
            // txtOutputFolder
            // 
            this.txtOutputFolder.Location = new System.Drawing.Point(13, 30);
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.Size = new System.Drawing.Size(470, 20);
            this.txtOutputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOutputFolder.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtOutputFolder.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            this.txtOutputFolder.TabIndex = 1;
            // 
            // btnSelectDir
            // 
            this.btnSelectDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectDir.Location = new System.Drawing.Point(489, 28);
            this.btnSelectDir.Name = "btnSelectDir";
            this.btnSelectDir.Size = new System.Drawing.Size(26, 23);
            this.btnSelectDir.Text = "...";
            this.btnSelectDir.UseVisualStyleBackColor = true;
            this.btnSelectDir.Click += new System.EventHandler(this.btnSelectDir_Click);
            this.btnSelectDir.TabIndex = 2;
            // 
            // _lblFormat
            // 
            this._lblFormat.AutoSize = true;
            this._lblFormat.Location = new System.Drawing.Point(10, 62);
            this._lblFormat.Name = "_lblFormat";
            this._lblFormat.Text = "File Format:";
            this._lblFormat.TabIndex = 3;
            // 
            // cboFileFormat
            // 
            this.cboFileFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFileFormat.Items.AddRange(new object[] { "CSV", "XML" });
            this.cboFileFormat.Location = new System.Drawing.Point(140, 59);
            this.cboFileFormat.Name = "cboFileFormat";
            this.cboFileFormat.Size = new System.Drawing.Size(100, 21);
            this.cboFileFormat.SelectedIndexChanged += new System.EventHandler(this.OptionHasChanged);
            this.cboFileFormat.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            this.cboFileFormat.TabIndex = 4;
            // 
            // _lblFacIdRegEx
            // 
            this._lblFacIdRegEx.AutoSize = true;
            this._lblFacIdRegEx.Location = new System.Drawing.Point(10, 88);
            this._lblFacIdRegEx.Name = "_lblFacIdRegEx";
            this._lblFacIdRegEx.Text = "Facility Id Pattern:";
            this._lblFacIdRegEx.TabIndex = 5;
            // 
            // txtFacIdRegEx
            // 
            this.txtFacIdRegEx.Location = new System.Drawing.Point(140, 85);
            this.txtFacIdRegEx.Name = "txtFacIdRegEx";
            this.txtFacIdRegEx.Size = new System.Drawing.Size(343, 20);
            this.txtFacIdRegEx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFacIdRegEx.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtFacIdRegEx.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            this.txtFacIdRegEx.TabIndex = 6;
            // 
            // ckMultiplePerFile
            // 
            this.ckMultiplePerFile.AutoSize = true;
            this.ckMultiplePerFile.Location = new System.Drawing.Point(13, 114);
            this.ckMultiplePerFile.Name = "ckMultiplePerFile";
            this.ckMultiplePerFile.Text = "Write a whole batch to one file";
            this.ckMultiplePerFile.UseVisualStyleBackColor = true;
            this.ckMultiplePerFile.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.ckMultiplePerFile.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            this.ckMultiplePerFile.TabIndex = 7;
            // 
            // ckUseCustomFmt
            // 
            this.ckUseCustomFmt.AutoSize = true;
            this.ckUseCustomFmt.Location = new System.Drawing.Point(13, 137);
            this.ckUseCustomFmt.Name = "ckUseCustomFmt";
            this.ckUseCustomFmt.Text = "Use custom CSV formats";
            this.ckUseCustomFmt.UseVisualStyleBackColor = true;
            this.ckUseCustomFmt.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.ckUseCustomFmt.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            this.ckUseCustomFmt.TabIndex = 8;
            // 
            // _lblReorderFormat
            // 
            this._lblReorderFormat.AutoSize = true;
            this._lblReorderFormat.Location = new System.Drawing.Point(10, 166);
            this._lblReorderFormat.Name = "_lblReorderFormat";
            this._lblReorderFormat.Text = "Reorders:";
            this._lblReorderFormat.TabIndex = 9;
            // 
            // txtReorderFormat
            // 
            this.txtReorderFormat.Location = new System.Drawing.Point(140, 163);
            this.txtReorderFormat.Name = "txtReorderFormat";
            this.txtReorderFormat.Size = new System.Drawing.Size(375, 20);
            this.txtReorderFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReorderFormat.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtReorderFormat.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            this.txtReorderFormat.TabIndex = 10;
            // 
            // _lblPatientFormat
            // 
            this._lblPatientFormat.AutoSize = true;
            this._lblPatientFormat.Location = new System.Drawing.Point(10, 192);
            this._lblPatientFormat.Name = "_lblPatientFormat";
            this._lblPatientFormat.Text = "Patient Changes:";
            this._lblPatientFormat.TabIndex = 11;
            // 
            // txtPatientFormat
            // 
            this.txtPatientFormat.Location = new System.Drawing.Point(140, 189);
            this.txtPatientFormat.Name = "txtPatientFormat";
            this.txtPatientFormat.Size = new System.Drawing.Size(375, 20);
            this.txtPatientFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPatientFormat.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtPatientFormat.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            this.txtPatientFormat.TabIndex = 12;
            // 
            // _lblOrderFormat
            // 
            this._lblOrderFormat.AutoSize = true;
            this._lblOrderFormat.Location = new System.Drawing.Point(10, 218);
            this._lblOrderFormat.Name = "_lblOrderFormat";
            this._lblOrderFormat.Text = "Order Changes:";
            this._lblOrderFormat.TabIndex = 13;
            // 
            // txtOrderFormat
            // 
            this.txtOrderFormat.Location = new System.Drawing.Point(140, 215);
            this.txtOrderFormat.Name = "txtOrderFormat";
            this.txtOrderFormat.Size = new System.Drawing.Size(375, 20);
            this.txtOrderFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrderFormat.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtOrderFormat.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            this.txtOrderFormat.TabIndex = 14;
            // 
            // ConfigurationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblOutput);
            this.Controls.Add(this.txtOutputFolder);
            this.Controls.Add(this.btnSelectDir);
            this.Controls.Add(this._lblFormat);
            this.Controls.Add(this.cboFileFormat);
            this.Controls.Add(this._lblFacIdRegEx);
            this.Controls.Add(this.txtFacIdRegEx);
            this.Controls.Add(this.ckMultiplePerFile);
            this.Controls.Add(this.ckUseCustomFmt);
            this.Controls.Add(this._lblReorderFormat);
            this.Controls.Add(this.txtReorderFormat);
            this.Controls.Add(this._lblPatientFormat);
            this.Controls.Add(this.txtPatientFormat);
            this.Controls.Add(this._lblOrderFormat);
            this.Controls.Add(this.txtOrderFormat);
            this.Name = "ConfigurationPanel";
            this.Size = new System.Drawing.Size(530, 250);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label _lblOutput;
        private System.Windows.Forms.TextBox txtOutputFolder;
        private System.Windows.Forms.Button btnSelectDir;
        private System.Windows.Forms.Label _lblFormat;
        private System.Windows.Forms.ComboBox cboFileFormat;
        private System.Windows.Forms.Label _lblFacIdRegEx;
        private System.Windows.Forms.TextBox txtFacIdRegEx;
        private System.Windows.Forms.CheckBox ckMultiplePerFile;
        private System.Windows.Forms.CheckBox ckUseCustomFmt;
        private System.Windows.Forms.Label _lblReorderFormat;
        private System.Windows.Forms.TextBox txtReorderFormat;
        private System.Windows.Forms.Label _lblPatientFormat;
        private System.Windows.Forms.TextBox txtPatientFormat;
        private System.Windows.Forms.Label _lblOrderFormat;
        private System.Windows.Forms.TextBox txtOrderFormat;
    }
}
