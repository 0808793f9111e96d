namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class PermissionsDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabResultsUpdateFrm));
            this.btnClose = new Telerik.WinControls.UI.RadButton();
            this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pnlBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblRoles = new System.Windows.Forms.Label();
            this.lblPermissions = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.Label();
            this.txtRoles = new System.Windows.Forms.Label();
            this.lvwPermissions = new Telerik.WinControls.UI.RadListView();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvwPermissions)).BeginInit();
            this.pnlLayout.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.AutoSize = true;
            this.contentPanel.Controls.Add(this.pnlLayout);
            this.contentPanel.Controls.Add(this.pnlBottom);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.contentPanel.Size = new System.Drawing.Size(388, 562);
            // 
            // lvwPermissions
            // 
            this.lvwPermissions.AllowEdit = false;
            this.lvwPermissions.AllowRemove = false;
            this.lvwPermissions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwPermissions.EnableColumnSort = true;
            this.lvwPermissions.EnableCustomGrouping = true;
            this.lvwPermissions.EnableGrouping = true;
            this.lvwPermissions.EnableSorting = true;
            this.lvwPermissions.HeaderHeight = 24F;
            this.lvwPermissions.HotTracking = false;
            this.lvwPermissions.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.lvwPermissions.Location = new System.Drawing.Point(0, 19);
            this.lvwPermissions.MultiSelect = true;
            this.lvwPermissions.Name = "lvwPermissions";
            this.lvwPermissions.SelectLastAddedItem = false;
            this.lvwPermissions.ShowColumnHeaders = false;
            this.lvwPermissions.ShowGroups = true;
            this.lvwPermissions.ShowItemToolTips = false;
            this.lvwPermissions.Size = new System.Drawing.Size(272, 459);
            this.lvwPermissions.TabIndex = 7;
            this.pnlLayout.SetRowSpan(this.lvwPermissions, 2);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(200, 6);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(84, 25);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "Close";
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // pnlLayout
            // 
            this.pnlLayout.AutoScroll = true;
            this.pnlLayout.AutoSize = true;
            this.pnlLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlLayout.ColumnCount = 3;
            this.pnlLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.pnlLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.pnlLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.pnlLayout.Controls.Add(this.lblUser, 0, 0);
            this.pnlLayout.Controls.Add(this.lblRoles, 0, 1);
            this.pnlLayout.Controls.Add(this.lblPermissions, 0, 2);
            this.pnlLayout.Controls.Add(this.txtUser, 1, 0);
            this.pnlLayout.Controls.Add(this.txtRoles, 1, 1);
            this.pnlLayout.Controls.Add(this.lvwPermissions, 1, 2);
            this.pnlLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLayout.Location = new System.Drawing.Point(0, 0);
            this.pnlLayout.Name = "pnlLayout";
            this.pnlLayout.Padding = new System.Windows.Forms.Padding(4, 10, 4, 4);
            this.pnlLayout.RowCount = 4;
            this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlLayout.TabIndex = 1;
            // 
            // pnlBottom
            // 
            this.pnlBottom.AutoSize = true;
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlBottom.Location = new System.Drawing.Point(0, 525);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.pnlBottom.Size = new System.Drawing.Size(388, 37);
            this.pnlBottom.TabIndex = 0;
            // 
            // lblUser
            // 
            this.lblUser.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(51, 42);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(64, 13);
            this.lblUser.TabIndex = 0;
            this.lblUser.Text = "User:";
            // 
            // lblRoles
            // 
            this.lblRoles.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblRoles.AutoSize = true;
            this.lblRoles.Location = new System.Drawing.Point(38, 68);
            this.lblRoles.Name = "lblRoles";
            this.lblRoles.Size = new System.Drawing.Size(77, 13);
            this.lblRoles.TabIndex = 1;
            this.lblRoles.Text = "Roles:";
            // 
            // lblPermissions
            // 
            this.lblPermissions.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPermissions.AutoSize = true;
            this.lblPermissions.Location = new System.Drawing.Point(17, 95);
            this.lblPermissions.Name = "lblPermissions";
            this.lblPermissions.Size = new System.Drawing.Size(98, 13);
            this.lblPermissions.TabIndex = 2;
            this.lblPermissions.Text = "Permissions:";
            // 
            // txtUser
            // 
            this.txtUser.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtUser.AutoSize = true;
            this.txtUser.AutoEllipsis = true;
            this.txtUser.Location = new System.Drawing.Point(51, 122);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(64, 13);
            this.txtUser.TabIndex = 3;
            // 
            // txtRoles
            // 
            this.txtRoles.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtRoles.AutoSize = true;
            this.txtRoles.AutoEllipsis = true;
            this.txtRoles.Location = new System.Drawing.Point(47, 149);
            this.txtRoles.Name = "txtRoles";
            this.txtRoles.Size = new System.Drawing.Size(68, 13);
            this.txtRoles.TabIndex = 4;
            // 
            // PermissionsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Caption = "View Permissions";
            this.ClientSize = new System.Drawing.Size(400, 618);
            this.MinimumSize = new System.Drawing.Size(400, 400);
            this.Name = "PermissionsDlg";
            this.Text = "View Permissions";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvwPermissions)).EndInit();
            this.pnlLayout.ResumeLayout(false);
            this.pnlLayout.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadButton btnClose;
        private System.Windows.Forms.TableLayoutPanel pnlLayout;
        private System.Windows.Forms.FlowLayoutPanel pnlBottom;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label lblRoles;
        private System.Windows.Forms.Label lblPermissions;
        private System.Windows.Forms.Label txtUser;
        private System.Windows.Forms.Label txtRoles;
        private Telerik.WinControls.UI.RadListView lvwPermissions;
    }
}
