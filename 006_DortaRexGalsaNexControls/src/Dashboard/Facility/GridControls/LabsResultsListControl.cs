using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls {
  public partial class LabsResultsListControl : BaseListControl<LabAdminList, LabAdminInfo> {
    public LabsResultsListControl() {
      InitializeComponent();
    }

    protected override void InitializeGridView(Telerik.WinControls.UI.RadGridView gridView) {
      // Collected times use the dashboard's shared date-time format.
      RadGridViewHelper.AddGridDateTimeColumn(gridView, typeof(DateTime), "CollectedTime", "Collected", 120, true, FacilityDashboardHelper.DateTimeFormat);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "ResidentInfo", "Resident", 120, true);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "LabName", "Lab Name", 120, true);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "ResultRequired", "Result Required", 90  , true);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "CaregiverInfo", "Caregiver", 90, true);
      RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Notes", "Notes", 100, true);

      gridView.MasterTemplate.ShowColumnHeaders = true;
      // Sorted oldest collection first.
      gridView.SortDescriptors.Add(new Telerik.WinControls.Data.SortDescriptor {
                                                                                 PropertyName = "CollectedTime",
                                                                                 Direction = ListSortDirection.Ascending
                                                                               });
    }

    /// <summary>
    /// Only the lab name is returned here. Resident, caregiver and notes are not included.
    /// </summary>
    protected override IList<string> GetValues(LabAdminInfo entity) {
      return new List<string>{
        entity.LabName
      };
    }
  }
}
