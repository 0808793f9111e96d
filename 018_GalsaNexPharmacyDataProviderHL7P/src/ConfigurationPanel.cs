/*
 * Binds the provider's settings to the panel's controls in both directions. Values are copied into
 * the controls when the panel is built and again whenever the provider's Config raises DataReset.
 * They are written back to the provider by the Validating handler and by the two pick actions.
 * Edits mark Config as having pending changes, except during a load, which the _isLoading flag
 * suppresses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface.Forms;
using GalsaNex.Pharmacy.DataInterface.Providers;

namespace GalsaNex.Pharmacy.DataProvider.HL7.PharmaServ
{
    public partial class ConfigurationPanel : UserControl
    {
        private PharmaServHL7DataProvider _provider;
        /// <summary>
        /// True only inside LoadConfigData, so the change events raised by its assignments do not
        /// flag pending changes.
        /// </summary>
        private bool _isLoading;

        public ConfigurationPanel(PharmaServHL7DataProvider provider)
        {
            InitializeComponent();

            _provider = provider;
            LoadConfigData();

            // Removes the Categories tab, so it is never shown.
            tabMain.TabPages.Remove(tpCategories);

            hoaListEditControl1.Init(_provider.Config, _provider.CustomSchedules, true);

            // Reloads the controls whenever the provider's configuration data is reset.
            _provider.Config.DataReset += new EventHandler(Config_DataReset);
        }

        private void Config_DataReset(object sender, EventArgs e)
        {
            LoadConfigData();
        }

        private void LoadConfigData()
        {
            // The try/finally clears the flag even if a provider getter throws, so later user
            // edits still count as changes.
            _isLoading = true;
            try
            {
                txtMonitorFolder.Text = _provider.InputMessageFile;
                txtLocalIPAddress.Text = _provider.IPAddress;
                txtLocalPort.Text = _provider.ListenPortNumber.ToString();
                chkLogHL7.Checked = _provider.LogMessages;
                // Changing this value raises CheckedChanged, which enables or disables the
                // full-update box even while loading.
                chkProcessBatches.Checked = _provider.SupportBatches;
                ckDcMatchingUniqueIdOnly.Checked = _provider.DcOnlyMatchingUniqueId;
                chkIncludeBed.Checked = _provider.IncludeBedIndicator;
                chkIncludeFloor.Checked = _provider.IncludeFloorIndicator;
                chkTreatAsFullUpdates.Checked = _provider.TreatBatchesAsFullUpdate;
                ckIgnoreFutureStartDates.Checked = _provider.IgnoreFutureStart;
                ckAllowOverwritingExisting.Checked = _provider.AllowOverrideExistingOrders;
            }
            finally
            {
                _isLoading = false;
            }
        }


        private void txtData_Validating(object sender, CancelEventArgs e)
        {
            _provider.InputMessageFile = txtMonitorFolder.Text;
            _provider.IPAddress = txtLocalIPAddress.Text;
            int port;
            // A non-numeric port such as "abc" is ignored, and the previous ListenPortNumber
            // stays.
            if (Int32.TryParse(txtLocalPort.Text, out port))
                _provider.ListenPortNumber = port;
            _provider.LogMessages = chkLogHL7.Checked;
            _provider.SupportBatches = chkProcessBatches.Checked;
            _provider.IncludeBedIndicator = chkIncludeBed.Checked;
            _provider.IncludeFloorIndicator = chkIncludeFloor.Checked;
            _provider.TreatBatchesAsFullUpdate = chkTreatAsFullUpdates.Checked;
            _provider.IgnoreFutureStart = ckIgnoreFutureStartDates.Checked;
            _provider.DcOnlyMatchingUniqueId = ckDcMatchingUniqueIdOnly.Checked;
            _provider.AllowOverrideExistingOrders = ckAllowOverwritingExisting.Checked;
        }

        private void btnPickMonitorDir_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
               
                if (dlg.ShowDialog(this.ParentForm) == DialogResult.OK)
                {
                    txtMonitorFolder.Text = dlg.FileName;
                    // Pushes the chosen file to the provider at once instead of waiting for the
                    // text box to lose focus.
                    txtData_Validating(txtMonitorFolder, new CancelEventArgs());
                }
            }
            catch (Exception ex)
            {
                // Any failure from the dialog is shown as the full exception text instead of
                // propagating.
                MessageBox.Show(ex.ToString());
            }
        }

        private void picIPLookup_Click(object sender, EventArgs e)
        {
            txtLocalIPAddress.Text = SelectLocalIPAddressDialog.PromptForIPAddress(this.ParentForm, txtLocalIPAddress.Text);
            // Only the IP address is written here. If the text differs from before, TextChanged
            // also runs OptionHasChanged, which flags pending changes.
            _provider.IPAddress = txtLocalIPAddress.Text;
        }

        private void OptionHasChanged(object sender, EventArgs e)
        {
            if (sender is CheckBox)
            {
                if (sender == chkProcessBatches)
                {
                    // This runs whatever the value of _isLoading, so the full-update box also
                    // follows the batch box after a load.
                    chkTreatAsFullUpdates.Enabled = chkProcessBatches.Checked;
                }
            }

            if (!_isLoading)
            {
                //Only do this if we arnt loading, as otherwise we fire the data changed event.
                _provider.Config.IsPendingChanges = true;
                _provider.Config.FireDataChangedEvent();
            }
        }
    }
}
