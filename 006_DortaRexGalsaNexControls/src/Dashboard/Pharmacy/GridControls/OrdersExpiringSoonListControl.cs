/*
 * Builds the grid of orders that are expiring soon, as a BaseListControl over
 * OrdersExpiringSoonList and OrderExpiringSoonInfo. InitializeGridView adds text and date columns,
 * groups rows by AlcName and sorts them by AlcName, the hidden FullName and Time. GetValues gives
 * the base class each entity's TreatmentInfo. The constructor runs InitializeComponent, which
 * creates the components container that Dispose releases.
 */
using System;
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
    public class OrdersExpiringSoonListControl : BaseListControl<OrdersExpiringSoonList, OrderExpiringSoonInfo>
    {
        private IContainer components;

        public OrdersExpiringSoonListControl()
        {
            InitializeComponent();
        }

        protected override void InitializeGridView(RadGridView gridView)
        {
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "AlcName", "Alc Name", 100, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "GroupExpression", "Resident", 200, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "FullName", "Full Name", 100, true);
            // TreatmentInfo is shown under the header "Description", and the Time field below is
            // shown as "End Date".
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "TreatmentInfo", "Description", 200, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "RXNumber", "RX Number", 100, true);
            RadGridViewHelper.AddGridDateTimeColumn(gridView, typeof(DateTime), "StartDate", "Start Date", 100, true, null);
            RadGridViewHelper.AddGridDateTimeColumn(gridView, typeof(DateTime), "Time", "End Date", 100, true, null);

            // Format "{1}" shows only the AlcName value in each group header.
            GroupDescriptor groupAlcDescriptor = new GroupDescriptor(new[] { new SortDescriptor("AlcName", ListSortDirection.Ascending) }) { Format = "{1}" };
            gridView.MasterTemplate.GroupDescriptors.Add(groupAlcDescriptor);
            // Long treatment text wraps inside its cell instead of being cut off at the 200 width.
            gridView.Columns["TreatmentInfo"].WrapText = true;
            gridView.MasterTemplate.ShowColumnHeaders = true;

            // There are three sort keys in order. For example, two rows with the same AlcName and
            // FullName are ordered by Time, with the earlier end date first.
            gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor("AlcName", ListSortDirection.Ascending));
            gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor("FullName", ListSortDirection.Ascending));
            gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor("Time", ListSortDirection.Ascending));
            // This lookup depends on the FullName column added above; the column is hidden but
            // stays a sort key.
            gridView.Columns["FullName"].IsVisible = false;

            gridView.AllowSearchRow = true;

        }

        protected override IList<string> GetValues(OrderExpiringSoonInfo entity)
        {
            // Returns the same TreatmentInfo field that the Description column displays.
            return new List<string> { entity.TreatmentInfo };
        }

        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent. It is disposed only when disposing is
            // true, and base.Dispose runs either way.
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
