/*
 * Lists orders that are close to expiry, grouped by GroupExpression and sorted by FullName and
 * then EndDate. The FullName column is hidden and serves only as a sort key. Start and end dates
 * use date-time columns, so sorting on EndDate compares dates rather than text. GetValues hands
 * back just the treatment text.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls
{
    public partial class OrdersExpiringSoonListControl : BaseListControl<OrdersExpiringSoonList, OrderExpiringSoonInfo>
    {
        public OrdersExpiringSoonListControl()
        {
            InitializeComponent();
        }

        protected override void InitializeGridView(RadGridView gridView)
        {
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "GroupExpression", "Group Expression", 200, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "FullName", "Full Name", 100, true);
            // The TreatmentInfo property is shown under the "Description" header, and GetValues
            // returns the same property.
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "TreatmentInfo", "Description", 200, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "RxNumber", "RX Number", 100, true);
            // The format argument is null here, unlike the lab list's due column, so these dates
            // are not given an explicit display format by this code.
            RadGridViewHelper.AddGridDateTimeColumn(gridView, typeof(System.DateTime), "StartDate", "Start Date", 100, true, null);
            RadGridViewHelper.AddGridDateTimeColumn(gridView, typeof(System.DateTime), "EndDate", "End Date", 100, true, null);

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

            // Column headers are shown, even though FullName stays hidden.
            gridView.MasterTemplate.ShowColumnHeaders = true;
            // Sort descriptors apply in the order added, so FullName sorts first and EndDate only
            // breaks ties.
            gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor("FullName", ListSortDirection.Ascending));
            gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor("EndDate", ListSortDirection.Ascending));


        }
        protected override IList<string> GetValues(OrderExpiringSoonInfo entity)
        {
            // Only the treatment text goes back for each order.
            return new List<string> { entity.TreatmentInfo };
        }
    }
}
