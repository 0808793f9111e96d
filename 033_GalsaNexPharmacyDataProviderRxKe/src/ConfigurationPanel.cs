/*
 * Edits an RxKey data provider's database connection settings through a tabbed user control. The
 * constructor fills the fields from the provider and refills them whenever the provider's Config
 * raises DataReset; that subscription is dropped when the control is disposed. Edits made outside
 * loading mark Config as having pending changes and raise its changed event. Validating writes the
 * fields back to the provider.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataProvider.RxKey
{
    public partial class ConfigurationPanel : UserControl
    {
        private RxKeyDataProvider _provider;
        /// <summary>
        /// True while LoadConfigData fills the fields, so the change events that filling raises do
        /// not flag pending changes.
        /// </summary>
        private bool _isLoading;

        public ConfigurationPanel(RxKeyDataProvider provider)
        {
            InitializeComponent();
            _provider = provider;
            _provider.Config.DataReset += new EventHandler(Config_DataReset);
            // Without this the Config would keep referencing the disposed panel and reload it on
            // every reset.
            this.Disposed += delegate { _provider.Config.DataReset -= new EventHandler(Config_DataReset); };

            LoadConfigData();
        }

        void Config_DataReset(object sender, EventArgs e)
        {
            LoadConfigData();
        }

        private void LoadConfigData()
        {
            _isLoading = true;
            try
            {
                txtDBPassword.Text = _provider.DatabasePassword;
                txtDBServer.Text = _provider.DatabaseServer;
                txtDBUsername.Text = _provider.DatabaseUser;
                txtDatabaseName.Text = _provider.DatabaseName;
                // When this changes the value, OptionHasChanged runs and updates which credential
                // boxes are enabled, even during loading.
                chkUseIntegrated.Checked =  _provider.IntegratedSecurity;
            }
            finally
            {
                _isLoading = false;
            }
        }

        /// <summary>
        /// Every field shares this handler, so whichever control loses focus, all five values are
        /// written back; e is never cancelled.
        /// </summary>
        private void txtData_Validating(object sender, CancelEventArgs e)
        {
            _provider.DatabasePassword = txtDBPassword.Text;
            _provider.DatabaseServer = txtDBServer.Text;
            _provider.DatabaseUser = txtDBUsername.Text;
            _provider.DatabaseName = txtDatabaseName.Text;
            _provider.IntegratedSecurity = chkUseIntegrated.Checked;
            
        }

        private void OptionHasChanged(object sender, EventArgs e)
        {
            if (sender is CheckBox && sender == chkUseIntegrated)
            {
                // Username and password are disabled while integrated security is checked.
                txtDBUsername.Enabled = txtDBPassword.Enabled = !chkUseIntegrated.Checked;
            }
            if (!_isLoading)
            {
                _provider.Config.IsPendingChanges = true;
                _provider.Config.FireDataChangedEvent();
            }
        }
    }
}
