/*
 * Edits an ordered list of custom medication suppliers, loaded once from
 * MainForm.CurrentInstance.ALC. A pick in the list box becomes the current supplier, and the text
 * box and editor buttons act on it. Save, delete and each move write the whole collection, keep
 * the collection Save returns, and rebind the list by SeqNo. ToggleControls recomputes which
 * actions are allowed after every selection, edit or rebind. Pharmacy and virtual suppliers are
 * shown but cannot be renamed, deleted or moved down.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Controls.Forms;

namespace DortaRex.GalsaNex.UserControls
{
    public partial class MedicationSupplierControl : BaseControl
    {

        /// <summary>
        /// The supplier being edited, or null when nothing is picked; a new unsaved one is already
        /// inside the collection.
        /// </summary>
        private MedicationSupplier _medicationSupplier;
        /// <summary>
        /// Replaced by the return value of each Save, so the list box must be rebound afterwards to
        /// show the saved objects.
        /// </summary>
        private MedicationSuppliers _medicationSuppliers;
        #region Constructors

        public MedicationSupplierControl()
        {
            InitializeComponent();
            // With no main form the collection stays null, and the list is left empty.
            if (MainForm.CurrentInstance != null)
            {
                _medicationSuppliers = MainForm.CurrentInstance.ALC.GetCustomMedicationSuppliers();
                BindCustomMedicationSuppliers();
            }
            tbMedicationSupplier.Enabled = false;
            tbMedicationSupplier.Text = null;
            // With no current supplier this leaves only New enabled.
            ToggleControls();
        }

        #endregion

        #region Bind ListBox

        private void BindCustomMedicationSuppliers()
        {
          
            // Items are shown by SeqNo, so list index and sort position match, which the move code
            // depends on.
            this.FillObjectListBox( _medicationSuppliers.ToList().OrderBy(x => x.SeqNo), lbCustomMedicationSuppliers);
            // An order's Source box (006 SupplierComboBox) reads the facility's suppliers kept in the data cache; after a save,
            // delete or move it reads them again.
            global::DortaRex.GalsaNex.Controls.Util.DataCache.ClearType<MedicationSuppliers>();
        }

        #endregion

        #region Bind TextBox

        private void BindCustomMedicationSupplier()
        {
            // An empty string rather than null keeps the Trim and comparison calls in
            // ToggleControls working.
            tbMedicationSupplier.Text = _medicationSupplier == null ? string.Empty : _medicationSupplier.MedicationSupplier;
            ToggleControls();
        }

        #endregion

        #region EditButtonClick

        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            if (_medicationSupplier != null)
            {
                // Trimmed only here; ToggleControls compares the untrimmed text, so trailing
                // spaces alone still enable Save.
                _medicationSupplier.MedicationSupplier = tbMedicationSupplier.Text.Trim();
                if (_medicationSuppliers.IsSavable)
                {
                    _medicationSuppliers.ApplyEdit();
                    // The rebind must follow this reassignment so the list holds the saved
                    // objects.
                    _medicationSuppliers = _medicationSuppliers.Save();
                    BindCustomMedicationSuppliers();
                    _medicationSupplier = null;
                    BindCustomMedicationSupplier();
                    // Clearing the selection also disables the text box and leaves only New
                    // enabled.
                    TreatmentHelper.ClearCache();
                }
                else
                {
                    MessageBoxOK.ShowObjectCannotBeSaved("Supplier List", ParentForm);
                }
            }
        }

        #endregion

        #region DeleteButtonClick

        private void OnDeleteButtonClick(object sender, EventArgs e)
        {
            if (_medicationSupplier != null)
            {
                // Unlike Save, this step does not check IsSavable before saving.
                _medicationSuppliers.Remove(_medicationSupplier);
                _medicationSuppliers.ApplyEdit();
                _medicationSuppliers = _medicationSuppliers.Save();

                BindCustomMedicationSuppliers();
                _medicationSupplier = null;
                BindCustomMedicationSupplier();
                TreatmentHelper.ClearCache();
            }
        }

        #endregion

        #region CancelButtonClick

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            // Cancel is only enabled while a supplier is current, so this code runs with one set.
            if (_medicationSupplier.IsNew)
            {
                // A new item exists only in the collection, so undoing it means removing it.
                _medicationSuppliers.Remove(_medicationSupplier);
            }

            _medicationSupplier.CancelEdit();
            // Falls back to whatever the list box still has selected, possibly null.
            _medicationSupplier = (MedicationSupplier)lbCustomMedicationSuppliers.SelectedItem;
            BindCustomMedicationSupplier();
        }

        #endregion

        #region NewButtonClick

        private void OnNewButtonClick(object sender, EventArgs e)
        {
            // The collection creates the item and holds it at once, which is why Cancel and a list
            // click must remove it.
            _medicationSupplier = _medicationSuppliers.Add();
            BindCustomMedicationSupplier();
            tbMedicationSupplier.Focus();
        }

        #endregion

        #region CustomMedicationSuppliers Handling

        private void CustomMedicationSuppliersListBoxClick(object sender, EventArgs e)
        {
            // An unsaved new item is dropped when another item is picked, as Cancel drops it.
            if (_medicationSupplier != null && _medicationSupplier.IsNew)
            {
                _medicationSuppliers.Remove(_medicationSupplier);
            }
            // Null when the click leaves nothing selected, which disables editing.
            _medicationSupplier = (MedicationSupplier)lbCustomMedicationSuppliers.SelectedItem;
            BindCustomMedicationSupplier();
            ToggleControls();
        }

        #endregion

        #region TextBox Handling
        private void MedicationSupplierTextBoxTextChanged(object sender, EventArgs e)
        {
            ToggleControls();
        }
        #endregion

        #region Control Management

        private void ToggleControls()
        {
            if (_medicationSupplier != null)
            {

                var isVirtualSupplier = (tbMedicationSupplier.Text == MedicationSupplier.GetNameOfVirtualSupplier());
                // Save needs non-blank text that differs from the stored name, on a supplier that
                // is neither a pharmacy nor virtual.
                editorControl.SaveButtonEnable = tbMedicationSupplier.Text.Trim().Length > 0 && tbMedicationSupplier.Text != _medicationSupplier.MedicationSupplier && !isVirtualSupplier && !_medicationSupplier.IsPharmacy;
                // New is blocked only while an editable new item is pending.
                editorControl.NewButtonEnable = (!_medicationSupplier.IsNew || _medicationSupplier.IsPharmacy) || isVirtualSupplier;
                editorControl.DeleteButtonEnable = (!_medicationSupplier.IsNew && !_medicationSupplier.IsPharmacy && !isVirtualSupplier);
                // Cancel is also allowed for any unsaved text change on an existing supplier.
                editorControl.CancelButtonEnable = (_medicationSupplier.IsNew && !_medicationSupplier.IsPharmacy && !isVirtualSupplier) || tbMedicationSupplier.Text != _medicationSupplier.MedicationSupplier;
                tbMedicationSupplier.Enabled = !_medicationSupplier.IsPharmacy && !isVirtualSupplier;
                int selectedIndex = 0;

                // selectedIndex is assigned inside the short-circuited condition, so it stays 0
                // for a virtual supplier or an empty selection, which also disables Move Up. With
                // 5 items, indexes 0 to 2 can move down and the last two cannot.
                btMoveDown.Enabled = !isVirtualSupplier && (lbCustomMedicationSuppliers.SelectedIndices.Count > 0 && (selectedIndex = lbCustomMedicationSuppliers.SelectedIndices[0])  < _medicationSuppliers.Count - 2 );
                btMoveUp.Enabled = selectedIndex > 0;
            }
            else
            {
                editorControl.SaveButtonEnable = false;
                editorControl.NewButtonEnable = true;
                editorControl.DeleteButtonEnable = false;
                editorControl.CancelButtonEnable = false;
                tbMedicationSupplier.Enabled = false;
                btMoveUp.Enabled = false;
                btMoveDown.Enabled = false;
            }
        }

        #endregion

        private void btMoveDown_Click(object sender, EventArgs e)
        {
            var selectedCorrection = lbCustomMedicationSuppliers.SelectedIndices[0];
            // The button is only enabled with a selection, so index 0 of SelectedIndices exists
            // here.
            this.MoveSelectedItemInDirection(selectedCorrection, +1);
        }

        private void btMoveUp_Click(object sender, EventArgs e)
        {
            var selectedCorrection = lbCustomMedicationSuppliers.SelectedIndices[0];
            this.MoveSelectedItemInDirection(selectedCorrection, -1); 
        }

        /// <summary>
        /// Reorders by changing SeqNo values and resorting, not by moving list box items.
        /// </summary>
        private void MoveSelectedItemInDirection(int selectedIndex, int direction)
        {
            ListBox.ObjectCollection items = lbCustomMedicationSuppliers.Items;
            var medicationSupplierToMove = items[selectedIndex+direction]  as MedicationSupplier;
            var selectedSupplier = items[selectedIndex] as MedicationSupplier;
            // Equal SeqNo values cannot be swapped, so the two get distinct values in the wanted
            // order.
            if (medicationSupplierToMove.SeqNo == selectedSupplier.SeqNo)
            {
                // Example, moving down with both at 3: both become 4, then the selected one
                // becomes 5 so it sorts after its neighbour.
                medicationSupplierToMove.SeqNo = selectedSupplier.SeqNo = selectedSupplier.SeqNo + 1;

                //correct the rest of the list
                var directionDependentSeqNo = direction <= 0 ? ++medicationSupplierToMove.SeqNo : ++selectedSupplier.SeqNo;
                // Moving down starts after the neighbour (index +2) and moving up after the
                // selected item (index +1). Following items are renumbered 6, 7 and onwards until
                // one already sorts higher, and the last item is never reached.
                var directionDependentIndex = selectedIndex + (direction > 0 ? 2 : 1);
                while (directionDependentIndex < items.Count -1 && (items[directionDependentIndex] as MedicationSupplier).SeqNo <= directionDependentSeqNo)
                {
                    (items[directionDependentIndex++] as MedicationSupplier).SeqNo = ++directionDependentSeqNo;
                }

            }
            else
            {
                // Distinct values are simply swapped, e.g. 2 and 5 become 5 and 2.
                var intermediate = medicationSupplierToMove.SeqNo;
                medicationSupplierToMove.SeqNo = selectedSupplier.SeqNo;
                selectedSupplier.SeqNo = intermediate;
            }

            this.SaveSuppliers();
            BindCustomMedicationSuppliers();
            // After resorting, the moved item sits at its new index. SetSelected does not raise
            // the list box Click event, so the current supplier is set here directly.
            lbCustomMedicationSuppliers.SetSelected(selectedIndex + direction, true);
            _medicationSupplier = (MedicationSupplier)lbCustomMedicationSuppliers.SelectedItem;
            BindCustomMedicationSupplier();
        }

        private void SaveSuppliers()
        {
            _medicationSuppliers.ApplyEdit();
            if (_medicationSuppliers.IsSavable)
            {
                _medicationSuppliers = _medicationSuppliers.Save();
                // The old current object belongs to the replaced collection, so it is cleared; the
                // caller picks it again from the rebound list.
                _medicationSupplier = null;
            }

        }
    }
}
