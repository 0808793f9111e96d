namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
   partial class PatienWoundManagementControl
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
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
         Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
         Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
         Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
         Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
         Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
         Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn1 = new Telerik.WinControls.UI.GridViewImageColumn();
         Telerik.WinControls.Data.SortDescriptor sortDescriptor1 = new Telerik.WinControls.Data.SortDescriptor();
         Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
         this.splitContainer = new System.Windows.Forms.SplitContainer();
         this.grdWound = new Telerik.WinControls.UI.RadGridView();
         this.tlpWoundButtons = new System.Windows.Forms.TableLayoutPanel();
         this.btnChangeStatusWound = new Telerik.WinControls.UI.RadButton();
         this.btnViewEditWound = new Telerik.WinControls.UI.RadButton();
         this.btnAddWound = new Telerik.WinControls.UI.RadButton();
         this.pnlWoundHeader = new System.Windows.Forms.Panel();
         this.chkShowResolvedWounds = new System.Windows.Forms.CheckBox();
         this.lblWounds = new System.Windows.Forms.Label();
         this.tabViewLab = new Telerik.WinControls.UI.RadPageView();
         this.pageCarePlan = new Telerik.WinControls.UI.RadPageViewPage();
         this.ctlCarePlan = new DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement.CarePlanControl();
         this.pageAssessments = new Telerik.WinControls.UI.RadPageViewPage();
         this.ctlAssessments = new DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement.AssessmentsControl();
         this.pageCareHistory = new Telerik.WinControls.UI.RadPageViewPage();
         this.ctlCareHistory = new DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement.CareHistoryControl();
         this.pageAttachments = new Telerik.WinControls.UI.RadPageViewPage();
         this.ctlWoundAttachments = new DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement.WoundAttachmentsControl();
         ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
         this.splitContainer.Panel1.SuspendLayout();
         this.splitContainer.Panel2.SuspendLayout();
         this.splitContainer.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.grdWound)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.grdWound.MasterTemplate)).BeginInit();
         this.tlpWoundButtons.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.btnChangeStatusWound)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnViewEditWound)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnAddWound)).BeginInit();
         this.pnlWoundHeader.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.tabViewLab)).BeginInit();
         this.tabViewLab.SuspendLayout();
         this.pageCarePlan.SuspendLayout();
         this.pageAssessments.SuspendLayout();
         this.pageCareHistory.SuspendLayout();
         this.pageAttachments.SuspendLayout();
         this.SuspendLayout();
         // 
         // splitContainer
         // 
         this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
         this.splitContainer.Location = new System.Drawing.Point(0, 0);
         this.splitContainer.Name = "splitContainer";
         this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
         // 
         // splitContainer.Panel1
         // 
         this.splitContainer.Panel1.Controls.Add(this.grdWound);
         this.splitContainer.Panel1.Controls.Add(this.tlpWoundButtons);
         this.splitContainer.Panel1.Controls.Add(this.pnlWoundHeader);
         this.splitContainer.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.splitContainer.Panel1MinSize = 120;
         // 
         // splitContainer.Panel2
         // 
         this.splitContainer.Panel2.Controls.Add(this.tabViewLab);
         this.splitContainer.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.splitContainer.Panel2MinSize = 420;
         this.splitContainer.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.splitContainer.Size = new System.Drawing.Size(890, 679);
         this.splitContainer.SplitterDistance = 124;
         this.splitContainer.TabIndex = 1;
         // 
         // grdWound
         // 
         this.grdWound.AutoSizeRows = true;
         this.grdWound.Dock = System.Windows.Forms.DockStyle.Fill;
         this.grdWound.Location = new System.Drawing.Point(0, 35);
         // 
         // 
         // 
         this.grdWound.MasterTemplate.AllowAddNewRow = false;
         this.grdWound.MasterTemplate.AllowCellContextMenu = false;
         this.grdWound.MasterTemplate.AllowColumnChooser = false;
         this.grdWound.MasterTemplate.AllowColumnHeaderContextMenu = false;
         this.grdWound.MasterTemplate.AllowColumnReorder = false;
         this.grdWound.MasterTemplate.AllowDeleteRow = false;
         this.grdWound.MasterTemplate.AllowDragToGroup = false;
         this.grdWound.MasterTemplate.AllowEditRow = false;
         this.grdWound.MasterTemplate.AllowRowResize = false;
         this.grdWound.MasterTemplate.AutoGenerateColumns = false;
         this.grdWound.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
         gridViewTextBoxColumn1.FieldName = "Age";
         gridViewTextBoxColumn1.HeaderText = "Age";
         gridViewTextBoxColumn1.Name = "colAge";
         gridViewTextBoxColumn1.Width = 66;
         gridViewTextBoxColumn2.FieldName = "WoundTitle";
         gridViewTextBoxColumn2.HeaderText = "Wound Title";
         gridViewTextBoxColumn2.Name = "colWoundTitle";
         gridViewTextBoxColumn2.Width = 265;
         gridViewTextBoxColumn3.FieldName = "CareProviders";
         gridViewTextBoxColumn3.HeaderText = "Care Providers";
         gridViewTextBoxColumn3.Name = "colCareProviders";
         gridViewTextBoxColumn3.Width = 193;
         gridViewTextBoxColumn4.FieldName = "Status";
         gridViewTextBoxColumn4.HeaderText = "Status";
         gridViewTextBoxColumn4.Name = "colStatus";
         gridViewTextBoxColumn4.Width = 84;
         gridViewTextBoxColumn5.FieldName = "ResolvedDateTime";
         gridViewTextBoxColumn5.HeaderText = "Resolved";
         gridViewTextBoxColumn5.Name = "colResolved";
         gridViewTextBoxColumn5.Width = 126;
         gridViewImageColumn1.FieldName = "AttachmentFlag";
         gridViewImageColumn1.HeaderText = "";
         gridViewImageColumn1.MaxWidth = 20;
         gridViewImageColumn1.MinWidth = 20;
         gridViewImageColumn1.Name = "colAttachment";
         gridViewImageColumn1.Width = 20;
         this.grdWound.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewImageColumn1});
         this.grdWound.MasterTemplate.ViewDefinition = tableViewDefinition1;
         this.grdWound.Name = "grdWound";
         this.grdWound.ShowGroupPanel = false;
         this.grdWound.Size = new System.Drawing.Size(770, 89);
         this.grdWound.TabIndex = 2;
         this.grdWound.SelectionChanged += new System.EventHandler(this.grdWound_SelectionChanged);
         // 
         // tlpWoundButtons
         // 
         this.tlpWoundButtons.ColumnCount = 1;
         this.tlpWoundButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tlpWoundButtons.Controls.Add(this.btnChangeStatusWound, 0, 2);
         this.tlpWoundButtons.Controls.Add(this.btnViewEditWound, 0, 1);
         this.tlpWoundButtons.Controls.Add(this.btnAddWound, 0, 0);
         this.tlpWoundButtons.Dock = System.Windows.Forms.DockStyle.Right;
         this.tlpWoundButtons.Location = new System.Drawing.Point(770, 35);
         this.tlpWoundButtons.Name = "tlpWoundButtons";
         this.tlpWoundButtons.RowCount = 4;
         this.tlpWoundButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlpWoundButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlpWoundButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlpWoundButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tlpWoundButtons.Size = new System.Drawing.Size(120, 89);
         this.tlpWoundButtons.TabIndex = 1;
         // 
         // btnChangeStatusWound
         // 
         this.btnChangeStatusWound.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.btnChangeStatusWound.Location = new System.Drawing.Point(10, 63);
         this.btnChangeStatusWound.Name = "btnChangeStatusWound";
         this.btnChangeStatusWound.Size = new System.Drawing.Size(100, 24);
         this.btnChangeStatusWound.TabIndex = 3;
         this.btnChangeStatusWound.Text = "Change Status...";
         this.btnChangeStatusWound.Click += new System.EventHandler(this.btnChangeStatusWound_Click);
         // 
         // btnViewEditWound
         // 
         this.btnViewEditWound.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.btnViewEditWound.Location = new System.Drawing.Point(10, 33);
         this.btnViewEditWound.Name = "btnViewEditWound";
         this.btnViewEditWound.Size = new System.Drawing.Size(100, 24);
         this.btnViewEditWound.TabIndex = 2;
         this.btnViewEditWound.Text = "View/Edit...";
         this.btnViewEditWound.Click += new System.EventHandler(this.btnViewEditWound_Click);
         // 
         // btnAddWound
         // 
         this.btnAddWound.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.btnAddWound.Location = new System.Drawing.Point(10, 3);
         this.btnAddWound.Name = "btnAddWound";
         this.btnAddWound.Size = new System.Drawing.Size(100, 24);
         this.btnAddWound.TabIndex = 1;
         this.btnAddWound.Text = "Add...";
         this.btnAddWound.Click += new System.EventHandler(this.btnAddWound_Click);
         // 
         // pnlWoundHeader
         // 
         this.pnlWoundHeader.Controls.Add(this.chkShowResolvedWounds);
         this.pnlWoundHeader.Controls.Add(this.lblWounds);
         this.pnlWoundHeader.Dock = System.Windows.Forms.DockStyle.Top;
         this.pnlWoundHeader.Location = new System.Drawing.Point(0, 0);
         this.pnlWoundHeader.Name = "pnlWoundHeader";
         this.pnlWoundHeader.Size = new System.Drawing.Size(890, 35);
         this.pnlWoundHeader.TabIndex = 0;
         // 
         // chkShowResolvedWounds
         // 
         this.chkShowResolvedWounds.AutoSize = true;
         this.chkShowResolvedWounds.Location = new System.Drawing.Point(200, 4);
         this.chkShowResolvedWounds.Name = "chkShowResolvedWounds";
         this.chkShowResolvedWounds.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
         this.chkShowResolvedWounds.Size = new System.Drawing.Size(141, 23);
         this.chkShowResolvedWounds.TabIndex = 0;
         this.chkShowResolvedWounds.Text = "Show Resolved Wounds";
         this.chkShowResolvedWounds.UseVisualStyleBackColor = true;
         this.chkShowResolvedWounds.CheckedChanged += new System.EventHandler(this.chkShowResolvedWounds_CheckedChanged);
         // 
         // lblWounds
         // 
         this.lblWounds.Dock = System.Windows.Forms.DockStyle.Left;
         this.lblWounds.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
         this.lblWounds.Location = new System.Drawing.Point(0, 0);
         this.lblWounds.Name = "lblWounds";
         this.lblWounds.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
         this.lblWounds.Size = new System.Drawing.Size(109, 35);
         this.lblWounds.TabIndex = 0;
         this.lblWounds.Text = "Wounds";
         this.lblWounds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // tabViewLab
         // 
         this.tabViewLab.BackColor = System.Drawing.Color.FromArgb(191, 219, 254);
         this.tabViewLab.Controls.Add(this.pageCarePlan);
         this.tabViewLab.Controls.Add(this.pageAssessments);
         this.tabViewLab.Controls.Add(this.pageCareHistory);
         this.tabViewLab.Controls.Add(this.pageAttachments);
         this.tabViewLab.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tabViewLab.ForeColor = System.Drawing.Color.Black;
         this.tabViewLab.Location = new System.Drawing.Point(0, 0);
         this.tabViewLab.Name = "tabViewLab";
         this.tabViewLab.SelectedPage = this.pageCarePlan;
         this.tabViewLab.Size = new System.Drawing.Size(890, 551);
         this.tabViewLab.TabIndex = 2;
         this.tabViewLab.ThemeName = "GalsaNex_Theme";
         this.tabViewLab.SelectedPageChanged += new System.EventHandler(this.tabViewLab_SelectedPageChanged);
         // 
         // pageCarePlan
         // 
         this.pageCarePlan.BackColor = System.Drawing.Color.Transparent;
         this.pageCarePlan.Controls.Add(this.ctlCarePlan);
         this.pageCarePlan.ForeColor = System.Drawing.Color.Black;
         this.pageCarePlan.ItemSize = new System.Drawing.SizeF(63F, 28F);
         this.pageCarePlan.Location = new System.Drawing.Point(10, 37);
         this.pageCarePlan.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
         this.pageCarePlan.Name = "pageCarePlan";
         this.pageCarePlan.Size = new System.Drawing.Size(869, 503);
         this.pageCarePlan.Text = "Care Plan";
         // 
         // ctlCarePlan
         // 
         this.ctlCarePlan.Dock = System.Windows.Forms.DockStyle.Fill;
         this.ctlCarePlan.Location = new System.Drawing.Point(0, 0);
         this.ctlCarePlan.Name = "ctlCarePlan";
         this.ctlCarePlan.Patient = null;
         this.ctlCarePlan.PatientWound = null;
         this.ctlCarePlan.RaiseDataChangedEvents = false;
         this.ctlCarePlan.Size = new System.Drawing.Size(869, 503);
         this.ctlCarePlan.TabIndex = 0;
         // 
         // pageAssessments
         // 
         this.pageAssessments.Controls.Add(this.ctlAssessments);
         this.pageAssessments.ItemSize = new System.Drawing.SizeF(79F, 28F);
         this.pageAssessments.Location = new System.Drawing.Point(10, 37);
         this.pageAssessments.Name = "pageAssessments";
         this.pageAssessments.Size = new System.Drawing.Size(869, 342);
         this.pageAssessments.Text = "Assessments";
         // 
         // ctlAssessments
         // 
         this.ctlAssessments.AutoScroll = true;
         this.ctlAssessments.Dock = System.Windows.Forms.DockStyle.Fill;
         this.ctlAssessments.Location = new System.Drawing.Point(0, 0);
         this.ctlAssessments.Name = "ctlAssessments";
         this.ctlAssessments.Patient = null;
         this.ctlAssessments.PatientWound = null;
         this.ctlAssessments.RaiseDataChangedEvents = false;
         this.ctlAssessments.Size = new System.Drawing.Size(869, 342);
         this.ctlAssessments.TabIndex = 0;
         // 
         // pageCareHistory
         // 
         this.pageCareHistory.Controls.Add(this.ctlCareHistory);
         this.pageCareHistory.ItemSize = new System.Drawing.SizeF(77F, 28F);
         this.pageCareHistory.Location = new System.Drawing.Point(10, 37);
         this.pageCareHistory.Name = "pageCareHistory";
         this.pageCareHistory.Size = new System.Drawing.Size(869, 342);
         this.pageCareHistory.Text = "Care History";
         // 
         // ctlCareHistory
         // 
         this.ctlCareHistory.AutoScroll = true;
         this.ctlCareHistory.Dock = System.Windows.Forms.DockStyle.Fill;
         this.ctlCareHistory.Location = new System.Drawing.Point(0, 0);
         this.ctlCareHistory.Name = "ctlCareHistory";
         this.ctlCareHistory.Patient = null;
         this.ctlCareHistory.PatientWound = null;
         this.ctlCareHistory.RaiseDataChangedEvents = false;
         this.ctlCareHistory.Size = new System.Drawing.Size(869, 342);
         this.ctlCareHistory.TabIndex = 0;
         // 
         // pageAttachments
         // 
         this.pageAttachments.Controls.Add(this.ctlWoundAttachments);
         this.pageAttachments.ItemSize = new System.Drawing.SizeF(79F, 28F);
         this.pageAttachments.Location = new System.Drawing.Point(10, 37);
         this.pageAttachments.Name = "pageAttachments";
         this.pageAttachments.Size = new System.Drawing.Size(869, 342);
         this.pageAttachments.Text = "Attachments";
         // 
         // ctlWoundAttachments
         // 
         this.ctlWoundAttachments.AutoScroll = true;
         this.ctlWoundAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
         this.ctlWoundAttachments.Location = new System.Drawing.Point(0, 0);
         this.ctlWoundAttachments.Name = "ctlWoundAttachments";
         this.ctlWoundAttachments.Patient = null;
         this.ctlWoundAttachments.PatientWound = null;
         this.ctlWoundAttachments.RaiseDataChangedEvents = false;
         this.ctlWoundAttachments.Size = new System.Drawing.Size(869, 342);
         this.ctlWoundAttachments.TabIndex = 0;
         // 
         // PatienWoundManagementControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.splitContainer);
         this.Name = "PatienWoundManagementControl";
         this.Size = new System.Drawing.Size(890, 679);
         this.splitContainer.Panel1.ResumeLayout(false);
         this.splitContainer.Panel2.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
         this.splitContainer.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.grdWound.MasterTemplate)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.grdWound)).EndInit();
         this.tlpWoundButtons.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.btnChangeStatusWound)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnViewEditWound)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnAddWound)).EndInit();
         this.pnlWoundHeader.ResumeLayout(false);
         this.pnlWoundHeader.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.tabViewLab)).EndInit();
         this.tabViewLab.ResumeLayout(false);
         this.pageCarePlan.ResumeLayout(false);
         this.pageAssessments.ResumeLayout(false);
         this.pageCareHistory.ResumeLayout(false);
         this.pageAttachments.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      #endregion

      private System.Windows.Forms.SplitContainer splitContainer;
      private System.Windows.Forms.TableLayoutPanel tlpWoundButtons;
      private System.Windows.Forms.Panel pnlWoundHeader;
      private Telerik.WinControls.UI.RadGridView grdWound;
      private Telerik.WinControls.UI.RadButton btnChangeStatusWound;
      private Telerik.WinControls.UI.RadButton btnViewEditWound;
      private Telerik.WinControls.UI.RadButton btnAddWound;
      private System.Windows.Forms.CheckBox chkShowResolvedWounds;
      private System.Windows.Forms.Label lblWounds;
      private Telerik.WinControls.UI.RadPageView tabViewLab;
      private Telerik.WinControls.UI.RadPageViewPage pageCarePlan;
      private Telerik.WinControls.UI.RadPageViewPage pageAssessments;
      private Telerik.WinControls.UI.RadPageViewPage pageCareHistory;
      private Telerik.WinControls.UI.RadPageViewPage pageAttachments;
      private DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement.CarePlanControl ctlCarePlan;
      private DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement.AssessmentsControl ctlAssessments;
      private DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement.CareHistoryControl ctlCareHistory;
      private DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement.WoundAttachmentsControl ctlWoundAttachments;
   }
}
