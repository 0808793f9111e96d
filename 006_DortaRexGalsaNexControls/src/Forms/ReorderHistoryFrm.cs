/*
 * Lists the reorder history of one treatment in a read-only grid, filtered by a time range picked
 * in a combo box. The constructor fills the title, adds the columns and a newest-first sort, and
 * then binds the period list. Selecting the 30-day default fires the change handler, which turns
 * the period into start and end dates and reloads the grid from ReorderList. Every later pick
 * repeats that reload. The print button prints the grid or exports it to CSV under the same title
 * text.
 */
using DortaRex.GalsaNex.Controls.Dashboard;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using static DortaRex.GalsaNex.Controls.Dashboard.PeriodComboBoxItem;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class ReorderHistoryFrm : BaseForms.SkinnedFormBase
    {
        private readonly string _patientName;
        private readonly string _treatmentDesc;
        private readonly Guid _treatmentId;
        /// <summary>
        /// Last value read from the combo; null whenever the selected value is not a
        /// PeriodInterval.
        /// </summary>
        private PeriodInterval? _selectedInverval;

        private IContainer components;
        private Telerik.WinControls.UI.RadButton btnClose;
        private Simple.PrintExportButton btnPrint;
        private Telerik.WinControls.UI.RadGridView rgvHistory;
        private Label lblSort;
        private Label lblTitle;
        private ComboBox cboTimeRange;
        private TableLayoutPanel pnlTop;
        private TableLayoutPanel pnlBottom;
        private TableLayoutPanel pnlMain;

        /// <summary>
        /// Gets the design-time instance of the <see cref="ReorderHistoryFrm"/>.
        /// </summary>
        protected ReorderHistoryFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReorderHistoryFrm"/> class.
        /// </summary>
        public ReorderHistoryFrm(Guid treatmentId, string patientName, string treatmentDesc)
            : this()
        {
            _patientName = patientName;
            _treatmentDesc = treatmentDesc;
            _treatmentId = treatmentId;
            // The designer text holds {0} and {1}, filled once with the patient name and the
            // treatment. UseMnemonic is off, so an ampersand in either shows as written.
            lblTitle.Text = string.Format(lblTitle.Text, _patientName, _treatmentDesc);
            // The columns and the sort come first: binding the period list here already loads the
            // last 30 days of data, and a grid bound without columns makes its own from the data.
            InitializeGridView(rgvHistory);
            BindPeriodData(GetPeriodData());
        }

        /// <summary>
        /// Init the grid view data.
        /// </summary>
        private void InitializeGridView(Telerik.WinControls.UI.RadGridView gridView)
        {
            // The nameof field names stay tied to the ReorderInfo properties that the bound rows
            // expose.
            RadGridViewHelper.AddGridDateTimeColumn(gridView, typeof(DateTime), nameof(ReorderInfo.ReorderDateTime), "Date", 150);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), nameof(ReorderInfo.StatusDesc), "Status Code", 100);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), nameof(ReorderInfo.StatusDetails), "Status Details", 150);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), nameof(ReorderInfo.RequestorFullName), "Caregiver", 150);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), nameof(ReorderInfo.ReorderQuantity), "Quantity", 70);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), nameof(ReorderInfo.Notes), "Notes", 170);

            // The template keeps this sort, so each new DataSource from ReloadData still shows the
            // latest reorder first.
            gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor(nameof(ReorderInfo.ReorderDateTime), ListSortDirection.Descending));
        }

        private void BindPeriodData(IComboBoxData data)
        {
            // Display and value members are set before the data source, so the list binds with
            // them from the start.
            cboTimeRange.DisplayMember = data.DisplayMember;
            cboTimeRange.ValueMember = data.ValueMember;
            cboTimeRange.DataSource = data.Data;
            // The handler is attached only after DataSource is set, so the selection changes made
            // during binding load nothing. The next line then triggers the first load, for the
            // 30-day default.
            cboTimeRange.SelectedValueChanged += cboTimeRange_SelectedValueChanged;
            cboTimeRange.SelectedValue = PeriodInterval.Last30Days;
        }

        private static IComboBoxData GetPeriodData()
        {
            return new PeriodComdoBoxData(new System.Collections.Generic.List<IComboBoxItem>()
            {
                new PeriodComboBoxItem(PeriodInterval.Last7Days),
                new PeriodComboBoxItem(PeriodInterval.Last15Days),
                new PeriodComboBoxItem(PeriodInterval.Last30Days),
                new PeriodComboBoxItem(PeriodInterval.Last90Days),
                new PeriodComboBoxItem(PeriodInterval.Last6Months),
            });
        }

        private void ReloadData(DateTime startDate, DateTime endDate)
        {
            // ToList runs the query once and binds a plain list, replacing the previous rows.
            rgvHistory.DataSource = ReorderList.GetTreatmentHistory(_treatmentId, startDate, endDate).ToList();
        }

        #region Control Events

        private void cboTimeRange_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // A cast with as to a nullable type gives null instead of throwing. The early
                // return still passes through finally, so the cursor is restored.
                _selectedInverval = ((ComboBox)sender).SelectedValue as PeriodInterval?;
                if (_selectedInverval == null)
                { return; }
                GetDatesForPeriod(_selectedInverval.Value, out DateTime startDate, out DateTime endDate);
                ReloadData(startDate, endDate);
            }
            catch (Exception ex)
            {
                // Load failures are shown over this form instead of escaping the event handler.
                ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #endregion Control Events

        #region Print/Export Command
        private void btnPrint_PrintClick(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() =>
            {
                RadGridViewHelper.PrintGrid(this, rgvHistory, lblTitle.Text, ReportPrinter.TitleAlign.Left);
            });
        }
        private void btnPrint_EportCSVClick(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() =>
            {
                rgvHistory.ExportToCSV(lblTitle.Text);
            });
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlTop is added to contentPanel last, and WinForms docks the last-added control first.
        /// So the top and bottom panels claim their edges before pnlMain fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            lblSort = new Label();
            lblTitle = new Label();
            cboTimeRange = new ComboBox();
            pnlBottom = new TableLayoutPanel();
            pnlTop = new TableLayoutPanel();
            pnlMain = new TableLayoutPanel();
            rgvHistory = new Telerik.WinControls.UI.RadGridView();
            btnClose = new Telerik.WinControls.UI.RadButton();
            btnPrint = new Simple.PrintExportButton();
            pnlBottom.SuspendLayout();
            pnlTop.SuspendLayout();
            pnlMain.SuspendLayout();
            contentPanel.SuspendLayout();
            ((ISupportInitialize)rgvHistory).BeginInit();
            ((ISupportInitialize)rgvHistory.MasterTemplate).BeginInit();
            ((ISupportInitialize)btnClose).BeginInit();
            ((ISupportInitialize)btnPrint).BeginInit();
            SuspendLayout();
            // 
            // pnlTop
            // 
            pnlTop.AutoSize = true;
            pnlTop.Dock = DockStyle.Top;
            pnlTop.ColumnCount = 4;
            pnlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            pnlTop.ColumnStyles.Add(new ColumnStyle());
            pnlTop.ColumnStyles.Add(new ColumnStyle());
            pnlTop.ColumnStyles.Add(new ColumnStyle());
            pnlTop.Name = "pnlTop";
            pnlTop.RowCount = 1;
            pnlTop.RowStyles.Add(new RowStyle());
            pnlTop.Controls.Add(lblTitle, 0, 0);
            pnlTop.Controls.Add(lblSort, 1, 0);
            pnlTop.Controls.Add(cboTimeRange, 2, 0);
            pnlTop.Controls.Add(btnPrint, 3, 0);
            pnlTop.Size = new System.Drawing.Size(350, 37);
            pnlTop.Padding = new Padding(3, 3, 3, 0);
            pnlTop.TabIndex = 0;
            // 
            // pnlBottom
            // 
            pnlBottom.AutoSize = true;
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.ColumnCount = 2;
            pnlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            pnlBottom.ColumnStyles.Add(new ColumnStyle());
            pnlBottom.Name = "pnlBottom";
            pnlBottom.RowCount = 1;
            pnlBottom.RowStyles.Add(new RowStyle());
            pnlBottom.Controls.Add(btnClose, 1, 0);
            pnlBottom.Size = new System.Drawing.Size(350, 30);
            pnlBottom.Padding = new Padding(3, 0, 3, 3);
            pnlBottom.TabIndex = 0;
            // 
            // pnlMain
            // 
            pnlMain.AutoSize = true;
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Padding = new Padding(3, 0, 3, 0);
            pnlMain.Name = "pnlMain";
            pnlMain.TabIndex = 1;
            pnlMain.ColumnCount = 1;
            pnlMain.ColumnStyles.Add(new ColumnStyle());
            pnlMain.RowCount = 2;
            pnlMain.RowStyles.Add(new RowStyle());
            pnlMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            pnlMain.Controls.Add(rgvHistory, 0, 1);
            // 
            // contentPanel
            // 
            contentPanel.AutoSize = true;
            contentPanel.Controls.Add(pnlMain);
            contentPanel.Controls.Add(pnlBottom);
            contentPanel.Controls.Add(pnlTop);
            contentPanel.Padding = new Padding(0);
            // 
            // rgvHistory
            // 
            rgvHistory.AutoScroll = true;
            rgvHistory.BackColor = System.Drawing.Color.White;
            rgvHistory.Cursor = Cursors.Default;
            rgvHistory.Dock = DockStyle.Fill;
            rgvHistory.Location = new System.Drawing.Point(0, 0);
            rgvHistory.MasterTemplate.AllowAddNewRow = false;
            rgvHistory.MasterTemplate.AllowCellContextMenu = false;
            rgvHistory.MasterTemplate.AllowColumnHeaderContextMenu = false;
            rgvHistory.MasterTemplate.AllowColumnReorder = false;
            rgvHistory.MasterTemplate.AllowDragToGroup = false;
            rgvHistory.MasterTemplate.HorizontalScrollState = Telerik.WinControls.UI.ScrollState.AlwaysShow;
            rgvHistory.Name = "historyGridView";
            rgvHistory.ReadOnly = true;
            rgvHistory.ShowGroupPanel = false;
            rgvHistory.TabIndex = 0;
            rgvHistory.Text = "rgvHistory";
            // 
            // cboTimeRange
            // 
            cboTimeRange.Dock = DockStyle.Fill;
            cboTimeRange.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTimeRange.Location = new System.Drawing.Point(631, 3);
            cboTimeRange.Name = "cboTimeRange";
            cboTimeRange.Size = new System.Drawing.Size(135, 21);
            cboTimeRange.TabIndex = 0;
            // 
            // lblSort
            // 
            lblSort.AutoSize = true;
            lblSort.Dock = DockStyle.Fill;
            lblSort.Location = new System.Drawing.Point(531, 7);
            lblSort.Name = "lblSort";
            lblSort.Size = new System.Drawing.Size(94, 13);
            lblSort.TabIndex = 7;
            lblSort.Text = "View Time Range:";
            lblSort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Dock = DockStyle.Fill;
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTitle.Location = new System.Drawing.Point(6, 7);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(244, 15);
            lblTitle.TabIndex = 9;
            lblTitle.Text = "Reorder History for {0} - {1}";
            lblTitle.UseMnemonic = false;
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClose
            // 
            btnClose.Dock = DockStyle.Fill;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(118, 28);
            btnClose.TabIndex = 0;
            btnClose.Text = "Close";
            // 
            // btnPrint
            // 
            btnPrint.Dock = DockStyle.Fill;
            btnPrint.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            btnPrint.Image = Properties.Resources.print;
            btnPrint.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnPrint.Location = new System.Drawing.Point(756, 6);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new System.Drawing.Size(46, 22);
            btnPrint.TabIndex = 17;
            btnPrint.Text = "Print";
            btnPrint.PrintClick += btnPrint_PrintClick;
            btnPrint.ExportCSVClick += btnPrint_EportCSVClick;
            // 
            // ReorderHistoryFrm
            // 
            AutoScaleMode = AutoScaleMode.Font;
            MinimumSize = new System.Drawing.Size(600, 400);
            ClientSize = new System.Drawing.Size(800, 450);
            Text = "Reorder History";
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            pnlBottom.ResumeLayout(false);
            pnlBottom.PerformLayout();
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            contentPanel.ResumeLayout(false);
            contentPanel.PerformLayout();
            ((ISupportInitialize)rgvHistory.MasterTemplate).EndInit();
            ((ISupportInitialize)rgvHistory).EndInit();
            ((ISupportInitialize)btnClose).EndInit();
            ((ISupportInitialize)btnPrint).EndInit();
            ResumeLayout(false);
        }
    }
}
