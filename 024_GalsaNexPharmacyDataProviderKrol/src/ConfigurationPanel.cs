/*
 * Edits the settings of a KrollDataProvider through the designer-built tabs. Controls are filled
 * from the provider at construction and again whenever the provider's Config raises DataReset. Any
 * edit marks the Config as having pending changes and fires its data-changed event. A control's
 * Validating event then copies every control back into the provider. The _isLoading flag mutes
 * both handlers while values are set from code, and the Utilities links are switched on only after
 * a background thread finds the database server connectable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface.Forms;
using GalsaNex.Pharmacy.DataInterface.Providers;
using System.Threading;
using GalsaNex.Pharmacy.DataProvider.Kroll.Forms;

namespace GalsaNex.Pharmacy.DataProvider.Kroll
{
  public partial class ConfigurationPanel : UserControl
  {
    /// <summary>
    /// The provider whose properties the panel reads and writes; its Config carries the DataReset
    /// event, the IsPendingChanges flag and the data-changed notification shared with the host.
    /// </summary>
    private readonly KrollDataProvider _provider;
    /// <summary>
    /// True while controls are filled from code, so the change and Validating handlers neither flag
    /// pending changes nor write half-loaded values back to the provider.
    /// </summary>
    private bool _isLoading = true;

    public ConfigurationPanel(KrollDataProvider provider)
    {
      _isLoading = true;
      try
      {
        InitializeComponent();
        _provider = provider;
        // Subscribed before the first load, so any later reset of the Config reloads every
        // control.
        _provider.Config.DataReset += Config_DataReset;
        LoadConfiguration();
        // The connectivity check runs on a background thread so a slow or unreachable database
        // server does not stall the panel. IsBackground keeps the thread from holding the process
        // open. It starts once the panel is loaded in its window, so its result can be passed to the UI thread.
        Load += (s, e) => new Thread(ThreadActivateUtilities) { IsBackground = true }.Start();
      }
      finally
      {
        _isLoading = false;
      }
    }

    private void Config_DataReset(object sender, EventArgs e)
    {
      LoadConfiguration();
    }

    /// <summary>
    /// Setting Value on the two NumericUpDown controls throws if the provider's number falls
    /// outside 0 to 86400, the range set in the designer; for example, a stored MinAgeMinutes of
    /// 90000 would fail here.
    /// </summary>
    private void LoadConfiguration()
    {
      _isLoading = true;
      try
      {
        txtDBPassword.Text = _provider.DatabasePassword;
        txtDBServer.Text = _provider.DatabaseServer;
        txtDBUsername.Text = _provider.DatabaseUser;
        txtPharmacyId.Text = _provider.PharmacyCode;
        txtBarCodeRegEx.Text = _provider.BarCodeRegEx;
        txtLocalIPAddress.Text = _provider.IpAddress;
        txtLocalPort.Text = _provider.ListenPortNumber.ToString();
        chkLogHL7.Checked = _provider.LogMessages;
        edMinAge.Value = _provider.MinAgeMinutes;
        edPauseBetweenChecks.Value = _provider.PauseSecondsBetweenChecks;
        chkStandingAsTreatment.Checked = _provider.ImportStandingOrdersAsTreatment;
        chkTreatmentsAsMedication.Checked = _provider.ImportTreatmentOrdersAsMedication;
        chkAllowOverrideOrder.Checked = _provider.AllowOverrideExistingOrders;
        chkUseWardId.Checked = _provider.UseWardIdAsExternalCartId;
        ckLogDebugInfo.Checked = _provider.LogDebugInformation;

      }
      finally
      {
        // Cleared in finally so that an exception while loading cannot leave the change handlers
        // muted.
        _isLoading = false;
      }
    }

    /// <summary>
    /// Runs from any control's Validating event, so leaving one field commits the whole panel, not
    /// just that field.
    /// </summary>
    private void UpdateProvider()
    {
      _provider.DatabasePassword = txtDBPassword.Text;
      _provider.DatabaseServer = txtDBServer.Text;
      _provider.DatabaseUser = txtDBUsername.Text;
      _provider.PharmacyCode = txtPharmacyId.Text;
      _provider.BarCodeRegEx = txtBarCodeRegEx.Text;
      _provider.IpAddress = txtLocalIPAddress.Text;
      // Port text that is not a number leaves the previous port in place.
      int port;
      if (int.TryParse(txtLocalPort.Text, out port))
        _provider.ListenPortNumber = port;
      _provider.LogMessages = chkLogHL7.Checked;
      _provider.PauseSecondsBetweenChecks = Convert.ToInt32(edPauseBetweenChecks.Value);
      _provider.MinAgeMinutes = Convert.ToInt32(edMinAge.Value);
      _provider.ImportStandingOrdersAsTreatment = chkStandingAsTreatment.Checked;
      _provider.ImportTreatmentOrdersAsMedication = chkTreatmentsAsMedication.Checked;
      _provider.AllowOverrideExistingOrders = chkAllowOverrideOrder.Checked;
      _provider.UseWardIdAsExternalCartId = chkUseWardId.Checked;
      _provider.LogDebugInformation = ckLogDebugInfo.Checked;

    }

    /// <summary>
    /// Only flags and announces the change; the provider's values stay as they were until a
    /// Validating event calls UpdateProvider.
    /// </summary>
    private void OptionHasChanged(object sender, EventArgs e)
    {
      if (!_isLoading)
      {
        _provider.Config.IsPendingChanges = true;
        _provider.Config.FireDataChangedEvent();
      }
    }

    private void txtData_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (!_isLoading)
      {
        UpdateProvider();
      }
    }

    private void picIPLookup_Click(object sender, EventArgs e)
    {
      // The chosen address goes straight into the provider. Setting Text here also fires
      // TextChanged, which marks pending changes.
      txtLocalIPAddress.Text = SelectLocalIPAddressDialog.PromptForIPAddress(ParentForm, txtLocalIPAddress.Text);
      _provider.IpAddress = txtLocalIPAddress.Text;
    }

    /// <summary>
    /// Runs on the background thread started by Load. The empty-server test comes first, so no
    /// connection attempt is made without a server name; if the server cannot be reached, the links
    /// stay as the designer left them.
    /// </summary>
    private void ThreadActivateUtilities()
    {
      //enable the utilities tabpage when we are able to connect
      if (!string.IsNullOrEmpty(_provider.DatabaseServer) && _provider.Server.IsConnectable())
      {
        ActivateUtilities();
      }
    }

    private void ActivateUtilities()
    {
      // Controls may only be touched on the thread that owns their handle, so a call from the
      // checking thread is marshalled back through Invoke.
      if (InvokeRequired)
      {
        try
        {
          Invoke(new MethodInvoker(ActivateUtilities));
        }
        catch (InvalidOperationException) when (IsDisposed || !IsHandleCreated)
        {
          // The panel was closed before the check ended.
        }
        return;
      }

      tabUtilities.BackColor = Color.White;
      lblMatchKrollFacilitiesToQmFacilities.ForeColor = Color.Blue;
      lblMatchKrollFacilitiesToQmFacilities.Enabled = true;
      lblGetSingleORder.Enabled = true;
      lblGetSingleORder.ForeColor = Color.Blue;
      lblWriteScripts.Enabled = true;
      lblWriteScripts.ForeColor = Color.Blue;
      lblRefreshData.Enabled = true;
      lblRefreshData.ForeColor = Color.Blue;
    }

    private void lblGetSingleORder_Click(object sender, EventArgs e)
    {
      // Each utility dialog is modal and is disposed as soon as it closes.
      using (var dlg = new GetSingleOrderFromKroll(_provider))
      {
        dlg.ShowDialog();
      }
    }

    private void lblMatchKrollFacilitiesToQmFacilities_Click(object sender, EventArgs e)
    {
      using (var dlg = new SyncFacilityIdsDlg(_provider))
      {
        dlg.ShowDialog();
      }
    }

    /// <summary>
    /// Wired to lblWriteScripts in the designer despite its name.
    /// </summary>
    private void label7_Click(object sender, EventArgs e)
    {
      KrollServer.WriteScriptsToFiles();
    }

    private void lblRefreshData_Click(object sender, EventArgs e)
    {
      using (var dlg = new RefreshDataDlg(_provider))
      {
        dlg.ShowDialog();
      }
    }
  }
}
