namespace DortaRex.GalsaNex.Controls.Deployment
{
	partial class ReleaseStatistics
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
			Telerik.WinControls.UI.TableViewDefinition tableViewDefinition2 = new Telerik.WinControls.UI.TableViewDefinition();
			this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
			this.btnRefresh = new Telerik.WinControls.UI.RadButton();
			this.lblStatistics = new Telerik.WinControls.UI.RadLabel();
			this.lblTodayReleases = new Telerik.WinControls.UI.RadLabel();
			this.gridStatistics = new Telerik.WinControls.UI.RadGridView();
			this.gridScheduledReleases = new Telerik.WinControls.UI.RadGridView();
			this.tlpLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblStatistics)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTodayReleases)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridStatistics)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridStatistics.MasterTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridScheduledReleases)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridScheduledReleases.MasterTemplate)).BeginInit();
			this.SuspendLayout();
			// 
			// tlpLayout
			// 
			this.tlpLayout.ColumnCount = 2;
			this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpLayout.Controls.Add(this.btnRefresh, 1, 0);
			this.tlpLayout.Controls.Add(this.lblStatistics, 0, 0);
			this.tlpLayout.Controls.Add(this.lblTodayReleases, 0, 2);
			this.tlpLayout.Controls.Add(this.gridStatistics, 0, 1);
			this.tlpLayout.Controls.Add(this.gridScheduledReleases, 0, 3);
			this.tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpLayout.Location = new System.Drawing.Point(0, 0);
			this.tlpLayout.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.tlpLayout.Name = "tlpLayout";
			this.tlpLayout.RowCount = 4;
			this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
			this.tlpLayout.Size = new System.Drawing.Size(450, 325);
			this.tlpLayout.TabIndex = 3;
			// 
			// btnRefresh
			// 
			this.btnRefresh.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
			this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnRefresh.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.refresh;
			this.btnRefresh.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnRefresh.Location = new System.Drawing.Point(422, 2);
			this.btnRefresh.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(26, 28);
			this.btnRefresh.TabIndex = 17;
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.Click += new System.EventHandler(this.OnRefreshButtonClick);
			// 
			// lblStatistics
			// 
			this.lblStatistics.AutoSize = false;
			this.lblStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblStatistics.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblStatistics.Location = new System.Drawing.Point(2, 2);
			this.lblStatistics.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.lblStatistics.Name = "lblStatistics";
			this.lblStatistics.Size = new System.Drawing.Size(416, 28);
			this.lblStatistics.TabIndex = 2;
			this.lblStatistics.Text = "Statistics";
			this.lblStatistics.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTodayReleases
			// 
			this.lblTodayReleases.AutoSize = false;
			this.lblTodayReleases.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTodayReleases.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblTodayReleases.Location = new System.Drawing.Point(2, 112);
			this.lblTodayReleases.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.lblTodayReleases.Name = "lblTodayReleases";
			this.lblTodayReleases.Size = new System.Drawing.Size(416, 28);
			this.lblTodayReleases.TabIndex = 3;
			this.lblTodayReleases.Text = "Today's Scheduled Releases";
			this.lblTodayReleases.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gridStatistics
			// 
			this.tlpLayout.SetColumnSpan(this.gridStatistics, 2);
			this.gridStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridStatistics.Location = new System.Drawing.Point(2, 34);
			this.gridStatistics.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.gridStatistics.MasterTemplate.AllowAddNewRow = false;
			this.gridStatistics.MasterTemplate.AllowCellContextMenu = false;
			this.gridStatistics.MasterTemplate.AllowColumnChooser = false;
			this.gridStatistics.MasterTemplate.AllowColumnHeaderContextMenu = false;
			this.gridStatistics.MasterTemplate.AllowColumnReorder = false;
			this.gridStatistics.MasterTemplate.AllowDeleteRow = false;
			this.gridStatistics.MasterTemplate.AllowDragToGroup = false;
			this.gridStatistics.MasterTemplate.AllowEditRow = false;
			this.gridStatistics.MasterTemplate.AllowRowHeaderContextMenu = false;
			this.gridStatistics.MasterTemplate.AllowRowResize = false;
			this.gridStatistics.MasterTemplate.AutoGenerateColumns = false;
			this.gridStatistics.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
			this.gridStatistics.MasterTemplate.ShowFilteringRow = false;
			this.gridStatistics.MasterTemplate.ShowRowHeaderColumn = false;
			this.gridStatistics.MasterTemplate.ViewDefinition = tableViewDefinition1;
			this.gridStatistics.Name = "gridStatistics";
			this.gridStatistics.ShowGroupPanel = false;
			this.gridStatistics.Size = new System.Drawing.Size(446, 74);
			this.gridStatistics.TabIndex = 4;
			// 
			// gridScheduledReleases
			// 
			this.tlpLayout.SetColumnSpan(this.gridScheduledReleases, 2);
			this.gridScheduledReleases.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridScheduledReleases.Location = new System.Drawing.Point(2, 144);
			this.gridScheduledReleases.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.gridScheduledReleases.MasterTemplate.AllowAddNewRow = false;
			this.gridScheduledReleases.MasterTemplate.AllowCellContextMenu = false;
			this.gridScheduledReleases.MasterTemplate.AllowColumnChooser = false;
			this.gridScheduledReleases.MasterTemplate.AllowColumnHeaderContextMenu = false;
			this.gridScheduledReleases.MasterTemplate.AllowColumnReorder = false;
			this.gridScheduledReleases.MasterTemplate.AllowDeleteRow = false;
			this.gridScheduledReleases.MasterTemplate.AllowDragToGroup = false;
			this.gridScheduledReleases.MasterTemplate.AllowEditRow = false;
			this.gridScheduledReleases.MasterTemplate.AllowRowHeaderContextMenu = false;
			this.gridScheduledReleases.MasterTemplate.AllowRowResize = false;
			this.gridScheduledReleases.MasterTemplate.AutoGenerateColumns = false;
			this.gridScheduledReleases.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
			this.gridScheduledReleases.MasterTemplate.ShowFilteringRow = false;
			this.gridScheduledReleases.MasterTemplate.ShowRowHeaderColumn = false;
			this.gridScheduledReleases.MasterTemplate.ViewDefinition = tableViewDefinition2;
			this.gridScheduledReleases.Name = "gridScheduledReleases";
			this.gridScheduledReleases.ShowGroupPanel = false;
			this.gridScheduledReleases.Size = new System.Drawing.Size(446, 179);
			this.gridScheduledReleases.TabIndex = 5;
			// 
			// ReleaseStatistics
			// 
			this.AccessibleName = "";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlpLayout);
			this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.Name = "ReleaseStatistics";
			this.Size = new System.Drawing.Size(450, 325);
			this.tlpLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblStatistics)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTodayReleases)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridStatistics.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridStatistics)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridScheduledReleases.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridScheduledReleases)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.TableLayoutPanel tlpLayout;
		private Telerik.WinControls.UI.RadLabel lblStatistics;
		private Telerik.WinControls.UI.RadLabel lblTodayReleases;
		private Telerik.WinControls.UI.RadGridView gridStatistics;
		private Telerik.WinControls.UI.RadGridView gridScheduledReleases;
		private Telerik.WinControls.UI.RadButton btnRefresh;
	}
}
