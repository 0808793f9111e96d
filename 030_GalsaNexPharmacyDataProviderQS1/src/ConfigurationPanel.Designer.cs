namespace GalsaNex.Pharmacy.DataProvider.QS1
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
            this._lblRXFilePath = new System.Windows.Forms.Label();
            this._lblHOAFile = new System.Windows.Forms.Label();
            this.txtHOAFilePath = new System.Windows.Forms.TextBox();
            this.txtRXFilePath = new System.Windows.Forms.TextBox();
            this.btnLookupRXFile = new System.Windows.Forms.Button();
            this.btnLookupHOA = new System.Windows.Forms.Button();
            this.chkUseRXStartDate = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // _lblRXFilePath
            // 
            this._lblRXFilePath.AutoSize = true;
            this._lblRXFilePath.Location = new System.Drawing.Point(4, 5);
            this._lblRXFilePath.Name = "_lblRXFilePath";
            this._lblRXFilePath.Size = new System.Drawing.Size(44, 13);
            this._lblRXFilePath.TabIndex = 3;
            this._lblRXFilePath.Text = "RX File:";
            // 
            // _lblHOAFile
            // 
            this._lblHOAFile.AutoSize = true;
            this._lblHOAFile.Location = new System.Drawing.Point(4, 31);
            this._lblHOAFile.Name = "_lblHOAFile";
            this._lblHOAFile.Size = new System.Drawing.Size(52, 13);
            this._lblHOAFile.TabIndex = 4;
            this._lblHOAFile.Text = "HOA File:";
            // 
            // txtHOAFilePath
            // 
            this.txtHOAFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHOAFilePath.Location = new System.Drawing.Point(70, 29);
            this.txtHOAFilePath.Name = "txtHOAFilePath";
            this.txtHOAFilePath.Size = new System.Drawing.Size(439, 20);
            this.txtHOAFilePath.TabIndex = 7;
            this.txtHOAFilePath.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtHOAFilePath.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtRXFilePath
            // 
            this.txtRXFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRXFilePath.Location = new System.Drawing.Point(70, 3);
            this.txtRXFilePath.Name = "txtRXFilePath";
            this.txtRXFilePath.Size = new System.Drawing.Size(439, 20);
            this.txtRXFilePath.TabIndex = 8;
            this.txtRXFilePath.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtRXFilePath.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // btnLookupRXFile
            // 
            this.btnLookupRXFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLookupRXFile.Location = new System.Drawing.Point(514, 1);
            this.btnLookupRXFile.Name = "btnLookupRXFile";
            this.btnLookupRXFile.Size = new System.Drawing.Size(24, 23);
            this.btnLookupRXFile.TabIndex = 9;
            this.btnLookupRXFile.Text = "...";
            this.btnLookupRXFile.UseVisualStyleBackColor = true;
            this.btnLookupRXFile.Click += new System.EventHandler(this.btnLookupRXFile_Click);
            // 
            // btnLookupHOA
            // 
            this.btnLookupHOA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLookupHOA.Location = new System.Drawing.Point(514, 26);
            this.btnLookupHOA.Name = "btnLookupHOA";
            this.btnLookupHOA.Size = new System.Drawing.Size(24, 23);
            this.btnLookupHOA.TabIndex = 10;
            this.btnLookupHOA.Text = "...";
            this.btnLookupHOA.UseVisualStyleBackColor = true;
            this.btnLookupHOA.Click += new System.EventHandler(this.btnLookupHOA_Click);
            // 
            // chkUseRXStartDate
            // 
            this.chkUseRXStartDate.AutoSize = true;
            this.chkUseRXStartDate.Location = new System.Drawing.Point(70, 56);
            this.chkUseRXStartDate.Name = "chkUseRXStartDate";
            this.chkUseRXStartDate.Size = new System.Drawing.Size(333, 17);
            this.chkUseRXStartDate.TabIndex = 11;
            this.chkUseRXStartDate.Text = "Use RX Start Date instead of RX Original Date when it is defined.";
            this.chkUseRXStartDate.UseVisualStyleBackColor = true;
            this.chkUseRXStartDate.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkUseRXStartDate.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // ConfigurationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkUseRXStartDate);
            this.Controls.Add(this.btnLookupHOA);
            this.Controls.Add(this.btnLookupRXFile);
            this.Controls.Add(this.txtRXFilePath);
            this.Controls.Add(this.txtHOAFilePath);
            this.Controls.Add(this._lblHOAFile);
            this.Controls.Add(this._lblRXFilePath);
            this.Name = "ConfigurationPanel";
            this.Size = new System.Drawing.Size(544, 80);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _lblRXFilePath;
        private System.Windows.Forms.Label _lblHOAFile;
        private System.Windows.Forms.TextBox txtHOAFilePath;
        private System.Windows.Forms.TextBox txtRXFilePath;
        private System.Windows.Forms.Button btnLookupRXFile;
        private System.Windows.Forms.Button btnLookupHOA;
        private System.Windows.Forms.CheckBox chkUseRXStartDate;
    }
}
