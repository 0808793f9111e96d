/*
 * Lets the user pick one registered instance by name as the clone source. On load the list is
 * filled from MultServiceConfig. Ok with a selection stores that name in SelectedName and closes
 * the dialog with OK, while Cancel closes it through the form's CancelButton.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects;

namespace JalleZa.Forms
{
    public partial class InstanceSelectionDlg : Form
    {
        public string SelectedName { get; private set; }
        public InstanceSelectionDlg()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With nothing selected the dialog stays open and SelectedName stays null.
            if (this.lstInstances.SelectedItem == null)
            {
                MessageBox.Show("Please select one of the available instances before selecting this option", 
                            "Clone Instance", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (this.lstInstances.SelectedItem != null)
            {
                this.SelectedName = this.lstInstances.SelectedItem.ToString();
                // Setting DialogResult closes the modal dialog, and ShowDialog returns OK to
                // btnClone_Click.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void InstanceSelectionDlg_Load(object sender, EventArgs e)
        {
            var msi = new MultServiceConfig();
            foreach (ServiceInstance inst in msi.Instances)
            {
                this.lstInstances.Items.Add(inst.Name);
            }
        }
    }
}
