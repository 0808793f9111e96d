/*
 * Shows, in a plain WinForms DataGridView, one row per item of a MedsPassedList: organization
 * name, active patient count, and administration counts for two days ago, one day ago and today.
 * Setting DataSource rebuilds every row and paints alternating row colors. Any cell selection is
 * undone on each selection change. Resizing a column keeps the header label panel as wide as the
 * three day columns beneath it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;

namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls
{
	public class MedsPassedListControl : UserControl
	{
		#region Constructors

		public MedsPassedListControl()
		{
			this.InitializeComponent();
			this.ClearSelection();
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The setter refills the grid on every assignment, including null, which leaves the grid
		/// empty.
		/// </summary>
		public MedsPassedList DataSource
		{
			get
			{
				return _medsPassedList;
			}
			set
			{
				_medsPassedList = value;
				this.FillMedsPassedInfo();
			}
		}

		public DataGridView Grid
		{
			get
			{
				return this.dgvProgressTable;
			}
		}

		#endregion Properties

		#region Event handlers

		private void OnGridViewSelectionChanged(object sender, System.EventArgs e)
		{
			this.ClearSelection();
		}

		private void OnGridViewColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			// Example: day columns 90, 90 and 127 wide give the label panel a width of 307, so the
			// right-docked label sits over exactly those columns.
			this.pnlTextContainer.Width = this.TwoDaysAgo.Width + this.OneDayAgo.Width + this.Today.Width;
		}

		#endregion Event handlers

		#region Methods

		/// <summary>
		/// Deselects only the first selected cell; with no selection it does nothing.
		/// </summary>
		private void ClearSelection()
		{
			if (this.dgvProgressTable.SelectedCells.Count > 0)
			{
				this.dgvProgressTable.SelectedCells[0].Selected = false;
			}
		}

		private void FillMedsPassedInfo()
		{
			dgvProgressTable.Rows.Clear();

			if (_medsPassedList!=null && _medsPassedList.Count > 0)
			{
				// All rows are added in one call, so the loop can write cells by row index; column
				// indexes 0 to 4 follow the AddRange order in InitializeComponent.
				dgvProgressTable.Rows.Add(_medsPassedList.Count);

				int index = 0;

				foreach (MedsPassedInfo medsPassedInfo in _medsPassedList)
				{					
					dgvProgressTable[0,index].Value = medsPassedInfo.OrganizationName;
					dgvProgressTable[1, index].Value = medsPassedInfo.ActivePatientsCount;
					dgvProgressTable[2, index].Value = medsPassedInfo.Administer2DaysAgo;
					dgvProgressTable[3, index].Value = medsPassedInfo.Administer1DayAgo;
					dgvProgressTable[4, index].Value = medsPassedInfo.AdministerToday;
                    
					// Even indexes get Gainsboro and odd ones White: for three items, rows 0 and 2
					// are gray and row 1 is white.
					this.FillRowBackgrownd(index, ((index % 2) == 0) ? _evenColor : _oddColor);
					index++;
				}
			}
		}

		private void FillRowBackgrownd(int rowIndex, Color usedColor)
		{
			for (int columnIndex = 0; columnIndex < dgvProgressTable.Columns.Count; columnIndex++)
			{
				dgvProgressTable[columnIndex, rowIndex].Style.BackColor = usedColor;
			}
		}

		#endregion Methods

		#region Overriden methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Overriden methods

		#region Component Designer generated code  

		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dgvProgressTable = new System.Windows.Forms.DataGridView();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlTextContainer = new System.Windows.Forms.Panel();
			this.lblMedsPassed = new System.Windows.Forms.Label();
			this.OrganizationName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ActivePts = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TwoDaysAgo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.OneDayAgo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Today = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dgvProgressTable)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.pnlTextContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgvProgressTable
			// 
			this.dgvProgressTable.AllowUserToAddRows = false;
			this.dgvProgressTable.AllowUserToDeleteRows = false;
			this.dgvProgressTable.AllowUserToResizeColumns = false;
			this.dgvProgressTable.AllowUserToResizeRows = false;
			this.dgvProgressTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvProgressTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgvProgressTable.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvProgressTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvProgressTable.ColumnHeadersHeight = 35;
			this.dgvProgressTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvProgressTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.OrganizationName,
            this.ActivePts,
            this.TwoDaysAgo,
            this.OneDayAgo,
            this.Today});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvProgressTable.DefaultCellStyle = dataGridViewCellStyle2;
			this.dgvProgressTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvProgressTable.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
			this.dgvProgressTable.Location = new System.Drawing.Point(0, 35);
			this.dgvProgressTable.MultiSelect = false;
			this.dgvProgressTable.Name = "dgvProgressTable";
			this.dgvProgressTable.ReadOnly = true;
			this.dgvProgressTable.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.dgvProgressTable.RowHeadersVisible = false;
			this.dgvProgressTable.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dgvProgressTable.RowTemplate.Height = 35;
			this.dgvProgressTable.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dgvProgressTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvProgressTable.ShowCellErrors = false;
			this.dgvProgressTable.ShowCellToolTips = false;
			this.dgvProgressTable.ShowEditingIcon = false;
			this.dgvProgressTable.ShowRowErrors = false;
			this.dgvProgressTable.Size = new System.Drawing.Size(511, 365);
			this.dgvProgressTable.TabIndex = 2;
			this.dgvProgressTable.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.OnGridViewColumnWidthChanged);
			this.dgvProgressTable.SelectionChanged += new System.EventHandler(this.OnGridViewSelectionChanged);
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.pnlTextContainer);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(511, 35);
			this.pnlTop.TabIndex = 3;
			// 
			// pnlTextContainer
			// 
			this.pnlTextContainer.Controls.Add(this.lblMedsPassed);
			this.pnlTextContainer.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlTextContainer.Location = new System.Drawing.Point(204, 0);
			this.pnlTextContainer.Name = "pnlTextContainer";
			this.pnlTextContainer.Size = new System.Drawing.Size(307, 35);
			this.pnlTextContainer.TabIndex = 0;
			// 
			// lblMedsPassed
			// 
			this.lblMedsPassed.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMedsPassed.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblMedsPassed.Location = new System.Drawing.Point(0, 0);
			this.lblMedsPassed.Name = "lblMedsPassed";
			this.lblMedsPassed.Size = new System.Drawing.Size(307, 35);
			this.lblMedsPassed.TabIndex = 0;
			this.lblMedsPassed.Text = "Meds Passed";
			this.lblMedsPassed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// OrganizationName
			// 
			this.OrganizationName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.OrganizationName.FillWeight = 200F;
			this.OrganizationName.Frozen = true;
			this.OrganizationName.HeaderText = "";
			this.OrganizationName.MinimumWidth = 200;
			this.OrganizationName.Name = "OrganizationName";
			this.OrganizationName.ReadOnly = true;
			this.OrganizationName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.OrganizationName.Width = 200;
			// 
			// ActivePts
			// 
			this.ActivePts.HeaderText = "Active Pts";
			this.ActivePts.Name = "ActivePts";
			this.ActivePts.ReadOnly = true;
			this.ActivePts.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// TwoDaysAgo
			// 

			this.TwoDaysAgo.HeaderText = "2 days ago";
			this.TwoDaysAgo.Name = "TwoDaysAgo";
			this.TwoDaysAgo.ReadOnly = true;
			this.TwoDaysAgo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// OneDayAgo
			// 
			this.OneDayAgo.HeaderText = "1 day ago";
			this.OneDayAgo.Name = "OneDayAgo";
			this.OneDayAgo.ReadOnly = true;
			this.OneDayAgo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Today
			// 
			this.Today.HeaderText = "Today";
			this.Today.Name = "Today";
			this.Today.ReadOnly = true;
			this.Today.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// MedsPassedListControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dgvProgressTable);
			this.Controls.Add(this.pnlTop);
			this.Name = "MedsPassedListControl";
			this.Size = new System.Drawing.Size(511, 400);
			((System.ComponentModel.ISupportInitialize)(this.dgvProgressTable)).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.pnlTextContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion Component Designer generated code

		#region Private fields

		private MedsPassedList _medsPassedList;
		private readonly Color _oddColor = Color.White;
		private readonly Color _evenColor = Color.Gainsboro;

		#endregion Private fields        

		#region Private inner containers  

		private IContainer components;
		private System.Windows.Forms.DataGridView dgvProgressTable;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Panel pnlTextContainer;
		private System.Windows.Forms.Label lblMedsPassed;
		private System.Windows.Forms.DataGridViewTextBoxColumn OrganizationName;
		private System.Windows.Forms.DataGridViewTextBoxColumn ActivePts;
		private System.Windows.Forms.DataGridViewTextBoxColumn TwoDaysAgo;
		private System.Windows.Forms.DataGridViewTextBoxColumn OneDayAgo;
		private System.Windows.Forms.DataGridViewTextBoxColumn Today;

		#endregion Private inner containers  
	}
}
