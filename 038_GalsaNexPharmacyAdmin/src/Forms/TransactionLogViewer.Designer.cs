namespace GalsaNexPharmacyAdmin.Forms
{
	partial class TransactionLogViewer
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this._lblSelTime = new System.Windows.Forms.Label();
			this.cboTimeRange = new System.Windows.Forms.ComboBox();
			this.btnRefresh = new Telerik.WinControls.UI.RadButton();
			this.dpStart = new DortaRex.GalsaNex.Controls.Simple.DateTimePicker();
			this.pnlTimeRange = new System.Windows.Forms.Panel();
			this._lblTo = new System.Windows.Forms.Label();
			this.dpEnd = new DortaRex.GalsaNex.Controls.Simple.DateTimePicker();
			this.lvwLog = new System.Windows.Forms.ListView();
			this.hdrTime = new System.Windows.Forms.ColumnHeader();
			this.hdrElapsed = new System.Windows.Forms.ColumnHeader();
			this.hdrType = new System.Windows.Forms.ColumnHeader();
			this.hdrRecordId = new System.Windows.Forms.ColumnHeader();
			this.hdrTitle = new System.Windows.Forms.ColumnHeader();
			this.hdrDetail = new System.Windows.Forms.ColumnHeader();
			this.btnCopyToClipboard = new Telerik.WinControls.UI.RadButton();
			this.txtDetails = new System.Windows.Forms.TextBox();
			this._lblDetails = new System.Windows.Forms.Label();
			this.pnlSplit = new System.Windows.Forms.SplitContainer();
			this.contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).BeginInit();
			this.pnlTimeRange.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnCopyToClipboard)).BeginInit();
			this.pnlSplit.Panel1.SuspendLayout();
			this.pnlSplit.Panel2.SuspendLayout();
			this.pnlSplit.SuspendLayout();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.pnlSplit);
			this.contentPanel.Size = new System.Drawing.Size(842, 431);
			// 
			// _lblSelTime
			// 
			this._lblSelTime.AutoSize = true;
			this._lblSelTime.Location = new System.Drawing.Point(11, 12);
			this._lblSelTime.Name = "_lblSelTime";
			this._lblSelTime.Size = new System.Drawing.Size(101, 13);
			this._lblSelTime.TabIndex = 0;
			this._lblSelTime.Text = "Select Time Range:";
			// 
			// cboTimeRange
			// 
			this.cboTimeRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTimeRange.FormattingEnabled = true;
			this.cboTimeRange.Items.AddRange(new object[] {
			"Last 6 Hours",
			"Last 12 Hours",
			"Last 24 Hours",
			"Last 48 Hours",
			"Last Week",
			"Custom"});
			this.cboTimeRange.Location = new System.Drawing.Point(119, 9);
			this.cboTimeRange.Name = "cboTimeRange";
			this.cboTimeRange.Size = new System.Drawing.Size(171, 21);
			this.cboTimeRange.TabIndex = 1;
			this.cboTimeRange.SelectedIndexChanged += new System.EventHandler(this.cboTimeRange_SelectedIndexChanged);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRefresh.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
			this.btnRefresh.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRefresh.Location = new System.Drawing.Point(718, 8);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(75, 23);
			this.btnRefresh.TabIndex = 2;
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// dpStart
			// 
			this.dpStart.AllDayTimeOfDay = "00:00";
			this.dpStart.DatePartEnabled = true;
			this.dpStart.Location = new System.Drawing.Point(3, 3);
			this.dpStart.Name = "dpStart";
			this.dpStart.Size = new System.Drawing.Size(178, 22);
			this.dpStart.TabIndex = 3;
			this.dpStart.TimePartVisible = true;
			this.dpStart.Value = new System.DateTime(2009, 9, 11, 12, 0, 0, 0);
			// 
			// pnlTimeRange
			// 
			this.pnlTimeRange.Controls.Add(this._lblTo);
			this.pnlTimeRange.Controls.Add(this.dpEnd);
			this.pnlTimeRange.Controls.Add(this.dpStart);
			this.pnlTimeRange.Location = new System.Drawing.Point(304, 6);
			this.pnlTimeRange.Name = "pnlTimeRange";
			this.pnlTimeRange.Size = new System.Drawing.Size(400, 30);
			this.pnlTimeRange.TabIndex = 4;
			this.pnlTimeRange.Visible = false;
			// 
			// _lblTo
			// 
			this._lblTo.AutoSize = true;
			this._lblTo.Location = new System.Drawing.Point(184, 7);
			this._lblTo.Name = "_lblTo";
			this._lblTo.Size = new System.Drawing.Size(20, 13);
			this._lblTo.TabIndex = 4;
			this._lblTo.Text = "To";
			// 
			// dpEnd
			// 
			this.dpEnd.AllDayTimeOfDay = "00:00";
			this.dpEnd.DatePartEnabled = true;
			this.dpEnd.Location = new System.Drawing.Point(210, 3);
			this.dpEnd.Name = "dpEnd";
			this.dpEnd.Size = new System.Drawing.Size(178, 22);
			this.dpEnd.TabIndex = 3;
			this.dpEnd.TimePartVisible = true;
			this.dpEnd.Value = new System.DateTime(2009, 9, 11, 12, 0, 0, 0);
			// 
			// lvwLog
			// 
			this.lvwLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lvwLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.hdrTime,
			this.hdrElapsed,
			this.hdrType,
			this.hdrRecordId,
			this.hdrTitle,
			this.hdrDetail});
			this.lvwLog.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvwLog.FullRowSelect = true;
			this.lvwLog.HideSelection = false;
			this.lvwLog.Location = new System.Drawing.Point(5, 40);
			this.lvwLog.Name = "lvwLog";
			this.lvwLog.Size = new System.Drawing.Size(824, 236);
			this.lvwLog.TabIndex = 5;
			this.lvwLog.UseCompatibleStateImageBehavior = false;
			this.lvwLog.View = System.Windows.Forms.View.Details;
			this.lvwLog.SelectedIndexChanged += new System.EventHandler(this.lvwLog_SelectedIndexChanged);
			// 
			// hdrTime
			// 
			this.hdrTime.Text = "Time";
			this.hdrTime.Width = 174;
			// 
			// hdrElapsed
			// 
			this.hdrElapsed.Text = "Duration";
			this.hdrElapsed.Width = 78;
			// 
			// hdrType
			// 
			this.hdrType.Text = "Type";
			this.hdrType.Width = 98;
			// 
			// hdrRecordId
			// 
			this.hdrRecordId.Text = "Record ID";
			this.hdrRecordId.Width = 93;
			// 
			// hdrTitle
			// 
			this.hdrTitle.Text = "Title";
			this.hdrTitle.Width = 350;
			// 
			// hdrDetail
			// 
			this.hdrDetail.Text = "Details";
			this.hdrDetail.Width = 0;
			// 
			// btnCopyToClipboard
			// 
			this.btnCopyToClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCopyToClipboard.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
			this.btnCopyToClipboard.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCopyToClipboard.Location = new System.Drawing.Point(748, 20);
			this.btnCopyToClipboard.Name = "btnCopyToClipboard";
			this.btnCopyToClipboard.Size = new System.Drawing.Size(75, 50);
			this.btnCopyToClipboard.TabIndex = 3;
			this.btnCopyToClipboard.Text = "Copy to \r\nClipboard";
			this.btnCopyToClipboard.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnCopyToClipboard.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.btnCopyToClipboard.Click += new System.EventHandler(this.btnCopyToClipboard_Click);
			// 
			// txtDetails
			// 
			this.txtDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtDetails.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDetails.Location = new System.Drawing.Point(9, 20);
			this.txtDetails.Multiline = true;
			this.txtDetails.Name = "txtDetails";
			this.txtDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDetails.Size = new System.Drawing.Size(733, 112);
			this.txtDetails.TabIndex = 0;
			// 
			// _lblDetails
			// 
			this._lblDetails.AutoSize = true;
			this._lblDetails.Location = new System.Drawing.Point(12, 4);
			this._lblDetails.Name = "_lblDetails";
			this._lblDetails.Size = new System.Drawing.Size(42, 13);
			this._lblDetails.TabIndex = 0;
			this._lblDetails.Text = "Details:";
			// 
			// pnlSplit
			// 
			this.pnlSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlSplit.Location = new System.Drawing.Point(8, 0);
			this.pnlSplit.Name = "pnlSplit";
			this.pnlSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// pnlSplit.Panel1
			// 
			this.pnlSplit.Panel1.Controls.Add(this._lblSelTime);
			this.pnlSplit.Panel1.Controls.Add(this.cboTimeRange);
			this.pnlSplit.Panel1.Controls.Add(this.lvwLog);
			this.pnlSplit.Panel1.Controls.Add(this.btnRefresh);
			this.pnlSplit.Panel1.Controls.Add(this.pnlTimeRange);
			this.pnlSplit.Panel1MinSize = 100;
			// 
			// pnlSplit.Panel2
			// 
			this.pnlSplit.Panel2.Controls.Add(this.btnCopyToClipboard);
			this.pnlSplit.Panel2.Controls.Add(this._lblDetails);
			this.pnlSplit.Panel2.Controls.Add(this.txtDetails);
			this.pnlSplit.Panel2MinSize = 100;
			this.pnlSplit.Size = new System.Drawing.Size(834, 419);
			this.pnlSplit.SplitterDistance = 279;
			this.pnlSplit.TabIndex = 7;
			// 
			// TransactionLogViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Caption = "Transaction Log Viewer";
			this.ClientSize = new System.Drawing.Size(851, 491);
			this.Name = "TransactionLogViewer";
			this.ShowInTaskbar = true;
			this.Text = "Transaction Log Viewer";
			this.contentPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).EndInit();
			this.pnlTimeRange.ResumeLayout(false);
			this.pnlTimeRange.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnCopyToClipboard)).EndInit();
			this.pnlSplit.Panel1.ResumeLayout(false);
			this.pnlSplit.Panel1.PerformLayout();
			this.pnlSplit.Panel2.ResumeLayout(false);
			this.pnlSplit.Panel2.PerformLayout();
			this.pnlSplit.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label _lblSelTime;
		private Telerik.WinControls.UI.RadButton btnRefresh;
		private System.Windows.Forms.ComboBox cboTimeRange;
		private System.Windows.Forms.Panel pnlTimeRange;
		private System.Windows.Forms.Label _lblTo;
		private DortaRex.GalsaNex.Controls.Simple.DateTimePicker dpEnd;
		private DortaRex.GalsaNex.Controls.Simple.DateTimePicker dpStart;
		private System.Windows.Forms.ListView lvwLog;
		private System.Windows.Forms.ColumnHeader hdrTime;
		private System.Windows.Forms.ColumnHeader hdrElapsed;
		private System.Windows.Forms.ColumnHeader hdrType;
		private System.Windows.Forms.ColumnHeader hdrTitle;
		private System.Windows.Forms.ColumnHeader hdrRecordId;
		private System.Windows.Forms.ColumnHeader hdrDetail;
		private System.Windows.Forms.TextBox txtDetails;
		private Telerik.WinControls.UI.RadButton btnCopyToClipboard;
		private System.Windows.Forms.Label _lblDetails;
		private System.Windows.Forms.SplitContainer pnlSplit;
	}
}
