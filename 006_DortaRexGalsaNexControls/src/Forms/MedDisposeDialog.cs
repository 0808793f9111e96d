/*
 * Wraps a disposal editing control in a skinned modal dialog and turns the control's save and
 * cancel events into the dialog result. The ShowDialog overload seeds the control and opens the
 * window. Afterwards, DestroyedQuantity reads the amount back from that same control.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class MedDisposeDialog : BaseForms.SkinnedFormBase
    {
        private System.ComponentModel.IContainer components;
        private Simple.DisposeMedControl ctlDisposeMed;

        public MedDisposeDialog()
        {
            InitializeComponent();
            // Both handlers are attached once, after InitializeComponent has created the control,
            // so every showing reports through them.
            ctlDisposeMed.SavedMedDisposition += CtlDisposeMed_SavedMedDisposition;
            ctlDisposeMed.CanceledMedDisposition += CtlDisposeMed_CanceledMedDisposition;
        }

        public DialogResult ShowDialog(Form owner, Guid treatmentGuid, Guid patientGuid, 
            bool trackInventory, bool isControlled, string givenUnits, decimal? currentQuantity, 
            string medName = null, string patientName = null, decimal? desctoyedQuantity = null)
        {
            // The control is filled before the modal loop starts; the sixth argument is always
            // null from here.
            ctlDisposeMed.InitNewMedDisposition(treatmentGuid, patientGuid, trackInventory, isControlled, 
                givenUnits, null, currentQuantity, medName, patientName, desctoyedQuantity);
            return base.ShowDialog(owner);
        }

        public decimal DestroyedQuantity { get { return ctlDisposeMed.DestroyedQuantity; } }

        #region Private Methods 

        private void CtlDisposeMed_CanceledMedDisposition()
        {
            // Setting DialogResult on a modal form closes it, so ShowDialog returns Cancel.
            DialogResult = DialogResult.Cancel;
        }

        private void CtlDisposeMed_SavedMedDisposition(MedDisposition obj)
        {
            // The saved MedDisposition is not kept here; callers read DestroyedQuantity instead.
            DialogResult = DialogResult.OK;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ctlDisposeMed = new Simple.DisposeMedControl();
            contentPanel.SuspendLayout();
            SuspendLayout();
            // 
            // contentPanel
            // 
            contentPanel.Controls.Add(ctlDisposeMed);
            contentPanel.Padding = new Padding(0);
            contentPanel.Size = new System.Drawing.Size(438, 244);
            // 
            // ctlDisposeMed
            // 
            ctlDisposeMed.Dock = DockStyle.Fill;
            ctlDisposeMed.Location = new System.Drawing.Point(8, 0);
            ctlDisposeMed.Name = "ctlDisposeMed";
            ctlDisposeMed.Size = new System.Drawing.Size(705, 254);
            ctlDisposeMed.TabIndex = 0;
            // 
            // MedDisposeDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(450, 370);
            MinimumSize = new System.Drawing.Size(350, 300);
            Caption = "$(Med Disposition)";
            Name = "MedDisposeDialo";
            Text = "$(Med Disposition)";
            contentPanel.ResumeLayout(false);
            contentPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
