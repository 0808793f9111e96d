/*
 * Lets the user keep a list of custom medication disposition methods, adding, renaming, deleting
 * and reordering them. OnLoad fetches the collection from the current main form, drops entries
 * whose names repeat, saves it, and fills the list box sorted by SeqNo. _methods holds the
 * collection and _method the entry being edited. The editing handlers change these, call
 * ApplyEdit, save when IsSavable, replace _methods with the saved result and rebind. BindMethod
 * copies the current entry's name into the text box, and ToggleButtons enables the editor and move
 * buttons from that entry, the typed text and the list selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Facility;

namespace DortaRex.GalsaNex.UserControls
{
    public partial class MedDestructionMethodControl : BaseControl
    {
        #region Fields

        /// <summary>
        /// Entry being shown and edited; null when nothing is selected, which makes ToggleButtons
        /// disable everything except New.
        /// </summary>
        private DispositionMethod _method;
        /// <summary>
        /// Replaced by the return value of every Save, so code must keep using this field rather
        /// than an older reference.
        /// </summary>
        private DispositionMethods _methods;

        #endregion
        
        #region Constructor
        
        public MedDestructionMethodControl()
        {
            InitializeComponent();
            // The text box stays disabled and empty until a method is bound.
            tbMethod.Enabled = false;
            tbMethod.Text = null;
        }
        
        #endregion

        #region EventHandlers
        
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // With no main form there is no collection to load, so only the empty editor state is
            // bound.
            if (MainForm.CurrentInstance == null)
            {
                BindMethod();
                return;
            }

            
            var itemsToRemove = new List<DispositionMethod>();
            var namesList = new List<String>();

            
            _methods = MainForm.CurrentInstance.ALC.GetCustomMedDestructionMethods();

            // The list may hold several methods with the same name;
            // keep the first of each name and remove the others.
            foreach (var m in _methods)
            {
                // Names are compared exactly, so for "Burn", "burn", "Burn" only the third entry
                // is removed.
                if (!namesList.Contains(m.MedDestructionMethod))
                {
                    namesList.Add(m.MedDestructionMethod);
                }
                else
                {
                    itemsToRemove.Add(m);
                }

            }

            // Removal waits for a second loop so the collection is not changed while it is being
            // enumerated.
            foreach (var r in itemsToRemove)
            {
                _methods.Remove(r);
            }

            _methods.ApplyEdit();

            if (_methods.IsSavable)
            {
                _methods = _methods.Save();
            }
            
            BindMethodList();
            BindMethod();
        }
        
        private void btMoveDown_Click(object sender, EventArgs e)
        {
            // Move Down is enabled only when an item is selected, so index 0 of SelectedIndices
            // exists here.
            var selectedIndex = lbMedDestructionMethods.SelectedIndices[0];
            MoveSelectedItemInDirection(selectedIndex, 1);
        }

        private void btMoveUp_Click(object sender, EventArgs e)
        {
            var selectedIndex = lbMedDestructionMethods.SelectedIndices[0];
            MoveSelectedItemInDirection(selectedIndex, -1);
        }

        /// <summary>
        /// Moves the selected item one place up or down by changing the SeqNo of the items,
        /// which determines their placement in the list. Where two items share a SeqNo,
        /// the following items are renumbered so that the order stays unique.
        /// </summary>
        /// <param name="selectedIndex">Index of the selected item in the list box.</param>
        /// <param name="direction">1 to move down, -1 to move up.</param>
        private void MoveSelectedItemInDirection(int selectedIndex, int direction)
        {

            //Get the List of Items for the ListBox
            var assocationList = lbMedDestructionMethods.Items;

            // get the Item at the target location
            var moveLocationMethod = assocationList[selectedIndex + direction] as DispositionMethod;

            //This is where th new Seq is derivied from.
            var interimAssociation = assocationList[selectedIndex] as DispositionMethod;
            
            //First check to See if the two seq numbers are equal.
            if(moveLocationMethod.SeqNo == interimAssociation.SeqNo)
            {
                //give both items the next sequence number after the selected one.
                moveLocationMethod.SeqNo = ++interimAssociation.SeqNo;
                
                //then move the item that has to come later one number further.
                var sq = direction  <= 0 ? ++moveLocationMethod.SeqNo : ++interimAssociation.SeqNo;
                
                //Now renumber the following items whose numbers would collide.
                var indexCnt = selectedIndex + (direction  >  0 ? 2 : 1);
                // Worked case: moving down from index 2, where both items have SeqNo 5, sets the
                // target to 6 and the selected item to 7, so it sorts after the target. Items from
                // index 4 onward are then renumbered 8, 9 and so on while their SeqNo is 7 or
                // less. Moving up instead leaves the selected item at 6 and pushes the target to
                // 7.
                while (indexCnt < (assocationList.Count - 1) && (assocationList[indexCnt] as  DispositionMethod).SeqNo <= sq)
                {
                   (assocationList[indexCnt++] as DispositionMethod).SeqNo = ++sq;
                }
            }
            else
            {
                //they are not equal,  simply swap  positions
                var tempSeq = moveLocationMethod.SeqNo;
                // When the numbers differ, swapping them is enough to swap the two places once the
                // list is sorted again.
                moveLocationMethod.SeqNo = interimAssociation.SeqNo;
                interimAssociation.SeqNo = tempSeq;
            }

            SaveMethods();
            BindMethodList();
            // After the re-sort by SeqNo the moved item sits at the target index, so selecting
            // that index keeps it highlighted.
            lbMedDestructionMethods.SetSelected(selectedIndex + direction, true);
            // SaveMethods clears _method after a save, so the entry is read back from the new
            // selection.
            _method = (DispositionMethod)lbMedDestructionMethods.SelectedItem;
            BindMethod();
        }

        private void SaveMethods()
        {
            _methods.ApplyEdit();

            if (_methods.IsSavable)
            {
                _methods = _methods.Save();
                // After a save the old entry reference is cleared, because _methods is now the
                // saved collection.
                _method = null;
            }
        }
        private void OnSaveButtonClicked(Object sender, EventArgs e)
        {
            // The trimmed name is stored before the length check. If the save is skipped, the name
            // stays on the object, but the list and text box are not rebound.
            _method.MedDestructionMethod = tbMethod.Text.Trim();
            _methods.ApplyEdit();

            if (tbMethod.Text.Length > 1 && _methods.IsSavable)
            {
                _methods = _methods.Save();
                BindMethodList();
                _method = null;
                BindMethod();
            }
        }

        private void OnDeleteButtonClicked(Object sender, EventArgs e)
        {
            if(_method != null)
            {
                // If the collection cannot be saved after the removal, the user is told, and the
                // editor is still cleared below.
                _methods.Remove(_method);
                _methods.ApplyEdit();

                if (_methods.IsSavable)
                {
                    _methods = _methods.Save();

                    BindMethodList();
                    tbMethod.Text = String.Empty;
                }
                else
                {
                    MessageBoxOK.ShowObjectCannotBeSaved("Method List", ParentForm);
                }

                _method = null;
            }
            
            BindMethod();
        }

        private void OnCancelButtonClicked(Object sender, EventArgs e)
        {
            // A new, unsaved entry is taken out of the collection before its edits are cancelled.
            if (_method.IsNew)
            {
                _methods.Remove(_method);
            }

            _method.CancelEdit();
            // The editor falls back to whatever the list box has selected, which may be null.
            _method = (DispositionMethod)lbMedDestructionMethods.SelectedItem;
            BindMethod();
        }

        private void OnNewButtonClicked(Object sender, EventArgs e)
        {
            // Add returns the new entry, which becomes IsNew. ToggleButtons then disables New and
            // Delete while it is being typed.
            _method = _methods.Add();
            tbMethod.Text = String.Empty;
            ToggleButtons();
            tbMethod.Focus();
        }

        private void MedDestructionMethodListListBoxClick(Object sender, EventArgs e)
        {
            if(lbMedDestructionMethods.Items.Count > 0)
            {
                // An unsaved new method is dropped when another method is picked, as Cancel drops it.
                if (_method != null && _method.IsNew)
                    _methods.Remove(_method);
                _method = (DispositionMethod)lbMedDestructionMethods.SelectedItem;
                BindMethod();
            }
        }

        private void MethodTextBoxTextChanged(Object sender, EventArgs e)
        {
            ToggleButtons();
        }

        #endregion

        #region Domain
        
        private void ToggleButtons()
        {
            if (_method != null)
            {
                // The virtual method and pharmacy entries are read-only here: no save, delete,
                // rename or move down.
                var isVirtualMethod = _method.MedDestructionMethod == DispositionMethod.GetNameOfVirtualMethod();

                // Saving needs at least two non-blank characters that differ from the stored name,
                // so "ab" enables Save and " a " does not.
                editorControl.SaveButtonEnable = (tbMethod.Text.Trim().Length > 1 && 
                    _method.MedDestructionMethod != tbMethod.Text && !isVirtualMethod && !_method.IsPharmacy );
                editorControl.NewButtonEnable = (!_method.IsNew || _method.IsPharmacy );
                editorControl.DeleteButtonEnable = (!_method.IsNew && !_method.IsPharmacy  && !isVirtualMethod);
                // Cancel is available for an editable new entry, or whenever the typed text
                // differs from the stored name.
                editorControl.CancelButtonEnable = (_method.IsNew && !_method.IsPharmacy && !isVirtualMethod)
                    || _method.MedDestructionMethod != tbMethod.Text;
                tbMethod.Enabled = !_method.IsPharmacy && !isVirtualMethod;
                // This index is set only if the move-down test gets past the virtual-method and
                // selection checks, since && stops early. Otherwise it stays 0, which also
                // disables Move Up.
                var selecteIndex = 0;
                btMoveDown.Enabled = 
                    !isVirtualMethod && 
                    (lbMedDestructionMethods.SelectedIndices.Count > 0 && 
                    (selecteIndex = lbMedDestructionMethods.SelectedIndices[0]) < _methods.Count - 2) &&
                    !_method.IsPharmacy;
                // Example: with 6 methods, index 3 enables both buttons, index 4 disables Move
                // Down (4 is not below 4), and index 0 disables Move Up.
                btMoveUp.Enabled = selecteIndex > 0;
            } 
            else
           {
               editorControl.NewButtonEnable = true;
               editorControl.DeleteButtonEnable = false;
               editorControl.CancelButtonEnable = false;
               editorControl.SaveButtonEnable = false;
               btMoveUp.Enabled = false;
               btMoveDown.Enabled = false;
               tbMethod.Enabled = false;
           }
        }

        private void BindMethod()
        {
            tbMethod.Text = (_method != null) ? _method.MedDestructionMethod : String.Empty;
            ToggleButtons();
        }

        private void BindMethodList()
        {
            
            // Items are ordered by SeqNo. OrderBy is stable, so entries with equal SeqNo keep
            // their collection order, which MoveSelectedItemInDirection relies on when it detects
            // ties.
            FillObjectListBox(_methods.ToList().OrderBy(x => x.SeqNo), lbMedDestructionMethods);
        }

        #endregion
    }
}
