/*
 * Lists lab records (LabInfo) sorted by due time, colouring overdue rows red and rows that cannot
 * be completed dim grey. Both colours come from conditional-formatting rules that are attached to
 * a column and applied to the whole row. The completion rule sits on a hidden boolean column, so
 * it can test CanBeCompleted without that value ever being shown. GetValues hands the base class
 * just the lab name.
 */
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls
{
    public partial class LabsRecordsListControl : BaseListControl<LabList, LabInfo>
    {
        public LabsRecordsListControl()
        {
            InitializeComponent();
        }

        protected override void InitializeGridView(RadGridView gridView)
        {
            //======================
            //Init Columns
            //======================
            GridViewDateTimeColumn dueTimeDateColumn =
                RadGridViewHelper.AddGridDateTimeColumn(gridView, typeof(DateTime), "DueTime", "Due",
                                                        120, true, FacilityDashboardHelper.DateTimeFormat);
            //Set OverDue condition
            ConditionalFormattingObject pcDateCondition =
                new ConditionalFormattingObject("OverdueCondition", ConditionTypes.Less,
                                                DateTime.Today.ToString(FacilityDashboardHelper.DateTimeFormat),
                                                string.Empty, true);
            // A row turns red when its Due value is less than today's date formatted with the
            // column's own format. Today is read once, when the grid is built, so the cut-off does
            // not move while the control stays open.
            pcDateCondition.RowForeColor = Color.Red;
            dueTimeDateColumn.ConditionalFormattingObjectList.Add(pcDateCondition);


            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "ResidentInfo",
                                                "Resident", 120, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "LabName",
                                                "Lab Name", 120, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Instructions",
                                                "Instructions", 120, true);
            var completeColumn = RadGridViewHelper.AddGridBooleanColumn(
                gridView, "CanBeCompleted", string.Empty, 40, true, false);

            //Dim rows that cannot be completed
            ConditionalFormattingObject canBeCompletedCondition = new ConditionalFormattingObject(
                string.Format("{0}Condition", "canBeCompleted"),
                ConditionTypes.Equal, Boolean.FalseString,
                string.Empty, true);
            // The row dims when CanBeCompleted equals Boolean.FalseString, that is "False". A true
            // value leaves the row in its default colour.
            canBeCompletedCondition.RowForeColor = Color.DimGray;
            completeColumn.ConditionalFormattingObjectList.Add(canBeCompletedCondition);

            // The column is hidden only after its formatting rule has been attached. It remains in
            // the grid as the carrier of that rule.
            completeColumn.IsVisible = false;

            //Grid format
            gridView.MasterTemplate.ShowColumnHeaders = true;
            // Rows are listed in ascending due order, so the earliest items, including any overdue
            // ones shown in red, come first.
            SortDescriptor sort = new SortDescriptor();
            sort.PropertyName = "DueTime";
            sort.Direction = ListSortDirection.Ascending;
            gridView.SortDescriptors.Add(sort);
        }

        protected override IList<string> GetValues(LabInfo entity)
        {
            // Only the lab name goes back for each record.
            return new List<string> { entity.LabName };
        }
    }
}
