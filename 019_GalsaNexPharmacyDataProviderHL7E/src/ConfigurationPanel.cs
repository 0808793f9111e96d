/*
 * Binds the provider's settings to the tabbed controls built in the designer part. The constructor
 * fills the controls from the provider and re-fills them whenever the provider's config raises
 * DataReset. User edits go to OptionHasChanged, which marks the config as having pending changes
 * and fires its changed event. Validating any control wired to txtData_Validating copies the
 * controls' values back into the provider properties. The _isLoading flag keeps the programmatic
 * fill from counting as a user edit.
 */
using System;
using GalsaNex.Pharmacy.DataInterface.Data;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Eldetra
{
    public partial class ConfigurationPanel : UserControl
    {
        /// <summary>
        /// Source and sink of every setting on the panel; its Config carries the pending-changes
        /// flag and the reset and changed events.
        /// </summary>
        private EldetraHL7DataProvider _provider;
        /// <summary>
        /// True only while LoadConfigData is filling controls, so the change handlers those
        /// assignments trigger are ignored.
        /// </summary>
        private bool _isLoading;
        public ConfigurationPanel(EldetraHL7DataProvider provider)
        {
            InitializeComponent();
            _provider = provider;
            // Subscribed before the first load, so a reset of the shared config later pushes fresh
            // values back into these controls.
            _provider.Config.DataReset += new EventHandler(Config_DataReset);
            LoadConfigData();
        }


        void Config_DataReset(object sender, EventArgs e)
        {
            LoadConfigData();
        }

        void LoadConfigData()
        {
            // The finally block clears the flag even if a provider property throws, so later user
            // edits are still reported.
            this._isLoading = true;
            try
            {
            txtMonitorFolder.Text = _provider.InputMessageFile;
            txtListenIPAddress.Text = _provider.IPAddress;
            txtListenPort.Text = _provider.ListenPortNumber.ToString();
            txtWebServiceURL.Text = _provider.WebServiceUrl;
            txtWSUsername.Text = _provider.WebServiceUsername;
            txtWSPassword.Text = _provider.WebServicePassword; 
            chkLogHL7.Checked = _provider.LogMessages;
            chkProcessBatches.Checked = _provider.SupportBatches;
            chkTrimDecimalFromOld.Checked = _provider.TrimOldRxCode;
            chkWriteUploadsToDisk.Checked = _provider.WriteUploadsToDisk;
            
            // Re-run on every reset, so the schedule editor is handed the current config and
            // custom schedules each time.
            hoaListEditControl1.Init(_provider.Config, _provider.CustomSchedules, true, true);



            this.txtPharmNCPDPID.Text = _provider.PharmNCPDPID;
            this.txtPharmStoreName.Text = _provider.PharmStoreName;
            this.txtPharmNPI.Text = _provider.PharmNPI;

            chkUseNCPDP.Checked = _provider.UseNCPDP;
            this.chkIgnoreRxDecimal.Checked = _provider.CompareRxWithoutDecimal;
            this.chkIgnoreOldRx.Checked = _provider.PreventOldRxProcessing;

            rbBarcodeUseRxNumber.Checked = _provider.UseRxNumberAsBarCode;
            rbBarcodeUseInternalOrderId.Checked = _provider.UseUniqueIdAsBarCode;
            } finally
            {
                this._isLoading = false;
            }
        }

        private void txtData_Validating(object sender, CancelEventArgs e)
        {
            _provider.InputMessageFile = txtMonitorFolder.Text;
            _provider.IPAddress = txtListenIPAddress.Text;
            // Text that does not parse as an Int32 leaves the previous port in place; for example
            // "60a2" keeps 6002, while "7000" replaces it.
            int port;
            if (Int32.TryParse(txtListenPort.Text, out port))
                _provider.ListenPortNumber = port;
            _provider.WebServiceUrl = txtWebServiceURL.Text;
            _provider.WebServiceUsername = txtWSUsername.Text;
            _provider.WebServicePassword = txtWSPassword.Text;
            _provider.LogMessages = chkLogHL7.Checked;
            _provider.SupportBatches = chkProcessBatches.Checked;
            _provider.TrimOldRxCode= chkTrimDecimalFromOld.Checked; 
            _provider.WriteUploadsToDisk = chkWriteUploadsToDisk.Checked;

            _provider.PharmNCPDPID = this.txtPharmNCPDPID.Text;
            _provider.PharmStoreName = this.txtPharmStoreName.Text;
            _provider.PharmNPI = this.txtPharmNPI.Text;

            _provider.UseNCPDP = chkUseNCPDP.Checked;
            _provider.CompareRxWithoutDecimal = this.chkIgnoreRxDecimal.Checked;
            _provider.PreventOldRxProcessing = this.chkIgnoreOldRx.Checked;

            _provider.UseRxNumberAsBarCode = rbBarcodeUseRxNumber.Checked;
            _provider.UseUniqueIdAsBarCode = rbBarcodeUseInternalOrderId.Checked;

        }


   

        private void btnPickMonitorDir_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog picks a file, not a folder, and its path is what gets stored as
                // InputMessageFile.
                using (OpenFileDialog saveFile = new OpenFileDialog())
                if (saveFile.ShowDialog(this.ParentForm) == System.Windows.Forms.DialogResult.OK)
                {
                    txtMonitorFolder.Text = saveFile.FileName;
                    // Called directly so the chosen path reaches the provider at once, without
                    // waiting for the text box to lose focus and validate.
                    txtData_Validating(txtMonitorFolder, new CancelEventArgs());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            UploadService.UploadService webService = new UploadService.UploadService();
            webService.Url = "http://localhost:8081/test/";
            try
            {
                MessageBox.Show(webService.HelloWorld());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnGenBatchFile_Click(object sender, EventArgs e)
        {
            // Shown modeless, so the panel stays usable while the dialog is open.
            GenerateHL7Data dlg = new GenerateHL7Data();
            dlg.Show();
        }

        private void OptionHasChanged(object sender, EventArgs e)
        {
            // Setting IsPendingChanges before firing the event lets listeners see the dirty state
            // when they handle it.
            if (!_isLoading)
            {
                _provider.Config.IsPendingChanges = true;
                _provider.Config.FireDataChangedEvent();
            }
        }
    }
}
