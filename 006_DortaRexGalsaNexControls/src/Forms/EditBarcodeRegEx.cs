/*
 * Lets the user edit a regular expression passed by reference and try it live against a sample
 * scan. ShowDialog loads the expression into the text box and copies it back only when the dialog
 * ends with OK. Each edit of either box reruns ShowMatch, which shows the first match, the whole
 * sample for a blank expression, or the parse error.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Edits a pharmacy's bar code expression, with a sample scan to try it on: the scanner keeps the
    /// first match of the expression (a blank expression keeps the whole scan).
    /// </summary>
    public class EditBarcodeRegEx : SkinnedFormBase
    {
        private Label lblRegex;
        private TextBox txtRegex;
        private Label lblSample;
        private TextBox txtSample;
        private Label lblResult;
        private RadButton btnOK;
        private RadButton btnCancel;

        public EditBarcodeRegEx()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(Form parentForm, ref string regex)
        {
            txtRegex.Text = regex;
            var result = ShowDialog(parentForm);
            if (result == DialogResult.OK)
            {
                regex = txtRegex.Text;
            }
            return result;
        }

        private void ShowMatch(object sender, EventArgs e)
        {
            try
            {
                // Example: the expression \d+ on the sample AB123C45 shows Result: 123, the first
                // match only; a sample with no match shows an empty result.
                lblResult.Text = "Result: " + (string.IsNullOrWhiteSpace(txtRegex.Text) ? txtSample.Text : new Regex(txtRegex.Text).Match(txtSample.Text).Value);
            }
            catch (ArgumentException ex)
            {
                lblResult.Text = "Invalid expression: " + ex.Message;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(txtRegex.Text))
                {
                    // The expression is built only to prove it parses; a blank one is accepted as
                    // is, and an invalid one keeps the dialog open.
                    new Regex(txtRegex.Text);
                }
                // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
                DialogResult = DialogResult.OK;
            }
            catch (ArgumentException ex)
            {
                MessageBoxOK.ShowMessageBox("Invalid Expression", ex.Message, this, MessageBoxIcon.Warning);
            }
        }

        private void InitializeComponent()
        {
            this.lblRegex = new System.Windows.Forms.Label();
            this.txtRegex = new System.Windows.Forms.TextBox();
            this.lblSample = new System.Windows.Forms.Label();
            this.txtSample = new System.Windows.Forms.TextBox();
            this.lblResult = new System.Windows.Forms.Label();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRegex
            // 
            this.lblRegex.Location = new System.Drawing.Point(12, 14);
            this.lblRegex.Name = "lblRegex";
            this.lblRegex.Size = new System.Drawing.Size(90, 20);
            this.lblRegex.Text = "Expression:";
            // 
            // txtRegex
            // 
            this.txtRegex.Location = new System.Drawing.Point(106, 12);
            this.txtRegex.Name = "txtRegex";
            this.txtRegex.Size = new System.Drawing.Size(300, 20);
            this.txtRegex.TabIndex = 0;
            this.txtRegex.TextChanged += new System.EventHandler(this.ShowMatch);
            // 
            // lblSample
            // 
            this.lblSample.Location = new System.Drawing.Point(12, 44);
            this.lblSample.Name = "lblSample";
            this.lblSample.Size = new System.Drawing.Size(90, 20);
            this.lblSample.Text = "Sample scan:";
            // 
            // txtSample
            // 
            this.txtSample.Location = new System.Drawing.Point(106, 42);
            this.txtSample.Name = "txtSample";
            this.txtSample.Size = new System.Drawing.Size(300, 20);
            this.txtSample.TabIndex = 1;
            this.txtSample.TextChanged += new System.EventHandler(this.ShowMatch);
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(106, 70);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(300, 36);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(250, 112);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(331, 112);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblRegex);
            this.contentPanel.Controls.Add(this.txtRegex);
            this.contentPanel.Controls.Add(this.lblSample);
            this.contentPanel.Controls.Add(this.txtSample);
            this.contentPanel.Controls.Add(this.lblResult);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // EditBarcodeRegEx
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Caption = "Bar Code Expression";
            this.ClientSize = new System.Drawing.Size(428, 200);
            this.Name = "EditBarcodeRegEx";
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
