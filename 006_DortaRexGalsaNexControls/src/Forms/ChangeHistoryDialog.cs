/*
 * Shows a modeless, read-only grid of recorded field changes for one object, grouped by each
 * change's group expression. ShowHistory first queries the last six months of changes, then stores
 * the query parameters on a new dialog, loads the list and shows the dialog. Changing the
 * time-range combo runs the same query again from those stored fields and reloads the same grid.
 * LoadChanges builds the columns only on its first call, rewrites enum-coded values through the
 * optional mapping, and then binds the list. Row and group-header heights come from measuring
 * wrapped text, and clicking an import-log image opens that import log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Controls.Util;
using Math = System.Math;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Image = System.Drawing.Image;
using Size = System.Drawing.Size;

using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Controls.Simple;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class ChangeHistoryDialog : SkinnedFormBase
    {
        /// <summary>
        /// Set only after the constructor selects index 0, so the SelectedIndexChanged raised by
        /// that assignment does not query before ShowHistory has filled the query fields.
        /// </summary>
        private bool _loaded;
        private string _objectType;
        private Guid _objectGuid;
        private bool _includeChild;
        private string[] _excludeTypes;
        /// <summary>
        /// Keys are compared with each change's FieldName; when null or empty, values are shown
        /// unchanged.
        /// </summary>
        private IDictionary<string, Type> _enumToDescriptionMapping; //<fieldname, descriptive Type

        private IContainer components;
        private Label _lblTitle;
        private Panel pnlData;
        private RadGridView gridView;
        private PrintExportButton btnPrint;
        private RadButton btnClose;
        private ComboBox cboTimeRange;
        private Label lblSort;

        #region constructors

        public ChangeHistoryDialog()
        {
            InitializeComponent();
            // Keeps the combo in step with the six-month query that ShowHistory runs first.
            this.cboTimeRange.SelectedIndex = 0;
            _loaded = true;
        }

        public static void ShowHistory(Form parentForm, string objectDesc, string objectType, Guid objectGUID,
                                      bool includeChildChanges,
                                      IDictionary<string, Type> enumToDescriptionMapping = null)
        {
            // Forwards with an empty exclude list, so the time-range reload always passes an
            // array.
            ShowHistory(parentForm, objectDesc, objectType, objectGUID, includeChildChanges, new string[] {},
                        enumToDescriptionMapping);
        }

        public static void ShowHistory(Form parentForm, string objectDesc, string objectType, Guid objectGUID, bool includeChildChanges, string[] excludeTypes,  IDictionary<string, Type> enumToDescriptionMapping = null)
        {
            var dlg = new ChangeHistoryDialog();
            // AddMonths clamps the day, so a call on the 31st lands on the last day of a shorter
            // month six months back.
            var list = ChangeHistoryList.Get(objectType, objectGUID, includeChildChanges, excludeTypes, DateTime.Today.AddMonths(-6)); //init to 6 months
            // These fields must be set before LoadChanges, which reads the mapping, and they are
            // reused by every time-range reload.
            dlg._objectType = objectType;
            dlg._objectGuid = objectGUID;
            dlg._includeChild = includeChildChanges;
            dlg._excludeTypes = excludeTypes;
            dlg._enumToDescriptionMapping = enumToDescriptionMapping;


            dlg.LoadChanges(list);
            dlg._lblTitle.Text = "Edit History for " + objectDesc;
            dlg.Show(parentForm);
        }

        #endregion

        private bool AllowShowImportLog
        {
            get
            {
                // Pharmacy users always qualify; anyone else needs the ViewChangeLog right.
                return UserIdentity.LoggedInUser.IsPharmacyUser || UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.ViewChangeLog);
            }
        }

        private void LoadChanges(ChangeHistoryList list)
        {
            // AutoGenerateColumns is off, so the grid starts empty; reloads from the combo find
            // the columns already built and skip this block.
            if (gridView.ColumnCount < 2)
            {
                //grid not already set up? set up grid.
                gridView.AddGridTextColumn(typeof(string), "GroupExpression", "", 300,
                                           true);
                gridView.AddGridTextColumn(typeof(string), "FieldName", "Field", 100,
                                           true);
                gridView.AddGridTextColumn(typeof(string), "FromValue", "From", 200,
                                           true);
                gridView.AddGridTextColumn(typeof(string), "ToValue", "To", 200, true);

                // ImportLogImageToUse is static, so the image it sets is shared by all
                // ChangeHistoryInfo items, not just this dialog's.
                if (AllowShowImportLog)
                {
                    gridView.AddGridImageColumn("ImportLogImage",
                                                   "ImportLogImage", 50, 50).HeaderText = "";
                    ChangeHistoryInfo.ImportLogImageToUse = Resources.fa_exchange_24;
                }

                gridView.Columns["FromValue"].WrapText = true;
                gridView.Columns["ToValue"].WrapText = true;

                // Groups by GroupExpression, newest-sorting value first; Format "{1}" shows only
                // the group value in the header.
                var groupDesc = new GroupDescriptor(new SortDescriptor("GroupExpression", ListSortDirection.Descending)) { Format = "{1}" };
                gridView.MasterTemplate.GroupDescriptors.Add(groupDesc);
                gridView.MasterTemplate.ShowColumnHeaders = true;
            }

            // Removing before adding leaves exactly one handler however many times LoadChanges
            // runs.
            gridView.GroupSummaryEvaluate -= radGridView1_GroupSummaryEvaluate1;
            gridView.GroupSummaryEvaluate += radGridView1_GroupSummaryEvaluate1;

            // Runs before binding and changes the list's items in place, so the grid shows
            // descriptions instead of raw enum values.
            MapEnumToDescription(list);

            gridView.MasterTemplate.DataSource = list;
        }

        private void MapEnumToDescription(ChangeHistoryList list)
        {
            // No mapping supplied means every value stays as stored.
            if (_enumToDescriptionMapping.IsNullOrEmpty())
            {
                return;
            }

            list.ForEach(x =>
            {
                if (_enumToDescriptionMapping.ContainsKey(x.FieldName))
                {
                    var enumType = _enumToDescriptionMapping[x.FieldName];
                    x.FromValue = EnumExtensions.ValueToDescription(enumType, x.FromValue);
                    x.ToValue = EnumExtensions.ValueToDescription(enumType, x.ToValue);
                }
            });
        }

        private void btnPrint_PrintClick(object sender, EventArgs e)
        {
            // The title label text, such as "Edit History for …", becomes the printed heading.
            this.ExecuteLongOperation(() => RadGridViewHelper.PrintGrid(this, gridView, _lblTitle.Text, ReportPrinter.TitleAlign.Center));
        }

        private void btnPrint_ExportCSVClick(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() => gridView.ExportToCSV(_lblTitle.Text));
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void radGridView1_GroupSummaryEvaluate1(object sender, GroupSummaryEvaluationEventArgs e)
        {
            // Wraps the header to the grid width less 8 px, capped at 200 px tall; a header that
            // wraps to two 13 px lines gives 26 + 8 = 34 px.
            Size stringSize = TextRenderer.MeasureText(e.Group.Header, gridView.GridViewElement.GroupPanelElement.Font,
                new Size(gridView.Width - 8, 200), TextFormatFlags.WordBreak);

            e.Group.GroupRow.Height = stringSize.Height + 8;
        }

        private void gridView_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            // get the grid row from RowElement  
            GridViewRowInfo viewRow = e.RowElement.RowInfo;

            // measure cell height for the "From" cell
            Size fromStringSize = TextRenderer.MeasureText((string)viewRow.Cells["FromValue"].Value, this.gridView.Font,
                new Size(gridView.Columns["FromValue"].Width - 8, 200), TextFormatFlags.WordBreak);

            // measure cell height for the "To" cell
            Size toStringSize = TextRenderer.MeasureText((string)viewRow.Cells["ToValue"].Value, this.gridView.Font,
                new Size(gridView.Columns["ToValue"].Width - 8, 200), TextFormatFlags.WordBreak);

            // get the max measured height from all cells  
            int height = Math.Max(fromStringSize.Height, toStringSize.Height);

            // 16 px is treated as one line of text, so single-line rows keep their default height;
            // with From at 13 px and To at 39 px, the row becomes 47 px.
            if (height > 16)
            {
                // set the row's height to fit cells  
                viewRow.Height = height + 8;
            }
        }

        private void cboTimeRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_loaded)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    // Index 0 is "Last 6 Months"; any other index ("All") uses a fixed early start
                    // date.
                    var startDate = cboTimeRange.SelectedIndex == 0 ? DateTime.Today.AddMonths(-6) : new DateTime(2000, 1, 1);
                    var changeHistoryList = ChangeHistoryList.Get(_objectType, _objectGuid, _includeChild, _excludeTypes, startDate);
                    LoadChanges(changeHistoryList);
                }
                catch (Exception ex)
                {
                    // On failure the grid keeps whatever list it was last bound to.
                    ExceptionDialog.DisplayException(ex, this);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void gridView_CellMouseMove(object sender, MouseEventArgs e)
        {
            // Only the import-log column holds an Image, so only those cells get the click
            // handler, hand cursor and tooltip; removing before adding stops repeated mouse moves
            // from stacking handlers.
            var cell = (GridCellElement)sender;
            if (cell.Value is Image)
            {
                cell.Click -= importLog_Click;
                cell.Click += importLog_Click;
                gridView.Cursor = Cursors.Hand;
                cell.ToolTipText = "Click to open Import Log Details for this change.";
            }
            else
            {
                gridView.Cursor = Cursors.Default;
            }
        }

        private void importLog_Click(object sender, EventArgs e)
        {
            var cell = (GridCellElement)sender;
            var changeHistoryInfo = (ChangeHistoryInfo)cell.RowInfo.DataBoundItem;


            // Both a null and an empty import-log GUID mean that no log is linked, so the click
            // does nothing.
            if (changeHistoryInfo.ImportLogGuid != null)
            {

                if (changeHistoryInfo.ImportLogGuid.Value != Guid.Empty)
                {
                    var importLogDialog = new ImportLogDetailDialog();
                    importLogDialog.Show(this, ImportLog.Get(changeHistoryInfo.ImportLogGuid.Value));
                }
            }
        }

        #region Designer

        /// <summary>
        /// Disposes designer-held components before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column headers start hidden and LoadChanges turns them on once its columns exist;
        /// editing, adding and deleting rows are all disabled here.
        /// </summary>
        private void InitializeComponent()
        {
            var tableViewDefinition = new TableViewDefinition();
            this._lblTitle = new Label();
            this.pnlData = new Panel();
            this.gridView = new RadGridView();
            this.btnPrint = new PrintExportButton();
            this.btnClose = new RadButton();
            this.cboTimeRange = new ComboBox();
            this.lblSort = new Label();
            this.contentPanel.SuspendLayout();
            this.pnlData.SuspendLayout();
            ((ISupportInitialize)(this.gridView)).BeginInit();
            ((ISupportInitialize)(this.gridView.MasterTemplate)).BeginInit();
            ((ISupportInitialize)(this.btnPrint)).BeginInit();
            ((ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.cboTimeRange);
            this.contentPanel.Controls.Add(this.lblSort);
            this.contentPanel.Controls.Add(this.btnClose);
            this.contentPanel.Controls.Add(this.btnPrint);
            this.contentPanel.Controls.Add(this.pnlData);
            this.contentPanel.Controls.Add(this._lblTitle);
            this.contentPanel.Size = new Size(752, 368);
            // 
            // _lblTitle
            // 
            this._lblTitle.AutoSize = false;
            this._lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTitle.Location = new System.Drawing.Point(12, 8);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new Size(460, 17);
            this._lblTitle.TabIndex = 0;
            this._lblTitle.Text = "label1";
            this._lblTitle.UseMnemonic = false;
            this._lblTitle.AutoEllipsis = true;
            // 
            // pnlData
            // 
            this.pnlData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlData.Controls.Add(this.gridView);
            this.pnlData.Location = new System.Drawing.Point(12, 33);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new Size(731, 286);
            this.pnlData.TabIndex = 1;
            // 
            // gridView
            // 
            this.gridView.Dock = DockStyle.Fill;
            this.gridView.EnableKeyMap = true;
            this.gridView.Location = new System.Drawing.Point(0, 0);
            this.gridView.MasterTemplate.AllowAddNewRow = false;
            this.gridView.MasterTemplate.AllowAutoSizeColumns = false;
            this.gridView.MasterTemplate.AllowDeleteRow = false;
            this.gridView.MasterTemplate.AllowEditRow = false;
            this.gridView.MasterTemplate.AutoExpandGroups = true;
            this.gridView.MasterTemplate.AutoGenerateColumns = false;
            this.gridView.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            this.gridView.MasterTemplate.ShowColumnHeaders = false;
            this.gridView.MasterTemplate.ShowRowHeaderColumn = false;
            this.gridView.MasterTemplate.ViewDefinition = tableViewDefinition;
            this.gridView.Name = "gridView";
            this.gridView.ShowGroupPanel = false;
            this.gridView.Size = new Size(731, 286);
            this.gridView.StandardTab = true;
            this.gridView.TabIndex = 0;
            this.gridView.RowFormatting += new RowFormattingEventHandler(this.gridView_RowFormatting);
            this.gridView.CellMouseMove += new CellMouseMoveEventHandler(this.gridView_CellMouseMove);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPrint.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnPrint.Image = Resources.print;
            this.btnPrint.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Location = new System.Drawing.Point(697, 5);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(46, 24);
            this.btnPrint.TabIndex = 16;
            this.btnPrint.Text = "Print";
            this.btnPrint.PrintClick += new EventHandler(this.btnPrint_PrintClick);
            this.btnPrint.ExportCSVClick += new EventHandler(this.btnPrint_ExportCSVClick);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.Location = new System.Drawing.Point(668, 324);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 28);
            this.btnClose.TabIndex = 17;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // cboTimeRange
            // 
            this.cboTimeRange.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cboTimeRange.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboTimeRange.FormattingEnabled = true;
            this.cboTimeRange.Items.AddRange(new object[] {
            "Last 6 Months",
            "All"});
            this.cboTimeRange.Location = new System.Drawing.Point(554, 6);
            this.cboTimeRange.Name = "cboTimeRange";
            this.cboTimeRange.Size = new Size(135, 21);
            this.cboTimeRange.TabIndex = 18;
            this.cboTimeRange.SelectedIndexChanged += new EventHandler(this.cboTimeRange_SelectedIndexChanged);
            // 
            // lblSort
            // 
            this.lblSort.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblSort.AutoSize = true;
            this.lblSort.Location = new System.Drawing.Point(454, 10);
            this.lblSort.Name = "lblSort";
            this.lblSort.Size = new Size(94, 13);
            this.lblSort.TabIndex = 19;
            this.lblSort.Text = "View Time Range:";
            // 
            // ChangeHistoryDialog
            // 
            this.Caption = "Change Log";
            this.ClientSize = new Size(764, 424);
            this.Name = "ChangeHistoryDialog";
            this.Text = "Change Log";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.pnlData.ResumeLayout(false);
            ((ISupportInitialize)(this.gridView.MasterTemplate)).EndInit();
            ((ISupportInitialize)(this.gridView)).EndInit();
            ((ISupportInitialize)(this.btnPrint)).EndInit();
            ((ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
