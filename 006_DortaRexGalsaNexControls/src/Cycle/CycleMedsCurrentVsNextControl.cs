/*
 * Splits a resident's medication orders into two grids by the cart's current and next cycle,
 * wrapping each order in a row object bound to the grid columns. Received quantities typed into
 * the next-cycle grid live in one dictionary keyed by order GUID, which the row wrappers read and
 * write, so the values outlast the rows that RebuildLists creates again after each load, update or
 * removal. While the code moves a selection itself, a _selecting flag keeps the grid row events
 * from reaching the owner; RebuildLists reports those changes itself afterwards. ALC has to be set
 * before SetPatientInfo, or no orders are loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Objects.Business;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Cycle
{
    /// <summary>
    /// Receives the order now selected, or null when that list has no current row.
    /// </summary>
    public delegate void CycleMedicationSelectionChanged(MedicationTreatment selectedMed);

    /// <summary>
    /// A resident's medication orders of the current cycle beside those of the next cycle (an
    /// order that runs through both stands in both lists). The next cycle's list takes the
    /// quantity received of each order; an order that needs review is flagged.
    /// </summary>
    public class CycleMedsCurrentVsNextControl : Base
    {
        /// <summary>
        /// One order in one of the lists; the received quantity is kept per order.
        /// </summary>
        private class CycleOrderRow
        {
            /// <summary>
            /// Gives the row access to the owner's quantity dictionary, so a value entered in one
            /// row object is still there after the lists are rebuilt.
            /// </summary>
            private readonly CycleMedsCurrentVsNextControl _owner;

            public CycleOrderRow(CycleMedsCurrentVsNextControl owner, MedicationTreatment order)
            {
                _owner = owner;
                Order = order;
            }

            public MedicationTreatment Order { get; }
            /// <summary>
            /// Bound to the image column: the flag picture for an order that needs review,
            /// otherwise no image.
            /// </summary>
            public Image Flag => Order.NeedsReview ? Resources.Flag : null;
            public string Description => Order.Description;
            /// <summary>
            /// An EndDateActual of DateTime.MaxValue counts as open-ended, so only the start date
            /// and the dash are shown.
            /// </summary>
            public string Dates => Order.StartDateActual.ToShortDateString() + " - " +
                                   (Order.EndDateActual == DateTime.MaxValue ? "" : Order.EndDateActual.ToShortDateString());

            public decimal ReceivedQty
            {
                // An order with no entry reads as 0.
                get { return _owner._receivedQty.TryGetValue(Order.GUID, out var qty) ? qty : 0; }
                set
                {
                    // Zero or a negative value removes the entry, so the dictionary holds only
                    // positive quantities and HasInfoAboutReceivedQty counts only those.
                    if (value > 0) _owner._receivedQty[Order.GUID] = value;
                    else _owner._receivedQty.Remove(Order.GUID);
                }
            }
        }

        private readonly Dictionary<Guid, decimal> _receivedQty = new Dictionary<Guid, decimal>();
        private List<MedicationTreatment> _orders = new List<MedicationTreatment>();
        private Guid _patientGuid;
        private Guid _medCartGuid;
        /// <summary>
        /// True during RebuildLists, so its own DataSource and CurrentRow changes do not raise the
        /// owner's events from the grid handlers.
        /// </summary>
        private bool _selecting;

        private SplitContainer splitCycles;
        private RadGridView gridCurrent;
        private RadGridView gridNext;
        private Label lblCurrent;
        private Label lblNext;

        public event CycleMedicationSelectionChanged CurrentMedicationSelectionChanged;
        public event CycleMedicationSelectionChanged NextMedicationSelectionChanged;
        public event CancelEventHandler CurrentMedAboutToBeChanged;
        public event CancelEventHandler NextMedAboutToBeChanged;

        public CycleMedsCurrentVsNextControl()
        {
            InitializeComponent();
            // Only the next-cycle grid gets the editable Received column.
            InitializeGrid(gridCurrent, false);
            InitializeGrid(gridNext, true);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AssistedLivingCenter ALC { get; set; }

        /// <summary>
        /// Loads the resident's medication orders and splits them by the cycles of the cart;
        /// Guid.Empty for the resident empties both lists. Received quantities entered for another
        /// resident are dropped.
        /// </summary>
        public void SetPatientInfo(Guid patientGuid, Guid medCartGuid)
        {
            // Same resident and cart: nothing is reloaded, and quantities entered so far are kept.
            if (patientGuid == _patientGuid && medCartGuid == _medCartGuid) return;

            _patientGuid = patientGuid;
            _medCartGuid = medCartGuid;
            _receivedQty.Clear();
            // Without ALC the cycle start dates cannot be read, so no orders are loaded.
            _orders = patientGuid == Guid.Empty || ALC == null
                ? new List<MedicationTreatment>()
                : MedicationTreatments.Get(patientGuid).ToList();
            RebuildLists(null, null);
        }

        /// <summary>
        /// Puts the saved version of an order in place of the old one (both lists are split
        /// again, as its dates may have changed). With selectInBothCycles the saved order becomes
        /// the selection of both lists, as after a merge, when it runs through both cycles.
        /// </summary>
        public void UpdateMedicationWithChangedVersion(MedicationTreatment oldOrder, MedicationTreatment savedOrder, bool selectInBothCycles)
        {
            if (oldOrder == null || savedOrder == null) return;

            // An order that is not in the list is ignored.
            int index = _orders.IndexOf(oldOrder);
            if (index < 0) return;
            _orders[index] = savedOrder;

            var current = SelectedOrder(gridCurrent);
            var next = SelectedOrder(gridNext);
            // A list that had the old order selected gets the saved version instead; any other
            // selection is kept.
            if (selectInBothCycles || current == oldOrder) current = savedOrder;
            if (selectInBothCycles || next == oldOrder) next = savedOrder;
            RebuildLists(current, next);
        }

        /// <summary>
        /// Takes out the order that was merged into another one.
        /// </summary>
        public void RemoveMergedOrder(MedicationTreatment order)
        {
            // An order that is not in the list leaves the lists, selections and quantities
            // unchanged.
            if (!_orders.Remove(order)) return;

            _receivedQty.Remove(order.GUID);
            var current = SelectedOrder(gridCurrent);
            var next = SelectedOrder(gridNext);
            // A list that had the removed order selected ends up with no selection.
            RebuildLists(current == order ? null : current, next == order ? null : next);
        }

        public bool HasFlagedOrdersInCurrentCycle()
        {
            // Reads only the current-cycle grid, so flagged orders that fall only in the next
            // cycle do not count.
            return RowsOf(gridCurrent).Any(r => r.Order.NeedsReview);
        }

        public bool HasInfoAboutReceivedQty()
        {
            return _receivedQty.Count > 0;
        }

        /// <summary>
        /// The orders of the next cycle with the quantity received of each, in list order.
        /// </summary>
        public List<Tuple<MedicationTreatment, decimal>> GetReceivedQty()
        {
            // Only rows now in the next-cycle grid with a positive quantity are returned, sorted
            // by description as bound. A quantity kept for an order that no longer falls in the
            // next cycle is not returned here, although HasInfoAboutReceivedQty still counts it.
            return RowsOf(gridNext).Where(r => r.ReceivedQty > 0)
                .Select(r => Tuple.Create(r.Order, r.ReceivedQty)).ToList();
        }

        public void ResetReceiveQty()
        {
            _receivedQty.Clear();
            // Refresh so the Received cells read 0 again from the emptied dictionary.
            gridNext.MasterTemplate.Refresh();
        }

        /// <summary>
        /// Both read ALC without a null check; RebuildLists uses them only after confirming that
        /// ALC is set.
        /// </summary>
        private DateTime StartOfCurrentCycle => ALC.CyclesInfo.GetCurrentCycleStartDate(_medCartGuid);
        private DateTime StartOfNextCycle => ALC.CyclesInfo.GetNextCycleStartDate(_medCartGuid);

        /// <summary>
        /// An order belongs to a cycle when it starts before the cycle's end and ends after its
        /// start.
        /// </summary>
        private static bool RunsIn(MedicationTreatment order, DateTime start, DateTime end)
        {
            // An order that ends exactly at a cycle's start, or starts exactly at its end, is
            // outside that cycle. With the current cycle starting on day 0, the next on day 30 and
            // 30 days per cycle, an order from day 10 to day 40 lands in both lists.
            return order.StartDateActual < end && order.EndDateActual > start;
        }

        private void RebuildLists(MedicationTreatment selectCurrent, MedicationTreatment selectNext)
        {
            // Remembered so that the owner is told only about selections that end up different, or
            // that were asked for.
            var previousCurrent = SelectedOrder(gridCurrent);
            var previousNext = SelectedOrder(gridNext);
            try
            {
                // Reset in finally, so an exception while binding cannot leave the row events
                // silenced.
                _selecting = true;
                if (_orders.Count == 0 || ALC == null)
                {
                    gridCurrent.DataSource = new List<CycleOrderRow>();
                    gridNext.DataSource = new List<CycleOrderRow>();
                }
                else
                {
                    var currentStart = StartOfCurrentCycle;
                    var nextStart = StartOfNextCycle;
                    // The current cycle ends where the next one starts; the next cycle ends
                    // AmountOfDaysInCycle days after its start.
                    var nextEnd = nextStart.AddDays(AssistedLivingCenter.CyclesInfoHolder.AmountOfDaysInCycle);
                    gridCurrent.DataSource = _orders.Where(o => RunsIn(o, currentStart, nextStart))
                        .OrderBy(o => o.Description).Select(o => new CycleOrderRow(this, o)).ToList();
                    gridNext.DataSource = _orders.Where(o => RunsIn(o, nextStart, nextEnd))
                        .OrderBy(o => o.Description).Select(o => new CycleOrderRow(this, o)).ToList();
                }
                // A null order, or one no longer in that grid, leaves the grid with no current
                // row.
                Select(gridCurrent, selectCurrent);
                Select(gridNext, selectNext);
            }
            finally
            {
                _selecting = false;
            }

            // The owner hears of every selection that differs from the one it had.
            if (SelectedOrder(gridCurrent) != previousCurrent || selectCurrent != null)
                CurrentMedicationSelectionChanged?.Invoke(SelectedOrder(gridCurrent));
            // A requested selection is reported even when it matches the previous one.
            if (SelectedOrder(gridNext) != previousNext || selectNext != null)
                NextMedicationSelectionChanged?.Invoke(SelectedOrder(gridNext));
        }

        private static IEnumerable<CycleOrderRow> RowsOf(RadGridView grid)
        {
            // A DataSource that is not a row list, as before the first bind, gives no rows.
            return (grid.DataSource as IEnumerable<CycleOrderRow>) ?? Enumerable.Empty<CycleOrderRow>();
        }

        private static MedicationTreatment SelectedOrder(RadGridView grid)
        {
            // Null when there is no current row or the row is not bound to a wrapper.
            return (grid.CurrentRow?.DataBoundItem as CycleOrderRow)?.Order;
        }

        private static void Select(RadGridView grid, MedicationTreatment order)
        {
            grid.CurrentRow = order == null ? null : grid.Rows.FirstOrDefault(r => (r.DataBoundItem as CycleOrderRow)?.Order == order);
        }

        private void InitializeGrid(RadGridView grid, bool withReceivedQty)
        {
            // Columns are bound by property name to the CycleOrderRow members.
            grid.MasterTemplate.AutoGenerateColumns = false;
            grid.MasterTemplate.AllowAddNewRow = false;
            grid.MasterTemplate.AllowDeleteRow = false;
            grid.MasterTemplate.ShowRowHeaderColumn = false;
            grid.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            grid.ShowGroupPanel = false;
            grid.MasterTemplate.Columns.Add(new GridViewImageColumn("Flag") { HeaderText = "", Width = 24, ReadOnly = true });
            grid.MasterTemplate.Columns.Add(new GridViewTextBoxColumn("Description") { HeaderText = "Order", Width = 200, ReadOnly = true });
            grid.MasterTemplate.Columns.Add(new GridViewTextBoxColumn("Dates") { HeaderText = "Dates", Width = 120, ReadOnly = true });
            if (withReceivedQty)
            {
                // This is the only column not marked read-only; an edit passes through the
                // ReceivedQty setter into the dictionary.
                grid.MasterTemplate.Columns.Add(new GridViewDecimalColumn("ReceivedQty") { HeaderText = "Received", Width = 70 });
            }
            grid.MasterTemplate.AllowEditRow = withReceivedQty;
        }

        private void OnCurrentRowChanging(object sender, CurrentRowChangingEventArgs e)
        {
            // Moves made by RebuildLists are not offered to the owner for cancelling.
            if (_selecting) return;
            var args = new CancelEventArgs();
            (sender == gridCurrent ? CurrentMedAboutToBeChanged : NextMedAboutToBeChanged)?.Invoke(this, args);
            // Setting Cancel on the args lets the owner keep the grid on its present row.
            e.Cancel = args.Cancel;
        }

        private void OnCurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            if (_selecting) return;
            // Both grids share these handlers; the sender decides which event is raised.
            if (sender == gridCurrent)
                CurrentMedicationSelectionChanged?.Invoke(SelectedOrder(gridCurrent));
            else
                NextMedicationSelectionChanged?.Invoke(SelectedOrder(gridNext));
        }

        private void InitializeComponent()
        {
            this.splitCycles = new System.Windows.Forms.SplitContainer();
            this.gridCurrent = new Telerik.WinControls.UI.RadGridView();
            this.gridNext = new Telerik.WinControls.UI.RadGridView();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.lblNext = new System.Windows.Forms.Label();
            this.splitCycles.Panel1.SuspendLayout();
            this.splitCycles.Panel2.SuspendLayout();
            this.splitCycles.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitCycles
            // 
            this.splitCycles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitCycles.Name = "splitCycles";
            this.splitCycles.Panel1.Controls.Add(this.gridCurrent);
            this.splitCycles.Panel1.Controls.Add(this.lblCurrent);
            this.splitCycles.Panel2.Controls.Add(this.gridNext);
            this.splitCycles.Panel2.Controls.Add(this.lblNext);
            this.splitCycles.Size = new System.Drawing.Size(812, 133);
            this.splitCycles.SplitterDistance = 406;
            // 
            // lblCurrent
            // 
            this.lblCurrent.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCurrent.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Text = "Current Cycle";
            // 
            // lblNext
            // 
            this.lblNext.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNext.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.lblNext.Name = "lblNext";
            this.lblNext.Text = "Next Cycle";
            // 
            // gridCurrent
            // 
            this.gridCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCurrent.Name = "gridCurrent";
            this.gridCurrent.TabIndex = 0;
            this.gridCurrent.CurrentRowChanging += new Telerik.WinControls.UI.CurrentRowChangingEventHandler(this.OnCurrentRowChanging);
            this.gridCurrent.CurrentRowChanged += new Telerik.WinControls.UI.CurrentRowChangedEventHandler(this.OnCurrentRowChanged);
            // 
            // gridNext
            // 
            this.gridNext.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridNext.Name = "gridNext";
            this.gridNext.TabIndex = 1;
            this.gridNext.CurrentRowChanging += new Telerik.WinControls.UI.CurrentRowChangingEventHandler(this.OnCurrentRowChanging);
            this.gridNext.CurrentRowChanged += new Telerik.WinControls.UI.CurrentRowChangedEventHandler(this.OnCurrentRowChanged);
            // 
            // CycleMedsCurrentVsNextControl
            // 
            this.Controls.Add(this.splitCycles);
            this.Name = "CycleMedsCurrentVsNextControl";
            this.Size = new System.Drawing.Size(812, 133);
            this.splitCycles.Panel1.ResumeLayout(false);
            this.splitCycles.Panel2.ResumeLayout(false);
            this.splitCycles.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
