namespace DortaRex.GalsaNex.Controls.Notifications
{
    partial class NotificationDashboard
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
            System.Windows.Forms.DataGridViewCellStyle alternatingCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle messageCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvNotifications = new System.Windows.Forms.DataGridView();
            this.colPriority = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAction = new System.Windows.Forms.DataGridViewImageColumn();
            this.DismissAll = new System.Windows.Forms.DataGridViewImageColumn();
            this.notification = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.underLine = new System.Windows.Forms.Panel();
            this.pictBoxLogo = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnOpenNotificationConsole = new Telerik.WinControls.UI.RadButton();
            this.lblNoNotifications = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotifications)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenNotificationConsole)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvNotifications
            // 
            this.dgvNotifications.AllowUserToAddRows = false;
            this.dgvNotifications.AllowUserToDeleteRows = false;
            this.dgvNotifications.AllowUserToResizeColumns = false;
            this.dgvNotifications.AllowUserToResizeRows = false;
            alternatingCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            alternatingCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dgvNotifications.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            this.dgvNotifications.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvNotifications.BackgroundColor = System.Drawing.Color.White;
            this.dgvNotifications.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvNotifications.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvNotifications.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNotifications.ColumnHeadersVisible = false;
            this.dgvNotifications.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPriority,
            this.colDate,
            this.colMessage,
            this.colAction,
            this.DismissAll,
            this.notification});
            this.dgvNotifications.Cursor = System.Windows.Forms.Cursors.Hand;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.Color.White;
            defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = System.Drawing.Color.Black;
            defaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            defaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvNotifications.DefaultCellStyle = defaultCellStyle;
            this.dgvNotifications.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvNotifications.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(134)))), ((int)(((byte)(173)))));
            this.dgvNotifications.Location = new System.Drawing.Point(12, 53);
            this.dgvNotifications.MultiSelect = false;
            this.dgvNotifications.Name = "dgvNotifications";
            this.dgvNotifications.ReadOnly = true;
            this.dgvNotifications.RowHeadersVisible = false;
            this.dgvNotifications.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvNotifications.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvNotifications.ShowEditingIcon = false;
            this.dgvNotifications.Size = new System.Drawing.Size(570, 353);
            this.dgvNotifications.TabIndex = 11;
            this.dgvNotifications.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNotifications_CellContentClick);
            this.dgvNotifications.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvNotifications_CellFormatting);
            // 
            // colPriority
            // 
            this.colPriority.Frozen = true;
            this.colPriority.HeaderText = "Priority";
            this.colPriority.Name = "colPriority";
            this.colPriority.ReadOnly = true;
            this.colPriority.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colPriority.ToolTipText = "Message Priority";
            this.colPriority.Width = 20;
            this.colPriority.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.BlueBell_14x14;
            // 
            // colDate
            // 
            this.colDate.Frozen = true;
            this.colDate.HeaderText = "Date";
            this.colDate.Name = "colDate";
            this.colDate.ReadOnly = true;
            this.colDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDate.ToolTipText = "Time the notification was created";
            this.colDate.Width = 110;
            // 
            // colMessage
            // 
            this.colMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            messageCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colMessage.DefaultCellStyle = messageCellStyle;
            this.colMessage.HeaderText = "Message";
            this.colMessage.Name = "colMessage";
            this.colMessage.ReadOnly = true;
            this.colMessage.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colMessage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMessage.ToolTipText = "Notification message";
            // 
            // colAction
            // 
            this.colAction.Description = "Dismiss this Notice";
            this.colAction.HeaderText = "Dismiss";
            this.colAction.Name = "colAction";
            this.colAction.ReadOnly = true;
            this.colAction.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colAction.ToolTipText = "Dismiss this Notification from my queue";
            this.colAction.Width = 15;
            this.colAction.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.DismissBell;
            // 
            // DismissAll
            // 
            this.DismissAll.HeaderText = "DismissAll";
            this.DismissAll.Name = "DismissAll";
            this.DismissAll.ReadOnly = true;
            this.DismissAll.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DismissAll.ToolTipText = "Dismiss this notice from everyone";
            this.DismissAll.Width = 25;
            this.DismissAll.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.DismissBellAll;
            // 
            // notification
            // 
            this.notification.HeaderText = "notification";
            this.notification.Name = "notification";
            this.notification.ReadOnly = true;
            this.notification.Visible = false;
            // 
            // underLine
            // 
            this.underLine.BackColor = System.Drawing.Color.White;
            this.underLine.Location = new System.Drawing.Point(12, 46);
            this.underLine.Name = "underLine";
            this.underLine.Size = new System.Drawing.Size(570, 1);
            this.underLine.TabIndex = 8;
            // 
            // pictBoxLogo
            // 
            this.pictBoxLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictBoxLogo.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.WhiteBell_32x32;
            this.pictBoxLogo.Location = new System.Drawing.Point(0, 0);
            this.pictBoxLogo.Name = "pictBoxLogo";
            this.pictBoxLogo.Size = new System.Drawing.Size(32, 32);
            this.pictBoxLogo.TabIndex = 9;
            this.pictBoxLogo.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(50, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(96, 20);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = "Notifications";
            // 
            // btnOpenNotificationConsole
            // 
            this.btnOpenNotificationConsole.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnOpenNotificationConsole.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpenNotificationConsole.ForeColor = System.Drawing.Color.Black;
            this.btnOpenNotificationConsole.Location = new System.Drawing.Point(432, 412);
            this.btnOpenNotificationConsole.Name = "btnOpenNotificationConsole";
            this.btnOpenNotificationConsole.Size = new System.Drawing.Size(150, 27);
            this.btnOpenNotificationConsole.TabIndex = 13;
            this.btnOpenNotificationConsole.Text = "Open Notification Center";
            this.btnOpenNotificationConsole.Click += new System.EventHandler(this.OpenNotificationConsole_Click);
            // 
            // lblNoNotifications
            // 
            this.lblNoNotifications.AutoSize = true;
            this.lblNoNotifications.BackColor = System.Drawing.Color.White;
            this.lblNoNotifications.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoNotifications.ForeColor = System.Drawing.Color.Gray;
            this.lblNoNotifications.Location = new System.Drawing.Point(20, 67);
            this.lblNoNotifications.Name = "lblNoNotifications";
            this.lblNoNotifications.Size = new System.Drawing.Size(401, 32);
            this.lblNoNotifications.TabIndex = 14;
            this.lblNoNotifications.Text = "There are no pending Notifications at this time.\r\nClick the Open Notification Center button to view older Notifications.";
            // 
            // NotificationDashboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(101)))), ((int)(((byte)(132)))));
            this.Controls.Add(this.lblNoNotifications);
            this.Controls.Add(this.btnOpenNotificationConsole);
            this.Controls.Add(this.dgvNotifications);
            this.Controls.Add(this.underLine);
            this.Controls.Add(this.pictBoxLogo);
            this.Controls.Add(this.lblTitle);
            this.Name = "NotificationDashboard";
            this.Size = new System.Drawing.Size(593, 447);
            this.Load += new System.EventHandler(this.NotificationDashboard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotifications)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenNotificationConsole)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dgvNotifications;
        private System.Windows.Forms.Panel underLine;
        private System.Windows.Forms.PictureBox pictBoxLogo;
        private System.Windows.Forms.Label lblTitle;
        private Telerik.WinControls.UI.RadButton btnOpenNotificationConsole;
        private System.Windows.Forms.Label lblNoNotifications;
        private System.Windows.Forms.DataGridViewImageColumn colPriority;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMessage;
        private System.Windows.Forms.DataGridViewImageColumn colAction;
        private System.Windows.Forms.DataGridViewImageColumn DismissAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn notification;
    }
}
