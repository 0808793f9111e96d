/*
 * Shows medication delivery items for the current facility in a Telerik grid, grouped by resident
 * or by room and sorted by medication description inside each group. Each FillList overload loads
 * treatments by cart or by supplier, wraps them into a list keyed by Guid, drops items a
 * restricted user may not receive, rebuilds the group and sort descriptors, binds a copy of the
 * values and then links every item back to its grid row. That link lets MarkItemAsReceived resize
 * rows later, while FilterList, ShowReceivedItems and Sync change row visibility in place.
 * SetSortOrder switches the group field, the visible name column and the group comparer together;
 * the constructor starts in resident order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business.Security;

using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.UserControls
{
    public partial class MedDeliveryList: UserControl
    {
        /// <summary>
        /// Orders groups by the RoomForSorting value of each group's first row, not by the
        /// displayed RoomAndResident text; it is installed only while grouping by room.
        /// </summary>
        private class GroupComparerForRoom: IComparer<Group<GridViewRowInfo>>
        {
            public int Compare(Group<GridViewRowInfo> x, Group<GridViewRowInfo> y)
            {
                // An empty group, or a first row not bound to a MedDeliveryItem, gives null, which
                // becomes an empty string and so sorts ahead of any non-empty room in ascending
                // order.
                string valueX = (x.FirstOrDefault()?.DataBoundItem as MedDeliveryItem)?.RoomForSorting;
                if (valueX == null)
                    valueX = "";

                string valueY = (y.FirstOrDefault()?.DataBoundItem as MedDeliveryItem)?.RoomForSorting;
                if (valueY == null)
                    valueY = "";

                // Culture-sensitive comparison of the two keys; negative when x's room comes
                // first.
                int r = valueX.CompareTo(valueY);

                // Only DataGroup carries a descriptor; for example rooms "A" and "B" give -1
                // ascending and 1 once negated for descending.
                if (x is DataGroup gr)
                {
                    //revert sort for groups with Descending order
                    if (gr.GroupDescriptor.GroupNames.FirstOrDefault()?.Direction == ListSortDirection.Descending)
                        r *= -1;
                }

                return r;
            }
        }

        /// <summary>
        /// Raised with the clicked row's MedTreatmentInfo as sender and null event args.
        /// </summary>
        public event EventHandler DoubleClickEvent;

        /// <summary>
        /// Value names double as column names: ToString() of the chosen value is the group field
        /// used in RebildSortAndGroupDescriptor.
        /// </summary>
        public enum InnerSortOrder { Resident, RoomAndResident }

        private readonly GridViewTextBoxColumn medicationColumn;
        private readonly GridViewTextBoxColumn strengthColumn;
        /// <summary>
        /// Items keyed by the Guid that MarkItemAsReceived looks up; the grid is bound to a
        /// separate List copy of the values, so later changes to this collection do not add or
        /// remove grid rows.
        /// </summary>
        private SortedList<Guid, MedDeliveryItem> complexList;
        private InnerSortOrder _sortByField;
        private GroupComparerForRoom _groupComparer = new GroupComparerForRoom();
        /// <summary>
        /// The grid's own comparer, kept so resident grouping can return to it after room grouping
        /// replaced it.
        /// </summary>
        private IComparer<Group<GridViewRowInfo>> _defaultComparer;

        public MedDeliveryList()
        {
            InitializeComponent();

            // Overrides the designer's true value so groups load collapsed; ExpandGroups switches
            // auto-expand back on.
            gridList.MasterTemplate.AutoExpandGroups = false;

            RadGridViewHelper.AddGridImageColumn(gridList, "StatusFlag", string.Empty, 50, 50);
            RadGridViewHelper.AddGridImageColumn(gridList, "FlagPicture", string.Empty, 50, 50);
            RadGridViewHelper.AddGridTextColumn(gridList, typeof(string), "Resident", "Resident", 10, true);
            medicationColumn = RadGridViewHelper.AddGridTextColumn(gridList, typeof(string), "Description", "Medication", 210, true);
            strengthColumn = RadGridViewHelper.AddGridTextColumn(gridList, typeof(string), "DrugStrength", "Strength", 80, true);
            RadGridViewHelper.AddGridTextColumn(gridList, typeof(string), "GiveUnits", "Units", 80, true);
            RadGridViewHelper.AddGridTextColumn(gridList, typeof(string), "RXCode", "RX #", 100, true);
            RadGridViewHelper.AddGridTextColumn(gridList, typeof(string), "SupplierName", "Source", 100, true);
            
            // Its name matches InnerSortOrder.RoomAndResident so it can serve as the group field;
            // SetSortOrder shows it only in room order.
            RadGridViewHelper.AddGridTextColumn(gridList, typeof(string), "RoomAndResident", "Room", 10, true);

            // The same facility flag asks both loaders for packaged quantity.
            if (EnvironmentInfo.CurrentFacility.ReorderQuantityEnabled)
            {
                RadGridViewHelper.AddGridTextColumn(gridList, typeof(DateTime), "LastOrderedDate", "Last\r\nOrdered", 70, true, $"{{0:{DateFormat.ShortDateFormat}}}");
                RadGridViewHelper.AddGridTextColumn(gridList, typeof(string), "LastOrderedQtyString", "Qty\r\nOrdered", 50, true, "{0:0.0##}");
            }

            //StatusFlag and FlagPicture are defined as wide columns(size of the large icon)
            //no need of reserving space for them, because of autosizing or other columns will reduce StatusFlag columns
            gridList.Columns["StatusFlag"].Width = 20;
            gridList.Columns["FlagPicture"].Width = 20;
            // Stays hidden until ShowReceivedItems(true) shows it.
            gridList.Columns["FlagPicture"].IsVisible = false;

            // Read before SetSortOrder below can replace the comparer.
            _defaultComparer = gridList.MasterTemplate.GroupComparer;

            // Also builds the first group and sort descriptors.
            this.SetSortOrder(true);
        }

        /// <summary>
        /// Method fills list and bind it with grid view
        /// </summary>
        /// <param name="prn">Filter (true - prn treatments, false - any other treatments)</param>
        public void FillList(bool prn)
        {
            // The null cart is passed on to the loader as its cart filter.
            FillList(null, prn);
        }

        /// <summary>
        /// Method fills list and bind it with grid view filtering it by cart
        /// </summary>
        /// <param name="prn">Filter (true - prn treatments, false - any other treatments)</param>
        public void FillList(Guid? selectedCart, bool prn)
        {
            bool getPackaggedQuantity = EnvironmentInfo.CurrentFacility.ReorderQuantityEnabled;

            complexList = MedDeliveryItem.WrapMedTreatmentList(
                MedTreatmentList.GetForALCWithFilterByCart(
                    EnvironmentInfo.CurrentFacility.OrganizationId,
                    true,
                    prn,
                    true,
                    selectedCart,
                    getPackaggedQuantity)
            );

            // Filtering runs before binding, so removed items never become rows and
            // MarkItemAsReceived finds no key for them.
            RemoveRowsTheUserMayNotView();

            // Descriptors are set before the new data source is assigned, so the rows bind under
            // the current grouping.
            RebildSortAndGroupDescriptor();
            gridList.MasterTemplate.DataSource = new List<MedDeliveryItem>(complexList.Values);

            // Must follow binding, because it walks the rows created from the new data source.
            AttachRelatedObjects();
        }

        private void RemoveRowsTheUserMayNotView()
        {
            if (UserIdentity.LoggedInUser.IsRestrictedUser)
            {
                // Walks backward so RemoveAt(i) never shifts an index still to be visited.
                for (int i = complexList.Count - 1; i >= 0; i--)
                {
                    var medInfor = complexList.Values[i];
                    // Each item is checked against its patient and cart for the ReceiveMeds right;
                    // unrestricted users keep every item.
                    if (!UserIdentity.LoggedInUser.IsAllowed(
                            global::GalsaNex.Security.SecurityRight.ReceiveMeds,
                            medInfor.PatientGuid,
                            medInfor.CartGuid,
                            null))
                    {
                        complexList.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Method fills list and bind it with grid view filtering it by supplier
        /// </summary>
        /// <param name="prn">Filter (true - prn treatments, false - any other treatments)</param>
        public void FillList(Guid supplierGUID, bool prn, bool getExpectedPkgCount)
        {
            bool getPackaggedQuantity = EnvironmentInfo.CurrentFacility.ReorderQuantityEnabled;

            complexList = MedDeliveryItem.WrapMedTreatmentList(
                MedTreatmentList.GetForALCWithSupplierFilter(
                    EnvironmentInfo.CurrentFacility.OrganizationId,
                    true,
                    supplierGUID,
                    prn,
                    getExpectedPkgCount,
                    getPackaggedQuantity));

            RemoveRowsTheUserMayNotView();

            RebildSortAndGroupDescriptor();
            gridList.MasterTemplate.DataSource = new List<MedDeliveryItem>(complexList.Values);

            AttachRelatedObjects();
        }

        public void ArrangeColumnsForCycleFill()
        {
            // Strength becomes 45 wide and medication 155 (200 - 45); strength is then moved to
            // sit right after medication.
            strengthColumn.Width = 45;
            medicationColumn.Width = 200 - strengthColumn.Width;

            gridList.Columns.RemoveAt(strengthColumn.Index);
            gridList.Columns.Insert(medicationColumn.Index + 1, strengthColumn);
        }

        public void ExpandGroups()
        {
            this.gridList.MasterTemplate.AutoExpandGroups = true;
        }

        public MedTreatmentInfo Treatment
        {
            get
            {
                // Returns null when the grid has no rows or the current row is not bound to a
                // MedDeliveryItem.
                if (gridList.RowCount == 0)
                {
                    return null;
                }
                else
                {
                    var item = gridList.CurrentRow.DataBoundItem as MedDeliveryItem;
                    if (item != null)
                        return item.WrappedMedTreatmentInfo;
                    else
                        return null;
                }
            }
        }

        /// <summary>
        /// With onlyInventoried false every row becomes visible; otherwise only rows whose
        /// treatment tracks inventory, plus rows with no MedDeliveryItem, stay visible.
        /// </summary>
        public void FilterList(bool onlyInventoried)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Suspended while visibility changes; the finally block resumes updates and resets
                // the cursor even if the loop throws.
                gridList.SuspendUpdate();

                foreach (GridViewRowInfo vr in gridList.Rows)
                {
                    var item = vr.DataBoundItem as MedDeliveryItem;
                    vr.IsVisible = !onlyInventoried || item == null || item.WrappedMedTreatmentInfo.TrackInventory;
                }
            }
            finally
            {
                gridList.ResumeUpdate(true);
                // Lets pending messages, such as the grid's repaint, run before the cursor returns
                // to default.
                Application.DoEvents();
                Cursor = Cursors.Default;
            }
        }

        private void GridListCellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            // Only data cells raise DoubleClickEvent; other sender types fail this test and do
            // nothing.
            if (sender is GridDataCellElement)
            {
                var item = ((sender as GridDataCellElement).RowInfo.DataBoundItem as MedDeliveryItem);
                if (DoubleClickEvent != null && item != null)
                {
                    DoubleClickEvent(item.WrappedMedTreatmentInfo, null);
                }
            }
        }

        private void GridListCellFormatting(object sender, CellFormattingEventArgs e)
        {
            var medDeliveryItem = e.CellElement.RowElement.RowInfo.DataBoundItem as MedDeliveryItem;

            if (e.CellElement is GridDataCellElement && medDeliveryItem != null)
            {
                e.CellElement.ForeColor = DefineCellColor(medDeliveryItem);
            }
        }

        /// <summary>
        /// Color encodes two flags: controlled meds are Red with an RX code and IndianRed without;
        /// others are Black with one and Gray without. A whitespace-only RX code counts as none.
        /// </summary>
        private Color DefineCellColor(MedDeliveryItem medDeliveryItem)
        {
            if (medDeliveryItem.WrappedMedTreatmentInfo.IsControlled)
            {
                if (!string.IsNullOrWhiteSpace(medDeliveryItem.RXCode))
                    return Color.Red;
                else
                    return Color.IndianRed;
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(medDeliveryItem.RXCode))
                    return Color.Black;
                else
                    return Color.Gray;
            }
        }

        private void MedDeliveryListSizeChanged(object sender, EventArgs e)
        {
            // Keeps the panel and grid matched to the control's size on top of their Fill docking.
            gridPanel.Size = this.Size;
            gridList.Size = this.Size;
        }

        /// <summary>
        /// Rows get height 1 only when received and hideFromList are both true; every other
        /// combination sets -1.
        /// </summary>
        public void MarkItemAsReceived(Guid medCheckEntryGuid, bool received, bool hideFromList)
        {
            try
            {
                // An unknown Guid throws KeyNotFoundException, caught below so the call does
                // nothing; Received is set before the row lookup, so it sticks even when no row is
                // linked.
                MedDeliveryItem item = this.complexList[medCheckEntryGuid];
                item.Received = received;

                GridViewDataRowInfo rowToChange = item.RelatedObject as GridViewDataRowInfo;

                if (rowToChange != null)
                {
                    if (!hideFromList || !received)
                    {
                        rowToChange.Height = -1;
                    }
                    else
                    {
                        rowToChange.Height = 1;
                    }
                }
            }
            catch (KeyNotFoundException) { }
        }

        internal bool ContainsPatient(Guid patientGuid)
        {
            // Scans the list bound by the last FillList for any item of this patient.
            foreach (MedDeliveryItem item in gridList.MasterTemplate.DataSource as List<MedDeliveryItem>)
            {
                if (item.PatientGuid == patientGuid)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Shows / hides medications that has been received
        /// </summary>
        /// <param name="showReceived"></param>
        public void ShowReceivedItems(bool showReceived)
        {
            // The FlagPicture column follows the same switch; with showReceived false, received
            // rows are hidden and the rest shown.
            this.gridList.Columns["FlagPicture"].IsVisible = showReceived;

            for (int i = 0; i < this.gridList.Rows.Count; i++)
            {
                var medDeliveryItem = this.gridList.Rows[i].DataBoundItem as MedDeliveryItem;
                this.gridList.Rows[i].IsVisible = showReceived || !medDeliveryItem.Received;
            }
        }

        internal List<MedDeliveryItem> GetNotSelectedMeds(MedCheckEntries includedEntries)
        {
            // Works on a copy so complexList keeps every item; IncludedItem also sets Received on
            // each item it checks.
            List<MedDeliveryItem> medDeliveryItemList = new List<MedDeliveryItem>(complexList.Values);
            for (int i = 0; i < medDeliveryItemList.Count; i++)
            {
                if (IncludedItem(medDeliveryItemList[i], includedEntries))
                {
                    // The i-- after RemoveAt makes the loop revisit this index, so the item that
                    // slid into it is not skipped.
                    medDeliveryItemList.RemoveAt(i--);
                }
            }
            return medDeliveryItemList;
        }

        public void Sync(MedCheckEntries list)
        {
            // Hides rows whose treatment appears in the entries and shows the rest, updating each
            // item's Received flag through IncludedItem.
            for (var i = 0; i < this.gridList.Rows.Count; i++)
            {
                var medDeliveryItem = this.gridList.Rows[i].DataBoundItem as MedDeliveryItem;
                this.gridList.Rows[i].IsVisible = !IncludedItem(medDeliveryItem, list);
            }
        }

        private void AttachRelatedObjects()
        {
            //clear height enlargement fix
            foreach (GridViewRowInfo row in gridList.Rows)
            {
                // MinHeight is reset on every row before each item is linked to its row through
                // RelatedObject, which MarkItemAsReceived reads.
                row.MinHeight = 0;

                var medDeliveryItem = row.DataBoundItem as MedDeliveryItem;

                if (medDeliveryItem != null)
                    medDeliveryItem.RelatedObject = row;
            }
        }

        private bool IncludedItem(MedDeliveryItem item, MedCheckEntries list)
        {
            for (int j = 0; j < list.Count; j++)
            {
                var entry = list[j];
                // Entries with an empty TreatmentGuid never match any item.
                if (!entry.TreatmentGuid.Equals(Guid.Empty))
                {
                    if (item.TreatmentGuid.Equals(entry.TreatmentGuid))
                    {
                        // The first match sets Received true and stops; no match sets it false, so
                        // the flag reflects only the latest entries.
                        item.Received = true;
                        return true;
                    }
                }
            }

            item.Received = false;
            return false;
        }

        /// <summary>
        /// Method sets sort and group fields
        /// </summary>
        /// <param name="orderByResident">True - sorts by 'resident', otherwise false - sorts by 'room'</param>
        public void SetSortOrder(bool orderByResident)
        {
            this._sortByField = orderByResident ? InnerSortOrder.Resident : InnerSortOrder.RoomAndResident;

            this.gridList.Columns["RoomAndResident"].IsVisible = !orderByResident;
            this.gridList.Columns["Resident"].IsVisible = orderByResident;

            //for better sorting for different languages by room
            gridList.MasterTemplate.GroupComparer = 
                _sortByField == InnerSortOrder.RoomAndResident ? 
                    (IComparer<Group<GridViewRowInfo>>)_groupComparer : 
                    (IComparer<Group<GridViewRowInfo>>)_defaultComparer;

            // Regroups the rows now bound, using the new field and comparer.
            RebildSortAndGroupDescriptor();
        }

        private void RebildSortAndGroupDescriptor()
        {
            gridList.MasterTemplate.GroupDescriptors.Clear();
            gridList.MasterTemplate.SortDescriptors.Clear();

            // A single group level on the selected field, ascending.
            gridList.MasterTemplate.GroupDescriptors.Add(new GroupDescriptor()
            { 
                Format = "{1}",                
                GroupNames = { new SortDescriptor(_sortByField.ToString(), ListSortDirection.Ascending) }
            });

            // Inside each group rows sort by medication description.
            gridList.MasterTemplate.SortDescriptors.Add(new SortDescriptor("Description", ListSortDirection.Ascending));
        }

        private void MnuExpandAllClick(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Expands every group; the wait cursor is reset in finally even if this throws.
                this.gridList.MasterTemplate.ExpandAll();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void MnuCollapseAllClick(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Collapses every group, with the same cursor handling as expanding.
                this.gridList.MasterTemplate.CollapseAll();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
    }
}
