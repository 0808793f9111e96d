/*
 * Edits a facility's list of common texts, each holding a code, an expanded text, dose and flag
 * options and an optional set of schedules. LoadSchedules fetches the collection and
 * BindCommonText fills the list ordered by SeqNo. Selecting a row runs DisplayItem, which copies
 * the item into the controls and maps each TreatmentSchedule shown in treatmentSchedulesControl
 * back to its CommonSchedule. Schedule edits arrive through TreatmentsChanged and are condensed
 * into _actionLog, which OnSaveButtonClicked replays onto the item before ApplyEdit and, when
 * _instantSave is set, SaveSchedules. LoadSchedules must run before saving, deleting, moving or
 * setting IsPtCenteredCareUsed, because until then _commonTexts and _schedulesToDelete are null.
 * _isUpdating keeps DisplayItem and ToggleButtons from re-entering while controls are being
 * filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.Assessments;

namespace DortaRex.GalsaNex.Controls.MedPass.Configuration
{
    public partial class CommonSchedulesControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Template MedicationTreatment that hosts the schedules while a new common text is
        /// entered; it is created only in OnNewButtonClicked.
        /// </summary>
        private Treatment _stubTreatment;
        /// <summary>
        /// True from New until a save or a list selection; makes Save build the schedule list from
        /// scratch and makes TreatmentsChanged ignore events.
        /// </summary>
        private bool _isCurrentScheduleNew;
        /// <summary>
        /// Re-entrancy guard, set while DisplayItem fills the controls and while Save assembles a
        /// new item; it also stops the dose and include-schedule handlers from applying their
        /// defaults during a load.
        /// </summary>
        private bool _isUpdating;
        /// <summary>
        /// Set by any schedule event and cleared by Save and Cancel; HasChanges reads it so
        /// schedule-only edits enable Save.
        /// </summary>
        private bool _hasChangesInSchedules;
        /// <summary>
        /// Item being saved; after a failed IsSavable check it stays set so a retry reuses it and
        /// Cancel can remove it if new.
        /// </summary>
        private CommonText _commonText;
        /// <summary>
        /// Full collection for the current facility; SaveSchedules replaces it with the instance
        /// returned by Save.
        /// </summary>
        private CommonTexts _commonTexts;
        /// <summary>
        /// Schedule lists of deleted texts, which SaveSchedules clears and saves separately before
        /// resetting the list.
        /// </summary>
        private List<CommonSchedules> _schedulesToDelete;
        /// <summary>
        /// Links each TreatmentSchedule shown for the current item to the CommonSchedule it was
        /// built from, so Changed and Removed events reach the right record.
        /// </summary>
        private Dictionary<TreatmentSchedule, CommonSchedule> _treatmentToCommon;
        /// <summary>
        /// Net pending action per schedule since the last DisplayItem, which replaces this
        /// dictionary.
        /// </summary>
        private Dictionary<TreatmentSchedule, TreatmentSchedulesControl.EventType> _actionLog;

        #endregion Fields

        #region Constructors

        public CommonSchedulesControl()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent because the child control exists only from
            // then.
            treatmentSchedulesControl.TreatmentsChanged += treatmentSchedulesControl_TreatmentsChanged;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Applies the facility's patient-centred setting and menu options to the schedules control
        /// before base.OnLoad raises Load.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (EnvironmentInfo.CurrentFacility != null)
            {
                treatmentSchedulesControl.UsePtCentredCare = EnvironmentInfo.CurrentFacility.EnablePtCenteredCare;
            }
            this.treatmentSchedulesControl.RebuilTreatmentMenu(false, true);
            this.treatmentSchedulesControl.LimitFunctionality = true;
            base.OnLoad(e);
        }

        /// <summary>
        /// Collapses the schedule events into one net action per schedule: Added then Removed drops
        /// the entry, since nothing was stored; Changed then Removed becomes Removed; Changed never
        /// replaces an Added entry, because adding imports the schedule's properties at save time
        /// anyway.
        /// </summary>
        private void treatmentSchedulesControl_TreatmentsChanged(TreatmentSchedules sender, TreatmentSchedulesControl.ScheduleChangedEventArgs args)
        {
            //don't do anything if common text is new, bad exceptions are got thrown
            if (_isCurrentScheduleNew)
            {
                // A new item's schedules are read straight from the control on save, so no log is
                // kept for it.
                return;
            }

            if (args.ActionWithSchedule == TreatmentSchedulesControl.EventType.Added)
            {
                _actionLog[args.ChangedSchedule] = args.ActionWithSchedule;
                _hasChangesInSchedules = true;
            }
            else if (args.ActionWithSchedule == TreatmentSchedulesControl.EventType.Changed)
            {
                //don't put changed into action log because if schedule was added it will be replaced with changed
                if (!_actionLog.ContainsKey(args.ChangedSchedule))
                {
                    _actionLog[args.ChangedSchedule] = args.ActionWithSchedule;
                }
                _hasChangesInSchedules = true;
            }
            else if (args.ActionWithSchedule == TreatmentSchedulesControl.EventType.Removed)
            {
                //if action log doesn't contain schedule, then add log that schedule was removed

                if (_actionLog.ContainsKey(args.ChangedSchedule))
                {
                    if (_actionLog[args.ChangedSchedule] == TreatmentSchedulesControl.EventType.Added)
                    {
                        _actionLog.Remove(args.ChangedSchedule);
                    }
                    else
                    {
                        _actionLog[args.ChangedSchedule] = args.ActionWithSchedule;
                    }
                }
                else
                {
                    _actionLog[args.ChangedSchedule] = args.ActionWithSchedule;
                }

                _hasChangesInSchedules = true;
            }

            // Recomputes Save and Cancel, which now see _hasChangesInSchedules through HasChanges.
            this.ToggleButtons();
        }

        /// <summary>
        /// Returns true without checking anything.
        /// </summary>
        public bool Check()
        {
            return true;
        }

        public void LoadSchedules()
        {
            _commonTexts = EnvironmentInfo.CurrentFacility.GetAllCommonTexts();
            _schedulesToDelete = new List<CommonSchedules>();

            // Rebinding also ends with DisplayItem(null), because the refilled list has no
            // selection.
            BindCommonText();
        }

        /// <summary>
        /// Persists in order: queued schedule lists are emptied and saved first, then the whole
        /// collection.
        /// </summary>
        public void SaveSchedules()
        {
            foreach (CommonSchedules list in _schedulesToDelete)
            {
                list.Clear();
                list.Save();
            }
            // The returned collection replaces the field so later edits act on the saved instance;
            // clearing the CommonText cache makes other readers reload.
            _commonTexts = _commonTexts.Save();
            DataCache.ClearType<CommonText>();
            _schedulesToDelete = new List<CommonSchedules>();

            BindCommonText();
        }

        /// <summary>
        /// Write-only; the value decides the time aliases BindCommonText shows, and the list is
        /// rebuilt at once.
        /// </summary>
        public bool IsPtCenteredCareUsed
        {
            set
            {
                _isPtCentredCareUsed = value;
                treatmentSchedulesControl.UsePtCentredCare = value;
                this.SetPtCentredCareMode();
            }
        }

        #endregion Methods

        #region Event Handlers

        private void btMoveDown_Click(object sender, EventArgs e)
        {
            // Index 0 is safe only because ToggleButtons enables the move buttons when a row is
            // selected.
            int selectedIndex = this.listView.SelectedIndices[0];
            int direction = 1;
            MoveSelectedItemInDirection(selectedIndex, direction);
        }

        private void btMoveUp_Click(object sender, EventArgs e)
        {
            int selectedIndex = this.listView.SelectedIndices[0];
            int direction = -1;
            MoveSelectedItemInDirection(selectedIndex, direction);
        }

        /// <summary>
        /// Starts a new entry on a fresh template treatment, discarding unsaved edits to the
        /// previous template first.
        /// </summary>
        private void OnNewButtonClicked(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                //clean up left-over unsaved data
                if (_stubTreatment != null && _stubTreatment.IsDirty)
                {
                    _stubTreatment.CancelEdit();
                }
                // Set before DisplayItem and SetTreatmentSchedules so the schedule events raised
                // while loading the template are ignored and ToggleButtons shows the new-item
                // state.
                _isCurrentScheduleNew = true;
                _stubTreatment = Treatment.CreateTemplate<MedicationTreatment>();
                // Ends at 23:59 of the day ten years from today: AddYears(10), then Date drops the
                // time, AddDays(1) moves to the next midnight, and AddMinutes(-1) steps back one
                // minute.
                _stubTreatment.EndDateTime = DateTime.Now.AddYears(10).Date.AddDays(1).AddMinutes(-1);
                _stubTreatment.StartDateTime = DateTime.Now;

                this.tbCode.Text = "";
                this.tbCode.Focus();
                this.tbExpandedText.Text = "";
                this.vitalDataToCollectControl1.VitalsToObject = new VitalSignHolder();
                this._siteRotationPattern = string.Empty;

                // Clears the fields and resets _treatmentToCommon and _actionLog; its
                // ToggleButtons call does nothing under _isUpdating, hence the explicit call
                // below.
                DisplayItem(null);

                this.treatmentSchedulesControl.SetTreatmentSchedules(_stubTreatment, _stubTreatment.TreatmentSchedule);
                ToggleButtons();
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Any invalid logged schedule aborts the whole save with a message, before the item is
        /// touched.
        /// </summary>
        private void OnSaveButtonClicked(object sender, EventArgs e)
        {
            foreach (var data in _actionLog)
            {
                if (!data.Key.IsValid)
                {
                    MessageBoxOK.ShowObjectCannotBeSaved(data.Key, "Common Schedule", this.ParentForm);
                    return;
                }
            }

            if (_isCurrentScheduleNew)
            {
                // Keeps DisplayItem and ToggleButtons from running while the new item is
                // assembled.
                _isUpdating = true;
                try
                {
                    // A retry after a failed IsSavable check reuses the item already added, so the
                    // collection never gets a duplicate.
                    if (_commonText == null)
                    {
                        _commonText = _commonTexts.AddNew(true);
                    }

                    _commonText.CopyDataToRecordsFrom(this.vitalDataToCollectControl1.VitalsToObject);

                    //assign next sequence number of added item
                    int seqNo = 1;
                    // Rows are ordered by SeqNo, so the last row holds the highest: rows with 1, 2
                    // and 5 give the new item 6, and an empty list gives 1.
                    if (this.listView.Items.Count > 0)
                    {
                        CommonText item = this.listView.Items[this.listView.Items.Count - 1].Tag as CommonText;
                        seqNo = item.SeqNo + 1;
                    }
                    _commonText.SeqNo = seqNo;

                    //go through all added treatments in schedules and apply them to the common text
                    _commonText.Schedules.Clear();
                    // Schedules were cleared just above, so a retry rebuilds them from the control
                    // without duplicates.
                    foreach (TreatmentSchedule ts in treatmentSchedulesControl.TreatmentSchedules)
                    {
                        CommonSchedule cs = _commonText.Schedules.Add();
                        cs.ImportPropertiesFromTreatmentSchedule(ts);
                    }
                }
                finally
                {
                    _isUpdating = false;
                }
            }
            else
            {
                // With no selection this is null and the field copy below is skipped.
                _commonText = this.GetSelectedItem();

                //go through all changed treatments in schedules and apply the changes to the common text
                foreach (var action in _actionLog)
                {
                    switch (action.Value)
                    {
                        case TreatmentSchedulesControl.EventType.Added:
                            TreatmentScheduleAdd(action.Key, _commonText);
                            break;
                        case TreatmentSchedulesControl.EventType.Changed:
                            TreatmentScheduleChanged(action.Key);
                            break;
                        case TreatmentSchedulesControl.EventType.Removed:
                            TreatmentScheduleRemove(action.Key, _commonText);
                            break;
                    }
                }
            }

            //save current item
            if (_commonText != null)
            {
                // Copies the editor values; ShowInDropdown and IsPRN can be true only when
                // IsScheduleCode is, and an unchecked dose stores null.
                _commonText.Code = tbCode.Text;
                _commonText.Text = tbExpandedText.Text;
                _commonText.IsSelfAdmin = cbSelfAdmin.IsChecked;
                _commonText.IsSlidingScale = cbSlidingScale.IsChecked;
                _commonText.RecordBodyLocation = cbRecordSite.IsChecked;
                _commonText.SiteRotationPattern = this._siteRotationPattern;

                _commonText.IsScheduleCode = chkIncludeSchedule.IsChecked;
                _commonText.ShowInDropdown = (chkShowInDropdown.IsChecked && _commonText.IsScheduleCode);

                _commonText.Dosage = (cbDose.IsChecked ? (decimal?)nuDose.Value : null);

                _commonText.IsPRN = (optPRN.IsChecked && _commonText.IsScheduleCode);
                // PRN texts and texts that are not schedule codes keep no schedules, whatever was
                // logged above.
                if (_commonText.IsPRN || !_commonText.IsScheduleCode)
                {
                    //remove schedules if prn is selected
                    _commonText.Schedules.Clear();
                }

                // Returns without ApplyEdit, so the edit stays open and Cancel can still remove an
                // unsaved new item.
                if (!_commonText.IsSavable)
                {
                    MessageBoxOK.ShowObjectCannotBeSaved(
                            _commonText.BrokenRulesCollection,
                            "Text/Schedule",
                            ParentForm);
                    return;
                }
                _commonText.ApplyEdit();
                _commonTexts.ApplyEdit();
                // Cleared so the next save starts from the selection or a fresh AddNew.
                _commonText = null;

                _hasChangesInSchedules = false;
                _isCurrentScheduleNew = false;
                // Saving rebinds the list too; both paths finish in DisplayItem(null).
                if (_instantSave)
                {
                    this.SaveSchedules();
                }
                else
                {
                    BindCommonText();
                }
            }
        }

        /// <summary>
        /// Removes the selected text and queues its schedule list, which SaveSchedules saves as a
        /// separate list.
        /// </summary>
        private void OnDeleteButtonClicked(object sender, EventArgs e)
        {
            CommonText currentItem = GetSelectedItem();
            if (currentItem == null)
            {
                return;
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;

                _commonTexts.Remove(currentItem);
                _commonTexts.ApplyEdit();

                _schedulesToDelete.Add(currentItem.Schedules);
                if (_instantSave)
                {
                    SaveSchedules();
                }
                else
                {
                    BindCommonText();
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
                // After a failure the collection is reloaded from the facility and rebound,
                // discarding pending in-memory edits.
                _commonTexts = EnvironmentInfo.CurrentFacility.GetCommonTexts(true);
                BindCommonText();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            ToggleButtons();
        }

        /// <summary>
        /// A never-saved item is taken out of the collection; re-running the selection handler then
        /// restores the controls from the stored values and leaves new-item mode.
        /// </summary>
        private void OnCancelButtonClicked(object sender, EventArgs e)
        {
            if (_commonText != null && _commonText.IsNew)
            {
                _commonTexts.Remove(_commonText);
                _commonText = null;
            }
            _hasChangesInSchedules = false;
            listView_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Also called directly with null arguments by BindCommonText and Cancel; each call ends
        /// new-item mode.
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            _isCurrentScheduleNew = false;
            CommonText currentItem = GetSelectedItem();
            DisplayItem(currentItem);
            ToggleButtons();
        }

        private void tbText_TextChanged(object sender, EventArgs e)
        {
            ToggleButtons();
        }

        /// <summary>
        /// The toggles are a pair: Routine checked means not PRN, so either side drives both to
        /// opposite states.
        /// </summary>
        private void optPRN_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePRNToggleState(this.optPRN.IsChecked);
        }

        private void optRoutine_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePRNToggleState(!this.optRoutine.IsChecked);
        }

        #endregion Event Handlers

        #region Private Methods

        /// <summary>
        /// Keeps the PRN and Routine toggles opposite and shows the schedule control's PRN message
        /// only for PRN.
        /// </summary>
        protected void UpdatePRNToggleState(bool isPrn)
        {
            var on = isPrn;
            var off = !isPrn;

            this.optPRN.IsChecked = on;
            this.optRoutine.IsChecked = off;

            this.treatmentSchedulesControl.ShowPRNMessage = on;

            ToggleButtons();
        }

        /// <summary>
        /// Rebinding rebuilds the time aliases in the new mode.
        /// </summary>
        private void SetPtCentredCareMode()
        {
            BindCommonText();
        }

        /// <summary>
        /// Rebuilds every row from _commonTexts ordered by SeqNo and stores the CommonText in Tag,
        /// which the other methods read back.
        /// </summary>
        private void BindCommonText()
        {
            this.listView.Items.Clear();

            List<CommonText> scheduleTexts = _commonTexts
                .OrderBy((item) => item.SeqNo)
                .ToList();

            foreach (CommonText item in scheduleTexts)
            {
                // The schedule column reads "P R N" for PRN items, otherwise each schedule's alias
                // followed by ". ".
                StringBuilder times = new StringBuilder();
                if (item.IsPRN)
                {
                    times.Append("P R N");
                }
                else
                {
                    foreach (CommonSchedule cs in item.Schedules)
                    {
                        times.Append(cs.CommonTime.GetCustomAlias(this._isPtCentredCareUsed) + ". ");
                    }
                }

                var details = new List<string>();
                // Format 0.0## keeps at least one and at most three decimals: 2 shows as "QTY
                // 2.0", 0.125 as "QTY 0.125"; with self admin and sliding scale the column reads
                // "QTY 2.0, SELF, SS".
                if (item.Dosage.HasValue) details.Add(string.Format("QTY {0:0.0##}", item.Dosage));
                if (item.IsSelfAdmin) details.Add("SELF");
                if (item.IsSlidingScale) details.Add("SS");
                if (item.RecordBodyLocation) details.Add("SITE");
                if (!String.IsNullOrWhiteSpace(item.DataToRecord)) details.Add("RECORD: " + string.Join(", ",  item.GetNotNullDataToRecords()));

                ListViewItem viewItem = new ListViewItem(new string[] { item.Code, item.Text, string.Join(", ", details.ToArray()), times.ToString() });
                viewItem.Tag = item;
                this.listView.Items.Add(viewItem);
            }

            // The list was just cleared and nothing is selected, so this resets the editors
            // through DisplayItem(null).
            this.listView_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Only schedules loaded from the item are mapped; unmapped ones are skipped.
        /// </summary>
        private void TreatmentScheduleChanged(TreatmentSchedule ts)
        {
            if (!_treatmentToCommon.ContainsKey(ts))
            {
                return;
            }
            CommonSchedule commonSchedule = _treatmentToCommon[ts];
            if (commonSchedule != null)
            {
                commonSchedule.ImportPropertiesFromTreatmentSchedule(ts);
                ToggleButtons();
            }
        }

        /// <summary>
        /// Drops the CommonSchedule behind a loaded schedule; schedules without a mapping were
        /// never stored and need nothing.
        /// </summary>
        private void TreatmentScheduleRemove(TreatmentSchedule ts, CommonText commonText)
        {
            if (!_treatmentToCommon.ContainsKey(ts))
            {
                return;
            }
            CommonSchedule commonSchedule = _treatmentToCommon[ts];
            if (commonSchedule != null)
            {
                commonText.Schedules.Remove(commonSchedule);
                ToggleButtons();
            }
        }

        /// <summary>
        /// A schedule already mapped is one loaded from the item and re-added, so its
        /// CommonSchedule is kept rather than duplicated.
        /// </summary>
        private void TreatmentScheduleAdd(TreatmentSchedule ts, CommonText commonText)
        {
            if (_treatmentToCommon.ContainsKey(ts))
            {
                return;
            }

            CommonSchedule newSchedule = commonText.Schedules.Add();
            newSchedule.ImportPropertiesFromTreatmentSchedule(ts);

            _treatmentToCommon.Add(ts, newSchedule);

            ToggleButtons();
        }

        /// <summary>
        /// Swaps SeqNo with the neighbour: rows holding 4 and 7 end up holding 7 and 4.
        /// ToggleButtons keeps the first row from moving up and the last from moving down, so the
        /// neighbour index stays in range.
        /// </summary>
        private void MoveSelectedItemInDirection(int selectedIndex, int direction)
        {
            CommonText other = this.listView.Items[selectedIndex + direction].Tag as CommonText;
            CommonText current = this.listView.Items[selectedIndex].Tag as CommonText;

            //switch sequence numbers
            int tempSeqNo = other.SeqNo;
            other.SeqNo = current.SeqNo;
            current.SeqNo = tempSeqNo;
            if (_instantSave)
            {
                this.SaveSchedules();
            }
            else
            {
                BindCommonText();
            }

            //select item again
            this.listView.Items[selectedIndex + direction].Selected = true;
            this.listView.Select();
            ToggleButtons();
        }

        /// <summary>
        /// Copies one item into the controls, or clears them for null; it runs under _isUpdating so
        /// checkbox handlers apply no defaults and ToggleButtons stays idle.
        /// </summary>
        private void DisplayItem(CommonText item)
        {
            if (_isUpdating)
            {
                return;
            }
            _isUpdating = true;

            try
            {
                // Fresh maps for each display, so logged actions never carry over to another item.
                _treatmentToCommon = new Dictionary<TreatmentSchedule, CommonSchedule>();
                _actionLog = new Dictionary<TreatmentSchedule, TreatmentSchedulesControl.EventType>();

                if (item != null)
                {
                    this.tbCode.Text = item.Code;
                    this.tbExpandedText.Text = item.Text;

                    // Unchecked first so an item without a dosage also unchecks the box; nuDose
                    // keeps its old value then.
                    cbDose.IsChecked = false;
                    if (item.Dosage.HasValue)
                    {
                        cbDose.IsChecked = true;
                        nuDose.Value = item.Dosage.Value;
                    }

                    cbSlidingScale.IsChecked = item.IsSlidingScale;
                    cbSelfAdmin.IsChecked = item.IsSelfAdmin;
                    cbRecordSite.IsChecked = item.RecordBodyLocation;
                    this._siteRotationPattern = item.SiteRotationPattern;
                    this.toolTip1.SetToolTip(this.picSiteLocation, BodyLocationHelper.GetTooltipFor(this._siteRotationPattern));
                    chkIncludeSchedule.IsChecked = item.IsScheduleCode;
                    chkShowInDropdown.IsChecked = item.ShowInDropdown;

                    TreatmentSchedules ts = TreatmentSchedules.FromCommonSchedule(item.Schedules);
                    // Pairs by index, relying on FromCommonSchedule returning one schedule per
                    // CommonSchedule in the same order.
                    for (int ix = 0; ix < ts.Count; ix++)
                    {
                        _treatmentToCommon.Add(ts[ix], item.Schedules[ix]);
                    }

                    UpdatePRNToggleState(item.IsPRN);
                    // Passed with no treatment, unlike the template used for a new item.
                    this.treatmentSchedulesControl.SetTreatmentSchedules(null, ts);
                    this.vitalDataToCollectControl1.VitalsToObject = item;

                    this.tbCode.Focus();
                }
                else
                {
                    this.tbCode.Clear();
                    this.tbExpandedText.Clear();

                    cbDose.IsChecked = false;
                    cbSlidingScale.IsChecked = false;
                    cbSelfAdmin.IsChecked = false;
                    cbRecordSite.IsChecked = false;
                    this._siteRotationPattern = string.Empty;
                    chkIncludeSchedule.IsChecked = false;

                    UpdatePRNToggleState(false);
                }
            }
            finally
            {
                _isUpdating = false;
            }
        }

        /// <summary>
        /// Returns the Tag of the first selected row, or null when nothing is selected.
        /// </summary>
        private CommonText GetSelectedItem()
        {
            //get currently selected common text
            if (this.listView.SelectedItems.Count > 0 && this.listView.SelectedItems[0].Tag != null)
            {
                return this.listView.SelectedItems[0].Tag as CommonText;
            }
            return null;
        }

        /// <summary>
        /// Three states: a new item enables editing with only Save and Cancel; a selected item
        /// enables editing and turns on Save and Cancel when HasChanges finds a difference; with
        /// neither, the fields are cleared and disabled and only New is enabled.
        /// </summary>
        private void ToggleButtons()
        {
            if (_isUpdating)
            {
                return;
            }
            CommonText selected = GetSelectedItem();
            if (_isCurrentScheduleNew)
            {
                tbCode.Enabled = true;
                tbExpandedText.Enabled = true;
                cbDose.Enabled = true;
                cbSlidingScale.Enabled = true;
                cbSelfAdmin.Enabled = true;
                cbRecordSite.Enabled = true;
                this.vitalDataToCollectControl1.Enabled = true;
                chkIncludeSchedule.Enabled = true;
                chkShowInDropdown.Enabled = true;

                bool canSave = true;
                this.editorControl.SaveButtonEnable = canSave;
                this.editorControl.NewButtonEnable = false;
                this.editorControl.DeleteButtonEnable = false;
                this.editorControl.CancelButtonEnable = true;
            }
            else if (selected != null)
            {
                this.tbCode.Enabled = true;
                this.tbExpandedText.Enabled = true;
                this.cbDose.Enabled = true;
                this.cbSlidingScale.Enabled = true;
                this.cbSelfAdmin.Enabled = true;
                this.cbRecordSite.Enabled = true;
                this.vitalDataToCollectControl1.Enabled = true;
                this.chkIncludeSchedule.Enabled = true;
                this.chkShowInDropdown.Enabled = true;

                bool canSave = true;
                bool hasChanges = HasChanges(selected);

                this.editorControl.SaveButtonEnable = canSave & hasChanges;
                this.editorControl.NewButtonEnable = true;
                this.editorControl.DeleteButtonEnable = true;
                this.editorControl.CancelButtonEnable = hasChanges;
                this.vitalDataToCollectControl1.VitalsToObject = selected;
            }
            else
            {
                this.tbCode.Enabled = false;
                this.tbExpandedText.Enabled = false;
                this.cbDose.Enabled = false;
                this.nuDose.Enabled = false;
                this.cbSlidingScale.Enabled = false;
                this.cbSelfAdmin.Enabled = false;
                this.cbRecordSite.Enabled = false;
                this.tbCode.Clear();
                this.tbExpandedText.Clear();
                this.cbDose.IsChecked = false;
                // Resets the dose field to zero.
                this.nuDose.Value = new Decimal(new int[] {
                        0,
                        0,
                        0,
                        65536});
                this.cbSlidingScale.IsChecked = false;
                this.cbSelfAdmin.IsChecked = false;
                this.cbRecordSite.IsChecked = false;
                this.vitalDataToCollectControl1.Enabled = false;
                this.chkIncludeSchedule.Enabled = false;
                this.chkShowInDropdown.Enabled = false;

                this.editorControl.SaveButtonEnable = false;
                this.editorControl.DeleteButtonEnable = false;
                this.editorControl.CancelButtonEnable = false;
                this.editorControl.NewButtonEnable = true;

                this.vitalDataToCollectControl1.VitalsToObject = null;
            }

            this.picSiteLocation.Visible = this.cbRecordSite.Checked;

            // Moving needs at least two texts, a selection and no new item in progress.
            bool canMove = (_commonTexts != null && _commonTexts.Count >= 2 && !_isCurrentScheduleNew && listView.SelectedIndices.Count > 0);
            this.btMoveDown.Enabled = canMove;
            this.btMoveUp.Enabled = canMove;
            if (canMove)
            {
                int selIndex = listView.SelectedIndices[0];
                if (selIndex == 0)
                {
                    btMoveUp.Enabled = false;
                }
                else if (selIndex == _commonTexts.Count - 1)
                {
                    btMoveDown.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Compares every edited control with the stored item; decimal equality is numeric, so 2.0
        /// matches 2.000.
        /// </summary>
        private bool HasChanges(CommonText item)
        {
            return item.Code != this.tbCode.Text ||
                    item.Text != this.tbExpandedText.Text ||
                    item.IsPRN != this.optPRN.IsChecked ||
                    (this.cbDose.IsChecked && !Equals(item.Dosage, this.nuDose.Value)) ||
                    (!this.cbDose.IsChecked && (item.Dosage.HasValue && !Equals(item.Dosage, 0.0m))) ||
                    item.IsSlidingScale != this.cbSlidingScale.IsChecked ||
                    item.IsSelfAdmin != this.cbSelfAdmin.IsChecked ||
                    item.RecordBodyLocation != this.cbRecordSite.IsChecked ||
                    item.SiteRotationPattern != this._siteRotationPattern ||
                    item.IsScheduleCode != this.chkIncludeSchedule.IsChecked ||
                    item.ShowInDropdown != this.chkShowInDropdown.IsChecked ||
                    _hasChangesInSchedules ||
                    item.IsDirty;
        }

        #endregion Private Methods

        #region Toggle buttons

        /// <summary>
        /// Include Schedule enables the schedule panel and shows the drop-down option; for a new
        /// item a user tick also defaults that option to checked.
        /// </summary>
        private void chkIncludeSchedule_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            this.pnlSchedules.Enabled = this.chkShowInDropdown.Visible = this.chkIncludeSchedule.IsChecked;
            //set checkbox to true by default for a new item when not in Updating mode
            if (!_isUpdating && _isCurrentScheduleNew)
            {
                chkShowInDropdown.IsChecked = true;
            }
        }

        /// <summary>
        /// Turning the dose on with a zero value defaults it to 1; during a load the stored value
        /// is applied and the default is skipped.
        /// </summary>
        private void cbDose_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            bool isDoseEnabled = args.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On;
            nuDose.Enabled = isDoseEnabled;
            //if is Updating or value is more than 0 then no need to update dose value by default
            if (!_isUpdating && nuDose.Value == 0.0M && isDoseEnabled)
            {
                nuDose.Value = 1M;
            }
        }

        /// <summary>
        /// Turns Save and Cancel on without consulting HasChanges; the next ToggleButtons call
        /// recomputes them.
        /// </summary>
        private void checkbox_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            EnableSave();
            this.picSiteLocation.Visible = this.cbRecordSite.Checked;
        }

        private void vitalDataToCollectControl1_Validating(object sender, CancelEventArgs e)
        {
            EnableSave();
        }

        private void EnableSave()
        {
            this.editorControl.SaveButtonEnable = this.editorControl.CancelButtonEnable = true;
        }

        /// <summary>
        /// Opens the site dialog with the current pattern; only OK replaces the pattern and its
        /// tooltip, and ToggleButtons then lets HasChanges see the new pattern.
        /// </summary>
        private void picSiteLocation_Click(object sender, EventArgs e)
        {
            SiteRotationDlg dlg = new SiteRotationDlg();
            dlg.SelectedSitesLocation = BodyLocationHelper.ParseSitesLocation(this._siteRotationPattern);
            if (dlg.ShowDialog(this.ParentForm) == System.Windows.Forms.DialogResult.OK)
            {
                this._siteRotationPattern = BodyLocationHelper.ConvertSitesLocation(dlg.SelectedSitesLocation);
                this.toolTip1.SetToolTip(this.picSiteLocation, BodyLocationHelper.GetTooltipFor(this._siteRotationPattern));
            }

            this.ToggleButtons();
        }

        #endregion Toggle buttons

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Prints the list's rows under a fixed title.
            ListViewPrintDocument.PrintList(this.ParentForm, listView, "Common Texts and Schedules");
        }
    }
}
