/*
 * Builds the grid that lists flagged orders, as a BaseListControl over FlaggedOrdersList and
 * FlaggedOrderInfo. InitializeGridView adds the columns, the grouping and the sort order.
 * GetValues gives the base class one string per entity. Rows are grouped by AlcName and ordered
 * inside each group by a hidden FullName field, and the grid offers a search row. The constructor
 * runs InitializeComponent, which creates the components container that Dispose later releases.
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
    public class FlaggedOrdersListControl : BaseListControl<FlaggedOrdersList, FlaggedOrderInfo>
    {
        private IContainer components;

        public FlaggedOrdersListControl()
        {
            InitializeComponent();
        }

        protected override void InitializeGridView(RadGridView gridView)
        {
            // Columns appear in the order they are added, and FullName must exist before its
            // IsVisible is set further down.
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "AlcName", "Alc Name", 100, true);
            RadGridViewHelper.AddGridImageColumn(gridView, "FlagPicture", "Flag", 50, 50);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "GroupExpression", "Resident", 200, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "FullName", "Full Name", 90, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Description", "Description", 150, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "PharmacyRXCode", "PharmacyRXCode", 80, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "ImportNotes", "Import Notes", 200, true);

            // Format "{1}" makes each group header show only the AlcName value, without the field
            // name in front of it.
            GroupDescriptor groupAlcDescriptor = new GroupDescriptor(new[] { new SortDescriptor("AlcName", ListSortDirection.Ascending) }) { Format = "{1}" };
            gridView.MasterTemplate.GroupDescriptors.Add(groupAlcDescriptor);
            // Rows sort by AlcName, then by FullName, so FullName still orders rows even though
            // its column is hidden just below.
            gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor("AlcName", ListSortDirection.Ascending));
            gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor("FullName", ListSortDirection.Ascending));
            gridView.Columns["FullName"].IsVisible = false;
            gridView.AllowSearchRow = true;
        }

        protected override IList<string> GetValues(FlaggedOrderInfo entity)
        {
            // Only Description is returned for each entity, not the other displayed fields.
            return new List<string> { entity.Description };
        }

        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and released only on an explicit
            // dispose, while the base class is disposed in both cases.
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
