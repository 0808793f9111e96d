/*
 * Shows a read-only grid of inventory log entries for one treatment, limited to entries since a
 * start date picked from a time-range box. The public constructors reject an empty treatment id,
 * apply the facility's role-based hiding rule, store the ids and build the controls, then set the
 * title and default range before the first load. RefreshValues queries the logs from startDate,
 * binds them and reads the last-reconciled time from the first entry. The range handler moves
 * startDate and reloads only when the day changes, and print and CSV export reuse the grid and the
 * title.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;


namespace DortaRex.GalsaNex.Controls.Forms {
    public class MedInventoryDialog : BaseForms.SkinnedFormBase {
        private PatientInfo patient;
        private DateTime startDate;
        private readonly Guid treatmentGuid;
        private readonly String treatmentDescription;
        private readonly Guid patientGuid;

        /// <summary>
        /// Only builds the controls; the ids stay empty and no logs are loaded.
        /// </summary>
        protected MedInventoryDialog() {
            InitializeComponent();
        }


        /// <summary>
        /// Runs after the chained constructor has set the title, so the RX code is appended with no
        /// space, e.g. "... - Aspirin" becomes "... - Aspirin(RX: 42)". The warning setup then
        /// repeats, which gives the same result because it resets visibility first.
        /// </summary>
        public MedInventoryDialog(Guid treatmentGuid, String treatmentDescription, string pharmacyRxCode, Guid patientGuid, string giveUnits)
            : this(treatmentGuid, treatmentDescription, patientGuid, giveUnits) {
            if (!String.IsNullOrEmpty(pharmacyRxCode)) {
                lblTitle.Text += String.Format("(RX: {0})", pharmacyRxCode);
            }
            SetupOfflineWarning();
        }

        /// <summary>
        /// Hides the label first, so it shows only when a monitor exists and reports more than zero
        /// pending updates.
        /// </summary>
        private void SetupOfflineWarning() {
            lblWarning.Visible = false;
            if (OfflineMonitor.CurrentMonitor != null &&
                OfflineMonitor.CurrentMonitor.PendingUpdatesCount > 0) {
                lblWarning.Text = "The pending un-sync'd results are not shown here.";
                lblWarning.Visible = true;
            }
        }

        public MedInventoryDialog(Guid treatmentGuid, String treatmentDescription, Guid patientGuid, string giveUnits) {
            if (treatmentGuid == Guid.Empty) {
                throw new ArgumentException("treatmentGuid");
            }
            // Check if user is authorized to view inventory
            if (EnvironmentInfo.CurrentFacility != null) {
                if (EnvironmentInfo.CurrentFacility?.HideInventoryFromRoles != null) {
                    // Blocks the user only when every role flagged IsRole is in the hidden list;
                    // one role outside the list grants access. All returns true on an empty
                    // sequence, so a user with no such roles is blocked whenever the list is set.
                    if (UserIdentity
                            .LoggedInUser.UserWithRoleDetails
                            .RolesDetails.Where(x => x.IsRole == true)
                            .All(x => EnvironmentInfo.CurrentFacility.HideInventoryFromRoles.Contains(x.RoleName)
                            )) {
                        throw new InformationalException("User is not authorized to view inventory.");
                    }
                }
            }
            this.treatmentGuid = treatmentGuid;
            this.treatmentDescription = treatmentDescription;
            this.patientGuid = patientGuid;




            // Must run before any label or the grid is touched below.
            InitializeComponent();
            ControlsCommon.FixGridDateFormats(inventoryLogsGridView, Localization.DateFormat.ShortDateTimeFormat);
            // Caption and value appear only when giveUnits has non-whitespace text.
            lblUnitCaption.Visible = lblUnitForm.Visible = !String.IsNullOrWhiteSpace(giveUnits);
            lblUnitForm.Text = giveUnits;

            InitializeValues();
            RefreshValues();
            SetupOfflineWarning();
        }

        private void InitializeValues() {
            if (patientGuid != Guid.Empty) {
                patient = Util.DataCache.GetPatientInfo(patientGuid);
                lblTitle.Text = string.Format("Inventory History for {0} - {1}",
                                              patient.FirstName + " " + patient.LastName,
                                              treatmentDescription);
            } else {
                lblTitle.Text = string.Format("Inventory History for {0}", treatmentDescription);
            }

            // setup default

            startDate = DateTime.Today.AddDays(-15);
            // Going from -1 to 0 raises SelectedIndexChanged, but the handler computes the same
            // date as startDate and skips reloading, so the RefreshValues call in the constructor
            // does the first load.
            cboTimeRange.SelectedIndex = 0;
        }

        private void RefreshValues() {
            MedInventoryLogs array = MedInventoryLogs.GetTreatmentInventoryLogs(treatmentGuid, startDate);

            inventoryLogsGridView.DataSource = array;
            inventoryLogsGridView.Refresh();
            // Only the first row supplies the reconciled time; an empty result and a null value
            // both show the placeholder.
            if (array.Count > 0) {
                if (array[0].LastReconciledDateTime != null) {
                    lblLastReconciled.Text = array[0].LastReconciledDateTime.Value.ToString(GalsaNex.Controls.Localization.DateFormat.ShortDateTimeFormat);
                } else {
                    lblLastReconciled.Text = "(not yet reconciled)";
                }
            } else {
                lblLastReconciled.Text = "(not yet reconciled)";
            }
        }

        private void CboTimeRangeSelectedIndexChanged(object sender, EventArgs e) {
            try {
                Cursor = Cursors.WaitCursor;
                // Starting from startDate means an index outside 0 to 3, such as -1, leaves the
                // range unchanged.
                DateTime newDate = startDate;

                switch (cboTimeRange.SelectedIndex) {
                    case 0:
                        newDate = DateTime.Today.AddDays(-15);
                        break;
                    case 1:
                        newDate = DateTime.Today.AddDays(-30);
                        break;
                    case 2:
                        newDate = DateTime.Today.AddDays(-90);
                        break;
                    case 3:
                        newDate = DateTime.Today.AddMonths(-6);
                        break;
                }

                // Compares days only. Switching from "Last 15 Days" to "Last 30 Days" moves
                // startDate from today-15 to today-30 and reloads.
                if (newDate.Date != startDate.Date) {
                    startDate = newDate;
                    RefreshValues();
                }
            } catch (Exception ex) {
                ExceptionDialog.DisplayException(ex, this);
            } finally {
                Cursor = Cursors.Default;
            }
        }

        private void BtnPrintClick(object sender, EventArgs e) {
            this.ExecuteLongOperation(() => {
                // The current title, including any patient name and RX code, becomes the printed
                // heading.
                RadGridViewPrintDocument rgvPrintDocument = new RadGridViewPrintDocument(inventoryLogsGridView, this.lblTitle.Text, ReportPrinter.TitleAlign.Left);
                RadGridViewHelper.PrintGrid(this, rgvPrintDocument);
            });
        }

        private void BtnPrintExportCSVClick(object sender, EventArgs e) {
            this.ExecuteLongOperation(() => {
                RadGridViewHelper.ExportToCSV(inventoryLogsGridView, this.lblTitle.Text);
            });
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ComboBox cboTimeRange;
        private System.Windows.Forms.Label lblSort;
        public Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadGridView inventoryLogsGridView;
        private System.Windows.Forms.Label lblLastReconciled;
        private System.Windows.Forms.Label _lblLastReconciled;
        private DortaRex.GalsaNex.Controls.Simple.PrintExportButton btnPrint;
        private System.Windows.Forms.Label lblUnitForm;
        private System.Windows.Forms.Label lblUnitCaption;
        private System.Windows.Forms.Label lblWarning;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each column binds by FieldName to a log property. The order of the time-range items must
        /// match the switch cases in CboTimeRangeSelectedIndexChanged.
        /// </summary>
        private void InitializeComponent() {
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn2 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cboTimeRange = new System.Windows.Forms.ComboBox();
            this.lblSort = new System.Windows.Forms.Label();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.inventoryLogsGridView = new Telerik.WinControls.UI.RadGridView();
            this._lblLastReconciled = new System.Windows.Forms.Label();
            this.lblLastReconciled = new System.Windows.Forms.Label();
            this.btnPrint = new DortaRex.GalsaNex.Controls.Simple.PrintExportButton();
            this.lblUnitCaption = new System.Windows.Forms.Label();
            this.lblUnitForm = new System.Windows.Forms.Label();
            this.lblWarning = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inventoryLogsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inventoryLogsGridView.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblWarning);
            this.contentPanel.Controls.Add(this.lblUnitForm);
            this.contentPanel.Controls.Add(this.lblUnitCaption);
            this.contentPanel.Controls.Add(this.btnPrint);
            this.contentPanel.Controls.Add(this.lblLastReconciled);
            this.contentPanel.Controls.Add(this._lblLastReconciled);
            this.contentPanel.Controls.Add(this.inventoryLogsGridView);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.lblTitle);
            this.contentPanel.Controls.Add(this.cboTimeRange);
            this.contentPanel.Controls.Add(this.lblSort);
            this.contentPanel.Size = new System.Drawing.Size(804, 293);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(6, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(516, 15);
            this.lblTitle.TabIndex = 12;
            this.lblTitle.Text = "Inventory History for [PatName] - [Order]";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.UseMnemonic = false;
            // 
            // cboTimeRange
            // 
            this.cboTimeRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboTimeRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeRange.FormattingEnabled = true;
            this.cboTimeRange.Items.AddRange(new object[] {
            "Last 15 Days",
            "Last 30 Days",
            "Last 90 Days",
            "Last 6 Months"});
            this.cboTimeRange.Location = new System.Drawing.Point(608, 6);
            this.cboTimeRange.Name = "cboTimeRange";
            this.cboTimeRange.Size = new System.Drawing.Size(135, 21);
            this.cboTimeRange.TabIndex = 10;
            this.cboTimeRange.SelectedIndexChanged += new System.EventHandler(this.CboTimeRangeSelectedIndexChanged);
            // 
            // lblSort
            // 
            this.lblSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSort.AutoSize = true;
            this.lblSort.Location = new System.Drawing.Point(508, 10);
            this.lblSort.Name = "lblSort";
            this.lblSort.Size = new System.Drawing.Size(94, 13);
            this.lblSort.TabIndex = 11;
            this.lblSort.Text = "View Time Range:";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(677, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(118, 28);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Close";
            // 
            // inventoryLogsGridView
            // 
            this.inventoryLogsGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.inventoryLogsGridView.AutoScroll = true;
            this.inventoryLogsGridView.BackColor = System.Drawing.Color.White;
            this.inventoryLogsGridView.Cursor = System.Windows.Forms.Cursors.Default;
            this.inventoryLogsGridView.Location = new System.Drawing.Point(10, 33);
            // 
            // 
            // 
            this.inventoryLogsGridView.MasterTemplate.AllowAddNewRow = false;
            this.inventoryLogsGridView.MasterTemplate.AllowCellContextMenu = false;
            this.inventoryLogsGridView.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.inventoryLogsGridView.MasterTemplate.AllowColumnReorder = false;
            this.inventoryLogsGridView.MasterTemplate.AllowDragToGroup = false;
            gridViewDateTimeColumn1.FieldName = "EntryDateTime";
            gridViewDateTimeColumn1.FormatString = "{0:M/d/yy h:mm tt}";
            gridViewDateTimeColumn1.HeaderText = "Entry Date Time";
            gridViewDateTimeColumn1.MaxWidth = 140;
            gridViewDateTimeColumn1.MinWidth = 120;
            gridViewDateTimeColumn1.Name = "EntryDateTime";
            gridViewDateTimeColumn1.Width = 120;
            gridViewTextBoxColumn1.FieldName = "EventType";
            gridViewTextBoxColumn1.HeaderText = "Event Type";
            gridViewTextBoxColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn1.MaxWidth = 140;
            gridViewTextBoxColumn1.MinWidth = 120;
            gridViewTextBoxColumn1.Name = "EventType";
            gridViewTextBoxColumn1.Width = 120;
            gridViewTextBoxColumn2.FieldName = "Amount";
            gridViewTextBoxColumn2.FormatString = "{0:0.0##}";
            gridViewTextBoxColumn2.HeaderText = "Change";
            gridViewTextBoxColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn2.MaxWidth = 100;
            gridViewTextBoxColumn2.MinWidth = 60;
            gridViewTextBoxColumn2.Name = "Amount";
            gridViewTextBoxColumn2.Width = 60;
            gridViewTextBoxColumn3.FieldName = "CurrentQuantity";
            gridViewTextBoxColumn3.FormatString = "{0:0.0##}";
            gridViewTextBoxColumn3.HeaderText = "Resulting count";
            gridViewTextBoxColumn3.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn3.MaxWidth = 200;
            gridViewTextBoxColumn3.MinWidth = 100;
            gridViewTextBoxColumn3.Name = "CurrentQuantity";
            gridViewTextBoxColumn3.Width = 100;
            gridViewTextBoxColumn4.FieldName = "Contact";
            gridViewTextBoxColumn4.HeaderText = "User";
            gridViewTextBoxColumn4.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn4.MaxWidth = 300;
            gridViewTextBoxColumn4.MinWidth = 120;
            gridViewTextBoxColumn4.Name = "Contact";
            gridViewTextBoxColumn4.Width = 120;
            gridViewTextBoxColumn5.FieldName = "Note";
            gridViewTextBoxColumn5.HeaderText = "Note";
            gridViewTextBoxColumn5.Name = "Note";
            gridViewTextBoxColumn5.Width = 200;
            gridViewTextBoxColumn6.FieldName = "Witness";
            gridViewTextBoxColumn6.HeaderText = "Witness";
            gridViewTextBoxColumn6.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn6.MaxWidth = 300;
            gridViewTextBoxColumn6.MinWidth = 90;
            gridViewTextBoxColumn6.Name = "Witness";
            gridViewTextBoxColumn6.Width = 90;
            gridViewTextBoxColumn7.FieldName = "Source";
            gridViewTextBoxColumn7.HeaderText = "Source";
            gridViewTextBoxColumn7.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn7.MaxWidth = 200;
            gridViewTextBoxColumn7.MinWidth = 100;
            gridViewTextBoxColumn7.Name = "Source";
            gridViewTextBoxColumn7.Width = 100;
            gridViewDateTimeColumn2.FieldName = "TimeStamp";
            gridViewDateTimeColumn2.FormatString = "{0:M/d/yy h:mm tt}";
            gridViewDateTimeColumn2.HeaderText = "Server Date/Time";
            gridViewDateTimeColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewDateTimeColumn2.MaxWidth = 200;
            gridViewDateTimeColumn2.MinWidth = 80;
            gridViewDateTimeColumn2.Name = "TimeStamp";
            gridViewDateTimeColumn2.Width = 100;
            gridViewTextBoxColumn8.FieldName = "ImpactedCount";
            gridViewTextBoxColumn8.HeaderText = "Impacted count?";
            gridViewTextBoxColumn8.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn8.MaxWidth = 200;
            gridViewTextBoxColumn8.MinWidth = 100;
            gridViewTextBoxColumn8.Name = "ImpactedCount";
            gridViewTextBoxColumn8.Width = 100;
            this.inventoryLogsGridView.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewDateTimeColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewTextBoxColumn6,
            gridViewTextBoxColumn7,
            gridViewDateTimeColumn2,
            gridViewTextBoxColumn8});
            this.inventoryLogsGridView.MasterTemplate.HorizontalScrollState = Telerik.WinControls.UI.ScrollState.AlwaysShow;
            this.inventoryLogsGridView.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.inventoryLogsGridView.Name = "inventoryLogsGridView";
            this.inventoryLogsGridView.ReadOnly = true;
            this.inventoryLogsGridView.ShowGroupPanel = false;
            this.inventoryLogsGridView.Size = new System.Drawing.Size(785, 211);
            this.inventoryLogsGridView.TabIndex = 14;
            this.inventoryLogsGridView.Text = "radGridView1";
            // 
            // _lblLastReconciled
            // 
            this._lblLastReconciled.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblLastReconciled.AutoSize = true;
            this._lblLastReconciled.Location = new System.Drawing.Point(12, 255);
            this._lblLastReconciled.Name = "_lblLastReconciled";
            this._lblLastReconciled.Size = new System.Drawing.Size(87, 13);
            this._lblLastReconciled.TabIndex = 15;
            this._lblLastReconciled.Text = "Last Reconciled:";
            // 
            // lblLastReconciled
            // 
            this.lblLastReconciled.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLastReconciled.AutoSize = true;
            this.lblLastReconciled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastReconciled.Location = new System.Drawing.Point(106, 255);
            this.lblLastReconciled.Name = "lblLastReconciled";
            this.lblLastReconciled.Size = new System.Drawing.Size(77, 13);
            this.lblLastReconciled.TabIndex = 16;
            this.lblLastReconciled.Text = "MM/dd/yyyy";
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnPrint.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.btnPrint.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Location = new System.Drawing.Point(749, 4);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(46, 24);
            this.btnPrint.TabIndex = 17;
            this.btnPrint.Text = "Print";
            this.btnPrint.PrintClick += new System.EventHandler(this.BtnPrintClick);
            this.btnPrint.ExportCSVClick += new System.EventHandler(this.BtnPrintExportCSVClick);
            // 
            // lblUnitCaption
            // 
            this.lblUnitCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblUnitCaption.AutoSize = true;
            this.lblUnitCaption.Location = new System.Drawing.Point(252, 255);
            this.lblUnitCaption.Name = "lblUnitCaption";
            this.lblUnitCaption.Size = new System.Drawing.Size(34, 13);
            this.lblUnitCaption.TabIndex = 18;
            this.lblUnitCaption.Text = "Units:";
            // 
            // lblUnitForm
            // 
            this.lblUnitForm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblUnitForm.AutoSize = true;
            this.lblUnitForm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblUnitForm.Location = new System.Drawing.Point(284, 255);
            this.lblUnitForm.Name = "lblUnitForm";
            this.lblUnitForm.Size = new System.Drawing.Size(28, 13);
            this.lblUnitForm.TabIndex = 19;
            this.lblUnitForm.Text = "unit";
            // 
            // lblWarning
            // 
            this.lblWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblWarning.AutoSize = true;
            this.lblWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblWarning.Location = new System.Drawing.Point(12, 271);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(216, 13);
            this.lblWarning.TabIndex = 20;
            this.lblWarning.Text = "Warning about pending synced items";
            // 
            // MedInventoryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Inventory History";
            this.ClientSize = new System.Drawing.Size(816, 349);
            this.Name = "MedInventoryDialog";
            this.Text = "Inventory History";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inventoryLogsGridView.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inventoryLogsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
