namespace DortaRex.GalsaNex.Controls.Dashboard.BaseControls
{
    partial class BaseDashboardControl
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
            this.components = new System.ComponentModel.Container();
            this.btnPrint = new DortaRex.GalsaNex.Controls.Simple.PrintExportButton();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnCaptions = new System.Windows.Forms.SplitContainer();
            this.lblCaption = new System.Windows.Forms.Label();
            this.cbDate = new Telerik.WinControls.UI.RadDropDownList();
            this.lblCaptionSimple = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlFiltration = new System.Windows.Forms.Panel();
            this.pnlGroupBy = new System.Windows.Forms.Panel();
            this.cbGroupBy = new Telerik.WinControls.UI.RadDropDownList();
            this.lblGorupBy = new System.Windows.Forms.Label();
            this.pnlSortBy = new System.Windows.Forms.Panel();
            this.cbSortBy = new Telerik.WinControls.UI.RadDropDownList();
            this.lblSortBy = new System.Windows.Forms.Label();
            this.pnlFiltrationLeft = new System.Windows.Forms.Panel();
            this.cbFilter = new DortaRex.GalsaNex.Controls.Simple.CustomDropDownList();
            this.lblShow = new System.Windows.Forms.Label();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.picInfo = new System.Windows.Forms.PictureBox();
            this.pnlReloadable = new System.Windows.Forms.Panel();
            this.btnRefresh = new Telerik.WinControls.UI.RadButton();
            this.pnlPrintAreaRight = new System.Windows.Forms.Panel();
            this.pnlTopFilters = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCaptions)).BeginInit();
            this.pnCaptions.Panel1.SuspendLayout();
            this.pnCaptions.Panel2.SuspendLayout();
            this.pnCaptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlFiltration.SuspendLayout();
            this.pnlGroupBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy)).BeginInit();
            this.pnlSortBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy)).BeginInit();
            this.pnlFiltrationLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFilter)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInfo)).BeginInit();
            this.pnlReloadable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).BeginInit();
            this.pnlPrintAreaRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnPrint.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.btnPrint.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Location = new System.Drawing.Point(4, 2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(46, 24);
            this.btnPrint.TabIndex = 15;
            this.btnPrint.Text = "Print";
            this.toolTip.SetToolTip(this.btnPrint, "Print");
            this.btnPrint.PrintClick += new System.EventHandler(this.OnPrintButtonClick);
            this.btnPrint.ExportCSVClick += new System.EventHandler(this.OnExportCSVClick);
            // 
            // pnlContent
            // 
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 58);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(700, 292);
            this.pnlContent.TabIndex = 17;
            // 
            // pnCaptions
            // 
            this.pnCaptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnCaptions.IsSplitterFixed = true;
            this.pnCaptions.Location = new System.Drawing.Point(0, 0);
            this.pnCaptions.Name = "pnCaptions";
            // 
            // pnCaptions.Panel1
            // 
            this.pnCaptions.Panel1.Controls.Add(this.lblCaption);
            // 
            // pnCaptions.Panel2
            // 
            this.pnCaptions.Panel2.Controls.Add(this.cbDate);
            this.pnCaptions.Size = new System.Drawing.Size(646, 28);
            this.pnCaptions.SplitterDistance = 317;
            this.pnCaptions.SplitterWidth = 1;
            this.pnCaptions.TabIndex = 18;
            // 
            // lblCaption
            // 
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.lblCaption.Location = new System.Drawing.Point(0, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(317, 28);
            this.lblCaption.TabIndex = 9;
            this.lblCaption.Text = "Caption";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbDate
            // 
            this.cbDate.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cbDate.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.cbDate.Location = new System.Drawing.Point(6, 10);
            this.cbDate.Name = "cbDate";
            // 
            // 
            // 
            this.cbDate.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.cbDate.Size = new System.Drawing.Size(130, 18);
            this.cbDate.TabIndex = 0;
            this.cbDate.SelectedValueChanged += new System.EventHandler(this.OnSelectedComboBoxItemChanged);
            // 
            // lblCaptionSimple
            // 
            this.lblCaptionSimple.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaptionSimple.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.lblCaptionSimple.ForeColor = System.Drawing.Color.Black;
            this.lblCaptionSimple.Location = new System.Drawing.Point(0, 0);
            this.lblCaptionSimple.Name = "lblCaptionSimple";
            this.lblCaptionSimple.Size = new System.Drawing.Size(614, 28);
            this.lblCaptionSimple.TabIndex = 20;
            this.lblCaptionSimple.Text = "Caption";
            this.lblCaptionSimple.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 350);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(700, 50);
            this.pnlBottom.TabIndex = 21;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlContent);
            this.pnlMain.Controls.Add(this.pnlFiltration);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(700, 350);
            this.pnlMain.TabIndex = 22;
            // 
            // pnlFiltration
            // 
            this.pnlFiltration.Controls.Add(this.pnlGroupBy);
            this.pnlFiltration.Controls.Add(this.pnlSortBy);
            this.pnlFiltration.Controls.Add(this.pnlFiltrationLeft);
            this.pnlFiltration.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltration.Location = new System.Drawing.Point(0, 28);
            this.pnlFiltration.Name = "pnlFiltration";
            this.pnlFiltration.Size = new System.Drawing.Size(700, 30);
            this.pnlFiltration.TabIndex = 18;
            // 
            // pnlGroupBy
            // 
            this.pnlGroupBy.Controls.Add(this.cbGroupBy);
            this.pnlGroupBy.Controls.Add(this.lblGorupBy);
            this.pnlGroupBy.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlGroupBy.Location = new System.Drawing.Point(300, 0);
            this.pnlGroupBy.Name = "pnlGroupBy";
            this.pnlGroupBy.Size = new System.Drawing.Size(208, 30);
            this.pnlGroupBy.TabIndex = 4;
            // 
            // cbGroupBy
            // 
            this.cbGroupBy.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cbGroupBy.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbGroupBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.cbGroupBy.Location = new System.Drawing.Point(63, 5);
            this.cbGroupBy.Name = "cbGroupBy";
            // 
            // 
            // 
            this.cbGroupBy.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.cbGroupBy.Size = new System.Drawing.Size(144, 18);
            this.cbGroupBy.TabIndex = 1;
            this.cbGroupBy.SelectedValueChanged += new System.EventHandler(this.OnGroupBySelectedValueChanged);
            // 
            // lblGorupBy
            // 
            this.lblGorupBy.AutoSize = true;
            this.lblGorupBy.Location = new System.Drawing.Point(4, 10);
            this.lblGorupBy.Name = "lblGorupBy";
            this.lblGorupBy.Size = new System.Drawing.Size(53, 13);
            this.lblGorupBy.TabIndex = 0;
            this.lblGorupBy.Text = "Group by:";
            // 
            // pnlSortBy
            // 
            this.pnlSortBy.Controls.Add(this.cbSortBy);
            this.pnlSortBy.Controls.Add(this.lblSortBy);
            this.pnlSortBy.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSortBy.Location = new System.Drawing.Point(508, 0);
            this.pnlSortBy.Name = "pnlSortBy";
            this.pnlSortBy.Size = new System.Drawing.Size(192, 30);
            this.pnlSortBy.TabIndex = 3;
            // 
            // cbSortBy
            // 
            this.cbSortBy.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cbSortBy.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbSortBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.cbSortBy.Location = new System.Drawing.Point(47, 5);
            this.cbSortBy.Name = "cbSortBy";
            // 
            // 
            // 
            this.cbSortBy.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.cbSortBy.Size = new System.Drawing.Size(144, 18);
            this.cbSortBy.TabIndex = 1;
            this.cbSortBy.SelectedValueChanged += new System.EventHandler(this.OnSortBySelectedValueChanged);
            // 
            // lblSortBy
            // 
            this.lblSortBy.AutoSize = true;
            this.lblSortBy.Location = new System.Drawing.Point(4, 10);
            this.lblSortBy.Name = "lblSortBy";
            this.lblSortBy.Size = new System.Drawing.Size(43, 13);
            this.lblSortBy.TabIndex = 0;
            this.lblSortBy.Text = "Sort by:";
            // 
            // pnlFiltrationLeft
            // 
            this.pnlFiltrationLeft.Controls.Add(this.cbFilter);
            this.pnlFiltrationLeft.Controls.Add(this.lblShow);
            this.pnlFiltrationLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFiltrationLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltrationLeft.Name = "pnlFiltrationLeft";
            this.pnlFiltrationLeft.Size = new System.Drawing.Size(295, 30);
            this.pnlFiltrationLeft.TabIndex = 2;
            // 
            // cbFilter
            // 
            this.cbFilter.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cbFilter.Location = new System.Drawing.Point(47, 5);
            this.cbFilter.Name = "cbFilter";
            // 
            // cbFilter.RootElement
            // 
            this.cbFilter.RootElement.ControlBounds = new System.Drawing.Rectangle(47, 5, 125, 20);
            this.cbFilter.RootElement.StretchVertically = true;
            this.cbFilter.Size = new System.Drawing.Size(240, 21);
            this.cbFilter.TabIndex = 3;
            this.cbFilter.SelectedItemsChanged += new System.EventHandler(this.OnFilterSelectedItemsChanged);
            // 
            // lblShow
            // 
            this.lblShow.AutoSize = true;
            this.lblShow.Location = new System.Drawing.Point(4, 10);
            this.lblShow.Name = "lblShow";
            this.lblShow.Size = new System.Drawing.Size(37, 13);
            this.lblShow.TabIndex = 2;
            this.lblShow.Text = "Show:";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.picInfo);
            this.pnlTop.Controls.Add(this.lblCaptionSimple);
            this.pnlTop.Controls.Add(this.pnlReloadable);
            this.pnlTop.Controls.Add(this.pnCaptions);
            this.pnlTop.Controls.Add(this.pnlPrintAreaRight);
            this.pnlTop.Controls.Add(this.pnlTopFilters);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(700, 28);
            this.pnlTop.TabIndex = 0;
            // 
            // picInfo
            // 
            this.picInfo.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.info_small;
            this.picInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.picInfo.Location = new System.Drawing.Point(0, 0);
            this.picInfo.Name = "picInfo";
            this.picInfo.Padding = new System.Windows.Forms.Padding(3);
            this.picInfo.Size = new System.Drawing.Size(24, 28);
            this.picInfo.TabIndex = 10;
            this.picInfo.TabStop = false;
            this.picInfo.Visible = false;
            // 
            // pnlReloadable
            // 
            this.pnlReloadable.Controls.Add(this.btnRefresh);
            this.pnlReloadable.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlReloadable.Location = new System.Drawing.Point(614, 0);
            this.pnlReloadable.Name = "pnlReloadable";
            this.pnlReloadable.Size = new System.Drawing.Size(32, 28);
            this.pnlReloadable.TabIndex = 21;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnRefresh.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.refresh;
            this.btnRefresh.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRefresh.Location = new System.Drawing.Point(2, 2);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(28, 24);
            this.btnRefresh.TabIndex = 16;
            this.btnRefresh.Text = "Refresh";
            this.toolTip.SetToolTip(this.btnRefresh, "Refresh");
            this.btnRefresh.Click += new System.EventHandler(this.OnButtonRefreshclick);
            // 
            // pnlPrintAreaRight
            // 
            this.pnlPrintAreaRight.Controls.Add(this.btnPrint);
            this.pnlPrintAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPrintAreaRight.Location = new System.Drawing.Point(646, 0);
            this.pnlPrintAreaRight.Name = "pnlPrintAreaRight";
            this.pnlPrintAreaRight.Size = new System.Drawing.Size(54, 28);
            this.pnlPrintAreaRight.TabIndex = 17;
            // 
            // pnlTopFilters
            // 
            this.pnlTopFilters.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlTopFilters.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTopFilters.Location = new System.Drawing.Point(0, 28);
            this.pnlTopFilters.Name = "pnlTopFilters";
            this.pnlTopFilters.Size = new System.Drawing.Size(700, 0);
            this.pnlTopFilters.TabIndex = 22;
            // 
            // BaseDashboardControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Name = "BaseDashboardControl";
            this.Size = new System.Drawing.Size(700, 400);
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            this.pnCaptions.Panel1.ResumeLayout(false);
            this.pnCaptions.Panel2.ResumeLayout(false);
            this.pnCaptions.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnCaptions)).EndInit();
            this.pnCaptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlFiltration.ResumeLayout(false);
            this.pnlGroupBy.ResumeLayout(false);
            this.pnlGroupBy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy)).EndInit();
            this.pnlSortBy.ResumeLayout(false);
            this.pnlSortBy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy)).EndInit();
            this.pnlFiltrationLeft.ResumeLayout(false);
            this.pnlFiltrationLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFilter)).EndInit();
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picInfo)).EndInit();
            this.pnlReloadable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).EndInit();
            this.pnlPrintAreaRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DortaRex.GalsaNex.Controls.Simple.PrintExportButton btnPrint;
        private System.Windows.Forms.SplitContainer pnCaptions;
        protected internal Telerik.WinControls.UI.RadDropDownList cbDate;
        private System.Windows.Forms.Label lblCaptionSimple;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Panel pnlMain;
        protected internal System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Panel pnlPrintAreaRight;
        private Telerik.WinControls.UI.RadButton btnRefresh;
        private System.Windows.Forms.Panel pnlReloadable;
        private System.Windows.Forms.ToolTip toolTip;
        protected internal System.Windows.Forms.Panel pnlTopFilters;
        private System.Windows.Forms.PictureBox picInfo;
        protected internal System.Windows.Forms.Panel pnlTop;
        protected internal System.Windows.Forms.Panel pnlFiltration;
        private System.Windows.Forms.Panel pnlFiltrationLeft;
        private Simple.CustomDropDownList cbFilter;
        private System.Windows.Forms.Label lblShow;
        private System.Windows.Forms.Panel pnlSortBy;
        private System.Windows.Forms.Label lblSortBy;
        protected internal Telerik.WinControls.UI.RadDropDownList cbSortBy;
        private System.Windows.Forms.Panel pnlGroupBy;
        protected internal Telerik.WinControls.UI.RadDropDownList cbGroupBy;
        private System.Windows.Forms.Label lblGorupBy;
        protected System.Windows.Forms.Panel pnlBottom;
    }
}
