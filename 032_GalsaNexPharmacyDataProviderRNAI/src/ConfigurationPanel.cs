/*
 * Shows the provider's four database settings in text boxes and keeps them in step with its
 * configuration. The constructor fills the boxes from the provider and subscribes to the
 * configuration's DataReset so that a reset refills them. Typing in any box marks the
 * configuration as having pending changes and raises its data-changed event. Leaving any box
 * writes all four boxes back to the provider at once.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface;

namespace GalsaNex.Pharmacy.DataProvider.RNA.IxtaVio
{
    public partial class ConfigurationPanel : UserControl
    {
        private RNA_IxtaVioDataProvider _provider;
        /// <summary>
        /// Set while LoadConfigData fills the boxes, so the TextChanged events that filling causes
        /// are not reported as user edits.
        /// </summary>
        private bool _isLoading = false;

        public ConfigurationPanel(RNA_IxtaVioDataProvider provider)
        {
            InitializeComponent();
            _provider = provider;

            _provider.Config.DataReset += new EventHandler(Config_DataReset);
            // Unhooks the handler on dispose, so a later reset does not call into a disposed
            // panel.
            this.Disposed += delegate { _provider.Config.DataReset -= new EventHandler(Config_DataReset); };
            this.LoadConfigData();
        }

        private void Config_DataReset(object sender, EventArgs e)
        {
            this.LoadConfigData();
        }

        private void LoadConfigData()
        {
            _isLoading = true;
            try
            {
                txtDBPassword.Text = _provider.DatabasePassword;
                txtDBServer.Text = _provider.DatabaseServer;
                txtDBUsername.Text = _provider.DatabaseUser;
                txtDatabaseName.Text = this._provider.DatabaseName;
            }
            finally
            {
                _isLoading = false;
            }
        }

        private void txtData_Validating(object sender, CancelEventArgs e)
        {
            _provider.DatabasePassword =  txtDBPassword.Text;
            _provider.DatabaseServer = txtDBServer.Text;
            _provider.DatabaseUser = txtDBUsername.Text;
            _provider.DatabaseName = txtDatabaseName.Text;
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
