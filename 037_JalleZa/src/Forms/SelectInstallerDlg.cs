/*
 * Shows a product's installers in a list and preselects the one matching the organization's
 * version. OK stores the chosen installer in SelectedProductUpdate and closes the dialog. Cancel
 * closes it without setting that property.
 */
using System;
using System.Windows.Forms;
using AppUpdaterObjects.Data;

namespace JalleZa.Forms
{
    /// <summary>
    /// Asked when the organization runs another version than the current release: lists the
    /// product's installers, the organization's version selected, and hands back the one chosen.
    /// </summary>
    public class SelectInstallerDlg : Form
    {
        private ListBox lstUpdates;
        private Button btnOk;
        private Button btnCancel;

        public SelectInstallerDlg(Product product)
        {
            InitializeComponent();

            foreach (ProductUpdate pu in product.Updates)
            {
                this.lstUpdates.Items.Add(new UpdateItem(pu, product));
                // If several updates match the organization's version, the last one added stays
                // selected. If none match, nothing is selected.
                if (pu.UpdateVersion == product.OrganizationVersion)
                {
                    this.lstUpdates.SelectedIndex = this.lstUpdates.Items.Count - 1;
                }
            }
        }

        /// <summary>
        /// The installer chosen when the dialog closed with OK.
        /// </summary>
        public ProductUpdate SelectedProductUpdate { get; private set; }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Returning without setting DialogResult keeps the modal dialog open, so the user can
            // still pick an installer.
            if (this.lstUpdates.SelectedItem == null)
            {
                MessageBox.Show("Please select one of the installers before selecting this option",
                            "Select Installer", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // This is set before DialogResult so the caller can read it once ShowDialog returns
            // OK.
            this.SelectedProductUpdate = ((UpdateItem)this.lstUpdates.SelectedItem).Update;
            this.DialogResult = DialogResult.OK;
        }

        private class UpdateItem
        {
            private readonly string _text;

            public UpdateItem(ProductUpdate update, Product product)
            {
                Update = update;
                // A version that is both the organization's and the current release shows both
                // tags, organization first.
                _text = update.UpdateVersion
                    + (update.UpdateVersion == product.OrganizationVersion ? " (organization version)" : "")
                    + (update.UpdateVersion == product.CurrentVersion ? " (current release)" : "");
            }

            public ProductUpdate Update { get; }

            public override string ToString()
            {
                return _text;
            }
        }

        /// <summary>
        /// btnOk has no DialogResult of its own, so btnOk_Click alone closes the dialog with OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstUpdates = new ListBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.lstUpdates.Dock = DockStyle.Top;
            this.lstUpdates.Name = "lstUpdates";
            this.lstUpdates.Size = new System.Drawing.Size(333, 160);
            this.lstUpdates.TabIndex = 1;

            this.btnOk.Location = new System.Drawing.Point(13, 172);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(104, 172);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";

            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(333, 207);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lstUpdates);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "SelectInstallerDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Installer";
            this.ResumeLayout(false);
        }
    }
}
