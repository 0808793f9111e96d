/*
 * Shows a read-only grid of a treatment's suspension periods, with start, end, reason, contact and
 * suspension time for each. Callers set MedicationDescription to fill the caption and Suspensions
 * to bind the list, and the sort added in the constructor puts the latest start first whatever
 * order the list arrives in.
 */
using System.ComponentModel;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
public class SuspendMedicationHistoryDialog : BaseForms.SkinnedFormBase
    {
        #region Constants and Fields

        private const string DialogCaptionFormat = "Suspend History for: {0}";

        private System.ComponentModel.IContainer components;

        private RadButton btnOK;
        private RadGridView gridHistory;
        #endregion

        #region Properties

        /// <summary>
        /// Write-only; binding a new list replaces the old one while the constructor's sort
        /// descriptor stays in place.
        /// </summary>
        public TreatmentSuspensionList Suspensions
        {
            set
            {
                this.gridHistory.DataSource = value;
            }
        }

        public string MedicationDescription
        {
            set
            {
                this.Caption = string.Format(DialogCaptionFormat, value);
            }
        }
        #endregion

        #region Constructors and Destructors

        public SuspendMedicationHistoryDialog()
        {
            this.InitializeComponent();

            // Runs after InitializeComponent, once the grid's columns have been created.
            ControlsCommon.FixGridDateFormats(this.gridHistory, DateFormat.ShortDateTimeFormat);

            // Sort descendng by StartDateTime
            SortDescriptor s = new SortDescriptor();
            // Matches the FieldName of the first date column in InitializeComponent.
            s.PropertyName = "StartDateTime";
            s.Direction = ListSortDirection.Descending;
            this.gridHistory.MasterTemplate.SortDescriptors.Add(s);
        }
        #endregion

        #region methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn2 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn3 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
this.btnOK = new Telerik.WinControls.UI.RadButton();
this.gridHistory = new Telerik.WinControls.UI.RadGridView();

this.contentPanel.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.gridHistory)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.gridHistory.MasterTemplate)).BeginInit();
this.SuspendLayout();

this.contentPanel.Controls.Add(this.gridHistory);
this.contentPanel.Controls.Add(this.btnOK);
this.contentPanel.Size = new System.Drawing.Size(718, 244);

this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
this.btnOK.ForeColor = System.Drawing.SystemColors.ControlText;
this.btnOK.Location = new System.Drawing.Point(609, 213);
this.btnOK.Name = "btnOK";
this.btnOK.Size = new System.Drawing.Size(102, 23);
this.btnOK.TabIndex = 1;
this.btnOK.Text = "OK";

this.gridHistory.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
this.gridHistory.Location = new System.Drawing.Point(11, 3);
this.gridHistory.MasterTemplate.AllowAddNewRow = false;
this.gridHistory.MasterTemplate.AllowCellContextMenu = false;
this.gridHistory.MasterTemplate.AllowColumnChooser = false;
this.gridHistory.MasterTemplate.AllowColumnHeaderContextMenu = false;
this.gridHistory.MasterTemplate.AllowColumnReorder = false;
this.gridHistory.MasterTemplate.AllowDeleteRow = false;
this.gridHistory.MasterTemplate.AllowDragToGroup = false;
this.gridHistory.MasterTemplate.AllowEditRow = false;
this.gridHistory.MasterTemplate.AllowRowResize = false;
gridViewDateTimeColumn1.FieldName = "StartDateTime";
gridViewDateTimeColumn1.FormatString = "{0:M/d/yyyy h:mm tt}";
gridViewDateTimeColumn1.HeaderText = "Start Date Time";
gridViewDateTimeColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
gridViewDateTimeColumn1.MinWidth = 50;
gridViewDateTimeColumn1.Name = "StartDateTime";
gridViewDateTimeColumn1.ReadOnly = true;
gridViewDateTimeColumn1.Width = 130;
gridViewDateTimeColumn2.FieldName = "EndDateTime";
gridViewDateTimeColumn2.FormatString = "{0:M/d/yyyy h:mm tt}";
gridViewDateTimeColumn2.HeaderText = "End Date Time";
gridViewDateTimeColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
gridViewDateTimeColumn2.MinWidth = 50;
gridViewDateTimeColumn2.Name = "EndDateTime";
gridViewDateTimeColumn2.ReadOnly = true;
gridViewDateTimeColumn2.Width = 130;
gridViewTextBoxColumn1.FieldName = "Reason";
gridViewTextBoxColumn1.HeaderText = "Reason";
gridViewTextBoxColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
gridViewTextBoxColumn1.MinWidth = 50;
gridViewTextBoxColumn1.Name = "Reason";
gridViewTextBoxColumn1.ReadOnly = true;
gridViewTextBoxColumn1.Width = 207;
gridViewTextBoxColumn2.FieldName = "ContactName";
gridViewTextBoxColumn2.HeaderText = "Contact";
gridViewTextBoxColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
gridViewTextBoxColumn2.MinWidth = 50;
gridViewTextBoxColumn2.Name = "ContactName";
gridViewTextBoxColumn2.ReadOnly = true;
gridViewTextBoxColumn2.Width = 100;
gridViewDateTimeColumn3.FieldName = "SuspensionDateTime";
gridViewDateTimeColumn3.FormatString = "{0:M/d/yyyy h:mm tt}";
gridViewDateTimeColumn3.HeaderText = "Suspension  Date Time";
gridViewDateTimeColumn3.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
gridViewDateTimeColumn3.MinWidth = 50;
gridViewDateTimeColumn3.Name = "SuspensionDateTime";
gridViewDateTimeColumn3.ReadOnly = true;
gridViewDateTimeColumn3.Width = 130;
this.gridHistory.MasterTemplate.Columns.Add(gridViewDateTimeColumn1);
this.gridHistory.MasterTemplate.Columns.Add(gridViewDateTimeColumn2);
this.gridHistory.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
this.gridHistory.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
this.gridHistory.MasterTemplate.Columns.Add(gridViewDateTimeColumn3);
this.gridHistory.MasterTemplate.ShowRowHeaderColumn = false;
this.gridHistory.Name = "gridHistory";
this.gridHistory.ReadOnly = true;
this.gridHistory.ShowGroupPanel = false;
this.gridHistory.Size = new System.Drawing.Size(700, 204);
this.gridHistory.TabIndex = 0;
this.gridHistory.Text = "radGridView1";

this.AcceptButton = this.btnOK;
this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.Caption = "Suspend History for: ";
this.ClientSize = new System.Drawing.Size(730, 300);
this.Name = "SuspendMedicationHistoryDialog";
this.Text = "Suspend History for: ";
this.contentPanel.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.gridHistory.MasterTemplate)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.gridHistory)).EndInit();
this.ResumeLayout(false);


        }

        #endregion
    }
}
