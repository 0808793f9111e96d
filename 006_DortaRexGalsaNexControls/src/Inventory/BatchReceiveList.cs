/*
 * Collects inventory items whose count came out above the quantity on hand and shows one row per
 * item with its name, the surplus and an editable note. All the rows become entries of one
 * delivery. Items are added first and ShowItems then builds the rows. HasEmptyNote can gate
 * GetDelivery, which reads each note back by row index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Inventory
{
    /// <summary>
    /// The counted items found above their inventory, received as one delivery: each receives the
    /// difference between the count and its inventory, with a note.
    /// </summary>
    public class BatchReceiveList : Base
    {
        /// <summary>
        /// The order added is the row order that GetDelivery relies on.
        /// </summary>
        private readonly List<InventoryInfoInterface> _items = new List<InventoryInfoInterface>();
        private DataGridView gridItems;
        private DataGridViewTextBoxColumn colMedication;
        private DataGridViewTextBoxColumn colReceived;
        private DataGridViewTextBoxColumn colNote;

        public BatchReceiveList()
        {
            InitializeComponent();
            // Row i stays item i, as GetDelivery reads the notes back (a column sorted by its header put them on other items).
            foreach (DataGridViewColumn column in gridItems.Columns) column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        public void AddItem(InventoryInfoInterface item)
        {
            _items.Add(item);
        }

        public void ShowItems()
        {
            gridItems.Rows.Clear();
            foreach (var item in _items)
            {
                // The surplus is count minus current quantity, e.g. count 12 and current 9.5 give
                // "2.5". Every item must have a manual count.
                gridItems.Rows.Add(GetName(item), (item.ManualCount.Value - item.CurrentQuantity).ToString("0.###"), "");
            }
        }

        public bool HasEmptyNote()
        {
            // Commits a note still being typed; every row is checked, since this list has no
            // ticks.
            gridItems.EndEdit();
            return gridItems.Rows.Cast<DataGridViewRow>().Any(r => string.IsNullOrWhiteSpace(Convert.ToString(r.Cells[colNote.Index].Value)));
        }

        /// <summary>
        /// The delivery of every item; controlledSubstance tells whether a controlled medication is in it.
        /// </summary>
        public MedCheckDelivery GetDelivery(out bool controlledSubstance)
        {
            // Commits a note still being typed, so that it reaches its entry.
            gridItems.EndEdit();
            var alc = EnvironmentInfo.CurrentFacility;
            var delivery = MedCheckDelivery.Create(alc.GetALCGuid(), alc.TrackInventory, alc.RequireWitnessOnReceiveCtl, alc.RequireWitnessOnReceiveAll);
            // Every delivery built here names the inventory-adjustment supplier.
            delivery.SupplierGUID = new Guid(MedicationSupplier.INVENTORY_ADJUSTMENT_GUID);
            // Starts false and becomes true once any item is controlled; an empty list leaves it
            // false.
            controlledSubstance = false;
            for (var i = 0; i < _items.Count; i++)
            {
                // The same surplus that the row shows.
                var quantity = _items[i].ManualCount.Value - _items[i].CurrentQuantity;
                var note = Convert.ToString(gridItems.Rows[i].Cells[colNote.Index].Value);
                var med = _items[i] as MedInventoryInfo;
                var stock = _items[i] as StockInventoryInfo;
                if (med != null)
                {
                    delivery.AddEntry(med.MedicationName, med.PharmacyRXCode, med.TreatmentGUID, null, med.PatientGUID, quantity, false, null, 1, true, null, note);
                    controlledSubstance |= med.IsControlled;
                }
                else if (stock != null)
                {
                    delivery.AddStockEntry(stock.MedicationName, stock.Guid, quantity, stock.IsInventoryItem, note);
                    controlledSubstance |= stock.IsControlled;
                }
            }
            return delivery;
        }

        private static string GetName(InventoryInfoInterface item)
        {
            var med = item as MedInventoryInfo;
            // Any item that is not a med item is taken as a stock item.
            return med != null ? med.MedicationName + " - " + med.ResidentFullName : ((StockInventoryInfo)item).MedicationName;
        }

        private void InitializeComponent()
        {
            this.gridItems = new System.Windows.Forms.DataGridView();
            this.colMedication = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReceived = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            this.SuspendLayout();
            // 
            // gridItems
            // 
            this.gridItems.AllowUserToAddRows = false;
            this.gridItems.AllowUserToDeleteRows = false;
            this.gridItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colMedication, this.colReceived, this.colNote });
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItems.Name = "gridItems";
            this.gridItems.RowHeadersVisible = false;
            this.gridItems.TabIndex = 0;
            // 
            // colMedication
            // 
            this.colMedication.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colMedication.HeaderText = "Receive";
            this.colMedication.Name = "colMedication";
            this.colMedication.ReadOnly = true;
            // 
            // colReceived
            // 
            this.colReceived.HeaderText = "Quantity";
            this.colReceived.Name = "colReceived";
            this.colReceived.ReadOnly = true;
            this.colReceived.Width = 60;
            // 
            // colNote
            // 
            this.colNote.HeaderText = "Note";
            this.colNote.Name = "colNote";
            this.colNote.Width = 110;
            // 
            // BatchReceiveList
            // 
            this.Controls.Add(this.gridItems);
            this.Name = "BatchReceiveList";
            this.Size = new System.Drawing.Size(342, 335);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
