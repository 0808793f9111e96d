/*
 * Runs a shift-change inventory count for one cart. A grid lists medication inventory rows, the
 * user types a manual count for each, and Reconcile compares those counts with the system
 * quantities before a witnessed acknowledgment logs the result. Lists come from
 * MedInventoryList.Get and pass through BindData, which also indexes the first grid row per
 * treatment in _usedRows; that index drives both the all-counts-entered check and the final
 * logging. Every refetch carries typed counts over through UpdateNewListWithExisted before
 * rebinding. Static fields park one unfinished count for Finish Later, and the owner learns the
 * outcome through the Done and Canceled events.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Offline;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using Control = System.Windows.Forms.Control;
using DortaRex.GalsaNex.UserControls.Controls;
using DortaRex.GalsaNex.Core;
using GalsaNex.Security;
using Application = System.Windows.Forms.Application;

#endregion

namespace DortaRex.GalsaNex.UserControls
{
    public partial class ShiftChange : UserControl
    {
        #region SortType enum

        /// <summary>
        /// Grouping choices for the grid. The ordinal is stored in
        /// AppUserPreferences.ShiftChangeSortType and cast back, so it must match the order the
        /// descriptions are added to cboSortBy: LastName is index 0 and RoomNumber is index 1.
        /// </summary>
        public enum SortType
        {
            [Description("Last Name")] LastName,
            [Description("Room Number")] RoomNumber
        }

        #endregion

        /// <summary>
        /// Cart whose inventory is counted. It is set once in the constructor, which rejects
        /// Guid.Empty, and passed to every list fetch and log command.
        /// </summary>
        private readonly Guid _cartGUID;
        /// <summary>
        /// Failed Reconcile attempts, counted only when a failure is logged. After the first
        /// failure while online, BtnReconcileClick replaces it with a count read from recent server
        /// attempts, and it decides when the system counts are revealed.
        /// </summary>
        private int _failedCount;
        /// <summary>
        /// One grid row per TreatmentGUID: the first one met among the bound rows. A treatment
        /// listed more than once is checked and logged through that single row. Every BindData
        /// rebuilds it.
        /// </summary>
        private readonly SortedList<Guid, GridViewRowInfo> _usedRows = new SortedList<Guid, GridViewRowInfo>();
        /// <summary>
        /// Patients that restrict the fetched list; null means the whole cart. It is set for a
        /// single patient by the constructor, from the advanced-mode resident dialog, or from a
        /// resumed count.
        /// </summary>
        private IList<Guid> _residentFilter;

        /// <summary>
        /// Count parked by Finish Later. Being static, it outlives this control, is offered to the
        /// next instance on Load, and is cleared there whether taken or not.
        /// </summary>
        private static MedInventoryList _savedList;
        /// <summary>
        /// Filter and checkbox state parked together with _savedList. The nullable flag lets a
        /// resume touch the checkbox only when a value was stored.
        /// </summary>
        private static IList<Guid> _savedFilter;
        private static bool? _savedIncludeNonControlledItems;

        /// <summary>Drops a count parked with Finish Later, which belongs to the facility it was started in.</summary>
        internal static void ClearSaved() => _savedList = null;
        /// <summary>
        /// Set while a parked count is resumed, so that writing the checkbox does not run its
        /// handler's refetch and rebind.
        /// </summary>
        private bool _dontUpdateCheck;
        /// <summary>
        /// True when the facility limits counting to controlled items, either through
        /// InventoryPromptCtrlOnly or by running the advanced shift-change mode. It is fixed at
        /// construction and is false when there is no current facility.
        /// </summary>
        private readonly bool _inventoryPromptCtrlOnly;
        /// <summary>
        /// Mirrors the checkbox. The InventoryPromptCtrlOnly property reads it to widen the fetch
        /// to non-controlled items.
        /// </summary>
        private bool _includeNonControlledItems;
        /// <summary>
        /// Quick-Adjust is enabled only when this is true and the system counts are showing.
        /// </summary>
        private bool _userHasRightOnQuickAdjust;
        /// <summary>
        /// When true, the RX cell text appends PharmacyAltRXCode after the main code.
        /// </summary>
        private bool _showPreviousCodes;
        /// <summary>
        /// Column names shared by CreateGridColumns and the cell-formatting handler.
        /// </summary>
        private const string dcDateColumnName = "DcDate";
        private const string pharmacyRXCodeColumnName = "PharmacyRXCode";
        /// <summary>
        /// Kept so the show-previous-codes checkbox can switch text wrapping on the RX column.
        /// </summary>
        private GridViewTextBoxColumn _pharmacyRXcolumn;
        /// <summary>
        /// False only when every role entry of the user is in the facility's
        /// HideInventoryFromRoles. A user with no role entries also counts as hidden, because All
        /// over an empty set is true. It gates History and Inventory Log.
        /// </summary>
        private bool _userHasRigthToSeeInventory;
        /// <summary>
        /// Whether the real CurrentQuantity column is shown instead of the HiddenValue placeholder.
        /// Only ToggleSystemCountColumns sets it.
        /// </summary>
        private bool _showSystemCountValue;
        /// <summary>
        /// Set when the control is opened for one patient. InventoryPromptCtrlOnly then returns
        /// false, so every item is fetched.
        /// </summary>
        private bool _isSingleUserMode;

        private IContainer components;
        private RadButton btnReconcile;
        private RadButton btnCancel;
        private Label lblShiftChange;
        private Label dateTimeLabel;
        private RadPanel radPanelBar1;
        private RadGridView radGridView1;
        private Label lblSortBy;
        private ComboBox cboSortBy;
        private FlowLayoutPanel pnlSotBy;
        private Label lbNotReconcile;
        private TableLayoutPanel pnlRightNotReconcile;
        private RadButton btnHelp;
        private TableLayoutPanel pnlFill;
        private TableLayoutPanel pnlTop;
        private TableLayoutPanel pnlMiddle;
        private TableLayoutPanel tableLayoutPanel5;
        private RadButton btnFinishLater;
        private RadButton btnHistory;
        private CheckBox chkIncludeNonControlledItems;
        private RadButton btnAdjustInventory;
        private RadButton btnInventoryLog;
        private CheckBox chkShowPreviousCode;
        private ReconcileAcknowledgmentControl ctlReconcileAcknowledgment;

        /// <summary>
        /// Raised after a witnessed reconcile is logged, or when the user answers OK to the Finish
        /// Later message.
        /// </summary>
        public event EventHandler Done;
        /// <summary>
        /// Raised by Cancel, by Cancel on the resume prompt, or when the advanced-mode resident
        /// dialog is not confirmed.
        /// </summary>
        public event EventHandler Canceled;

        /// <summary>
        /// Builds the grid columns by field name. HiddenValue and CurrentQuantity share the caption
        /// System Count: the placeholder shows until the counts are revealed, then the real value
        /// shows. Both are kept out of the column chooser. ManualCount is the one column created
        /// with the flag after width set to false, and it is the cell the editing code targets.
        /// </summary>
        private void CreateGridColumns()
        {
            radGridView1.AutoSizeRows = true;

            RadGridViewHelper.AddGridTextColumn(radGridView1, typeof(string), "ResidentFullName", "Resident", 200, true);
            RadGridViewHelper.AddGridTextColumn(radGridView1, typeof(string), "RoomNumber", "Room", 40, true).IsVisible = false;
            RadGridViewHelper.AddGridTextColumn(radGridView1, typeof(string), "SortableRoomNumber", "SortRoom", 40, true).IsVisible = false;
            RadGridViewHelper.AddGridTextColumn(radGridView1, typeof(string), "MedicationName", "Medication", 200, true);
            _pharmacyRXcolumn = RadGridViewHelper.AddGridTextColumn(radGridView1, typeof(string), pharmacyRXCodeColumnName, "RX", 100, true);
            RadGridViewHelper.AddGridTextColumn(radGridView1, typeof(string), dcDateColumnName, "DC Date", 100, true);
            RadGridViewHelper.AddGridTextColumn(radGridView1, typeof(string), "PRNValue", "PRN", 55, true, null, ContentAlignment.MiddleCenter);
            // The format 0.0## shows at least one and at most three decimals, e.g. 2 as 2.0 and
            // 2.125 as 2.125. That matches the three decimal places of the spin editor.
            RadGridViewHelper.AddGridTextColumn(radGridView1, typeof(string), "HiddenValue", "System Count", 110, true).VisibleInColumnChooser = false;
            RadGridViewHelper.AddGridTextColumn(radGridView1, typeof(decimal), "CurrentQuantity", "System Count", 110, true, "{0:0.0##}").VisibleInColumnChooser = false;
            RadGridViewHelper.AddGridTextColumn(radGridView1, typeof(decimal), "ManualCount", "Manual Count", 110, false, "{0:0.0##}");
            RadGridViewHelper.AddGridTextColumn(radGridView1, typeof(string), "GiveUnits", "Units", 75, true);
            RadGridViewHelper.AddGridTextColumn(radGridView1, typeof(string), "DrugStrength", "Strength", 60, true);

            //default sorting
            radGridView1.MasterTemplate.SortDescriptors.Add(new SortDescriptor("ResidentFullName", ListSortDirection.Ascending));
            // Medications sort by name within each resident. SetSorting clears only group
            // descriptors, so these sorts stay in force under any grouping.
            radGridView1.MasterTemplate.SortDescriptors.Add(new SortDescriptor("MedicationName", ListSortDirection.Ascending));

            radGridView1.CloseEditorWhenValidationFails = false;
            // The DC Date column shows only when the facility's IncludeDcMedsInShiftChange is set;
            // its cells are painted red in CellFormatting.
            radGridView1.Columns[dcDateColumnName].IsVisible = EnvironmentInfo.CurrentFacility.IncludeDcMedsInShiftChange;
        }


        public ShiftChange(Guid cartGuid, Guid? patientGuid)
        {
            // An empty cart is rejected before any control is built.
            if (cartGuid == Guid.Empty)
            {
                throw new InformationalException("You must select a $(Cart) before proceeding.");
            }

            // The columns must exist before ToggleSystemCountColumns and SetSorting below look
            // them up by name.
            InitializeComponent();
            CreateGridColumns();

            _cartGUID = cartGuid;
            // A given patient narrows the list to that one resident and turns on single-user mode,
            // which drops the controlled-only restriction.
            if (patientGuid != null)
            {
                _residentFilter = new List<Guid>() { patientGuid.Value };
                _isSingleUserMode = true;
            }

            UserIdentity.LoggedInUser.CheckAllowed(SecurityRight.RecordShiftChange);
            // Quick-Adjust needs the RecordQuickAdjust right on top of the shift-change right.
            _userHasRightOnQuickAdjust = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.RecordQuickAdjust)
                                         && UserIdentity.LoggedInUser.IsAllowed(SecurityRight.RecordShiftChange)
                                         && UserIdentity.LoggedInUser.IsAllowed(SecurityRight.RecordShiftChange);

            dateTimeLabel.Text = DateTime.Now.ToString(DateFormat.LongDateShortTimeFormat);
            // The count starts hidden: the placeholder column shows, and Quick-Adjust and
            // Inventory Log stay disabled until a failed reconcile reveals the counts.
            ToggleSystemCountColumns(false);
            // Collapses pnlFill row 2, which holds the acknowledgment control.
            pnlFill.RowStyles[2].Height = 0;

            var alc = EnvironmentInfo.CurrentFacility;
            _inventoryPromptCtrlOnly = alc != null && (alc.InventoryPromptCtrlOnly || alc.ShiftChangeMode == AssistedLivingCenter.ShiftChangeModeEnum.ShiftChangeAdvanced);
            // The checkbox is visible only where the controlled-only restriction applies. In
            // advanced mode it is also disabled, and InitData sets its value from the resident
            // dialog instead.
            chkIncludeNonControlledItems.Visible = _inventoryPromptCtrlOnly;

            chkIncludeNonControlledItems.Enabled = !(alc.ShiftChangeMode == AssistedLivingCenter.ShiftChangeModeEnum.ShiftChangeAdvanced);

            // Only entries with IsRole set are weighed. Example: if the roles are Nurse and Aide
            // and both are listed in HideInventoryFromRoles, the result is true; if only Nurse is
            // listed, it is false.
            var hideInventoryCount = UserIdentity.LoggedInUser.UserWithRoleDetails.RolesDetails
                .Where(x => x.IsRole)
                .All(x => alc.HideInventoryFromRoles.Contains(x.RoleName));

            _userHasRigthToSeeInventory = !hideInventoryCount;

            btnInventoryLog.Visible = _userHasRigthToSeeInventory;
            btnHelp.Visible = !EnvironmentInfo.FeatureList.UKOperatingMode;
            btnHistory.Enabled = _userHasRigthToSeeInventory;
            Base.LocalizeControl(this);
            // The acknowledgment control reports the witness that passed its credential check, and
            // that triggers the final logging.
            ctlReconcileAcknowledgment.PassedCredentialsCheck += CtlReconcileAcknowledgment_PassedCredentialsCheck;
            ctlReconcileAcknowledgment.Visible = false;
            SoftwareFeatureUsage.AddUse(SoftwareFeature.ShiftChange);

            // Items are added in enum order, so SelectedIndex equals the SortType value. Setting
            // the index raises SortBy_SelectedIndexChanged, which also applies grouping and writes
            // the preference back.
            cboSortBy.Items.AddRange(new object[] { SortType.LastName.Description(), SortType.RoomNumber.Description() });
            cboSortBy.SelectedIndex = AppUserPreferences.ShiftChangeSortType;
            SetSorting((SortType)AppUserPreferences.ShiftChangeSortType);
        }

        /// <summary>
        /// Rebinds the grid to a fresh list and rebuilds _usedRows from the bound rows, keeping
        /// only the first row per TreatmentGUID and skipping rows not bound to a MedInventoryInfo.
        /// Every fetch path goes through here, so the index never points at rows of an older list.
        /// </summary>
        private void BindData(MedInventoryList list)
        {
            radGridView1.DataSource = list;
            radGridView1.Update();
            radGridView1.Show();

            _usedRows.Clear();
            foreach (GridViewRowInfo row in radGridView1.Rows)
            {

                MedInventoryInfo medInventoryInfo = row.DataBoundItem as MedInventoryInfo;
                if (medInventoryInfo != null && !_usedRows.ContainsKey(medInventoryInfo.TreatmentGUID))
                {
                    _usedRows.Add(medInventoryInfo.TreatmentGUID, row);
                }
            }
        }

        private void ReconciliationListLoad(object sender, EventArgs e)
        {
            // Mono raises Load again for a control disposed while its Load ran (the residents' picker cancelled: home shown).
            if (IsDisposed)
                return;
            DialogResult drProceed = DialogResult.None;

            // The assignment inside the condition records the answer. With no parked count the
            // prompt is skipped and drProceed stays None, which leads to InitData below.
            if (_savedList != null && (drProceed = MessageBoxYesNo.ShowMessageBox("Continue Saved $(Shift Change)", "Resume existing $(Shift Change) that was started at " + _savedList.DateFetched.ToShortTimeString() + "?", ParentForm, MessageBoxIcon.Question)) == DialogResult.Yes)
            {
                _residentFilter = _savedFilter;
                try
                {
                    _dontUpdateCheck = true;
                    if (_savedIncludeNonControlledItems != null)
                    {
                        chkIncludeNonControlledItems.Checked = _savedIncludeNonControlledItems.Value;
                        _includeNonControlledItems = _savedIncludeNonControlledItems.Value;
                    }

                    // The list is fetched fresh so current system quantities show; only the manual
                    // counts come from the parked list.
                    MedInventoryList list = MedInventoryList.Get(_cartGUID, InventoryPromptCtrlOnly, _residentFilter);
                    UpdateNewListWithExisted(list, _savedList);
                    BindData(list);

                    if (EnvironmentInfo.CurrentFacility.ShiftChangeMode == AssistedLivingCenter.ShiftChangeModeEnum.ShiftChangeAdvanced)
                    {
                        chkIncludeNonControlledItems.Show();
                    }
                    // A resumed count that is complete is re-checked only to colour the rows, and
                    // Reconcile stays available.
                    if (list.AllManualValuesEntered)
                    {
                        // Passing false keeps this check out of the failure log and out of
                        // _failedCount.
                        Reconcile(false);
                        btnReconcile.Enabled = true;
                    }
                }
                finally
                {
                    _dontUpdateCheck = false;
                }
            }
            else if (_savedList == null || drProceed == DialogResult.No)
            {

                InitData();
            }
            // A parked count is offered once, whether it was resumed or declined.
            _savedList = null;

            // After Cancel on the prompt, nothing is bound, since neither branch above ran, and
            // the owner is told through Canceled.
            if (drProceed == DialogResult.Cancel)
            {
                if (Canceled != null)
                    Canceled(this, EventArgs.Empty);
            }
            // Puts the ManualCount cell of the first row in focus so counting can start at once.
            // With no rows, no row is made current.
            radGridView1.Focus();
            SetFocusToTextBoxColumn(DataGridViewHelper.GetFirstRow(radGridView1));
        }

        /// <summary>
        /// Loads the list for a fresh count. In advanced mode without a resident filter, it first
        /// asks the user which residents to count and whether only controlled items are wanted.
        /// Otherwise it fetches directly with the current scope.
        /// </summary>
        private void InitData()
        {
            if (EnvironmentInfo.CurrentFacility.ShiftChangeMode == AssistedLivingCenter.ShiftChangeModeEnum.ShiftChangeAdvanced)
            {
                if (_residentFilter != null && _residentFilter.Count > 0)
                {
                    BindData(MedInventoryList.Get(_cartGUID, InventoryPromptCtrlOnly, _residentFilter));
                    chkIncludeNonControlledItems.Visible = false;
                }
                else
                {
                    // Fetched with false and no filter, so every resident on the cart appears in
                    // the picker.
                    var list = MedInventoryList.Get(_cartGUID, false, null);
                    IList<Forms.AdvShiftChangeDialog.ResidentFilterInfo> dataSource = new List<Forms.AdvShiftChangeDialog.ResidentFilterInfo>();
                    // Keeps the first row per PatientGUID, ordered by name. For example, three
                    // medication rows for one resident yield one picker entry.
                    foreach (MedInventoryInfo medInventoryInfo in
                        list
                            .GroupBy(treat => treat.PatientGUID)
                            .Select(grp => grp.First())
                            .OrderBy(treat => treat.ResidentFullName))
                    {
                        dataSource.Add(new Forms.AdvShiftChangeDialog.ResidentFilterInfo() { FullName = medInventoryInfo.ResidentFullName, PatientGuid = medInventoryInfo.PatientGUID });
                    }

                    var dialog = new Forms.AdvShiftChangeDialog();
                    if (dialog.ShowDialog(ParentForm, dataSource) == DialogResult.OK)
                    {
                        // When the dialog returns no resident list, the filter stays null or
                        // empty, so the whole cart is fetched.
                        if (dialog.PotentialResidents != null)
                            _residentFilter = dialog.PotentialResidents.Select(f => f.PatientGuid).ToList();

                        list = MedInventoryList.Get(_cartGUID, InventoryPromptCtrlOnly, _residentFilter);
                        BindData(list);
                        // The list above was fetched while _includeNonControlledItems was still
                        // false. If this assignment changes the checkbox, its handler refetches
                        // with the widened scope, keeping typed counts; if the value is unchanged,
                        // no refetch happens.
                        chkIncludeNonControlledItems.Checked = !dialog.ControlledOnly;
                    }
                    else
                    {
                        // When the picker is dismissed, nothing is bound and the owner is told
                        // through Canceled.
                        if (Canceled != null)
                            Canceled(this, EventArgs.Empty);
                    }

                    chkIncludeNonControlledItems.Visible = true;
                }
            }
            else
            {
                // Outside advanced mode the list is fetched at once with the constructor's scope,
                // for the whole cart or the one patient.
                BindData(MedInventoryList.Get(_cartGUID, InventoryPromptCtrlOnly, _residentFilter));
            }
        }

        /// <summary>
        /// True only when the control is not in single-user mode, the facility restricts counting
        /// to controlled items, and the user has not opted in to non-controlled ones. It sets the
        /// fetch scope, and also the include and CTRL/ALL values passed to the shift-change log.
        /// </summary>
        private bool InventoryPromptCtrlOnly
        {
            get { return (!_isSingleUserMode && _inventoryPromptCtrlOnly && !_includeNonControlledItems); }
        }

        /// <summary>
        /// Copies manual counts onto matching treatments of the new list, taking the first old row
        /// per TreatmentGUID as BindData does. Example: old rows A:3, A:5 and B:null set every new
        /// A row to 3 and every new B row to null. New treatments keep their fetched value, and old
        /// treatments missing from the new list are dropped.
        /// </summary>
        private static void UpdateNewListWithExisted(IEnumerable<MedInventoryInfo> newList, IEnumerable<MedInventoryInfo> oldList)
        {
            var dict = new Dictionary<Guid, decimal?>();
            foreach (MedInventoryInfo oldInfo in oldList)
            {
                // The first row of a treatment supplies its count, as in BindData.
                if (!dict.ContainsKey(oldInfo.TreatmentGUID))
                    dict.Add(oldInfo.TreatmentGUID, oldInfo.ManualCount);
            }

            foreach (MedInventoryInfo newInfo in newList)
            {
                if (dict.ContainsKey(newInfo.TreatmentGUID))
                {
                    newInfo.ManualCount = dict[newInfo.TreatmentGUID];
                }
            }
        }

        /// <summary>
        /// Enables Reconcile once every indexed row has a manual count and no acknowledgment is
        /// pending. The first empty count returns early and leaves the button as it was, so this
        /// method never disables it.
        /// </summary>
        private void EnableReconcileButton()
        {
            // Commits the open editor first, so that a value still being typed is counted.
            radGridView1.EndEdit();
            foreach (GridViewRowInfo row in _usedRows.Values)
            {
                row.Cells["ManualCount"].EndEdit();
                if (row.Cells["ManualCount"].Value == null)
                {
                    return;
                }
            }

            btnReconcile.Enabled = !ctlReconcileAcknowledgment.IsInAcknowledgemntState;
        }

        private void RadGridView1CellEndEdit(object sender, GridViewCellEventArgs e)
        {
            // A count cleared in the editor becomes 0, so an emptied cell still counts as entered.
            if (e.Value == null)
            {
                e.Row.Cells[e.ColumnIndex].Value = 0m;
            }

            EnableReconcileButton();
        }

        /// <summary>
        /// Swaps the placeholder and real System Count columns. Quick-Adjust also needs the right,
        /// and Inventory Log is recomputed because it depends on the same flag.
        /// </summary>
        private void ToggleSystemCountColumns(bool showSystemCountValue)
        {
            _showSystemCountValue = showSystemCountValue;
            radGridView1.Columns["HiddenValue"].IsVisible = !_showSystemCountValue;
            radGridView1.Columns["CurrentQuantity"].IsVisible = _showSystemCountValue;
            btnAdjustInventory.Enabled = _userHasRightOnQuickAdjust && _showSystemCountValue;
            UpdateInventoryLogState();
        }

        /// <summary>
        /// With true, Reconcile is disabled and the acknowledgment control is shown in its
        /// acknowledgment state. With false, Reconcile stays enabled and the not-reconciled message
        /// is shown instead.
        /// </summary>
        private void ToggleControlsOnReconcilation(bool reconcilationResult)
        {
            btnReconcile.Enabled = !reconcilationResult;
            ctlReconcileAcknowledgment.IsInAcknowledgemntState = reconcilationResult;
            lbNotReconcile.Visible = !reconcilationResult;
            ctlReconcileAcknowledgment.Visible = reconcilationResult;
        }

        /// <summary>
        /// Copies the grid's rows into an array, so that Reconcile walks a fixed set.
        /// </summary>
        private IEnumerable<GridViewDataRowInfo> AllDataRows
        {
            get
            {
                var result = new List<GridViewDataRowInfo>();
                foreach (GridViewDataRowInfo row in radGridView1.Rows)
                {
                    result.Add(row);
                }

                return result.ToArray();
            }
        }

        /// <summary>
        /// Items whose counts did not match on the last Reconcile. RowFormatting reads it to keep
        /// those rows red whenever the grid redraws them.
        /// </summary>
        readonly List<MedInventoryInfo> _failedCountItems = new List<MedInventoryInfo>();

        /// <summary>
        /// Compares CurrentQuantity with ManualCount in each row and colours mismatches red and
        /// matches black. It returns true only when every row matches. Example: system 10 and
        /// manual 9.5 turns the row red, and the treatment is logged with 10 and 9.5. A failed
        /// attempt is counted and logged only when logFailure is true.
        /// </summary>
        private bool Reconcile(bool logFailure)
        {
            bool result = true;
            // The log scope reads SELECTED when a resident filter exists and ALL otherwise, and
            // CTRL or ALL according to InventoryPromptCtrlOnly. The success log builds the same
            // arguments again.
            LogShiftChangeCommand logShiftChangeCommand = new LogShiftChangeCommand(EnvironmentInfo.CurrentFacility.OrganizationGUID, _cartGUID, UserIdentity.LoggedInUser.ContactGUID, !InventoryPromptCtrlOnly, _residentFilter == null ? "ALL" : "SELECTED", InventoryPromptCtrlOnly ? "CTRL" : "ALL");
            _failedCountItems.Clear();

            foreach (GridViewDataRowInfo row in AllDataRows)
            {
                // GetRowElement may return null for a row that is not drawn, which is why the
                // colour writes below check for null. Such rows get their colour from
                // RowFormatting through _failedCountItems.
                GridRowElement rowEl = radGridView1.TableElement.GetRowElement(row);

                if (!(row.Cells["CurrentQuantity"].Value.Equals(row.Cells["ManualCount"].Value)))
                {
                    result = false;

                    if (rowEl != null)
                        rowEl.ForeColor = Color.Red;

                    var treatInfo = row.DataBoundItem as MedInventoryInfo;
                    if (treatInfo != null && row.Cells["ManualCount"].Value != null)
                    {
                        // TryParse leaves 0 when the text does not parse, and the parsed value is
                        // what gets logged. A mismatched row without a manual count is still
                        // marked failed but is not added to the command.
                        decimal.TryParse(row.Cells["ManualCount"].Value.ToString(), out var manualCount);
                        logShiftChangeCommand.AddItem(treatInfo.TreatmentGUID, treatInfo.CurrentQuantity, manualCount);
                    }

                    _failedCountItems.Add(treatInfo);
                }
                else
                {
                    if (rowEl != null)
                        rowEl.ForeColor = Color.Black;
                }
            }

            if (!result & logFailure)
            {
                _failedCount++;
                logShiftChangeCommand.Log(false);
            }

            return result;
        }

        /// <summary>
        /// Header captions wrap, so the count columns' long titles show whole.
        /// </summary>
        private void radGridView1_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement is GridHeaderCellElement)
                e.CellElement.TextWrap = true;
        }

        /// <summary>
        /// Runs for each cell as the grid paints. DC Date cells are always red. Other cells first
        /// drop any locally set fore colour, since a cell element can be reused for another column
        /// while scrolling.
        /// </summary>
        private void RadGridView1CellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement.ColumnInfo.Name == dcDateColumnName)
            {
                e.CellElement.ForeColor = Color.Red;
            }
            else
            {
                e.CellElement.ResetValue(Telerik.WinControls.VisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
                if (e.CellElement.ColumnInfo.Name == "HiddenValue")
                {
                    e.CellElement.TextAlignment = ContentAlignment.MiddleCenter;
                }
                else if (e.CellElement.ColumnInfo.Name == pharmacyRXCodeColumnName)
                {
                    // With previous codes shown and an alternate code present, the text becomes
                    // both codes, e.g. A1 and B2 give "A1, B2". Otherwise the cell's own value is
                    // written back, undoing a combined text left on a reused element.
                    if (_showPreviousCodes)
                    {
                        var medInventoryInfo = (MedInventoryInfo)e.Row.DataBoundItem;

                        if (!string.IsNullOrWhiteSpace(medInventoryInfo.PharmacyAltRXCode))
                        {
                            e.CellElement.Text = medInventoryInfo.PharmacyRXCode + ", " + medInventoryInfo.PharmacyAltRXCode;
                        }
                    }
                    else
                    {
                        e.CellElement.Text = Convert.ToString(e.CellElement.Value);
                    }

                }
            }

            // Formatting also commits an editor holding a change: the value is validated and
            // EndEdit runs, which raises CellEndEdit and so re-runs the Reconcile button check. A
            // value of exactly zero is set to 1 and back to 0 before the commit.
            if (radGridView1.ActiveEditor != null && radGridView1.ActiveEditor.IsModified)
            {
                var editor = (IValueEditor)radGridView1.ActiveEditor;
                editor.Validate();

                if (editor.Value != null && editor.Value.Equals(0m))
                {
                    editor.Value = 1m;
                    editor.Value = 0m;
                }

                radGridView1.EndEdit();
            }
        }

        /// <summary>
        /// Colours each drawn row from _failedCountItems, so that the red marking survives
        /// scrolling and regrouping.
        /// </summary>
        private void RadGridView1RowFormatting(object sender, RowFormattingEventArgs e)
        {
            var item = e.RowElement.RowInfo.DataBoundItem;
            if (item != null && item is MedInventoryInfo)
            {
                e.RowElement.ForeColor = _failedCountItems.Contains((MedInventoryInfo)item) ? Color.Red : Color.Black;
            }
        }

        /// <summary>
        /// Supplies a decimal spin editor in steps of 1, with three decimal places and a maximum of
        /// 100000. An editor the grid already provides is configured only when it is a spin editor.
        /// </summary>
        private void RadGridView1EditorRequired(object sender, EditorRequiredEventArgs e)
        {
            GridSpinEditor gridSpinEditor;
            if (e.Editor == null && e.EditorType != typeof(GridSpinEditor))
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
                gridSpinEditor.Step = 1.0M;
                gridSpinEditor.DecimalPlaces = 3;
                gridSpinEditor.MaxValue = 100000.0M;
                gridSpinEditor.ValueType = typeof(decimal);
            }
        }

        /// <summary>
        /// Refetches so the system quantities are current, keeps the typed counts, rebinds, and
        /// then checks and logs a failed attempt. The system counts are revealed once _failedCount
        /// reaches the facility's ShiftChangeTryCount, which defaults to 1. A try count of 0, or a
        /// user the facility does not let see counts, keeps them hidden.
        /// </summary>
        private void BtnReconcileClick(object sender, EventArgs e)
        {
            try
            {
                radGridView1.EndEdit();

                Cursor = Cursors.WaitCursor;

                // get new list and bind it
                var currentList = radGridView1.DataSource as IList<MedInventoryInfo>;
                MedInventoryList list = MedInventoryList.Get(_cartGUID, InventoryPromptCtrlOnly, _residentFilter);
                UpdateNewListWithExisted(list, currentList);
                BindData(list);

                bool onProcessFinishedResult = Reconcile(true);
                const int defaultAttemptCount = 1;
                int attemptCountFromFacility = EnvironmentInfo.CurrentFacility.ShiftChangeTryCount ?? defaultAttemptCount;
                if (!EnvironmentInfo.CurrentFacility.GetUserCanSeeInventoryCount(UserIdentity.LoggedInUser))
                {
                    attemptCountFromFacility = 0;
                }

                // Only after this session's first failure, and only online, is _failedCount
                // replaced by the number of leading attempts in the fetched list that have a
                // positive FailedCount. Example: 2, 1, 0, 4 gives 2. If the lookup throws,
                // _failedCount stays 1.
                if (!OfflineMonitor.CurrentlyOffline && _failedCount == 1 /*current for first time opening only*/)
                {
                    try
                    {
                        int lastFailedCount = 0;
                        // The window runs from one hour ago to one minute ahead of now.
                        var previousAttemptCount = ShiftChangeAttemptList.Get(EnvironmentInfo.CurrentFacility.OrganizationGUID, _cartGUID, DateTime.Now.AddHours(-1), DateTime.Now.AddMinutes(1));
                        foreach (ShiftChangeAttemptInfo attemptInfo in previousAttemptCount)
                        {
                            if (attemptInfo.FailedCount <= 0)
                                break;
                            else
                                lastFailedCount++;
                        }

                        _failedCount = lastFailedCount;
                    }
                    catch (Exception)
                    {
                    }
                }

                // Example: with a try count of 3, the counts stay hidden while _failedCount is 1
                // or 2 and are shown from 3.
                ToggleSystemCountColumns(_failedCount >= attemptCountFromFacility && attemptCountFromFacility != 0);
                ToggleControlsOnReconcilation(onProcessFinishedResult);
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
        /// Logs a successful shift change with the witness, then writes one inventory entry per
        /// indexed treatment that references the returned attempt, collecting each patient once.
        /// With stock-check alerts on, those patients' stock checks are completed and reminders are
        /// refreshed. It then clears any parked count and raises Done; a failure shows the
        /// exception dialog instead.
        /// </summary>
        private void CtlReconcileAcknowledgment_PassedCredentialsCheck(Guid witnessGuid)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                LogShiftChangeCommand logShiftChangeCommand = new LogShiftChangeCommand(EnvironmentInfo.CurrentFacility.OrganizationGUID, _cartGUID, UserIdentity.LoggedInUser.ContactGUID, !InventoryPromptCtrlOnly, _residentFilter == null ? "ALL" : "SELECTED", InventoryPromptCtrlOnly ? "CTRL" : "ALL");
                var shiftChangeAttemptInfo = logShiftChangeCommand.Log(true, witnessGuid);
                List<Guid> resetPatientGuids = new List<Guid>();

                foreach (GridViewRowInfo row in _usedRows.Values)
                {
                    var treatInfo = row.DataBoundItem as MedInventoryInfo;
                    var logMedInventoryCommand = new ReconciliationMedInventoryLogCommand();
                    logMedInventoryCommand.WitnessGUID = witnessGuid;
                    logMedInventoryCommand.ReferenceType = "ShiftChangeAttempt";
                    logMedInventoryCommand.ReferenceGUID = shiftChangeAttemptInfo.AttemptGUID;
                    logMedInventoryCommand.TreatmentGuid = treatInfo.TreatmentGUID;
                    logMedInventoryCommand.EntryDateTime = DateTime.Now;
                    // The entry records the grid's system quantity, parsed from the cell text.
                    var quantity = row.Cells["CurrentQuantity"].Value.ToString();
                    logMedInventoryCommand.CurrentQuantity = decimal.Parse(quantity);
                    logMedInventoryCommand.Log();

                    if (!resetPatientGuids.Contains(treatInfo.PatientGUID))
                        resetPatientGuids.Add(treatInfo.PatientGUID);
                }

                if (EnvironmentInfo.FeatureList.PatientStockCheckAlerts)
                {
                    var completeStockCheckCommand = new CompleteStockCheckCommand();
                    completeStockCheckCommand.EntryDateTime = DateTime.Now;
                    completeStockCheckCommand.PatientGuids = resetPatientGuids;
                    completeStockCheckCommand.Log();
                    ReminderMonitor.RefreshNow();
                }

                _savedList = null;

                if (Done != null)
                    Done(this, EventArgs.Empty);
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

        private void BtnCancelClick(object sender, EventArgs e)
        {
            Canceled?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Commits any open count edit, then makes the given row current on the ManualCount column.
        /// It returns false for a null row so callers can move focus elsewhere.
        /// </summary>
        private bool SetFocusToTextBoxColumn(GridViewRowInfo rowInfo)
        {
            EndEditForCurentCell();

            if (rowInfo != null)
            {
                radGridView1.CurrentRow = rowInfo;
                rowInfo.IsCurrent = true;
                radGridView1.Columns["ManualCount"].IsCurrent = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Used for counting edits.
        /// </summary>
        private GridViewRowInfo GetNextRow(GridViewRowInfo currentRow, bool forward)
        {
            return DataGridViewHelper.GetNextRow(radGridView1, currentRow, /*onlyEditable*/true, forward);
        }

        /// <summary>
        /// Used for counting edits
        /// </summary>
        private bool GoToNextEditCell(GridViewRowInfo currentRow, bool forward)
        {
            var nextRow = GetNextRow(currentRow, forward);

            return SetFocusToTextBoxColumn(nextRow);
        }

        /// <summary>
        /// Inside the grid, Tab and Shift+Tab move between ManualCount cells and open the editor.
        /// Past the last cell, focus goes to Reconcile if it is enabled, else to the acknowledgment
        /// Finish button, else to Cancel. Either way the key is consumed; outside the grid, normal
        /// tab handling applies.
        /// </summary>
        protected override bool ProcessTabKey(bool forward)
        {
            if (radGridView1.ContainsFocus)
            {
                if (radGridView1.ActiveEditor != null)
                {
                    radGridView1.EndEdit();
                }

                if (GoToNextEditCell(radGridView1.CurrentRow, forward))
                {
                    radGridView1.CurrentRow.EnsureVisible();
                    if (radGridView1.ActiveEditor == null)
                    {
                        radGridView1.BeginEdit();
                    }

                    return true;
                }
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
                    btnCancel.Focus();
                }

                return true;
            }

            return base.ProcessTabKey(forward);
        }

        private void RadGridView1Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Commits only a ManualCount cell that is in edit mode; other cells are left alone.
        /// </summary>
        private void EndEditForCurentCell()
        {
            var currentCell = radGridView1.CurrentCell;
            if (currentCell != null
                && currentCell.IsInEditMode
                && currentCell.ColumnInfo.FieldName == "ManualCount")
            {
                radGridView1.EndEdit();
            }
        }

        /// <summary>
        /// Commits a count when focus leaves the grid, so a value typed and then left is stored in
        /// its row.
        /// </summary>
        private void RadGridView1Leave(object sender, EventArgs e)
        {
            EndEditForCurentCell();
        }

        private void RadGridView1CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            // Only when the sender is a data cell is its row made current on ManualCount.
            var cell = sender as GridDataCellElement;

            if (cell != null)
                SetFocusToTextBoxColumn(cell.RowInfo);
        }

        /// <summary>
        /// The grid's list, filter and checkbox state are parked in static fields whatever button
        /// closes the message, but Done is raised only on OK. The parked count lives only in
        /// memory, as the message warns.
        /// </summary>
        private void BtnFinishLaterClick(object sender, EventArgs e)
        {
            DialogResult drResult = MessageBoxOK.ShowMessageBoxWithResult("Finish $(Shift Change) Later", "This $(Shift Change) will be saved temporarily so you can return to it later.  If you log out or close $(GalsaNex), your progress will be lost and you will have to start again.", ParentForm, MessageBoxIcon.Asterisk, false);
            _savedList = (MedInventoryList)radGridView1.DataSource;
            _savedFilter = _residentFilter;
            _savedIncludeNonControlledItems = _includeNonControlledItems;

            if (Done != null && drResult == DialogResult.OK)
                Done(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows the cart's shift-change history. It is refused while offline.
        /// </summary>
        private void BtnHistoryClick(object sender, EventArgs e)
        {
            if (OfflineMonitor.CurrentlyOffline)
            {
                MessageBoxOK.ShowMessageBox("Information", "History is unavailable while Offline.", ParentForm);
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                new ShiftChangeHistoryDialog().ShowDialog(ParentForm, _cartGUID);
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
        /// Ignored while a resume sets the box. Otherwise the item scope changes: the list is
        /// refetched, typed counts carry over, and Reconcile follows AllManualValuesEntered, so
        /// unlike EnableReconcileButton this can disable it.
        /// </summary>
        private void chkIncludeNonControlledItems_CheckStateChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                if (_dontUpdateCheck)
                {
                    return;
                }

                _includeNonControlledItems = chkIncludeNonControlledItems.Checked;

                // get new list and bind it
                var currentList = radGridView1.DataSource as IList<MedInventoryInfo>;
                MedInventoryList list = MedInventoryList.Get(_cartGUID, InventoryPromptCtrlOnly, _residentFilter);
                UpdateNewListWithExisted(list, currentList);
                BindData(list);

                //disable reconcile button if not all reconciled
                btnReconcile.Enabled = list.AllManualValuesEntered;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// After OK from the Quick-Adjust dialog, the list is refetched so the adjusted system
        /// quantities show, and typed counts are kept. Any other result leaves the grid untouched.
        /// </summary>
        private void btnAdjustInventory_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                var refreshInventory = new BatchAdjustInventoryDialog().ShowDialog(ParentForm, (MedInventoryList)radGridView1.DataSource) == DialogResult.OK;
                if (refreshInventory)
                {
                    var currentList = (MedInventoryList)radGridView1.DataSource;
                    var newList = MedInventoryList.Get(_cartGUID, InventoryPromptCtrlOnly, _residentFilter);

                    UpdateNewListWithExisted(newList, currentList);
                    BindData(newList);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Looks for a help file in a subfolder named after the current culture, e.g. en-GB. If
        /// found, it opens at the table of contents; otherwise the general help file opens at a
        /// fixed topic. Errors show in the exception dialog.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                string helpFile = Path.Combine(AppConfig.ApplicationDirectory + "\\" + Application.CurrentCulture.Name, "GalsaNex_Help.chm");
                string helpFileGeneral = Path.Combine(AppConfig.ApplicationDirectory, "GalsaNex_Help.chm");

                if (File.Exists(helpFile))
                {
                    Help.ShowHelp(this, helpFile, HelpNavigator.TableOfContents);
                }
                else
                {
                    Help.ShowHelp(this, helpFileGeneral, HelpNavigator.Topic, "_162.htm");
                }
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the inventory dialog for the first selected row's treatment. Nothing happens when
        /// no MedInventoryInfo row is selected, and it is refused while offline.
        /// </summary>
        private void BtnInventoryLogClick(object sender, EventArgs e)
        {
            if (OfflineMonitor.CurrentlyOffline)
            {
                MessageBoxOK.ShowMessageBox("Information", "Inventory Log is unavailable while Offline.", ParentForm);
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;

                var medInventoryInfo = radGridView1.SelectedRows.Count > 0 && radGridView1.SelectedRows[0].DataBoundItem is MedInventoryInfo
                    ? (MedInventoryInfo)radGridView1.SelectedRows[0].DataBoundItem
                    : null;

                if (medInventoryInfo != null)
                {
                    var treatment = TreatmentList.GetByID(medInventoryInfo.TreatmentGUID);
                    var medInventoryDialog = new MedInventoryDialog(treatment.GUID, treatment.Description, medInventoryInfo.PharmacyRXCode, medInventoryInfo.PatientGUID, medInventoryInfo.GiveUnits);
                    medInventoryDialog.ShowDialog(ParentForm);
                }
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void RadGridView1SelectionChanged(object sender, EventArgs e)
        {
            UpdateInventoryLogState();
        }

        /// <summary>
        /// Enabled only when the user may see inventory, the system counts are revealed, and the
        /// first selected row is bound to a MedInventoryInfo. It is rerun on selection changes and
        /// whenever the counts are toggled.
        /// </summary>
        private void UpdateInventoryLogState()
        {
            btnInventoryLog.Enabled = _userHasRigthToSeeInventory && _showSystemCountValue && radGridView1.SelectedRows.Count > 0 && radGridView1.SelectedRows[0].DataBoundItem is MedInventoryInfo;
        }

        /// <summary>
        /// Returns early when the state did not change. Only the flag and the wrapping change here;
        /// the combined text appears as the RX cells are next formatted.
        /// </summary>
        private void chkShowPreviousCode_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShowPreviousCode.Checked == _showPreviousCodes)
                return;

            try
            {
                Cursor = Cursors.WaitCursor;
                _showPreviousCodes = chkShowPreviousCode.Checked;
                _pharmacyRXcolumn.WrapText = _showPreviousCodes;
            }
            finally
            {
                Cursor = Cursors.Default;
            }


        }

        /// <summary>
        /// Replaces all grouping. By last name, rows group per resident, and the header shows the
        /// name followed by the highest RoomNumber in parentheses. By room, rows group on
        /// SortableRoomNumber and then on name, so that rooms order by the sortable field, and the
        /// header is built from the two Max aggregates.
        /// </summary>
        private void SetSorting(SortType sortType)
        {
            radGridView1.MasterTemplate.GroupDescriptors.Clear();

            if (sortType == SortType.LastName)
            {
                GroupDescriptor group = new GroupDescriptor();
                group.GroupNames.Add(new SortDescriptor("ResidentFullName", ListSortDirection.Ascending));
                group.Aggregates.Add("Max(RoomNumber)");
                group.Format = "{1} ({2})";
                radGridView1.MasterTemplate.GroupDescriptors.Add(group);
            }
            else if (sortType == SortType.RoomNumber)
            {
                GroupDescriptor group = new GroupDescriptor();
                group.GroupNames.Add(new SortDescriptor("SortableRoomNumber", ListSortDirection.Ascending));
                group.GroupNames.Add(new SortDescriptor("ResidentFullName", ListSortDirection.Ascending));
                group.Aggregates.Add("Max(ResidentFullName)");
                group.Aggregates.Add("Max(RoomNumber)");
                group.Format = "{2} ({3})";
                radGridView1.MasterTemplate.GroupDescriptors.Add(group);
            }
        }
        /// <summary>
        /// Applies the chosen grouping and stores the index as the user's preference, which the
        /// constructor reads back next time.
        /// </summary>
        private void SortBy_SelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            SetSorting((SortType)cboSortBy.SelectedIndex);
            AppUserPreferences.ShiftChangeSortType = cboSortBy.SelectedIndex;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The grid sits on the left of pnlMiddle beside a 155-pixel button
        /// column, pnlTop holds the header labels and the non-controlled checkbox, and pnlFill's
        /// bottom row holds the acknowledgment control. Reconcile, Quick-Adjust and Inventory Log
        /// start disabled, and the constructor replaces the sample date text.
        /// </summary>
        private void InitializeComponent()
        {
            TableViewDefinition tableViewDefinition1 = new TableViewDefinition();
            btnReconcile = new RadButton();
            btnCancel = new RadButton();
            lblShiftChange = new Label();
            dateTimeLabel = new Label();
            radPanelBar1 = new RadPanel();
            radGridView1 = new RadGridView();
            cboSortBy = new ComboBox();
            lblSortBy = new Label();
            pnlSotBy = new FlowLayoutPanel();
            chkIncludeNonControlledItems = new CheckBox();
            lbNotReconcile = new Label();
            pnlRightNotReconcile = new TableLayoutPanel();
            btnInventoryLog = new RadButton();
            btnFinishLater = new RadButton();
            btnHistory = new RadButton();
            btnAdjustInventory = new RadButton();
            btnHelp = new RadButton();
            pnlFill = new TableLayoutPanel();
            pnlTop = new TableLayoutPanel();
            pnlMiddle = new TableLayoutPanel();
            tableLayoutPanel5 = new TableLayoutPanel();
            chkShowPreviousCode = new CheckBox();
            ctlReconcileAcknowledgment = new DortaRex.GalsaNex.UserControls.Controls.ReconcileAcknowledgmentControl();
            ((ISupportInitialize)btnReconcile).BeginInit();
            ((ISupportInitialize)btnCancel).BeginInit();
            ((ISupportInitialize)radPanelBar1).BeginInit();
            radPanelBar1.SuspendLayout();
            ((ISupportInitialize)radGridView1).BeginInit();
            ((ISupportInitialize)radGridView1.MasterTemplate).BeginInit();
            pnlRightNotReconcile.SuspendLayout();
            ((ISupportInitialize)btnInventoryLog).BeginInit();
            ((ISupportInitialize)btnFinishLater).BeginInit();
            ((ISupportInitialize)btnHistory).BeginInit();
            ((ISupportInitialize)btnAdjustInventory).BeginInit();
            ((ISupportInitialize)btnHelp).BeginInit();
            pnlSotBy.SuspendLayout();
            pnlFill.SuspendLayout();
            pnlTop.SuspendLayout();
            pnlMiddle.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            SuspendLayout();
            // 
            // btnReconcile
            // 
            btnReconcile.Enabled = false;
            btnReconcile.Location = new Point(3, 3);
            btnReconcile.Name = "btnReconcile";
            btnReconcile.RootElement.ControlBounds = new Rectangle(3, 3, 138, 28);
            btnReconcile.RootElement.Enabled = false;
            btnReconcile.Size = new Size(138, 28);
            btnReconcile.TabIndex = 1;
            btnReconcile.Text = "Reconcile";
            btnReconcile.Click += new EventHandler(BtnReconcileClick);
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(3, 37);
            btnCancel.Name = "btnCancel";
            btnCancel.RootElement.ControlBounds = new Rectangle(3, 37, 138, 28);
            btnCancel.Size = new Size(138, 28);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(BtnCancelClick);
            // 
            // lblShiftChange
            // 
            lblShiftChange.Anchor = AnchorStyles.Right;
            lblShiftChange.AutoSize = true;
            lblShiftChange.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 204);
            lblShiftChange.Location = new Point(304, 2);
            lblShiftChange.Name = "lblShiftChange";
            lblShiftChange.Size = new Size(135, 18);
            lblShiftChange.TabIndex = 0;
            lblShiftChange.Text = "$(Shift Change): ";
            // 
            // dateTimeLabel
            // 
            dateTimeLabel.Anchor = AnchorStyles.Left;
            dateTimeLabel.AutoSize = true;
            dateTimeLabel.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 204);
            dateTimeLabel.Location = new Point(445, 2);
            dateTimeLabel.Name = "dateTimeLabel";
            dateTimeLabel.Size = new Size(155, 18);
            dateTimeLabel.TabIndex = 0;
            dateTimeLabel.Text = "11-Sep-08, 1:55 pm";
            // 
            // pnlSotBy
            // 
            pnlSotBy.AutoSize = true;
            pnlSotBy.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
            pnlSotBy.Dock = DockStyle.Left;
            pnlSotBy.Name = "pnlSortBy";
            pnlSotBy.Controls.Add(lblSortBy);
            pnlSotBy.Controls.Add(cboSortBy);
            pnlMiddle.SetColumnSpan(pnlSotBy, 2);
            // 
            // lblSortBy
            // 
            lblSortBy.AutoSize = true;
            lblSortBy.TextAlign = ContentAlignment.MiddleLeft;
            lblSortBy.Dock = DockStyle.Left;
            lblSortBy.Name = "lblSortBy";
            lblSortBy.TabStop = false;
            lblSortBy.Text = "Sort By:";
            // 
            // cboSortBy
            // 
            cboSortBy.AutoSize = true;
            cboSortBy.Name = "cboSortBy";
            cboSortBy.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSortBy.Dock = DockStyle.Left;
            cboSortBy.TabIndex = 0;
            cboSortBy.SelectedIndexChanged += new EventHandler(SortBy_SelectedIndexChanged);
            // 
            // radPanelBar1
            // 
            radPanelBar1.BackColor = SystemColors.ControlLightLight;
            radPanelBar1.Controls.Add(radGridView1);
            radPanelBar1.Dock = DockStyle.Fill;
            radPanelBar1.EnableKeyMap = true;
            radPanelBar1.Location = new Point(3, 3);
            radPanelBar1.Name = "radPanelBar1";
            radPanelBar1.RootElement.ControlBounds = new Rectangle(3, 3, 707, 238);
            radPanelBar1.Size = new Size(707, 393);
            radPanelBar1.TabIndex = 50;
            radPanelBar1.TabStop = false;
            radPanelBar1.Text = "radPanelBar1";
            // 
            // radGridView1
            // 
            radGridView1.BackColor = SystemColors.ControlLightLight;
            radGridView1.Dock = DockStyle.Fill;
            radGridView1.EnableKeyMap = true;
            radGridView1.Location = new Point(0, 0);
            // 
            // radGridView1.MasterTemplate
            // 
            radGridView1.MasterTemplate.AllowAddNewRow = false;
            radGridView1.MasterTemplate.AllowDeleteRow = false;
            radGridView1.MasterTemplate.AutoExpandGroups = true;
            radGridView1.MasterTemplate.AutoGenerateColumns = false;
            radGridView1.MasterTemplate.ViewDefinition = tableViewDefinition1;
            radGridView1.Name = "radGridView1";
            radGridView1.RootElement.ControlBounds = new Rectangle(0, 0, 707, 238);
            radGridView1.ShowGroupPanel = false;
            radGridView1.Size = new Size(707, 393);
            radGridView1.StandardTab = true;
            radGridView1.TabIndex = 0;
            radGridView1.ThemeName = "GalsaNex_Theme";
            radGridView1.RowFormatting += new RowFormattingEventHandler(RadGridView1RowFormatting);
            radGridView1.CellFormatting += new CellFormattingEventHandler(RadGridView1CellFormatting);
            radGridView1.ViewCellFormatting += new CellFormattingEventHandler(radGridView1_ViewCellFormatting);
            radGridView1.EditorRequired += new EditorRequiredEventHandler(RadGridView1EditorRequired);
            radGridView1.CellEndEdit += new GridViewCellEventHandler(RadGridView1CellEndEdit);
            radGridView1.SelectionChanged += new EventHandler(RadGridView1SelectionChanged);
            radGridView1.CellDoubleClick += new GridViewCellEventHandler(RadGridView1CellDoubleClick);
            radGridView1.Enter += new EventHandler(RadGridView1Enter);
            radGridView1.Leave += new EventHandler(RadGridView1Leave);
            // 
            // chkIncludeNonControlledItems
            // 
            chkIncludeNonControlledItems.ForeColor = Color.Black;
            chkIncludeNonControlledItems.Location = new Point(445, 25);
            chkIncludeNonControlledItems.Name = "chkIncludeNonControlledItems";
            chkIncludeNonControlledItems.Size = new Size(179, 16);
            chkIncludeNonControlledItems.TabIndex = 1;
            chkIncludeNonControlledItems.Text = "Include non-controlled items";
            chkIncludeNonControlledItems.Visible = false;
            chkIncludeNonControlledItems.CheckedChanged += new EventHandler(chkIncludeNonControlledItems_CheckStateChanged);
            // 
            // lbNotReconcile
            // 
            lbNotReconcile.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 204);
            lbNotReconcile.Location = new Point(3, 0);
            lbNotReconcile.Name = "lbNotReconcile";
            lbNotReconcile.Size = new Size(132, 85);
            lbNotReconcile.TabIndex = 0;
            lbNotReconcile.Text = "Inventory does not Reconcile. Try again, or try later.";
            lbNotReconcile.Visible = false;
            // 
            // pnlRightNotReconcile
            // 
            pnlRightNotReconcile.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlRightNotReconcile.ColumnCount = 1;
            pnlRightNotReconcile.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            pnlRightNotReconcile.Controls.Add(btnInventoryLog, 0, 5);
            pnlRightNotReconcile.Controls.Add(btnFinishLater, 0, 1);
            pnlRightNotReconcile.Controls.Add(lbNotReconcile, 0, 0);
            pnlRightNotReconcile.Controls.Add(btnHistory, 0, 2);
            pnlRightNotReconcile.Controls.Add(btnAdjustInventory, 0, 3);
            pnlRightNotReconcile.Location = new Point(0, 68);
            pnlRightNotReconcile.Margin = new Padding(0);
            pnlRightNotReconcile.Name = "pnlRightNotReconcile";
            pnlRightNotReconcile.RowCount = 6;
            pnlRightNotReconcile.RowStyles.Add(new RowStyle());
            pnlRightNotReconcile.RowStyles.Add(new RowStyle());
            pnlRightNotReconcile.RowStyles.Add(new RowStyle());
            pnlRightNotReconcile.RowStyles.Add(new RowStyle());
            pnlRightNotReconcile.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            pnlRightNotReconcile.RowStyles.Add(new RowStyle());
            pnlRightNotReconcile.Size = new Size(146, 241);
            pnlRightNotReconcile.TabIndex = 3;
            // 
            // btnInventoryLog
            // 
            btnInventoryLog.Enabled = false;
            btnInventoryLog.Location = new Point(3, 208);
            btnInventoryLog.Name = "btnInventoryLog";
            btnInventoryLog.RootElement.ControlBounds = new Rectangle(3, 208, 138, 28);
            btnInventoryLog.Size = new Size(138, 28);
            btnInventoryLog.TabIndex = 7;
            btnInventoryLog.Text = "Inventory Log...";
            btnInventoryLog.Click += new EventHandler(BtnInventoryLogClick);
            // 
            // btnFinishLater
            // 
            btnFinishLater.Location = new Point(3, 88);
            btnFinishLater.Name = "btnFinishLater";
            btnFinishLater.RootElement.ControlBounds = new Rectangle(3, 88, 138, 28);
            btnFinishLater.Size = new Size(138, 28);
            btnFinishLater.TabIndex = 4;
            btnFinishLater.Text = "Finish Later";
            btnFinishLater.Click += new EventHandler(BtnFinishLaterClick);
            // 
            // btnHistory
            // 
            btnHistory.Location = new Point(3, 122);
            btnHistory.Name = "btnHistory";
            btnHistory.RootElement.ControlBounds = new Rectangle(3, 122, 138, 28);
            btnHistory.Size = new Size(138, 28);
            btnHistory.TabIndex = 5;
            btnHistory.Text = "History...";
            btnHistory.Click += new EventHandler(BtnHistoryClick);
            // 
            // btnAdjustInventory
            // 
            btnAdjustInventory.Enabled = false;
            btnAdjustInventory.Location = new Point(3, 156);
            btnAdjustInventory.Name = "btnAdjustInventory";
            btnAdjustInventory.RootElement.ControlBounds = new Rectangle(3, 156, 138, 26);
            btnAdjustInventory.RootElement.Enabled = false;
            btnAdjustInventory.Size = new Size(138, 26);
            btnAdjustInventory.TabIndex = 6;
            btnAdjustInventory.Text = "Quick-Adjust...";
            btnAdjustInventory.Click += new EventHandler(btnAdjustInventory_Click);
            // 
            // btnHelp
            // 
            btnHelp.Location = new Point(3, 362);
            btnHelp.Name = "btnHelp";
            btnHelp.RootElement.ControlBounds = new Rectangle(3, 207, 138, 28);
            btnHelp.Size = new Size(138, 28);
            btnHelp.TabIndex = 8;
            btnHelp.Text = "Help";
            btnHelp.Click += new EventHandler(btnHelp_Click);
            // 
            // pnlFill
            // 
            pnlFill.ColumnCount = 1;
            pnlFill.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            pnlFill.Controls.Add(ctlReconcileAcknowledgment, 0, 2);
            pnlFill.Controls.Add(pnlTop, 0, 0);
            pnlFill.Controls.Add(pnlMiddle, 0, 1);
            pnlFill.Dock = DockStyle.Fill;
            pnlFill.Location = new Point(0, 0);
            pnlFill.Name = "pnlFill";
            pnlFill.RowCount = 3;
            pnlFill.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            pnlFill.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            pnlFill.RowStyles.Add(new RowStyle());
            pnlFill.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            pnlFill.Size = new Size(891, 610);
            pnlFill.TabIndex = 30;
            // 
            // pnlTop
            // 
            pnlTop.ColumnCount = 2;
            pnlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            pnlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            pnlTop.Controls.Add(chkIncludeNonControlledItems, 1, 1);
            pnlTop.Controls.Add(lblShiftChange, 0, 0);
            pnlTop.Controls.Add(dateTimeLabel, 1, 0);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(3, 3);
            pnlTop.Name = "pnlTop";
            pnlTop.RowCount = 2;
            pnlTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            pnlTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            pnlTop.Size = new Size(885, 44);
            pnlTop.TabIndex = 30;
            // 
            // pnlMiddle
            // 
            pnlMiddle.ColumnCount = 2;
            pnlMiddle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            pnlMiddle.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 155F));
            pnlMiddle.Controls.Add(pnlSotBy, 0, 0);
            pnlMiddle.Controls.Add(tableLayoutPanel5, 1, 1);
            pnlMiddle.Controls.Add(radPanelBar1, 0, 1);
            pnlMiddle.Dock = DockStyle.Fill;
            pnlMiddle.Location = new Point(20, 53);
            pnlMiddle.Margin = new Padding(20, 3, 3, 3);
            pnlMiddle.Name = "pnlMiddle";
            pnlMiddle.RowCount = 2;
            pnlMiddle.RowStyles.Add(new RowStyle());
            pnlMiddle.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            pnlMiddle.Size = new Size(868, 399);
            pnlMiddle.TabIndex = 31;
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.ColumnCount = 1;
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel5.Controls.Add(btnReconcile, 0, 0);
            tableLayoutPanel5.Controls.Add(btnHelp, 0, 5);
            tableLayoutPanel5.Controls.Add(btnCancel, 0, 1);
            tableLayoutPanel5.Controls.Add(pnlRightNotReconcile, 0, 2);
            tableLayoutPanel5.Controls.Add(chkShowPreviousCode, 0, 4);
            tableLayoutPanel5.Dock = DockStyle.Fill;
            tableLayoutPanel5.Location = new Point(716, 3);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 6;
            tableLayoutPanel5.RowStyles.Add(new RowStyle());
            tableLayoutPanel5.RowStyles.Add(new RowStyle());
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel5.RowStyles.Add(new RowStyle());
            tableLayoutPanel5.RowStyles.Add(new RowStyle());
            tableLayoutPanel5.RowStyles.Add(new RowStyle());
            tableLayoutPanel5.Size = new Size(149, 393);
            tableLayoutPanel5.TabIndex = 1;
            // 
            // chkShowPreviousCode
            // 
            chkShowPreviousCode.AutoSize = true;
            chkShowPreviousCode.Location = new Point(3, 326);
            chkShowPreviousCode.Name = "chkShowPreviousCode";
            chkShowPreviousCode.Size = new Size(117, 30);
            chkShowPreviousCode.TabIndex = 9;
            chkShowPreviousCode.Text = "Show previous RX \r\nnumbers";
            chkShowPreviousCode.UseVisualStyleBackColor = true;
            chkShowPreviousCode.CheckedChanged += new EventHandler(chkShowPreviousCode_CheckedChanged);
            // 
            // ctlReconcileAcknowledgment
            // 
            ctlReconcileAcknowledgment.Location = new Point(3, 458);
            ctlReconcileAcknowledgment.Name = "ctlReconcileAcknowledgment";
            ctlReconcileAcknowledgment.Size = new Size(885, 149);
            ctlReconcileAcknowledgment.TabIndex = 32;
            // 
            // ShiftChange
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlFill);
            MinimumSize = new Size(891, 560);
            Name = "ShiftChange";
            Size = new Size(891, 610);
            Load += new EventHandler(ReconciliationListLoad);
            ((ISupportInitialize)btnReconcile).EndInit();
            ((ISupportInitialize)btnCancel).EndInit();
            ((ISupportInitialize)radPanelBar1).EndInit();
            radPanelBar1.ResumeLayout(false);
            ((ISupportInitialize)radGridView1.MasterTemplate).EndInit();
            ((ISupportInitialize)radGridView1).EndInit();
            pnlRightNotReconcile.ResumeLayout(false);
            ((ISupportInitialize)btnInventoryLog).EndInit();
            ((ISupportInitialize)btnFinishLater).EndInit();
            ((ISupportInitialize)btnHistory).EndInit();
            ((ISupportInitialize)btnAdjustInventory).EndInit();
            ((ISupportInitialize)btnHelp).EndInit();
            pnlSotBy.ResumeLayout(false);
            pnlFill.ResumeLayout(false);
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            pnlMiddle.ResumeLayout(false);
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel5.PerformLayout();
            ResumeLayout(false);
        }
    }
}
