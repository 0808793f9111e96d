using System.Collections.Generic;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using System.ComponentModel;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls
{
  public partial class PRNsGivenListControl : BaseListControl<PRNsGivenList, PRNsGivenInfo>
  {
    public PRNsGivenListControl()
    {
      InitializeComponent();
    }

    protected override void InitializeGridView(RadGridView gridView)
    {
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "GroupExpression", "Group Expression", 300);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "FullName", "Full Name", 100);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "DosesGivenString", "Amount", 40);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Description", "Description", 200);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Time", "Time", 65);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Date", "Date", 75);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "ReasonGiven", "Reason", 90);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Results", "Results", 100);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Caregiver", "Caregiver", 90);

      // Groups by the GroupExpression column. The name must match the column added above. A format
      // of "{1}" shows only the group value in the header.
      GroupDescriptor group = new GroupDescriptor(new SortDescriptor[] { new SortDescriptor("GroupExpression", ListSortDirection.Ascending) });
      group.Format = "{1}";
      gridView.MasterTemplate.GroupDescriptors.Add(group);
      // FullName is added as a column but hidden, so it stays in the data without being displayed.
      gridView.Columns["FullName"].IsVisible = false;

      // Need to add the grid column headers to the PRNs Given devtop section
      gridView.MasterTemplate.ShowColumnHeaders = true;
    }

    protected override IList<string> GetValues(PRNsGivenInfo entity)
    {
      return new List<string>() { entity.Description };
    }
  }
}
