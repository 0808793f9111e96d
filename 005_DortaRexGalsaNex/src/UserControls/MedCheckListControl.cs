/*
 * Shows the entries of one MedCheck in a Telerik grid and lets the user add entries by barcode
 * scan, by a manual drug dialog or from a pick list, and flag or remove them. Every add or remove
 * goes to _checkPoint first, and UpdateList then reads GetEntryList back into a BindingList bound
 * to the grid. It does this either by rebuilding the whole list or by replacing only the rows of
 * one treatment. Selection changes refill the detail labels below the grid. Medication lookups
 * share _allFacilityMeds, which is loaded on first use. The constructor builds the columns before
 * binding data and subscribes to MainForm's scans, which Dispose removes again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Base;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using DortaRex.GalsaNex.Core.Util;
using Telerik.WinControls.Data;
using DortaRex.GalsaNex.Controls.Inventory;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Security;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.UserControls
{
    public partial class MedCheckListControl : UserControl
    {
        /// <summary>
        /// Sequence number given to rows added by the partial update in UpdateList; it is raised to
        /// at least the entry count, then incremented per added row. Example: with _seqNo 1 and 3
        /// entries it becomes 3, the new row gets 3 and _seqNo ends at 4.
        /// </summary>
        private int _seqNo = 1;
        /// <summary>
        /// Row index set by RemoveSelectedEntry so the next UpdateList makes that row current; -1
        /// means nothing to restore, and it is reset to -1 once used.
        /// </summary>
        private int prevEntryIndex = -1;
        /// <summary>
        /// Set in CreateGridColumns from the column's position; the click and tooltip handlers
        /// compare cell ColumnIndex against it.
        /// </summary>
        private int removeColumnIndex;
        private int flagColumnIndex;

        /// <summary>
        /// Every add, remove and clear goes through this object, and UpdateList always rereads its
        /// entry list rather than keeping a separate copy.
        /// </summary>
        private MedCheck            _checkPoint;
        /// <summary>
        /// Loaded only when null by LookupBarCode or LookupByGUID, filtered by the cart of
        /// _checkPoint at that moment; ChangeCheckPoint does not reset it.
        /// </summary>
        private MedTreatmentList    _allFacilityMeds;
        /// <summary>
        /// When set, a scanned match belonging to another cart ends the search for that barcode;
        /// null skips the cart check.
        /// </summary>
        private Guid? _selectedCartGuid;
        public int Count => gridView.RowCount;

        /// <summary>
        /// Flag descriptions of the facility, shared as DataSource of the Flag combo column and by
        /// the custom editor; RequestFlagNote adds new notes to it so they become choices.
        /// </summary>
        private ISet<string> _flagItems;
        private bool _changeInventory = true;

        /// <summary>
        /// Passed as affectsInventory for picked and scanned medications; the manual dialog path
        /// always passes true instead.
        /// </summary>
        public bool ChangeInventory
        {
            get => _changeInventory;
            set => _changeInventory = value;
        }

        /// <summary>
        /// Raised at the end of every UpdateList, with null event args.
        /// </summary>
        public event EventHandler UpdateListEvent;
        /// <summary>
        /// Forwards each scan to an open DrugInformationDialog; it has subscribers only while
        /// AddManualEntry is showing that dialog.
        /// </summary>
        private event ItemScannedEventHandler ItemScannedChildEvent;

        /// <summary>
        /// Columns must exist before ChangeCheckPoint binds data, because flagColumnIndex and
        /// removeColumnIndex are read by handlers as soon as rows appear.
        /// </summary>
        public MedCheckListControl(AssistedLivingCenter alc, MedCheck checkPoint, bool showButtons)
        {
            InitializeComponent();

            CreateGridColumns();
            MainForm.CurrentInstance.EnableBarCodeForControl(this);
            // Barcode input stays enabled for the control but not while a grid cell is being
            // edited.
            MainForm.CurrentInstance.DisableBarCodeForCellEditing(gridView);
            MainForm.CurrentInstance.ItemScanned += ItemScanned;
            if (!showButtons)
            {
                addButton.Hide();
                pickButton.Hide();
            }

            ChangeCheckPoint(checkPoint);
        }

        /// <summary>
        /// Handler for DrugInformationDialog.AddEvent. The entry has no treatment (Guid.Empty), no
        /// med info, one package and always affects inventory. Any exception from AddEntry or
        /// UpdateList sets e.Cancel instead of propagating, and the wait cursor is restored in
        /// finally either way. A sender that is not that dialog is ignored.
        /// </summary>
        private void AddManualEvent(object o, System.ComponentModel.CancelEventArgs e)
        {
            DrugInformationDialog dlg = o as DrugInformationDialog;
            if (dlg != null)
            {
                try
                {
                    MainForm.CurrentInstance.Cursor = Cursors.WaitCursor;
                    _checkPoint.AddEntry(dlg.DrugName, dlg.RX, Guid.Empty, medInfo: null, patientGUID: dlg.Resident, quantity:dlg.Quantity, flag: false, flagNotes: string.Empty, packageCount: 1, affectsInventory:true, expectedPkgCount: null, adjustNote: null);
                    UpdateList();
                }
                catch
                {
                    e.Cancel = true;
                }
                finally
                {
                    MainForm.CurrentInstance.Cursor = Cursors.Default;
                }
            }
        }

        private void AddButtonClick(object sender, EventArgs e)
        {
            AddManualEntry();
        }

        private void PickButtonClick(object sender, EventArgs e)
        {
            PickupEntry();
        }

        /// <summary>
        /// Called by PickMedDialog's AddEvent; AddEntry already does a partial update for the
        /// treatment, and the UpdateList that follows rebuilds the whole list, also when the
        /// quantity dialog was cancelled.
        /// </summary>
        private void PickItem(object sender, PickupMedicationEventArgs args)
        {
            MedTreatmentInfo item = args.Item;
            AddEntry(item, _changeInventory);
            UpdateList();
        }

        /// <summary>
        /// Forwarding happens before any checks, so an open manual dialog sees every scan, even
        /// empty or stopped ones. Each scanned string adds at most one entry: the first allowed
        /// match. Strings that add nothing are collected and trigger a single message. Example:
        /// scans A and B where A matches an active, permitted med and B matches nothing add A and
        /// show one buzzer dialog.
        /// </summary>
        private void ItemScanned(object sender, ScannedItemEventArgs args)
        {
            ItemScannedChildEvent?.Invoke(sender, args);

            if (args.ScannedStringRaw.Length == 0 || args.Stop)
                return;

            List<string> invalidScanList = new List<string>();

            foreach (string bcTemp in args.ScannedStrings)
            {
                // The pharmacy-processed form and the raw form are both tried when matching,
                // through LookupBarCode.
                string bc = EnvironmentInfo.CurrentPharmacy.ProcessBarCode(bcTemp);

                bool validMeds = false;
                foreach (MedTreatmentInfo item in LookupBarCode(bc, bcTemp))
                {
                    // break, not continue: the first expired or other-cart match ends the search
                    // for this barcode, so later matches are not tried.
                    if (item.EndDateActual < DateTime.Now)
                        break;
                    if (_selectedCartGuid != null && !Equals(item.CartGUID, _selectedCartGuid))
                        break;

                    // A match the user lacks ReceiveMeds rights for is skipped and the next match
                    // is tried.
                    if (UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ReceiveMeds, item.PatientGuid, item.CartGUID, null))
                    {
                        validMeds = true;
                        AddEntry(item, _changeInventory);
                        break;
                    }
                }

                if (!validMeds)
                    invalidScanList.Add(bc);
            }

            if (invalidScanList.Count > 0)
            {
                DisplayInvalidScanMessage(2);
            }


        }

        /// <summary>
        /// Fires on SelectionChanged and refills the detail labels from the new current row.
        /// </summary>
        private void GridViewCellSelect(object sender, EventArgs e)
        {
            UpdateMedCheckEntryInfo();

        }


        /// <summary>
        /// A click in the remove column removes the entry whatever its flag state; a click in the
        /// flag picture column opens the note dialog only for entries already flagged. Nothing
        /// happens when no row is bound to an entry.
        /// </summary>
        private void GridViewCellClick(object sender, GridViewCellEventArgs e)
        {
            MedCheckEntry entry = GetSelectedEntry();

            if (entry != null)
            {
                if (e != null && e.ColumnIndex == removeColumnIndex )
                {
                    RemoveSelectedEntry();
                    UpdateMedCheckEntryInfo();
                    return;
                }

                if (entry.Flag && e != null &&  e.ColumnIndex == flagColumnIndex)
                {
                    if (RequestFlagNote(entry))
                        UpdateListKeepSelection();
                }
            }
        }

        /// <summary>
        /// Every data cell of a row gets the same fore color from its MedCheckEntryInfo; header and
        /// other cells are left unchanged.
        /// </summary>
        private void GridViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            MedCheckEntryInfo info = e.CellElement.RowElement.RowInfo.DataBoundItem as MedCheckEntryInfo;
            if (e.CellElement is GridDataCellElement && info != null)
            {
                e.CellElement.ForeColor = info.GetRowColor();
            }
        }

        /// <summary>
        /// Only the flag picture column (the entry's notes) and the remove column get tooltips;
        /// other cells keep the default.
        /// </summary>
        private void GridViewToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            GridDataCellElement cell = sender as GridDataCellElement;
            if (cell != null)
            {
                MedCheckEntryInfo row = cell.RowInfo.DataBoundItem as MedCheckEntryInfo;
                if (row != null)
                {
                    if (cell.ColumnIndex == flagColumnIndex)
                    {
                        e.ToolTipText = row.FlagNotes;
                        return;
                    }
                    if (cell.ColumnIndex == removeColumnIndex)
                    {
                        e.ToolTipText = "Remove from delivery";
                        return;
                    }
                }
            }
        }
        

        /// <summary>
        /// A full rebind is needed because each MedCheckEntryInfo takes the checkbox state when it
        /// is constructed.
        /// </summary>
        private void ChkShowExpectedCountCheckedChanged(object sender, EventArgs e)
        {
            UpdateListKeepSelection();
        }

        /// <summary>
        /// The schedule text is only computed while chkSchedule is checked, so toggling it refills
        /// the labels.
        /// </summary>
        private void chkSchedule_CheckedChanged(object sender, EventArgs e)
        {
            UpdateMedCheckEntryInfo();
        }

        /// <summary>
        /// Toggles the flag: clearing needs no dialog, setting needs the note dialog confirmed; a
        /// cancelled dialog leaves the entry unflagged.
        /// </summary>
        private void GridViewCommandCellClick(object sender, EventArgs e)
        {
            MedCheckEntry entry = GetSelectedEntry();

            if (entry == null)
                return;

            if (entry.Flag)
                entry.Flag = false;
            else
            {
                if (RequestFlagNote(entry))
                    entry.Flag = true;
            }

            UpdateListKeepSelection();
        }

        /// <summary>
        /// The schedule is looked up through the treatment GUID in the cached facility list; an
        /// unknown GUID yields a null schedule. No selection clears all labels.
        /// </summary>
        private void UpdateMedCheckEntryInfo()
        {
            MedCheckEntry entry = GetSelectedEntry();

            if (entry != null)
            {
                MedTreatmentInfo cartAssignment = LookupByGUID(entry.TreatmentGuid);
                string schedule = chkSchedule.Checked ? GetScheduleDescription(cartAssignment) : "";
                UpdateMedCheckEntryInfo(entry.MedicationTitle, entry.PatientName, entry.Instructions, schedule, entry.GiveUnits);

            }
            else
                UpdateMedCheckEntryInfo(null, null, null, null, null);
        }

        private void UpdateMedCheckEntryInfo(string medicationTitle, string patientName, string instructions, string schedule, string giveUnits)
        {
            lblDrugName.Text       = medicationTitle;
            lblPatientName.Text    = patientName;
            lblInstructions.Text  = instructions;
            lblSchedule.Text = schedule;
            lblUnitsName.Text = giveUnits;
        }

        /// <summary>
        /// Rows are matched by TreatmentGuid, so after a rebuild the first row with the same
        /// treatment becomes current. When none matches, the labels are refreshed from whatever is
        /// current now.
        /// </summary>
        private void UpdateListKeepSelection()
        {
            // Find current selection
            MedCheckEntry currentSelected = GetSelectedEntry();

            // Update the grid
            UpdateList();

            // Reselect the item
            bool reselected = false;
            if (currentSelected != null)
            {
                foreach (GridViewRowInfo r in gridView.Rows)
                {
                    if (r.DataBoundItem is MedCheckEntryInfo)
                    {
                        MedCheckEntry entry = ((MedCheckEntryInfo)r.DataBoundItem).GetEntry();
                        if (currentSelected.TreatmentGuid.Equals(entry.TreatmentGuid))
                        {
                            r.IsCurrent  = reselected = true;
                            break;
                        }
                    }
                }
            }

            if (!reselected)
            {
                UpdateMedCheckEntryInfo();
            }
        }

        /// <summary>
        /// Passing null forces a full rebuild of the binding list.
        /// </summary>
        private void UpdateList()
        {
            UpdateList(null);
        }

        /// <summary>
        /// Uses the partial path only when a GUID is given and the grid is already bound to a
        /// BindingList; otherwise it rebuilds. After either path, a pending prevEntryIndex is
        /// applied, and then UpdateListEvent is raised.
        /// </summary>
        private void UpdateList(Guid? updatedTreatmentGUID)
        {
            MedCheckEntries    list = _checkPoint.GetEntryList();
            BindingList<MedCheckEntryInfo> bs = null; // this will only be set if we will need to update the binding list, else we need to create a new BL
            if (this.gridView.MasterTemplate.DataSource is BindingList<MedCheckEntryInfo>)
                bs = (BindingList<MedCheckEntryInfo>)this.gridView.MasterTemplate.DataSource;

            _seqNo = Math.Max(_seqNo, list.Count);
            if (updatedTreatmentGUID != null && bs != null) //Update the binding list by removing and adding the actual updated med instead
            {
                // LINQ to Objects isn't usable due to the ability of the user to Edit the entries, highly doubt hundreds of items will be in the grid, so should be fine looping through

                for (int i = bs.Count - 1; i >= 0; i--)
                {
                    // Walking backwards keeps the remaining indexes valid after each Remove, and
                    // removes every row of this treatment.
                    MedCheckEntryInfo info = bs[i];
                    if (info.TreatmentGUID == updatedTreatmentGUID)
                    {
                        gridView.CurrentRow = gridView.ChildRows[i];
                        bs.Remove(info);
                    }
                }

                // Every entry of the checkpoint with this treatment is appended again, each with
                // its own sequence number.
                foreach (MedCheckEntry e in list)
                {
                    if (e.TreatmentGuid == updatedTreatmentGUID.Value)
                    {
                        MedCheckEntryInfo info = new MedCheckEntryInfo(_seqNo, e, chkShowExpectedCount.Checked);
                        bs.Add(info);
                        ++_seqNo;
                    }
                }
            }
            else //Create a new binding list with all the updated items - this causes the formatting to be reset
            {
                BindingList<MedCheckEntryInfo> infos = new BindingList<MedCheckEntryInfo>();
                for (int i = 0; i < list.Count; i++)
                {
                    // Numbers run downward from the end: with 3 entries the rows get 2, 1 and 0.
                    infos.Add(new MedCheckEntryInfo(list.Count - 1 - i, list[i], chkShowExpectedCount.Checked));
                }

                // The DataSource swap is wrapped in BeginInit/EndInit on the template.
                gridView.MasterTemplate.BeginInit();
                gridView.MasterTemplate.DataSource = infos;
                gridView.MasterTemplate.EndInit();
            }
            
            // Set by RemoveSelectedEntry; applied after rebinding, since the new rows only exist
            // now.
            if (prevEntryIndex != -1)
            {
                gridView.CurrentRow = gridView.ChildRows[prevEntryIndex];
                prevEntryIndex = -1;
            }
            
            UpdateListEvent?.Invoke(this, null);
        }

        /// <summary>
        /// A linear scan over the cached facility list; a medication matching either the processed
        /// or the raw barcode is returned once. The result is an array, and it is empty when
        /// nothing matches.
        /// </summary>
        private IEnumerable<MedTreatmentInfo> LookupBarCode(string barcode, string rawBarcode)
        {
            IList<MedTreatmentInfo> medTreatmentInfos = new List<MedTreatmentInfo>();

            if (_allFacilityMeds == null)
                _allFacilityMeds = MedTreatmentList.GetForALCWithFilterByCart(EnvironmentInfo.CurrentFacility.OrganizationId, true, true, true, _checkPoint.CartGuid, getRequestQuantity: EnvironmentInfo.CurrentFacility.ReorderQuantityEnabled);

            foreach (MedTreatmentInfo medTreatmentInfo in _allFacilityMeds)
            {
                if (medTreatmentInfo.IsBarcodeMatch(barcode) || medTreatmentInfo.IsBarcodeMatch(rawBarcode))
                {
                    medTreatmentInfos.Add(medTreatmentInfo);
                }
            }

            return medTreatmentInfos.ToArray();
        }

        /// <summary>
        /// Returns the first cached medication with this GUID, or null; shares the lazy load with
        /// LookupBarCode.
        /// </summary>
        private MedTreatmentInfo LookupByGUID(Guid treatmentGuid)
        {
            if (_allFacilityMeds == null)
                _allFacilityMeds = MedTreatmentList.GetForALCWithFilterByCart(EnvironmentInfo.CurrentFacility.OrganizationId, true, true, true, _checkPoint.CartGuid, getRequestQuantity: EnvironmentInfo.CurrentFacility.ReorderQuantityEnabled);

            foreach (MedTreatmentInfo medTreatmentInfo in _allFacilityMeds)
            {
                if (medTreatmentInfo.GUID == treatmentGuid)
                    return medTreatmentInfo;
            }

            return null;
        }

        /// <summary>
        /// A failure to play the buzzer is swallowed so the error dialog still appears. The dialog
        /// is modal on the parent form; OK with its add button opens the manual entry dialog.
        /// </summary>
        private void DisplayInvalidScanMessage(int delaySeconds)
        {

            try
            {
                using (var player = new System.Media.SoundPlayer(Properties.Resources.buzzer))
                {
                    player.Play();
                }
            }
            catch
            {

            }



            BarCodeErrorDialog dlg = new BarCodeErrorDialog();
            using (dlg)
            {
                if (dlg.ShowDialog(ParentForm) == DialogResult.OK)
                {
                    if (dlg.AddButtonClicked)
                    {
                        AddManualEntry();
                    }
                }
            }
        }

        /// <summary>
        /// The Last Ordered and ordered quantity columns appear only when the facility has reorder
        /// quantity enabled, the same flag used when loading _allFacilityMeds. The two image
        /// columns' positions are recorded for the click and tooltip handlers. The hidden Index
        /// column sorts the grid descending.
        /// </summary>
        private void CreateGridColumns()
        {
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "N", "#", 50, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "ReferenceNo", "RX", 80, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "MedicationTitle", "Medication", 180, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "DrugStrength", "Strength", 80, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "PatientName", "Resident", 140, true);
            if (EnvironmentInfo.CurrentFacility.ReorderQuantityEnabled)
            {
                RadGridViewHelper.AddGridTextColumn(gridView, typeof(DateTime), "LastOrderedDate", "Last Ordered", 80, true, "{0:" + DateFormat.ShortDateFormat + "}");
                RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "LastOrderedQtyString", "Qty\r\nOrdered", 60, true, "{0:0.0##}");
            }
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Quantity", "Qty\r\nRecvd", 60, true, "{0:0.0##}");
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "GiveUnits", "Units", 80, true);

            // Built before the Flag column because that column and the custom editor both use this
            // set as their source.
            _flagItems = EnvironmentInfo.CurrentFacility.GetReceivedMedFlagList().Select(x => x.Description).ToSet();

            GridViewComboBoxColumn flagNameColumn = new GridViewComboBoxColumn
            {
                Name = "Flag",
                HeaderText = "Flag",
                FieldName = "FlagName",
                ReadOnly = false,
                Width = 80,
                DataSource = _flagItems,
                DropDownStyle = RadDropDownStyle.DropDownList,
                DataSourceNullValue = string.Empty,
            };

            this.gridView.MasterTemplate.Columns.Add(flagNameColumn);

            GridViewImageColumn flagColumn = RadGridViewHelper.AddGridImageColumn(this.gridView, "FlagPicture", string.Empty, 50, 50);
            this.flagColumnIndex = this.gridView.MasterTemplate.Columns.IndexOf(flagColumn);

            GridViewImageColumn removeColumn = RadGridViewHelper.AddGridImageColumn(this.gridView, "RemoveButtonImage", string.Empty, 50, 50);
            this.removeColumnIndex = this.gridView.MasterTemplate.Columns.IndexOf(removeColumn);

            RadGridViewHelper.AddGridTextColumn(this.gridView, typeof(int), "Index", "Index", 0, true).IsVisible = false;
            this.gridView.MasterTemplate.SortDescriptors.Add("Index", System.ComponentModel.ListSortDirection.Descending);
        }

        /// <summary>
        /// Paints the drop-down arrow image onto every Flag cell, 15 pixels left of its right edge
        /// and 9 pixels from the top, also outside edit mode.
        /// </summary>
        void gridView_CellPaint(object sender, GridViewCellPaintEventArgs e)
        {
            var radDataCellElement = e.Cell as GridDataCellElement;
            if (radDataCellElement != null && radDataCellElement.ColumnInfo.Name == "Flag")
            {
                Size cellSize = e.Cell.Size;

                int x = cellSize.Width - 15;
                int y = 9;

                e.Graphics.DrawImage(Properties.Resources.drop_down_arrow, x, y);
            }
        }

        /// <summary>
        /// Every drop-down list editor the grid requests is replaced by a CustomGridComboBoxEditor
        /// over _flagItems.
        /// </summary>
        void gridView_EditorRequired(object sender, EditorRequiredEventArgs e)
        {
            if (e.EditorType == typeof(RadDropDownListEditor))
            {
                e.Editor = new CustomGridComboBoxEditor(_flagItems);
            }
        }

        /// <summary>
        /// When the current cell carries a Tag at the end of editing, the Tag becomes the cell
        /// value and is cleared so it is not applied twice.
        /// </summary>
        void GridViewCellEndEdit(object sender, GridViewCellEventArgs e)
        {
            if (this.gridView.CurrentCell.Tag != null)
            {
                this.gridView.CurrentCell.Value = this.gridView.CurrentCell.Tag;
                this.gridView.CurrentCell.Tag = null;
            }
        }

        /// <summary>
        /// The dialog opens prefilled with the current notes. On OK the trimmed note is stored on
        /// the entry, even when empty, and a new non-empty note is added to _flagItems before true
        /// is returned. Cancel changes nothing and returns false.
        /// </summary>
        private bool RequestFlagNote(MedCheckEntry entry)
        {
            DrugFlagNoteDialog dlg = new DrugFlagNoteDialog(entry.FlagNotes);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string note = dlg.Note.Trim();
                if (!string.IsNullOrEmpty(note) && !_flagItems.Contains(note))
                {
                    _flagItems.Add(note);
                }

                entry.FlagNotes = note;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns null when there is no current row or it is not bound to a MedCheckEntryInfo.
        /// </summary>
        private MedCheckEntry GetSelectedEntry()
        {
            if (gridView.CurrentRow != null)
            {
                if (gridView.CurrentRow.DataBoundItem is MedCheckEntryInfo)
                {
                    MedCheckEntryInfo row = (MedCheckEntryInfo)gridView.CurrentRow.DataBoundItem;
                    return row.GetEntry();
                }
            }

            return null;
        }

        /// <summary>
        /// PRN medications return "PRN"; otherwise all schedule descriptions are joined with "; ",
        /// e.g. Morning and Evening give "Morning; Evening". Null input or no schedule collection
        /// gives null.
        /// </summary>
        private static string GetScheduleDescription(MedTreatmentInfo medTreatmentInfo)
        {
            if (medTreatmentInfo != null)
            {
                if (medTreatmentInfo.PRN)
                {
                    return "PRN";
                }

                Treatment treatment = medTreatmentInfo.GetItem();
                if (treatment?.TreatmentSchedule != null)
                {
                    var descriptions = new List<string>(treatment.TreatmentSchedule.Count);
                    foreach (TreatmentSchedule schedule in treatment.TreatmentSchedule)
                    {
                        descriptions.Add(schedule.Description);
                    }
                    return string.Join("; ", descriptions.ToArray());
                }
            }

            return null;
        }

        /// <summary>
        /// Only clears the checkpoint's list; the grid changes only on the next UpdateList.
        /// </summary>
        public void Clear()
        {
            _checkPoint.ClearList();
        }

        /// <summary>
        /// Picks the row to select after removal: the row above when there is one, the same
        /// position when the first of several rows is removed, otherwise -1. Example: removing row
        /// 0 of 3 keeps index 0 current; removing the only row leaves none.
        /// </summary>
        public void RemoveSelectedEntry()
        {
            MedCheckEntry currentSelected = GetSelectedEntry();
            prevEntryIndex = gridView.CurrentRow.Index > 0 ? gridView.ChildRows[gridView.CurrentRow.Index - 1].Index
                : gridView.CurrentRow.Index == 0 && gridView.ChildRows.Count > 1 ? gridView.ChildRows[gridView.CurrentRow.Index].Index : -1;

            if (currentSelected != null)
            {
                _checkPoint.RemoveEntry(currentSelected);
                UpdateList();
            }
        }

        /// <summary>
        /// Replaces the checkpoint and fully rebinds the grid from its entries.
        /// </summary>
        public void ChangeCheckPoint(MedCheck checkPoint)
        {
            _checkPoint = checkPoint;
            UpdateList();
        }

        /// <summary>
        /// The scan forwarding is attached only while the dialog is shown and detached when
        /// ShowDialog returns; AddManualEvent does the actual adding.
        /// </summary>
        public void AddManualEntry()
        {
            DrugInformationDialog dlg = new DrugInformationDialog();
            dlg.AddEvent += AddManualEvent;
            ItemScannedChildEvent += dlg.ItemScanned;
            using (dlg)
            {
                dlg.ShowDialog();
                ItemScannedChildEvent -= dlg.ItemScanned;
            }
        }

        /// <summary>
        /// The wait cursor covers only building the dialog, not its display; each pick arrives
        /// through PickItem.
        /// </summary>
        public void PickupEntry()
        {
            PickMedDialog pickDlg;
            try
            {
                Cursor = Cursors.WaitCursor;
                pickDlg = new PickMedDialog();
                pickDlg.AddEvent += PickItem;
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
            pickDlg.ShowDialog();
        }

        /// <summary>
        /// Copies all fields of an existing entry, attaches the cached medication for its treatment
        /// and fully rebuilds the list.
        /// </summary>
        public void AddEntry(MedCheckEntry item, bool affectsInventory)
        {
            MainForm.CurrentInstance.Cursor = Cursors.WaitCursor;
            _checkPoint.AddEntry(item.MedicationTitle, item.ReferenceNo, item.TreatmentGuid, LookupByGUID(item.TreatmentGuid), item.PatientGuid, item.TotalQuantity, item.Flag, item.FlagNotes, item.PackageCount, affectsInventory, item.ExpectedPackageCount, item.AdjustNote);
            UpdateList();
            MainForm.CurrentInstance.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The quantity dialog appears only when both the facility and the medication track
        /// inventory; cancelling it adds nothing, and otherwise the quantity is 0. The patient is
        /// left as Guid.Empty. Only rows of this treatment are refreshed, then the labels are
        /// filled directly from the cached medication.
        /// </summary>
        public void AddEntry(MedTreatmentInfo item, bool affectsInventory)
        {
            decimal quantity = 0.0M;
            AssistedLivingCenter alc = EnvironmentInfo.CurrentFacility;

            if (alc != null && alc.TrackInventory && item.TrackInventory)
            {
                DrugQuantityDialog dlg = new DrugQuantityDialog(item);
                using (dlg)
                {
                    if (dlg.ShowDialog() != DialogResult.OK)
                        return;

                    quantity = dlg.Quantity;
                }
            }

            MainForm.CurrentInstance.Cursor = Cursors.WaitCursor;
            // The cached copy matched by GUID supplies the med info, description, instructions and
            // schedule shown.
            MedTreatmentInfo safeItem = LookupByGUID(item.GUID);
            _checkPoint.AddEntry(item.Description, item.PharmacyRXCode, item.GUID, safeItem, Guid.Empty, quantity, false, string.Empty, 1, affectsInventory, item.ExpectedPackageCount, null);
            //INFO: Do not update the current patient list if the user has medications from other patients QM-909
            UpdateList(item.GUID);
            string schedule = chkSchedule.Checked ? GetScheduleDescription(safeItem) : "";
            UpdateMedCheckEntryInfo(safeItem.Description, item.Name, safeItem.Instructions, schedule, item.GiveUnits);
            MainForm.CurrentInstance.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Read by ItemScanned; null disables the cart check for scans.
        /// </summary>
        public void SetSelectedCartGuid(Guid? cartGuid)
        {
            _selectedCartGuid = cartGuid;
        }

        internal void SetFocusOnGrid()
        {
            gridView.Focus();
        }

        /// <summary>
        /// Removes the MainForm scan subscription on both dispose paths, so later scans no longer
        /// reach this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            MainForm.CurrentInstance.ItemScanned -= ItemScanned;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
