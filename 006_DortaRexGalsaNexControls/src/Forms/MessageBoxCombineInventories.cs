/*
 * Shows four radio choices for the inventory a merged order keeps, with the counts written into
 * their labels. The choice is reported through SelectedValue after the caller shows the dialog. OK
 * and Cancel close by their own DialogResult, and nothing in the dialog checks that a choice was
 * made.
 */
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Asked when two orders are merged and either has inventory on hand: which count the merged
    /// order keeps (the imported order's, the manually entered order's, zero, or both added).
    /// </summary>
    public class MessageBoxCombineInventories : SkinnedFormBase
    {
        public enum SelectedInventoryValue
        {
            Unknown,
            Imported,
            Manual,
            Zero,
            Combine
        }

        private Label lblMessage;
        private RadioButton rbImported;
        private RadioButton rbManual;
        private RadioButton rbZero;
        private RadioButton rbCombine;
        private RadButton btnOK;
        private RadButton btnCancel;

        /// <param name="manualCount">On hand on the manually entered order (the one discarded).</param>
        /// <param name="importedCount">On hand on the imported order (the one kept).</param>
        public MessageBoxCombineInventories(decimal manualCount, decimal importedCount)
        {
            InitializeComponent();
            // F01 gives one decimal, so 4 shows as 4.0. The combined line adds the two counts,
            // e.g. 2.5 manual plus 4 imported shows 6.5.
            rbImported.Text = string.Format("Keep the imported order's inventory ({0:F01})", importedCount);
            rbManual.Text = string.Format("Keep the manually entered order's inventory ({0:F01})", manualCount);
            rbZero.Text = "Set the inventory to zero";
            rbCombine.Text = string.Format("Combine both inventories ({0:F01})", manualCount + importedCount);
        }

        /// <summary>
        /// Read after the dialog closes. The buttons are tested in order, and no button starts
        /// checked, so OK without a choice yields Unknown.
        /// </summary>
        public SelectedInventoryValue SelectedValue
        {
            get
            {
                if (rbImported.Checked) return SelectedInventoryValue.Imported;
                if (rbManual.Checked) return SelectedInventoryValue.Manual;
                if (rbZero.Checked) return SelectedInventoryValue.Zero;
                if (rbCombine.Checked) return SelectedInventoryValue.Combine;
                return SelectedInventoryValue.Unknown;
            }
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.rbImported = new System.Windows.Forms.RadioButton();
            this.rbManual = new System.Windows.Forms.RadioButton();
            this.rbZero = new System.Windows.Forms.RadioButton();
            this.rbCombine = new System.Windows.Forms.RadioButton();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 10);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(400, 34);
            this.lblMessage.Text = "Both orders have inventory. Which inventory should the merged order keep?";
            // 
            // rbImported
            // 
            this.rbImported.Location = new System.Drawing.Point(24, 48);
            this.rbImported.Name = "rbImported";
            this.rbImported.Size = new System.Drawing.Size(388, 22);
            this.rbImported.TabIndex = 0;
            // 
            // rbManual
            // 
            this.rbManual.Location = new System.Drawing.Point(24, 74);
            this.rbManual.Name = "rbManual";
            this.rbManual.Size = new System.Drawing.Size(388, 22);
            this.rbManual.TabIndex = 1;
            // 
            // rbZero
            // 
            this.rbZero.Location = new System.Drawing.Point(24, 100);
            this.rbZero.Name = "rbZero";
            this.rbZero.Size = new System.Drawing.Size(388, 22);
            this.rbZero.TabIndex = 2;
            // 
            // rbCombine
            // 
            this.rbCombine.Location = new System.Drawing.Point(24, 126);
            this.rbCombine.Name = "rbCombine";
            this.rbCombine.Size = new System.Drawing.Size(388, 22);
            this.rbCombine.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(256, 164);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(337, 164);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblMessage);
            this.contentPanel.Controls.Add(this.rbImported);
            this.contentPanel.Controls.Add(this.rbManual);
            this.contentPanel.Controls.Add(this.rbZero);
            this.contentPanel.Controls.Add(this.rbCombine);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // MessageBoxCombineInventories
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Caption = "Combine Inventories";
            this.ClientSize = new System.Drawing.Size(432, 250);
            this.Name = "MessageBoxCombineInventories";
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
