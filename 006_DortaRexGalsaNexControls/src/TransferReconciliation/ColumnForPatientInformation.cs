using System;
using Telerik.WinControls.UI;
using TreatmentsInformation;
using TreatmentsInformation.ComparisonItem;

namespace DortaRex.GalsaNex.Controls.TransferReconciliation
{
    public class ColumnForPatientInformation :
        GridViewDataColumn
    {
        public ColumnForPatientInformation()
        {
        }

        /// <summary>
        /// Gives SimpleRow, RedFlagRow and NoteRow items the custom cell. Non-data rows, items that
        /// are not a ComparisonItem, and other item types get the default cell.
        /// </summary>
        public override Type GetCellType(GridViewRowInfo row)
        {
            ComparisonItem item = row.DataBoundItem as ComparisonItem;
            if (row is GridViewDataRowInfo && item != null)
            {
                if (item.ItemType == ComparisonItemType.SimpleRow ||
                    item.ItemType == ComparisonItemType.RedFlagRow ||
                    item.ItemType == ComparisonItemType.NoteRow)
                    return typeof (CellElementForPatientInformation);
            }

            return base.GetCellType(row);
        }

    }
}
