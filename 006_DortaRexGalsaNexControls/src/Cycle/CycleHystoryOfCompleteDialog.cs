/*
 * Shows one patient's cycle history in a read-only grid whose three columns bind to CycleDate,
 * Completed and CreatedByUserName, with a Close button that returns DialogResult.Cancel. The
 * constructor stores the patient key, builds the controls, formats the two date columns, sets the
 * title and loads the data at once. The print and CSV export handlers pass the grid and the window
 * title to RadGridViewHelper inside ExecuteLongOperation.
 */
namespace DortaRex.GalsaNex.Controls.Cycle
{
    #region Namespace Import
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;


    using DortaRex.GalsaNex.Controls.BaseForms;
    using DortaRex.GalsaNex.Controls.Forms;
    using DortaRex.GalsaNex.Controls.Localization;
    using DortaRex.GalsaNex.Controls.Util;
    using DortaRex.GalsaNex.Objects.ReadOnly;
    using DortaRex.GalsaNex.Objects.Utils;

    #endregion

    /// <summary>
    /// Cycle Hystory of Complete History Dialog
    /// </summary>
    public partial class CycleHystoryOfCompleteDialog : SkinnedFormBase
    {
        /// <summary>
        /// Key passed to PatientCycleHistoryInfoList.Get when LoadData fills the grid.
        /// </summary>
        private Guid _patientGuid;

        #region Constructor

        /// <summary>
        /// Creates new Cycle Hystory of Complete History Dialog
        /// </summary>
        public CycleHystoryOfCompleteDialog(Guid patientGuid, string patientName)
            : base()
        {
            this._patientGuid = patientGuid;

            InitializeComponent();

            // Must run after InitializeComponent, which creates the columns; only the two date
            // columns are picked by their designer names, and the cast holds because the designer
            // creates them as text box columns.
            foreach (GridViewTextBoxColumn c in this.grdHistory.Columns.Where(x => x.Name == "colCompleted" || x.Name == "clmDue").Cast<GridViewTextBoxColumn>())
            {
                c.FormatString = "{0:" + DateFormat.ShortDateFormat + "}";
            }

            this.Text = string.Format("Cycle Changeover History for {0}", patientName);
            // Loading happens inside the constructor, so a load failure shows an exception dialog
            // and leaves the grid without a data source rather than throwing to the caller.
            this.LoadData();
        }


        #endregion

        #region Methods

        private void LoadData()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                PatientCycleHistoryInfoList data = PatientCycleHistoryInfoList.Get(this._patientGuid);
                grdHistory.DataSource = data;
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                // Runs on success and on failure, so the wait cursor never stays on.
                Cursor = Cursors.Default;
            }
        }

        private void btnPrint_PrintClick(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(delegate
            {
                // The printed title is this.Text, which includes the patient name set in the
                // constructor.
                RadGridViewHelper.PrintGrid(this, this.grdHistory, this.Text, ReportPrinter.TitleAlign.Left);
            });
        }

        private void btnPrint_EportCSVClick(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(delegate
            {
                RadGridViewHelper.ExportToCSV(this.grdHistory, this.Text);
            });
        }

        #endregion
    }
}
