namespace GalsaNexPharmacyAdmin.Forms
{
    partial class RoleMaintenance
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.roleAdminControl1 = new DortaRex.GalsaNex.Controls.RoleAdminControl();
            this.btnClose = new Telerik.WinControls.UI.RadButton();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnClose);
            this.contentPanel.Controls.Add(this.roleAdminControl1);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(8, 0, 0, 60);
            this.contentPanel.Size = new System.Drawing.Size(904, 600);
            // 
            // roleAdminControl1
            // 
            this.roleAdminControl1.BackColor = System.Drawing.Color.White;
            this.roleAdminControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.roleAdminControl1.Location = new System.Drawing.Point(8, 0);
            this.roleAdminControl1.Name = "roleAdminControl1";
            this.roleAdminControl1.Size = new System.Drawing.Size(896, 540);
            this.roleAdminControl1.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnClose.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(816, 551);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // RoleMaintenance
            // 
            this.Caption = "Edit Roles for ....";
            this.ClientSize = new System.Drawing.Size(913, 660);
            this.Name = "RoleMaintenance";
            this.ShowInTaskbar = true;
            this.Text = "Edit Roles for ....";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadButton btnClose;
        private DortaRex.GalsaNex.Controls.RoleAdminControl roleAdminControl1;
    }
}
