/*
 * Maintains an editable list of units of measure. It loads the collection for the current
 * instance's ALC guid and shows it in a list box sorted by SeqNo. One selected item is edited at a
 * time through the text box and the editor control's New, Save, Cancel and Delete buttons. Each
 * change is applied and saved at once, the collection returned by Save replaces the held one, and
 * the list is rebound. Move Up and Move Down reorder items by rewriting SeqNo values, and
 * ToggleButtons reruns after the handlers and on each text change so enablement follows the edit
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Forms;

namespace DortaRex.GalsaNex.UserControls
{
    public partial class UnitsOfMeasureControl : BaseControl
	{
        #region Private Members
        /// <summary>
        /// The collection for the current ALC. It is replaced by the result of each Save, so item
        /// references taken before a save are not reused afterwards.
        /// </summary>
        private DortaRex.GalsaNex.Objects.UnitOfMeasures _unitOfMeasures;
        /// <summary>
        /// The item under edit. Null means nothing is selected, which disables the text box and
        /// every button except New.
        /// </summary>
        private DortaRex.GalsaNex.Objects.UnitOfMeasure _unitOfMeasure;
		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="UnitsOfMeasureControl"/> class.
		/// </summary>
		public UnitsOfMeasureControl()
		{
			InitializeComponent();
		}
		#endregion
        #region Overrides
        /// <summary>
        /// Loads Event
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load, so UnitsOfMeasureControlLoad clears and disables the text
            // box before the collection is loaded here.
            base.OnLoad(e);
            if (MainForm.CurrentInstance != null)
            {
                _unitOfMeasures = DortaRex.GalsaNex.Objects.UnitOfMeasures.Get(MainForm.CurrentInstance.ALC.GetALCGuid());
                BindUnitOfMeasures();
            }
            ToggleButtons();
        }

        #endregion
        #region Events

        /// <summary>
        /// On New CLick Button Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnNewButtonClick(object sender, EventArgs e)
        {
            // The new item joins the collection at once and stays in it until it is saved,
            // cancelled or dropped by a list click.
            _unitOfMeasure = _unitOfMeasures.Add();
            BindUnitofMeasure();
            ToggleButtons();
            txtDrugForm.Focus();
        }

        /// <summary>
        /// On save Click Button Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnSaveButtonClick(object sender, EventArgs e)
        {
            if (_unitOfMeasure != null)
            {
                // Only the trimmed text is stored. For example, "Tablet " is saved as "Tablet".
                _unitOfMeasure.UnitOfMeasureDescription = txtDrugForm.Text.Trim();

                _unitOfMeasures.ApplyEdit();
                // The held references are replaced with the saved collection and no item is
                // selected, so the user has to pick again.
                _unitOfMeasures = _unitOfMeasures.Save();
                _unitOfMeasure = null;
                ToggleTxtDrugForm();
                BindUnitOfMeasures();
            }
            ToggleButtons();
        }

        /// <summary>
        /// On Delete Click Button Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDeleteButtonClick(object sender, EventArgs e)
        {
            if (_unitOfMeasure != null)
            {
                _unitOfMeasures.Remove(_unitOfMeasure);
                // The removal is saved only when the collection reports it can be saved. Otherwise
                // a message is shown and the item stays removed from the unsaved collection.
                if (_unitOfMeasures.IsSavable)
                {
                    _unitOfMeasures.ApplyEdit();
                    _unitOfMeasures = _unitOfMeasures.Save();
                    _unitOfMeasure = null;
                    BindUnitOfMeasures();
                    ToggleTxtDrugForm();
                }
                else
                {
                    DortaRex.GalsaNex.Controls.Forms.MessageBoxOK.ShowObjectCannotBeSaved("Drug Form List", this.ParentForm);
                }
            }
            ToggleButtons();
        }

        /// <summary>
        /// On Cancel Click Button Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnCancelButtonClick(object sender, EventArgs e)
        {
            // A new item that was never saved is removed rather than reverted. Then the selection
            // falls back to whatever the list box has selected.
            if (_unitOfMeasure.IsNew)
            {
                _unitOfMeasures.Remove(_unitOfMeasure);
            }
            if (_unitOfMeasure != null)
            {
                _unitOfMeasure.CancelEdit();
            }
            _unitOfMeasure = (DortaRex.GalsaNex.Objects.UnitOfMeasure)customUnitOfMeasuresListBox.SelectedItem;
            BindUnitofMeasure();
            ToggleButtons();
        }

        /// <summary>
        /// Toggles the buttons
        /// </summary>
        private void ToggleButtons()
        {
            if (_unitOfMeasure != null)
            {
                // The comparison uses the untrimmed text, so adding trailing spaces alone enables
                // Save.
                editorControl.SaveButtonEnable = txtDrugForm.Text.Trim().Length > 0 && _unitOfMeasure.UnitOfMeasureDescription != txtDrugForm.Text;
                editorControl.NewButtonEnable = !_unitOfMeasure.IsNew;
                editorControl.DeleteButtonEnable = !_unitOfMeasure.IsNew;
                editorControl.CancelButtonEnable = _unitOfMeasure.IsNew || _unitOfMeasure.UnitOfMeasureDescription != txtDrugForm.Text;
                txtDrugForm.Enabled = true;
                var selectedIndex = 0;
                // selectedIndex is assigned inside the && only when there is a selection, and
                // otherwise stays 0 so Move Up is disabled too. For example, with 3 items and
                // index 2 selected, Down is off (2 < 2 fails) and Up is on.
                btMoveDown.Enabled = customUnitOfMeasuresListBox.SelectedIndices.Count > 0 && (selectedIndex = customUnitOfMeasuresListBox.SelectedIndices[0]) < (customUnitOfMeasuresListBox.Items.Count - 1);
                btMoveUp.Enabled = selectedIndex > 0;
            }
            else
            {
                editorControl.NewButtonEnable = true;
                editorControl.DeleteButtonEnable = false;
                editorControl.CancelButtonEnable = false;
                editorControl.SaveButtonEnable = false;
                txtDrugForm.Enabled = false;
                btMoveUp.Enabled = false;
                btMoveDown.Enabled = false;
            }
        }
        #endregion

        private void btMoveDown_Click(object sender, EventArgs e)
        {
            // These handlers rely on ToggleButtons enabling the buttons only when a selection
            // exists and a neighbour lies in that direction.
            var selectedIndex = this.customUnitOfMeasuresListBox.SelectedIndices[0];
            this.MoveSelectedItemInDirection(selectedIndex, 1);
        }

        private void btMoveUp_Click(object sender, EventArgs e)
        {
            var selectedIndex = this.customUnitOfMeasuresListBox.SelectedIndices[0];
            this.MoveSelectedItemInDirection(selectedIndex, -1);
        }

        /// <summary>
        /// The list order equals SeqNo order, so moving an item means giving it and its neighbour
        /// SeqNo values that sort the other way round, then saving and reselecting at the
        /// neighbour's old index.
        /// </summary>
        private void MoveSelectedItemInDirection(int selectedIndex, int direction)
        {
            var items = this.customUnitOfMeasuresListBox.Items;
            var upDownUnitOfMeasure = items[selectedIndex + direction] as DortaRex.GalsaNex.Objects.UnitOfMeasure;
            var unitOfMeasure = items[selectedIndex] as DortaRex.GalsaNex.Objects.UnitOfMeasure;
            // A tie can't be swapped. Both items are set to the old value + 1 and the side that
            // must sort later gets one more. Any later items with SeqNo at or below that value are
            // renumbered upward. For example, moving B up in A5,B5,C6,D9 gives B6,A7,C8,D9.
            if (upDownUnitOfMeasure.SeqNo == unitOfMeasure.SeqNo)
            {
                upDownUnitOfMeasure.SeqNo = unitOfMeasure.SeqNo = ++unitOfMeasure.SeqNo;
                var thisUnitOfMeasure = direction <= 0 ? ++upDownUnitOfMeasure.SeqNo : ++unitOfMeasure.SeqNo;
                // For a downward move the neighbour sits at selectedIndex + 1, so renumbering
                // starts after it. For an upward move it starts right after the selected item.
                var index = selectedIndex + (direction > 0 ? 2 : 1);
                while (index < items.Count && (items[index] as DortaRex.GalsaNex.Objects.UnitOfMeasure).SeqNo <= thisUnitOfMeasure)
                {
                    (items[index++] as DortaRex.GalsaNex.Objects.UnitOfMeasure).SeqNo = ++thisUnitOfMeasure;
                }
            }
            else
            {
                var currentUnitOfMeasureSeqNo = upDownUnitOfMeasure.SeqNo;
                upDownUnitOfMeasure.SeqNo = unitOfMeasure.SeqNo;
                unitOfMeasure.SeqNo = currentUnitOfMeasureSeqNo;
            }
            // Saving can clear _unitOfMeasure and replace the collection, so the item is taken
            // again from the rebound list.
            this.SaveUnitsOfMeasures();
            this.BindUnitOfMeasures();
            this.customUnitOfMeasuresListBox.SetSelected(selectedIndex + direction, true);
            _unitOfMeasure = (DortaRex.GalsaNex.Objects.UnitOfMeasure)customUnitOfMeasuresListBox.SelectedItem;
            this.BindUnitofMeasure();
        }

        private void SaveUnitsOfMeasures()
        {
            // When the collection can't be saved, the held collection and selection are left as
            // they are.
            _unitOfMeasures.ApplyEdit();
            if (_unitOfMeasures.IsSavable)
            {
                _unitOfMeasures = _unitOfMeasures.Save();
                _unitOfMeasure = null;
            }
        }

        private void BindUnitOfMeasures()
        {
            // Sorting by SeqNo here is what keeps list positions and SeqNo order in step for the
            // move logic.
            this.FillObjectListBox(_unitOfMeasures.ToList().OrderBy(x => x.SeqNo), customUnitOfMeasuresListBox);
        }

        /// <summary>
        /// Binds the unit of measure.
        /// </summary>
		private void BindUnitofMeasure()
		{
            if (_unitOfMeasure != null)
            {
                // Setting Text raises TextChanged, which reruns ToggleButtons. When the item is
                // null, ToggleTxtDrugForm clears the text instead.
                txtDrugForm.Text = _unitOfMeasure.UnitOfMeasureDescription;
            }
            ToggleTxtDrugForm();
            ToggleButtons();
		}

        /// <summary>
        /// Handles the Click event of the customUnitOfMeasuresListBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void CustomUnitOfMeasuresListBoxClick(object sender, EventArgs e)
        {
            // With an empty collection the click only refreshes the buttons.
            if (_unitOfMeasures.Count > 0)
            {
                // An unsaved new unit is dropped when another unit is picked, as Cancel drops it.
                if (_unitOfMeasure != null && _unitOfMeasure.IsNew)
                    _unitOfMeasures.Remove(_unitOfMeasure);
                _unitOfMeasure = (DortaRex.GalsaNex.Objects.UnitOfMeasure)customUnitOfMeasuresListBox.SelectedItem;
                BindUnitofMeasure();
            }
            ToggleButtons();
        }

        /// <summary>
        /// Toggles the Text Box Drug Form based on the selected unit of measure
        /// </summary>
        private void ToggleTxtDrugForm()
        {
            if (_unitOfMeasure != null)
            {
                txtDrugForm.Enabled = true;
                txtDrugForm.Text = _unitOfMeasure.UnitOfMeasureDescription;
            }
            else
            {
                // Clearing the text also raises TextChanged, so ToggleButtons runs before the box
                // is disabled.
                txtDrugForm.Text = null;
                txtDrugForm.Enabled = false;
            }

        }

        /// <summary>
        /// This runs from base.OnLoad, before any item can be selected, so it always takes the
        /// disabled branch.
        /// </summary>
        private void UnitsOfMeasureControlLoad(object sender, EventArgs e)
        {
            ToggleTxtDrugForm();
        }



        /// <summary>
        /// Reruns ToggleButtons so Save and Cancel are enabled only while the text differs from the
        /// stored description.
        /// </summary>
        private void TxtDrugFormTextChanged(object sender, EventArgs e)
        {
            ToggleButtons();
        }
	}
}
