/*
 * Lets the user maintain the ADL order template categories: list them in SeqNo order, add, rename,
 * delete and reorder them. The collection is loaded once from the main form and shown in the list
 * box. Each change goes through ApplyEdit and Save, the returned collection replaces the field,
 * and the list is rebound. _category holds the one category open in the text box. ToggleControls
 * derives every button's enabled state from that category and the text, and most handlers reach it
 * through BindCategory. Reordering works by changing SeqNo values and saving, never by moving list
 * box items directly.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using Telerik.WinControls;
using System.Xml.Serialization;

using Application = System.Windows.Forms.Application;
using Cell = Telerik.WinControls.UI.GridViewColumn;
using CheckBox = System.Windows.Forms.CheckBox;
using ComboBox = System.Windows.Forms.ComboBox;
using Control = System.Windows.Forms.Control;
using ListView = System.Windows.Forms.ListView;
using Panel = System.Windows.Forms.Panel;
using TemplateCategory = DortaRex.GalsaNex.Objects.OrderTemplateCategory;
using TemplateCategories = DortaRex.GalsaNex.Objects.OrderTemplateCategories;
using TemplateCategoryGroup = DortaRex.GalsaNex.Objects.OrderTemplateCategoryGroup;
using Telerik.WinControls.Layouts;

    namespace DortaRex.GalsaNex.UserControls.Controls
{
	public partial class ADLCategoriesControl : BaseControl
	{
		/// <summary>
		/// The category open in the text box, or null when none is open; a new one sits in
		/// _categories until it is saved, cancelled or dropped by a list click.
		/// </summary>
		private OrderTemplateCategory _category;
		/// <summary>
		/// Replaced by the object Save returns after every save, which is why _category is cleared
		/// or re-read from the rebound list afterwards.
		/// </summary>
		private OrderTemplateCategories _categories;
        private RadPanel pnlMain;
        private DortaRex.GalsaNex.Controls.BaseControls.EditorControl editorControl;
        private RadTextBox tbCategory;
        private ListBox lbCategories;
        private Button btMoveDown;
        private Button btMoveUp;


        public ADLCategoriesControl()
		{
            this.InitializeComponent();
            // Without a running main form nothing is loaded, so _categories stays null and the
            // list empty.
            if (MainForm.CurrentInstance != null)
			{
				_categories = MainForm.CurrentInstance.ALC.GetOrderTemplateCategories(TemplateCategoryGroup.ADL);
				BindCategories();
			}

			tbCategory.Enabled = false;
			tbCategory.Text = null;
			ToggleControls();
		}

		private void BindCategories()
		{
			// Sorted by SeqNo, so changed SeqNo values decide display positions after a reorder.
			FillObjectListBox<TemplateCategory>(_categories.ToList().OrderBy(x => x.SeqNo), lbCategories);
		}

		private void BindCategory()
		{
			tbCategory.Text = (_category == null) ? string.Empty : _category.CategoryName;
			ToggleControls();
		}

		private void OnSaveButtonClick(object sender, EventArgs e)
		{
			if (_category != null)
			{
				// The name is trimmed only here; ToggleControls compares untrimmed text, so "Bath
				// " against "Bath" still enables Save and stores "Bath".
				_category.CategoryName = tbCategory.Text.Trim();
				if (_categories.IsSavable)
				{
					_categories.ApplyEdit();
					_categories = _categories.Save();
					BindCategories();
					// Clearing _category after rebinding leaves nothing open, returning the
					// buttons to the New-only state.
					_category = null;
					BindCategory();
				}
				else
				{
					DortaRex.GalsaNex.Controls.Forms.MessageBoxOK.ShowObjectCannotBeSaved("Categories List", ParentForm);
				}
			}
		}

		private void OnDeleteButtonClick(object sender, EventArgs e)
		{
			if (_category != null)
			{
				// Deletion is refused while templates or orders still refer to the category; only
				// then is it removed and the collection saved.
				if (_category.Templates.Count > 0)
				{
					DortaRex.GalsaNex.Controls.Forms.MessageBoxOK.ShowMessageBox(
						"Cannot Delete",
						"This category still has ADL templates attached. You must delete the " +
						"templates first before you can delete the category.",
						ParentForm,
						MessageBoxIcon.Warning);
				}
				else if (Objects.Commands.GetTreatmentsCountByCategoryCommand
					.GetTreatmentsCount(_category.GUID) != 0)
				{
					DortaRex.GalsaNex.Controls.Forms.MessageBoxOK.ShowMessageBox(
						"Cannot Delete",
						"This category still has ADL orders attached. You must delete the " +
						"orders first before you can delete the category.",
						ParentForm,
						MessageBoxIcon.Warning);
				}
				else
				{
                    _categories.Remove(_category);
                    _categories.ApplyEdit();
					_categories = _categories.Save();
					BindCategories();
					_category = null;
					BindCategory();
				}
			}
		}

		private void OnCancelButtonClick(object sender, EventArgs e)
		{
			// Cancel is enabled only while _category is set, so it is not null here; a new
			// category leaves the collection before its edit is undone, and the current list
			// selection becomes the open category.
			if (_category.IsNew)
			{
                _categories.Remove(_category);
            }
			_category.CancelEdit();
			_category = (OrderTemplateCategory)lbCategories.SelectedItem;
			BindCategory();
		}

		private void OnNewButtonClick(object sender, EventArgs e)
		{
			// Add puts the category into the collection at once; while it is new, ToggleControls
			// keeps New, Delete and both Move buttons disabled.
			_category = _categories.Add();
			BindCategory();
			tbCategory.Focus();
		}

		private void CategoriesListBoxClick(object sender, EventArgs e)
		{
			// An unsaved new category is dropped when another category is picked, as Cancel drops it.
			if (_category != null && _category.IsNew)
				_categories.Remove(_category);
			_category = (OrderTemplateCategory)lbCategories.SelectedItem;
			BindCategory();
			ToggleControls();
		}

		private void CategoryTextBoxTextChanged(object sender, EventArgs e)
		{
			ToggleControls();
		}

		private void ToggleControls()
		{
			if (_category != null)
			{
				// Save needs non-blank text differing from the stored name: stored "Bath" with
				// text "Bathing" enables it, text "   " does not.
				editorControl.SaveButtonEnable = tbCategory.Text.Trim().Length > 0 
					&& tbCategory.Text != _category.CategoryName;
				editorControl.NewButtonEnable = !_category.IsNew;
				editorControl.DeleteButtonEnable = !_category.IsNew;
				editorControl.CancelButtonEnable = _category.IsNew || tbCategory.Text != _category.CategoryName;
				tbCategory.Enabled = true;
				int listboxIndex = 0;
				// listboxIndex is only assigned when something is selected and no new category is
				// open. Otherwise it stays 0, which also disables Move Up.
				btMoveDown.Enabled = (!_category.IsNew && lbCategories.SelectedIndices.Count > 0 && 
					(listboxIndex = lbCategories.SelectedIndices[0]) < (lbCategories.Items.Count - 1));
				btMoveUp.Enabled = listboxIndex > 0;
			}
			else
			{
				editorControl.SaveButtonEnable = false;
				editorControl.NewButtonEnable = true;
				editorControl.DeleteButtonEnable = false;
				editorControl.CancelButtonEnable = false;
				tbCategory.Enabled = false;
                btMoveUp.Enabled = false;
                btMoveDown.Enabled = false;
            }
		}

        private void btMoveDown_Click(object sender, EventArgs e)
        {
            // The Move buttons are enabled only with a selection, so SelectedIndices has an entry.
            int selIndex = lbCategories.SelectedIndices[0];
            MoveSelectedItemInDirection(selIndex, 1);
        }

        private void btMoveUp_Click(object sender, EventArgs e)
        {
            int selIndex = lbCategories.SelectedIndices[0];
            MoveSelectedItemInDirection(selIndex, -1);
        }

        private void MoveSelectedItemInDirection(int selectedIndex, int direction)
        {
            ListBox.ObjectCollection listboxItems = lbCategories.Items;
            // The neighbour is the item above for -1 and below for +1; ToggleControls only enables
            // a direction that has one.
            OrderTemplateCategory belowBoundSelection = listboxItems[selectedIndex + direction] as TemplateCategory;
            OrderTemplateCategory selectedObj = listboxItems[selectedIndex] as TemplateCategory;
            // When the two neighbours share a SeqNo, swapping would change nothing, so they are
            // given distinct numbers instead. The later items are then pushed up one at a time
            // until one already sits above the running number, or the loop has passed the last list
            // entry.
            if (belowBoundSelection.SeqNo == selectedObj.SeqNo)
            {
                // With both at 5, moving up makes the selected item 6 and the neighbour 7; moving
                // down makes the neighbour 6 and the selected item 7. Either way the running
                // number starts at 7.
                belowBoundSelection.SeqNo = ++selectedObj.SeqNo;
                int startingRenumberIndex = (direction <= 0)
                ? ++belowBoundSelection.SeqNo
                : ++selectedObj.SeqNo;
                int seqNo;
                int renumberIndex;
                // Renumbering starts just past the pair. With a start of 7 and following SeqNos 5,
                // 6, 12, they become 8 and 9, then the loop stops at 12.
                for (seqNo = startingRenumberIndex, renumberIndex = selectedIndex + ((direction > 0)
                        ? 2 : 1);
                        renumberIndex < listboxItems.Count &&
                            ((listboxItems[renumberIndex] as TemplateCategory).SeqNo <= seqNo);
                        (listboxItems[renumberIndex++] as TemplateCategory).SeqNo =
                        seqNo = seqNo + 1)
                { }
            }
            else
            {
                // Distinct numbers are simply swapped, so 3 and 4 become 4 and 3.
                int seqNoHolder = belowBoundSelection.SeqNo;
                belowBoundSelection.SeqNo = selectedObj.SeqNo;
                selectedObj.SeqNo = seqNoHolder;
            }
            // Rebinding re-sorts by the new SeqNo values, which puts the moved item at
            // selectedIndex + direction, where it is reselected and opened.
            SaveCategories();
            BindCategories();
            lbCategories.SetSelected(selectedIndex + direction, true);
            _category = (TemplateCategory)lbCategories.SelectedItem;
            BindCategory();
        }

        private void SaveCategories()
        {
            _categories.ApplyEdit();
            // When the collection cannot be saved, the SeqNo changes stay in memory only and no
            // message is shown.
            if (_categories.IsSavable)
            {
                _categories = _categories.Save();
                _category = null;
            }
        }

    }
}
