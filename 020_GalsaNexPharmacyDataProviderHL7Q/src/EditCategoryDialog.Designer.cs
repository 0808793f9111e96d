namespace GalsaNex.Pharmacy.DataProvider.HL7.QS1
{
    partial class EditCategoryDialog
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this._lblCode = new System.Windows.Forms.Label();
            this._lblName = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this._lblCaption = new System.Windows.Forms.Label();
            this.optMed = new System.Windows.Forms.RadioButton();
            this.optTreat = new System.Windows.Forms.RadioButton();
            this.optVital = new System.Windows.Forms.RadioButton();
            this.optInfoOrder = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.chkShowOnMAR = new System.Windows.Forms.CheckBox();
            this.chkShowMedPass = new System.Windows.Forms.CheckBox();
            this.chkImportAsOne = new System.Windows.Forms.CheckBox();
            this.chkTitleFromInst = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(244, 185);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(326, 185);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // _lblCode
            // 
            this._lblCode.AutoSize = true;
            this._lblCode.Location = new System.Drawing.Point(13, 36);
            this._lblCode.Name = "_lblCode";
            this._lblCode.Size = new System.Drawing.Size(35, 13);
            this._lblCode.TabIndex = 2;
            this._lblCode.Text = "Code:";
            // 
            // _lblName
            // 
            this._lblName.AutoSize = true;
            this._lblName.Location = new System.Drawing.Point(13, 63);
            this._lblName.Name = "_lblName";
            this._lblName.Size = new System.Drawing.Size(63, 13);
            this._lblName.TabIndex = 3;
            this._lblName.Text = "Name/Title:";
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(80, 36);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(45, 20);
            this.txtCode.TabIndex = 0;
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(80, 63);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(271, 20);
            this.txtTitle.TabIndex = 1;
            // 
            // _lblCaption
            // 
            this._lblCaption.AutoSize = true;
            this._lblCaption.Location = new System.Drawing.Point(12, 12);
            this._lblCaption.Name = "_lblCaption";
            this._lblCaption.Size = new System.Drawing.Size(324, 13);
            this._lblCaption.TabIndex = 6;
            this._lblCaption.Text = "Enter the category code and how you want GalsaNex to display it.";
            // 
            // optMed
            // 
            this.optMed.AutoSize = true;
            this.optMed.Checked = true;
            this.optMed.Location = new System.Drawing.Point(80, 90);
            this.optMed.Name = "optMed";
            this.optMed.Size = new System.Drawing.Size(77, 17);
            this.optMed.TabIndex = 7;
            this.optMed.TabStop = true;
            this.optMed.Text = "Medication";
            this.optMed.UseVisualStyleBackColor = true;
            this.optMed.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // optTreat
            // 
            this.optTreat.AutoSize = true;
            this.optTreat.Location = new System.Drawing.Point(80, 113);
            this.optTreat.Name = "optTreat";
            this.optTreat.Size = new System.Drawing.Size(73, 17);
            this.optTreat.TabIndex = 8;
            this.optTreat.Text = "Treatment";
            this.optTreat.UseVisualStyleBackColor = true;
            this.optTreat.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // optVital
            // 
            this.optVital.AutoSize = true;
            this.optVital.Location = new System.Drawing.Point(80, 136);
            this.optVital.Name = "optVital";
            this.optVital.Size = new System.Drawing.Size(45, 17);
            this.optVital.TabIndex = 9;
            this.optVital.Text = "Vital";
            this.optVital.UseVisualStyleBackColor = true;
            this.optVital.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // optInfoOrder
            // 
            this.optInfoOrder.AutoSize = true;
            this.optInfoOrder.Location = new System.Drawing.Point(80, 159);
            this.optInfoOrder.Name = "optInfoOrder";
            this.optInfoOrder.Size = new System.Drawing.Size(114, 17);
            this.optInfoOrder.TabIndex = 10;
            this.optInfoOrder.Text = "Informational Order";
            this.optInfoOrder.UseVisualStyleBackColor = true;
            this.optInfoOrder.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 92);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Import As:";
            // 
            // chkShowOnMAR
            // 
            this.chkShowOnMAR.AutoSize = true;
            this.chkShowOnMAR.Location = new System.Drawing.Point(235, 92);
            this.chkShowOnMAR.Name = "chkShowOnMAR";
            this.chkShowOnMAR.Size = new System.Drawing.Size(95, 17);
            this.chkShowOnMAR.TabIndex = 12;
            this.chkShowOnMAR.Text = "Show on MAR";
            this.chkShowOnMAR.UseVisualStyleBackColor = true;
            // 
            // chkShowMedPass
            // 
            this.chkShowMedPass.AutoSize = true;
            this.chkShowMedPass.Location = new System.Drawing.Point(235, 115);
            this.chkShowMedPass.Name = "chkShowMedPass";
            this.chkShowMedPass.Size = new System.Drawing.Size(114, 17);
            this.chkShowMedPass.TabIndex = 13;
            this.chkShowMedPass.Text = "Show in Med Pass";
            this.chkShowMedPass.UseVisualStyleBackColor = true;
            // 
            // chkImportAsOne
            // 
            this.chkImportAsOne.AutoSize = true;
            this.chkImportAsOne.Location = new System.Drawing.Point(235, 138);
            this.chkImportAsOne.Name = "chkImportAsOne";
            this.chkImportAsOne.Size = new System.Drawing.Size(121, 17);
            this.chkImportAsOne.TabIndex = 14;
            this.chkImportAsOne.Text = "Import as One Order";
            this.chkImportAsOne.UseVisualStyleBackColor = true;
            // 
            // chkTitleFromInst
            // 
            this.chkTitleFromInst.AutoSize = true;
            this.chkTitleFromInst.Location = new System.Drawing.Point(235, 159);
            this.chkTitleFromInst.Name = "chkTitleFromInst";
            this.chkTitleFromInst.Size = new System.Drawing.Size(146, 17);
            this.chkTitleFromInst.TabIndex = 15;
            this.chkTitleFromInst.Text = "Get Title from Instructions";
            this.chkTitleFromInst.UseVisualStyleBackColor = true;
            // 
            // EditCategoryDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(406, 216);
            this.Controls.Add(this.chkTitleFromInst);
            this.Controls.Add(this.chkImportAsOne);
            this.Controls.Add(this.chkShowMedPass);
            this.Controls.Add(this.chkShowOnMAR);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.optInfoOrder);
            this.Controls.Add(this.optVital);
            this.Controls.Add(this.optTreat);
            this.Controls.Add(this.optMed);
            this.Controls.Add(this._lblCaption);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this._lblName);
            this.Controls.Add(this._lblCode);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EditCategoryDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Enter/Edit Category";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label _lblCode;
        private System.Windows.Forms.Label _lblName;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label _lblCaption;
        private System.Windows.Forms.RadioButton optMed;
        private System.Windows.Forms.RadioButton optTreat;
        private System.Windows.Forms.RadioButton optVital;
        private System.Windows.Forms.RadioButton optInfoOrder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkShowOnMAR;
        private System.Windows.Forms.CheckBox chkShowMedPass;
        private System.Windows.Forms.CheckBox chkImportAsOne;
        private System.Windows.Forms.CheckBox chkTitleFromInst;
    }
}
