/*
 * Keeps the provider's settings and the controls of this panel in step. LoadConfigData copies
 * provider values into the controls, both at construction and whenever the configuration raises
 * DataReset. Any control's Validating event copies every control back to the provider, while edits
 * raise OptionHasChanged to mark the configuration as having pending changes. The _isLoading flag
 * keeps that loading from being mistaken for user edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface.Forms;

namespace GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys
{
  public partial class ConfigurationPanel : UserControl
  {

    private readonly ZenvoriaRxGensysDataProvider _provider;
    /// <summary>
    /// True only while LoadConfigData fills the controls, so the change and validation handlers
    /// ignore the events that loading fires.
    /// </summary>
    private bool _isLoading;


    public ConfigurationPanel(ZenvoriaRxGensysDataProvider provider)
    {
      InitializeComponent();
      // The Categories and Monitor Folder pages are dropped before any data is loaded, so they are
      // never shown.
      tabMain.TabPages.Remove(tpCategories);
      tabMain.TabPages.Remove(tpFolder);
      _provider = provider;
      // A reset of the shared configuration reloads the controls from the provider.
      _provider.Config.DataReset += Config_DataReset;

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
        txtMonitorFolder.Text = _provider.InputMessageFile;
        txtLocalIPAddress.Text = _provider.IpAddress;
        txtLocalPort.Text = _provider.ListenPortNumber.ToString();
        chkLogHL7.Checked = _provider.LogMessages;
        chkProcessBatches.Checked = _provider.SupportBatches;
        chkTreatStartAsCycle.Checked = _provider.TreatStartDateAsCycleDate;
        chkUseCACE.Checked = _provider.UseCaCeAckCodes;
        chkCommonTimes.Checked = _provider.SupportCommonTimes;
        chkSuppressErrors.Checked = _provider.SuppressErrorResponse;

        txtBarCodeRegEx.Text = _provider.BarCodeRegEx;

        chkIgnoreFutureStart.Checked = _provider.IgnoreFutureStart;
        chkIgnoreFutureStartRenewal.Checked = _provider.IgnoreFutureStartRenewalsOnly;
        chkIgnoreOldRx.Checked = _provider.IgnoreOldRXNumbers;
        timeCodeListEditControl1.Init(_provider.Config, _provider.CustomTimeCodes);
      }
      finally
      {
        // Cleared in finally so that a failing provider read cannot leave the panel ignoring all
        // later edits.
        _isLoading = false;
      }
    }

    private void txtData_Validating(object sender, CancelEventArgs e)
    {
      if (_isLoading)
      {
        return;
      }
      // Every field is written back, whichever control raised the event.
      _provider.InputMessageFile = this.txtMonitorFolder.Text;

      _provider.IpAddress = this.txtLocalIPAddress.Text;
      int port;
      // Text that does not parse, such as "60a2", leaves the previous port unchanged.
      if (Int32.TryParse(this.txtLocalPort.Text, out port))
      {
        _provider.ListenPortNumber = port;
      }
      _provider.LogMessages = chkLogHL7.Checked;
      _provider.SupportBatches = chkProcessBatches.Checked;
      _provider.TreatStartDateAsCycleDate = chkTreatStartAsCycle.Checked;
      _provider.UseCaCeAckCodes = chkUseCACE.Checked;
      _provider.SupportCommonTimes = chkCommonTimes.Checked;
      _provider.SuppressErrorResponse = chkSuppressErrors.Checked;

      _provider.BarCodeRegEx = txtBarCodeRegEx.Text;

      _provider.IgnoreFutureStart = chkIgnoreFutureStart.Checked;
      _provider.IgnoreFutureStartRenewalsOnly = chkIgnoreFutureStartRenewal.Checked;
      _provider.IgnoreOldRXNumbers = chkIgnoreOldRx.Checked;

    }

    
    private void picIPLookup_Click(object sender, EventArgs e)
    {
      this.txtLocalIPAddress.Text = SelectLocalIPAddressDialog.PromptForIPAddress(ParentForm, this.txtLocalIPAddress.Text);
      // Written at once because changing the text here raises no Validating event.
      _provider.IpAddress = txtLocalIPAddress.Text;
    }

    private void btnSelectFile_Click(object sender, EventArgs e)
    {
      try
      {
        using (OpenFileDialog dialog = new OpenFileDialog())

        if (dialog.ShowDialog(this.ParentForm) == DialogResult.OK)
        {
          this.txtMonitorFolder.Text = dialog.FileName;
          // Called directly to save the chosen file without waiting for focus to leave the text
          // box.
          txtData_Validating(txtMonitorFolder, new CancelEventArgs());
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.ToString());
      }
    }

    private void OptionHasChanged(object sender, EventArgs e)
    {
      if (sender is CheckBox && sender == chkIgnoreFutureStart)
      {
        // Setting Checked during loading also runs this line, so the renewal option's enabled
        // state follows the loaded value.
        this.chkIgnoreFutureStartRenewal.Enabled = this.chkIgnoreFutureStart.Checked;
      }
      
      if (!_isLoading)
      {
        _provider.Config.IsPendingChanges = true;
        _provider.Config.FireDataChangedEvent();
      }

    }
  }

}
