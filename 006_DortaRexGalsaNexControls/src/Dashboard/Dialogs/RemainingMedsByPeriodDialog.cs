/*
 * Shows a read-only grid of pick-list items for one med pass period, grouped by patient, under a
 * label with the period and the number of items left. The form stays on top, and a user close only
 * hides it. This lets the same instance be shown again and refilled by calling
 * RemainingMedsByPeriod with a new list. Each refill clears the rows, but the columns and grouping
 * are built only once.
 */
namespace DortaRex.GalsaNex.Controls.Dashboard.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using Telerik.WinControls.UI;

    using GalsaNex.Controls.BaseForms;
    using GalsaNex.Controls.Util;
    using GalsaNex.Objects.Business;
    using GalsaNex.Objects.Dashboard;
    using GalsaNex.Objects.Dashboard.Helper;

    public class RemainingMedsByPeriodDialog : SkinnedFormBase
    {
        /// <summary>
        /// Filled with the period's text and the list count, so a list of 3 items gives the period
        /// text followed by "- 3 remaining".
        /// </summary>
        private const string captionTemplate = @"{0} - {1} remaining";

        private System.ComponentModel.IContainer components;
        private RadGridView gridViewRemainingMeds;
        private RadTitleBar _titleBar;
        private System.Windows.Forms.Label lblMedPassProgress;

        public RemainingMedsByPeriodDialog()
        {
            this.InitializeComponent();
            base.TopMost = true;
        }

        /// <summary>
        /// Rejects a null list before any control is touched. An empty list is allowed and shows a
        /// count of 0 with no rows.
        /// </summary>
        public void RemainingMedsByPeriod(Objects.Dashboard.Enum.MedPassPeriod period, List<PickListItem> list)
        {
            if (list == null)
            {
                throw new ArgumentNullException(@"list");
            }

            this.InitializeControls(period, list);
        }

        private void InitializeControls(Objects.Dashboard.Enum.MedPassPeriod period, List<PickListItem> list)
        {
            this.lblMedPassProgress.Text = string.Format(captionTemplate
                , MedPassPeriodHelper.ToString(period)
                , list.Count);

            // Rows are added between BeginUpdate and EndUpdate so the grid refreshes once, not
            // once per row.
            this.gridViewRemainingMeds.BeginUpdate();

            this.InitializeGridView(this.gridViewRemainingMeds);

            foreach (PickListItem item in list)
            {
                GridViewDataRowInfo row = new GridViewDataRowInfo(this.gridViewRemainingMeds.MasterView);
                // These cell names must match the column names added in InitializeGridView.
                row.Cells[@"PatientFullName"].Value = item.PatientFullName;
                row.Cells[@"Description"].Value = item.Description;
                row.Cells[@"ScheduledDateTime"].Value = item.Time;
                this.gridViewRemainingMeds.Rows.Add(row);
            }

            this.gridViewRemainingMeds.EndUpdate();
            // After a refill no row is current and the view is scrolled back to the top.
            this.gridViewRemainingMeds.CurrentRow = null;
            this.gridViewRemainingMeds.TableElement.VScrollBar.Value = 0;
        }

        private void InitializeGridView(RadGridView gridView)
        {
            gridView.MasterTemplate.Rows.Clear();

            // Columns exist only after the first call, so this guard stops later refills from
            // adding duplicate columns and a second group descriptor.
            if (gridView.MasterTemplate.Columns.Count == 0)
            {
                RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), @"PatientFullName", @"Full Name", 100, true);
                RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), @"Description", @"Description", 330, true);
                RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), @"ScheduledDateTime", @"Scheduled Time", 200, true);

                Telerik.WinControls.Data.GroupDescriptor group = new Telerik.WinControls.Data.GroupDescriptor();
                // Groups rows by patient name in ascending order; the designer's AutoExpandGroups
                // setting keeps each group open.
                group.GroupNames.Add(@"PatientFullName", System.ComponentModel.ListSortDirection.Ascending);
                group.Format = @"{1}";

                gridView.MasterTemplate.GroupDescriptors.Add(group);
                gridView.MasterTemplate.ReadOnly = true;
            }
        }

        /// <summary>
        /// Only a close started by the user becomes a hide; closes for any other reason go ahead as
        /// usual.
        /// </summary>
        private void OnDialogClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancel the FormClosing event so that the event 
                // handlers for the form will not fire
                e.Cancel = true;

                // Hide the form
                this.Hide();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            TableViewDefinition tableViewDefinition1 = new TableViewDefinition();
            this._titleBar = new RadTitleBar();
            this.gridViewRemainingMeds = new RadGridView();
            this.lblMedPassProgress = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._titleBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRemainingMeds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRemainingMeds.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblMedPassProgress);
            this.contentPanel.Controls.Add(this.gridViewRemainingMeds);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(8, 44, 8, 12);
            this.contentPanel.Size = new System.Drawing.Size(588, 444);
            // 
            // _titleBar
            // 
            this._titleBar.BackColor = System.Drawing.Color.Transparent;
            this._titleBar.Dock = System.Windows.Forms.DockStyle.Top;
            this._titleBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._titleBar.ForeColor = System.Drawing.Color.White;
            this._titleBar.Location = new System.Drawing.Point(6, 2);
            this._titleBar.Margin = new System.Windows.Forms.Padding(0);
            this._titleBar.Name = "_titleBar";
            this._titleBar.Size = new System.Drawing.Size(488, 38);
            this._titleBar.TabIndex = 27;
            this._titleBar.TabStop = false;
            this._titleBar.Text = "Remaining meds";
            this._titleBar.ThemeName = "GalsaNex_Theme";
            // 
            // gridViewRemainingMeds
            // 
            this.gridViewRemainingMeds.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.gridViewRemainingMeds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridViewRemainingMeds.EnableKeyMap = true;
            this.gridViewRemainingMeds.Location = new System.Drawing.Point(8, 44);
            // 
            // 
            // 
            this.gridViewRemainingMeds.MasterTemplate.AllowAddNewRow = false;
            this.gridViewRemainingMeds.MasterTemplate.AllowAutoSizeColumns = false;
            this.gridViewRemainingMeds.MasterTemplate.AllowDeleteRow = false;
            this.gridViewRemainingMeds.MasterTemplate.AllowEditRow = false;
            this.gridViewRemainingMeds.MasterTemplate.AllowMultiColumnSorting = false;
            this.gridViewRemainingMeds.MasterTemplate.AutoExpandGroups = true;
            this.gridViewRemainingMeds.MasterTemplate.AutoGenerateColumns = false;
            this.gridViewRemainingMeds.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            this.gridViewRemainingMeds.MasterTemplate.ShowColumnHeaders = false;
            this.gridViewRemainingMeds.MasterTemplate.ShowRowHeaderColumn = false;
            this.gridViewRemainingMeds.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gridViewRemainingMeds.Name = "gridViewRemainingMeds";
            // 
            // 
            // 
            this.gridViewRemainingMeds.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 44, 240, 150);
            this.gridViewRemainingMeds.ShowGroupPanel = false;
            this.gridViewRemainingMeds.Size = new System.Drawing.Size(572, 388);
            this.gridViewRemainingMeds.StandardTab = true;
            this.gridViewRemainingMeds.TabIndex = 32;
            // 
            // lblMedPassProgress
            // 
            this.lblMedPassProgress.AutoSize = true;
            this.lblMedPassProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblMedPassProgress.Location = new System.Drawing.Point(11, 9);
            this.lblMedPassProgress.Name = "lblMedPassProgress";
            this.lblMedPassProgress.Size = new System.Drawing.Size(217, 20);
            this.lblMedPassProgress.TabIndex = 33;
            this.lblMedPassProgress.Text = "9 AM items - 25 remaining";
            // 
            // RemainingMedsByPeriodDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Remaining meds";
            this.MinimumSize = new System.Drawing.Size(200, 300);
            this.ClientSize = new System.Drawing.Size(600, 500);
            this.Name = "RemainingMedsByPeriodDialog";
            this.Text = "Remaining meds";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnDialogClosing);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._titleBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRemainingMeds.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRemainingMeds)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
