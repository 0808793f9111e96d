/*
 * Shows exception records (ExceptionInfo) in a Telerik grid grouped by their GroupExpression
 * value. The base list control receives the column setup through InitializeGridView and a list of
 * strings for each row through GetValues. Every column is bound as text, Time and Date included,
 * so those cells show whatever strings the entity supplies.
 */
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;
using DortaRex.GalsaNex.Objects.FacilityDashboard;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls
{
    public partial class ExceptionsListControl : BaseListControl<ExceptionsList, ExceptionInfo>
    {

        public ExceptionsListControl()
        {
            InitializeComponent();
        }

        protected override void InitializeGridView(RadGridView gridView)
        {
            // The grouping descriptor and the Columns lookup below both refer to columns by the
            // name given as the third argument, so "GroupExpression" and "FullName" must keep
            // these exact strings.
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "GroupExpression", "Group Expression", 250, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "FullName", "Full Name", 100, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Description", "Description", 250, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Time", "Time", 65, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Date", "Date", 75, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Exception", "Exception", 200, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Caregiver", "Caregiver", 100, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "AdditionalComments", "Note", 100, true);

            //List group
            GroupDescriptor groupDescriptor =
                new GroupDescriptor(
                    new SortDescriptor[]
                        {
                            new SortDescriptor("GroupExpression",
                                               ListSortDirection.Ascending)
                        });
            // With "{1}", each group header shows only the group's value, without the column name
            // in front of it.
            groupDescriptor.Format = "{1}";
            gridView.MasterTemplate.GroupDescriptors.Add(groupDescriptor);

            //set column property
            gridView.Columns["FullName"].IsVisible = false;
            // The FullName column stays in the grid but hidden, while the headers of the remaining
            // columns are shown.
            gridView.MasterTemplate.ShowColumnHeaders = true;
        }
        protected override IList<string> GetValues(ExceptionInfo entity)
        {
            // Only the description goes back for each exception; none of the other columns
            // contribute to what the base class receives here.
            return new List<string> { entity.Description };
        }
    }
}
