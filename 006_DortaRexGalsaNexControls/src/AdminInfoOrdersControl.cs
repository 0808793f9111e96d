/*
 * A WinForms user control where an administrator maintains the current facility's library of
 * informational order categories and the order texts (values) filed under them, on a Categories
 * tab and an Orders tab. The constructor checks the EditInfoLibrary right, loads the facility's
 * categories from the data cache and gets the value list from them. Every add, edit or delete goes
 * through a CreateOrdersOrCategory dialog or a yes/no prompt, then a duplicate check, then Save on
 * the whole list, whose return value replaces the field. Errors are shown in ExceptionDialog
 * rather than rethrown, and both grids are rebound afterwards, which also recomputes which buttons
 * are enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core;
using GalsaNex.Security;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls
{
    public class AdminInfoOrdersControl : Base
    {
        #region Attributes

        /// <summary>
        /// Categories for the current facility. The field is reassigned to whatever Save returns,
        /// so code must read it again after a save instead of holding an earlier reference.
        /// </summary>
        private InfoCategories _categoryList;
        /// <summary>
        /// Orders for all categories, taken from _categoryList.GetValues(). It is reloaded after a
        /// category edit and after a failed delete, and replaced by the Save result after order
        /// saves.
        /// </summary>
        private InfoCategoryValues _valueList;
        /// <summary>
        /// Order just added by OnNewOrderClick. SaveOrder clears it after a successful save, and
        /// the delete handler's finally block clears it too.
        /// </summary>
        private InfoCategoryValue _valueNew;
        /// <summary>
        /// Facility captured at construction. When no facility is current it stays null, and so do
        /// both lists.
        /// </summary>
        private readonly AssistedLivingCenter _alc;

        #endregion

        #region Constructors

        /// <summary>
        /// The rights check is made before InitializeComponent and before any data is loaded.
        /// </summary>
        public AdminInfoOrdersControl()
        {
            // SECURITY CHECK - Entering Administration
            UserIdentity.LoggedInUser.CheckAllowed(SecurityRight.EditInfoLibrary);

            InitializeComponent();

            // Without a current facility no columns are added and both lists stay null.
            // UpdateButtonUI then disables the category New, Edit and Delete buttons.
            if (GalsaNex.Objects.EnvironmentInfo.CurrentFacility != null)
            {
                _alc = GalsaNex.Objects.EnvironmentInfo.CurrentFacility;
                _categoryList = Util.DataCache.GetInfoCategories(_alc.GetALCGuid());
                _valueList = _categoryList.GetValues();

                // Columns bind by property name. The category grid shows CategoryName, and the
                // order grid shows CategoryName, OrderText and Settings, with widths in pixels.
                RadGridViewHelper.AddGridTextColumn(categoryList, typeof(string), "CategoryName", "Name", 200, true);
                RadGridViewHelper.AddGridTextColumn(valueList, typeof(string), "CategoryName", "Category", 150, true);
                RadGridViewHelper.AddGridTextColumn(valueList, typeof(string), "OrderText", "Order text", 460, true);
                RadGridViewHelper.AddGridTextColumn(valueList, typeof(string), "Settings", "Settings", 160, true);

                // Groups the order grid by CategoryName, so orders appear under one header per
                // category.
                GridGroupByExpression groupBy = new GridGroupByExpression("CategoryName format '{1}' GroupBy [CategoryName]");
                valueList.MasterTemplate.GroupDescriptors.Add(groupBy);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Binding happens on Load. UpdateCategoryList also rebinds the order grid and refreshes
        /// the buttons.
        /// </summary>
        private void AdminInfoOrdersControlLoad(object sender, EventArgs e)
        {
            UpdateCategoryList();
        }

        /// <summary>
        /// The dialog opens in category mode with no list and no starting text, and only a Yes
        /// result goes on. CanAddCategory checks only for duplicates, so a blank name passes. The
        /// duplicate-name exception is thrown and caught at once so it appears in the same
        /// ExceptionDialog as other errors.
        /// </summary>
        private void OnNewCategoryClick(object sender, EventArgs e)
        {
            CreateOrdersOrCategory categoryOrders = new CreateOrdersOrCategory(Element.Category, null, null);

            if (categoryOrders.ShowDialog() == DialogResult.Yes)
            {
                if (CanAddCategory(categoryOrders.Descriptions))
                {

                    _categoryList.Add(_alc.GetALCGuid(), categoryOrders.Descriptions);

                    // Calls the row-changed handler directly to refresh button state. Passing null
                    // arguments is fine because the handler ignores them.
                    CategoryListCurrentRowChanged(null, null);
                    // SaveCategory finds the new category again by the same text that was just
                    // used to add it.
                    SaveCategory(categoryOrders.Descriptions);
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
        /// Commits pending edits with ApplyEdit, sets the name and saves the whole category list,
        /// replacing _categoryList with the result. Any failure is shown in a dialog. The finally
        /// block rebinds both grids whether or not the save succeeded.
        /// </summary>
        private void SaveCategory(string nameCategory)
        {
            InfoCategory catEdited = _categoryList[nameCategory];

            try
            {
                InfoCategory catEx = _categoryList[nameCategory];
                if (catEx != null && catEx != catEdited)
                    throw new InformationalException("A category with the same name already exists.");

                _categoryList.ApplyEdit();
                catEdited.CategoryName = nameCategory;
                _categoryList = _categoryList.Save();
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, null);
            }
            finally
            {
                UpdateCategoryList();
            }
        }

        /// <summary>
        /// Deletes without asking. UpdateButtonUI enables this button only for a selected category
        /// that has no orders in _valueList. The wait cursor is reset in finally, including after a
        /// failed save.
        /// </summary>
        private void OnDeleteCategoryClick(object sender, EventArgs e)
        {
            InfoCategory catDeleted = GetSelectedCategory();
            if (catDeleted == null)
            {
                return;
            }

            try
            {
                this.UseWaitCursor = true;

                _categoryList.Remove(catDeleted);
                _categoryList = _categoryList.Save();
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, null);
            }
            finally
            {
                UpdateCategoryList();
                this.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Passing _categoryList puts the dialog in order mode and lets the user pick a category.
        /// IndexCategory is then used as an index into _categoryList.
        /// </summary>
        private void OnNewOrderClick(object sender, EventArgs e)
        {
            CreateOrdersOrCategory categoryOrders = new CreateOrdersOrCategory(Element.Order, _categoryList, null);

            if (categoryOrders.ShowDialog() == DialogResult.Yes)
            {
                InfoCategory catAct = _categoryList[categoryOrders.IndexCategory];

                if (CanAddValue(categoryOrders.Descriptions, catAct, null))
                {
                    _valueNew = _valueList.Add(catAct, categoryOrders.Descriptions);
                    _valueNew.PrintOnMAR = categoryOrders.PrintOnMAR;
                    _valueNew.PrintOnPO = categoryOrders.PrintOnPO;
                    _valueNew.ShowInMedPass = categoryOrders.ShowInMedPass;
                    // A local copy is kept because SaveOrder sets _valueNew to null on success,
                    // and the row search below still needs the added order.
                    InfoCategoryValue addedValue = _valueNew;
                    // Rebinds so the new row shows before the save. SaveOrder rebinds again
                    // afterwards.
                    UpdateValueList();
                    SaveOrder(_valueNew);

                    // _valueList now holds what Save returned, so rows are matched by Equals or by
                    // the same category name and order text. Every matching row is made current in
                    // turn, so the last match stays selected.
                    foreach (GridViewRowInfo row in valueList.Rows)
                    {
                        InfoCategoryValue iCategoryValue = row.DataBoundItem as InfoCategoryValue;
                        if (iCategoryValue == null) continue;
                        if (iCategoryValue.Equals(addedValue) || (iCategoryValue.CategoryName == addedValue.CategoryName
                            && iCategoryValue.OrderText == addedValue.OrderText))
                            row.IsCurrent = true;
                    }
                    // Refreshes the buttons for the row that is now current.
                    ValueListCurrentRowChanged(null, null);
                }
                else
                {
                    try
                    {
                        throw new InformationalException("A order with the same name already exists.");
                    }
                    catch (Exception ex)
                    {
                        ExceptionDialog.DisplayException(ex, null);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the whole order list, not just newOrder. The argument only decides whether to
        /// save: a null returns at once, with no save and no rebind.
        /// </summary>
        private void SaveOrder(InfoCategoryValue newOrder)
        {
            InfoCategoryValue order = newOrder;
            if (order == null)
                return;

            try
            {
                _valueList = _valueList.Save();
                _valueNew = null;
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, null);
            }
            finally
            {
                UpdateValueList();
            }
        }

        /// <summary>
        /// After a No answer the early return still runs the finally block, which clears _valueNew,
        /// rebinds the grid and resets the cursor. On Yes, the order is unlinked by its GUID before
        /// it is removed and the list is saved.
        /// </summary>
        private void OnDeleteOrderClick(object sender, EventArgs e)
        {
            InfoCategoryValue valueSelected = GetSelectedValue();
            if (valueSelected == null)
                return;

            try
            {
                this.UseWaitCursor = true;

                if (MessageBoxYesNo.ShowMessageBox("Deleting a Info Order category",
                    "This Info Order may already be attached to residents." +
                    "\r\n\r\nTo unlink the orders from the template but leave them in place," +
                    "\r\nand delete this order from the template, click Yes.\r\n" +
                    "If you don't want to delete this order from the template,\r\n" +
                    "click No.", this.ParentForm) != DialogResult.Yes)
                {
                    return;
                }
                InfoCategoryUnlinkCommand.Unlink(valueSelected.GUID);
                _valueList.Remove(valueSelected);
                _valueList = _valueList.Save();
            }
            catch (Core.DataPortalException ex)
            {
                // A DataPortalException whose text contains " CONSTRAINT " is matched without
                // regard to case, because of ToUpper. It is taken to mean the order is still
                // assigned to a resident and gets a short message; any other exception gets the
                // full dialog.
                if (ex.ToString().ToUpper().Contains(" CONSTRAINT "))
                    MessageBoxOK.ShowMessageBox("Cannot Delete Value",
                        "Cannot delete item.\r\nIt is currently assigned to at least one resident.",
                        this.ParentForm, MessageBoxIcon.Exclamation);
                else
                    ExceptionDialog.DisplayException(ex, this.ParentForm);

                // Reloads orders from the categories so the list no longer holds the removal that
                // failed to save.
                _valueList = _categoryList.GetValues();
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
                _valueList = _categoryList.GetValues();
            }
            finally
            {
                _valueNew = null;

                UpdateValueList();
                this.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Clearing DataSource before assigning it makes the grid rebind even when the same list
        /// object is assigned again. The order grid is then rebound as well.
        /// </summary>
        private void UpdateCategoryList()
        {
            categoryList.MasterTemplate.DataSource = null;
            categoryList.MasterTemplate.DataSource = _categoryList;

            UpdateValueList();
        }

        private void UpdateValueList()
        {
            UpdateValueList(false, null);
        }

        /// <summary>
        /// With forceRefresh set, orders are reloaded from the categories, or set to null when
        /// there are none. valueToSelect makes current the first row that matches by GUID, or by
        /// category name plus order text. The buttons are refreshed last, after the new binding.
        /// </summary>
        private void UpdateValueList(bool forceRefresh, InfoCategoryValue valueToSelect)
        {
            if (forceRefresh)
                _valueList = _categoryList != null ? _categoryList.GetValues() : null;

            valueList.MasterTemplate.DataSource = null;
            valueList.MasterTemplate.DataSource = _valueList;

            if (valueToSelect != null)
            {
                foreach (GridViewRowInfo row in valueList.Rows)
                {
                    if (row.DataBoundItem is InfoCategoryValue)
                    {
                        InfoCategoryValue value = (InfoCategoryValue)row.DataBoundItem;
                        if (value.GUID == valueToSelect.GUID ||
                            (value.CategoryName == valueToSelect.CategoryName &&
                             value.OrderText == valueToSelect.OrderText))
                        {
                            valueList.CurrentRow = row;
                            break;
                        }
                    }
                }
            }

            UpdateButtonUI();
        }

        /// <summary>
        /// Returns null when no row is current or when the current row is not bound to an
        /// InfoCategory.
        /// </summary>
        private InfoCategory GetSelectedCategory()
        {
            if (categoryList.CurrentRow == null)
                return null;
            else
                return categoryList.CurrentRow.DataBoundItem as InfoCategory;
        }

        /// <summary>
        /// A selected order is needed here, since the Edit button is enabled only when one exists.
        /// The dialog is prefilled with the order's text and its three print and med-pass flags.
        /// </summary>
        private void EditButtonOrderClick(object sender, EventArgs e)
        {
            InfoCategoryValue valueSelected = GetSelectedValue();

            CreateOrdersOrCategory categoryOrders = new CreateOrdersOrCategory(
                Element.Order, _categoryList, valueSelected.OrderText);
            categoryOrders.PrintOnMAR = valueSelected.PrintOnMAR;
            categoryOrders.ShowInMedPass = valueSelected.ShowInMedPass;
            categoryOrders.PrintOnPO = valueSelected.PrintOnPO;

            if (categoryOrders.ShowDialog() == DialogResult.Yes)
            {
                // The category comes from the selected order rather than from the dialog, so an
                // edit keeps the order in its category. Passing valueSelected to CanAddValue stops
                // the order's own text from counting as a clash.
                InfoCategory cat = _categoryList[valueSelected.CategoryName];
                if (CanAddValue(categoryOrders.Descriptions, cat, valueSelected))
                {
                    // The confirmation warns that the text change reaches existing orders. Cancel
                    // leaves the order unchanged.
                    if (MessageBoxOKCancel.ShowMessageBox("Confirm Change",
                            "The text on all existing Informational Orders will be updated.",
                            this.ParentForm, MessageBoxIcon.Asterisk) == DialogResult.OK)
                    {
                        valueSelected.OrderText = categoryOrders.Descriptions;
                        valueSelected.PrintOnMAR = categoryOrders.PrintOnMAR;
                        valueSelected.PrintOnPO = categoryOrders.PrintOnPO;
                        valueSelected.ShowInMedPass = categoryOrders.ShowInMedPass;
                        try
                        {
                            _valueList = _valueList.Save();
                        }
                        catch (Exception ex)
                        {
                            ExceptionDialog.DisplayException(ex, null);
                        }
                    }
                }
                else
                {
                    try
                    {
                        throw new InformationalException("A order with the same name already exists.");
                    }
                    catch (Exception ex)
                    {
                        ExceptionDialog.DisplayException(ex, null);
                    }
                }
            }
            // Rebinds in every outcome, including cancel and a failed save.
            UpdateValueList();
        }

        /// <summary>
        /// A category must be selected; the Edit button requires one.
        /// </summary>
        private void EditButtonCategoryClick(object sender, EventArgs e)
        {
            InfoCategory categorySelected = GetSelectedCategory();

            CreateOrdersOrCategory categoryOrders = new CreateOrdersOrCategory(
                Element.Category, _categoryList, categorySelected.CategoryName);

            if (categoryOrders.ShowDialog() == DialogResult.Yes)
            {
                // A trimmed name equal to the current name skips the duplicate check, so an
                // unchanged name is accepted.
                if (categoryOrders.Descriptions.Trim() == categorySelected.CategoryName
                    || CanAddCategory(categoryOrders.Descriptions))
                {
                    categorySelected.CategoryName = categoryOrders.Descriptions.Trim();
                    _categoryList.ApplyEdit();
                    _categoryList = _categoryList.Save();
                    // Orders are reloaded because they carry the CategoryName that the order grid
                    // shows and groups by.
                    _valueList = _categoryList.GetValues();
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
            UpdateCategoryList();
        }

        private InfoCategoryValue GetSelectedValue()
        {
            if (valueList.CurrentRow == null)
                return null;
            else
                return valueList.CurrentRow.DataBoundItem as InfoCategoryValue;
        }

        /// <summary>
        /// Scans _valueList for any order with this CategoryGUID and returns false when the list is
        /// null. It decides whether a category can be deleted.
        /// </summary>
        private bool HasCategoryValues(Guid categoryGUID)
        {
            if (_valueList == null) return false;

            foreach (InfoCategoryValue value in _valueList)
            {
                if (value.CategoryGUID.Equals(categoryGUID))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Compares the trimmed input exactly, case included, with each existing name, and returns
        /// true for blank input. With "Diet" in the list, " Diet " returns false but "diet" returns
        /// true.
        /// </summary>
        private bool CanAddCategory(string nameCategory)
        {
            nameCategory = nameCategory.Trim();

            bool allowAdd = true;
            if (nameCategory.Trim().Length != 0)
            {
                foreach (InfoCategory regimen in _categoryList)
                {
                    // Make sure the category_name cannot be added twice.
                    if (regimen.CategoryName == nameCategory.Trim())
                    {
                        allowAdd = false;
                        break;
                    }
                }
            }
            return allowAdd;
        }

        /// <summary>
        /// Blank text is rejected. A clash is an order in the same category, by CategoryGUID, with
        /// exactly the same untrimmed OrderText that is not selectedValue. When editing "No salt"
        /// without changing it, the only match is the order itself, so the result is true.
        /// </summary>
        private bool CanAddValue(string nameOrder, InfoCategory category, InfoCategoryValue selectedValue)
        {
            bool allowAdd = true;
            if (nameOrder.Trim().Length != 0)
            {
                foreach (InfoCategoryValue value in _valueList)
                {
                    // Make sure the order text cannot be added twice in a category.
                    if (value.CategoryGUID == category.GUID && value.OrderText == nameOrder
                        && value != selectedValue)
                    {
                        allowAdd = false;
                        break;
                    }
                }
            }
            else
            {
                allowAdd = false;
            }

            return allowAdd;
        }

        /// <summary>
        /// Recomputes the enabled state of all six buttons from the current selections and list
        /// contents.
        /// </summary>
        private void UpdateButtonUI()
        {

            InfoCategory categorySelected = GetSelectedCategory();
            InfoCategoryValue valueSelected = GetSelectedValue();

            categoryButtons.NewButtonEnable = _categoryList != null;

            // A category can be deleted only when it has no orders, checked with
            // HasCategoryValues.
            categoryButtons.DeleteButtonEnable = categorySelected != null && !HasCategoryValues(categorySelected.GUID);
            categoryButtons.EditButtonEnable = _categoryList != null && _categoryList.Count != 0
                                                                     && categorySelected != null;

            valueButtons.NewButtonEnable = true;
            valueButtons.DeleteButtonEnable = valueSelected != null;
            valueButtons.EditButtonEnable = _valueList != null && _valueList.Count != 0
                                                               && valueSelected != null;
        }

        private void CategoryListCurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            UpdateButtonUI();
        }

        private void ValueListCurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            UpdateButtonUI();
        }

        private void TpOrdersClick(object sender, EventArgs e)
        {
            UpdateValueList();
        }

        private void TpCategoriesClick(object sender, EventArgs e)
        {
            UpdateCategoryList();
        }


        /// <summary>
        /// Measures each row's OrderText in the grid font. A row whose text is taller than 16 px
        /// gets that height plus 6; a text measuring 26 px gives a row 32 px high. Shorter rows
        /// keep their height.
        /// </summary>
        private void ValueListRowFormatting(object sender, RowFormattingEventArgs e)
        {
            GridViewRowInfo row = e.RowElement.RowInfo;
            Size size = TextRenderer.MeasureText((string)row.Cells["OrderText"].Value, valueList.Font);
            if (size.Height > 16)
            {
                row.Height = size.Height + 6;
            }
        }

        /// <summary>
        /// The tooltip shows the full cell text, which fixed-width columns can cut off.
        /// </summary>
        private void ValueListCellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Add a ToolTip to the cell
            if (e.CellElement.Value != null)
            {
                e.CellElement.ToolTipText = e.CellElement.Value.ToString();
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Disposes the designer's component container and then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer constructor
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Button strips that raise the New, Edit and Delete events handled above; their Save and
        /// Cancel buttons are hidden.
        /// </summary>
        private DortaRex.GalsaNex.Controls.BaseControls.EditorControl valueButtons;
        private DortaRex.GalsaNex.Controls.BaseControls.EditorControl categoryButtons;
        private Telerik.WinControls.UI.RadLabel categoryTitle;
        private Telerik.WinControls.UI.RadGridView valueList;
        private Telerik.WinControls.UI.RadGridView categoryList;
        private Telerik.WinControls.UI.RadPanel ordersPanel;
        private Telerik.WinControls.UI.RadPanel categoryPanel;
        private Telerik.WinControls.UI.RadPageView radTabStrip1;
        private Telerik.WinControls.UI.RadPageViewPage tpCategories;
        private Telerik.WinControls.UI.RadPageViewPage tpOrders;
        private Telerik.WinControls.UI.RadPanel radPanel1;

        /// <summary>
        /// Layout built by the designer. It wires the button strips, the grid formatting and
        /// row-change events, the tab Click handlers and Load. Both grid templates forbid adding,
        /// editing and deleting rows, so every change goes through the handlers above. The category
        /// grid does not generate columns itself, so only the column added in the constructor shows
        /// there.
        /// </summary>
        private void InitializeComponent()
        {
            this.categoryButtons = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
            this.valueButtons = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
            this.categoryTitle = new Telerik.WinControls.UI.RadLabel();
            this.valueList = new Telerik.WinControls.UI.RadGridView();
            this.categoryList = new Telerik.WinControls.UI.RadGridView();
            this.categoryPanel = new Telerik.WinControls.UI.RadPanel();
            this.ordersPanel = new Telerik.WinControls.UI.RadPanel();
            this.radTabStrip1 = new Telerik.WinControls.UI.RadPageView();
            this.tpCategories = new Telerik.WinControls.UI.RadPageViewPage();
            this.tpOrders = new Telerik.WinControls.UI.RadPageViewPage();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            ((System.ComponentModel.ISupportInitialize)(this.categoryTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueList.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryList.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryPanel)).BeginInit();
            this.categoryPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ordersPanel)).BeginInit();
            this.ordersPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radTabStrip1)).BeginInit();
            this.radTabStrip1.SuspendLayout();
            this.tpCategories.SuspendLayout();
            this.tpOrders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // categoryButtons
            // 
            this.categoryButtons.AutoScroll = true;
            this.categoryButtons.AutoSize = true;
            this.categoryButtons.CancelButtonVisible = false;
            this.categoryButtons.Location = new System.Drawing.Point(12, 10);
            this.categoryButtons.Name = "categoryButtons";
            this.categoryButtons.RaiseDataChangedEvents = false;
            this.categoryButtons.SaveButtonVisible = false;
            this.categoryButtons.Size = new System.Drawing.Size(150, 56);
            this.categoryButtons.TabIndex = 0;
            this.categoryButtons.DeleteButtonClicked += new System.EventHandler(this.OnDeleteCategoryClick);
            this.categoryButtons.NewButtonClicked += new System.EventHandler(this.OnNewCategoryClick);
            this.categoryButtons.EditButtonClicked += new System.EventHandler(this.EditButtonCategoryClick);
            // 
            // valueButtons
            // 
            this.valueButtons.AutoScroll = true;
            this.valueButtons.AutoSize = true;
            this.valueButtons.CancelButtonVisible = false;
            this.valueButtons.Location = new System.Drawing.Point(12, 10);
            this.valueButtons.Name = "valueButtons";
            this.valueButtons.RaiseDataChangedEvents = false;
            this.valueButtons.SaveButtonVisible = false;
            this.valueButtons.Size = new System.Drawing.Size(150, 56);
            this.valueButtons.TabIndex = 0;
            this.valueButtons.DeleteButtonClicked += new System.EventHandler(this.OnDeleteOrderClick);
            this.valueButtons.NewButtonClicked += new System.EventHandler(this.OnNewOrderClick);
            this.valueButtons.EditButtonClicked += new System.EventHandler(this.EditButtonOrderClick);
            // 
            // categoryTitle
            // 
            this.categoryTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.categoryTitle.ForeColor = System.Drawing.Color.Black;
            this.categoryTitle.Location = new System.Drawing.Point(13, 12);
            this.categoryTitle.Name = "categoryTitle";
            this.categoryTitle.Size = new System.Drawing.Size(150, 22);
            this.categoryTitle.TabIndex = 12;
            this.categoryTitle.Text = "Info Orders Library";
            this.categoryTitle.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // valueList
            // 
            this.valueList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valueList.ForeColor = System.Drawing.Color.Black;
            this.valueList.Location = new System.Drawing.Point(0, 0);
            // 
            // valueList.MasterTemplate
            // 
            this.valueList.MasterTemplate.AllowAddNewRow = false;
            this.valueList.MasterTemplate.AllowCellContextMenu = false;
            this.valueList.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.valueList.MasterTemplate.AllowDeleteRow = false;
            this.valueList.MasterTemplate.AllowDragToGroup = false;
            this.valueList.MasterTemplate.AllowEditRow = false;
            this.valueList.MasterTemplate.AutoExpandGroups = true;
            this.valueList.Name = "valueList";
            this.valueList.ShowGroupPanel = false;
            this.valueList.Size = new System.Drawing.Size(519, 297);
            this.valueList.TabIndex = 1;
            this.valueList.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler(this.ValueListRowFormatting);
            this.valueList.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.ValueListCellFormatting);
            this.valueList.CurrentRowChanged += new Telerik.WinControls.UI.CurrentRowChangedEventHandler(this.ValueListCurrentRowChanged);
            // 
            // categoryList
            // 
            this.categoryList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoryList.EnableHotTracking = false;
            this.categoryList.ForeColor = System.Drawing.Color.Black;
            this.categoryList.Location = new System.Drawing.Point(0, 0);
            // 
            // categoryList.MasterTemplate
            // 
            this.categoryList.MasterTemplate.AllowAddNewRow = false;
            this.categoryList.MasterTemplate.AllowDeleteRow = false;
            this.categoryList.MasterTemplate.AllowEditRow = false;
            this.categoryList.MasterTemplate.AllowRowResize = false;
            this.categoryList.MasterTemplate.AutoGenerateColumns = false;
            this.categoryList.MasterTemplate.EnableGrouping = false;
            this.categoryList.MasterTemplate.ShowRowHeaderColumn = false;
            this.categoryList.Name = "categoryList";
            this.categoryList.NewRowEnterKeyMode = Telerik.WinControls.UI.RadGridViewNewRowEnterKeyMode.None;
            this.categoryList.ReadOnly = true;
            this.categoryList.ShowGroupPanel = false;
            this.categoryList.Size = new System.Drawing.Size(236, 296);
            this.categoryList.TabIndex = 1;
            this.categoryList.CurrentRowChanged += new Telerik.WinControls.UI.CurrentRowChangedEventHandler(this.CategoryListCurrentRowChanged);
            // 
            // categoryPanel
            // 
            this.categoryPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.categoryPanel.Controls.Add(this.categoryList);
            this.categoryPanel.ForeColor = System.Drawing.Color.Black;
            this.categoryPanel.Location = new System.Drawing.Point(12, 72);
            this.categoryPanel.Name = "categoryPanel";
            this.categoryPanel.Size = new System.Drawing.Size(236, 296);
            this.categoryPanel.TabIndex = 20;
            this.categoryPanel.Text = "radPanelBar1";
            // 
            // ordersPanel
            // 
            this.ordersPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ordersPanel.Controls.Add(this.valueList);
            this.ordersPanel.ForeColor = System.Drawing.Color.Black;
            this.ordersPanel.Location = new System.Drawing.Point(12, 72);
            this.ordersPanel.Name = "ordersPanel";
            this.ordersPanel.Size = new System.Drawing.Size(519, 297);
            this.ordersPanel.TabIndex = 21;
            this.ordersPanel.Text = "radPanelBar1";
            // 
            // radTabStrip1
            // 
            this.radTabStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radTabStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(254)))));
            this.radTabStrip1.Controls.Add(this.tpCategories);
            this.radTabStrip1.Controls.Add(this.tpOrders);
            this.radTabStrip1.Location = new System.Drawing.Point(0, 41);
            this.radTabStrip1.Name = "radTabStrip1";
            this.radTabStrip1.SelectedPage = this.tpCategories;
            this.radTabStrip1.Size = new System.Drawing.Size(566, 428);
            this.radTabStrip1.TabIndex = 0;
            this.radTabStrip1.Text = "radTabStrip1";
            //
            // tpCategories
            // 
            this.tpCategories.BackColor = System.Drawing.Color.White;
            this.tpCategories.Controls.Add(this.categoryButtons);
            this.tpCategories.Controls.Add(this.categoryPanel);
            this.tpCategories.ItemSize = new System.Drawing.SizeF(69F, 28F);
            this.tpCategories.Location = new System.Drawing.Point(10, 37);
            this.tpCategories.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tpCategories.Name = "tpCategories";
            this.tpCategories.Size = new System.Drawing.Size(545, 380);
            this.tpCategories.Text = "Categories";
            this.tpCategories.Click += new System.EventHandler(this.TpCategoriesClick);
            // 
            // tpOrders
            // 
            this.tpOrders.BackColor = System.Drawing.Color.White;
            this.tpOrders.Controls.Add(this.ordersPanel);
            this.tpOrders.Controls.Add(this.valueButtons);
            this.tpOrders.ItemSize = new System.Drawing.SizeF(50F, 28F);
            this.tpOrders.Location = new System.Drawing.Point(10, 37);
            this.tpOrders.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tpOrders.Name = "tpOrders";
            this.tpOrders.Size = new System.Drawing.Size(545, 382);
            this.tpOrders.Text = "Orders";
            this.tpOrders.Click += new System.EventHandler(this.TpOrdersClick);
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.categoryTitle);
            this.radPanel1.Controls.Add(this.radTabStrip1);
            this.radPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanel1.Location = new System.Drawing.Point(2, 2);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new System.Drawing.Size(566, 469);
            this.radPanel1.TabIndex = 13;
            // 
            // AdminInfoOrdersControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.radPanel1);
            this.Name = "AdminInfoOrdersControl";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(570, 473);
            this.Load += new System.EventHandler(this.AdminInfoOrdersControlLoad);
            ((System.ComponentModel.ISupportInitialize)(this.categoryTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueList.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryList.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryPanel)).EndInit();
            this.categoryPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ordersPanel)).EndInit();
            this.ordersPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radTabStrip1)).EndInit();
            this.radTabStrip1.ResumeLayout(false);
            this.tpCategories.ResumeLayout(false);
            this.tpCategories.PerformLayout();
            this.tpOrders.ResumeLayout(false);
            this.tpOrders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
#pragma warning restore 1591


        #endregion
    }
}
