/*
 * Lists the orders received with their quantities, requires a supplier choice and, when the
 * facility asks for a witness on every receive or on controlled medications that are among the
 * orders, requires a witness login before closing with OK. The supplier's GUID and the witness's
 * contact GUID are returned through out parameters; on Cancel the supplier GUID is Guid.Empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Cycle
{
    /// <summary>
    /// Confirms the quantities received for a resident's next cycle: lists them, asks where they
    /// came from and, when the facility requires it (for every receive, or for controlled
    /// medications), has a witness sign in.
    /// </summary>
    public class CycleReceiveConfirmationDialog : SkinnedFormBase
    {
        private bool _requireWitness;
        /// <summary>
        /// Null unless a witness login succeeded.
        /// </summary>
        private Guid? _witnessGuid;

        private Label lblPatient;
        private ListView lvReceived;
        private Label lblSupplier;
        private SupplierComboBoxEx cbSupplier;
        private RadButton btnOK;
        private RadButton btnCancel;

        public CycleReceiveConfirmationDialog()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(Form parent, string patientName, List<Tuple<MedicationTreatment, decimal>> receivedQty,
            out Guid sourceGuid, out Guid? witnessGuid)
        {
            lblPatient.Text = "Received for " + patientName + ":";
            foreach (var item in receivedQty)
            {
                // "0.##" shows at most two decimals: 2.50 shows as 2.5 and 3 shows as 3.
                lvReceived.Items.Add(new ListViewItem(new[] { item.Item1.Description, item.Item2.ToString("0.##") }));
            }

            var alc = EnvironmentInfo.CurrentFacility;
            _requireWitness = alc != null && (alc.RequireWitnessOnReceiveAll ||
                (alc.RequireWitnessOnReceiveCtl && receivedQty.Any(x => x.Item1.IsControlled)));

            var result = ShowDialog(parent);
            // SelectedItem is not null after OK, since OnOKClick refuses to close without a
            // supplier.
            sourceGuid = result == DialogResult.OK ? cbSupplier.SelectedItem.MedicationSupplierGUID : Guid.Empty;
            witnessGuid = _witnessGuid;
            return result;
        }

        private void OnOKClick(object sender, EventArgs e)
        {
            if (cbSupplier.SelectedItem == null)
            {
                MessageBoxOK.ShowMessageBox("Receive Medications", "Please choose where the medications came from.", this, MessageBoxIcon.Exclamation);
                return;
            }

            if (_requireWitness)
            {
                var login = new AccessLoginDialog(true, true, EnvironmentInfo.CurrentFacility.RequirePhysicalID);
                // A cancelled login leaves the dialog open.
                if (login.ShowDialog(this) != DialogResult.OK)
                    return;
                _witnessGuid = login.LoggedInUser.ContactGUID;
            }

            // The OK button sets no DialogResult of its own, so the dialog closes with OK only
            // here, after all checks pass.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblPatient = new System.Windows.Forms.Label();
            this.lvReceived = new System.Windows.Forms.ListView();
            this.lblSupplier = new System.Windows.Forms.Label();
            this.cbSupplier = new DortaRex.GalsaNex.Controls.Simple.SupplierComboBoxEx();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            // Sized before its controls are placed: their bottom anchors keep the distance they are given from the content's
            // bottom edge, which is the base's smaller one until then.
            this.ClientSize = new System.Drawing.Size(430, 360);
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPatient
            // 
            this.lblPatient.AutoSize = true;
            this.lblPatient.Location = new System.Drawing.Point(8, 8);
            this.lblPatient.Name = "lblPatient";
            // 
            // lvReceived
            // 
            this.lvReceived.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lvReceived.Columns.Add("Order", 300);
            this.lvReceived.Columns.Add("Quantity", 80);
            this.lvReceived.FullRowSelect = true;
            this.lvReceived.Location = new System.Drawing.Point(8, 30);
            this.lvReceived.Name = "lvReceived";
            this.lvReceived.Size = new System.Drawing.Size(400, 200);
            this.lvReceived.TabIndex = 0;
            this.lvReceived.View = System.Windows.Forms.View.Details;
            // 
            // lblSupplier
            // 
            this.lblSupplier.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblSupplier.AutoSize = true;
            this.lblSupplier.Location = new System.Drawing.Point(8, 243);
            this.lblSupplier.Name = "lblSupplier";
            this.lblSupplier.Text = "Received from:";
            // 
            // cbSupplier
            // 
            this.cbSupplier.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cbSupplier.Location = new System.Drawing.Point(100, 240);
            this.cbSupplier.Name = "cbSupplier";
            this.cbSupplier.Size = new System.Drawing.Size(308, 20);
            this.cbSupplier.TabIndex = 1;
            this.cbSupplier.SelectedGUID = new System.Nullable<System.Guid>(System.Guid.Empty);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(252, 276);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Receive";
            this.btnOK.Click += new System.EventHandler(this.OnOKClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(333, 276);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblPatient);
            this.contentPanel.Controls.Add(this.lvReceived);
            this.contentPanel.Controls.Add(this.lblSupplier);
            this.contentPanel.Controls.Add(this.cbSupplier);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // CycleReceiveConfirmationDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Caption = "Receive Medications";
            this.Name = "CycleReceiveConfirmationDialog";
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
