using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility {
  public partial class ReordersSentControl : BaseDashboardControl {
    /// <summary>
    /// Set only by BindExceptionData; GetData reads it to work out the date range for the query.
    /// </summary>
    private PeriodComboBoxItem.PeriodInterval _selectedInverval;

    public ReordersSentControl() {
      InitializeComponent();
    }

    public override object Grid {
      get { return rslControl.Grid; }
    }

    protected override IComboBoxData GetPeriodData() {
      return new PeriodComdoBoxData(new List<IComboBoxItem> {
        new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Today),
        new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Yesterday),
        new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last3Days),
        new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last7Days)
      });
    }

    protected override object GetDefaultPeriodValue() {
      return PeriodComboBoxItem.PeriodInterval.Today;
    }

    public override object GetDataMeasure() {
      // Row count of the current list, or 0 when no list is bound.
      return rslControl.DataSource?.Count ?? 0;
    }

    public override void ReloadData() {
      ReloadData(GetData());
    }

    public override void ReloadData(object newData) {
      // newData must be a ReorderList or null; any other type throws InvalidCastException.
      rslControl.DataSource = (ReorderList)newData;
      UpdateDataMeasure();
    }

    public override object GetData() {
      DateTime fromDate, toDate;
      PeriodComboBoxItem.GetDatesForPeriod(_selectedInverval, out fromDate, out toDate);
      return ReorderList.Get(Organization.OrganizationId, fromDate, toDate, CartGuid);
    }

    protected override PeriodComboBoxItem.PeriodInterval? SelectedInverval {
      get { return _selectedInverval; }
    }

    /// <summary>
    /// Wired to OnPeriodItemChanged in the designer. The tag must be a boxed PeriodInterval,
    /// because unboxing null or another type throws.
    /// </summary>
    private void PeriodItemChanged(object selectedItemTag) {
      PeriodComboBoxItem.PeriodInterval selectedItem = (PeriodComboBoxItem.PeriodInterval)selectedItemTag;
      BindExceptionData(selectedItem);
    }

    private void BindExceptionData(PeriodComboBoxItem.PeriodInterval selectedInterval) {
      // Stored before the reload because GetData builds its date range from this field.
      _selectedInverval = selectedInterval;
      ReloadData();
    }
  }
}
