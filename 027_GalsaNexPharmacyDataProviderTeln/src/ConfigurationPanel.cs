/*
 * Edits the provider's monitor folder through a text box and a folder picker, and writes the value
 * back to the provider when the box is validated or a folder is picked. The box is filled from the
 * provider when the panel is built and again whenever the provider's config raises DataReset.
 * While it is being filled, the _isLoading flag stops both the write-back and the change
 * notification. Typing marks the config as having pending changes and fires its data-changed
 * event.
 */
using System;
using GalsaNex.Pharmacy.DataInterface;
using System.Windows.Forms;
using System.ComponentModel;

namespace GalsaNex.Pharmacy.DataProvider.Telnorel
{
    public partial class ConfigurationPanel : System.Windows.Forms.UserControl
    {
        TelnorelDataProvider _provider;
        bool _isLoading;

        public ConfigurationPanel(TelnorelDataProvider provider)
            : base()
        {
            this.InitializeComponent();

            _provider = provider;
            _provider.Config.DataReset += new EventHandler(Config_DataReset);
            // The handler is detached when the control is disposed, so the provider's config stops
            // calling into a discarded panel.
            this.Disposed += delegate { _provider.Config.DataReset -= new EventHandler(Config_DataReset); };

            this.LoadConfiguration();
        }

        void Config_DataReset(object sender, EventArgs e)
        {
            //Refresh form.
            this.LoadConfiguration();
        }

        private void CommitChanges()
        {
            if (!_isLoading)
            {
                _provider.MonitorFolder = this.txtOutputFolder.Text;
            }
        }

        private void LoadConfiguration()
        {
            try
            {
                // The finally block clears the flag even if reading MonitorFolder throws;
                // otherwise later edits would never be committed or reported.
                _isLoading = true;

                this.txtOutputFolder.Text = _provider.MonitorFolder;
            }
            finally
            {
                _isLoading = false;
            }
        }

        private void txtData_Validating(object sender, CancelEventArgs e)
        {
            this.CommitChanges();
        }

        private void btnSelectDir_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Setting Text raises TextChanged, so OptionHasChanged flags pending changes
                    // first; the commit then happens at once instead of waiting for the box's
                    // Validating event.
                    this.txtOutputFolder.Text = dlg.SelectedPath;
                    this.CommitChanges();
                }
            }
        }

        void OptionHasChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _provider.Config.IsPendingChanges = true;
                _provider.Config.FireDataChangedEvent();
            }
        }
    }
}
