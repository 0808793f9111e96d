/*
 * Builds the grid of received reorders, as a BaseListControl over ReordersReceivedList and
 * ReordersReceivedInfo. InitializeGridView adds text columns and an editable IsChecked checkbox,
 * groups by AlcName and sorts by AlcName and then the hidden FullName. It also turns on the search
 * row and filtering. GetValues gives the base class two strings per entity. The constructor runs
 * InitializeComponent, whose components container Dispose releases.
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
    public class ReordersReceivedListControl : BaseListControl<ReordersReceivedList, ReordersReceivedInfo>
    {
        private IContainer components;

        public ReordersReceivedListControl()
        {
            InitializeComponent();
        }

        protected override void InitializeGridView(RadGridView gridView)
        {
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "AlcName", "Alc Name", 100, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "GroupExpression", "Resident", 200, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "FullName", "Full Name", 100, true);
            // ReorderBy and TreatmentInfo each get a 300 width and are set to wrap further down,
            // since both can hold long text.
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "ReorderBy", "ReorderBy", 300, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "TreatmentInfo", "Description", 300, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "OrderStatus", "Order Status", 200, true);

            // This checkbox column is bound to IsChecked and is not read-only. Width, MinWidth and
            // MaxWidth are all 50, so resizing cannot change its width.
            GridViewCheckBoxColumn markedColumn = new GridViewCheckBoxColumn
            {
                Name = "IsChecked",
                DataType = typeof(bool),
                FieldName = "IsChecked",
                ReadOnly = false,
                Width = 50,
                MaxWidth = 50,
                MinWidth =50

            };

            gridView.MasterTemplate.Columns.Add(markedColumn);
            // Row editing must be allowed at the template level, or the non-read-only checkbox
            // above could not be toggled.
            gridView.MasterTemplate.AllowEditRow = true;

            // Format "{1}" shows only the AlcName value in each group header.
            GroupDescriptor groupAlcDescriptor = new GroupDescriptor(new[] { new SortDescriptor("AlcName", ListSortDirection.Ascending) }) { Format = "{1}" };
            gridView.MasterTemplate.GroupDescriptors.Add(groupAlcDescriptor);

            gridView.Columns["TreatmentInfo"].WrapText = true;
            gridView.Columns["ReorderBy"].WrapText = true;
            gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor("AlcName", ListSortDirection.Ascending));
            gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor("FullName", ListSortDirection.Ascending));
            gridView.Columns["FullName"].IsVisible = false;

            gridView.AllowSearchRow = true;
            // Filtering is switched on both for the grid and for its master template.
            gridView.EnableFiltering = true;
            gridView.MasterTemplate.EnableFiltering = true;
        }

        protected override IList<string> GetValues(ReordersReceivedInfo entity)
        {
            // Returns two strings per entity: TreatmentInfo first, then ReorderBy.
            return new List<string> { entity.TreatmentInfo, entity.ReorderBy };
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
