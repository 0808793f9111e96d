namespace DortaRex.GalsaNex.UserControls
{
    partial class ChangePassword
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
            this.lblConfrimPassword = new System.Windows.Forms.Label();
            this.tbConfirmPassword = new System.Windows.Forms.TextBox();
            this.tbNewPassword = new System.Windows.Forms.TextBox();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.lblUsername = new System.Windows.Forms.Label();
            this.lblCurrentPassword = new System.Windows.Forms.Label();
            this.tbCurrentPassword = new System.Windows.Forms.TextBox();
            this.pnlVertCenter = new System.Windows.Forms.Panel();
            System.Windows.Forms.Label lblNewPassword = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblUserNameCaption = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            this.pnlVertCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.BackColor = System.Drawing.Color.Transparent;
            this.radPanel1.Dock = System.Windows.Forms.DockStyle.None;
            this.radPanel1.Size = new System.Drawing.Size(201, 17);
            // 
            // lblNewPassword
            // 
            lblNewPassword.Anchor = System.Windows.Forms.AnchorStyles.Top;
            lblNewPassword.AutoSize = true;
            lblNewPassword.Location = new System.Drawing.Point(5, 98);
            lblNewPassword.Name = "lblNewPassword";
            lblNewPassword.Size = new System.Drawing.Size(92, 15);
            lblNewPassword.TabIndex = 0;
            lblNewPassword.Text = "New Password:";
            // 
            // lblUserNameCaption
            // 
            lblUserNameCaption.Anchor = System.Windows.Forms.AnchorStyles.Top;
            lblUserNameCaption.AutoSize = true;
            lblUserNameCaption.Location = new System.Drawing.Point(5, 5);
            lblUserNameCaption.Name = "lblUserNameCaption";
            lblUserNameCaption.Size = new System.Drawing.Size(68, 15);
            lblUserNameCaption.TabIndex = 0;
            lblUserNameCaption.Text = "Username:";
            // 
            // lblConfrimPassword
            // 
            this.lblConfrimPassword.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblConfrimPassword.AutoSize = true;
            this.lblConfrimPassword.Location = new System.Drawing.Point(5, 146);
            this.lblConfrimPassword.Name = "lblConfrimPassword";
            this.lblConfrimPassword.Size = new System.Drawing.Size(110, 15);
            this.lblConfrimPassword.TabIndex = 0;
            this.lblConfrimPassword.Text = "Confirm Password:";
            // 
            // tbConfirmPassword
            // 
            this.tbConfirmPassword.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tbConfirmPassword.Location = new System.Drawing.Point(137, 143);
            this.tbConfirmPassword.Name = "tbConfirmPassword";
            this.tbConfirmPassword.PasswordChar = '*';
            this.tbConfirmPassword.Size = new System.Drawing.Size(235, 21);
            this.tbConfirmPassword.TabIndex = 2;
            this.tbConfirmPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(tbConfirmPassword_KeyDown);
            // 
            // tbNewPassword
            // 
            this.tbNewPassword.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tbNewPassword.Location = new System.Drawing.Point(137, 95);
            this.tbNewPassword.Name = "tbNewPassword";
            this.tbNewPassword.PasswordChar = '*';
            this.tbNewPassword.Size = new System.Drawing.Size(235, 21);
            this.tbNewPassword.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancel.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(283, 199);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RootElement.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Size = new System.Drawing.Size(86, 27);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnCancel.Click += new System.EventHandler(this.CancelBtnClick);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnOk.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnOk.ForeColor = System.Drawing.Color.Black;
            this.btnOk.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.Location = new System.Drawing.Point(183, 199);
            this.btnOk.Name = "btnOk";
            this.btnOk.RootElement.ForeColor = System.Drawing.Color.Black;
            this.btnOk.Size = new System.Drawing.Size(86, 27);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnOk.Click += new System.EventHandler(this.OKButtonClick);
            // 
            // lblUsername
            // 
            this.lblUsername.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblUsername.AutoSize = true;
            this.lblUsername.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsername.Location = new System.Drawing.Point(134, 5);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(89, 15);
            this.lblUsername.TabIndex = 0;
            this.lblUsername.Text = "lblUsername";
            // 
            // lblCurrentPassword
            // 
            this.lblCurrentPassword.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCurrentPassword.AutoSize = true;
            this.lblCurrentPassword.Location = new System.Drawing.Point(5, 56);
            this.lblCurrentPassword.Name = "lblCurrentPassword";
            this.lblCurrentPassword.Size = new System.Drawing.Size(107, 15);
            this.lblCurrentPassword.TabIndex = 0;
            this.lblCurrentPassword.Text = "Current Password:";
            // 
            // tbCurrentPassword
            // 
            this.tbCurrentPassword.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tbCurrentPassword.Location = new System.Drawing.Point(137, 53);
            this.tbCurrentPassword.Name = "tbCurrentPassword";
            this.tbCurrentPassword.PasswordChar = '*';
            this.tbCurrentPassword.Size = new System.Drawing.Size(235, 21);
            this.tbCurrentPassword.TabIndex = 0;
            // 
            // pnlVertCenter
            // 
            this.pnlVertCenter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlVertCenter.Controls.Add(lblUserNameCaption);
            this.pnlVertCenter.Controls.Add(this.tbCurrentPassword);
            this.pnlVertCenter.Controls.Add(this.tbConfirmPassword);
            this.pnlVertCenter.Controls.Add(this.lblCurrentPassword);
            this.pnlVertCenter.Controls.Add(this.lblConfrimPassword);
            this.pnlVertCenter.Controls.Add(this.lblUsername);
            this.pnlVertCenter.Controls.Add(lblNewPassword);
            this.pnlVertCenter.Controls.Add(this.tbNewPassword);
            this.pnlVertCenter.Controls.Add(this.btnCancel);
            this.pnlVertCenter.Controls.Add(this.btnOk);
            this.pnlVertCenter.Location = new System.Drawing.Point(2, 2);
            this.pnlVertCenter.Name = "pnlVertCenter";
            this.pnlVertCenter.Size = new System.Drawing.Size(385, 235);
            this.pnlVertCenter.TabIndex = 5;
            // 
            // ChangePassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlVertCenter);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ChangePassword";
            this.Size = new System.Drawing.Size(390, 246);
            this.Enter += new System.EventHandler(this.ChangePassword_Enter);
            this.Controls.SetChildIndex(this.radPanel1, 0);
            this.Controls.SetChildIndex(this.pnlVertCenter, 0);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.pnlVertCenter.ResumeLayout(false);
            this.pnlVertCenter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblConfrimPassword;
        private System.Windows.Forms.TextBox tbConfirmPassword;
        private System.Windows.Forms.TextBox tbNewPassword;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnOk;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.TextBox tbCurrentPassword;
        private System.Windows.Forms.Label lblCurrentPassword;
        private System.Windows.Forms.Panel pnlVertCenter;
    }
}
