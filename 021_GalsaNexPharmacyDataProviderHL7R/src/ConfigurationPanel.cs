/*
 * Binds a settings user control to the provider passed to its constructor. LoadConfigData copies
 * provider values into the controls, and it runs again whenever the config raises DataReset. Any
 * validating control writes every field back to the provider. Edits mark the config as having
 * pending changes and raise its data-changed event, except while loading is in progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface.Providers;
using GalsaNex.Pharmacy.DataInterface.Forms;

namespace GalsaNex.Pharmacy.DataProvider.HL7.RNA
{
    public partial class ConfigurationPanel : UserControl
    {
        private RNAHL7DataProvider _provider;
        /// <summary>
        /// Set while LoadConfigData fills the controls, so OptionHasChanged ignores the change
        /// events those assignments raise.
        /// </summary>
        private bool _isLoading;

        public ConfigurationPanel(RNAHL7DataProvider provider)
        {
            InitializeComponent();
            _provider = provider;

            // The Schedules tab is removed at construction, so its controls are never shown.
            tabMain.TabPages.Remove(tpSchedules);

            _provider.Config.DataReset += OnConfigDataReset;
            // Unsubscribing on dispose stops the config's reset event from reaching this panel
            // after it is gone.
            Disposed += (sender, e) => _provider.Config.DataReset -= OnConfigDataReset;
            LoadConfigData();
        }

        private void OnConfigDataReset(object sender, EventArgs e)
        {
            LoadConfigData();
        }

        private void LoadConfigData()
        {
            _isLoading = true;
            try
            {
                txtMonitorFolder.Text = _provider.InputMessageFile;
                txtLocalIPAddress.Text = _provider.IPAddress;
                txtLocalPort.Text = _provider.ListenPortNumber.ToString();

                chkLogHL7.Checked = _provider.LogMessages;
                chkProcessBatches.Checked = _provider.SupportBatches;
                chkIncludeBed.Checked = _provider.IncludeBedIndicator;
                chkIncludeFloor.Checked = _provider.IncludeFloorIndicator;

                categoryCodesEditControl1.DisplayCategories(_provider.CategoryList);
            }
            finally
            {
                // Clearing the flag in finally keeps change tracking on even if a load step
                // throws.
                _isLoading = false;
            }
        }

        /// <summary>
        /// Every bound control shares this handler, which writes all fields, not just the sender's.
        /// A port that isn't an integer, such as "60a2", leaves the previous ListenPortNumber
        /// unchanged.
        /// </summary>
        private void txtData_Validating(object sender, CancelEventArgs e)
        {
            _provider.InputMessageFile = txtMonitorFolder.Text;
            _provider.IPAddress = txtLocalIPAddress.Text;
            int port;
            if (int.TryParse(txtLocalPort.Text, out port))
                _provider.ListenPortNumber = port;

            _provider.LogMessages = chkLogHL7.Checked;
            _provider.SupportBatches = chkProcessBatches.Checked;
            _provider.IncludeBedIndicator = chkIncludeBed.Checked;
            _provider.IncludeFloorIndicator = chkIncludeFloor.Checked;   
        }

        private void btnPickMonitorDir_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog fdlg = new OpenFileDialog())
                if (fdlg.ShowDialog(this.ParentForm) == DialogResult.OK)
                {
                    txtMonitorFolder.Text = fdlg.FileName;
                    // Calling the handler directly sends the picked file to the provider without
                    // waiting for focus to leave the box.
                    txtData_Validating(txtMonitorFolder, new CancelEventArgs());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void categoryCodesEditControl1_DataChanged(object sender, EventArgs e)
        {
            _provider.Config.FireDataChangedEvent();
        }

        private void picIPLookup_Click(object sender, EventArgs e)
        {
            txtLocalIPAddress.Text = SelectLocalIPAddressDialog.PromptForIPAddress(this.ParentForm, txtLocalIPAddress.Text);
            // Setting Text does not trigger Validating, so the provider is updated here directly.
            _provider.IPAddress = txtLocalIPAddress.Text;
        }

        private void OptionHasChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _provider.Config.IsPendingChanges = true;
                _provider.Config.FireDataChangedEvent();
            }
        }
    }
}
