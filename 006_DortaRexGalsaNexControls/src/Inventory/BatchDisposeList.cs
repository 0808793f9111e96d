/*
 * Collects inventory items whose count came out short and shows one row per item: a tick, the
 * quantity to dispose, and reason, method and note cells. The ticked rows are then turned into
 * witnessed dispositions. Callers add every item, call ShowItems, and may check SelectedCount and
 * HasEmptyNote before GetDispositions. Rows and items are paired by index, so the row order must
 * stay the order in which items were added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Inventory
{
    /// <summary>
    /// The counted items found below their inventory, each disposed of (when ticked) by the
    /// difference, with its reason, method and note.
    /// </summary>
    public class BatchDisposeList : Base
    {
        /// <summary>
        /// Kept in the order added; row i of the grid is item i.
        /// </summary>
        private readonly List<InventoryInfoInterface> _items = new List<InventoryInfoInterface>();
        private DataGridView gridItems;
        private DataGridViewCheckBoxColumn colSelected;
        private DataGridViewTextBoxColumn colMedication;
        private DataGridViewTextBoxColumn colDisposed;
        private DataGridViewComboBoxColumn colReason;
        private DataGridViewComboBoxColumn colMethod;
        private DataGridViewTextBoxColumn colNote;

        public BatchDisposeList()
        {
            InitializeComponent();
            // Mono's grid makes its form's BindingContext on its first combo edit and rebinds, which ends that edit at once,
            // storing the first reason's or method's ID; with its own context the list stays open, on the click itself.
            gridItems.BindingContext = new BindingContext();
            // A cell enters edit as soon as it gets focus, so a tick or a combo responds to the
            // first click.
            gridItems.EditMode = DataGridViewEditMode.EditOnEnter;
            // Row i stays item i, as GetDispositions reads them back (a column sorted by its header put the ticks, reasons and methods on other items).
            foreach (DataGridViewColumn column in gridItems.Columns) column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        public void AddItem(InventoryInfoInterface item)
        {
            _items.Add(item);
        }

        public void ShowItems()
        {
            var alc = EnvironmentInfo.CurrentFacility;
            // Display and value are the same property, so a cell holds the reason text itself,
            // which GetDispositions stores as it is. ToList is used because a combo column's
            // DataSource must be a list.
            colReason.DisplayMember = colReason.ValueMember = "MedDestructionReason";
            colReason.DataSource = alc.GetMedDestructionReasonList().ToList();
            colMethod.DisplayMember = colMethod.ValueMember = "MedDestructionMethod";
            colMethod.DataSource = alc.GetMedDestructionMethodList().ToList();
            gridItems.Rows.Clear();
            foreach (var item in _items)
            {
                var med = item as MedInventoryInfo;
                // A med item shows its medication and resident; any other item is taken as a stock
                // item.
                var name = med != null ? med.MedicationName + " - " + med.ResidentFullName : ((StockInventoryInfo)item).MedicationName;
                // Each row starts ticked, with reason and method empty. Its quantity is current
                // minus count with up to three decimals, e.g. 10 - 7.5 gives "2.5". Every item
                // must have a manual count.
                gridItems.Rows.Add(true, name, (item.CurrentQuantity - item.ManualCount.Value).ToString("0.###"), null, null, "");
            }
        }

        public int SelectedCount
        {
            get
            {
                // Commits the cell being edited, so a tick that was just clicked is counted.
                gridItems.EndEdit();
                return gridItems.Rows.Cast<DataGridViewRow>().Count(IsSelected);
            }
        }

        public bool HasEmptyNote()
        {
            gridItems.EndEdit();
            // Only ticked rows are checked, and a note of nothing but spaces counts as empty.
            return gridItems.Rows.Cast<DataGridViewRow>().Any(r => IsSelected(r) && string.IsNullOrWhiteSpace(Convert.ToString(r.Cells[colNote.Index].Value)));
        }

        /// <summary>
        /// One disposition, witnessed, for each ticked item.
        /// </summary>
        public List<MedDisposition> GetDispositions(UserIdentity witness)
        {
            gridItems.EndEdit();
            var dispositions = new List<MedDisposition>();
            // Loops over the items and indexes the rows, so ShowItems must have run after the last
            // AddItem.
            for (var i = 0; i < _items.Count; i++)
            {
                var row = gridItems.Rows[i];
                if (!IsSelected(row))
                {
                    continue;
                }
                var med = _items[i] as MedInventoryInfo;
                var stock = _items[i] as StockInventoryInfo;
                // A med item gives its treatment and resident; a stock item has no resident, so
                // Guid.Empty is passed.
                var disposition = med != null
                    ? MedDisposition.Create(med.TreatmentGUID, med.PatientGUID, true, med.IsControlled)
                    : MedDisposition.Create(stock.Guid, Guid.Empty, stock.IsInventoryItem, stock.IsControlled);
                disposition.SetWitness(witness);
                // The same difference that the Quantity column shows.
                disposition.DestroyedQuantity = _items[i].CurrentQuantity - _items[i].ManualCount.Value;
                // A combo cell that was never set is null, and Convert.ToString turns null into an
                // empty string.
                disposition.Reason = Convert.ToString(row.Cells[colReason.Index].Value);
                disposition.Method = Convert.ToString(row.Cells[colMethod.Index].Value);
                disposition.AdjustNote = Convert.ToString(row.Cells[colNote.Index].Value);
                disposition.DestructionDate = DateTime.Now;
                dispositions.Add(disposition);
            }
            return dispositions;
        }

        private bool IsSelected(DataGridViewRow row)
        {
            // Only a boxed true counts; a null cell (never touched) or false is not selected.
            return true.Equals(row.Cells[colSelected.Index].Value);
        }

        private void InitializeComponent()
        {
            this.gridItems = new System.Windows.Forms.DataGridView();
            this.colSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colMedication = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDisposed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReason = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colMethod = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            this.SuspendLayout();
            // 
            // gridItems
            // 
            this.gridItems.AllowUserToAddRows = false;
            this.gridItems.AllowUserToDeleteRows = false;
            this.gridItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colSelected, this.colMedication, this.colDisposed, this.colReason, this.colMethod, this.colNote });
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItems.Name = "gridItems";
            this.gridItems.RowHeadersVisible = false;
            this.gridItems.TabIndex = 0;
            // 
            // colSelected
            // 
            this.colSelected.HeaderText = "";
            this.colSelected.Name = "colSelected";
            this.colSelected.Width = 24;
            // 
            // colMedication
            // 
            this.colMedication.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colMedication.HeaderText = "Dispose";
            this.colMedication.Name = "colMedication";
            this.colMedication.ReadOnly = true;
            // 
            // colDisposed
            // 
            this.colDisposed.HeaderText = "Quantity";
            this.colDisposed.Name = "colDisposed";
            this.colDisposed.ReadOnly = true;
            this.colDisposed.Width = 60;
            // 
            // colReason
            // 
            this.colReason.HeaderText = "Reason";
            this.colReason.Name = "colReason";
            this.colReason.Width = 100;
            // 
            // colMethod
            // 
            this.colMethod.HeaderText = "Method";
            this.colMethod.Name = "colMethod";
            this.colMethod.Width = 100;
            // 
            // colNote
            // 
            this.colNote.HeaderText = "Note";
            this.colNote.Name = "colNote";
            this.colNote.Width = 100;
            // 
            // BatchDisposeList
            // 
            this.Controls.Add(this.gridItems);
            this.Name = "BatchDisposeList";
            this.Size = new System.Drawing.Size(547, 335);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
