namespace DortaRex.GalsaNex.Controls.Forms
{
    using System;
    using System.Linq;
    using System.Windows.Forms;

    using BaseForms;
    using DortaRex.GalsaNex.Objects.Business;
    using Telerik.WinControls.Data;
    using Telerik.WinControls.UI;
    using Util;

    /// <summary>
    ///   Displayes a list of allowed stock orders.  This list may have items that are 
    ///   already on patient's list, but not scheduled on the current day. For this case
    ///   just display what's already scheduled and don't allow adding a second time.
    /// </summary>
    public partial class AddStockItemDialog : SkinnedFormBase
    {
        private PickListItem[] _allItems;
        System.Collections.Generic.List<PickListItem> _alreadyAddedItems;


        /// <summary>
        ///   Constructor
        /// </summary>
        public AddStockItemDialog()
        {
            this.InitializeComponent();
        }



        /// <summary>
        /// Only valid after ShowDialog has supplied the items, since _allItems is null before that.
        /// Picked rows are the ones the user checked in the grid.
        /// </summary>
        public PickListItem[] SelectedItems
        {
            get
            {
                return _allItems.Where(x => x.Picked == true).ToArray();
            }
        }

        /// <summary>
        ///   Displays the dialog.
        /// </summary>
        /// <param name="parentForm"></param>
        /// <param name="patientName"></param>
        /// <param name="stockItems"></param>
        /// <returns></returns>
        public DialogResult ShowDialog(Form parentForm, string patientName, PickListItem[] stockItems, System.Collections.Generic.List<PickListItem> alreadyAddedItems)
        {
            // Both lists must be set before binding and before btnDone_Click runs.
            // alreadyAddedItems must be non-null; an empty list blocks nothing.
            _allItems = stockItems;
            _alreadyAddedItems = alreadyAddedItems;
            this.Text = patientName + " - Record a $(Stock Item)";
            this.SetupGrid();
            this.BindData(_allItems);
            return base.ShowDialog(parentForm);
        }

        /// <summary>
        /// Columns and descriptors are appended on every call, so this runs once per dialog
        /// instance.
        /// </summary>
        private void SetupGrid()
        {
            RadGridViewHelper.AddGridTextColumn(this.grdStockItems, typeof(string), "Category", "Category", 150, true);
            RadGridViewHelper.AddGridBooleanColumn(this.grdStockItems, "Picked", " ", 30, false, false);
            RadGridViewHelper.AddGridTextColumn(this.grdStockItems, typeof(string), "TemplateTitle", "Title", 200, true);
            RadGridViewHelper.AddGridTextColumn(this.grdStockItems, typeof(string), "Description", "Drug/Order", 150, true);
            RadGridViewHelper.AddGridTextColumn(this.grdStockItems, typeof(string), "OrderType", "Type", 80, true);
            RadGridViewHelper.AddGridTextColumn(this.grdStockItems, typeof(string), "Details", "Details", 80, true);

            // Rows are grouped by Category and sorted by TemplateTitle within each group.
            var groupDesc = new GridGroupByExpression("Category format '{1}' GroupBy Category");
            var sortByCategory = new SortDescriptor("TemplateTitle", System.ComponentModel.ListSortDirection.Ascending);
            this.grdStockItems.MasterTemplate.GroupDescriptors.Add(groupDesc);
            this.grdStockItems.MasterTemplate.SortDescriptors.Add(sortByCategory);
        }

        private void BindData(PickListItem[] items)
        {
            this.grdStockItems.DataSource = items;
            this.grdStockItems.Refresh();
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            //
            // Check here if they've selected and already scheduled item.  If so display message
            // and leave the dialog open.
            //
            var duplicates = new System.Collections.Generic.List<PickListItem>();
            foreach (var item in this.SelectedItems)
            {
                // Duplicates are matched by TreatmentGUID, not by title.
                var match = _alreadyAddedItems.FirstOrDefault(x => x.TreatmentGUID == item.TreatmentGUID);
                if (match != null)
                {
                    duplicates.Add(item);
                }
            }

            if(duplicates.Count > 0)
            {
                // For two duplicates titled "A" and "B" the list reads "A\nB".
                string duplicateNames = String.Join("\n", duplicates.Select(x => x.TemplateTitle));
                string txtWarning = ("$(Stock Item(s)) : \n" + duplicateNames  + "\nhas already been selected and cannot be added a second time.");
                MessageBoxOK.ShowMessageBox("Warning", txtWarning, this.ParentForm);
                return;
            }
            // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
            this.DialogResult = DialogResult.OK;
        }
    }
}
