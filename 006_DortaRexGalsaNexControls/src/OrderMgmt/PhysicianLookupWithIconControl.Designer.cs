namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    partial class PhysicianLookupWithIconControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpBase;
        private PhysicianLookupBox ctlPhysician;
        private System.Windows.Forms.PictureBox picUser;
        private System.Windows.Forms.ToolTip toolTip;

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
            this.tlpBase = new System.Windows.Forms.TableLayoutPanel();
            this.ctlPhysician = new PhysicianLookupBox();
            this.picUser = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tlpBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picUser)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpBase
            // 
            this.tlpBase.AutoSize = true;
            this.tlpBase.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpBase.ColumnCount = 2;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBase.Controls.Add(this.ctlPhysician, 0, 0);
            this.tlpBase.Controls.Add(this.picUser, 1, 0);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(0, 0);
            this.tlpBase.Margin = new System.Windows.Forms.Padding(0);
            this.tlpBase.MinimumSize = new System.Drawing.Size(0, 22);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 1;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.Size = new System.Drawing.Size(337, 22);
            this.tlpBase.TabIndex = 0;
            // 
            // ctlPhysician
            // 
            this.ctlPhysician.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlPhysician.DropdownEnabled = true;
            this.ctlPhysician.ItemId = null;
            this.ctlPhysician.Location = new System.Drawing.Point(0, 1);
            this.ctlPhysician.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ctlPhysician.Name = "ctlPhysician";
            this.ctlPhysician.PharmacyGuid = null;
            this.ctlPhysician.Size = new System.Drawing.Size(315, 21);
            this.ctlPhysician.TabIndex = 0;
            // 
            // picUser
            // 
            this.picUser.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_user_md;
            this.picUser.Location = new System.Drawing.Point(318, 3);
            this.picUser.Name = "picUser";
            this.picUser.Size = new System.Drawing.Size(16, 16);
            this.picUser.TabIndex = 1;
            this.picUser.TabStop = false;
            this.picUser.Click += new System.EventHandler(this.picUser_Click);
            this.picUser.MouseEnter += new System.EventHandler(this.picUser_MouseEnter);
            this.picUser.MouseLeave += new System.EventHandler(this.picUser_MouseLeave);
            // 
            // PhysicianLookupWithIconControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpBase);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PhysicianLookupWithIconControl";
            this.Size = new System.Drawing.Size(337, 22);
            this.tlpBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picUser)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
