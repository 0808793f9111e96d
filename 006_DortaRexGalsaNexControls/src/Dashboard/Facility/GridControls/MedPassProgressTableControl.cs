using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;

using MedPassProginfoList = DortaRex.GalsaNex.Objects.FacilityDashboard.MedPassProgressList;
using MedPassProgInfo = DortaRex.GalsaNex.Objects.FacilityDashboard.MedPassProgressInfo;

using DortaRex.GalsaNex.Controls.Dashboard.Dialogs;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls
{
  public partial class MedPassProgressTableControl : UserControl
  {
    private MedPassProginfoList _medPassProgressList;
    private readonly Color _pastTimeColor = Color.White;
    private readonly Color _dueTimeColor = Color.Gainsboro;
    /// <summary>
    /// Static, so every instance of this control shares one dialog; each click refills it and shows
    /// it again.
    /// </summary>
    private static readonly RemainingMedsByPeriodDialog dialog = new RemainingMedsByPeriodDialog();

    public MedPassProgressTableControl()
    {
      InitializeComponent();
      // Grid is only created inside InitializeComponent, so the selection can be cleared only
      // after it.
      ClearSelection();
    }

    public MedPassProginfoList DataSource
    {
      get { return _medPassProgressList; }
      set
      {
        _medPassProgressList = value;
        FillMedPassPeriods();
      }
    }

    public DataGridView Grid { get; private set; }

    private void OnGridViewSizeChanged(object sender, EventArgs e)
    {
      ResizeRows();
    }

    private void OnGridViewSelectionChanged(object sender, EventArgs e)
    {
      ClearSelection();
    }
    private void DgvProgressTableCellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      var index = e.RowIndex;
      if (index < 0)
        return;
      // Column 4 is the hidden column that holds the remaining items. The row index is cast
      // straight to MedPassPeriod, so DataSource must list periods in enum order, starting at
      // zero.
      var items = (List<PickListItem>)Grid[4, index].Value;
      dialog.RemainingMedsByPeriod((Objects.Dashboard.Enum.MedPassPeriod)index, items);
      dialog.Show();
    }


    private void ResizeRows()
    {
      if (Grid.Rows.Count != 0)
      {
        var height = Grid.Height - Grid.ColumnHeadersHeight;
        var rowHeight = height / Grid.Rows.Count;

        for (int i = 0; i < Grid.Rows.Count; ++i)
        {
          // The last row takes the remainder so the rows fill the height exactly. For example, a
          // height of 365 with 4 rows gives 91, 91, 91 and 92.
          Grid.Rows[i].Height = i == Grid.Rows.Count - 1 ? height - (Grid.Rows.Count - 1) * rowHeight : rowHeight;
        }
      }
    }

    private void ClearSelection()
    {
      if (Grid.SelectedCells.Count > 0)
        Grid.SelectedCells[0].Selected = false;
    }

    private void FillMedPassPeriods()
    {
      Grid.Rows.Clear();
      if (_medPassProgressList != null && _medPassProgressList.Count > 0)
      {
        Grid.Rows.Add(_medPassProgressList.Count);

        int i = 0;
        foreach (MedPassProgInfo item in _medPassProgressList)
        {
          Grid[0, i].Value = MedPassPeriodHelper.ToString(item.Period);
          Grid[1, i].Value = item.MedsDue;
          if (item.MedsLeft == 0)
          {
            // Column 2 is a link column. A zero count gets a plain text cell, so it is not shown
            // as a clickable link.
            Grid[2, i] = new DataGridViewTextBoxCell();
          }
          Grid[2, i].Value = item.MedsLeft;
          Grid[3, i].Value = item.PercentCompleteText;
          Grid[4, i].Value = item.LeftItemsList;
          i++;
        }
      }
      ResizeRows();
      FillBackground();
    }

    private void FillBackground()
    {
      var currentPeroid = (int)MedPassPeriodHelper.GetCurrentPeriod();
      for (int i = 0; i < Grid.Rows.Count; ++i)
      {
        // This relies on the same row-to-period order: rows up to the current period are white and
        // later rows are grey.
        Color color = i <= currentPeroid ? _pastTimeColor : _dueTimeColor;
        for (int j = 0; j < Grid.Columns.Count; ++j)
        {
          Grid[j, i].Style.BackColor = color;
        }
      }
    }
  }
}
