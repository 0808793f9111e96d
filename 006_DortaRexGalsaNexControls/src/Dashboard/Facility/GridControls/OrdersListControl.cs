using System.Collections.Generic;
using System.ComponentModel;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls
{
    /// <summary>
    /// The orders to review, grouped by resident; the flag column shows whether the order is still
    /// flagged for review.
    /// </summary>
    public class OrdersListControl : BaseListControl<NeedReviewOrderList, NeedReviewOrderInfo>
    {
        protected override void InitializeGridView(RadGridView gridView)
        {
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "GroupExpression", "Group Expression", 200, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "FullName", "Full Name", 100, true);
            RadGridViewHelper.AddGridBooleanColumn(gridView, "NeedsReview", "Flag", 40, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Description", "Description", 250, true).WrapText = true;
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "ReviewType", "Change", 80, true);
            RadGridViewHelper.AddGridDateTimeColumn(gridView, typeof(System.DateTime), "ChangeDateTime", "Changed", 100, true, null);

            gridView.MasterTemplate.GroupDescriptors.Add(new GroupDescriptor("GroupExpression", "{1}"));
            gridView.Columns["FullName"].IsVisible = false;
            gridView.MasterTemplate.ShowColumnHeaders = true;
            gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor("FullName", ListSortDirection.Ascending));
            gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor("ChangeDateTime", ListSortDirection.Descending));
        }

        protected override IList<string> GetValues(NeedReviewOrderInfo entity)
        {
            return new List<string> { entity.Description };
        }
    }
}
