namespace DortaRex.GalsaNex.Controls.Simple
{
	partial class PerformedByControl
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.chckbxMustBePerformedBy = new System.Windows.Forms.CheckBox();
			this.pnlContent = new System.Windows.Forms.Panel();
			this.userRolesControl = new DortaRex.GalsaNex.Controls.Simple.FuncRoles.UserFuncRolesControl();
			this.pnlContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// chckbxMustBePerformedBy
			// 
			this.chckbxMustBePerformedBy.AutoSize = true;
			this.chckbxMustBePerformedBy.Dock = System.Windows.Forms.DockStyle.Left;
			this.chckbxMustBePerformedBy.Location = new System.Drawing.Point(0, 3);
			this.chckbxMustBePerformedBy.Name = "chckbxMustBePerformedBy";
			this.chckbxMustBePerformedBy.Size = new System.Drawing.Size(117, 17);
			this.chckbxMustBePerformedBy.TabIndex = 0;
			this.chckbxMustBePerformedBy.Text = "Restrict To Role(s):";
			this.chckbxMustBePerformedBy.UseVisualStyleBackColor = true;
			this.chckbxMustBePerformedBy.CheckedChanged += new System.EventHandler(this.OnRecordStateChanged);
			// 
			// userRolesControl
			// 
			this.userRolesControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userRolesControl.Name = "userRolesControl";
			this.userRolesControl.Size = new System.Drawing.Size(195, 22);
			this.userRolesControl.TabIndex = 1;
			this.userRolesControl.UserRolesChanged += new System.EventHandler(this.OnUserRolesChanged);
			this.userRolesControl.EmptyListText = "(none)";
			// 
			// pnlContent
			// 
			this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlContent.Controls.Add(this.userRolesControl);
			this.pnlContent.Controls.Add(this.chckbxMustBePerformedBy);
			// 
			// PerformedByControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlContent);
			this.Name = "PerformedByControl";
			this.Size = new System.Drawing.Size(310, 22);
			this.pnlContent.ResumeLayout(false);
			this.pnlContent.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private DortaRex.GalsaNex.Controls.Simple.FuncRoles.UserFuncRolesControl userRolesControl;
		private System.Windows.Forms.CheckBox chckbxMustBePerformedBy;
		private System.Windows.Forms.Panel pnlContent;
	}
}
