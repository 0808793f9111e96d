using System;
using Telerik.WinControls.UI;
using static DortaRex.GalsaNex.Controls.TransferReconciliation.TreatmentsInformation;
using static DortaRex.GalsaNex.Controls.TransferReconciliation.TreatmentsInformation.ComparisonItem;

namespace DortaRex.GalsaNex.Controls.TransferReconciliation
{
    public class ColumnForPatientInformation :
        GridViewDataColumn
    {
        public ColumnForPatientInformation()
        {
        }

        /// <summary>
        /// Gives DrugRow, RedFlagRow and NoteRow items the custom cell. Non-data rows, items that
        /// are not a ComparisonItem, and other item types get the default cell.
        /// </summary>
        public override Type GetCellType(GridViewRowInfo row)
        {
            ComparisonItem item = row.DataBoundItem as ComparisonItem;
            if (row is GridViewDataRowInfo && item != null)
            {
                if (item.ItemType == ComparisonItemType.DrugRow ||
                    item.ItemType == ComparisonItemType.RedFlagRow ||
                    item.ItemType == ComparisonItemType.NoteRow)
                    return typeof (CellElementForPatientInformation);
            }

            return base.GetCellType(row);
        }

    }
}
