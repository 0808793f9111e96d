/*
 * Shows the current facility's ADL order templates in a grid grouped by category, with a checkbox
 * column for picking them. UpdateList builds a list of pickable values, one for each template in
 * each ADL category, and binds the grid to it. Checkboxes in the group headers set the checkbox
 * cell of every row in that group. GetSelectedItems then reads the Selected flag back from the
 * same list, so it returns treatments only from the list built by the last UpdateList call.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls {
  public partial class ADLOrdersSelectionControl : DortaRex.GalsaNex.Controls.BaseControls.Base {
    /// <summary>
    /// Refilled on every UpdateList call; only the bound value list is read later.
    /// </summary>
    private Objects.OrderTemplateCategories _categoryList;
    /// <summary>
    /// Bound as the grid's DataSource and read by GetSelectedItems; it is replaced, not cleared, on
    /// each refresh.
    /// </summary>
    private List<OrderTemplatesSelectionControl.OrderTemplatePickableValue> _valueList;

    public ADLOrdersSelectionControl() {
      InitializeComponent();
     
      Util.RadGridViewHelper.AddGridTextColumn(mainGrid, typeof(string), "CategoryName", "Service", 150, true);
      // _checkedColumnName is declared below the constructor, but field initializers run before
      // the constructor body, so it already holds "Selected" here.
      Util.RadGridViewHelper.AddGridBooleanColumn(mainGrid, _checkedColumnName, " ", 50, false, false);      

      Util.RadGridViewHelper.AddGridTextColumn(mainGrid, typeof(string), "TemplateTitle", "Title", 150, true);
      Util.RadGridViewHelper.AddGridTextColumn(mainGrid, typeof(string), "Description", "Description", 300, true);
      Util.RadGridViewHelper.AddGridTextColumn(mainGrid, typeof(string), "AvgDurationMinutes", "AvgDurationMinutes", 75, true);

      // Group categories
      Telerik.WinControls.UI.GridGroupByExpression gr = new Telerik.WinControls.UI.GridGroupByExpression("CategoryName format '{1}' GroupBy CategoryName");
      // Grouping on CategoryName makes the grid build group header rows, and OnGridViewCreateCell
      // puts checkboxes on them.
      mainGrid.MasterTemplate.GroupDescriptors.Add(gr);

      // This must be wired before UpdateList binds data, so the first group header cells are
      // created through the handler.
      mainGrid.CreateCell += OnGridViewCreateCell;   

      UpdateList();
    }

    private string _checkedColumnName = "Selected";
 
    public void SetSellection(bool isChecked) {
      // NOTE: this doesn't impact "hidden" items
      foreach (Telerik.WinControls.UI.GridViewRowInfo row in mainGrid.Rows) {
        // Writes through the grid's cells under the "Selected" column name rather than through
        // _valueList.
        row.Cells[_checkedColumnName].Value = isChecked;
      }
    }

    public void UpdateList() {
      Objects.Business.AssistedLivingCenter curAl = Objects.EnvironmentInfo.CurrentFacility;
      // Only categories in the ADL group are loaded; templates are then fetched one category at a
      // time.
      _categoryList = curAl.GetOrderTemplateCategories(Objects.OrderTemplateCategoryGroup.ADL);
      _valueList = new List<OrderTemplatesSelectionControl.OrderTemplatePickableValue>();
      foreach (Objects.OrderTemplateCategory cat in _categoryList)
      {
        foreach (Objects.ReadOnly.TreatmentInfo ti in Objects.ReadOnly.TreatmentList.GetTemplateList(Objects.EnvironmentInfo.CurrentFacility.OrganizationGUID, cat.GUID))
        {
          _valueList.Add(new OrderTemplatesSelectionControl.OrderTemplatePickableValue(ti));
        }
      }
      // Detaches the previous list before the newly built one is bound.
      mainGrid.DataSource = null; // reset
      mainGrid.DataSource = _valueList;
    }

    private void MainGridCellClick(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e) {
    }

    internal List<Objects.ReadOnly.TreatmentInfo> GetSelectedItems()
    {
      List<Objects.ReadOnly.TreatmentInfo> selectedItems = new List<Objects.ReadOnly.TreatmentInfo>();

      // Walks _valueList, not the grid rows, so the result follows the category-then-template
      // order built in UpdateList.
      foreach(OrderTemplatesSelectionControl.OrderTemplatePickableValue val in _valueList)
      {
        if(val.Selected)
        {
          selectedItems.Add(val.Treatment);
        }
      }

      return selectedItems;
    }

    private void MainGridRowFormatting(object sender, Telerik.WinControls.UI.RowFormattingEventArgs e) {
      Telerik.WinControls.UI.GridViewRowInfo curRow = e.RowElement.RowInfo;
      // Row height tracks the measured Description text. For example, text that measures 30 px
      // tall gives a row height of 36, while text at 16 px or less leaves the default height.
      System.Drawing.Size nameSize = TextRenderer.MeasureText((string)curRow.Cells["Description"].Value, mainGrid.Font);
      if (nameSize.Height > 16) {
        curRow.Height = nameSize.Height + 6;
      }
    }

    #region Event Handling for Checkbox

    private void OnGridViewCreateCell(object sender, Telerik.WinControls.UI.GridViewCreateCellEventArgs e) {
      if (e.CellType == typeof(Telerik.WinControls.UI.GridGroupContentCellElement))
      {
        // Only group header content cells are replaced; data cells keep their default type.
        Dashboard.BaseControls.CheckboxGridGroupLeftAlignedContentCellElement cell
            = new Dashboard.BaseControls.CheckboxGridGroupLeftAlignedContentCellElement(e.Column, e.Row);

        e.CellElement = cell;
        cell.GroupCheckboxStateChanged += this.GroupCheckboxStateChanged;
      }
    }

    private void GroupCheckboxStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs e) {
      // The group is found from the grid's current row, not from the sender, so nothing happens
      // unless the current row is a group row.
      if (this.mainGrid.CurrentRow is Telerik.WinControls.UI.GridViewGroupRowInfo) {
        Telerik.WinControls.UI.GridViewGroupRowInfo currentGroupRow = (Telerik.WinControls.UI.GridViewGroupRowInfo)this.mainGrid.CurrentRow;

        for (int i = 0; i < currentGroupRow.Group.ItemCount; i++) {
          // A toggle state of On checks every row in the group; Off or any other state unchecks
          // them.
          currentGroupRow.Group[i].Cells[_checkedColumnName].Value = e.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On;
        }
      }
    }

    #endregion
  }
}
