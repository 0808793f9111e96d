/*
 * Lets a user with the order-library right manage the template categories of one category group
 * and the treatment templates inside each. Selecting a category fetches its templates into the
 * treatments list. Selecting a template loads its full treatment into the embedded edit control.
 * The edit control's save events then write the template record (its title and its link to the
 * treatment) into the selected category. State is shared through _categoryList, which is replaced
 * by the result of each save, and _currentList, which holds the selected category's templates and
 * is null when no category is selected.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;

#endregion

namespace DortaRex.GalsaNex.Controls
{
	public partial class AdminOrderTemplatesControl : BaseControls.Base
	{
		/// <summary>
		/// Only the first selected row counts, and its Tag is the category object put there by
		/// DisplayCategoryList; the result is null when nothing is selected.
		/// </summary>
		private OrderTemplateCategory SelectedCategory
		{
			get
			{
				if (lvwCategories.SelectedItems.Count > 0)
				{
					return (lvwCategories.SelectedItems[0].Tag as OrderTemplateCategory);
				}
				return (null);
			}

		}

		/// <summary>
		/// Rebuilds the rows sorted by name, each tagged with its category; a null list leaves the
		/// view empty. Nothing is selected after the rebuild, so the explicit selection call at the
		/// end always resets the order side: it disables delete and rename and clears the orders.
		/// </summary>
		private void DisplayCategoryList(IEnumerable<OrderTemplateCategory> categories)
		{
			// An order's Service box reads the categories through the data cache; after a load or save it reads them again.
			Util.DataCache.ClearType<OrderTemplateCategories>();
			lvwCategories.Items.Clear();
			if (categories != null)
			{
				foreach (OrderTemplateCategory item in categories.OrderBy(item => item.CategoryName))
				{
					ListViewItem cat = lvwCategories.Items.Add(item.CategoryName);
					cat.Tag = item;
				}
			}
			LvwCategoriesSelectedIndexChanged(this, new EventArgs());
		}

		/// <summary>
		/// The group decides between order and ADL behaviour; _categoryList is reassigned after
		/// every save because Save returns the list to use afterwards.
		/// </summary>
		private readonly OrderTemplateCategoryGroup _categoryGroup;
		private OrderTemplateCategories _categoryList;
		private readonly AssistedLivingCenter _alc;
		/// <summary>
		/// Null whenever no category is selected; LookupCurrentOrderTemplate returns null in that
		/// case.
		/// </summary>
		private TreatmentList _currentList;

		/// <summary>
		/// lvwTreatments is single-select, so this is the only selected template or null.
		/// </summary>
		private TreatmentInfo SelectedOrder
		{
			get
			{
				if (lvwTreatments.SelectedItems.Count > 0)
				{
					return (lvwTreatments.SelectedItems[0].Tag as TreatmentInfo);
				}
				return (null);
			}

		}

		/// <summary>
		/// Fetches the category's templates for the current facility and fills four columns. The
		/// Details column is filled only for stock or PRN items; other rows get no fourth sub-item.
		/// The list is then sorted by title and the editor is cleared, so no template stays open
		/// after a reload.
		/// </summary>
		private void DisplayOrderList(OrderTemplateCategory category)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				_currentList = TreatmentList.GetTemplateList(EnvironmentInfo.CurrentFacility.GetALCGuid(), category.GUID);
				pnlTop.Enabled = true;
				lvwTreatments.Items.Clear();
				foreach (TreatmentInfo template in _currentList)
				{
					ListViewItem details = lvwTreatments.Items.Add(template.TemplateTitle);
					details.Tag = template;
					details.SubItems.Add(template.Description);
					details.SubItems.Add(template.TreatmentTypeDisplay);
					// Stock status is checked first, so an item that is both stock and PRN shows
					// the combined label rather than plain PRN.
					if (template.IsStockItem)
					{
						details.SubItems.Add(Localization.Glossary.ApplyGlossary("PRN, $(Stock Item)"));
					}
					else if (template.IsPRN)
					{
						details.SubItems.Add("PRN");
                    }
				}
				lvwTreatments.ListViewItemSorter = new TemplateListSorter();
				lvwTreatments.Sort();
				DisplayOrder(null);
			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, this.ParentForm);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		
		/// <summary>
		/// An ADL treatment is bound to the selected category's GUID before display; this needs a
		/// selected category. Delete is enabled only for a persisted order (not IsNew), while the
		/// title panel opens for any non-null order. With a null order the stock checkbox keeps its
		/// previous state.
		/// </summary>
		private void DisplayOrder(Treatment order)
		{
			var adlOrder = order as ADLTreatment;
			if (adlOrder != null)
			{
				adlOrder.CategoryGUID = this.SelectedCategory.GUID;
			}

			treatmentEditControl1.Treatment = order;
			btnDeleteTemplate.Enabled = order != null && !order.IsNew;
			pnlTemplateTitle.Enabled = order != null;
			if (treatmentEditControl1.Treatment != null)
			{
				chkStockItem.Checked = treatmentEditControl1.Treatment.IsStockItem;
			}
		}

		/// <summary>
		/// Compares row text, which is the template title, with the culture-aware string CompareTo.
		/// </summary>
		internal class TemplateListSorter : System.Collections.IComparer
		{
			public int Compare(object x, object y)
			{
                return ((ListViewItem)x).Text.CompareTo(((ListViewItem)y).Text);
			}
		}

		#region Init, Constructors

		/// <summary>
		/// Categories are saved at once by each action, so the save and cancel buttons of the
		/// category editor are hidden and only new, edit and delete remain.
		/// </summary>
		private void NewChange()
		{
			categoryButtons.SaveButtonVisible = false;
			categoryButtons.CancelButtonVisible = false;
		}

		private void AdminInfoOrdersControlLoad(object sender, EventArgs e)
		{
			DisplayCategoryList(_categoryList);
		}


		#endregion

		#region Category event handlers

		/// <summary>
		/// The dialog writes the entered text back through the ref argument, and only an OK result
		/// saves it.
		/// </summary>
		private void OnNewCategoryClick(object sender, EventArgs e)
		{
			string categoryName = null;
			if (DialogResult.OK == GetInputDialog.ShowMessageBox("New Category", "Enter Category Name:", this.ParentForm, ref categoryName))
			{
				SaveCategory(categoryName);
			}
		}

		/// <summary>
		/// A name matching an already saved category is refused. A matching category that is still
		/// new does not block the add. After Add, ApplyEdit and Save, the list is redrawn in the
		/// finally block, so the view is refreshed even when the save fails.
		/// </summary>
		private void SaveCategory(string nameCategory)
		{
			try
			{
				OrderTemplateCategory otc = _categoryList[nameCategory];
				if (otc != null && !otc.IsNew)
				{
					throw new InformationalException("A category with the same name already exists.");
				}
				else
				{
					_categoryList.Add(_alc.GetALCGuid(), nameCategory, this._categoryGroup);
					_categoryList.ApplyEdit();
					_categoryList = _categoryList.Save();
				}
			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, null);
			}
			finally
			{
				DisplayCategoryList(_categoryList);
			}
		}

		/// <summary>
		/// Deletion is refused in two steps: first if the category still holds templates, then if
		/// the server reports any treatments filed under its GUID. Only after both checks are the
		/// remove and save performed.
		/// </summary>
		private void OnDeleteCategoryClick(object sender, EventArgs e)
		{
			OrderTemplateCategory selected = this.SelectedCategory;
			if (selected == null) { return; }

			if (selected.Templates.Count > 0)
			{
				MessageBoxOK.ShowMessageBox("Cannot Delete", "This category still has Templates attached. You must delete the templates first before you can delete the category.", this.ParentForm, MessageBoxIcon.Exclamation);
				return;
			}

			if (GetTreatmentsCountByCategoryCommand.GetTreatmentsCount(selected.GUID) != 0)
			{
				MessageBoxOK.ShowMessageBox("Cannot Delete", "This category still has Orders attached. You must delete the orders first before you can delete the category.", this.ParentForm, MessageBoxIcon.Exclamation);
				return;
			}

			try
			{
				this.UseWaitCursor = true;
				_categoryList.Remove(selected);

				_categoryList = _categoryList.Save();
			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, null);
			}
			finally
			{
				DisplayCategoryList(_categoryList);
				this.UseWaitCursor = false;
			}
		}

		/// <summary>
		/// The dialog opens prefilled with the current name. CanAddCategory compares against every
		/// category, the selected one included, so confirming an unchanged name such as "Pain" is
		/// reported as a duplicate. Throwing and catching at once sends the message through the
		/// same ExceptionDialog that SaveCategory uses.
		/// </summary>
		private void RenameButtonCategoryClick(object sender, EventArgs e)
		{
			string name = this.SelectedCategory.CategoryName;

			if (GetInputDialog.ShowMessageBox("Enter Name", "Enter Category Name:", this.ParentForm, ref name, name) == DialogResult.OK)
			{
				if (CanAddCategory(name))
				{
					this.SelectedCategory.CategoryName = name.Trim();
					_categoryList.ApplyEdit();
					_categoryList = _categoryList.Save();
					DisplayCategoryList(_categoryList);
				}
				else
				{
					try
					{
						throw new InformationalException("A category with the same name already exists.");
					}
					catch (Exception ex)
					{
						ExceptionDialog.DisplayException(ex, null);
					}
				}
			}
		}

		/// <summary>
		/// The name is trimmed and compared with exact, case-sensitive equality: "  Pain " matches
		/// "Pain", but "pain" does not. An empty or whitespace-only name returns true.
		/// </summary>
		private bool CanAddCategory(string nameCategory)
		{
			nameCategory = nameCategory.Trim();
			bool canAdd = true;
			if (nameCategory.Trim().Length > 0)
			{
				foreach (OrderTemplateCategory current in _categoryList)
				{
					if (current.CategoryName == nameCategory.Trim())
					{
						canAdd = false;
						break;
					}
				}
			}

			return (canAdd);
		}

		/// <summary>
		/// Called by the list itself and after every category redraw, so it is the single place
		/// where the order pane is enabled or reset.
		/// </summary>
		private void LvwCategoriesSelectedIndexChanged(object sender, EventArgs e)
		{
			OrderTemplateCategory sel = this.SelectedCategory;
			if (sel != null)
			{
				DisplayOrderList(sel);
				categoryButtons.DeleteButtonEnable = true;
				categoryButtons.EditButtonEnable = true;
			}
			else
			{
				categoryButtons.DeleteButtonEnable = false;
				categoryButtons.EditButtonEnable = false;
				_currentList = null;
				pnlTop.Enabled = false;
				lvwTreatments.Items.Clear();
				DisplayOrder(null);
			}
		}


		#endregion

		#region Order event handlers

		/// <summary>
		/// A selection change that leaves nothing selected does nothing here. Otherwise GetItem
		/// loads the full treatment, and the stock box follows the treatment only when a template
		/// record is found for it; if none is found, the box is cleared.
		/// </summary>
		private void LvwTreatmentsSelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				if (this.SelectedOrder != null)
				{
					DisplayOrder(this.SelectedOrder.GetItem());
					txtTemplateName.Text = this.SelectedOrder.TemplateTitle;
					OrderTemplate currentTemplate = LookupCurrentOrderTemplate();
					if (currentTemplate != null)
					{
						chkStockItem.Checked = treatmentEditControl1.Treatment.IsStockItem;
					}
					else
					{
						chkStockItem.Checked = false;
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, this.ParentForm);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}


		private void TreatmentEditControl1TreatmentSaved(object sender, EventArgs e)
		{
			SaveSelectedOrderTemplate();
		}

		/// <summary>
		/// A treatment with no template record yet, such as a newly created order, gets one added
		/// under the selected category, keyed by the treatment GUID. In both branches an empty
		/// title falls back to a description. Existing templates are saved only when dirty. The
		/// list is then reloaded and the previously selected row position is reselected.
		/// </summary>
		private void SaveSelectedOrderTemplate()
		{
			OrderTemplate template = LookupCurrentOrderTemplate();
			if (template == null)
			{
				template = this.SelectedCategory.Templates.Add(treatmentEditControl1.Treatment.GUID);
				template.Title = String.IsNullOrEmpty(txtTemplateName.Text) ? treatmentEditControl1.Treatment.Description : txtTemplateName.Text;
				this.SelectedCategory.Templates.Save();
			}
			else
			{
				template.Title = String.IsNullOrEmpty(txtTemplateName.Text) ? SelectedOrder.Description : txtTemplateName.Text;

				if (this.SelectedCategory.Templates.IsDirty)
				{
					this.SelectedCategory.Templates.Save();
				}
			}
			if (lvwTreatments.SelectedIndices.Count > 0)
			{
				int idx = lvwTreatments.SelectedIndices[0];
				DisplayOrderList(this.SelectedCategory);
				lvwTreatments.SelectedIndices.Add(idx);
			}
			else
			{
				DisplayOrderList(this.SelectedCategory);
			}
		}

		/// <summary>
		/// Scans _currentList for the edit control's treatment GUID and, on a match, returns the
		/// category template named by the selected row's TemplateGUID. A treatment not yet listed,
		/// for example a new one, yields null.
		/// </summary>
		private OrderTemplate LookupCurrentOrderTemplate()
		{
			if (_currentList != null)
			{
				foreach (TreatmentInfo template in _currentList)
				{
					if (template.GUID == treatmentEditControl1.Treatment.GUID)
					{
						return this.SelectedCategory.Templates[(Guid)this.SelectedOrder.TemplateGUID];
					}
				}
			}

			return null;
		}

		#endregion

		#region constructors
		/// <summary>
		/// The EditOrderLibrary right is checked before any UI is built. Category data is loaded
		/// only when a current facility exists; otherwise _alc and _categoryList stay null.
		/// </summary>
		public AdminOrderTemplatesControl(OrderTemplateCategoryGroup categoryGroup)
		{
			this._categoryGroup = categoryGroup;
			UserIdentity.LoggedInUser.CheckAllowed(global::GalsaNex.Security.SecurityRight.EditOrderLibrary);
			InitializeComponent();

			treatmentEditControl1.DefaultType = (categoryGroup == OrderTemplateCategoryGroup.ADL) ? PickListItem.PickListTypeEnum.ADLTreatment : PickListItem.PickListTypeEnum.MedicationTreatment;
			this._lblCategories.Text = (categoryGroup == OrderTemplateCategoryGroup.ADL) ? "Services:" : "Categories:";

			if (EnvironmentInfo.CurrentFacility != null)
			{
				this._alc = EnvironmentInfo.CurrentFacility;
				this.chkStockItem.Visible = this._alc.StockItemsEnabled;
				this._categoryList = this._alc.GetOrderTemplateCategories(this._categoryGroup);

				this.DisplayCategoryList(_categoryList);
				this.UpdateControls();
				this.NewChange();
			}
		}

		/// <summary>
		/// Order mode hides the ADL button; ADL mode hides the other four buttons and relabels the
		/// title and delete button.
		/// </summary>
		private void UpdateControls()
		{
			switch (this._categoryGroup)
			{
				case OrderTemplateCategoryGroup.Order:
					this.lblCategoryTitle.Text = "Order Templates";
					this.btnNewADLTreatment.Visible = false;
					break;
				case OrderTemplateCategoryGroup.ADL:
					this.lblCategoryTitle.Text = "ADL Library";
					this.btnDeleteTemplate.Text = "Delete Item";
					this.btnNewMedTreatment.Visible = 
						this.btnNewPhysicalTreatment.Visible = 
						this.btnNewBehaviorTreatment.Visible = 
						this.btnNewVitalsTreatment.Visible = false;
					break;
			}
		}

		/// <summary>
		/// Builds only the UI; the group, facility and category list are left unset.
		/// </summary>
		public AdminOrderTemplatesControl()
		{
			InitializeComponent();
		}

		#endregion

		#region After object activated

		private void BtnNewMedTreatmentClick(object sender, EventArgs e)
		{
			this.CreateNewOrder<MedicationTreatment>();
		}


		private void BtnNewPhysicalTreatmentClick(object sender, EventArgs e)
		{
			this.CreateNewOrder<PhysicalTreatment>();
		}

		private void BtnNewBehaviorTreatmentClick(object sender, EventArgs e)
		{
			this.CreateNewOrder<Behavior>();
		}

		private void BtnVitalsTreatmentClick(object sender, EventArgs e)
		{
			this.CreateNewOrder<VitalSignTreatment>();
		}

		/// <summary>
		/// The end time is 23:59 on the same calendar date ten years ahead: the date is taken to
		/// midnight, moved one day forward, then back one minute. The new order is IsNew, so delete
		/// stays disabled until it is saved.
		/// </summary>
		private void CreateNewOrder<T>() where T : Treatment
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				Treatment order = Treatment.CreateTemplate<T>();
				order.EndDateTime = DateTime.Now.AddYears(10).Date.AddDays(1).AddMinutes(-1);
				order.StartDateTime = DateTime.Now;
				txtTemplateName.Text = "";
				txtTemplateName.Focus();
				this.DisplayOrder(order);
			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, this.ParentForm);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void BtnDeleteTemplateClick(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				if (this.SelectedOrder != null)
				{
					if (MessageBoxYesNo.ShowMessageBox("Confirm Delete", "Are you sure you want to delete this Template Order?", this.ParentForm) == DialogResult.Yes)
					{
						DeleteTemplate(this.SelectedOrder);
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, this.ParentForm);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Only the OrderTemplate record is deleted, not the treatment itself; a row without a
		/// TemplateGUID is ignored. The category's template cache is then reset before the list is
		/// reloaded.
		/// </summary>
		private void DeleteTemplate(TreatmentInfo selInfo)
		{
			if (selInfo != null)
			{
				if (selInfo.TemplateGUID.HasValue)
				{
					OrderTemplate orderTemplate = OrderTemplate.Get((Guid)selInfo.TemplateGUID);
					orderTemplate.Delete();
					orderTemplate.Save();
					if (SelectedCategory != null)
					{
						this.SelectedCategory.ResetTemplates();
					}
					this.DisplayOrderList(this.SelectedCategory);
				}
			}
		}

		#endregion

		private void TxtTemplateNameValidating(object sender, CancelEventArgs e)
		{
			// if the title changes then re-enable save
			if (this.SelectedOrder != null && txtTemplateName.Text != this.SelectedOrder.TemplateTitle)
			{
				this.EnableSave();
			}
		}

		private void NewAdlTreatmentButtonClick(object sender, EventArgs e)
		{
			this.CreateNewOrder<ADLTreatment>();
		}

		/// <summary>
		/// When the treatment itself is unchanged, only the template record (for example a new
		/// title) is saved. The edit control's own save is then cancelled.
		/// </summary>
		private void TreatmentEditControl1BeforeTreatmentSaved(object sender, CancelEventArgs e)
		{
			if ( ! this.treatmentEditControl1.Treatment.IsDirty)
			{
				this.SaveSelectedOrderTemplate();
				e.Cancel = true;
			}
		}

		/// <summary>
		/// This handler also runs when code sets Checked, for example in DisplayOrder, writing the
		/// value back into the treatment.
		/// </summary>
		private void ChkStockItemCheckedChanged(object sender, EventArgs e)
		{
			if (treatmentEditControl1.Treatment != null)
			{
				treatmentEditControl1.Treatment.IsStockItem = chkStockItem.Checked;
			}
		}

		private void EnableSave()
		{
			treatmentEditControl1.SaveEnabled = true;
		}

		private void OnTreatmentChangesCanceled(object sender, EventArgs e)
		{
			// A template's own title is put back (emptied, the next save stored the order's description as its title).
			this.txtTemplateName.Text = LookupCurrentOrderTemplate()?.Title ?? "";
			// The stock box is cleared only while it is shown, that is, when the facility has
			// stock items enabled.
			if (chkStockItem.Visible)
			{
				this.chkStockItem.Checked = false;
			}
		}
	}
}
