/*
 * A modal WinForms dialog for editing one CategoryCode in place. ShowDialog copies the category's
 * code, title, option flags and import type into the controls and shows the form. Only when it
 * closes with OK does it write the control values back into the same object, so Cancel leaves the
 * category untouched.
 */
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataProvider.ZENVORIA
{
internal class EditCategoryDialog : Form
{
    public EditCategoryDialog() {
        InitializeComponent();
    }

    public DialogResult ShowDialog(Form parentForm, CategoryCode category) {
        txtCode.Text = category.Code;
        txtTitle.Text = category.Title;
        chkCombineCategory.Checked = category.GroupAsOne;
        chkPrintOnMAR.Checked = category.PrintOnMAR;
        chkShowMedPass.Checked = category.ShowInMedPass;
        chkTitleFromInst.Checked = category.TitleFromInstructions;
        // Each ImportType value checks the button that matches it. A value outside "", "M", "T",
        // "V" and "I", including null, leaves every button unchecked.
        optMedOrTreatment.Checked = (category.ImportType == "");
        optMed.Checked = (category.ImportType == "M");
        optTreat.Checked = (category.ImportType == "T");
        optVital.Checked = (category.ImportType == "V");
        optInfoOrder.Checked = (category.ImportType == "I");

        var result = ShowDialog(parentForm);
        if (result == DialogResult.OK) {
            category.Code = txtCode.Text;
            category.Title = txtTitle.Text;
            category.GroupAsOne = chkCombineCategory.Checked;
            category.PrintOnMAR = chkPrintOnMAR.Checked;
            category.ShowInMedPass = chkShowMedPass.Checked;
            category.TitleFromInstructions = chkTitleFromInst.Checked;
            // Only one button in the group can be checked, so the order of the tests changes
            // nothing. If none is checked, the fallback writes "". For example, a loaded "V"
            // checks optVital and is saved back as "V".
            category.ImportType = (optMedOrTreatment.Checked ? "" :
                optMed.Checked ? "M" :
                optVital.Checked ? "V" :
                optTreat.Checked ? "T" :
                optInfoOrder.Checked ? "I" : "");
        }
        return result;
    }

    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// btnOK and btnCancel carry OK and Cancel DialogResults, so clicking either one closes the
    /// modal form with that result. AcceptButton and CancelButton map Enter and Escape to those
    /// same buttons.
    /// </summary>
    private void InitializeComponent() {
        this.btnOK = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this._lblCode = new System.Windows.Forms.Label();
        this._lblName = new System.Windows.Forms.Label();
        this.txtCode = new System.Windows.Forms.TextBox();
        this.txtTitle = new System.Windows.Forms.TextBox();
        this._lblCaption = new System.Windows.Forms.Label();
        this.chkCombineCategory = new System.Windows.Forms.CheckBox();
        this.chkPrintOnMAR = new System.Windows.Forms.CheckBox();
        this.chkShowMedPass = new System.Windows.Forms.CheckBox();
        this.optInfoOrder = new System.Windows.Forms.RadioButton();
        this.optVital = new System.Windows.Forms.RadioButton();
        this.optTreat = new System.Windows.Forms.RadioButton();
        this.optMed = new System.Windows.Forms.RadioButton();
        this.grpOptions = new System.Windows.Forms.GroupBox();
        this.chkTitleFromInst = new System.Windows.Forms.CheckBox();
        this.optMedOrTreatment = new System.Windows.Forms.RadioButton();
        this.label1 = new System.Windows.Forms.Label();
        this.grpOptions.SuspendLayout();
        this.SuspendLayout();
        // 
        // btnOK
        // 
        this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOK.Location = new System.Drawing.Point(357, 188);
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
        this.btnCancel.Location = new System.Drawing.Point(439, 188);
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
        this.txtTitle.Size = new System.Drawing.Size(218, 20);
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
        // chkCombineCategory
        // 
        this.chkCombineCategory.Location = new System.Drawing.Point(6, 19);
        this.chkCombineCategory.Name = "chkCombineCategory";
        this.chkCombineCategory.Size = new System.Drawing.Size(184, 37);
        this.chkCombineCategory.TabIndex = 2;
        this.chkCombineCategory.Text = "Combine into single Informational Order in GalsaNex";
        this.chkCombineCategory.UseVisualStyleBackColor = true;
        // 
        // chkPrintOnMAR
        // 
        this.chkPrintOnMAR.AutoSize = true;
        this.chkPrintOnMAR.Location = new System.Drawing.Point(6, 58);
        this.chkPrintOnMAR.Name = "chkPrintOnMAR";
        this.chkPrintOnMAR.Size = new System.Drawing.Size(89, 17);
        this.chkPrintOnMAR.TabIndex = 7;
        this.chkPrintOnMAR.Text = "Print on MAR";
        this.chkPrintOnMAR.UseVisualStyleBackColor = true;
        // 
        // chkShowMedPass
        // 
        this.chkShowMedPass.AutoSize = true;
        this.chkShowMedPass.Location = new System.Drawing.Point(6, 81);
        this.chkShowMedPass.Name = "chkShowMedPass";
        this.chkShowMedPass.Size = new System.Drawing.Size(114, 17);
        this.chkShowMedPass.TabIndex = 8;
        this.chkShowMedPass.Text = "Show in Med Pass";
        this.chkShowMedPass.UseVisualStyleBackColor = true;
        // 
        // optInfoOrder
        // 
        this.optInfoOrder.AutoSize = true;
        this.optInfoOrder.Location = new System.Drawing.Point(80, 185);
        this.optInfoOrder.Name = "optInfoOrder";
        this.optInfoOrder.Size = new System.Drawing.Size(114, 17);
        this.optInfoOrder.TabIndex = 14;
        this.optInfoOrder.Text = "Informational Order";
        this.optInfoOrder.UseVisualStyleBackColor = true;
        // 
        // optVital
        // 
        this.optVital.AutoSize = true;
        this.optVital.Location = new System.Drawing.Point(80, 163);
        this.optVital.Name = "optVital";
        this.optVital.Size = new System.Drawing.Size(45, 17);
        this.optVital.TabIndex = 13;
        this.optVital.Text = "Vital";
        this.optVital.UseVisualStyleBackColor = true;
        // 
        // optTreat
        // 
        this.optTreat.AutoSize = true;
        this.optTreat.Location = new System.Drawing.Point(80, 141);
        this.optTreat.Name = "optTreat";
        this.optTreat.Size = new System.Drawing.Size(73, 17);
        this.optTreat.TabIndex = 12;
        this.optTreat.Text = "Treatment";
        this.optTreat.UseVisualStyleBackColor = true;
        // 
        // optMed
        // 
        this.optMed.AutoSize = true;
        this.optMed.Location = new System.Drawing.Point(80, 119);
        this.optMed.Name = "optMed";
        this.optMed.Size = new System.Drawing.Size(77, 17);
        this.optMed.TabIndex = 11;
        this.optMed.Text = "Medication";
        this.optMed.UseVisualStyleBackColor = true;
        // 
        // grpOptions
        // 
        this.grpOptions.Controls.Add(this.chkTitleFromInst);
        this.grpOptions.Controls.Add(this.chkCombineCategory);
        this.grpOptions.Controls.Add(this.chkPrintOnMAR);
        this.grpOptions.Controls.Add(this.chkShowMedPass);
        this.grpOptions.Location = new System.Drawing.Point(316, 36);
        this.grpOptions.Name = "grpOptions";
        this.grpOptions.Size = new System.Drawing.Size(199, 136);
        this.grpOptions.TabIndex = 17;
        this.grpOptions.TabStop = false;
        this.grpOptions.Text = "Options";
        // 
        // chkTitleFromInst
        // 
        this.chkTitleFromInst.AutoSize = true;
        this.chkTitleFromInst.Location = new System.Drawing.Point(6, 104);
        this.chkTitleFromInst.Name = "chkTitleFromInst";
        this.chkTitleFromInst.Size = new System.Drawing.Size(146, 17);
        this.chkTitleFromInst.TabIndex = 15;
        this.chkTitleFromInst.Text = "Get Title from Instructions";
        this.chkTitleFromInst.UseVisualStyleBackColor = true;
        // 
        // optMedOrTreatment
        // 
        this.optMedOrTreatment.AutoSize = true;
        this.optMedOrTreatment.Checked = true;
        this.optMedOrTreatment.Location = new System.Drawing.Point(80, 97);
        this.optMedOrTreatment.Name = "optMedOrTreatment";
        this.optMedOrTreatment.Size = new System.Drawing.Size(212, 17);
        this.optMedOrTreatment.TabIndex = 18;
        this.optMedOrTreatment.Text = "Med or Treatment (use ZENVORIA D/T value)";
        this.optMedOrTreatment.UseVisualStyleBackColor = true;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(13, 97);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(54, 13);
        this.label1.TabIndex = 19;
        this.label1.Text = "Import As:";
        // 
        // EditCategoryDialog
        // 
        this.AcceptButton = this.btnOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(522, 224);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.optMedOrTreatment);
        this.Controls.Add(this.grpOptions);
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
        this.grpOptions.ResumeLayout(false);
        this.grpOptions.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label _lblCode;
    private System.Windows.Forms.Label _lblName;
    private System.Windows.Forms.TextBox txtCode;
    private System.Windows.Forms.TextBox txtTitle;
    private System.Windows.Forms.Label _lblCaption;
    private System.Windows.Forms.CheckBox chkCombineCategory;
    private System.Windows.Forms.CheckBox chkPrintOnMAR;
    private System.Windows.Forms.CheckBox chkShowMedPass;
    private System.Windows.Forms.RadioButton optInfoOrder;
    private System.Windows.Forms.RadioButton optVital;
    private System.Windows.Forms.RadioButton optTreat;
    private System.Windows.Forms.RadioButton optMed;
    private System.Windows.Forms.GroupBox grpOptions;
    private System.Windows.Forms.CheckBox chkTitleFromInst;
    private System.Windows.Forms.RadioButton optMedOrTreatment;
    private System.Windows.Forms.Label label1;
}
}
