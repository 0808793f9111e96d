using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataProvider.HL7.QS1
{
    /// <summary>
    /// UI panel for configuring the order uploading when Verbal Orders are enabled.
    /// </summary>
    public partial class UploadConfigPanel : UserControl
    {
        /// <summary>
        /// Not owned here; the panel subscribes to its Config.DataReset and reloads the text boxes
        /// whenever that data is reset.
        /// </summary>
        private QS1HL7DataProvider _provider;
        /// <summary>
        /// Set only while LoadConfiguration writes the text boxes, so those programmatic writes do
        /// not mark the configuration as having pending changes.
        /// </summary>
        private bool _isLoading; // Flag to prevent premature firing of changed events

        public UploadConfigPanel(QS1HL7DataProvider provider)
        {
            InitializeComponent();
            _provider = provider;

             // Subscribed before the first load so a reset always refreshes the panel; the handler
             // is removed in Dispose.
             _provider.Config.DataReset += new EventHandler(Config_DataReset);
            LoadConfiguration();
        }

        private void Config_DataReset(object sender, EventArgs e)
        {
            LoadConfiguration();
        }

        /// <summary>
        /// Fill in the UI data from the cache of data.
        /// </summary>
        private void LoadConfiguration()
        {
            try
            {
                // Both text box assignments raise TextChanged, which runs OptionHasChanged; the
                // flag suppresses that for the load itself.
                _isLoading = true;

                txtReorderIP.Text = _provider.ReorderIPAddress;
                txtReorderPort.Text = _provider.ReorderPortNumber.ToString();
            }
            finally
            {
                // Cleared in finally so a failed load cannot leave the panel ignoring later user
                // edits.
                _isLoading = false;
            }
        }

        #region Handling 

        /// <summary>
        /// Shared by both text boxes. The address is stored as typed with no format check; a port
        /// that fails int.TryParse (empty, letters, beyond int range) cancels validation and keeps
        /// focus in the box, leaving the old port in the provider.
        /// </summary>
        private void txtData_Validation(object sender, CancelEventArgs e)
        {
            _provider.ReorderIPAddress = txtReorderIP.Text;
            int port;
            if (int.TryParse(txtReorderPort.Text, out port))
                _provider.ReorderPortNumber = port;
            else
                e.Cancel = true;
        }

        /// <summary>
        /// Some option has changed, must fire the changed event.
        /// </summary>
        private void OptionHasChanged(object sender, EventArgs e)
        {
            // Only user edits count; loads from the provider are ignored.
            if (!_isLoading)
            {
                // Set before firing so listeners of the changed event already see pending changes.
                _provider.Config.IsPendingChanges = true;
                _provider.Config.FireDataChangedEvent();
            }
        }

        #endregion

        #region Designer Code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _provider != null)
            {
                _provider.Config.DataReset -= new EventHandler(Config_DataReset);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
