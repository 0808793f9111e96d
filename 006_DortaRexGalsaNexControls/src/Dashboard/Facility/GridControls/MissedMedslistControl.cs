using System;
using System.Collections.Generic;

using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;

using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using System.Runtime.InteropServices;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business.Security;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls
{
  public partial class MissedMedsListControl : BaseListControl<MissedMedList, MissedMedInfo>
  {
    /// <summary>
    /// This is used as both the column name and its header text. OnGridViewCellFormatting matches
    /// on the header text, so the two must stay equal.
    /// </summary>
    private const string _CheckedColumnName = "IsChecked";

    /// <summary>
    /// The descriptors are kept as fields so that Group and Sort can remove the same instances they
    /// added.
    /// </summary>
    private readonly GroupDescriptor _groupByResidentName = new GroupDescriptor("GroupByResidentName", "{1}");
    private readonly GroupDescriptor _groupByScheduledDateTime = new GroupDescriptor("GroupByScheduledDateTime", "{1:dd-MMM-yyyy h:mm tt}");

    private readonly SortDescriptor _sortPyResidentName = new SortDescriptor("Description", ListSortDirection.Ascending);
    private readonly SortDescriptor _sortPyScheduledDateTime = new SortDescriptor("MissedMedDateTime", ListSortDirection.Ascending);

    public MissedMedsListControl()
    {
      InitializeComponent();
    }

    protected override void InitializeGridView(RadGridView gridView)
    {
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "GroupByResidentName", "Group by resident name", 300);
      RadGridViewHelper.AddGridDateTimeColumn(gridView, typeof(DateTime), "GroupByScheduledDateTime", "Group by scheduled date/time", 300, true, "dd-MMM-yyyy h:mm tt");
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "PharmacyRXCode", "RX Code", 70);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "FullName", "Full Name", 100);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Description", "Description", 330);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Time", "Time", 150);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Date", "Date", 150);
      RadGridViewHelper.AddGridDateTimeColumn(gridView, typeof(DateTime), "MissedMedDateTime", "MissedMedDateTime", 150);
      RadGridViewHelper.AddGridBooleanColumn(gridView, _CheckedColumnName, _CheckedColumnName, 25, false, false);

      // Row editing is required for the IsChecked checkboxes to be toggled.
      gridView.MasterTemplate.AllowEditRow = true;

      // FullName is always the primary sort. Sort only swaps the second descriptor between
      // Description and MissedMedDateTime.
      gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor("FullName", ListSortDirection.Ascending));
      gridView.MasterTemplate.SortDescriptors.Add(_sortPyResidentName);

      gridView.Columns["FullName"].IsVisible = false;
      gridView.Columns["MissedMedDateTime"].IsVisible = false;
      // Pins the checkbox column to a fixed width of 25.
      gridView.Columns[_CheckedColumnName].AutoSizeMode = BestFitColumnMode.DisplayedDataCells;
      gridView.Columns[_CheckedColumnName].MaxWidth = 25;
      gridView.Columns[_CheckedColumnName].MinWidth = 25;

      gridView.CreateCell += OnGridViewCreateCell;
      gridView.CellFormatting += OnGridViewCellFormatting;
    }

    protected override IList<string> GetValues(MissedMedInfo entity)
    {
      return new List<string>() { entity.Description, entity.Time, entity.Date };
    }

    /// <summary>
    /// Only Name and Time change the sort; any other value leaves it as it is.
    /// </summary>
    public override void Sort(Sorting sorting)
    {
      switch(sorting)
      {
        case Sorting.TreatmentName:
          {
            Grid.MasterTemplate.SortDescriptors.Remove(_sortPyScheduledDateTime);
            Grid.MasterTemplate.SortDescriptors.Add(_sortPyResidentName);
            break;
          }

        case Sorting.ScheduledDateTime:
          {
            Grid.MasterTemplate.SortDescriptors.Remove(_sortPyResidentName);
            Grid.MasterTemplate.SortDescriptors.Add(_sortPyScheduledDateTime);
            break;
          }
      }
    }

    /// <summary>
    /// The scheduled date/time column is visible only while grouping by time; None removes the
    /// grouping.
    /// </summary>
    public override void Group(Grouping grouping)
    {
      switch(grouping)
      {
        case Grouping.ResidentName:
          {
            Grid.MasterTemplate.GroupDescriptors.Remove(_groupByScheduledDateTime);
            Grid.Columns["GroupByScheduledDateTime"].IsVisible = false;
            Grid.MasterTemplate.GroupDescriptors.Add(_groupByResidentName);
            break;
          }

        case Grouping.ScheduledDateTime:
          {
            Grid.MasterTemplate.GroupDescriptors.Remove(_groupByResidentName);
            Grid.Columns["GroupByScheduledDateTime"].IsVisible = true;
            Grid.MasterTemplate.GroupDescriptors.Add(_groupByScheduledDateTime);
            break;
          }

        case Grouping.None:
          {
            Grid.MasterTemplate.GroupDescriptors.Remove(_groupByResidentName);
            Grid.MasterTemplate.GroupDescriptors.Remove(_groupByScheduledDateTime);
            Grid.Columns["GroupByScheduledDateTime"].IsVisible = false;
            break;
          }
      }
    }

    /// <summary>
    /// Group header cells are replaced with a checkbox variant. A handler is attached to each
    /// header cell that is created.
    /// </summary>
    private void OnGridViewCreateCell(object sender, GridViewCreateCellEventArgs e)
    {
      if (e.CellType == typeof(GridGroupContentCellElement))
      {
        CheckboxGridGroupContentCellElement cell = new CheckboxGridGroupContentCellElement(e.Column, e.Row);
        e.CellElement = cell;
        cell.GroupCheckboxStateChanged += GroupCheckboxStateChanged;
      }
    }

    private void GroupCheckboxStateChanged(object sender, StateChangedEventArgs e)
    {
      // Acts on the current row. When the current row is not a group row, nothing is toggled.
      if (Grid.CurrentRow is GridViewGroupRowInfo currentRow)
      {
        for (int i = 0; i < currentRow.Group.ItemCount; i++)
        {
          bool updateNeeded = false;
          if (currentRow.Group[i].DataBoundItem is MissedMedInfo medInfo)
          {
            IEnumerable<Guid> restrictedRoles = medInfo.RestrictedRoles;
            // The same role rule as OnGridViewCellFormatting: rows with no restricted roles, or
            // with a role the logged-in user holds, follow the group checkbox; other rows keep
            // their value.
            updateNeeded = restrictedRoles.IsNullOrEmpty() || UserIdentity.LoggedInUser.IsUserLinkedToAnyRoles(restrictedRoles);
          }

          if (updateNeeded)
            currentRow.Group[i].Cells[_CheckedColumnName].Value = e.ToggleState;
        }
      }
    }

    private void OnGridViewCellFormatting(object sender, CellFormattingEventArgs e)
    {
      if (e.CellElement.ColumnInfo.HeaderText == _CheckedColumnName)
      {
        if (e.Row.DataBoundItem is MissedMedInfo data)
        {
          IEnumerable<Guid> restrictedRoles = data.RestrictedRoles;
          // Disables the row checkbox (the first child element) when the logged-in user holds none
          // of the row's restricted roles.
          e.CellElement.Children[0].Enabled = restrictedRoles.IsNullOrEmpty() || UserIdentity.LoggedInUser.IsUserLinkedToAnyRoles(restrictedRoles);
        }
      }
    }
  }
}
