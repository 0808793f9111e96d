/*
 * Builds the grid of resident status changes, as a BaseListControl over ResidentStatusChangesList
 * and ResidentStatusChangeInfo. InitializeGridView adds text columns and an editable IsNoted
 * checkbox, groups rows by AlcName and sorts them by AlcName and then ChangeDateTime. Unlike the
 * sibling grids, FullName stays visible here. GetValues gives the base class each entity's
 * FullName. The constructor runs InitializeComponent, creating the components container that
 * Dispose releases.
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
    public class ResidentStatusChangesListControl : BaseListControl<ResidentStatusChangesList, ResidentStatusChangeInfo>
    {
        private IContainer components;

        public ResidentStatusChangesListControl()
        {
            InitializeComponent();
        }

        protected override void InitializeGridView(RadGridView gridView)
        {
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "AlcName", "Alc Name", 100, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "FullName", "Full Name", 100, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "ChangeDesc", "Changed From", 80, true);
            // ChangeDateTime is added as a string-typed text column, not through the date-time
            // column helper.
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "ChangeDateTime", "Changed On", 100, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "ChangedBy", "Changed By", 250, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Details", "Details", 250, true);

            // This checkbox is bound to IsNoted and is not read-only, and no width is set on it.
            GridViewCheckBoxColumn markedColumn = new GridViewCheckBoxColumn
            {
                Name = "IsNoted",
                DataType = typeof(bool),
                FieldName = "IsNoted",
                ReadOnly = false
            };

            gridView.MasterTemplate.Columns.Add(markedColumn);
            // Needed so the IsNoted checkbox can actually be changed in the grid.
            gridView.MasterTemplate.AllowEditRow = true;

            // Format "{1}" shows only the AlcName value in each group header.
            GroupDescriptor groupAlcDescriptor = new GroupDescriptor(new[] { new SortDescriptor("AlcName", ListSortDirection.Ascending) }) { Format = "{1}" };
            gridView.MasterTemplate.GroupDescriptors.Add(groupAlcDescriptor);

            // Inside each AlcName group, rows follow ChangeDateTime in ascending order. FullName
            // is not a sort key here.
            gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor("AlcName", ListSortDirection.Ascending));
            gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor("ChangeDateTime", ListSortDirection.Ascending));
            gridView.AllowSearchRow = true;
        }

        protected override IList<string> GetValues(ResidentStatusChangeInfo entity)
        {
            // Returns FullName, which is also a visible column in this grid.
            return new List<string> { entity.FullName };
        }

        protected override void Dispose(bool disposing)
        {
            // components comes from InitializeComponent and is disposed only when disposing is
            // true, while base.Dispose always runs.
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
