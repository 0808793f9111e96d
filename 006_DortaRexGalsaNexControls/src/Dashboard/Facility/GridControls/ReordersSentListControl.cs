using System.Collections.Generic;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using System.ComponentModel;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls
{
  public partial class ReordersSentListControl : BaseListControl<ReorderList, ReorderInfo>
  {
    public ReordersSentListControl()
    {
      InitializeComponent();
    }

    protected override void InitializeGridView(RadGridView gridView)
    {
      // Lets rows grow to fit the wrapped Status text.
      gridView.AutoSizeRows = true;
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "GroupExpression", "Group Expression", 300);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "FullName", "Full Name", 100);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Description", "Description", 330);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "ReorderFromAndDate", "Requested", 150);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "ReorderStatus", "Status", 150).WrapText = true;
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "ReorderQuantity", "Qty", 50);

      // The GroupExpression name must match the column added above. "{1}" shows only the group
      // value in each header.
      GroupDescriptor group = new GroupDescriptor(new SortDescriptor[] { new SortDescriptor("GroupExpression", ListSortDirection.Ascending) });
      group.Format = "{1}";
      gridView.MasterTemplate.GroupDescriptors.Add(group);
      gridView.Columns["FullName"].IsVisible = false;
      // Qty is shown only when a current facility exists and has reorder quantity enabled. This is
      // read once, when the grid is initialised.
      gridView.Columns["ReorderQuantity"].IsVisible = EnvironmentInfo.CurrentFacility != null && EnvironmentInfo.CurrentFacility.ReorderQuantityEnabled;
    }

    protected override IList<string> GetValues(ReorderInfo entity)
    {
      return new List<string>() { entity.Description, entity.ReorderFromAndDate };
    }
  }
}
