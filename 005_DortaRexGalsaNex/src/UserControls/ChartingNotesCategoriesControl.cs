/*
 * Maintains the chart note categories. It loads them from MainForm.CurrentInstance.ALC, lists them
 * ordered by SeqNo, and edits one at a time through a text box and the EditorControl's New, Save,
 * Cancel and Delete buttons. _chartingNoteCategories is the editable collection and
 * _chartingNoteCategory the item in the text box. ToggleControls recomputes the enabled buttons
 * after each change. Move Up and Move Down reorder by changing SeqNo values, then save the whole
 * collection and rebind.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Controls.Forms;

namespace DortaRex.GalsaNex.UserControls
{
    public partial class ChartingNotesCategoriesControl : BaseControl
    {
        ChartNoteCategory _chartingNoteCategory;
        ChartNoteCategories _chartingNoteCategories;

        public ChartingNotesCategoriesControl()
        {
            InitializeComponent();
            tbNotesCategory.Enabled = false;
            tbNotesCategory.Text = null;            
        }

        #region Event Hooks

        protected override void OnLoad(EventArgs e)
        {
            // Without a MainForm instance the collection stays null and only ToggleControls runs,
            // leaving just New enabled.
            if (MainForm.CurrentInstance != null)
            {
                _chartingNoteCategories = MainForm.CurrentInstance.ALC.GetChartNoteCategories(true);
                BindChartNoteCategories();
            }
            ToggleControls();

            base.OnLoad(e);
        }

        #endregion


        #region Event Handlers

        private void BindChartNoteCategories()
        {
            // Sorted by SeqNo so list positions follow sequence order; the move buttons and
            // MoveSelectedItemInDirection rely on this.
            FillObjectListBox(
                _chartingNoteCategories.ToList().OrderBy(x => x.SeqNo).ToList(),
                lbCustomNotesCategories);
        }

        void BindChartNoteCategory()
        {
            tbNotesCategory.Text = _chartingNoteCategory == null ? string.Empty : _chartingNoteCategory.CategoryTitle;
            ToggleControls();

        }

        private void OnNewButtonClick(object sender, EventArgs e)
        {
            // While the added item is new, ToggleControls enables Cancel and disables New, Delete
            // and both move buttons.
            _chartingNoteCategory = _chartingNoteCategories.Add();
            BindChartNoteCategory();
            tbNotesCategory.Focus();
        }

        private void OnDeleteButtonClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                RemoveChartNoteCategoryCommand.RemoveCategory(_chartingNoteCategory.GUID);
                // The collection is reloaded after the removal and the current item cleared, so
                // the text box empties and only New stays enabled.
                _chartingNoteCategories = MainForm.CurrentInstance.ALC.GetChartNoteCategories(true);
                _chartingNoteCategory = null;
                BindChartNoteCategories();
                BindChartNoteCategory();
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            ToggleControls();
        }

        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            _chartingNoteCategory.CategoryTitle = tbNotesCategory.Text.Trim();

            if (_chartingNoteCategories.IsSavable)
            {
                _chartingNoteCategories.ApplyEdit();
                // Save returns a new collection, so the old current item no longer belongs to it
                // and is cleared after rebinding.
                _chartingNoteCategories = _chartingNoteCategories.Save();
                BindChartNoteCategories();
                _chartingNoteCategory = null;
                BindChartNoteCategory();
            }
            else
            {
                MessageBoxOK.ShowObjectCannotBeSaved("Exception List", ParentForm);
            }

            ToggleControls();
        }

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            CleanJustAddedChartNoteCategory();
            BindChartNoteCategory();
        }

        private void CleanJustAddedChartNoteCategory()
        {
            // An unsaved item added with New is taken out of the collection when editing is
            // cancelled or another item is picked, so a later Save does not store it.
            if (_chartingNoteCategory != null && _chartingNoteCategory.IsNew)
            {
                _chartingNoteCategories.Remove(_chartingNoteCategory);
                BindChartNoteCategories();
                _chartingNoteCategory = null;
            }

        }

        private void ChartNoteCategoriesListBoxClick(object sender, EventArgs e)
        {
            CleanJustAddedChartNoteCategory();
            _chartingNoteCategory = (ChartNoteCategory)lbCustomNotesCategories.SelectedItem;
            BindChartNoteCategory();
            ToggleControls();
        }

        private void ChartNoteCategoryTextBoxTextChanged(object sender, EventArgs e)
        {
            ToggleControls();
        }

        #endregion

        private void ToggleControls()
        {
            if (_chartingNoteCategory != null)
            {
                // Save needs a non-blank title that differs from the stored one; Cancel is offered
                // for a new item or for any unsaved text edit.
                editorControl.SaveButtonEnable = !String.IsNullOrWhiteSpace(tbNotesCategory.Text) && tbNotesCategory.Text != _chartingNoteCategory.CategoryTitle;
                editorControl.NewButtonEnable = !_chartingNoteCategory.IsNew;
                editorControl.DeleteButtonEnable = !_chartingNoteCategory.IsNew;
                editorControl.CancelButtonEnable = _chartingNoteCategory.IsNew || (tbNotesCategory.Text != _chartingNoteCategory.CategoryTitle);
                tbNotesCategory.Enabled = true;
                int selectedIndex = 0;
                // selectedIndex is assigned only when there is a selection and no new entry is open;
                // otherwise it stays 0 and Move Up is disabled too.
                btMoveDown.Enabled = !_chartingNoteCategory.IsNew && lbCustomNotesCategories.SelectedIndices.Count > 0 && (selectedIndex = lbCustomNotesCategories.SelectedIndices[0]) < lbCustomNotesCategories.Items.Count - 1;
                // With three items, selected index 2 disables Move Down (2 < 2 fails) but enables
                // Move Up; index 0 enables only Move Down.
                btMoveUp.Enabled = selectedIndex > 0;
            }
            else
            {
                editorControl.SaveButtonEnable = false;
                editorControl.NewButtonEnable = true;
                editorControl.DeleteButtonEnable = false;
                editorControl.CancelButtonEnable = false;
                tbNotesCategory.Enabled = false;
                btMoveUp.Enabled = false;
                btMoveDown.Enabled = false;
            }
        }

        private void btMoveDown_Click(object sender, EventArgs e)
        {
            var selectedIndex = lbCustomNotesCategories.SelectedIndices[0];
            MoveSelectedItemInDirection(selectedIndex, 1);
        }

        private void btMoveUp_Click(object sender, EventArgs e)
        {
            var selectedIndex = lbCustomNotesCategories.SelectedIndices[0];
            MoveSelectedItemInDirection(selectedIndex, -1);

        }

        private void MoveSelectedItemInDirection(int selectedIndex, int direction)
        {
            var list = lbCustomNotesCategories.Items;
            var swapItem = list[selectedIndex + direction] as ChartNoteCategory;
            var selectedItem = list[selectedIndex] as ChartNoteCategory;
            // Equal SeqNo values cannot simply be exchanged, so the pair gets distinct values and
            // the items after them are renumbered to stay above.
            if (swapItem.SeqNo == selectedItem.SeqNo)
            {
                swapItem.SeqNo = selectedItem.SeqNo += 1;
                var MinOrMax = direction > 0 ? ++selectedItem.SeqNo : ++swapItem.SeqNo;
                var i = selectedIndex + (direction > 0 ? 2 : 1);
                // For SeqNos 5,5,5,7 moving index 0 down, both become 6, then the selected item
                // becomes 7 and indexes 2 and 3 become 8 and 9; after resorting, the selected item
                // sits at index 1. The loop stops at the first item already above MinOrMax.
                while (i < list.Count && ((list[i] as ChartNoteCategory).SeqNo <= MinOrMax))
                    (list[i++] as ChartNoteCategory).SeqNo = MinOrMax += 1;
            }
            else
            {
                // Distinct values are exchanged, e.g. 3 and 4 become 4 and 3.
                var newSelectedItemSeqNo = swapItem.SeqNo;
                swapItem.SeqNo = selectedItem.SeqNo;
                selectedItem.SeqNo = newSelectedItemSeqNo;
            }
            SaveSuppliers();
            BindChartNoteCategories();
            // After the sorted rebind the moved item sits at selectedIndex + direction; selecting
            // it makes it current again, since SaveSuppliers clears it on a successful save.
            lbCustomNotesCategories.SetSelected(selectedIndex + direction, true);
            _chartingNoteCategory = (ChartNoteCategory)lbCustomNotesCategories.SelectedItem;
            BindChartNoteCategory();
        }

        private void SaveSuppliers()
        {
            // If the collection is not savable, the new order lives only in memory and the current
            // item is not cleared.
            _chartingNoteCategories.ApplyEdit();
            if (_chartingNoteCategories.IsSavable)
            {
                _chartingNoteCategories = _chartingNoteCategories.Save();
                _chartingNoteCategory = null;
            }
        }
    }
}
