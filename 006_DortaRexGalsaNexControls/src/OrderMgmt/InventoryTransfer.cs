/*
 * A dialog that the caller fills through TransferMedicinalInventory and then shows. That call
 * stores the source order and its stock on hand in _treatment and _onHand. The Transfer click
 * checks the entered amount against _onHand before logging the transfer command. On success the
 * form closes with DialogResult.OK, and Cancel closes it with DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    /// <summary>
    /// Moves on-hand stock of a medication order to another active order of the same resident that
    /// tracks inventory (both are logged as a transfer). The quantity starts at all the stock on
    /// hand and may not exceed it.
    /// </summary>
    public class InventoryTransfer : SkinnedFormBase
    {
        private MedicationTreatment _treatment;
        private decimal _onHand;
        private Label lblFrom;
        private Label lblTo;
        private RadDropDownList cboTargetOrder;
        private Label lblQuantity;
        private RadSpinEditor edtQuantity;
        private RadButton btnTransfer;
        private RadButton btnCancel;

        public InventoryTransfer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prepares the transfer of the order's stock; the form is then shown by the caller.
        /// </summary>
        public void TransferMedicinalInventory(Form parentForm, Patient patient, MedicationTreatment treatment)
        {
            Owner = parentForm;
            _treatment = treatment;
            // A missing order or a missing inventory record counts as zero on hand, which leaves
            // Transfer disabled below.
            _onHand = treatment?.GetInventory()?.CurrentQuantity ?? 0;

            lblFrom.Text = string.Format("From: {0} ({1:0.##} on hand)", treatment?.Description, _onHand);
            cboTargetOrder.DisplayMember = "Description";
            cboTargetOrder.ValueMember = "GUID";
            // Candidates are the resident's active orders that track inventory, without the source
            // order itself. With no source order the list is empty, and patient is read only in
            // the other branch.
            cboTargetOrder.DataSource = treatment == null
                ? new MedTreatmentInfo[0]
                : MedTreatmentList.GetActive(patient.GUID).Where(t => t.TrackInventory && t.GUID != treatment.GUID).ToList();
            // Selecting the first candidate gives SelectedValue a GUID at once, and -1 leaves
            // nothing selected when there are no candidates.
            cboTargetOrder.SelectedIndex = cboTargetOrder.Items.Count > 0 ? 0 : -1;

            // Clamped at zero so a negative count never becomes the spinner's maximum; with 12.5
            // on hand the spinner starts at 12.5, which is also its ceiling.
            edtQuantity.Maximum = Math.Max(_onHand, 0);
            edtQuantity.Value = Math.Max(_onHand, 0);
            btnTransfer.Enabled = _onHand > 0 && cboTargetOrder.Items.Count > 0;
        }

        private void btnTransfer_Click(object sender, EventArgs e)
        {
            var target = cboTargetOrder.SelectedValue as Guid?;
            decimal quantity = edtQuantity.Value;
            // Checked again here even though the controls limit input: a quantity of 0, or
            // anything above _onHand, is refused with a message and the form stays open.
            if (target == null || quantity <= 0 || quantity > _onHand)
            {
                MessageBoxOK.ShowMessageBox("Transfer Inventory", "Choose the order to receive the stock and a quantity up to the amount on hand.", this, MessageBoxIcon.Exclamation);
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                // If logging throws, the error is shown and the dialog stays open with its
                // DialogResult unchanged.
                new InventoryTransferredCommand(_treatment.GUID, target.Value, quantity).Log();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void InitializeComponent()
        {
            this.lblFrom = new Label();
            this.lblTo = new Label();
            this.cboTargetOrder = new RadDropDownList();
            this.lblQuantity = new Label();
            this.edtQuantity = new RadSpinEditor();
            this.btnTransfer = new RadButton();
            this.btnCancel = new RadButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFrom
            // 
            this.lblFrom.Location = new Point(12, 6);
            this.lblFrom.Size = new Size(420, 32);
            this.lblFrom.Name = "lblFrom";
            // 
            // lblTo
            // 
            this.lblTo.Location = new Point(12, 42);
            this.lblTo.Size = new Size(80, 20);
            this.lblTo.Name = "lblTo";
            this.lblTo.Text = "To order:";
            // 
            // cboTargetOrder
            // 
            this.cboTargetOrder.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboTargetOrder.Location = new Point(96, 40);
            this.cboTargetOrder.Size = new Size(336, 20);
            this.cboTargetOrder.Name = "cboTargetOrder";
            // 
            // lblQuantity
            // 
            this.lblQuantity.Location = new Point(12, 72);
            this.lblQuantity.Size = new Size(80, 20);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Text = "Quantity:";
            // 
            // edtQuantity
            // 
            this.edtQuantity.DecimalPlaces = 2;
            this.edtQuantity.Location = new Point(96, 70);
            this.edtQuantity.Size = new Size(100, 20);
            this.edtQuantity.Name = "edtQuantity";
            // 
            // btnTransfer
            // 
            this.btnTransfer.Location = new Point(266, 108);
            this.btnTransfer.Size = new Size(80, 24);
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.Text = "Transfer";
            this.btnTransfer.Click += new EventHandler(this.btnTransfer_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(352, 108);
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += (s, e) => Close();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblFrom);
            this.contentPanel.Controls.Add(this.lblTo);
            this.contentPanel.Controls.Add(this.cboTargetOrder);
            this.contentPanel.Controls.Add(this.lblQuantity);
            this.contentPanel.Controls.Add(this.edtQuantity);
            this.contentPanel.Controls.Add(this.btnTransfer);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // InventoryTransfer
            // 
            this.CancelButton = this.btnCancel;
            this.Caption = "Transfer Inventory";
            this.ClientSize = new Size(448, 144 + TitleBar.Height + Padding.Vertical);
            this.Name = "InventoryTransfer";
            this.StartPosition = FormStartPosition.CenterParent;
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
