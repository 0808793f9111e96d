/*
 * Lists the given orders in a CheckedListBox, ticking those whose GUID is in the caller's list. If
 * the user presses OK, the caller's list is replaced by the GUIDs of the ticked orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Picks the resident's orders a document is attached to: the ticked orders come back as the
    /// document's order links.
    /// </summary>
    public class AddRemoveOrdersFromAttachment : SkinnedFormBase
    {
        private CheckedListBox lstOrders;
        private RadButton btnOK;
        private RadButton btnCancel;

        public AddRemoveOrdersFromAttachment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Caption and items are set here, so show the dialog through this overload. On Cancel the
        /// caller's list is left as it was. On OK, any GUID that is not among the listed orders is
        /// dropped.
        /// </summary>
        public DialogResult ShowDialog(Form parentForm, ref List<Guid> selectedOrders, TreatmentList orders, string documentTitle)
        {
            Caption = "Orders of " + documentTitle;
            lstOrders.DisplayMember = "Description";
            foreach (TreatmentInfo order in orders)
            {
                lstOrders.Items.Add(order, selectedOrders.Contains(order.GUID));
            }
            var result = ShowDialog(parentForm);
            if (result == DialogResult.OK)
            {
                // Keeps the list's display order, not the order of the old GUID list.
                selectedOrders = lstOrders.CheckedItems.Cast<TreatmentInfo>().Select(o => o.GUID).ToList();
            }
            return result;
        }

        private void InitializeComponent()
        {
            this.lstOrders = new System.Windows.Forms.CheckedListBox();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstOrders
            // 
            this.lstOrders.CheckOnClick = true;
            this.lstOrders.Location = new System.Drawing.Point(8, 8);
            this.lstOrders.Name = "lstOrders";
            this.lstOrders.Size = new System.Drawing.Size(420, 260);
            this.lstOrders.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(272, 276);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(353, 276);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lstOrders);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // AddRemoveOrdersFromAttachment
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(450, 360);
            this.Name = "AddRemoveOrdersFromAttachment";
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
