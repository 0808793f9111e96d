/*
 * Lists a facility's treatment exceptions in a read-only grid and lets the user create, edit,
 * delete and reorder them, saving the whole collection after each change. The constructor and
 * InitControls build grid columns and show order-type checkboxes according to the facility's
 * feature flags, and OnLoad fetches and binds the collection. Selecting a row copies that
 * exception into the editors through the Toggle methods while _updatingSelection is set. Each
 * editor change runs ToggleButtons, which enforces checkbox dependencies and compares the editors
 * with the stored exception to enable Save and Cancel. Save copies the editors back, saves,
 * rebinds and reselects by position.
 */
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.UserControls
{
    public partial class CustomExceptionsControl : BaseControl
    {
        TreatmentExceptions _treatmentExceptions;
        TreatmentException _treatmentException;
        /// <summary>
        /// The six order types that have their own checkbox; SelectedOrderTypeCode can only rebuild
        /// these bits from the UI.
        /// </summary>
        readonly static OrderTypeCode CONTROLLED_ORDER_TYPES_MASK = OrderTypeCode.A | OrderTypeCode.B | OrderTypeCode.L | OrderTypeCode.M | OrderTypeCode.T | OrderTypeCode.V;
        /// <summary>
        /// Flags of the current exception that lie in OrderTypeCode.All but outside the checkbox
        /// mask, captured by ToggleOrderTypesCheckboxes and OR-ed back in SelectedOrderTypeCode so
        /// that saving does not drop them.
        /// </summary>
        OrderTypeCode _notControlledOrderTypes;
        IEnumerable<CheckBox> _orderTypeCodeCtrls;
        IEnumerable<RadioButton> _orderScheduleTypeCtrls;
        /// <summary>
        /// Reentrancy guard: while true, ToggleButtons returns at once, so Checked and Text changes
        /// made while binding or loading a row do not trigger dirty checks or checkbox rules.
        /// </summary>
        bool _updatingSelection = false;
        /// <summary>
        /// Facility captured in the constructor; later read by OnLoad, binding and
        /// UpdateCheckboxStates.
        /// </summary>
        AssistedLivingCenter _alc = null;

        public CustomExceptionsControl()
        {
            InitializeComponent();

            // Each control's Tag carries its enum value from the designer, which
            // SelectedOrderTypeCode and SelectedOrderScheduleType cast back.
            _orderTypeCodeCtrls = new CheckBox[] { chkADLs, chkBehaviors, chkLabs, chkMedications, chkTreatments, chkVitals };
            _orderScheduleTypeCtrls = new RadioButton[] { rbScheduleTypeAll, rbScheduleTypeRoutine, rbScheduleTypePRN };
            if (!this.DesignMode)
            {
                var currentFacility = EnvironmentInfo.CurrentFacility;
                if (currentFacility != null)
                {
                    InitControls(_alc = currentFacility);
                    // The Record Disposition option is shown only for facilities that track
                    // inventory.
                    chkRecordDisposition.Visible = _alc.TrackInventory;
                }

            }

        }

        /// <summary>
        /// Grid field names must match the property names of TreatmentExceptionItem. ADL, Behavior
        /// and Lab columns and checkboxes appear only when the facility enables that feature;
        /// Medications, Treatments and Vitals are always present.
        /// </summary>
        private void InitControls(AssistedLivingCenter alc)
        {
            gvExceptions.AddGridTextColumn("Description", "Exception Name", 140, ContentAlignment.MiddleLeft);
            if (alc.TrackADL)
            {
                gvExceptions.AddGridImageColumn("SupportADLs", "ADLs", 30);
                chkADLs.Visible = true;
            }
            if (alc.BehaviorEnabled)
            {
                gvExceptions.AddGridImageColumn("SupportBehaviors", "Behaviors", 40);
                chkBehaviors.Visible = true;
            }
            if (alc.EnableLabManagement)
            {
                gvExceptions.AddGridImageColumn("SupportLabs", "Labs", 40);
                chkLabs.Visible = true;
            }
            gvExceptions.AddGridImageColumn("SupportMedications", "Medications", 70);
            gvExceptions.AddGridImageColumn("SupportTreatments", "Treatments", 70);
            gvExceptions.AddGridImageColumn("SupportVitals", "Vitals", 40);
            gvExceptions.AddGridTextColumn("ScheduleType", "Schedule", 60, ContentAlignment.MiddleLeft);
            gvExceptions.AddGridTextColumn("AdditionalSettings", "Additional Settings", 180, ContentAlignment.MiddleLeft);

            // Facilities that disallow PRN exceptions can still display such a value, but the user
            // cannot pick it.
            rbScheduleTypePRN.Enabled = alc.AllowExceptionForPRN;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _treatmentExceptions = _alc.GetTreatmentExceptions();
            BindCustomTreatmentExceptions();
            // Run after binding so button states reflect whatever row is current.
            ToggleButtons();
        }

        /// <summary>
        /// The grid shows TreatmentExceptionItem wrappers sorted by SeqNo; since wrappers compute
        /// display text from the exception, rebinding is how any edit or reorder becomes visible.
        /// </summary>
        void BindCustomTreatmentExceptions()
        {
            try
            {
                _updatingSelection = true;
                gvExceptions.BeginUpdate();

                var orderByResult = _treatmentExceptions.OrderBy(item => item.SeqNo);
                gvExceptions.MasterTemplate.DataSource = orderByResult.Select(exc => new TreatmentExceptionItem(exc, _alc.TrackInventory)).ToList();
                
            }
            finally
            {
                gvExceptions.EndUpdate();
                _updatingSelection = false;
            }
        }

        /// <summary>
        /// Only an unsaved new exception is removed; edits to an existing one live only in the
        /// editors until Save, so reloading the editors is enough to discard them.
        /// </summary>
        void CleanJustAddedException()
        {
            if (_treatmentException != null && _treatmentException.IsNew)
            {
                _treatmentExceptions.Remove(_treatmentException);
                BindCustomTreatmentExceptions();
                _treatmentException = null;
            }
        }


        void OnNewButtonClick(object sender, EventArgs e)
        {
            _treatmentException = _treatmentExceptions.Add();
            _treatmentException.OrderTypeCode = OrderTypeCode.All;
            // Max runs after Add, so it includes the new item's own starting SeqNo; with existing
            // values 1, 2 and 5, the new item gets 6 and sorts last, which SelectLastRow relies
            // on.
            int maxSeqNo = _treatmentExceptions.Select(exc => exc.SeqNo).Max();
            _treatmentException.SeqNo = ++maxSeqNo;

            BindCustomTreatmentExceptions();
            ToggleTextBox();
            TogglleScheduleTypeButtons();
            ToggleAdditionalSettingsCheckboxes();
            ToggleOrderTypesCheckboxes();
            SelectLastRow();

            tbDescription.Focus();
        }

        void OnSaveButtonClick(object sender, EventArgs e)
        {
            // The position is kept because SaveExceptions clears _treatmentException and rebinding
            // replaces all rows; SelectRow then restores selection by index, which reloads the
            // editors.
            int selectedIndex = gvExceptions.CurrentRow.Index;

            _treatmentException.ExceptionDescription = tbDescription.Text.Trim();
            _treatmentException.AffectsInventory = chkDecreaseInventory.Checked;
            _treatmentException.RequireNote = chkRequireNote.Checked;
            _treatmentException.RequireWitness = chkRequireWitness.Checked;
            _treatmentException.RecordDisposition = chkRecordDisposition.Checked;
            // Editor values are written into the business object only here, not as the user types.
            _treatmentException.ScheduleType = SelectedOrderScheduleType();
            _treatmentException.OrderTypeCode = SelectedOrderTypeCode();

            if (_treatmentExceptions.IsSavable)
            {
                SaveExceptions();
                BindCustomTreatmentExceptions();
                ToggleTextBox();
                TogglleScheduleTypeButtons();
                ToggleAdditionalSettingsCheckboxes();
                ToggleOrderTypesCheckboxes();
            }
            else
            {
                // The object keeps the copied values and the collection stays unsaved; the same
                // row is reselected.
                MessageBoxOK.ShowObjectCannotBeSaved("Exception List", this.ParentForm);
            }

            SelectRow(selectedIndex);
        }

        void OnDeleteButtonClick(object sender, EventArgs e)
        {
            _treatmentExceptions.Remove(_treatmentException);

            if (_treatmentExceptions.IsSavable)
            {
                // Taken after Remove but before rebinding, so it still refers to the deleted row's
                // position.
                int selectedIndex = gvExceptions.CurrentRow.Index;
                _treatmentExceptions.ApplyEdit();
                _treatmentExceptions = _treatmentExceptions.Save();

                _treatmentException = null;
                BindCustomTreatmentExceptions();
                TogglleScheduleTypeButtons();
                ToggleAdditionalSettingsCheckboxes();
                ToggleOrderTypesCheckboxes();
                // Moves to the previous row; deleting row 0 gives -1, which SelectRow clamps to 0,
                // and deleting index 2 of three rows selects index 1.
                SelectRow(--selectedIndex);
                ToggleTextBox();
            }
            else
            {
                MessageBoxOK.ShowObjectCannotBeSaved("Exception List", this.ParentForm);
            }

        }

        /// <summary>
        /// With the guard set, drops a just-added item and reloads the editors from the current
        /// exception, then evaluates the buttons once with the guard cleared.
        /// </summary>
        void OnCancelButtonClick(object sender, EventArgs e)
        {
            try
            {
                _updatingSelection = true;
                CleanJustAddedException();
                ToggleTextBox();
                TogglleScheduleTypeButtons();
                ToggleAdditionalSettingsCheckboxes();
                ToggleOrderTypesCheckboxes();

            }
            finally
            {
                _updatingSelection = false;
            }

            ToggleButtons();

        }


        void DescriptionTextChanged(object sender, EventArgs e)
        {
            ToggleButtons();
        }

        /// <summary>
        /// Loads the newly selected exception into every editor without per-control reevaluation,
        /// then updates the buttons once.
        /// </summary>
        void GridListCurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            try
            {
                _updatingSelection = true;
                _treatmentException = GetSelectedItem();
                ToggleTextBox();
                TogglleScheduleTypeButtons();
                ToggleAdditionalSettingsCheckboxes();
                ToggleOrderTypesCheckboxes();

            }
            finally
            {
                _updatingSelection = false;
            }

            ToggleButtons();
        }

        TreatmentException GetSelectedItem()
        {
            // Null when no row is current or the row is not bound to a wrapper.
            return (gvExceptions.CurrentRow?.DataBoundItem as TreatmentExceptionItem)?.Exception;
        }


        void OnCheckboxChanged(object sender, EventArgs e)
        {
            ToggleButtons();
        }

        OrderTypeCode SelectedOrderTypeCode()
        {
            // Seeds with the preserved non-checkbox flags and ORs each checked box's tag;
            // Medications plus Vitals with no preserved bits gives M | V.
            return _orderTypeCodeCtrls.Where(chk => chk.Checked).Select(chk => (OrderTypeCode)chk.Tag).Aggregate(_notControlledOrderTypes, (acc, c) => acc | c);
        }

        OrderScheduleType? SelectedOrderScheduleType()
        {
            // The cast is to the non-nullable enum, so with no radio checked FirstOrDefault
            // returns the enum's default value rather than null.
            return _orderScheduleTypeCtrls.Where(rb => rb.Checked).Select(rb => (OrderScheduleType)rb.Tag).FirstOrDefault();
        }


        /// <summary>
        /// Each Toggle method mirrors one part of _treatmentException into the editors and, when it
        /// is null, clears and disables that group.
        /// </summary>
        void ToggleTextBox()
        {
            tbDescription.Enabled = _treatmentException != null;
            tbDescription.Text = _treatmentException?.ExceptionDescription;
        }

        void TogglleScheduleTypeButtons()
        {
            gbScheduleType.Enabled = _treatmentException != null;
            rbScheduleTypeAll.Checked = _treatmentException?.ScheduleType == OrderScheduleType.All;
            rbScheduleTypeRoutine.Checked = _treatmentException?.ScheduleType == OrderScheduleType.Routine;
            rbScheduleTypePRN.Checked = _treatmentException?.ScheduleType == OrderScheduleType.PRN;
        }

        void ToggleAdditionalSettingsCheckboxes()
        {
            gbAddSettings.Enabled = _treatmentException != null;
            chkRequireNote.Checked = _treatmentException?.RequireNote ?? false;
            chkRequireWitness.Checked = _treatmentException?.RequireWitness ?? false;
            chkDecreaseInventory.Checked = _treatmentException?.AffectsInventory ?? false;
            chkRecordDisposition.Checked = _treatmentException?.RecordDisposition ?? false;
        }

        void ToggleOrderTypesCheckboxes()
        {
            gbOrderTypes.Enabled = _treatmentException != null;
            chkADLs.Checked = _treatmentException?.OrderTypeCode.HasFlag(OrderTypeCode.A) ?? false;
            chkBehaviors.Checked = _treatmentException?.OrderTypeCode.HasFlag(OrderTypeCode.B) ?? false;
            chkLabs.Checked = _treatmentException?.OrderTypeCode.HasFlag(OrderTypeCode.L) ?? false;
            chkMedications.Checked = _treatmentException?.OrderTypeCode.HasFlag(OrderTypeCode.M) ?? false;
            chkTreatments.Checked = _treatmentException?.OrderTypeCode.HasFlag(OrderTypeCode.T) ?? false;
            chkVitals.Checked = _treatmentException?.OrderTypeCode.HasFlag(OrderTypeCode.V) ?? false;
            // Keeps only bits inside All that no checkbox controls; a null exception yields
            // Undefined masked the same way.
            _notControlledOrderTypes = (_treatmentException?.OrderTypeCode ?? OrderTypeCode.Undefined) & OrderTypeCode.All & ~CONTROLLED_ORDER_TYPES_MASK;
        }

        /// <summary>
        /// Enforces dependencies between the additional settings; runs under the guard, so the
        /// Checked changes it makes do not recurse into ToggleButtons.
        /// </summary>
        void UpdateCheckboxStates()
        {
            // Decrease Inventory requires Medications, and Record Disposition requires Decrease
            // Inventory; unchecking either clears Record Disposition too.
            if (!chkMedications.Checked || !chkDecreaseInventory.Checked)
            {
                chkDecreaseInventory.Checked = false;
                chkRecordDisposition.Checked = false;
            }
            // With inventory tracking, recording disposition forces a witness, and the witness box
            // is then disabled so it cannot be cleared.
            if(chkRecordDisposition.Checked && _alc.TrackInventory)
            {
                chkRequireWitness.Checked = true;
            }
            // Without inventory tracking, Record Disposition stays only while a witness is
            // required.
            if (!_alc.TrackInventory && !chkRequireWitness.Checked)
            {
                chkRecordDisposition.Checked = false;
            }
            
            
            chkRequireWitness.Enabled = !(_alc.TrackInventory) || !(chkRecordDisposition.Checked);
            chkDecreaseInventory.Enabled = chkMedications.Checked;
            chkRecordDisposition.Enabled = chkMedications.Checked && chkDecreaseInventory.Checked;
        }

        /// <summary>
        /// Recomputes the checkbox rules and all button states from the difference between the
        /// editors and the stored exception.
        /// </summary>
        void ToggleButtons()
        {
            if (_updatingSelection)
            {
                return;
            }
            try
            {
                // Set because UpdateCheckboxStates raises CheckedChanged, which would call back
                // into this method.
                _updatingSelection = true;
                if (_treatmentException != null)
                {
                    UpdateCheckboxStates();
                    var scheduleType = SelectedOrderScheduleType();
                    var orderTypeCode = SelectedOrderTypeCode();
                    // The description is compared untrimmed while Save trims it, so text differing
                    // only in surrounding spaces counts as a change; a new item is always dirty.
                    var dirty = _treatmentException.ExceptionDescription != tbDescription.Text ||
                            (_treatmentException.IsNew ||
                            (
                            _treatmentException.ScheduleType != scheduleType ||
                            _treatmentException.OrderTypeCode != orderTypeCode ||
                            _treatmentException.RecordDisposition != chkRecordDisposition.Checked ||
                            _treatmentException.AffectsInventory != chkDecreaseInventory.Checked ||
                            _treatmentException.RequireNote != chkRequireNote.Checked ||
                            _treatmentException.RequireWitness != chkRequireWitness.Checked
                            ));
                    // Saving also needs a non-blank trimmed description.
                    btnsControl.SaveButtonEnable = dirty && tbDescription.Text.Trim().Length > 0;
                    // New is disabled while an unsaved new item is selected, so at most one is
                    // pending at a time.
                    btnsControl.NewButtonEnable = !_treatmentException.IsNew;
                    btnsControl.DeleteButtonEnable = true;
                    btnsControl.CancelButtonEnable = dirty;
                    tbDescription.Enabled = true;
                }
                else
                {
                    btnsControl.NewButtonEnable = true;
                    btnsControl.DeleteButtonEnable = false;
                    btnsControl.CancelButtonEnable = false;
                    btnsControl.SaveButtonEnable = false;
                    tbDescription.Enabled = false;
                }
                // Reordering needs at least two rows and a saved, selected exception; the first
                // row cannot move up and the last cannot move down.
                bool moveAble = gvExceptions.Rows.Count >= 2 && gvExceptions.CurrentRow != null && _treatmentException != null && !_treatmentException.IsNew;
                btMoveDown.Enabled = moveAble;
                btMoveUp.Enabled = moveAble;
                if (moveAble && gvExceptions.CurrentRow != null)
                {
                    int rowIndex = gvExceptions.CurrentRow.Index;
                    if (rowIndex == 0)
                    {
                        btMoveUp.Enabled = false;
                    }
                    else if(rowIndex == gvExceptions.Rows.Count - 1)
                    {
                        btMoveDown.Enabled = false;
                    }
                }

            }
            finally
            {
                _updatingSelection = false;
            }
        }

        void btMoveDown_Click(object sender, EventArgs e)
        {
            if (gvExceptions.CurrentRow == null) return;
            int currentIndex = gvExceptions.CurrentRow.Index;
            MoveSelectedItemInDirection(currentIndex, 1);
        }

        void btMoveUp_Click(object sender, EventArgs e)
        {
            if (gvExceptions.CurrentRow == null) return;
            int currentIndex = gvExceptions.CurrentRow.Index;
            int direction = -1;
            MoveSelectedItemInDirection(currentIndex, direction);
        }

        /// <summary>
        /// Swaps the SeqNo of the selected exception with its neighbour at selectedIndex +
        /// direction, saves, rebinds, and selects the moved item at its new position.
        /// </summary>
        void MoveSelectedItemInDirection(int selectedIndex, int direction)
        {
            TreatmentException swappedWith = (gvExceptions.Rows[selectedIndex + direction].DataBoundItem as TreatmentExceptionItem).Exception;
            TreatmentException swapper = (gvExceptions.Rows[selectedIndex].DataBoundItem as TreatmentExceptionItem).Exception;
            // Equal SeqNo values would make the swap change nothing, so the loop adds 1 to the
            // items in the collection from the lower of the two positions onward. It indexes
            // _treatmentExceptions by grid row position. Example: both at 4 and moving down from
            // row 1, items from index 2 rise; if that item is the neighbour it becomes 5, and the
            // swap leaves the mover at 5 and the neighbour at 4.
            if (swappedWith.SeqNo == swapper.SeqNo)
            {
                for (int i = direction > 0 ? selectedIndex + direction : selectedIndex; i < _treatmentExceptions.Count; i++)
                {
                    var exception = _treatmentExceptions[i];
                    if (exception != null)
                    {
                        exception.SeqNo += 1;
                    }
                }
                
            }
            // Example: the row at index 2 with SeqNo 3 moving up past SeqNo 2 ends with 2, and
            // after sorting it sits at index 1.
            int temp = swappedWith.SeqNo;
            swappedWith.SeqNo = swapper.SeqNo;
            swapper.SeqNo = temp;
            SaveExceptions();
            BindCustomTreatmentExceptions();

            // Setting CurrentRow raises the row-change handler, which loads the moved item into
            // the editors.
            gvExceptions.CurrentRow = gvExceptions.Rows[selectedIndex + direction];
        }

        void SelectFirstRow()
        {
            var count = gvExceptions.Rows.Count;
            // Clears the selection when the grid is empty.
            gvExceptions.CurrentRow = count == 0 ? null : gvExceptions.Rows[0];
        }

        void SelectRow(int index)
        {
            var count = gvExceptions.Rows.Count;
            // Clamps the index into range: with three rows, -1 selects row 0 and 7 selects row 2.
            gvExceptions.CurrentRow = count == 0 ? null : gvExceptions.Rows[Math.Max(0, Math.Min(index, count - 1))];
        }

        void SelectLastRow()
        {
            var count = gvExceptions.Rows.Count;
            gvExceptions.CurrentRow = count == 0 ? null : gvExceptions.Rows[count - 1];
        }

        void SaveExceptions()
        {
            _treatmentExceptions.ApplyEdit();
            // Save returns a new collection instance that replaces the field, so existing item
            // references are stale, hence the null below and the rebind each caller performs.
            _treatmentExceptions = _treatmentExceptions.Save();
            _treatmentException = null;
            // Drops cached read-only exception lists so other readers fetch the saved data.
            DataCache.ClearType<Objects.ReadOnly.Facility.TreatmentExceptionList>();
        }

        /// <summary>
        /// Grid row wrapper whose properties match the column field names and are recomputed from
        /// the exception on each read.
        /// </summary>
        class TreatmentExceptionItem
        {
            readonly bool _trackInventory;
            public TreatmentExceptionItem(TreatmentException exception, bool trackInventory)
            {
                Exception = exception;
                _trackInventory = trackInventory;
            }

            public TreatmentException Exception { get; }

            public string Description { get => Exception.ExceptionDescription; }

            /// <summary>
            /// A set flag shows the check image; null leaves the cell blank.
            /// </summary>
            public Image SupportADLs { get => Exception.OrderTypeCode.HasFlag(OrderTypeCode.A) ? CHECK_IMAGE : null; }

            public Image SupportBehaviors { get => Exception.OrderTypeCode.HasFlag(OrderTypeCode.B) ? CHECK_IMAGE : null; }

            public Image SupportLabs { get => Exception.OrderTypeCode.HasFlag(OrderTypeCode.L) ? CHECK_IMAGE : null; }

            public Image SupportMedications { get => Exception.OrderTypeCode.HasFlag(OrderTypeCode.M) ? CHECK_IMAGE : null; }

            public Image SupportTreatments { get => Exception.OrderTypeCode.HasFlag(OrderTypeCode.T) ? CHECK_IMAGE : null; }

            public Image SupportVitals { get => Exception.OrderTypeCode.HasFlag(OrderTypeCode.V) ? CHECK_IMAGE : null; }

            public string ScheduleType { get => GetExceptionScheduleOrderType(Exception); }

            public string AdditionalSettings { get => GetExceptionAdditionalSettings(Exception, _trackInventory); }


            static string GetExceptionScheduleOrderType(TreatmentException exc)
            {
                // Null when the exception has no schedule type.
                return exc.ScheduleType?.ToString();
            }

            /// <summary>
            /// Joins the enabled settings with ", " in a fixed order, returning null when none
            /// apply; a note plus a witness gives "Require Note, Require Witness".
            /// </summary>
            static string GetExceptionAdditionalSettings(TreatmentException exc, bool trackInventory)
            {
                string additionalSettings = null;
                if (exc.RequireNote)
                {
                    additionalSettings = "Require Note";
                }
                if (exc.RequireWitness)
                {
                    var addSetting = "Require Witness";
                    additionalSettings = string.IsNullOrWhiteSpace(additionalSettings) ? addSetting : string.Join(", ", additionalSettings, addSetting);
                }
                if (exc.AffectsInventory)
                {
                    var addSetting = "Decrease Inventory";
                    additionalSettings = string.IsNullOrWhiteSpace(additionalSettings) ? addSetting : string.Join(", ", additionalSettings, addSetting);
                }
                // Listed only when the facility tracks inventory, matching the visibility of the
                // checkbox; the label goes through the glossary.
                if (exc.RecordDisposition && trackInventory)
                {
                    var addSetting = Glossary.ApplyGlossary("Record $(Med Disposition)");
                    additionalSettings = string.IsNullOrWhiteSpace(additionalSettings) ? addSetting : string.Join(", ", additionalSettings, addSetting);
                }
                return additionalSettings;
            }

            /// <summary>
            /// One image shared by every row and column.
            /// </summary>
            static Image CHECK_IMAGE = Resources.fa_check_green;
        }
    }
}
