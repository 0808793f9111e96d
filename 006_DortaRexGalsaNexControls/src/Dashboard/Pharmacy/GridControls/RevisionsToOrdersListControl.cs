/*
 * Builds the grid of revisions to orders, as a BaseListControl over RevisionToOrdersList and
 * RevisionToOrderInfo. InitializeGridView adds text columns and an editable "Noted" checkbox. It
 * nests the rows in two group levels, AlcName and then GroupExpression, and sorts them by AlcName
 * and a hidden FullName. GetValues gives the base class four strings per entity. The constructor
 * runs InitializeComponent, whose components container Dispose releases.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls
{
    public class RevisionsToOrdersListControl : BaseListControl<RevisionToOrdersList, RevisionToOrderInfo>
    {
        private IContainer components;

        public RevisionsToOrdersListControl()
        {
            InitializeComponent();
        }

        protected override void InitializeGridView(RadGridView gridView)
        {
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "AlcName", "Alc Name", 100, true);
            // GroupExpression gets an empty header; it serves as the second grouping level below.
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "GroupExpression", "", 100, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "OrderDescription", "Order Desc", 120, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "ChangeGroup", "Date/Time", 100, true);
            // FullName and Description share the header "Property", but FullName is hidden later,
            // so only the Description column shows that header.
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "FullName", "Property", 100, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Description", "Property", 100, true);
            // The helper returns the new column, which lets WrapText be set on the same line for
            // both value columns.
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "OrderInfo", "From Value", 150, true).WrapText = true;
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "ChangedToInfo", "To Value", 150, true).WrapText = true;

            // This checkbox is bound to IsNoted and is editable, with the header "Noted";
            // AllowEditRow below lets it be toggled.
            GridViewCheckBoxColumn notedColumn = new GridViewCheckBoxColumn
            {
                Name = "IsNoted",
                DataType = typeof(bool),
                FieldName = "IsNoted",
                ReadOnly = false,
                HeaderText = "Noted"
            };

            gridView.MasterTemplate.Columns.Add(notedColumn);
            gridView.MasterTemplate.AllowEditRow = true;
            gridView.MasterTemplate.ShowColumnHeaders = true;


            // Adding a descriptor per level makes nested groups: an AlcName group holds one
            // subgroup for each GroupExpression value. The variable is reused only after the first
            // descriptor has been added.
            GroupDescriptor groupAlcDescriptor = new GroupDescriptor(new[] { new SortDescriptor("AlcName", ListSortDirection.Ascending) }) { Format = "{1}" };
            gridView.MasterTemplate.GroupDescriptors.Add(groupAlcDescriptor);
            groupAlcDescriptor = new GroupDescriptor(new[] { new SortDescriptor("GroupExpression", ListSortDirection.Ascending) }) { Format = "{1}" };
            gridView.MasterTemplate.GroupDescriptors.Add(groupAlcDescriptor);

            // Rows in each subgroup are sorted by AlcName, then by the hidden FullName.
            gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor("AlcName", ListSortDirection.Ascending));
            gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor("FullName", ListSortDirection.Ascending));
            gridView.Columns["FullName"].IsVisible = false;
            gridView.AllowSearchRow = true;
        }

        protected override IList<string> GetValues(RevisionToOrderInfo entity)
        {
            // Returns Description, OrderInfo, ChangedToInfo and ChangeGroup, in that order.
            return new List<string> { entity.Description, entity.OrderInfo, entity.ChangedToInfo, entity.ChangeGroup };
        }

        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent. It is disposed only when disposing is
            // true, and base.Dispose always runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
