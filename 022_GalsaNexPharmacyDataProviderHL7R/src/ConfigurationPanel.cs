/*
 * Binds the panel's text boxes and check boxes to the provider's properties in both directions.
 * LoadConfigData copies provider values into the controls at construction and whenever the config
 * raises DataReset. Any later edit marks the config as having pending changes, and validating any
 * control writes every field back to the provider at once.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface.Forms;

namespace GalsaNex.Pharmacy.DataProvider.HL7.RX30
{
   /// <summary>
   /// Settings of the RX30 HL7 provider: where it listens, where reorders go, the test message
   /// file and the logging options. The provider creates it for its ConfigurationPanel.
   /// </summary>
   public partial class ConfigurationPanel : UserControl
   {
      private RX30HL7DataProvider _provider;
      /// <summary>
      /// Set while LoadConfigData fills the controls, so the change events that filling raises are
      /// not taken as user edits.
      /// </summary>
      private bool _isLoading;

      public ConfigurationPanel(RX30HL7DataProvider provider)
      {
         InitializeComponent();
         _provider = provider;

         // Reloads the controls whenever the stored configuration is reset.
         _provider.Config.DataReset += (sender, e) => LoadConfigData();
         LoadConfigData();
      }

      private void LoadConfigData()
      {
         _isLoading = true;
         try
         {
            txtLocalIPAddress.Text = _provider.IPAddress;
            txtLocalPort.Text = _provider.ListenPortNumber.ToString();
            txtReorderIPAddress.Text = _provider.ReorderIPAddress;
            txtReorderPort.Text = _provider.ReorderPortNumber.ToString();
            txtMonitorFile.Text = _provider.InputMessageFile;

            chkLogHL7.Checked = _provider.LogMessages;
            chkProcessBatches.Checked = _provider.SupportBatches;
            chkReportErrors.Checked = _provider.ReportErrorsInReply;
         }
         finally
         {
            // Cleared in finally so that a throwing provider getter cannot leave later edits
            // ignored.
            _isLoading = false;
         }
      }

      private void txtData_Validating(object sender, CancelEventArgs e)
      {
         int port;
         _provider.IPAddress = txtLocalIPAddress.Text;
         // Port text that does not parse, such as "80a" or empty, is skipped and the provider
         // keeps its previous port.
         if (int.TryParse(txtLocalPort.Text, out port))
            _provider.ListenPortNumber = port;
         _provider.ReorderIPAddress = txtReorderIPAddress.Text;
         if (int.TryParse(txtReorderPort.Text, out port))
            _provider.ReorderPortNumber = port;
         _provider.InputMessageFile = txtMonitorFile.Text;

         _provider.LogMessages = chkLogHL7.Checked;
         _provider.SupportBatches = chkProcessBatches.Checked;
         _provider.ReportErrorsInReply = chkReportErrors.Checked;
      }

      private void btnSelectFile_Click(object sender, EventArgs e)
      {
         OpenFileDialog fdlg = new OpenFileDialog();
         if (fdlg.ShowDialog(this.ParentForm) == DialogResult.OK)
         {
            txtMonitorFile.Text = fdlg.FileName;
            // The handler is called directly so the chosen file reaches the provider without
            // waiting for the box to be validated.
            txtData_Validating(txtMonitorFile, new CancelEventArgs());
         }
      }

      private void btnIPLookup_Click(object sender, EventArgs e)
      {
         txtLocalIPAddress.Text = SelectLocalIPAddressDialog.PromptForIPAddress(this.ParentForm, txtLocalIPAddress.Text);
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
