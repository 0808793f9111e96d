using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;
using DortaRex.GalsaNex.Objects.FacilityDashboard;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility {
  public partial class SystemStatusControl : BaseDashboardControl {
    private const string UnknownTemplate = "Not applicable";
    private const string DateTimeTemplate = "dd-MMM-yy, h:mm tt";
    private const int DaysAgo = 30;

    private DataSyncInfo _selectedItem;


    private readonly bool _hasRightToActivateDevice;

    public SystemStatusControl() {
      InitializeComponent();

      // Worked out once, when the control is built. A later change to the facility setting or the
      // user's rights takes effect only when the control is created again.
      _hasRightToActivateDevice = (EnvironmentInfo.CurrentFacility?.RequireDeviceActivation == true) && UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditFacilitySettings);
      ldslControl.SelectedItemChanged = item => {
                                          _selectedItem = item;
                                          if (item != null && _hasRightToActivateDevice) {
                                            pnlDeviceActivation.Visible = true;
                                            // An Allowed device offers Block, and any other
                                            // status offers Allow. This matches the toggle in
                                            // DoDeviceActivationAction.
                                            btnDeviceActivation.Text = item.DeviceAccess == DeviceStatus.Allowed ? "Block Device…" : "Allow Device…";
                                          } else {
                                            pnlDeviceActivation.Visible = false;
                                          }
                                        };
    }

    public override void ReloadData() {
      ReloadData(GetData());
    }

    public override void ReloadData(object newData) {
      ldslControl.DataSource = (DataSyncList)newData;
      UpdateDataMeasure();

      ClientComputerInfo clientInfo = ClientComputerInfo.Instance;
      var emarStatus = clientInfo.EmergencyMAREnabled ? "enabled" : "disabled";
      // The fallback text is never shown, because the label below prints "Never downloaded" when
      // there is no download time.
      var dateTimeStr = clientInfo.EmergencyMARDownloadTime?.ToString(DateFormat.ShortDateTimeFormat) ?? UnknownTemplate;
      lblEMARs.Text = "Emergency MARs is " + emarStatus + ". " + (clientInfo.EmergencyMARDownloadTime.HasValue ? "Last download " + dateTimeStr : "Never downloaded");
      lblEMARs.AutoSize = true;

      // Hidden first so that a reload with RalteNix turned off hides text left from an earlier
      // reload.
      lblRalteNixIsWorking.Visible = false;
      if (clientInfo.RalteNixEnabled) {
        String clientSyncString = clientInfo.LastSyncSuccessTime.ToString(DateFormat.ShortDateTimeFormat);
        lblRalteNixIsWorking.Text = "This machine has RalteNix Enabled.  Last synchronized " + clientSyncString;
        lblRalteNixIsWorking.Visible = true;
      }
    }

    public override object GetData() {
      var facility = EnvironmentInfo.CurrentFacility;
      // Returns null when there is no current facility, which leaves the grid unbound. Only the
      // last 30 days of sync history are loaded.
      return facility == null ? null : DataSyncList.Get(facility.OrganizationId, DateTime.Now.AddDays(-DaysAgo));
    }

    private void btnDeviceActivation_Click(object sender, EventArgs e) {
      if (_selectedItem == null) {
        return;
      }

      // Only blocking asks for confirmation. Allowing a device goes ahead at once.
      if (_selectedItem.DeviceAccess == DeviceStatus.Allowed) {
        const string confirmationText = "Blocking will deny anyone from using this computer to access GalsaNex for this facility.\r\n\r\nAre you sure you want to continue?";
        if (MessageBoxYesNo.ShowMessageBox("Warning", confirmationText, ParentForm) != DialogResult.Yes) {
          return;
        }
      }

      this.ExecuteLongOperation(DoDeviceActivationAction);
    }

    private void DoDeviceActivationAction() {
      var activateValue = _selectedItem.DeviceAccess == DeviceStatus.Allowed ? DeviceStatus.Blocked : DeviceStatus.Allowed;
      var result = ActivateDeviceCommand.ActivateDevice(_selectedItem.ComputerId, EnvironmentInfo.CurrentFacility.OrganizationGUID, UserIdentity.LoggedInUser, activateValue);
      // The grid row changes only when the command reports success, so after a failure the old
      // status stays shown.
      if (result) {
        ldslControl.UpdateDeviceActivation(_selectedItem, activateValue);
      }
    }
  }
}
