using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Controls.FacilityTasks
{
	partial class FacilityTasksDashboard
	{

		#region Code by Form Designer

		private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel baseLayout;
        private System.Windows.Forms.TableLayoutPanel topPanelLayout;
        private System.Windows.Forms.PictureBox pbTasksIcon1;
        private System.Windows.Forms.Label lbCurentTasks;
        private Telerik.WinControls.UI.RadButton btnAdd;
        private System.Windows.Forms.Panel plUnderLine;
        private System.Windows.Forms.Panel pnlCurrent;
        private System.Windows.Forms.TableLayoutPanel middleTableLayout;
        private System.Windows.Forms.Panel plUnderLine2;
        private System.Windows.Forms.PictureBox pbTaskIcon2;
        private System.Windows.Forms.Label lblUpcomingTasks;
        private System.Windows.Forms.Label lblShow;
        private System.Windows.Forms.ComboBox cboShow;
        private System.Windows.Forms.Panel pnlFuture;
        private System.Windows.Forms.TableLayoutPanel bottomPanelLayout;
        private Telerik.WinControls.UI.RadButton btnOpenTaskCenter;
        private System.Windows.Forms.CheckBox chkShowTasksForOtherUsers;
        private Telerik.WinControls.UI.RadGridView grdCurrentTasks;
        private Telerik.WinControls.UI.RadGridView grdFutureTasks;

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
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition2 = new Telerik.WinControls.UI.TableViewDefinition();
            this.baseLayout = new System.Windows.Forms.TableLayoutPanel();
            this.topPanelLayout = new System.Windows.Forms.TableLayoutPanel();
            this.plUnderLine = new System.Windows.Forms.Panel();
            this.pbTasksIcon1 = new System.Windows.Forms.PictureBox();
            this.lbCurentTasks = new System.Windows.Forms.Label();
            this.chkShowTasksForOtherUsers = new System.Windows.Forms.CheckBox();
            this.btnAdd = new Telerik.WinControls.UI.RadButton();
            this.pnlCurrent = new System.Windows.Forms.Panel();
            this.grdCurrentTasks = new Telerik.WinControls.UI.RadGridView();
            this.middleTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.plUnderLine2 = new System.Windows.Forms.Panel();
            this.pbTaskIcon2 = new System.Windows.Forms.PictureBox();
            this.lblUpcomingTasks = new System.Windows.Forms.Label();
            this.lblShow = new System.Windows.Forms.Label();
            this.cboShow = new System.Windows.Forms.ComboBox();
            this.pnlFuture = new System.Windows.Forms.Panel();
            this.grdFutureTasks = new Telerik.WinControls.UI.RadGridView();
            this.bottomPanelLayout = new System.Windows.Forms.TableLayoutPanel();
            this.btnOpenTaskCenter = new Telerik.WinControls.UI.RadButton();
            this.baseLayout.SuspendLayout();
            this.topPanelLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTasksIcon1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            this.pnlCurrent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCurrentTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCurrentTasks.MasterTemplate)).BeginInit();
            this.middleTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTaskIcon2)).BeginInit();
            this.pnlFuture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFutureTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdFutureTasks.MasterTemplate)).BeginInit();
            this.bottomPanelLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenTaskCenter)).BeginInit();
            this.SuspendLayout();
            // 
            // baseLayout
            // 
            this.baseLayout.ColumnCount = 3;
            this.baseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.baseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.baseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.baseLayout.Controls.Add(this.topPanelLayout, 1, 1);
            this.baseLayout.Controls.Add(this.pnlCurrent, 1, 2);
            this.baseLayout.Controls.Add(this.middleTableLayout, 1, 3);
            this.baseLayout.Controls.Add(this.pnlFuture, 1, 4);
            this.baseLayout.Controls.Add(this.bottomPanelLayout, 1, 5);
            this.baseLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baseLayout.Location = new System.Drawing.Point(0, 0);
            this.baseLayout.Margin = new System.Windows.Forms.Padding(0);
            this.baseLayout.Name = "baseLayout";
            this.baseLayout.RowCount = 7;
            this.baseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.baseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.baseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.baseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.baseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.baseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.baseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.baseLayout.Size = new System.Drawing.Size(593, 447);
            this.baseLayout.TabIndex = 0;
            // 
            // topPanelLayout
            // 
            this.topPanelLayout.ColumnCount = 4;
            this.topPanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.topPanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.topPanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.topPanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            this.topPanelLayout.Controls.Add(this.plUnderLine, 0, 1);
            this.topPanelLayout.Controls.Add(this.pbTasksIcon1, 0, 0);
            this.topPanelLayout.Controls.Add(this.lbCurentTasks, 1, 0);
            this.topPanelLayout.Controls.Add(this.chkShowTasksForOtherUsers, 2, 0);
            this.topPanelLayout.Controls.Add(this.btnAdd, 3, 0);
            this.topPanelLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanelLayout.Location = new System.Drawing.Point(10, 13);
            this.topPanelLayout.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.topPanelLayout.Name = "topPanelLayout";
            this.topPanelLayout.RowCount = 2;
            this.topPanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.topPanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.topPanelLayout.Size = new System.Drawing.Size(573, 34);
            this.topPanelLayout.TabIndex = 0;
            // 
            // plUnderLine
            // 
            this.plUnderLine.BackColor = System.Drawing.Color.White;
            this.topPanelLayout.SetColumnSpan(this.plUnderLine, 4);
            this.plUnderLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plUnderLine.Location = new System.Drawing.Point(3, 33);
            this.plUnderLine.Name = "plUnderLine";
            this.plUnderLine.Size = new System.Drawing.Size(567, 1);
            this.plUnderLine.TabIndex = 9;
            // 
            // pbTasksIcon1
            // 
            this.pbTasksIcon1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbTasksIcon1.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.tasks_ffffff_32;
            this.pbTasksIcon1.InitialImage = null;
            this.pbTasksIcon1.Location = new System.Drawing.Point(3, 0);
            this.pbTasksIcon1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.pbTasksIcon1.Name = "pbTasksIcon1";
            this.pbTasksIcon1.Size = new System.Drawing.Size(32, 30);
            this.pbTasksIcon1.TabIndex = 0;
            this.pbTasksIcon1.TabStop = false;
            // 
            // lbCurentTasks
            // 
            this.lbCurentTasks.AutoSize = true;
            this.lbCurentTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbCurentTasks.ForeColor = System.Drawing.Color.White;
            this.lbCurentTasks.Location = new System.Drawing.Point(38, 0);
            this.lbCurentTasks.Name = "lbCurentTasks";
            this.lbCurentTasks.Size = new System.Drawing.Size(126, 30);
            this.lbCurentTasks.TabIndex = 1;
            this.lbCurentTasks.Text = "Current Tasks";
            this.lbCurentTasks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkShowTasksForOtherUsers
            // 
            this.chkShowTasksForOtherUsers.AutoSize = true;
            this.chkShowTasksForOtherUsers.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkShowTasksForOtherUsers.ForeColor = System.Drawing.Color.White;
            this.chkShowTasksForOtherUsers.Location = new System.Drawing.Point(297, 3);
            this.chkShowTasksForOtherUsers.Name = "chkShowTasksForOtherUsers";
            this.chkShowTasksForOtherUsers.Size = new System.Drawing.Size(175, 24);
            this.chkShowTasksForOtherUsers.TabIndex = 2;
            this.chkShowTasksForOtherUsers.Text = "Show Tasks Assigned to others";
            this.chkShowTasksForOtherUsers.UseVisualStyleBackColor = true;
            this.chkShowTasksForOtherUsers.CheckedChanged += new System.EventHandler(this.chkShowTasksForOtherUsers_CheckedChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAdd.Location = new System.Drawing.Point(478, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.RootElement.ControlBounds = new System.Drawing.Rectangle(478, 3, 110, 24);
            this.btnAdd.Size = new System.Drawing.Size(92, 24);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "Add...";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // pnlCurrent
            // 
            this.pnlCurrent.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCurrent.Controls.Add(this.grdCurrentTasks);
            this.pnlCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCurrent.Location = new System.Drawing.Point(13, 53);
            this.pnlCurrent.Name = "pnlCurrent";
            this.pnlCurrent.Size = new System.Drawing.Size(567, 149);
            this.pnlCurrent.TabIndex = 1;
            // 
            // grdCurrentTasks
            // 
            this.grdCurrentTasks.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.grdCurrentTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdCurrentTasks.Location = new System.Drawing.Point(0, 0);
            // 
            // 
            // 
            this.grdCurrentTasks.MasterTemplate.AllowAddNewRow = false;
            this.grdCurrentTasks.MasterTemplate.AllowCellContextMenu = false;
            this.grdCurrentTasks.MasterTemplate.AllowColumnChooser = false;
            this.grdCurrentTasks.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdCurrentTasks.MasterTemplate.AllowColumnReorder = false;
            this.grdCurrentTasks.MasterTemplate.AllowColumnResize = false;
            this.grdCurrentTasks.MasterTemplate.AllowDeleteRow = false;
            this.grdCurrentTasks.MasterTemplate.AllowEditRow = false;
            this.grdCurrentTasks.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.grdCurrentTasks.MasterTemplate.AllowRowResize = false;
            this.grdCurrentTasks.MasterTemplate.AutoExpandGroups = true;
            this.grdCurrentTasks.MasterTemplate.AutoGenerateColumns = false;
            this.grdCurrentTasks.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grdCurrentTasks.MasterTemplate.ShowColumnHeaders = false;
            this.grdCurrentTasks.MasterTemplate.ShowFilteringRow = false;
            this.grdCurrentTasks.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdCurrentTasks.Name = "grdCurrentTasks";
            this.grdCurrentTasks.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 240, 150);
            this.grdCurrentTasks.ShowGroupPanel = false;
            this.grdCurrentTasks.Size = new System.Drawing.Size(567, 149);
            this.grdCurrentTasks.StandardTab = true;
            this.grdCurrentTasks.TabIndex = 2;
            this.grdCurrentTasks.ThemeName = "GalsaNex_Theme";
            this.grdCurrentTasks.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler(this.grdCurrentTasks_RowFormatting);
            this.grdCurrentTasks.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.grdCurrentTasks_ViewCellFormatting);
            // 
            // middleTableLayout
            // 
            this.middleTableLayout.ColumnCount = 4;
            this.middleTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.middleTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.middleTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.middleTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 202F));
            this.middleTableLayout.Controls.Add(this.plUnderLine2, 0, 1);
            this.middleTableLayout.Controls.Add(this.pbTaskIcon2, 0, 0);
            this.middleTableLayout.Controls.Add(this.lblUpcomingTasks, 1, 0);
            this.middleTableLayout.Controls.Add(this.lblShow, 2, 0);
            this.middleTableLayout.Controls.Add(this.cboShow, 3, 0);
            this.middleTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.middleTableLayout.Location = new System.Drawing.Point(10, 208);
            this.middleTableLayout.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.middleTableLayout.Name = "middleTableLayout";
            this.middleTableLayout.RowCount = 2;
            this.middleTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.middleTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.middleTableLayout.Size = new System.Drawing.Size(573, 34);
            this.middleTableLayout.TabIndex = 2;
            // 
            // plUnderLine2
            // 
            this.plUnderLine2.BackColor = System.Drawing.Color.White;
            this.middleTableLayout.SetColumnSpan(this.plUnderLine2, 4);
            this.plUnderLine2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plUnderLine2.Location = new System.Drawing.Point(3, 33);
            this.plUnderLine2.Name = "plUnderLine2";
            this.plUnderLine2.Size = new System.Drawing.Size(567, 1);
            this.plUnderLine2.TabIndex = 10;
            // 
            // pbTaskIcon2
            // 
            this.pbTaskIcon2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbTaskIcon2.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.tasks_ffffff_32;
            this.pbTaskIcon2.InitialImage = null;
            this.pbTaskIcon2.Location = new System.Drawing.Point(3, 0);
            this.pbTaskIcon2.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.pbTaskIcon2.Name = "pbTaskIcon2";
            this.pbTaskIcon2.Size = new System.Drawing.Size(32, 30);
            this.pbTaskIcon2.TabIndex = 1;
            this.pbTaskIcon2.TabStop = false;
            // 
            // lblUpcomingTasks
            // 
            this.lblUpcomingTasks.AutoSize = true;
            this.lblUpcomingTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUpcomingTasks.ForeColor = System.Drawing.Color.White;
            this.lblUpcomingTasks.Location = new System.Drawing.Point(38, 0);
            this.lblUpcomingTasks.Name = "lblUpcomingTasks";
            this.lblUpcomingTasks.Size = new System.Drawing.Size(162, 30);
            this.lblUpcomingTasks.TabIndex = 2;
            this.lblUpcomingTasks.Text = "UpcomingTasks";
            this.lblUpcomingTasks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblShow
            // 
            this.lblShow.AutoSize = true;
            this.lblShow.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblShow.ForeColor = System.Drawing.Color.White;
            this.lblShow.Location = new System.Drawing.Point(331, 0);
            this.lblShow.Name = "lblShow";
            this.lblShow.Size = new System.Drawing.Size(37, 30);
            this.lblShow.TabIndex = 3;
            this.lblShow.Text = "Show:";
            this.lblShow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboShow
            // 
            this.cboShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboShow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboShow.FormattingEnabled = true;
            this.cboShow.Location = new System.Drawing.Point(374, 3);
            this.cboShow.Name = "cboShow";
            this.cboShow.Size = new System.Drawing.Size(196, 21);
            this.cboShow.TabIndex = 4;
            this.cboShow.SelectedIndexChanged += new System.EventHandler(this.cboShow_SelectedIndexChanged);
            this.cboShow.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cboShow_Format);
            // 
            // pnlFuture
            // 
            this.pnlFuture.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFuture.Controls.Add(this.grdFutureTasks);
            this.pnlFuture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFuture.Location = new System.Drawing.Point(13, 248);
            this.pnlFuture.Name = "pnlFuture";
            this.pnlFuture.Size = new System.Drawing.Size(567, 149);
            this.pnlFuture.TabIndex = 3;
            // 
            // grdFutureTasks
            // 
            this.grdFutureTasks.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.grdFutureTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFutureTasks.Location = new System.Drawing.Point(0, 0);
            // 
            // 
            // 
            this.grdFutureTasks.MasterTemplate.AllowAddNewRow = false;
            this.grdFutureTasks.MasterTemplate.AllowCellContextMenu = false;
            this.grdFutureTasks.MasterTemplate.AllowColumnChooser = false;
            this.grdFutureTasks.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdFutureTasks.MasterTemplate.AllowColumnReorder = false;
            this.grdFutureTasks.MasterTemplate.AllowColumnResize = false;
            this.grdFutureTasks.MasterTemplate.AllowDeleteRow = false;
            this.grdFutureTasks.MasterTemplate.AllowEditRow = false;
            this.grdFutureTasks.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.grdFutureTasks.MasterTemplate.AllowRowResize = false;
            this.grdFutureTasks.MasterTemplate.AutoExpandGroups = true;
            this.grdFutureTasks.MasterTemplate.AutoGenerateColumns = false;
            this.grdFutureTasks.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grdFutureTasks.MasterTemplate.ShowColumnHeaders = false;
            this.grdFutureTasks.MasterTemplate.ShowFilteringRow = false;
            this.grdFutureTasks.MasterTemplate.ViewDefinition = tableViewDefinition2;
            this.grdFutureTasks.Name = "grdFutureTasks";
            this.grdFutureTasks.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 240, 150);
            this.grdFutureTasks.ShowGroupPanel = false;
            this.grdFutureTasks.Size = new System.Drawing.Size(567, 149);
            this.grdFutureTasks.StandardTab = true;
            this.grdFutureTasks.TabIndex = 3;
            this.grdFutureTasks.ThemeName = "GalsaNex_Theme";
            this.grdFutureTasks.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler(this.grdCurrentTasks_RowFormatting);
            this.grdFutureTasks.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.grdCurrentTasks_ViewCellFormatting);
            // 
            // bottomPanelLayout
            // 
            this.bottomPanelLayout.ColumnCount = 2;
            this.bottomPanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bottomPanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bottomPanelLayout.Controls.Add(this.btnOpenTaskCenter, 1, 0);
            this.bottomPanelLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomPanelLayout.Location = new System.Drawing.Point(10, 403);
            this.bottomPanelLayout.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.bottomPanelLayout.Name = "bottomPanelLayout";
            this.bottomPanelLayout.RowCount = 1;
            this.bottomPanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bottomPanelLayout.Size = new System.Drawing.Size(573, 30);
            this.bottomPanelLayout.TabIndex = 4;
            // 
            // btnOpenTaskCenter
            // 
            this.btnOpenTaskCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOpenTaskCenter.Location = new System.Drawing.Point(376, 3);
            this.btnOpenTaskCenter.Name = "btnOpenTaskCenter";
            this.btnOpenTaskCenter.RootElement.ControlBounds = new System.Drawing.Rectangle(376, 3, 110, 24);
            this.btnOpenTaskCenter.Size = new System.Drawing.Size(194, 24);
            this.btnOpenTaskCenter.TabIndex = 0;
            this.btnOpenTaskCenter.Text = "Open Task Center...";
            this.btnOpenTaskCenter.Click += new System.EventHandler(this.btnOpenTaskCenter_Click);
            // 
            // FacilityTasksDashboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(101)))), ((int)(((byte)(132)))));
            this.Controls.Add(this.baseLayout);
            this.Name = "FacilityTasksDashboard";
            this.Size = new System.Drawing.Size(593, 447);
            this.baseLayout.ResumeLayout(false);
            this.topPanelLayout.ResumeLayout(false);
            this.topPanelLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTasksIcon1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            this.pnlCurrent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdCurrentTasks.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCurrentTasks)).EndInit();
            this.middleTableLayout.ResumeLayout(false);
            this.middleTableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTaskIcon2)).EndInit();
            this.pnlFuture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFutureTasks.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdFutureTasks)).EndInit();
            this.bottomPanelLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenTaskCenter)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion


		#endregion
	}
}
