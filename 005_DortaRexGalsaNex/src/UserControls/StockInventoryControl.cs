/*
 * Shows the facility's stock medications in a grid and runs three modes on it: browsing, blind
 * count (reconciliation) and receiving meds. The _state field selects the mode, and
 * UpdateViewByState applies it by switching button groups and grid columns. In a blind count, the
 * user types a manual count for each row. Reconcile compares these counts with the system counts,
 * logs failed attempts, and after enough failures shows the system count. A match opens the
 * acknowledgment control, whose credential check logs the attempt and one inventory record per
 * row. Receiving meds turns the typed quantities into a check-in for the chosen supplier. A static
 * snapshot lets a blind count be paused and resumed by any instance in the same process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.UserControls.Controls;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.UserControls
{
    public partial class StockInventoryControl : UserControl
    {
        /// <summary>
        /// Bound to the name "HiddenValue" but also captioned "System Count". It is visible only
        /// during a blind count, in place of _currentColumn, until ToggleSystemCountColumns swaps
        /// the two.
        /// </summary>
        private GridViewTextBoxColumn _hiddenColumn;
        /// <summary>
        /// The real CurrentQuantity column. UpdateViewByState shows it in browse and receive modes
        /// when the user may see quantities. During a blind count, only ToggleSystemCountColumns
        /// shows it.
        /// </summary>
        private GridViewTextBoxColumn _currentColumn;
        private GridViewTextBoxColumn _cycleColumn;
        /// <summary>
        /// The one column the user types into. Blind count and receive mode share it, and only its
        /// header text changes between them. A null cell means "not entered yet", and
        /// EnableReconcileButton depends on that.
        /// </summary>
        private GridViewTextBoxColumn _manualColumn;
        /// <summary>
        /// True only when the user holds both the quick-adjust and shift-change rights.
        /// ToggleSystemCountColumns uses it to decide whether the Quick-Adjust button may be
        /// enabled.
        /// </summary>
        private bool _userHasRightOnQuickAdjust;
        private bool _userHasRightToSeeQuantity;

        /// <summary>
        /// Modes of the control. The integer values are compared in UpdateViewByState, so
        /// reordering the members does not change behaviour there.
        /// </summary>
        private enum InnerState
        {
            Information,
            Reconcilation,
            ReceivingMeds
        }

        private InnerState _state = InnerState.Information;
        /// <summary>
        /// Set once the supplier list has been assigned, so the list is fetched at most once for
        /// each control instance.
        /// </summary>
        private bool _sourcesLoaded;
        private AssistedLivingCenter _alc;
        /// <summary>
        /// Number of failed reconcile attempts in the current blind count. It is reset when a count
        /// starts, increased by Reconcile(true), and may be replaced by a server-side count after
        /// the first failure.
        /// </summary>
        private int _failedCount;

        /// <summary>
        /// Static, so it is shared by every instance of this control and outlives any single one.
        /// It maps each row's Guid to its manual count, or to null where nothing was entered.
        /// FinishLater fills it, and LoadStoredReconciliation consumes it and sets it back to null.
        /// </summary>
        private static Dictionary<Guid, decimal?> _savedList;
        /// <summary>
        /// DateFetched of the grid's list at the moment of the snapshot. It is shown as a time in
        /// the resume prompt.
        /// </summary>
        private static DateTime _dateFetched;

        public StockInventoryControl()
        {
            // Must be set before BindData, which reads the organization from it. UpdateViewByState
            // also calls into it indirectly through the rights fetched below.
            _alc = EnvironmentInfo.CurrentFacility;
            InitializeComponent();
            // Creates the columns before data is bound. The grid has AutoGenerateColumns off, so
            // these columns are the only ones that appear.
            InitGrid();
            BindData();

            grvStocks.CellDoubleClick += GrvStocks_CellDoubleClick;
            grvStocks.EditorRequired += GrvStocks_EditorRequired;
            grvStocks.CellEndEdit += GrvStocks_CellEndEdit;
            // Checked before the combined rights below, one of which also requires this
            // shift-change right.
            UserIdentity.LoggedInUser.CheckAllowed(SecurityRight.RecordShiftChange);
            _userHasRightOnQuickAdjust = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.RecordQuickAdjust) && UserIdentity.LoggedInUser.IsAllowed(SecurityRight.RecordShiftChange);
            // The UpdateViewByState call below sets this button back to disabled. During a blind
            // count it is only re-enabled by ToggleSystemCountColumns.
            btnAdjustInventory.Enabled = _userHasRightOnQuickAdjust;
            _userHasRightToSeeQuantity = _alc.GetUserCanSeeInventoryCount(UserIdentity.LoggedInUser);

            btnEditOrder.Enabled = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditNonMedOrders);

            // Must follow the rights lookups, because column visibility depends on
            // _userHasRightToSeeQuantity.
            UpdateViewByState();
            ctlReconcileAcknowledgment.Visible = false;
            ctlReconcileAcknowledgment.PassedCredentialsCheck += CtlReconcileAcknowledgment_PassedCredentialsCheck;
            SoftwareFeatureUsage.AddUse(SoftwareFeature.StockInventory);
            Base.LocalizeControl(this);
        }

        /// <summary>
        /// Replaces the whole data source, so the current row is lost. Callers that need it
        /// afterwards follow up with SelectStockWithId.
        /// </summary>
        private void BindData()
        {
            var allStocks = StockInventoryList.Get(_alc.OrganizationGUID);

            grvStocks.DataSource = allStocks;
        }

        private void InitGrid()
        {
            // Every count column uses the format {0:0.0##}, so 5 shows as "5.0", 1.25 as "1.25"
            // and 2.125 as "2.125". Of these columns, only the manual column is added with false
            // in the sixth argument.
            grvStocks.AutoSizeRows = true;
            RadGridViewHelper.AddGridTextColumn(grvStocks, typeof(string), nameof(StockInventoryInfo.MedicationName), "Medication", 200, true);
            RadGridViewHelper.AddGridTextColumn(grvStocks, typeof(string), nameof(StockInventoryInfo.DrugStrength), "Strength", 60, true);
            RadGridViewHelper.AddGridTextColumn(grvStocks, typeof(string), nameof(StockInventoryInfo.GiveUnits), "Form", 75, true);

            _hiddenColumn = RadGridViewHelper.AddGridTextColumn(grvStocks, typeof(decimal), "HiddenValue", "System Count", 110, true, "{0:0.0##}");

            _currentColumn = RadGridViewHelper.AddGridTextColumn(grvStocks, typeof(decimal), nameof(StockInventoryInfo.CurrentQuantity), "System Count", 110, true, "{0:0.0##}");
            _cycleColumn = RadGridViewHelper.AddGridTextColumn(grvStocks, typeof(decimal), nameof(StockInventoryInfo.CycleUsage), "28 Day Usage", 110, true, "{0:0.0##}");
            _manualColumn = RadGridViewHelper.AddGridTextColumn(grvStocks, typeof(decimal), "ManualCount", "Manual Count", 110, false, "{0:0.0##}");
            _manualColumn.IsVisible = false;
            grvStocks.MasterTemplate.SortDescriptors.Add(new SortDescriptor(nameof(StockInventoryInfo.MedicationName), ListSortDirection.Ascending));

            // Keeps the editor open when validation fails, so a rejected entry stays in place for
            // correction.
            grvStocks.CloseEditorWhenValidationFails = false;
        }

        /// <summary>
        /// Makes the cell editor a decimal spin editor with 0.1 steps, 3 decimals and a ceiling of
        /// 100000. A new spin editor is created only when no editor exists and the requested type
        /// is not GridSpinEditor. Otherwise the existing editor is cast, and when that cast gives
        /// null no settings are applied.
        /// </summary>
        private void GrvStocks_EditorRequired(object sender, EditorRequiredEventArgs e)
        {
            GridSpinEditor gridSpinEditor;
            if (e.Editor == null && (e.EditorType == typeof(GridSpinEditor)) == false)
            {
                gridSpinEditor = new GridSpinEditor();
                e.Editor = gridSpinEditor;
            }
            else
            {
                gridSpinEditor = e.Editor as GridSpinEditor;
            }

            if (gridSpinEditor != null)
            {
                gridSpinEditor.Step = 0.1M;
                gridSpinEditor.DecimalPlaces = 3;
                gridSpinEditor.MaxValue = 100000M;
                gridSpinEditor.ValueType = typeof(Decimal);
            }
        }

        /// <summary>
        /// Header captions wrap, so the count columns' long titles show whole.
        /// </summary>
        private void OnViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement is GridHeaderCellElement)
                e.CellElement.TextWrap = true;
        }

        private void GrvStocks_CellEndEdit(object sender, GridViewCellEventArgs e)
        {
            // A cleared cell becomes 0, not null, so it counts as entered for
            // EnableReconcileButton and compares as zero in Reconcile.
            if (e.Value == null)
            {
                e.Row.Cells[e.ColumnIndex].Value = Decimal.Zero;
            }

            EnableReconcileButton();
            UpdateRowState(e);
        }

        /// <summary>
        /// Colours a row only during a blind count after the system count has been revealed. For
        /// example, a system count of 12.5 with 12 entered turns the row red, and typing 12.5 turns
        /// it black again.
        /// </summary>
        private void UpdateRowState(GridViewCellEventArgs e)
        {
            if (_state == InnerState.Reconcilation && _currentColumn.IsVisible)
            {
                var row = e.Row.DataBoundItem as StockInventoryInfo;
                var value = Convert.ToDecimal(e.Value);

                var rowElement = grvStocks.TableElement.GetRowElement(e.Row);
                rowElement.ForeColor = row.CurrentQuantity == value ? Color.Black : Color.Red;
            }
        }

        /// <summary>
        /// Makes the row current and moves the cursor to its ManualCount cell. It returns false for
        /// a null row, which ProcessTabKey treats as having moved past the last row.
        /// </summary>
        private bool SetFocusToTextBoxColumn(GridViewRowInfo rowInfo)
        {
            if (rowInfo != null)
            {
                grvStocks.CurrentRow = rowInfo;
                rowInfo.IsCurrent = true;

                ((GridViewTextBoxColumn)grvStocks.Columns["ManualCount"]).IsCurrent = true;

                return true;
            }

            return false;
        }

        /// <summary>
        /// A double-click anywhere on a data cell moves input to that row's manual-count cell.
        /// </summary>
        private void GrvStocks_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            var cell = sender as GridDataCellElement;
            if (cell != null)
            {
                SetFocusToTextBoxColumn(cell.RowInfo);
            }
        }

        private GridViewRowInfo GetNextRow(GridViewRowInfo currentRow, bool forward)
        {
            return DataGridViewHelper.GetNextRow(grvStocks, currentRow, true, forward);
        }

        private bool GoToNextEditCell(GridViewRowInfo currentRow, bool forward)
        {
            var nextRow = GetNextRow(currentRow, forward);
            return SetFocusToTextBoxColumn(nextRow);
        }

        /// <summary>
        /// Inside the grid, Tab and Shift+Tab move between manual-count cells of the next or
        /// previous row rather than across columns. The key is always consumed there, and focus
        /// leaves the grid only after the last row.
        /// </summary>
        protected override bool ProcessTabKey(bool forward)
        {
            if (grvStocks.ContainsFocus)
            {
                if (grvStocks.ActiveEditor != null)
                {
                    // Commits the value first, so CellEndEdit runs and updates the zero default,
                    // the row colour and the Reconcile button before the cursor moves.
                    grvStocks.EndEdit();  
                }

                //go to next input cell
                var bRet = GoToNextEditCell(grvStocks.CurrentRow, forward);
                if (bRet)
                {
                    grvStocks.CurrentRow.EnsureVisible();
                    if (grvStocks.ActiveEditor == null)
                    {
                        grvStocks.BeginEdit();
                    }               
                }
                else
                {
                    // Past the last row, focus goes to the first usable action: Reconcile if
                    // enabled, otherwise the acknowledgment Finish button, otherwise blind-count
                    // Cancel.
                    Focus();

                    if (btnReconcile.Enabled)
                    {
                        btnReconcile.Focus();
                    }
                    else if (ctlReconcileAcknowledgment.IsInAcknowledgemntState)
                    {
                        ctlReconcileAcknowledgment.SetFocusOnFinishBtn();
                    }
                    else
                    {
                        btnBlindCountCancel.Focus();
                    }
                }

                return true;
            }

            return base.ProcessTabKey(forward);
        }
        /// <summary>
        /// Order matters. The main group sets the manual and cycle columns, the other two groups
        /// set the header text, and _currentColumn comes last. Trace for a blind count: the main
        /// buttons and the cycle column hide, the manual and hidden columns show, and
        /// _currentColumn hides whatever the user's rights.
        /// </summary>
        private void UpdateViewByState()
        {
            SetStateForMainGroup(_state == InnerState.Information);
            SetStateForReceiveGroup(InnerState.ReceivingMeds == _state);
            SetStateForReconcileGroup(InnerState.Reconcilation == _state);

            _currentColumn.IsVisible = _userHasRightToSeeQuantity && (((int)_state) == (int)InnerState.Information || InnerState.ReceivingMeds == _state);
        }

        private void SetStateForMainGroup(bool visible)
        {
            lblBatchOperations.Visible = visible;

            btnBlindCount.Visible = visible;
            btnReceiveMeds.Visible = visible;
            lblView.Visible = visible;
            btnInventoryLog.Visible = visible;
            btnAdminHistory.Visible = visible;
            btnEditOrder.Visible = visible;
            btnDispose.Visible = visible;

            // The manual column is the inverse of the browse group, so it shows in both editing
            // modes.
            _manualColumn.IsVisible = !visible;
            _cycleColumn.IsVisible = visible;
        }

        private void SetStateForReconcileGroup(bool visible)
        {
            lblBlindCount.Visible = visible;
            btnReconcile.Visible = visible;
            btnBlindCountCancel.Visible = visible;
            btnFinishLater.Visible = visible;
            
            btnAdjustInventory.Visible = visible;
            // Always disabled on a mode change, even when entering a blind count. Only a revealed
            // system count enables it.
            btnAdjustInventory.Enabled = false;

            _hiddenColumn.IsVisible = visible;

            if (visible)
            {
                // The header is set only when the group is shown, so the mode being entered
                // decides the caption.
                _manualColumn.HeaderText = "Manual Count";
            }
        }

        private void SetStateForReceiveGroup(bool visible)
        {
            lblReceiveMeds.Visible = visible;
            lblSource.Visible = visible;
            cboSuppliers.Visible = visible;
            btnReceiveMedsSave.Visible = visible;
            btnReceiveMedsCancel.Visible = visible;

            if (visible)
            {
                _manualColumn.HeaderText = "Receive Quantity";
            }
        }

        private void btnBlindCount_Click(object sender, EventArgs e)
        {
            // The state must change before LoadStoredReconciliation, whose EnableReconcileButton
            // call returns early outside reconciliation. The old entries are cleared before any
            // saved ones are restored.
            _state = InnerState.Reconcilation;
            _failedCount = 0;
            ClearManualColumnAndForeColor();
            LoadStoredReconciliation(false);
            UpdateViewByState();
        }

        private void btnReceiveMeds_Click(object sender, EventArgs e)
        {
            // LoadAvailableSources also clears earlier entries in the manual column, so receiving
            // starts from an empty column every time.
            _state = InnerState.ReceivingMeds;
            LoadAvailableSources();
            UpdateViewByState();
        }

        private void btnBlindCountCancel_Click(object sender, EventArgs e)
        {
            ReturnToInformationStateFromBlindCount();
        }

        private void btnFinishLater_Click(object sender, EventArgs e)
        {
            // The snapshot must be taken before the return to browse mode, which clears the manual
            // column.
            FinishLater();
            ReturnToInformationStateFromBlindCount();
        }
        private void btnReceiveMedsSave_Click(object sender, EventArgs e)
        {
            // On failure or a cancelled dialog the control stays in receive mode, so the typed
            // quantities are kept for another try.
            if (SaveReceivedMeds() == false)
            {
                return;
            }

            _state = InnerState.Information;
            UpdateViewByState();
        }

        private void btnReceiveMedsCancel_Click(object sender, EventArgs e)
        {
            ClearManualColumnAndForeColor();
            _state = InnerState.Information;
            UpdateViewByState();
        }

        private void btnInventoryLog_Click(object sender, EventArgs e)
        {
            ShowInventoryDialog();
        }

        private void btnEditOrder_Click(object sender, EventArgs e)
        {
            ShowOrderEditor();
        }

        private void btnDispose_Click(object sender, EventArgs e)
        {
            ShowDisposeDialog();
        }

        private void btnReconcile_Click(object sender, EventArgs e)
        {
            Reconcile();
        }

        /// <summary>
        /// Returns the data item of the first selected row, or null when nothing is selected or the
        /// row is not bound to a StockInventoryInfo.
        /// </summary>
        private StockInventoryInfo SelectedStockInfo
        {
            get
            {
                if (grvStocks.SelectedRows.Count > 0 && grvStocks.SelectedRows[0].DataBoundItem is StockInventoryInfo)
                {
                    return (StockInventoryInfo)grvStocks.SelectedRows[0].DataBoundItem;
                }

                return null;
            }
        }

        private void ShowInventoryDialog()
        {
            // Blocked while offline. With no selection, the wait cursor is shown and reset and
            // nothing else happens.
            if (OfflineMonitor.CurrentlyOffline)
            {
                MessageBoxOK.ShowMessageBox("Information", "Inventory Log is unavailable while Offline.", ParentForm);
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;
               
                var stockInfoSel = SelectedStockInfo;
                if (stockInfoSel != null)
                {
                    var dlg = new MedInventoryDialog(stockInfoSel.Guid, stockInfoSel.MedicationName, string.Empty, Guid.Empty, stockInfoSel.GiveUnits);
                    dlg.ShowDialog(ParentForm);
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void ShowOrderEditor()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The early return below still disposes the dialog and resets the cursor, through
                // the using block and the finally block.
                using (var dlg = new TreatmentEditingDialog())
                {
                    var stockInfoSel = SelectedStockInfo;
                    if (stockInfoSel == null)
                    {
                        return;
                    }

                    var medTreatment = Treatment.GetByType(stockInfoSel.Guid, "MedicationTreatment");

                    dlg.ShowDialog(ParentForm, medTreatment, Guid.Empty);
                    // A reload is done only when the editor reports a change. The previous item is
                    // then made current again by its Guid.
                    if (dlg.WasModified)
                    {
                        BindData();
                        //Re-select the previously selected StockInfo.
                        SelectStockWithId(stockInfoSel.Guid);
                    }
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Scans every row and marks the one with a matching Guid as current. If none matches, the
        /// current row is left as BindData set it.
        /// </summary>
        private void SelectStockWithId(Guid guid)
        {
            foreach (GridViewRowInfo row in grvStocks.Rows)
            {
                if ((row.DataBoundItem as StockInventoryInfo).Guid == guid)
                {
                    row.IsCurrent = true;
                }
            }

        }

        private void ShowDisposeDialog()
        {
            var stockInfoSel = SelectedStockInfo;
            if (stockInfoSel == null)
            {
                return;
            }

            using (var destructionDlg = new MedDisposeDialog())
            {              
                var result = destructionDlg.ShowDialog(ParentForm, stockInfoSel.Guid, Guid.Empty, stockInfoSel.IsInventoryItem, stockInfoSel.IsControlled, stockInfoSel.GiveUnits, stockInfoSel.CurrentQuantity, stockInfoSel.MedicationName);
                if (result == DialogResult.OK)
                {
                    // Updates the item in memory without reloading, passing the negated destroyed
                    // quantity. For example, 2 destroyed passes -2. SaveReceivedMeds calls the
                    // same method with positive received amounts.
                    stockInfoSel.UpdateCurrentQuantity(-destructionDlg.DestroyedQuantity);
                }
            }
        }

        /// <summary>
        /// Clears the manual column on every call, but the supplier list is fetched only on the
        /// first call for this instance.
        /// </summary>
        private void LoadAvailableSources()
        {
            ClearManualColumnAndForeColor();

            if (_sourcesLoaded )
            {
                return;
            }

            _sourcesLoaded = true;
            var data = _alc.GetCustomMedicationSuppliers();
            cboSuppliers.DataSource = data;
        }

        private void ClearManualColumnAndForeColor()
        {
            var mColIndex = _manualColumn.Index;
            foreach (var grvRow in grvStocks.Rows)
            {
                grvRow.Cells[mColIndex].Value = null; //clear values
                var rowElement = grvStocks.TableElement.GetRowElement(grvRow);
                // Rows without a row element keep only their cleared cell value. No colour is
                // reset for them.
                if (rowElement != null)
                {
                    rowElement.ForeColor = Color.Black;   //clear any colours that may be present
                }
            }
        }

        /// <summary>
        /// Builds one check-in from the facility's inventory and witness settings, then runs the
        /// optional physical ID check. Every row with a non-null, non-zero quantity is added, and a
        /// witness login is asked for when the rules require one. The check-in is saved only when
        /// it is savable. The inner catch reports errors and returns false, and the outer finally
        /// resets the cursor on every path.
        /// </summary>
        private bool SaveReceivedMeds()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var mColIndex = _manualColumn.Index;
                try
                {  
                    var selSupplier = cboSuppliers.SelectedItem as MedicationSupplier;
                    var alc = _alc;

                    var medCheckin = MedCheckDelivery.Create(alc.GetALCGuid(), alc.TrackInventory, alc.RequireWitnessOnReceiveCtl, alc.RequireWitnessOnReceiveAll);

                    medCheckin.SupplierGUID = selSupplier.MedicationSupplierGUID;

                    if (alc.RequirePhysicalID)
                    {
                        if (ConfirmPhysicalLoginDialog.CheckID(ParentForm) == false)
                        {
                            return false;
                        }
                    }

                    // Rows left empty or set to 0 are skipped, so a typed 0 means "nothing
                    // received".
                    foreach (var grvRow in grvStocks.Rows)
                    {
                        if (grvRow.Cells[mColIndex].Value != null)
                        {
                            var value = (decimal)grvRow.Cells[mColIndex].Value;
                            if (value != decimal.Zero)
                            {
                                var info = grvRow.DataBoundItem as StockInventoryInfo;
                                medCheckin.AddStockEntry(info.MedicationName, info.Guid, value, info.IsInventoryItem, null);
                            }
                        }
                    }

                    // A witness is needed for every check-in when RequireWitnessOnReceiveAll is
                    // set. With only the controlled-items setting, a witness is needed only when
                    // an added entry is controlled.
                    if (alc.RequireWitnessOnReceiveAll || (alc.RequireWitnessOnReceiveCtl && medCheckin.ContainsControlledItems))
                    {
                        var requirePhysicalId = alc.RequirePhysicalID;
                        using (var dlg = new AccessLoginDialog(true, true, requirePhysicalId))
                        {
                            if (dlg.ShowDialog() != DialogResult.OK)
                            {
                                return false;
                            }

                            var secondUser = dlg.LoggedInUser;
                            medCheckin.WitnessGuid = secondUser.ContactGUID;
                        }
                    }

                    if (medCheckin.IsSavable)
                    {
                        medCheckin.Save();
                    }
                    else
                    {
                        MessageBoxOK.ShowObjectCannotBeSaved(medCheckin.BrokenRulesCollection, "Med Check-in", ParentForm);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    ExceptionDialog.DisplayException(ex, ParentForm);
                    return false;
                }


                //Now update the UI to se the new values.

                foreach (var grvRow in grvStocks.Rows)
                {
                    if (grvRow.Cells[mColIndex].Value != null)
                    {
                        var value = (decimal)grvRow.Cells[mColIndex].Value;
                        if (value != decimal.Zero)
                        {
                            var info = grvRow.DataBoundItem as StockInventoryInfo;
                            info.UpdateCurrentQuantity(value);
                        }
                    }
                }
                return true;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnAdminHistory_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var stockInfoSel = SelectedStockInfo;
                if (stockInfoSel != null)
                {
                    var dlg = new StockItemHistoryDialog();
                    dlg.ShowDialog(ParentForm, stockInfoSel.Guid, stockInfoSel.MedicationName);
                    // A reload and reselect happen only when the history dialog reports changes.
                    if (dlg.HasChanges)
                    {
                        BindData();
                        SelectStockWithId(stockInfoSel.Guid);
                    }                
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Overwrites any earlier snapshot with this grid's current entries, including nulls for
        /// rows not yet counted. silent is used by the Quick-Adjust flow, which saves and restores
        /// on its own.
        /// </summary>
        private void FinishLater(bool silent = false)
        {
            if (silent == false)
            {
                MessageBoxOK.ShowMessageBox(
                    "Finish $(Reconciliation) Later",
                    "This $(Reconciliation) will be saved temporarily so you can return to it later.  If you log out or close GalsaNex, your progress will be lost and you will have to start again.",
                    ParentForm, MessageBoxIcon.Information);
            }

            var mColIndex = _manualColumn.Index;

            _savedList = new Dictionary<Guid, decimal?>();
            _dateFetched = (grvStocks.DataSource as StockInventoryList).DateFetched;

            foreach (var grvRow in grvStocks.Rows)
            {
                var info = grvRow.DataBoundItem as StockInventoryInfo;
                // A boxed decimal is stored as its value, and anything else becomes null. Two rows
                // with the same Guid would make Add throw.
                _savedList.Add(info.Guid, grvRow.Cells[mColIndex].Value as decimal?);
            }
        }

        /// <summary>
        /// Restores a snapshot into rows whose Guid it contains, and leaves rows added since then
        /// empty. The snapshot is dropped whether the user resumes or declines. Afterwards the
        /// Reconcile button is re-evaluated and input moves to the first row.
        /// </summary>
        private void LoadStoredReconciliation(bool silent = false)
        {
            if (_savedList != null)
            {
                if (silent || MessageBoxYesNo.ShowMessageBox("Continue Saved $(Reconciliation)", "Resume existing $(Shift Change) that was started at " + _dateFetched.ToShortTimeString() + "?", ParentForm, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    var mColIndex = _manualColumn.Index;
                    foreach (var grvRow in grvStocks.Rows)
                    {
                        var info = grvRow.DataBoundItem as StockInventoryInfo;
                        if (info != null && _savedList.ContainsKey(info.Guid))
                        {
                            grvRow.Cells[mColIndex].Value = _savedList[info.Guid];
                        }
                    }
                }
            }

            EnableReconcileButton();
            // Set to null even when the user answers No, so declining discards the paused count
            // for every instance.
            _savedList = null;
            grvStocks.Focus();
            SetFocusToTextBoxColumn(DataGridViewHelper.GetFirstRow(grvStocks));
        }

        /// <summary>
        /// Enables Reconcile only during a blind count, and only when every row's manual cell holds
        /// a value; zero counts as a value. With no rows the loop finds nothing empty, so the
        /// button is enabled.
        /// </summary>
        private void EnableReconcileButton()
        {
            grvStocks.EndEdit();
            btnReconcile.Enabled = false;

            if (_state != InnerState.Reconcilation)
            {
                return;
            }

            var mColIndex = _manualColumn.Index;
            foreach (var grvRow in grvStocks.Rows)
            {
                grvRow.Cells[mColIndex].EndEdit(); // end edit for each and every row.
                if (grvRow.Cells[mColIndex].Value == null)
                {
                    return; //found an empty value
                }
            }

            btnReconcile.Enabled = true;
        }

        private void Reconcile()
        {
            try
            {
                grvStocks.EndEdit();
                Cursor = Cursors.WaitCursor;
                // Logs the attempt as a failure when any row differs, which increases
                // _failedCount.
                var isMatch = Reconcile(true);               

                // With no facility setting, a single failure reveals the system count. A try count
                // of 0 never reveals it, and users without the quantity right are always forced to
                // 0.
                var tryCount = _alc.ShiftChangeTryCount.GetValueOrDefault(1);
                if (!_userHasRightToSeeQuantity) tryCount = 0;   //Nice try.  We are overriding any facility settings.

                // Only on the first local failure, and only online, the count is rebuilt from
                // server attempts between 60 minutes ago and one minute ahead. Leading failed
                // attempts are counted up to the first one with FailedCount <= 0. Any error leaves
                // the local count unchanged.
                if (OfflineMonitor.CurrentlyOffline == false && _failedCount == 1)
                {
                    //Pre-load failure count in case of a logout or a restart or... whatever
                    try
                    {
                        var failedCount = 0;
                        foreach (var attempt in ShiftChangeAttemptList.Get(_alc.OrganizationGUID, Guid.Empty, DateTime.Now.AddMinutes(-60), DateTime.Now.AddMinutes(1)))
                        {
                            if (attempt.FailedCount <= 0)
                            {
                                break;
                            }
                            failedCount++;
                        }

                        _failedCount = failedCount;
                    }
                    catch (Exception)
                    {
                        //Do nothing.
                    }
                }

                // For example, with a try count of 3, the first two failures keep the system count
                // hidden. The third failure shows it and enables Quick-Adjust for users with that
                // right.
                ToggleSystemCountColumns(_failedCount >= tryCount && tryCount != 0);
                ToggleControlsOnReconcilation(isMatch);

            }
          
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Compares each row's CurrentQuantity cell with its manual cell using decimal equality, so
        /// 5.0 matches 5. Each row is coloured red or black. Every mismatch with a manual value
        /// becomes a log item, for example system 10 against manual 9.5. The log is written, and
        /// _failedCount raised, only for a failure with logFailure set.
        /// </summary>
        private bool Reconcile(bool logFailure)
        {
            var isMatch = true;

            var log = new LogShiftChangeCommand(_alc.OrganizationGUID, Guid.Empty, UserIdentity.LoggedInUser.ContactGUID, false, "ALL", "CTRL");

            var currColIndex = _currentColumn.Index;
            var mColIndex = _manualColumn.Index;
            foreach (var grvRow in grvStocks.Rows)
            {
                var rowElement = grvStocks.TableElement.GetRowElement(grvRow);
                if (!grvRow.Cells[currColIndex].Value.Equals(grvRow.Cells[mColIndex].Value))
                {
                    isMatch = false;
                    //Make the mismatch red so it's easier to find.
                    if (rowElement != null)
                    {
                        rowElement.ForeColor = Color.Red;
                    }

                    var info = grvRow.DataBoundItem as StockInventoryInfo;
                    if (info != null)
                    {
                        if (grvRow.Cells[mColIndex].Value != null)
                        {
                            var val = decimal.TryParse(grvRow.Cells[mColIndex].Value.ToString(), out var x) ? x : 0;
                            log.AddItem(info.Guid, info.CurrentQuantity, val);
                        }
                    }
                }
                else
                {
                    if (rowElement != null)
                    {
                        rowElement.ForeColor = Color.Black;  //Okay, this one is fine.
                    }
                }
            }

            if (!isMatch && logFailure == true)
            {
                _failedCount++;
                log.Log(false);
            }

            return isMatch;
        }

        /// <summary>
        /// Shows exactly one of the two "System Count" columns. Quick-Adjust is enabled only while
        /// the real count is visible.
        /// </summary>
        private void ToggleSystemCountColumns(bool showSystemCountValue)
        {
            _hiddenColumn.IsVisible = !showSystemCountValue;
            _currentColumn.IsVisible = showSystemCountValue;

            btnAdjustInventory.Enabled = _userHasRightOnQuickAdjust & showSystemCountValue;
        }

        /// <summary>
        /// A match disables Reconcile and shows the acknowledgment control. A mismatch keeps
        /// Reconcile enabled for another attempt and hides the acknowledgment.
        /// </summary>
        private void ToggleControlsOnReconcilation(bool reconcilationResult)
        {
            btnReconcile.Enabled = !reconcilationResult;
            
            ctlReconcileAcknowledgment.IsInAcknowledgemntState = reconcilationResult;
            ctlReconcileAcknowledgment.Visible = reconcilationResult;
        }

        /// <summary>
        /// Runs after the acknowledgment control accepts a witness. It logs a successful attempt,
        /// and then one inventory record per row that references that attempt and carries the row's
        /// system quantity. If an error occurs partway, records already logged remain and the
        /// control stays in blind-count mode.
        /// </summary>
        private void CtlReconcileAcknowledgment_PassedCredentialsCheck(Guid witnessGuid)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                var log = new LogShiftChangeCommand(_alc.OrganizationGUID, Guid.Empty, UserIdentity.LoggedInUser.ContactGUID, false, "ALL", "CTRL");

                var attempt = log.Log(true, witnessGuid);

                foreach (var grvRow in grvStocks.Rows)
                {
                    var info = grvRow.DataBoundItem as StockInventoryInfo;
                    var cmd = new ReconciliationMedInventoryLogCommand()
                    {
                        WitnessGUID = witnessGuid,
                        ReferenceType = "ShiftChangeAttempt",
                        ReferenceGUID = attempt.AttemptGUID,
                        TreatmentGuid = info.Guid,
                        EntryDateTime = DateTime.Now
                    };

                    // Reads the value through the bound column's name and parses its text back
                    // into a decimal.
                    var quantity = grvRow.Cells[nameof(StockInventoryInfo.CurrentQuantity)].Value.ToString();
                    cmd.CurrentQuantity = Decimal.Parse(quantity);

                    cmd.Log();
                }

                ReturnToInformationStateFromBlindCount();

            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Clears the manual entries and row colours, hides the acknowledgment control, and
        /// switches back to browse mode.
        /// </summary>
        private void ReturnToInformationStateFromBlindCount()
        {
            //clear manual column and the forecolor so that it can be ready for the next blind count
            ClearManualColumnAndForeColor();
            ctlReconcileAcknowledgment.Visible = false;
            _state = InnerState.Information;
            UpdateViewByState();
        }

        /// <summary>
        /// After a successful batch adjust, the list is reloaded while keeping the typed counts.
        /// The entries are saved silently, rebound, restored silently, and the selected item is
        /// made current again. This replaces any snapshot from Finish Later, and the restore then
        /// clears it.
        /// </summary>
        private void btnAdjustInventory_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var dlg = new BatchAdjustInventoryDialog();

                //The data source will need to be refreshed to make
                // sure we have the most recent data.
                var result = dlg.ShowDialog(ParentForm, grvStocks.DataSource as StockInventoryList);
                if (result == DialogResult.OK)
                {
                    var selectedRow = SelectedStockInfo;

                    FinishLater(true);

                    BindData();

                    LoadStoredReconciliation(true);

                    if (selectedRow != null)
                    {
                        SelectStockWithId(selectedRow.Guid);
                    }
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }

        }

        private void OnPrintButtonClick(object sender, EventArgs e)
        {
            // The header is the title label's text, a line break, then the facility name.
            var header = GenerateHeader();
            this.ExecuteLongOperation(
                    () => RadGridViewHelper.PrintGrid(
                        ParentForm,
                        grvStocks,
                        header,
                        DortaRex.GalsaNex.Controls.Util.ReportPrinter.TitleAlign.Left
                    )
                );
        }

        private void OnExportCSVClick(object sender, EventArgs e)
        {
            var header = GenerateHeader();
            this.ExecuteLongOperation(() => RadGridViewHelper.ExportToCSV(grvStocks, header));
        }

        private string GenerateHeader()
        {
            string h = lblStockInventory.Text + "\n";
            h += _alc.Name;
            return h;
        }
    }
}
