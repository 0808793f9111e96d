/*
 * A settings panel that shows and edits three provider options: the RX file path, the HOA file
 * path and the RX-start-date switch. The constructor subscribes to the config's DataReset event so
 * that outside resets reload the controls, and it unsubscribes when the control is disposed.
 * LoadConfigData sets an _isLoading guard so that filling the controls does not mark the
 * configuration dirty. A user edit goes through OptionHasChanged, which flags pending changes.
 * Validating, or a successful file pick, writes all three values to the provider at once.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface;

namespace GalsaNex.Pharmacy.DataProvider.QS1
{
    public partial class ConfigurationPanel : UserControl
    {
        private QS1DataProvider _provider;
        /// <summary>
        /// True only while LoadConfigData assigns the controls. OptionHasChanged checks it so that
        /// reloading values raises no change notification.
        /// </summary>
        private bool _isLoading;
        public ConfigurationPanel(QS1DataProvider provider)
        {
            InitializeComponent();

            _provider = provider;
            _provider.Config.DataReset += new EventHandler(Config_DataReset);
            // Detaches from the shared config event on disposal; otherwise the config's event
            // would keep a reference to this panel and reload a disposed control on every reset.
            this.Disposed += delegate { _provider.Config.DataReset -= new EventHandler(Config_DataReset); };

            // Runs after InitializeComponent has created the controls.
            LoadConfigData();
        }

        private void Config_DataReset(object sender, EventArgs e)
        {
            //Reload Data
            LoadConfigData();
        }


        #region Load/Save Data

        private void LoadConfigData()
        {
            // The finally block clears the guard even if a provider getter throws; otherwise every
            // later user edit would be ignored.
            _isLoading = true;
            try
            {
                //Load Data
                txtRXFilePath.Text = _provider.RXFileName;
                txtHOAFilePath.Text = _provider.HOAFileName;
                chkUseRXStartDate.Checked = _provider.UseRXStartDate;
            }
            finally
            {
                _isLoading = false;
            }
        }
        #endregion

        /// <summary>
        /// All three text boxes and the check box share this handler, and it writes every value
        /// whichever control was validated, so the provider always gets the full panel state. It
        /// never sets e.Cancel, so focus is never held in a control.
        /// </summary>
        private void txtData_Validating(object sender, CancelEventArgs e)
        {
            _provider.RXFileName = txtRXFilePath.Text;
            _provider.HOAFileName = txtHOAFilePath.Text;
            _provider.UseRXStartDate = chkUseRXStartDate.Checked;
        }

        private void btnLookupRXFile_Click(object sender, EventArgs e)
        {
            ShowFileLookupDialog(txtRXFilePath);
        }

        private void ShowFileLookupDialog(TextBox srcTextBox)
        {
            try
            {
                using (OpenFileDialog diag = new OpenFileDialog())
                {
                    diag.FileName = srcTextBox.Text;
                    diag.Filter = "All Files (*.*)|*.*";
                    if (diag.ShowDialog(this.ParentForm) == DialogResult.OK)
                    {
                        srcTextBox.Text = diag.FileName;
                        // Setting Text raises TextChanged, which marks changes pending, but not
                        // Validating, so the values are pushed to the provider here.
                        txtData_Validating(srcTextBox, new CancelEventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while opening the dialog or picking a file is shown as the full
                // exception text instead of being thrown.
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnLookupHOA_Click(object sender, EventArgs e)
        {
            ShowFileLookupDialog(txtHOAFilePath);
        }

        private void OptionHasChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                // Marks the shared config dirty and notifies its listeners; skipped while controls
                // are being filled programmatically.
                _provider.Config.IsPendingChanges = true;
                _provider.Config.FireDataChangedEvent();
            }
        }
    }
}
