namespace DortaRex.GalsaNex.Controls
{
	partial class NotificationCenter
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationCenter));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			this.MainTabCollection = new Telerik.WinControls.UI.RadPageView();
			this.UnAcknowledgedNotificationsTab = new Telerik.WinControls.UI.RadPageViewPage();
			this.btnRefresh = new Telerik.WinControls.UI.RadButton();
			this.UnAckNoticeGrid = new System.Windows.Forms.DataGridView();
			this.colPriority = new System.Windows.Forms.DataGridViewImageColumn();
			this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.notification = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panelCenter = new System.Windows.Forms.Panel();
			this.lblSubject = new System.Windows.Forms.TextBox();
			this.edUnAckComment = new System.Windows.Forms.TextBox();
			this.lblSentDate = new Telerik.WinControls.UI.RadLabel();
			this.pnlTitles = new System.Windows.Forms.Panel();
			this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
			this._lblSubject = new Telerik.WinControls.UI.RadLabel();
			this.lblCommentTitle = new Telerik.WinControls.UI.RadLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnDismissAllMine = new Telerik.WinControls.UI.RadButton();
			this.btnMarkRead = new Telerik.WinControls.UI.RadButton();
			this.btnListRecipientsUNACK = new Telerik.WinControls.UI.RadButton();
			this.btnAddComment = new Telerik.WinControls.UI.RadButton();
			this.btnDismissAll = new Telerik.WinControls.UI.RadButton();
			this.AcknowledgedNotificationsTab = new Telerik.WinControls.UI.RadPageViewPage();
			this.AckedNotification = new System.Windows.Forms.DataGridView();
			this.colAckPriority = new System.Windows.Forms.DataGridViewImageColumn();
			this.colAckSent = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAckedMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAckNotification = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colIsArchived = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.panel11 = new System.Windows.Forms.Panel();
			this.lblNoticeOnArchivedItems = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cbArchiveDays = new System.Windows.Forms.ComboBox();
			this.btnRefresh2 = new Telerik.WinControls.UI.RadButton();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.lblDismissedBy = new Telerik.WinControls.UI.RadLabel();
			this.lblExpiresDateTime = new Telerik.WinControls.UI.RadLabel();
			this.lblAcknowledgedDateTime = new Telerik.WinControls.UI.RadLabel();
			this.lblSubjectAK = new System.Windows.Forms.TextBox();
			this.lblCommentAK = new System.Windows.Forms.TextBox();
			this.lblSentDateAK = new Telerik.WinControls.UI.RadLabel();
			this.panelAkBottomRight = new System.Windows.Forms.Panel();
			this.btnListRecipientsACK = new Telerik.WinControls.UI.RadButton();
			this.panel6 = new System.Windows.Forms.Panel();
			this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
			this.NotificationRuleManagerTab = new Telerik.WinControls.UI.RadPageViewPage();
			this.panelTopRuleList = new System.Windows.Forms.Panel();
			this.dgvRules = new System.Windows.Forms.DataGridView();
			this.colRuleEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.colRuleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.OrderIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panel7 = new System.Windows.Forms.Panel();
			this.btnDelete = new Telerik.WinControls.UI.RadButton();
			this.btnNewRule = new Telerik.WinControls.UI.RadButton();
			this.panelBotRuleDescripSection = new System.Windows.Forms.Panel();
			this.panelWebBrowser = new System.Windows.Forms.Panel();
			this.wbRuleDescription = new System.Windows.Forms.WebBrowser();
			this.panel10 = new System.Windows.Forms.Panel();
			this.lbListOfRulesEditHelp = new System.Windows.Forms.Label();
			this.lblRuleDescription = new System.Windows.Forms.Label();
			this.panel8 = new System.Windows.Forms.Panel();
			this.panel9 = new System.Windows.Forms.Panel();
			this.btnCancel = new Telerik.WinControls.UI.RadButton();
			this.btnApply = new Telerik.WinControls.UI.RadButton();
			this.lblTitle = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.RefreshTimer = new System.Windows.Forms.Timer(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.dsAlertRules = new System.Data.DataSet();
			this.AlertRule = new System.Data.DataTable();
			this.dataColumn1 = new System.Data.DataColumn();
			this.dataColumn2 = new System.Data.DataColumn();
			this.dataColumn3 = new System.Data.DataColumn();
			this.dataColumn4 = new System.Data.DataColumn();
			this.dataColumn5 = new System.Data.DataColumn();
			this.dataColumn6 = new System.Data.DataColumn();
			this.dataColumn7 = new System.Data.DataColumn();
			this.dataColumn8 = new System.Data.DataColumn();
			this.bsAlertRules = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.MainTabCollection)).BeginInit();
			this.MainTabCollection.SuspendLayout();
			this.UnAcknowledgedNotificationsTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.UnAckNoticeGrid)).BeginInit();
			this.panel2.SuspendLayout();
			this.panelCenter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblSentDate)).BeginInit();
			this.pnlTitles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._lblSubject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCommentTitle)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnDismissAllMine)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnMarkRead)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnListRecipientsUNACK)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAddComment)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDismissAll)).BeginInit();
			this.AcknowledgedNotificationsTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AckedNotification)).BeginInit();
			this.panel11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnRefresh2)).BeginInit();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblDismissedBy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblExpiresDateTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblAcknowledgedDateTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblSentDateAK)).BeginInit();
			this.panelAkBottomRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnListRecipientsACK)).BeginInit();
			this.panel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
			this.NotificationRuleManagerTab.SuspendLayout();
			this.panelTopRuleList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvRules)).BeginInit();
			this.panel7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNewRule)).BeginInit();
			this.panelBotRuleDescripSection.SuspendLayout();
			this.panelWebBrowser.SuspendLayout();
			this.panel10.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnApply)).BeginInit();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsAlertRules)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AlertRule)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsAlertRules)).BeginInit();
			this.SuspendLayout();
			// 
			// MainTabCollection
			// 
			this.MainTabCollection.BackColor = System.Drawing.Color.FromArgb(219, 235, 255);
			this.MainTabCollection.Controls.Add(this.UnAcknowledgedNotificationsTab);
			this.MainTabCollection.Controls.Add(this.AcknowledgedNotificationsTab);
			this.MainTabCollection.Controls.Add(this.NotificationRuleManagerTab);
			this.MainTabCollection.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainTabCollection.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MainTabCollection.Location = new System.Drawing.Point(0, 32);
			this.MainTabCollection.Name = "MainTabCollection";
			this.MainTabCollection.SelectedPage = this.NotificationRuleManagerTab;
			this.MainTabCollection.Size = new System.Drawing.Size(893, 654);
			this.MainTabCollection.TabIndex = 1;
			this.MainTabCollection.Text = "radTabStrip1";
			this.MainTabCollection.ThemeName = "GalsaNex_Theme";
			((Telerik.WinControls.UI.RadPageViewStripElement)(this.MainTabCollection.GetChildAt(0))).StripButtons = Telerik.WinControls.UI.StripViewButtons.None;
			((Telerik.WinControls.UI.RadPageViewStripElement)(this.MainTabCollection.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(0);
			((Telerik.WinControls.UI.StripViewItemLayout)(this.MainTabCollection.GetChildAt(0).GetChildAt(0).GetChildAt(0))).Margin = new System.Windows.Forms.Padding(3);
			((Telerik.WinControls.UI.StripViewItemLayout)(this.MainTabCollection.GetChildAt(0).GetChildAt(0).GetChildAt(0))).ZIndex = 10;
			// 
			// UnAcknowledgedNotificationsTab
			// 
			this.UnAcknowledgedNotificationsTab.BackColor = System.Drawing.Color.Transparent;
			this.UnAcknowledgedNotificationsTab.Controls.Add(this.btnRefresh);
			this.UnAcknowledgedNotificationsTab.Controls.Add(this.UnAckNoticeGrid);
			this.UnAcknowledgedNotificationsTab.Controls.Add(this.panel2);
			this.UnAcknowledgedNotificationsTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.UnAcknowledgedNotificationsTab.ForeColor = System.Drawing.SystemColors.ControlText;
			this.UnAcknowledgedNotificationsTab.ItemSize = new System.Drawing.SizeF(122F, 31F);
			this.UnAcknowledgedNotificationsTab.Location = new System.Drawing.Point(5, 41);
			this.UnAcknowledgedNotificationsTab.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.UnAcknowledgedNotificationsTab.Name = "UnAcknowledgedNotificationsTab";
			this.UnAcknowledgedNotificationsTab.Size = new System.Drawing.Size(883, 608);
			this.UnAcknowledgedNotificationsTab.Text = "New Notifications";
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnRefresh.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
			this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
			this.btnRefresh.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnRefresh.Location = new System.Drawing.Point(800, 3);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(64, 25);
			this.btnRefresh.TabIndex = 1;
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnRefresh, "Refresh the New and previously acknowledged notifications");
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// UnAckNoticeGrid
			// 
			this.UnAckNoticeGrid.AllowUserToAddRows = false;
			this.UnAckNoticeGrid.AllowUserToDeleteRows = false;
			this.UnAckNoticeGrid.AllowUserToResizeColumns = false;
			this.UnAckNoticeGrid.BackgroundColor = System.Drawing.Color.White;
			this.UnAckNoticeGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.UnAckNoticeGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.UnAckNoticeGrid.ColumnHeadersHeight = 30;
			this.UnAckNoticeGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.UnAckNoticeGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colPriority,
			this.colDate,
			this.colMessage,
			this.notification});
			this.UnAckNoticeGrid.Cursor = System.Windows.Forms.Cursors.Hand;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(192, 255, 255);
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.UnAckNoticeGrid.DefaultCellStyle = dataGridViewCellStyle2;
			this.UnAckNoticeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.UnAckNoticeGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.UnAckNoticeGrid.GridColor = System.Drawing.Color.WhiteSmoke;
			this.UnAckNoticeGrid.Location = new System.Drawing.Point(0, 0);
			this.UnAckNoticeGrid.MultiSelect = false;
			this.UnAckNoticeGrid.Name = "UnAckNoticeGrid";
			this.UnAckNoticeGrid.ReadOnly = true;
			this.UnAckNoticeGrid.RowHeadersVisible = false;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.UnAckNoticeGrid.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.UnAckNoticeGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.UnAckNoticeGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.UnAckNoticeGrid.ShowEditingIcon = false;
			this.UnAckNoticeGrid.Size = new System.Drawing.Size(883, 411);
			this.UnAckNoticeGrid.TabIndex = 12;
			this.UnAckNoticeGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.NoticeGrid_CellFormatting);
			this.UnAckNoticeGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.UnAckNoticeGrid_DataError);
			this.UnAckNoticeGrid.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.UnAckNoticeGrid_RowEnter);
			// 
			// colPriority
			// 
			this.colPriority.Frozen = true;
			this.colPriority.HeaderText = "";
			this.colPriority.Name = "colPriority";
			this.colPriority.ReadOnly = true;
			this.colPriority.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.colPriority.ToolTipText = "Message Priority";
			this.colPriority.Width = 20;
			// 
			// colDate
			// 
			this.colDate.Frozen = true;
			this.colDate.HeaderText = "Sent";
			this.colDate.Name = "colDate";
			this.colDate.ReadOnly = true;
			this.colDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.colDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colDate.ToolTipText = "Time the notification was created";
			this.colDate.Width = 130;
			// 
			// colMessage
			// 
			this.colMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.colMessage.DefaultCellStyle = dataGridViewCellStyle4;
			this.colMessage.HeaderText = "Message";
			this.colMessage.Name = "colMessage";
			this.colMessage.ReadOnly = true;
			this.colMessage.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.colMessage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colMessage.ToolTipText = "Notification message";
			// 
			// notification
			// 
			this.notification.HeaderText = "notification";
			this.notification.Name = "notification";
			this.notification.ReadOnly = true;
			this.notification.Visible = false;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.Controls.Add(this.panelCenter);
			this.panel2.Controls.Add(this.pnlTitles);
			this.panel2.Controls.Add(this.panel1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 411);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(883, 197);
			this.panel2.TabIndex = 2;
			// 
			// panelCenter
			// 
			this.panelCenter.Controls.Add(this.lblSubject);
			this.panelCenter.Controls.Add(this.edUnAckComment);
			this.panelCenter.Controls.Add(this.lblSentDate);
			this.panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelCenter.Location = new System.Drawing.Point(83, 0);
			this.panelCenter.Name = "panelCenter";
			this.panelCenter.Size = new System.Drawing.Size(653, 197);
			this.panelCenter.TabIndex = 22;
			// 
			// lblSubject
			// 
			this.lblSubject.AcceptsReturn = true;
			this.lblSubject.AcceptsTab = true;
			this.lblSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblSubject.BackColor = System.Drawing.Color.White;
			this.lblSubject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblSubject.Location = new System.Drawing.Point(6, 30);
			this.lblSubject.Multiline = true;
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.ReadOnly = true;
			this.lblSubject.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.lblSubject.Size = new System.Drawing.Size(641, 95);
			this.lblSubject.TabIndex = 18;
			// 
			// edUnAckComment
			// 
			this.edUnAckComment.AcceptsReturn = true;
			this.edUnAckComment.AcceptsTab = true;
			this.edUnAckComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.edUnAckComment.BackColor = System.Drawing.Color.White;
			this.edUnAckComment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edUnAckComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.edUnAckComment.Location = new System.Drawing.Point(6, 131);
			this.edUnAckComment.Multiline = true;
			this.edUnAckComment.Name = "edUnAckComment";
			this.edUnAckComment.ReadOnly = true;
			this.edUnAckComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.edUnAckComment.Size = new System.Drawing.Size(641, 53);
			this.edUnAckComment.TabIndex = 17;
			// 
			// lblSentDate
			// 
			this.lblSentDate.AutoSize = false;
			this.lblSentDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSentDate.Location = new System.Drawing.Point(6, 8);
			this.lblSentDate.Name = "lblSentDate";
			this.lblSentDate.Size = new System.Drawing.Size(357, 16);
			this.lblSentDate.TabIndex = 16;
			this.lblSentDate.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlTitles
			// 
			this.pnlTitles.BackColor = System.Drawing.Color.White;
			this.pnlTitles.Controls.Add(this.radLabel4);
			this.pnlTitles.Controls.Add(this._lblSubject);
			this.pnlTitles.Controls.Add(this.lblCommentTitle);
			this.pnlTitles.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlTitles.Location = new System.Drawing.Point(0, 0);
			this.pnlTitles.Name = "pnlTitles";
			this.pnlTitles.Size = new System.Drawing.Size(83, 197);
			this.pnlTitles.TabIndex = 21;
			// 
			// radLabel4
			// 
			this.radLabel4.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
			this.radLabel4.Location = new System.Drawing.Point(14, 6);
			this.radLabel4.Name = "radLabel4";
			this.radLabel4.Size = new System.Drawing.Size(31, 18);
			this.radLabel4.TabIndex = 1;
			this.radLabel4.Text = "Sent:";
			this.radLabel4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// _lblSubject
			// 
			this._lblSubject.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
			this._lblSubject.Location = new System.Drawing.Point(14, 30);
			this._lblSubject.Name = "_lblSubject";
			this._lblSubject.Size = new System.Drawing.Size(45, 18);
			this._lblSubject.TabIndex = 14;
			this._lblSubject.Text = "Subject:";
			this._lblSubject.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCommentTitle
			// 
			this.lblCommentTitle.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
			this.lblCommentTitle.Location = new System.Drawing.Point(14, 131);
			this.lblCommentTitle.Name = "lblCommentTitle";
			this.lblCommentTitle.Size = new System.Drawing.Size(38, 18);
			this.lblCommentTitle.TabIndex = 19;
			this.lblCommentTitle.Text = "Notes:";
			this.lblCommentTitle.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnDismissAllMine);
			this.panel1.Controls.Add(this.btnMarkRead);
			this.panel1.Controls.Add(this.btnListRecipientsUNACK);
			this.panel1.Controls.Add(this.btnAddComment);
			this.panel1.Controls.Add(this.btnDismissAll);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(736, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(147, 197);
			this.panel1.TabIndex = 18;
			// 
			// btnDismissAllMine
			// 
			this.btnDismissAllMine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDismissAllMine.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.DismissBell;
			this.btnDismissAllMine.Location = new System.Drawing.Point(11, 82);
			this.btnDismissAllMine.Name = "btnDismissAllMine";
			this.btnDismissAllMine.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.btnDismissAllMine.Size = new System.Drawing.Size(125, 34);
			this.btnDismissAllMine.TabIndex = 21;
			this.btnDismissAllMine.Text = "Dismiss all for me";
			this.btnDismissAllMine.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnDismissAllMine, "Dismiss the currently selected notification from you own queue.");
			this.btnDismissAllMine.Click += new System.EventHandler(this.btnDismissAllMine_Click);
			// 
			// btnMarkRead
			// 
			this.btnMarkRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMarkRead.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.DismissBell;
			this.btnMarkRead.Location = new System.Drawing.Point(11, 44);
			this.btnMarkRead.Name = "btnMarkRead";
			this.btnMarkRead.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.btnMarkRead.Size = new System.Drawing.Size(125, 34);
			this.btnMarkRead.TabIndex = 17;
			this.btnMarkRead.Text = "Dismiss";
			this.btnMarkRead.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnMarkRead, "Dismiss the currently selected notification from you own queue.");
			this.btnMarkRead.Click += new System.EventHandler(this.Dismiss_Click);
			// 
			// btnListRecipientsUNACK
			// 
			this.btnListRecipientsUNACK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnListRecipientsUNACK.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.info_small;
			this.btnListRecipientsUNACK.Location = new System.Drawing.Point(11, 6);
			this.btnListRecipientsUNACK.Name = "btnListRecipientsUNACK";
			this.btnListRecipientsUNACK.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.btnListRecipientsUNACK.Size = new System.Drawing.Size(125, 34);
			this.btnListRecipientsUNACK.TabIndex = 20;
			this.btnListRecipientsUNACK.Text = "View Recipients...";
			this.btnListRecipientsUNACK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnListRecipientsUNACK, "List the recipients of this notification and review who has acknowledged it, and when.");
			this.btnListRecipientsUNACK.Visible = false;
			this.btnListRecipientsUNACK.Click += new System.EventHandler(this.ListRecipients_Click);
			// 
			// btnAddComment
			// 
			this.btnAddComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddComment.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.note_add;
			this.btnAddComment.Location = new System.Drawing.Point(11, 158);
			this.btnAddComment.Name = "btnAddComment";
			this.btnAddComment.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.btnAddComment.Size = new System.Drawing.Size(125, 34);
			this.btnAddComment.TabIndex = 19;
			this.btnAddComment.Text = "Add Note...";
			this.btnAddComment.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnAddComment, "Add a note to this notification\r\nAll other recipients of this notice\r\nwill also see your note.");
			this.btnAddComment.Click += new System.EventHandler(this.btnAddComment_Click);
			// 
			// btnDismissAll
			// 
			this.btnDismissAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDismissAll.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.DismissBellAll;
			this.btnDismissAll.Location = new System.Drawing.Point(11, 120);
			this.btnDismissAll.Name = "btnDismissAll";
			this.btnDismissAll.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.btnDismissAll.Size = new System.Drawing.Size(125, 34);
			this.btnDismissAll.TabIndex = 18;
			this.btnDismissAll.Text = "Dismiss for All";
			this.btnDismissAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnDismissAll, "Dismiss this notification from your queue, and everyone\'s queue that received this notification");
			this.btnDismissAll.Click += new System.EventHandler(this.DismissAll_Click);
			// 
			// AcknowledgedNotificationsTab
			// 
			this.AcknowledgedNotificationsTab.BackColor = System.Drawing.Color.Transparent;
			this.AcknowledgedNotificationsTab.Controls.Add(this.AckedNotification);
			this.AcknowledgedNotificationsTab.Controls.Add(this.panel11);
			this.AcknowledgedNotificationsTab.Controls.Add(this.panel4);
			this.AcknowledgedNotificationsTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.AcknowledgedNotificationsTab.ForeColor = System.Drawing.SystemColors.ControlText;
			this.AcknowledgedNotificationsTab.ItemSize = new System.Drawing.SizeF(183F, 31F);
			this.AcknowledgedNotificationsTab.Location = new System.Drawing.Point(5, 41);
			this.AcknowledgedNotificationsTab.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.AcknowledgedNotificationsTab.Name = "AcknowledgedNotificationsTab";
			this.AcknowledgedNotificationsTab.Size = new System.Drawing.Size(879, 604);
			this.AcknowledgedNotificationsTab.Text = "Acknowledged Notifications";
			// 
			// AckedNotification
			// 
			this.AckedNotification.AllowUserToAddRows = false;
			this.AckedNotification.AllowUserToDeleteRows = false;
			this.AckedNotification.AllowUserToResizeColumns = false;
			this.AckedNotification.BackgroundColor = System.Drawing.Color.White;
			this.AckedNotification.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.AckedNotification.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
			this.AckedNotification.ColumnHeadersHeight = 30;
			this.AckedNotification.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.AckedNotification.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colAckPriority,
			this.colAckSent,
			this.colAckedMessage,
			this.colAckNotification,
			this.colIsArchived});
			this.AckedNotification.Cursor = System.Windows.Forms.Cursors.Hand;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(192, 255, 255);
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.AckedNotification.DefaultCellStyle = dataGridViewCellStyle6;
			this.AckedNotification.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AckedNotification.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.AckedNotification.GridColor = System.Drawing.Color.WhiteSmoke;
			this.AckedNotification.Location = new System.Drawing.Point(0, 30);
			this.AckedNotification.MultiSelect = false;
			this.AckedNotification.Name = "AckedNotification";
			this.AckedNotification.ReadOnly = true;
			this.AckedNotification.RowHeadersVisible = false;
			this.AckedNotification.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.AckedNotification.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.AckedNotification.ShowEditingIcon = false;
			this.AckedNotification.Size = new System.Drawing.Size(879, 302);
			this.AckedNotification.TabIndex = 13;
			this.AckedNotification.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.NoticeGrid_CellFormatting);
			this.AckedNotification.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.AckedNotification_DataError);
			this.AckedNotification.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.AckedNotification_RowEnter);
			// 
			// colAckPriority
			// 
			this.colAckPriority.Frozen = true;
			this.colAckPriority.HeaderText = "";
			this.colAckPriority.MinimumWidth = 20;
			this.colAckPriority.Name = "colAckPriority";
			this.colAckPriority.ReadOnly = true;
			this.colAckPriority.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.colAckPriority.ToolTipText = "Message Priority";
			this.colAckPriority.Width = 20;
			// 
			// colAckSent
			// 
			this.colAckSent.Frozen = true;
			this.colAckSent.HeaderText = "Sent";
			this.colAckSent.Name = "colAckSent";
			this.colAckSent.ReadOnly = true;
			this.colAckSent.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.colAckSent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colAckSent.ToolTipText = "Time the notification was created";
			this.colAckSent.Width = 130;
			// 
			// colAckedMessage
			// 
			this.colAckedMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.colAckedMessage.DefaultCellStyle = dataGridViewCellStyle7;
			this.colAckedMessage.HeaderText = "Message";
			this.colAckedMessage.Name = "colAckedMessage";
			this.colAckedMessage.ReadOnly = true;
			this.colAckedMessage.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.colAckedMessage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colAckedMessage.ToolTipText = "Notification message";
			// 
			// colAckNotification
			// 
			this.colAckNotification.HeaderText = "colAckNotification";
			this.colAckNotification.Name = "colAckNotification";
			this.colAckNotification.ReadOnly = true;
			this.colAckNotification.Visible = false;
			// 
			// colIsArchived
			// 
			this.colIsArchived.HeaderText = "colIsArchived";
			this.colIsArchived.Name = "colIsArchived";
			this.colIsArchived.ReadOnly = true;
			this.colIsArchived.Visible = false;
			// 
			// panel11
			// 
			this.panel11.BackColor = System.Drawing.Color.White;
			this.panel11.Controls.Add(this.lblNoticeOnArchivedItems);
			this.panel11.Controls.Add(this.label2);
			this.panel11.Controls.Add(this.cbArchiveDays);
			this.panel11.Controls.Add(this.btnRefresh2);
			this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel11.Location = new System.Drawing.Point(0, 0);
			this.panel11.Name = "panel11";
			this.panel11.Size = new System.Drawing.Size(879, 30);
			this.panel11.TabIndex = 14;
			// 
			// lblNoticeOnArchivedItems
			// 
			this.lblNoticeOnArchivedItems.AutoSize = true;
			this.lblNoticeOnArchivedItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic);
			this.lblNoticeOnArchivedItems.Location = new System.Drawing.Point(236, 6);
			this.lblNoticeOnArchivedItems.Name = "lblNoticeOnArchivedItems";
			this.lblNoticeOnArchivedItems.Size = new System.Drawing.Size(273, 13);
			this.lblNoticeOnArchivedItems.TabIndex = 20;
			this.lblNoticeOnArchivedItems.Text = "*Archived items will appear with a gray background color";
			this.lblNoticeOnArchivedItems.Visible = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(15, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(75, 13);
			this.label2.TabIndex = 21;
			this.label2.Text = "Date Range";
			// 
			// cbArchiveDays
			// 
			this.cbArchiveDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbArchiveDays.FormattingEnabled = true;
			this.cbArchiveDays.Location = new System.Drawing.Point(96, 3);
			this.cbArchiveDays.Name = "cbArchiveDays";
			this.cbArchiveDays.Size = new System.Drawing.Size(134, 21);
			this.cbArchiveDays.TabIndex = 19;
			this.toolTip1.SetToolTip(this.cbArchiveDays, "Select the age of the notifications\r\nto retrieve from the archive\r\n");
			this.cbArchiveDays.SelectedIndexChanged += new System.EventHandler(this.OnGetArchiveData);
			// 
			// btnRefresh2
			// 
			this.btnRefresh2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRefresh2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnRefresh2.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh2.Image")));
			this.btnRefresh2.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnRefresh2.Location = new System.Drawing.Point(812, 3);
			this.btnRefresh2.Name = "btnRefresh2";
			this.btnRefresh2.Size = new System.Drawing.Size(64, 25);
			this.btnRefresh2.TabIndex = 2;
			this.btnRefresh2.Text = "Refresh";
			this.btnRefresh2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnRefresh2, "Refresh the New and previously acknowledged notifications");
			this.btnRefresh2.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.White;
			this.panel4.Controls.Add(this.panel5);
			this.panel4.Controls.Add(this.panelAkBottomRight);
			this.panel4.Controls.Add(this.panel6);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel4.Location = new System.Drawing.Point(0, 332);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(879, 272);
			this.panel4.TabIndex = 3;
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.lblDismissedBy);
			this.panel5.Controls.Add(this.lblExpiresDateTime);
			this.panel5.Controls.Add(this.lblAcknowledgedDateTime);
			this.panel5.Controls.Add(this.lblSubjectAK);
			this.panel5.Controls.Add(this.lblCommentAK);
			this.panel5.Controls.Add(this.lblSentDateAK);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel5.Location = new System.Drawing.Point(83, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(649, 272);
			this.panel5.TabIndex = 22;
			// 
			// lblDismissedBy
			// 
			this.lblDismissedBy.AutoSize = false;
			this.lblDismissedBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDismissedBy.Location = new System.Drawing.Point(6, 188);
			this.lblDismissedBy.Name = "lblDismissedBy";
			this.lblDismissedBy.Size = new System.Drawing.Size(357, 16);
			this.lblDismissedBy.TabIndex = 21;
			this.lblDismissedBy.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblExpiresDateTime
			// 
			this.lblExpiresDateTime.AutoSize = false;
			this.lblExpiresDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblExpiresDateTime.Location = new System.Drawing.Point(6, 236);
			this.lblExpiresDateTime.Name = "lblExpiresDateTime";
			this.lblExpiresDateTime.Size = new System.Drawing.Size(357, 16);
			this.lblExpiresDateTime.TabIndex = 20;
			this.lblExpiresDateTime.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblAcknowledgedDateTime
			// 
			this.lblAcknowledgedDateTime.AutoSize = false;
			this.lblAcknowledgedDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAcknowledgedDateTime.Location = new System.Drawing.Point(6, 212);
			this.lblAcknowledgedDateTime.Name = "lblAcknowledgedDateTime";
			this.lblAcknowledgedDateTime.Size = new System.Drawing.Size(357, 16);
			this.lblAcknowledgedDateTime.TabIndex = 19;
			this.lblAcknowledgedDateTime.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSubjectAK
			// 
			this.lblSubjectAK.AcceptsReturn = true;
			this.lblSubjectAK.AcceptsTab = true;
			this.lblSubjectAK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblSubjectAK.BackColor = System.Drawing.Color.White;
			this.lblSubjectAK.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSubjectAK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblSubjectAK.Location = new System.Drawing.Point(6, 30);
			this.lblSubjectAK.Multiline = true;
			this.lblSubjectAK.Name = "lblSubjectAK";
			this.lblSubjectAK.ReadOnly = true;
			this.lblSubjectAK.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.lblSubjectAK.Size = new System.Drawing.Size(637, 95);
			this.lblSubjectAK.TabIndex = 18;
			// 
			// lblCommentAK
			// 
			this.lblCommentAK.AcceptsReturn = true;
			this.lblCommentAK.AcceptsTab = true;
			this.lblCommentAK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblCommentAK.BackColor = System.Drawing.Color.White;
			this.lblCommentAK.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCommentAK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblCommentAK.Location = new System.Drawing.Point(6, 131);
			this.lblCommentAK.Multiline = true;
			this.lblCommentAK.Name = "lblCommentAK";
			this.lblCommentAK.ReadOnly = true;
			this.lblCommentAK.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.lblCommentAK.Size = new System.Drawing.Size(637, 53);
			this.lblCommentAK.TabIndex = 17;
			// 
			// lblSentDateAK
			// 
			this.lblSentDateAK.AutoSize = false;
			this.lblSentDateAK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSentDateAK.Location = new System.Drawing.Point(6, 8);
			this.lblSentDateAK.Name = "lblSentDateAK";
			this.lblSentDateAK.Size = new System.Drawing.Size(357, 16);
			this.lblSentDateAK.TabIndex = 16;
			this.lblSentDateAK.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelAkBottomRight
			// 
			this.panelAkBottomRight.Controls.Add(this.btnListRecipientsACK);
			this.panelAkBottomRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelAkBottomRight.Location = new System.Drawing.Point(732, 0);
			this.panelAkBottomRight.Name = "panelAkBottomRight";
			this.panelAkBottomRight.Size = new System.Drawing.Size(147, 272);
			this.panelAkBottomRight.TabIndex = 23;
			this.panelAkBottomRight.Visible = false;
			// 
			// btnListRecipientsACK
			// 
			this.btnListRecipientsACK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnListRecipientsACK.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.info_small;
			this.btnListRecipientsACK.Location = new System.Drawing.Point(19, 30);
			this.btnListRecipientsACK.Name = "btnListRecipientsACK";
			this.btnListRecipientsACK.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.btnListRecipientsACK.Size = new System.Drawing.Size(109, 34);
			this.btnListRecipientsACK.TabIndex = 17;
			this.btnListRecipientsACK.Text = "View Recipients...";
			this.btnListRecipientsACK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnListRecipientsACK, "List the recipients of this notification and review who has acknowledged it, and when.");
			this.btnListRecipientsACK.Visible = false;
			this.btnListRecipientsACK.Click += new System.EventHandler(this.ListRecipients_Click);
			// 
			// panel6
			// 
			this.panel6.BackColor = System.Drawing.Color.White;
			this.panel6.Controls.Add(this.radLabel7);
			this.panel6.Controls.Add(this.radLabel6);
			this.panel6.Controls.Add(this.radLabel1);
			this.panel6.Controls.Add(this.radLabel2);
			this.panel6.Controls.Add(this.radLabel3);
			this.panel6.Controls.Add(this.radLabel5);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel6.Location = new System.Drawing.Point(0, 0);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(83, 272);
			this.panel6.TabIndex = 21;
			// 
			// radLabel7
			// 
			this.radLabel7.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
			this.radLabel7.Location = new System.Drawing.Point(3, 188);
			this.radLabel7.Name = "radLabel7";
			this.radLabel7.Size = new System.Drawing.Size(74, 18);
			this.radLabel7.TabIndex = 22;
			this.radLabel7.Text = "Dismissed By:";
			this.radLabel7.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// radLabel6
			// 
			this.radLabel6.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
			this.radLabel6.Location = new System.Drawing.Point(33, 236);
			this.radLabel6.Name = "radLabel6";
			this.radLabel6.Size = new System.Drawing.Size(44, 18);
			this.radLabel6.TabIndex = 21;
			this.radLabel6.Text = "Expires:";
			this.radLabel6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// radLabel1
			// 
			this.radLabel1.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
			this.radLabel1.Location = new System.Drawing.Point(18, 212);
			this.radLabel1.Name = "radLabel1";
			this.radLabel1.Size = new System.Drawing.Size(59, 18);
			this.radLabel1.TabIndex = 20;
			this.radLabel1.Text = "Dismissed:";
			this.radLabel1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// radLabel2
			// 
			this.radLabel2.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
			this.radLabel2.Location = new System.Drawing.Point(46, 6);
			this.radLabel2.Name = "radLabel2";
			this.radLabel2.Size = new System.Drawing.Size(31, 18);
			this.radLabel2.TabIndex = 1;
			this.radLabel2.Text = "Sent:";
			this.radLabel2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// radLabel3
			// 
			this.radLabel3.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
			this.radLabel3.Location = new System.Drawing.Point(32, 30);
			this.radLabel3.Name = "radLabel3";
			this.radLabel3.Size = new System.Drawing.Size(45, 18);
			this.radLabel3.TabIndex = 14;
			this.radLabel3.Text = "Subject:";
			this.radLabel3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// radLabel5
			// 
			this.radLabel5.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
			this.radLabel5.Location = new System.Drawing.Point(19, 131);
			this.radLabel5.Name = "radLabel5";
			this.radLabel5.Size = new System.Drawing.Size(58, 18);
			this.radLabel5.TabIndex = 19;
			this.radLabel5.Text = "Comment:";
			this.radLabel5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// NotificationRuleManagerTab
			// 
			this.NotificationRuleManagerTab.BackColor = System.Drawing.Color.White;
			this.NotificationRuleManagerTab.Controls.Add(this.panelTopRuleList);
			this.NotificationRuleManagerTab.Controls.Add(this.panelBotRuleDescripSection);
			this.NotificationRuleManagerTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.NotificationRuleManagerTab.ForeColor = System.Drawing.SystemColors.ControlText;
			this.NotificationRuleManagerTab.ItemSize = new System.Drawing.SizeF(121F, 31F);
			this.NotificationRuleManagerTab.Location = new System.Drawing.Point(5, 41);
			this.NotificationRuleManagerTab.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.NotificationRuleManagerTab.Name = "NotificationRuleManagerTab";
			this.NotificationRuleManagerTab.Size = new System.Drawing.Size(883, 608);
			this.NotificationRuleManagerTab.Text = "Notification Rules";
			// 
			// panelTopRuleList
			// 
			this.panelTopRuleList.Controls.Add(this.dgvRules);
			this.panelTopRuleList.Controls.Add(this.panel7);
			this.panelTopRuleList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTopRuleList.Location = new System.Drawing.Point(0, 0);
			this.panelTopRuleList.Name = "panelTopRuleList";
			this.panelTopRuleList.Size = new System.Drawing.Size(883, 299);
			this.panelTopRuleList.TabIndex = 10;
			// 
			// dgvRules
			// 
			this.dgvRules.AllowUserToAddRows = false;
			this.dgvRules.AllowUserToDeleteRows = false;
			this.dgvRules.AllowUserToResizeColumns = false;
			this.dgvRules.AllowUserToResizeRows = false;
			this.dgvRules.BackgroundColor = System.Drawing.Color.White;
			this.dgvRules.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.dgvRules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvRules.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colRuleEnabled,
			this.colRuleName,
			this.Id,
			this.OrderIndex});
			this.dgvRules.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvRules.Location = new System.Drawing.Point(0, 0);
			this.dgvRules.MultiSelect = false;
			this.dgvRules.Name = "dgvRules";
			this.dgvRules.RowHeadersVisible = false;
			this.dgvRules.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dgvRules.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dgvRules.Size = new System.Drawing.Size(738, 299);
			this.dgvRules.TabIndex = 2;
			this.dgvRules.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRules_CellContentClick);
			this.dgvRules.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRules_CellEndEdit);
			this.dgvRules.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvRules_DataError);
			this.dgvRules.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRules_RowEnter);
			// 
			// colRuleEnabled
			// 
			this.colRuleEnabled.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.colRuleEnabled.HeaderText = "Enabled";
			this.colRuleEnabled.MinimumWidth = 55;
			this.colRuleEnabled.Name = "colRuleEnabled";
			this.colRuleEnabled.ToolTipText = "Enable or Disable this Notification Rule";
			this.colRuleEnabled.Width = 55;
			// 
			// colRuleName
			// 
			this.colRuleName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colRuleName.HeaderText = "Notification Rule";
			this.colRuleName.Name = "colRuleName";
			// 
			// Id
			// 
			this.Id.HeaderText = "GUID";
			this.Id.Name = "Id";
			this.Id.ReadOnly = true;
			this.Id.Visible = false;
			// 
			// OrderIndex
			// 
			this.OrderIndex.HeaderText = "OrderIndex";
			this.OrderIndex.Name = "OrderIndex";
			this.OrderIndex.ReadOnly = true;
			this.OrderIndex.Visible = false;
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.btnDelete);
			this.panel7.Controls.Add(this.btnNewRule);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel7.Location = new System.Drawing.Point(738, 0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(145, 299);
			this.panel7.TabIndex = 3;
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.delete3;
			this.btnDelete.Location = new System.Drawing.Point(20, 69);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.btnDelete.Size = new System.Drawing.Size(109, 34);
			this.btnDelete.TabIndex = 22;
			this.btnDelete.Text = "Delete";
			this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnDelete, "Delete the selected Rule");
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnNewRule
			// 
			this.btnNewRule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNewRule.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.new2;
			this.btnNewRule.Location = new System.Drawing.Point(20, 18);
			this.btnNewRule.Name = "btnNewRule";
			this.btnNewRule.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.btnNewRule.Size = new System.Drawing.Size(109, 34);
			this.btnNewRule.TabIndex = 21;
			this.btnNewRule.Text = "New Rule...";
			this.btnNewRule.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnNewRule, "Add a new Rule");
			this.btnNewRule.Click += new System.EventHandler(this.btnNewRule_Click);
			// 
			// panelBotRuleDescripSection
			// 
			this.panelBotRuleDescripSection.Controls.Add(this.panelWebBrowser);
			this.panelBotRuleDescripSection.Controls.Add(this.panel10);
			this.panelBotRuleDescripSection.Controls.Add(this.panel8);
			this.panelBotRuleDescripSection.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBotRuleDescripSection.Location = new System.Drawing.Point(0, 299);
			this.panelBotRuleDescripSection.Name = "panelBotRuleDescripSection";
			this.panelBotRuleDescripSection.Size = new System.Drawing.Size(883, 309);
			this.panelBotRuleDescripSection.TabIndex = 11;
			// 
			// panelWebBrowser
			// 
			this.panelWebBrowser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelWebBrowser.Controls.Add(this.wbRuleDescription);
			this.panelWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelWebBrowser.Location = new System.Drawing.Point(0, 57);
			this.panelWebBrowser.Name = "panelWebBrowser";
			this.panelWebBrowser.Size = new System.Drawing.Size(883, 193);
			this.panelWebBrowser.TabIndex = 14;
			// 
			// wbRuleDescription
			// 
			this.wbRuleDescription.AllowWebBrowserDrop = false;
			this.wbRuleDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wbRuleDescription.IsWebBrowserContextMenuEnabled = false;
			this.wbRuleDescription.Location = new System.Drawing.Point(0, 0);
			this.wbRuleDescription.MinimumSize = new System.Drawing.Size(20, 20);
			this.wbRuleDescription.Name = "wbRuleDescription";
			this.wbRuleDescription.ScriptErrorsSuppressed = true;
			this.wbRuleDescription.Size = new System.Drawing.Size(881, 191);
			this.wbRuleDescription.TabIndex = 13;
			this.wbRuleDescription.WebBrowserShortcutsEnabled = false;
			this.wbRuleDescription.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.WbRuleDescription_DocumentCompleted);
			// 
			// panel10
			// 
			this.panel10.Controls.Add(this.lbListOfRulesEditHelp);
			this.panel10.Controls.Add(this.lblRuleDescription);
			this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel10.Location = new System.Drawing.Point(0, 0);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(883, 57);
			this.panel10.TabIndex = 12;
			// 
			// lbListOfRulesEditHelp
			// 
			this.lbListOfRulesEditHelp.AutoSize = true;
			this.lbListOfRulesEditHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbListOfRulesEditHelp.Location = new System.Drawing.Point(3, 3);
			this.lbListOfRulesEditHelp.Name = "lbListOfRulesEditHelp";
			this.lbListOfRulesEditHelp.Size = new System.Drawing.Size(728, 16);
			this.lbListOfRulesEditHelp.TabIndex = 6;
			this.lbListOfRulesEditHelp.Text = "List of Rules: Click a rule twice to customise its description. This will help others in your organisation understand its purpose.";
			// 
			// lblRuleDescription
			// 
			this.lblRuleDescription.AutoSize = true;
			this.lblRuleDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRuleDescription.Location = new System.Drawing.Point(3, 34);
			this.lblRuleDescription.Name = "lblRuleDescription";
			this.lblRuleDescription.Size = new System.Drawing.Size(312, 16);
			this.lblRuleDescription.TabIndex = 4;
			this.lblRuleDescription.Text = "Rule description (click twice any underlined value to edit):";
			// 
			// panel8
			// 
			this.panel8.Controls.Add(this.panel9);
			this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel8.Location = new System.Drawing.Point(0, 250);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(883, 59);
			this.panel8.TabIndex = 11;
			// 
			// panel9
			// 
			this.panel9.Controls.Add(this.btnCancel);
			this.panel9.Controls.Add(this.btnApply);
			this.panel9.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel9.Location = new System.Drawing.Point(617, 0);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(266, 59);
			this.panel9.TabIndex = 8;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Enabled = false;
			this.btnCancel.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.Edit_UndoHS;
			this.btnCancel.Location = new System.Drawing.Point(141, 13);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.btnCancel.Size = new System.Drawing.Size(109, 34);
			this.btnCancel.TabIndex = 21;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnCancel, "Cancel any changes and restore the previous version");
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnApply
			// 
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApply.Enabled = false;
			this.btnApply.Image = ((System.Drawing.Image)(resources.GetObject("btnApply.Image")));
			this.btnApply.Location = new System.Drawing.Point(16, 13);
			this.btnApply.Name = "btnApply";
			this.btnApply.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.btnApply.Size = new System.Drawing.Size(109, 34);
			this.btnApply.TabIndex = 20;
			this.btnApply.Text = "Save";
			this.btnApply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnApply, "Save edited changes");
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.lblTitle.ForeColor = System.Drawing.Color.Black;
			this.lblTitle.Location = new System.Drawing.Point(12, 5);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(159, 20);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Notification Center";
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.White;
			this.panel3.Controls.Add(this.lblTitle);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(893, 32);
			this.panel3.TabIndex = 3;
			// 
			// RefreshTimer
			// 
			this.RefreshTimer.Enabled = true;
			this.RefreshTimer.Interval = 1000;
			this.RefreshTimer.Tick += new System.EventHandler(this.RefreshTimer_Tick);
			// 
			// dsAlertRules
			// 
			this.dsAlertRules.DataSetName = "dsAlertRules";
			this.dsAlertRules.Tables.AddRange(new System.Data.DataTable[] {
			this.AlertRule});
			// 
			// AlertRule
			// 
			this.AlertRule.Columns.AddRange(new System.Data.DataColumn[] {
			this.dataColumn1,
			this.dataColumn2,
			this.dataColumn3,
			this.dataColumn4,
			this.dataColumn5,
			this.dataColumn6,
			this.dataColumn7,
			this.dataColumn8});
			this.AlertRule.TableName = "AlertRule";
			// 
			// dataColumn1
			// 
			this.dataColumn1.ColumnName = "GUID";
			this.dataColumn1.DataType = typeof(System.Guid);
			// 
			// dataColumn2
			// 
			this.dataColumn2.ColumnName = "Name";
			// 
			// dataColumn3
			// 
			this.dataColumn3.ColumnName = "Description";
			// 
			// dataColumn4
			// 
			this.dataColumn4.ColumnName = "Enabled";
			this.dataColumn4.DataType = typeof(bool);
			// 
			// dataColumn5
			// 
			this.dataColumn5.ColumnName = "Column1";
			// 
			// dataColumn6
			// 
			this.dataColumn6.ColumnName = "OrderIndex";
			this.dataColumn6.DataType = typeof(int);
			// 
			// dataColumn7
			// 
			this.dataColumn7.ColumnName = "OrganizationId";
			this.dataColumn7.DataType = typeof(int);
			// 
			// dataColumn8
			// 
			this.dataColumn8.ColumnName = "TemplateGuid";
			this.dataColumn8.DataType = typeof(System.Guid);
			// 
			// NotificationCenter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.MainTabCollection);
			this.Controls.Add(this.panel3);
			this.Name = "NotificationCenter";
			this.Size = new System.Drawing.Size(893, 686);
			this.Load += new System.EventHandler(this.NotificationCenter_Load);
			((System.ComponentModel.ISupportInitialize)(this.MainTabCollection)).EndInit();
			this.MainTabCollection.ResumeLayout(false);
			this.UnAcknowledgedNotificationsTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.UnAckNoticeGrid)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panelCenter.ResumeLayout(false);
			this.panelCenter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblSentDate)).EndInit();
			this.pnlTitles.ResumeLayout(false);
			this.pnlTitles.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._lblSubject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCommentTitle)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnDismissAllMine)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnMarkRead)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnListRecipientsUNACK)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAddComment)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDismissAll)).EndInit();
			this.AcknowledgedNotificationsTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AckedNotification)).EndInit();
			this.panel11.ResumeLayout(false);
			this.panel11.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnRefresh2)).EndInit();
			this.panel4.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblDismissedBy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblExpiresDateTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblAcknowledgedDateTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblSentDateAK)).EndInit();
			this.panelAkBottomRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnListRecipientsACK)).EndInit();
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
			this.NotificationRuleManagerTab.ResumeLayout(false);
			this.panelTopRuleList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvRules)).EndInit();
			this.panel7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNewRule)).EndInit();
			this.panelBotRuleDescripSection.ResumeLayout(false);
			this.panelWebBrowser.ResumeLayout(false);
			this.panel10.ResumeLayout(false);
			this.panel10.PerformLayout();
			this.panel8.ResumeLayout(false);
			this.panel9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnApply)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsAlertRules)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AlertRule)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsAlertRules)).EndInit();
			this.ResumeLayout(false);

		}

		private Telerik.WinControls.UI.RadPageView MainTabCollection;
		private Telerik.WinControls.UI.RadPageViewPage UnAcknowledgedNotificationsTab;
		private Telerik.WinControls.UI.RadPageViewPage AcknowledgedNotificationsTab;
		private Telerik.WinControls.UI.RadPageViewPage NotificationRuleManagerTab;
		private Telerik.WinControls.UI.RadButton btnRefresh;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Panel panel3;
		private Telerik.WinControls.UI.RadLabel radLabel4;
		private Telerik.WinControls.UI.RadLabel _lblSubject;
		private Telerik.WinControls.UI.RadLabel lblSentDate;
		private System.Windows.Forms.Panel panel1;
		private Telerik.WinControls.UI.RadButton btnDismissAll;
		private Telerik.WinControls.UI.RadButton btnMarkRead;
		private System.Windows.Forms.Panel panelCenter;
		private System.Windows.Forms.Panel pnlTitles;
		private Telerik.WinControls.UI.RadLabel lblCommentTitle;
		private System.Windows.Forms.TextBox lblSubject;
		private System.Windows.Forms.TextBox edUnAckComment;
		private Telerik.WinControls.UI.RadButton btnAddComment;
		private System.Windows.Forms.DataGridView UnAckNoticeGrid;
		private System.Windows.Forms.DataGridViewImageColumn colPriority;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDate;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMessage;
		private System.Windows.Forms.DataGridViewTextBoxColumn notification;
		private System.Windows.Forms.DataGridView AckedNotification;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.TextBox lblSubjectAK;
		private System.Windows.Forms.TextBox lblCommentAK;
		private Telerik.WinControls.UI.RadLabel lblSentDateAK;
		private System.Windows.Forms.Panel panel6;
		private Telerik.WinControls.UI.RadLabel radLabel2;
		private Telerik.WinControls.UI.RadLabel radLabel3;
		private Telerik.WinControls.UI.RadLabel radLabel5;
		private System.Windows.Forms.Timer RefreshTimer;
		private Telerik.WinControls.UI.RadLabel lblAcknowledgedDateTime;
		private Telerik.WinControls.UI.RadLabel radLabel1;
		private System.Windows.Forms.Panel panelAkBottomRight;
		private Telerik.WinControls.UI.RadButton btnListRecipientsACK;
		private Telerik.WinControls.UI.RadLabel lblExpiresDateTime;
		private Telerik.WinControls.UI.RadLabel radLabel6;
		private Telerik.WinControls.UI.RadLabel lblDismissedBy;
		private Telerik.WinControls.UI.RadLabel radLabel7;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Data.DataSet dsAlertRules;
		private System.Data.DataTable AlertRule;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.Data.DataColumn dataColumn3;
		private System.Data.DataColumn dataColumn4;
		private System.Data.DataColumn dataColumn5;
		private System.Data.DataColumn dataColumn6;
		private System.Data.DataColumn dataColumn7;
		private System.Data.DataColumn dataColumn8;
		private System.Windows.Forms.BindingSource bsAlertRules;
		private System.Windows.Forms.Panel panelBotRuleDescripSection;
		private System.Windows.Forms.Panel panelTopRuleList;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Label lblRuleDescription;
		private System.Windows.Forms.WebBrowser wbRuleDescription;
		private System.Windows.Forms.DataGridView dgvRules;
		private System.Windows.Forms.Panel panelWebBrowser;
		private Telerik.WinControls.UI.RadButton btnApply;
		private Telerik.WinControls.UI.RadButton btnListRecipientsUNACK;
		private Telerik.WinControls.UI.RadButton btnCancel;
		private Telerik.WinControls.UI.RadButton btnRefresh2;
		private System.Windows.Forms.Panel panel7;
		private Telerik.WinControls.UI.RadButton btnDelete;
		private Telerik.WinControls.UI.RadButton btnNewRule;
		private Telerik.WinControls.UI.RadButton btnDismissAllMine;
		private System.Windows.Forms.ComboBox cbArchiveDays;
		private System.Windows.Forms.DataGridViewImageColumn colAckPriority;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAckSent;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAckedMessage;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAckNotification;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colIsArchived;
		private System.Windows.Forms.Label lblNoticeOnArchivedItems;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colRuleEnabled;
		private System.Windows.Forms.DataGridViewTextBoxColumn colRuleName;
		private System.Windows.Forms.DataGridViewTextBoxColumn Id;
		private System.Windows.Forms.DataGridViewTextBoxColumn OrderIndex;
		private System.Windows.Forms.Label lbListOfRulesEditHelp;
	}
}
