/*
 * Shows the saved results of one facility task in a read-only grid, limited to a time range picked
 * in a combo box. The constructor fills in the title and, if given, a caption for the
 * collected-data column, then selects the first range. That selection raises SelectedIndexChanged,
 * which calls Reload. Reload fetches the results from FromDateFilter to four days after today, and
 * BindData wraps each result and binds the list to the grid. Print and CSV export both work from
 * the bound grid and use the title label's text as the heading.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Objects.ReadOnly.FacilityTasks;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Controls.Util;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class FacilityTaskHistoryDialog : BaseForms.SkinnedFormBase
    {
        private Guid _taskGuid;

        public FacilityTaskHistoryDialog(Guid taskGuid, string taskTitle, string captionForCollectData)
        {
            InitializeComponent();

            _taskGuid = taskGuid;
            // This replaces the placeholder text set by the designer, and print and CSV export
            // later reuse it as their title.
            this.lblTitle.Text = String.Format("Admin History for \"{0}\"", taskTitle);
            if (!String.IsNullOrEmpty(captionForCollectData))
            {
                // GetColumnByFieldName returns an array, and only its first match is renamed; if
                // no column matches, nothing happens.
                var data1ColumnArray = this.grdHistory.Columns.GetColumnByFieldName("Data1");
                if ((data1ColumnArray != null) && (data1ColumnArray.Length > 0))
                {
                    var data1Column = data1ColumnArray[0];
                    data1Column.HeaderText = captionForCollectData;
                }
            }

            ControlsCommon.FixGridDateFormats(this.grdHistory, DateFormat.ShortDateTimeFormat);

            // Setting the index from -1 to 0 raises SelectedIndexChanged, and that performs the
            // first load. It must come after _taskGuid is set, because Reload reads it.
            this.cboTimeRange.SelectedIndex = 0;
        }

        /// <summary>
        /// Maps the combo index to a start date counted back from midnight today; for example,
        /// index 1 gives today minus 90 days. Any other index, including -1, falls back to 30 days.
        /// </summary>
        private DateTime FromDateFilter
        {
            get
            {
                switch (this.cboTimeRange.SelectedIndex)
                {
                    case 0: return DateTime.Today.AddDays(-30);
                    case 1: return DateTime.Today.AddDays(-90);
                    case 2: return DateTime.Today.AddMonths(-6);
                }
                return DateTime.Today.AddDays(-30);
            }
        }

        private void Reload()
        {
            // The task's Guid is passed as a one-item list.
            var results = OrganizationTaskResultROList.Get(new List<Guid>() { _taskGuid }, FromDateFilter, DateTime.Today.AddDays(4));
            BindData(results);
        }

        private void BindData(OrganizationTaskResultROList results)
        {
            var binder = new List<OrganizationTaskResultROWrapper>();
            foreach (var result in results)
            {
                binder.Add(new OrganizationTaskResultROWrapper(result));
            }
            grdHistory.DataSource = binder;

            // Best-fits each column, from the last to the first.
            for (int i = this.grdHistory.Columns.Count; i > 0; i--)
            {
                grdHistory.Columns[i - 1].BestFit();
            }

            this.grdHistory.ClearSelection();

            // After the selection is cleared, the last row is made current; this step is skipped
            // when no results came back.
            if (this.grdHistory.RowCount > 0)
            {
                this.grdHistory.Rows[this.grdHistory.RowCount - 1].IsCurrent = true;
            }

            this.grdHistory.Refresh();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnPrint_PrintClick(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() =>
            {
                RadGridViewHelper.PrintGrid(this, this.grdHistory, this.lblTitle.Text, new Dictionary<string, string>(), true);
            });
        }

        private void btnPrint_EportCSVClick(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() =>
            {
                RadGridViewHelper.ExportToCSV(this.grdHistory, this.lblTitle.Text);
            });
        }

        private void cboTimeRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.Reload();
            }
            catch (Exception ex)
            {
                // A failed load is shown in a dialog instead of being thrown, and the finally
                // block still restores the cursor.
                ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
    }

    /// <summary>
    /// Its property names must match the FieldName of each grid column, because renaming a property
    /// breaks that column's binding.
    /// </summary>
    internal class OrganizationTaskResultROWrapper
    {
        private OrganizationTaskResultRO _taskRO;
        
        public OrganizationTaskResultROWrapper(OrganizationTaskResultRO taskRO)
        {
            _taskRO = taskRO;
        }

        public DateTime? DueDateTime
        {
            get { return _taskRO.DueDateTime; }
        }

        public string ClosedUserName
        {
            get
            {
                // Returns an empty string when the result has no closing user id or when the cache
                // has no user for that id.
                if (_taskRO.ClosedUserId.HasValue)
                {
                    UserInfo_Name user = DataCache.GetUser(_taskRO.ClosedUserId.Value);
                    if (user != null)
                    {
                        return user.FullName;
                    }
                }
                return "";
            }
        }

        public DateTime? ClosedDateTime
        {
            get { return _taskRO.ClosedDateTime; }
        }

        public bool IsCompleted
        {
            get { return _taskRO.IsCompleted; }
        }

        public string Exception
        {
            get { return _taskRO.Exception; }
        }

        public string EarlyLateReason
        {
            get { return _taskRO.EarlyLateReason; }
        }

        public string Data1
        {
            get { return _taskRO.Data1; }
        }
    }
}
