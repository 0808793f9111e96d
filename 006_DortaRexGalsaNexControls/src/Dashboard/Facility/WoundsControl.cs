/*
 * A dashboard panel that lists wounds for the current organization and cart in a grid, with
 * Assessment and View/Edit buttons below it. ReloadData fetches through GetData, binds the list
 * and refreshes the count that GetDataMeasure reports. The buttons follow grid selection, and each
 * one acts on the first selected row inside ExecuteLongOperation. An OK result from either dialog
 * triggers a full reload, so the grid shows what was just saved.
 */
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement;
using DortaRex.GalsaNex.Controls.Util;
using Telerik.WinControls.UI;
using System;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    /// <summary>
    /// Control responsible for showing wounds
    /// </summary>
    public class WoundsControl : BaseDashboardControl
    {
        private IContainer components;
        /// <summary>
        /// This holds the wound rows. Its Grid is exposed through Grid, and its DataSource is read
        /// to get the count.
        /// </summary>
        private GridControls.WoundsListControl lstRecords;
        private Panel pnlSummary;
        private RadButton btnAddAssessment;
        private RadButton btnViewEdit;

        public override object Grid => lstRecords.Grid;

        #region " Constructor "
        public WoundsControl()
        {
            InitializeComponent();
            // This subscription keeps the two buttons in step with the selection. Without it they
            // would stay disabled, as set in InitializeComponent.
            lstRecords.Grid.SelectionChanged += (s, e) => UpdateStateOfControls();
        }
        #endregion

        /// <summary>
        /// Returns the row count of the bound list, or 0 while nothing is bound yet.
        /// </summary>
        public override object GetDataMeasure()
        {
            var data = lstRecords.DataSource;
            return data?.Count ?? 0;
        }

        public override void ReloadData()
        {
            ReloadData(GetData());
        }

        /// <summary>
        /// newData must be a PatientWoundInfoList, such as the one GetData returns; any other type
        /// makes the cast throw.
        /// </summary>
        public override void ReloadData(object newData)
        {
            lstRecords.DataSource = (PatientWoundInfoList)newData;
            UpdateDataMeasure();
        }

        public override object GetData()
        {
            return PatientWoundInfoList.GetForCartWithLastResults(Organization.OrganizationGUID, CartGuid, false);
        }

        void UpdateStateOfControls()
        {
            // Both buttons share one condition: they are enabled only when at least one row is
            // selected.
            btnAddAssessment.Enabled = btnViewEdit.Enabled = lstRecords.Grid.SelectedRows.Count > 0;
        }

        private void AddAssessment(object sender, System.EventArgs e)
        {
            this.ExecuteLongOperation(() =>
            {
                // The selection is checked again here because the click runs through
                // ExecuteLongOperation; the row's bound item must also be a PatientWoundInfo.
                if(lstRecords.Grid.SelectedRows.Count > 0 && lstRecords.Grid.SelectedRows[0].DataBoundItem is PatientWoundInfo patientWound)
                {
                    using (var dialog = new AddWoundAssessmentDialog(patientWound.ResidentName, patientWound.Description, patientWound.Id))
                    {
                        if (dialog.ShowDialog(ParentForm) == DialogResult.OK)
                            ReloadData();
                    }
                }
                
            });
        }

        private void ViewEditWound(object sender, System.EventArgs e)
        {
            this.ExecuteLongOperation(() =>
            {
                if (lstRecords.Grid.SelectedRows.Count > 0 && lstRecords.Grid.SelectedRows[0].DataBoundItem is PatientWoundInfo patientWoundInfo)
                {
                    // The grid row holds only summary info, so the full wound is loaded by Id and
                    // handed to the edit dialog.
                    var patientWound = Objects.Business.PatientWound.Get(patientWoundInfo.Id);
                    using (var dialog = new AddWoundDialog(patientWound, patientWoundInfo.ResidentName, false))
                    {
                        if (dialog.ShowDialog(ParentForm) == DialogResult.OK)
                        {
                            // ApplyEdit is called before Save, and only after OK; on Cancel
                            // nothing is saved and the grid is not reloaded.
                            patientWound.ApplyEdit();
                            patientWound.Save();

                            ReloadData();
                        }
                            
                    }
                }

            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both buttons start disabled, and the list starts unbound, so
        /// GetDataMeasure returns 0 until the first reload.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstRecords = new GridControls.WoundsListControl();
            this.pnlSummary = new Panel();
            this.btnAddAssessment = new RadButton();
            this.btnViewEdit = new RadButton();
            ((ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlSummary.SuspendLayout();
            ((ISupportInitialize)(this.btnAddAssessment)).BeginInit();
            ((ISupportInitialize)(this.btnViewEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // cbDate
            // 
            this.cbDate.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.FitToAvailableSize;
            // 
            // pnlBottom
            // 
            this.pnlBottom.AutoSize = true;
            this.pnlBottom.Controls.Add(this.pnlSummary);
            this.pnlBottom.Location = new System.Drawing.Point(0, 549);
            this.pnlBottom.Size = new System.Drawing.Size(700, 31);
            // 
            // pnlSummary
            // 
            this.pnlSummary.Controls.Add(this.btnAddAssessment);
            this.pnlSummary.Controls.Add(this.btnViewEdit);
            this.pnlSummary.Dock = DockStyle.Bottom;
            this.pnlSummary.Location = new System.Drawing.Point(0, 0);
            this.pnlSummary.Name = "pnlSummary";
            this.pnlSummary.Size = new System.Drawing.Size(700, 31);
            this.pnlSummary.TabIndex = 1;
            // 
            // btnAddAssessment
            // 
            this.btnAddAssessment.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAddAssessment.Location = new System.Drawing.Point(532, 4);
            this.btnAddAssessment.Name = "btnRecordAssessment";
            this.btnAddAssessment.Size = new System.Drawing.Size(80, 23);
            this.btnAddAssessment.TabIndex = 0;
            this.btnAddAssessment.Text = "Assessment...";
            this.btnAddAssessment.Click += new EventHandler(this.AddAssessment);
            this.btnAddAssessment.Enabled = false;
            // 
            // btnViewEdit
            // 
            this.btnViewEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnViewEdit.Location = new System.Drawing.Point(618, 4);
            this.btnViewEdit.Name = "btnViewEdit";
            this.btnViewEdit.Size = new System.Drawing.Size(80, 23);
            this.btnViewEdit.TabIndex = 0;
            this.btnViewEdit.Text = "View/Edit...";
            this.btnViewEdit.Click += new EventHandler(this.ViewEditWound);
            this.btnViewEdit.Enabled = false;
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.lstRecords);
            // 
            // lstRecords
            // 
            this.lstRecords.DataSource = null;
            this.lstRecords.Dock = DockStyle.Fill;
            this.lstRecords.Location = new System.Drawing.Point(0, 0);
            this.lstRecords.Name = "lstRecords";
            this.lstRecords.Size = new System.Drawing.Size(400, 360);
            this.lstRecords.TabIndex = 0;
            // 
            // WoundsControl
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Dock = DockStyle.Fill;
            this.Caption = "Wounds";
            this.IsFilterable = false;
            this.IsReloadable = true;
            this.IsPrintable = true;
            this.IsSimpleCaption = true;
            this.Name = "WoundsControl";
            ((ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlSummary.ResumeLayout(false);
            ((ISupportInitialize)(this.btnAddAssessment)).EndInit();
            ((ISupportInitialize)(this.btnViewEdit)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
