/*
 * Grid column that gives data rows the dashboard cell element, while non-data rows fall back to
 * the base cell type.
 */
using System;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.FacilityTasks {
    public class ColumnForFacilityTaskDashboard : GridViewDataColumn {
        public ColumnForFacilityTaskDashboard(string fieldName) : base(fieldName) { }

        public override Type GetCellType(GridViewRowInfo row) {
            if(row is GridViewDataRowInfo) {
                return typeof(CellElementForFacilityTaskDashboard);
            }
            return base.GetCellType(row);
        }
    }
}
