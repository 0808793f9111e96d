/*
 * Lists treatment order requests grouped by GroupExpression in ascending order, with the FullName
 * column kept in the grid but hidden. Description, Reorder By and Order Status wrap their text
 * instead of cutting long entries at the column edge. GetValues returns three of the request's
 * text fields to the base class.
 */
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls
{
    public partial class OrderRequestsListControl : BaseListControl<TreatmentRequestList, TreatmentRequestItem>
    {
        public OrderRequestsListControl()
        {
            InitializeComponent();
        }

        protected override void InitializeGridView(RadGridView gridView)
        {
            // The grouping descriptor and the Columns lookup below find columns by the name given
            // as the third argument, so "GroupExpression" and "FullName" must keep these exact
            // strings.
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "GroupExpression", "Group Expression", 200, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "FullName", "Full Name", 100, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Description", "Description", 250, true).WrapText = true;
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "ReorderBy", "Reorder By", 150, true).WrapText = true;
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "OrderStatus", "Order Status", 200, true).WrapText = true;

            //List group
            GroupDescriptor groupDescriptor =
                new GroupDescriptor(
                    new SortDescriptor[]
                        {
                            new SortDescriptor("GroupExpression",
                                               ListSortDirection.Ascending)
                        });
            // With "{1}", each group header shows only the group's value.
            groupDescriptor.Format = "{1}";

            gridView.MasterTemplate.GroupDescriptors.Add(groupDescriptor);



            //set column property
            gridView.Columns["FullName"].IsVisible = false;


        }
        protected override IList<string> GetValues(TreatmentRequestItem entity)
        {
            // Three strings go back for each request, in the order reorder-by, description, order
            // status.
            return new List<string>{
                entity.ReorderBy,entity.Description,entity.OrderStatus};
        }
    }
}
