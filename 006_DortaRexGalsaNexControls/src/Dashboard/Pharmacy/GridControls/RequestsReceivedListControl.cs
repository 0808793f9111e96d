/*
 * Lists received reorder requests in an editable grid. Rows are grouped by AlcName and sorted by
 * AlcName and then by a hidden FullName column. Users can tick a checkbox bound to each record's
 * IsChecked property. The long Description and ReorderBy text wraps, and GetValues hands exactly
 * those two fields to the base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls
{
    public class RequestsReceivedListControl : BaseControls.BaseListControl<RequestsReceivedList, RequestsReceivedInfo>
    {

        private System.ComponentModel.IContainer components = null;

        public RequestsReceivedListControl() : base()
        {
            InitializeComponent();
        }

        protected override void InitializeGridView(Telerik.WinControls.UI.RadGridView gridView)
        {
            // Columns are bound by field name to RequestsReceivedInfo properties. FullName is
            // added here only so it can be hidden later while still serving as a sort key.
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(String), "AlcName", "Alc Name", 100, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(String), "GroupExpression", "Resident", 200, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(String), "FullName", "Full Name", 100, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(String), "ReorderBy", "ReorderBy", 300, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(String), "TreatmentInfo", "Description", 300, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(String), "OrderStatus", "Order Status", 200, true);

            //configure checkbox
            GridViewCheckBoxColumn checkBoxColumn = new GridViewCheckBoxColumn();
            // Setting ReadOnly to false here and AllowEditRow to true below are both needed before
            // a user can toggle the box. Making the minimum and maximum widths equal fixes the
            // column at 50.
            checkBoxColumn.Name = "IsChecked";
            checkBoxColumn.DataType = typeof(Boolean);
            checkBoxColumn.FieldName = "IsChecked";
            checkBoxColumn.ReadOnly = false;
            checkBoxColumn.Width = 50;
            checkBoxColumn.MaxWidth = 50;
            checkBoxColumn.MinWidth = 50;
            gridView.MasterTemplate.Columns.Add(checkBoxColumn);
            gridView.MasterTemplate.AllowEditRow = true;

            GroupDescriptor group = new GroupDescriptor();
            // The "{1}" format puts only the group value in each group header, leaving out the
            // column name.
            group.Format = "{1}";
            group.GroupNames.Add("AlcName", ListSortDirection.Ascending);
            gridView.MasterTemplate.GroupDescriptors.Add(group);

            gridView.Columns["TreatmentInfo"].WrapText = true;
            gridView.Columns["ReorderBy"].WrapText = true;
            // Sorts within each AlcName group by FullName. This still applies even though that
            // column is hidden two lines below.
            gridView.MasterTemplate.SortDescriptors.Add("AlcName", System.ComponentModel.ListSortDirection.Ascending);
            gridView.MasterTemplate.SortDescriptors.Add("FullName", System.ComponentModel.ListSortDirection.Ascending);
            gridView.Columns["FullName"].IsVisible = false;
            gridView.AllowSearchRow = true;
        }

        /// <summary>
        /// Returns the two wrapped text fields in the order TreatmentInfo, then ReorderBy.
        /// </summary>
        protected override IList<string> GetValues(RequestsReceivedInfo entity)
        {
            IList<String> items = new List<String>();
            items.Add(entity.TreatmentInfo);
            items.Add(entity.ReorderBy);
            return items;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion


    }
}
