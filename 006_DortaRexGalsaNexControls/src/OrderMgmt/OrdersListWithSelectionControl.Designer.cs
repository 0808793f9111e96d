namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
	partial class OrdersListWithSelectionControl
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
            this.tlpBase = new System.Windows.Forms.TableLayoutPanel();
            this.flpTop = new System.Windows.Forms.FlowLayoutPanel();
			this.btnClearAll = new Telerik.WinControls.UI.RadButton();
			this.btnSelectAll = new Telerik.WinControls.UI.RadButton();
			this.lvwOrders = new System.Windows.Forms.ListView();
			this.colName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.ColDetails = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.colStartDate = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.colEndDate = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.colRxNumber = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));


			this.tlpBase.SuspendLayout();
			this.flpTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnClearAll)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSelectAll)).BeginInit();
			this.SuspendLayout();
			// 
			// tlpBase
			// 
			this.tlpBase.ColumnCount = 1;
			this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpBase.Controls.Add(this.flpTop, 0, 0);
            this.tlpBase.Controls.Add(this.lvwOrders, 0, 1);
			this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpBase.Location = new System.Drawing.Point(0, 0);
			this.tlpBase.Name = "tlpBase";
			this.tlpBase.RowCount = 2;
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpBase.Size = new System.Drawing.Size(456, 202);
			this.tlpBase.TabIndex = 0;
			// 
			// flpTop
			// 
			this.flpTop.Controls.Add(this.btnClearAll);
			this.flpTop.Controls.Add(this.btnSelectAll);
			this.flpTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flpTop.Location = new System.Drawing.Point(0, 0);
			this.flpTop.Margin = new System.Windows.Forms.Padding(0);
			this.flpTop.Name = "flpTop";
			this.flpTop.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.flpTop.Size = new System.Drawing.Size(456, 30);
			this.flpTop.TabIndex = 0;
			// 
			// btnClearAll
			// 
			this.btnClearAll.Location = new System.Drawing.Point(343, 3);
			this.btnClearAll.Name = "btnClearAll";
			this.btnClearAll.Size = new System.Drawing.Size(110, 24);
			this.btnClearAll.TabIndex = 0;
			this.btnClearAll.Text = "Clear ALL";
			this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Location = new System.Drawing.Point(227, 3);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(110, 24);
			this.btnSelectAll.TabIndex = 1;
			this.btnSelectAll.Text = "Select ALL";
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// lvwOrders
			// 
			this.lvwOrders.CheckBoxes = true;
			this.lvwOrders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colName,
			this.ColDetails,
			this.colStartDate,
			this.colEndDate,
			this.colRxNumber});
			this.lvwOrders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvwOrders.FullRowSelect = true;
			this.lvwOrders.Location = new System.Drawing.Point(3, 33);
			this.lvwOrders.MultiSelect = false;
			this.lvwOrders.Name = "lvwOrders";
			this.lvwOrders.Size = new System.Drawing.Size(450, 166);
			this.lvwOrders.TabIndex = 1;
			this.lvwOrders.UseCompatibleStateImageBehavior = false;
			this.lvwOrders.View = System.Windows.Forms.View.Details;
			this.lvwOrders.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwOrders_ItemChecked);
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 150;
			// 
			// ColDetails
			// 
			this.ColDetails.Text = "Details";
			// 
			// colStartDate
			// 
			this.colStartDate.Text = "Start Date";
			this.colStartDate.Width = 71;
			// 
			// colEndDate
			// 
			this.colEndDate.Text = "End Date";
			this.colEndDate.Width = 71;
			// 
			// colRxNumber
			// 
			this.colRxNumber.Text = "RX Number";
			this.colRxNumber.Width = 90;
			// 
			// OrdersListWithSelectionControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlpBase);
			this.Name = "OrdersListWithSelectionControl";
			this.Size = new System.Drawing.Size(456, 202);
			this.tlpBase.ResumeLayout(false);
			this.flpTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnClearAll)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSelectAll)).EndInit();
			this.ResumeLayout(false);

		}

        #endregion

		private System.Windows.Forms.TableLayoutPanel tlpBase;
		private System.Windows.Forms.FlowLayoutPanel flpTop;
		private Telerik.WinControls.UI.RadButton btnClearAll;
		private Telerik.WinControls.UI.RadButton btnSelectAll;
		private System.Windows.Forms.ListView lvwOrders;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader ColDetails;
		private System.Windows.Forms.ColumnHeader colStartDate;
		private System.Windows.Forms.ColumnHeader colEndDate;
		private System.Windows.Forms.ColumnHeader colRxNumber;


	}
}
