namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    partial class LabOrdersControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Active Orders", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Discontinued Orders", System.Windows.Forms.HorizontalAlignment.Left);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabOrdersControl));
            this.lvwLabOrders = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colSpecimentType = new System.Windows.Forms.ColumnHeader();
            this.colLabType = new System.Windows.Forms.ColumnHeader();
            this.colDetails = new System.Windows.Forms.ColumnHeader();
            this.colHasAttachment = new System.Windows.Forms.ColumnHeader();
            this.imlMain = new System.Windows.Forms.ImageList(this.components);
            this.treatmentEditControl1 = new TreatmentEditControl();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlForTopControl = new System.Windows.Forms.Panel();
            this.chkShowDiscontinued = new System.Windows.Forms.CheckBox();
            this.lblTreatments = new System.Windows.Forms.Label();
            this.btnAddNew = new Telerik.WinControls.UI.RadButton();
            this.pnlTop.SuspendLayout();
            this.pnlForTopControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddNew)).BeginInit();
            this.SuspendLayout();
            // 
            // lvwLabOrders
            // 
            this.lvwLabOrders.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvwLabOrders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colSpecimentType,
            this.colLabType,
            this.colDetails,
            this.colHasAttachment});
            this.lvwLabOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwLabOrders.FullRowSelect = true;
            listViewGroup1.Header = "Active Orders";
            listViewGroup1.Name = "lvActiveGroup";
            listViewGroup2.Header = "Discontinued Orders";
            listViewGroup2.Name = "lvDiscontinuedGroup";
            this.lvwLabOrders.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.lvwLabOrders.HideSelection = false;
            this.lvwLabOrders.LabelWrap = false;
            this.lvwLabOrders.Location = new System.Drawing.Point(0, 32);
            this.lvwLabOrders.MultiSelect = false;
            this.lvwLabOrders.Name = "lvwLabOrders";
            this.lvwLabOrders.OwnerDraw = true;
            this.lvwLabOrders.Size = new System.Drawing.Size(760, 327);
            this.lvwLabOrders.SmallImageList = this.imlMain;
            this.lvwLabOrders.TabIndex = 1;
            this.lvwLabOrders.UseCompatibleStateImageBehavior = false;
            this.lvwLabOrders.View = System.Windows.Forms.View.Details;
            this.lvwLabOrders.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lvwLabOrders_DrawColumnHeader);
            this.lvwLabOrders.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lvwLabOrders_DrawSubItem);
            this.lvwLabOrders.SelectedIndexChanged += new System.EventHandler(this.LvwLabOrdersSelectedIndexChanged);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 192;
            // 
            // colSpecimentType
            // 
            this.colSpecimentType.Text = "Specimen Type";
            this.colSpecimentType.Width = 120;
            // 
            // colLabType
            // 
            this.colLabType.Text = "Lab Type";
            this.colLabType.Width = 155;
            // 
            // colDetails
            // 
            this.colDetails.Text = "Details";
            this.colDetails.Width = 177;
            // 
            // colHasAttachment
            // 
            this.colHasAttachment.Text = "HasAttachment";
            this.colHasAttachment.Width = 11;
            // 
            // imlMain
            // 
            this.imlMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlMain.ImageStream")));
            this.imlMain.TransparentColor = System.Drawing.Color.Transparent;
            this.imlMain.Images.SetKeyName(0, "Warning.png");
            this.imlMain.Images.SetKeyName(1, "Warning2.png");
            this.imlMain.Images.SetKeyName(2, "Flag.png");
            this.imlMain.Images.SetKeyName(3, "new_smallicon.png");
            this.imlMain.Images.SetKeyName(4, "changed_smallicon.png");
            this.imlMain.Images.SetKeyName(5, "GreenFlag.png");
            this.imlMain.Images.SetKeyName(6, "suspended_smallicon.png");
            this.imlMain.Images.SetKeyName(7, "discontinued_smallicon.png");
            this.imlMain.Images.SetKeyName(8, "expiring_smallicon.png");
            // 
            // treatmentEditControl1
            // 
            this.treatmentEditControl1.AutoHeight = false;
            this.treatmentEditControl1.AutoScroll = true;
            this.treatmentEditControl1.CardGuid = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.treatmentEditControl1.DefaultType = DortaRex.GalsaNex.Objects.Business.PickListItem.PickListTypeEnum.LabTreatment;
            this.treatmentEditControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.treatmentEditControl1.Location = new System.Drawing.Point(0, 359);
            this.treatmentEditControl1.MinimumSize = new System.Drawing.Size(0, 335);
            this.treatmentEditControl1.Name = "treatmentEditControl1";
            this.treatmentEditControl1.PatientName = null;
            this.treatmentEditControl1.PromptForSave = true;
            this.treatmentEditControl1.RaiseDataChangedEvents = false;
            this.treatmentEditControl1.SaveEnabled = false;
            this.treatmentEditControl1.SelectedALC = null;
            this.treatmentEditControl1.ShownAtOrdersScreen = true;
            this.treatmentEditControl1.Size = new System.Drawing.Size(760, 360);
            this.treatmentEditControl1.SourceServer = null;
            this.treatmentEditControl1.TabIndex = 4;
            this.treatmentEditControl1.Treatment = null;
            this.treatmentEditControl1.TreatmentUpdated += new DortaRex.GalsaNex.Controls.BaseControls.PatientTreatmentBase.TreatmentUpdatedEventHandler(this.OnTreatmentUpdated);
            this.treatmentEditControl1.Resize += new System.EventHandler(this.treatmentEditControl1_Resize);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lvwLabOrders);
            this.pnlTop.Controls.Add(this.pnlForTopControl);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(760, 359);
            this.pnlTop.TabIndex = 5;
            // 
            // pnlForTopControl
            // 
            this.pnlForTopControl.Controls.Add(this.chkShowDiscontinued);
            this.pnlForTopControl.Controls.Add(this.lblTreatments);
            this.pnlForTopControl.Controls.Add(this.btnAddNew);
            this.pnlForTopControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlForTopControl.Location = new System.Drawing.Point(0, 0);
            this.pnlForTopControl.Name = "pnlForTopControl";
            this.pnlForTopControl.Size = new System.Drawing.Size(760, 32);
            this.pnlForTopControl.TabIndex = 65;
            // 
            // chkShowDiscontinued
            // 
            this.chkShowDiscontinued.AutoSize = true;
            this.chkShowDiscontinued.Location = new System.Drawing.Point(127, 9);
            this.chkShowDiscontinued.Name = "chkShowDiscontinued";
            this.chkShowDiscontinued.Size = new System.Drawing.Size(152, 17);
            this.chkShowDiscontinued.TabIndex = 67;
            this.chkShowDiscontinued.Text = "Show Discontinued Orders";
            this.chkShowDiscontinued.UseVisualStyleBackColor = true;
            this.chkShowDiscontinued.CheckedChanged += new System.EventHandler(this.chkShowDiscontinued_CheckedChanged);
            // 
            // lblTreatments
            // 
            this.lblTreatments.AutoSize = true;
            this.lblTreatments.Location = new System.Drawing.Point(6, 9);
            this.lblTreatments.Name = "lblTreatments";
            this.lblTreatments.Size = new System.Drawing.Size(62, 13);
            this.lblTreatments.TabIndex = 65;
            this.lblTreatments.Text = "Lab Orders:";
            // 
            // btnAddNew
            // 
            this.btnAddNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddNew.Location = new System.Drawing.Point(672, 5);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new System.Drawing.Size(85, 24);
            this.btnAddNew.TabIndex = 66;
            this.btnAddNew.Text = "Add";
            this.btnAddNew.Click += new System.EventHandler(this.BtnAddNewClick);
            // 
            // LabOrdersControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.treatmentEditControl1);
            this.Enabled = false;
            this.Name = "LabOrdersControl";
            this.Size = new System.Drawing.Size(760, 719);
            this.Resize += new System.EventHandler(this.LabOrdersControl_Resize);
            this.pnlTop.ResumeLayout(false);
            this.pnlForTopControl.ResumeLayout(false);
            this.pnlForTopControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddNew)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView lvwLabOrders;
        private System.Windows.Forms.ColumnHeader colName;
        private TreatmentEditControl treatmentEditControl1;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.ColumnHeader colDetails;
        private System.Windows.Forms.ImageList imlMain;
        private System.Windows.Forms.ColumnHeader colSpecimentType;
        private System.Windows.Forms.ColumnHeader colLabType;
        private System.Windows.Forms.ColumnHeader colHasAttachment;
        private System.Windows.Forms.Panel pnlForTopControl;
        private System.Windows.Forms.CheckBox chkShowDiscontinued;
        private System.Windows.Forms.Label lblTreatments;
        private Telerik.WinControls.UI.RadButton btnAddNew;
    }
}
