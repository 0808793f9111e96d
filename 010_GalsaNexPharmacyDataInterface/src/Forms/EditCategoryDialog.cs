/*
 * Lets the user edit one CategoryConfigData in a modal dialog. ShowDialog copies the category's
 * code, title, import type and flags into the controls, shows the form, and writes the edited
 * values back into the same object only when it closes with OK. radioButton_CheckedChanged is
 * wired to all four import-type radio buttons and shows, hides, enables or disables the option
 * checkboxes to suit the chosen type. Because several flags are saved as Enabled && Checked, the
 * enable state set by that handler decides what is stored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface.Data;

namespace GalsaNex.Pharmacy.DataInterface.Forms {
    internal class EditCategoryDialog : Form
 {
        private IContainer components;

        private Button btnOK;

        private Button btnCancel;

        private Label _lblCode;

        private Label _lblName;

        private TextBox txtCode;

        private TextBox txtTitle;

        private Label _lblCaption;

        private RadioButton optMed;

        private RadioButton optTreat;

        private RadioButton optVital;

        private RadioButton optInfoOrder;

        private Label label1;

        private CheckBox chkShowOnMAR;

        private CheckBox chkShowMedPass;

        private CheckBox chkTitleFromInst;

        private GroupBox grpOptions;

        private CheckBox chkInsertOnly;



        // Methods

        public EditCategoryDialog() {
            this.InitializeComponent();
        }

        /// <summary>
        /// The category must not be null, since it is read at once. On Cancel or any result other
        /// than OK the object is left exactly as it was passed in.
        /// </summary>
        public DialogResult ShowDialog(Form parentForm, CategoryConfigData category) {
            this.txtCode.Text = category.Code;
            this.txtTitle.Text = category.Title;
            // The option checkboxes are brought in line with the loaded import type explicitly,
            // since a radio button that is already checked raises no CheckedChanged.
            this.optVital.Checked = category.OrderType == CategoryConfigData.ImportType.Vital;
            this.optMed.Checked = category.OrderType == CategoryConfigData.ImportType.Medication;
            this.optTreat.Checked = category.OrderType == CategoryConfigData.ImportType.Treatment;
            this.optInfoOrder.Checked = category.OrderType == CategoryConfigData.ImportType.Informational;
            // This runs only after all four Checked values are set, so the handler sees the final
            // selection and not an in-between state.
            this.radioButton_CheckedChanged(this, EventArgs.Empty);
            this.chkShowOnMAR.Checked = category.PrintOnMAR;
            this.chkShowMedPass.Checked = category.ShowInMedPass;
            this.chkTitleFromInst.Checked = category.TitleFromInstructions;
            this.chkInsertOnly.Checked = category.InsertOnly;
            DialogResult result = base.ShowDialog(parentForm);
            if (result == DialogResult.OK) {
                category.Code = this.txtCode.Text;
                category.Title = this.txtTitle.Text;
                // Medication is the fallback: if OrderType matched none of the four buttons, none
                // is checked on load, and saving stores Medication.
                category.OrderType = (optVital.Checked ? CategoryConfigData.ImportType.Vital :
                                      (optTreat.Checked ? CategoryConfigData.ImportType.Treatment :
                                       (optInfoOrder.Checked ? CategoryConfigData.ImportType.Informational :
                                        CategoryConfigData.ImportType.Medication)));
                        // A checked but disabled box is saved as false. For example, if an
                        // Informational category with PrintOnMAR true is switched to Vital, the
                        // handler disables chkShowOnMAR and false is stored.
                        category.PrintOnMAR = this.chkShowOnMAR.Enabled && this.chkShowOnMAR.Checked;
                category.ShowInMedPass = this.chkShowMedPass.Enabled && this.chkShowMedPass.Checked;
                // Only visibility changes for this box, never Enabled, so it keeps its loaded
                // value even while hidden for Informational.
                category.TitleFromInstructions = this.chkTitleFromInst.Checked;
                category.InsertOnly = this.chkInsertOnly.Enabled && this.chkInsertOnly.Checked;
            }
            return result;
        }

        /// <summary>
        /// Show in Med Pass and Insert Only are offered only for Informational. Show on MAR is
        /// offered for Informational or Treatment. Title from instructions is hidden only for
        /// Informational.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e) {
            this.chkShowMedPass.Visible = this.chkShowMedPass.Enabled = this.optInfoOrder.Checked;
            this.chkShowOnMAR.Visible = this.chkShowOnMAR.Enabled = this.optInfoOrder.Checked || this.optTreat.Checked;
            this.chkTitleFromInst.Visible = !this.optInfoOrder.Checked;
            this.chkInsertOnly.Visible = this.chkInsertOnly.Enabled = this.optInfoOrder.Checked;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// optMed starts checked. btnOK carries DialogResult.OK, so Enter or a click closes the
        /// dialog with no validation, and AcceptButton and CancelButton map Enter and Esc.
        /// </summary>
        private void InitializeComponent() {
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this._lblCode = new Label();
            this._lblName = new Label();
            this.txtCode = new TextBox();
            this.txtTitle = new TextBox();
            this._lblCaption = new Label();
            this.optMed = new RadioButton();
            this.optTreat = new RadioButton();
            this.optVital = new RadioButton();
            this.optInfoOrder = new RadioButton();
            this.label1 = new Label();
            this.chkShowOnMAR = new CheckBox();
            this.chkShowMedPass = new CheckBox();
            this.chkTitleFromInst = new CheckBox();
            this.grpOptions = new GroupBox();
            this.chkInsertOnly = new CheckBox();
            this.grpOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(291, 196);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(373, 196);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // _lblCode
            // 
            this._lblCode.AutoSize = true;
            this._lblCode.Location = new Point(13, 36);
            this._lblCode.Name = "_lblCode";
            this._lblCode.Size = new Size(35, 13);
            this._lblCode.TabIndex = 2;
            this._lblCode.Text = "Code:";
            // 
            // _lblName
            // 
            this._lblName.AutoSize = true;
            this._lblName.Location = new Point(13, 63);
            this._lblName.Name = "_lblName";
            this._lblName.Size = new Size(63, 13);
            this._lblName.TabIndex = 3;
            this._lblName.Text = "Name/Title:";
            // 
            // txtCode
            // 
            this.txtCode.Location = new Point(80, 36);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new Size(165, 20);
            this.txtCode.TabIndex = 0;
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new Point(80, 63);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new Size(165, 20);
            this.txtTitle.TabIndex = 1;
            // 
            // _lblCaption
            // 
            this._lblCaption.AutoSize = true;
            this._lblCaption.Location = new Point(11, 9);
            this._lblCaption.Name = "_lblCaption";
            this._lblCaption.Size = new Size(324, 13);
            this._lblCaption.TabIndex = 6;
            this._lblCaption.Text = "Enter the category code and how you want GalsaNex to display it.";
            // 
            // optMed
            // 
            this.optMed.AutoSize = true;
            this.optMed.Checked = true;
            this.optMed.Location = new Point(80, 94);
            this.optMed.Name = "optMed";
            this.optMed.Size = new Size(77, 17);
            this.optMed.TabIndex = 7;
            this.optMed.TabStop = true;
            this.optMed.Text = "Medication";
            this.optMed.UseVisualStyleBackColor = true;
            this.optMed.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // optTreat
            // 
            this.optTreat.AutoSize = true;
            this.optTreat.Location = new Point(80, 119);
            this.optTreat.Name = "optTreat";
            this.optTreat.Size = new Size(73, 17);
            this.optTreat.TabIndex = 8;
            this.optTreat.Text = "Treatment";
            this.optTreat.UseVisualStyleBackColor = true;
            this.optTreat.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // optVital
            // 
            this.optVital.AutoSize = true;
            this.optVital.Location = new Point(80, 144);
            this.optVital.Name = "optVital";
            this.optVital.Size = new Size(45, 17);
            this.optVital.TabIndex = 9;
            this.optVital.Text = "Vital";
            this.optVital.UseVisualStyleBackColor = true;
            this.optVital.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // optInfoOrder
            // 
            this.optInfoOrder.AutoSize = true;
            this.optInfoOrder.Location = new Point(80, 169);
            this.optInfoOrder.Name = "optInfoOrder";
            this.optInfoOrder.Size = new Size(114, 17);
            this.optInfoOrder.TabIndex = 10;
            this.optInfoOrder.Text = "Informational Order";
            this.optInfoOrder.UseVisualStyleBackColor = true;
            this.optInfoOrder.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(11, 92);
            this.label1.Name = "label1";
            this.label1.Size = new Size(54, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Import As:";
            // 
            // chkShowOnMAR
            // 
            this.chkShowOnMAR.AutoSize = true;
            this.chkShowOnMAR.Location = new Point(16, 19);
            this.chkShowOnMAR.Name = "chkShowOnMAR";
            this.chkShowOnMAR.Size = new Size(95, 17);
            this.chkShowOnMAR.TabIndex = 12;
            this.chkShowOnMAR.Text = "Show on MAR";
            this.chkShowOnMAR.UseVisualStyleBackColor = true;
            // 
            // chkShowMedPass
            // 
            this.chkShowMedPass.AutoSize = true;
            this.chkShowMedPass.Location = new Point(16, 42);
            this.chkShowMedPass.Name = "chkShowMedPass";
            this.chkShowMedPass.Size = new Size(114, 17);
            this.chkShowMedPass.TabIndex = 13;
            this.chkShowMedPass.Text = "Show in Med Pass";
            this.chkShowMedPass.UseVisualStyleBackColor = true;
            // 
            // chkTitleFromInst
            // 
            this.chkTitleFromInst.AutoSize = true;
            this.chkTitleFromInst.Location = new Point(16, 65);
            this.chkTitleFromInst.Name = "chkTitleFromInst";
            this.chkTitleFromInst.Size = new Size(146, 17);
            this.chkTitleFromInst.TabIndex = 15;
            this.chkTitleFromInst.Text = "Get Title from Instructions";
            this.chkTitleFromInst.UseVisualStyleBackColor = true;
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.chkInsertOnly);
            this.grpOptions.Controls.Add(this.chkShowOnMAR);
            this.grpOptions.Controls.Add(this.chkTitleFromInst);
            this.grpOptions.Controls.Add(this.chkShowMedPass);
            this.grpOptions.Location = new Point(251, 25);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new Size(199, 161);
            this.grpOptions.TabIndex = 16;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Options";
            // 
            // chkInsertOnly
            // 
            this.chkInsertOnly.AutoSize = true;
            this.chkInsertOnly.Location = new Point(16, 88);
            this.chkInsertOnly.Name = "chkInsertOnly";
            this.chkInsertOnly.Size = new Size(140, 17);
            this.chkInsertOnly.TabIndex = 16;
            this.chkInsertOnly.Text = "Insert Only (No updates)";
            this.chkInsertOnly.UseVisualStyleBackColor = true;
            // 
            // EditCategoryDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(459, 233);
            this.Controls.Add(this.grpOptions);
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
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "EditCategoryDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Enter/Edit Category";
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
