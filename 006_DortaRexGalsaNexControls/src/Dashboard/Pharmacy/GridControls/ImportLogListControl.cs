/*
 * Shows import log records in a grid, colouring each row by its error flags and opening a detail
 * dialog for the selected record. InitializeGridView builds the columns and hooks the formatting
 * and command-click handlers. The row handler shares one bold font and one regular font across all
 * rows, and Dispose releases both. The IsEventInterface setter switches between the Resident
 * column and the Type column, so it depends on those two columns already having been created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls
{
    /// <summary>
    /// A list control for ImportLogList data. Each row is bound to an ImportLogInfo.
    /// </summary>
    public class ImportLogListControl : BaseControls.BaseListControl<ImportLogList, ImportLogInfo>
    {
        /// <summary>
        /// Kept so that IsEventInterface can toggle visibility later. Both fields are assigned only
        /// in InitializeGridView.
        /// </summary>
        private GridViewTextBoxColumn _patientColumn;
        private GridViewTextBoxColumn _importTypColumn;
        /// <summary>
        /// Created lazily from the first formatted row's font, shared by every row, and released in
        /// Dispose.
        /// </summary>
        private Font _boldFont;
        private Font _regularFont;

        private System.ComponentModel.IContainer components = null;

        public ImportLogListControl() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only. Exactly one of the two columns is visible: true shows Resident and hides
        /// Type, false does the opposite.
        /// </summary>
        public bool IsEventInterface
        {
            set
            {
                _patientColumn.IsVisible = value;
                _importTypColumn.IsVisible = !value;
            }
        }

        protected override void InitializeGridView(Telerik.WinControls.UI.RadGridView gridView)
        {
            // Columns appear left to right in the order they are added. Each is bound by field
            // name to the ImportLogInfo property of the same name.
            RadGridViewHelper.AddGridDateTimeColumn(gridView, typeof(DateTime), "ImportDateTime", "Date/Time", 80, true, null);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(String), "ImportDuration", "Duration", 50, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(String), "FacilityName", "Facility", 100, true);
            _patientColumn = RadGridViewHelper.AddGridTextColumn(gridView, typeof(String), "Patient", "Resident", 150, true);
            _importTypColumn = RadGridViewHelper.AddGridTextColumn(gridView, typeof(String), "ImportType", "Type", 50, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(String), "ChangeSummary", "Changes Made", 100, true);
            // Every click in this details column is routed to gridView_CommandCellClick, which is
            // attached below.
            GridViewCommandColumn details = new GridViewCommandColumn("DetailsButtonTitle");
            details.HeaderText = "";
            details.MaxWidth = 60;
            gridView.Columns.Add(details);
            gridView.CommandCellClick += gridView_CommandCellClick;
            gridView.RowFormatting += gridView_RowFormatting;

            gridView.MasterTemplate.ShowColumnHeaders = true;
            gridView.AllowSearchRow = true;
        }

        /// <summary>
        /// Every branch sets both colour and font, so a row element that now shows a different
        /// record does not keep the previous record's styling.
        /// </summary>
        private void gridView_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            if (e.RowElement != null && e.RowElement.RowInfo.DataBoundItem is ImportLogInfo)
            {
                ImportLogInfo rec = (ImportLogInfo)e.RowElement.RowInfo.DataBoundItem;

                // The two fonts are always created together, which is why Dispose checks only
                // _boldFont before releasing both.
                if (_boldFont == null)
                {
                    _boldFont = new Font(e.RowElement.Font, FontStyle.Bold);
                    _regularFont = new Font(e.RowElement.Font, FontStyle.Regular);
                }
                // App errors take precedence (red and bold), then data errors (red, regular
                // weight), and otherwise black, regular weight.
                if (rec.HasAppErrors)
                {
                    e.RowElement.ForeColor = System.Drawing.Color.Red;
                    e.RowElement.Font = _boldFont;
                }
                else if (rec.HasDataErrors)
                {
                    e.RowElement.ForeColor = System.Drawing.Color.Red;
                    e.RowElement.Font = _regularFont;
                }
                else
                {
                    e.RowElement.ForeColor = System.Drawing.Color.Black;
                    e.RowElement.Font = _regularFont;
                }
            }
        }

        /// <summary>
        /// Acts on the first selected row, not on the row carried by the event args. It reloads the
        /// full ImportLog by Guid and shows a message when nothing is found.
        /// </summary>
        private void gridView_CommandCellClick(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (this.Grid.SelectedRows.Count > 0 && this.Grid.SelectedRows[0].DataBoundItem is ImportLogInfo)
                {
                    ImportLog importLog = ImportLog.Get((this.Grid.SelectedRows[0].DataBoundItem as ImportLogInfo).Guid);
                    if (importLog != null)
                    {
                        ImportLogDetailDialog detailDialog = new ImportLogDetailDialog();
                        detailDialog.Show(this.ParentForm, importLog);
                    }
                    else
                    {
                        MessageBoxOK.ShowMessageBox("Not Found", "No details found.", this.ParentForm);
                    }
                }
            }
            finally
            {
                // Runs even when ImportLog.Get throws, so the wait cursor is never left on.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Gives the base class only ChangeSummary for each entity.
        /// </summary>
        protected override IList<string> GetValues(ImportLogInfo entity)
        {
            IList<String> items = new List<String>();
            items.Add(entity.ChangeSummary);
            return items;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Both fonts exist or neither does, since the row handler creates them as a pair.
            if (disposing && _boldFont != null)
            {
                _boldFont.Dispose();
                _regularFont.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
