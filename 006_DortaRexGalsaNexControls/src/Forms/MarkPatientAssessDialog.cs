/*
 * Modal dialog that asks for a reason for marking a patient for re-assessment. ShowDialog shows
 * the patient name, runs the dialog, and returns the typed reason only when the dialog ends with
 * OK.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class MarkPatientAssessDialog : BaseForms.SkinnedFormBase
    {
        public MarkPatientAssessDialog()
        {
            this.InitializeComponent();
        }

        public DialogResult ShowDialog(Form parent, string patientName, out string reason)
        {
            this.lblPatientName.Text = patientName;
            DialogResult result = base.ShowDialog(parent);
            // The reason is null on Cancel or close, so callers can tell a confirmed mark from an
            // abandoned one.
            reason = result == System.Windows.Forms.DialogResult.OK 
                ? this.txtReason.Text 
                : null;
            return result;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only reason is rejected; returning without setting
            // DialogResult keeps the dialog open.
            if (string.IsNullOrWhiteSpace(this.txtReason.Text))
            {
                MessageBoxOK.ShowMessageBox("Invalid Entry", "Please enter a reason.", this, MessageBoxIcon.Asterisk);
                return;
            }
            // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
