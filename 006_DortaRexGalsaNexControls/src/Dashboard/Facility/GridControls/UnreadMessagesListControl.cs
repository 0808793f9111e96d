using System.Collections.Generic;

using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Util;

using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using System.ComponentModel;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;
using DortaRex.GalsaNex.Objects.FacilityDashboard;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls
{
  public partial class UnreadMessagesListControl : BaseListControl<UnreadMessageList, UnreadMessageInfo>
  {
    public UnreadMessagesListControl()
    {
      InitializeComponent();
    }

    protected override void InitializeGridView(RadGridView gridView)
    {
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Sender", "From", 200);
      RadGridViewHelper.AddGridDateTimeColumn(gridView, typeof(System.DateTime), "DateSent", "Sent", 150);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Subject", "Subject", 300);

      // Newest messages are shown first. "DateSent" must match the column name added above.
      gridView.MasterTemplate.SortDescriptors.Add("DateSent", ListSortDirection.Descending);

      // Need to add the grid column headers to the  Unread messages devtop section
      gridView.MasterTemplate.ShowColumnHeaders = true;
    }

    protected override IList<string> GetValues(UnreadMessageInfo entity)
    {
      return new List<string>() { entity.Recipient };
    }
  }
}
