/*
 * Hosts the order editor so that it fills the window. ShowDialog sets the caption and the cart,
 * runs layout, then hands the order to the editor and shows the window modally. A save marks the
 * dialog modified and closes it with OK, a review change only marks it modified, and canceling the
 * changes closes it with Cancel.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// The order editor in a window, for changing an order from the med pass or the stock screen.
    /// </summary>
    public class TreatmentEditingDialog : SkinnedFormBase
    {
        private TreatmentEditControl treatmentEditControl;

        public TreatmentEditingDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True once the order was saved or reviewed in the dialog.
        /// </summary>
        public bool WasModified { get; private set; }

        public DialogResult ShowDialog(Form parentForm, Treatment treatment, Guid cartGuid)
        {
            Caption = "Edit Order - " + treatment.Description;
            treatmentEditControl.CardGuid = cartGuid;
            PerformLayout();
            treatmentEditControl.Treatment = treatment;
            return ShowDialog(parentForm);
        }

        private void treatmentEditControl_TreatmentSaved(object sender, EventArgs e)
        {
            WasModified = true;
            // Setting DialogResult ends the modal dialog, so a save also finishes the edit.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.treatmentEditControl = new DortaRex.GalsaNex.Controls.OrderMgmt.TreatmentEditControl();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // treatmentEditControl
            // 
            this.treatmentEditControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treatmentEditControl.Name = "treatmentEditControl";
            this.treatmentEditControl.TabIndex = 0;
            this.treatmentEditControl.TreatmentSaved += new System.EventHandler(this.treatmentEditControl_TreatmentSaved);
            this.treatmentEditControl.TreatmentReviewChanged += treatment => WasModified = true;
            this.treatmentEditControl.TreatmentChangesCanceled += (sender, e) => this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.treatmentEditControl);
            // 
            // TreatmentEditingDialog
            // 
            this.ClientSize = new System.Drawing.Size(900, 680);
            this.Name = "TreatmentEditingDialog";
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
