namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class DrugInformationDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.PageViewMain = new Telerik.WinControls.UI.RadPageView();
            this.PageViewADE = new Telerik.WinControls.UI.RadPageViewPage();
            this.MainSplitContainer = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel1 = new Telerik.WinControls.UI.SplitPanel();
            this.gbAdverseEffects = new System.Windows.Forms.GroupBox();
            this.rtxtAdverseEffects = new DortaRex.GalsaNex.Controls.RichTextBoxEx();
            this.splitPanel2 = new Telerik.WinControls.UI.SplitPanel();
            this.gbLabelWarnings = new System.Windows.Forms.GroupBox();
            this.rtxtLabelWarning = new DortaRex.GalsaNex.Controls.RichTextBoxEx();
            this.PageViewIMG = new Telerik.WinControls.UI.RadPageViewPage();
            this.pbDrugImage = new System.Windows.Forms.PictureBox();
            this.lblDrugName = new System.Windows.Forms.Label();
            this.flpBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.btnPrint = new Telerik.WinControls.UI.RadButton();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PageViewMain)).BeginInit();
            this.PageViewMain.SuspendLayout();
            this.PageViewADE.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).BeginInit();
            this.MainSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel1)).BeginInit();
            this.splitPanel1.SuspendLayout();
            this.gbAdverseEffects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).BeginInit();
            this.splitPanel2.SuspendLayout();
            this.gbLabelWarnings.SuspendLayout();
            this.PageViewIMG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDrugImage)).BeginInit();
            this.flpBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.PageViewMain);
            this.contentPanel.Controls.Add(this.flpBottom);
            this.contentPanel.Size = new System.Drawing.Size(867, 613);
            // 
            // PageViewMain
            // 
            this.PageViewMain.Controls.Add(this.PageViewADE);
            this.PageViewMain.Controls.Add(this.PageViewIMG);
            this.PageViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PageViewMain.Location = new System.Drawing.Point(8, 0);
            this.PageViewMain.Name = "PageViewMain";
            this.PageViewMain.SelectedPage = this.PageViewADE;
            this.PageViewMain.Size = new System.Drawing.Size(859, 571);
            this.PageViewMain.TabIndex = 0;
            this.PageViewMain.Text = "radPageView1";
            // 
            // PageViewADE
            // 
            this.PageViewADE.Controls.Add(this.MainSplitContainer);
            this.PageViewADE.Description = "Adverse Effects and Warning Label";
            this.PageViewADE.Location = new System.Drawing.Point(10, 37);
            this.PageViewADE.Name = "PageViewADE";
            this.PageViewADE.Size = new System.Drawing.Size(838, 523);
            this.PageViewADE.Text = "Adverse Effects and Warning Label";
            this.PageViewADE.Title = "Adverse Effects and Warning Label";
            this.PageViewADE.ToolTipText = "Adverse Effects and Warning Label";
            // 
            // MainSplitContainer
            // 
            this.MainSplitContainer.BackColor = System.Drawing.Color.White;
            this.MainSplitContainer.Controls.Add(this.splitPanel1);
            this.MainSplitContainer.Controls.Add(this.splitPanel2);
            this.MainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.MainSplitContainer.Name = "MainSplitContainer";
            this.MainSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.MainSplitContainer.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.MainSplitContainer.Size = new System.Drawing.Size(838, 523);
            this.MainSplitContainer.TabIndex = 0;
            this.MainSplitContainer.TabStop = false;
            // 
            // splitPanel1
            // 
            this.splitPanel1.Controls.Add(this.gbAdverseEffects);
            this.splitPanel1.Location = new System.Drawing.Point(0, 0);
            this.splitPanel1.Name = "splitPanel1";
            this.splitPanel1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.splitPanel1.Size = new System.Drawing.Size(838, 394);
            this.splitPanel1.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0F, 0.259633F);
            this.splitPanel1.SizeInfo.SplitterCorrection = new System.Drawing.Size(0, 142);
            this.splitPanel1.TabIndex = 0;
            this.splitPanel1.TabStop = false;
            this.splitPanel1.Text = "ADE";
            // 
            // gbAdverseEffects
            // 
            this.gbAdverseEffects.Controls.Add(this.rtxtAdverseEffects);
            this.gbAdverseEffects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAdverseEffects.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbAdverseEffects.Location = new System.Drawing.Point(0, 0);
            this.gbAdverseEffects.Name = "gbAdverseEffects";
            this.gbAdverseEffects.Size = new System.Drawing.Size(838, 394);
            this.gbAdverseEffects.TabIndex = 0;
            this.gbAdverseEffects.TabStop = false;
            this.gbAdverseEffects.Text = "Adverse Effects";
            // 
            // rtxtAdverseEffects
            // 
            this.rtxtAdverseEffects.BackColor = System.Drawing.Color.White;
            this.rtxtAdverseEffects.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxtAdverseEffects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtxtAdverseEffects.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.rtxtAdverseEffects.Location = new System.Drawing.Point(3, 23);
            this.rtxtAdverseEffects.Name = "rtxtAdverseEffects";
            this.rtxtAdverseEffects.ReadOnly = true;
            this.rtxtAdverseEffects.Size = new System.Drawing.Size(832, 368);
            this.rtxtAdverseEffects.TabIndex = 3;
            this.rtxtAdverseEffects.Text = "";
            this.rtxtAdverseEffects.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtxtAdverseEffects_LinkClicked);
            // 
            // splitPanel2
            // 
            this.splitPanel2.Controls.Add(this.gbLabelWarnings);
            this.splitPanel2.Location = new System.Drawing.Point(0, 398);
            this.splitPanel2.Name = "splitPanel2";
            this.splitPanel2.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.splitPanel2.Size = new System.Drawing.Size(838, 125);
            this.splitPanel2.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0F, -0.259633F);
            this.splitPanel2.SizeInfo.SplitterCorrection = new System.Drawing.Size(0, -142);
            this.splitPanel2.TabIndex = 1;
            this.splitPanel2.TabStop = false;
            this.splitPanel2.Text = "WL";
            // 
            // gbLabelWarnings
            // 
            this.gbLabelWarnings.Controls.Add(this.rtxtLabelWarning);
            this.gbLabelWarnings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbLabelWarnings.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbLabelWarnings.Location = new System.Drawing.Point(0, 0);
            this.gbLabelWarnings.Name = "gbLabelWarnings";
            this.gbLabelWarnings.Size = new System.Drawing.Size(838, 125);
            this.gbLabelWarnings.TabIndex = 0;
            this.gbLabelWarnings.TabStop = false;
            this.gbLabelWarnings.Text = "Label Warnings";
            // 
            // rtxtLabelWarning
            // 
            this.rtxtLabelWarning.AcceptsTab = true;
            this.rtxtLabelWarning.BackColor = System.Drawing.Color.White;
            this.rtxtLabelWarning.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxtLabelWarning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtxtLabelWarning.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtxtLabelWarning.Location = new System.Drawing.Point(3, 23);
            this.rtxtLabelWarning.Name = "rtxtLabelWarning";
            this.rtxtLabelWarning.ReadOnly = true;
            this.rtxtLabelWarning.Size = new System.Drawing.Size(832, 99);
            this.rtxtLabelWarning.TabIndex = 0;
            this.rtxtLabelWarning.Text = "";
            this.rtxtLabelWarning.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtxtAdverseEffects_LinkClicked);
            // 
            // PageViewIMG
            // 
            this.PageViewIMG.BackColor = System.Drawing.Color.White;
            this.PageViewIMG.Controls.Add(this.pbDrugImage);
            this.PageViewIMG.Controls.Add(this.lblDrugName);
            this.PageViewIMG.Location = new System.Drawing.Point(10, 37);
            this.PageViewIMG.Name = "PageViewIMG";
            this.PageViewIMG.Size = new System.Drawing.Size(838, 523);
            this.PageViewIMG.Text = "Drug Image";
            // 
            // pbDrugImage
            // 
            this.pbDrugImage.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.NoImageAvailable2;
            this.pbDrugImage.InitialImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.Likely_unavail;
            this.pbDrugImage.Location = new System.Drawing.Point(17, 47);
            this.pbDrugImage.Name = "pbDrugImage";
            this.pbDrugImage.Size = new System.Drawing.Size(258, 300);
            this.pbDrugImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbDrugImage.TabIndex = 3;
            this.pbDrugImage.TabStop = false;
            // 
            // lblDrugName
            // 
            this.lblDrugName.AutoSize = true;
            this.lblDrugName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblDrugName.Location = new System.Drawing.Point(13, 13);
            this.lblDrugName.Name = "lblDrugName";
            this.lblDrugName.Size = new System.Drawing.Size(94, 20);
            this.lblDrugName.TabIndex = 2;
            this.lblDrugName.Text = "drug name";
            // 
            // flpBottom
            // 
            this.flpBottom.Controls.Add(this.btnPrint);
            this.flpBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpBottom.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpBottom.Location = new System.Drawing.Point(8, 571);
            this.flpBottom.Name = "flpBottom";
            this.flpBottom.Size = new System.Drawing.Size(859, 30);
            this.flpBottom.TabIndex = 1;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(776, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.RootElement.ControlBounds = new System.Drawing.Rectangle(776, 3, 110, 24);
            this.btnPrint.Size = new System.Drawing.Size(80, 26);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // DrugInformationDialog
            // 
            this.ClientSize = new System.Drawing.Size(879, 669);
            this.Name = "DrugInformationDialog";
            this.Load += new System.EventHandler(this.DrugInformationDialog_Load);
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PageViewMain)).EndInit();
            this.PageViewMain.ResumeLayout(false);
            this.PageViewADE.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).EndInit();
            this.MainSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel1)).EndInit();
            this.splitPanel1.ResumeLayout(false);
            this.gbAdverseEffects.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).EndInit();
            this.splitPanel2.ResumeLayout(false);
            this.gbLabelWarnings.ResumeLayout(false);
            this.PageViewIMG.ResumeLayout(false);
            this.PageViewIMG.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDrugImage)).EndInit();
            this.flpBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            this.ResumeLayout(false);

        }

        private Telerik.WinControls.UI.RadPageView PageViewMain;
        private Telerik.WinControls.UI.RadPageViewPage PageViewADE;
        private Telerik.WinControls.UI.RadSplitContainer MainSplitContainer;
        private Telerik.WinControls.UI.SplitPanel splitPanel1;
        private Telerik.WinControls.UI.SplitPanel splitPanel2;
        private Telerik.WinControls.UI.RadPageViewPage PageViewIMG;
        private System.Windows.Forms.PictureBox pbDrugImage;
        private System.Windows.Forms.Label lblDrugName;
        private DortaRex.GalsaNex.Controls.RichTextBoxEx rtxtLabelWarning;
        private DortaRex.GalsaNex.Controls.RichTextBoxEx rtxtAdverseEffects;
        private System.Windows.Forms.GroupBox gbAdverseEffects;
        private System.Windows.Forms.GroupBox gbLabelWarnings;
        private System.Windows.Forms.FlowLayoutPanel flpBottom;
        private Telerik.WinControls.UI.RadButton btnPrint;
    }
}
