using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;
using DortaRex.GalsaNex.Objects.FacilityDashboard;
using DortaRex.GalsaNex.Controls.Messaging;
using DortaRex.GalsaNex.Objects.Messaging;
using System;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility {
  public partial class UnreadMessagesControl : BaseDashboardControl {
    private UnreadMessageInfo _selectedMessage;

    public UnreadMessagesControl() {
      InitializeComponent();
    }

    public override object Grid {
      get { return umlControl.Grid; }
    }

    public override object GetDataMeasure() {
      return umlControl.DataSource?.Count ?? 0;
    }

    public override void ReloadData() {
      ReloadData(GetData());
    }

    public override void ReloadData(object newData) {
      umlControl.DataSource = (UnreadMessageList)newData;
      UpdateDataMeasure();

      // Clears the details pane when there is nothing to select, so a message from before the
      // reload is not left on screen.
      if (umlControl.DataSource == null || umlControl.DataSource.Count == 0) {
        OnMessageSelected(null);
      }
    }

    public override object GetData() {
      return UnreadMessageList.Get();
    }

    private void OnMessageSelected(UnreadMessageInfo entity) {
      _selectedMessage = entity;
      messageDetails.Message = entity?.MessageInfo;
    }

    private void OnMessageMarkedRead(object sender, EventArgs e) {
      // A message deleted leaves the list as one marked read does.
      // The count is refreshed only when the selected message was actually removed from the list.
      if (umlControl.ExcludeFromOrdersList(_selectedMessage)) {
        UpdateDataMeasure();
      }
      // The main window's message icon and urgent-message notice follow at once, as after the Message Center's Mark as Read.
      MessagingMonitor.Refresh();
    }
  }
}
