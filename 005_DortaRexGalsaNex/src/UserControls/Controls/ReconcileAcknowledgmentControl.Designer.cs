using System.Windows.Forms;

namespace DortaRex.GalsaNex.UserControls.Controls
{
    partial class ReconcileAcknowledgmentControl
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
            this.pnlUsers = new System.Windows.Forms.Panel();
            this.btnDone = new Telerik.WinControls.UI.RadButton();
            this.grbUser = new System.Windows.Forms.GroupBox();
            this.lbUserName = new System.Windows.Forms.Label();
            this.lblUserCerify = new System.Windows.Forms.Label();
            this.lbPassword = new System.Windows.Forms.Label();
            this.tbUserPassword = new System.Windows.Forms.TextBox();
            this.grbWithness = new System.Windows.Forms.GroupBox();
            this.lblWitnessUserName = new System.Windows.Forms.Label();
            this.lblWitnessCerify = new System.Windows.Forms.Label();
            this.tbWitnessName = new System.Windows.Forms.TextBox();
            this.lblWitnessPassword = new System.Windows.Forms.Label();
            this.tbWitnessPassword = new System.Windows.Forms.TextBox();
            this.pnlUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDone)).BeginInit();
            this.grbUser.SuspendLayout();
            this.grbWithness.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUsers
            // 
            this.pnlUsers.Controls.Add(this.btnDone);
            this.pnlUsers.Controls.Add(this.grbUser);
            this.pnlUsers.Controls.Add(this.grbWithness);
            this.pnlUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUsers.Location = new System.Drawing.Point(0, 0);
            this.pnlUsers.Margin = new System.Windows.Forms.Padding(20, 3, 20, 3);
            this.pnlUsers.Name = "pnlUsers";
            this.pnlUsers.Size = new System.Drawing.Size(816, 150);
            this.pnlUsers.TabIndex = 11;
            this.pnlUsers.TabStop = true;
            // 
            // btnDone
            // 
            this.btnDone.Location = new System.Drawing.Point(666, 101);
            this.btnDone.Name = "btnDone";
            // 
            // 
            // 
            this.btnDone.RootElement.ControlBounds = new System.Drawing.Rectangle(666, 101, 110, 24);
            this.btnDone.Size = new System.Drawing.Size(138, 28);
            this.btnDone.TabIndex = 2;
            this.btnDone.Text = "Done";
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // grbUser
            // 
            this.grbUser.Controls.Add(this.lbUserName);
            this.grbUser.Controls.Add(this.lblUserCerify);
            this.grbUser.Controls.Add(this.lbPassword);
            this.grbUser.Controls.Add(this.tbUserPassword);
            this.grbUser.Location = new System.Drawing.Point(15, 3);
            this.grbUser.Name = "grbUser";
            this.grbUser.Size = new System.Drawing.Size(301, 133);
            this.grbUser.TabIndex = 0;
            this.grbUser.TabStop = false;
            this.grbUser.Text = "User";
            // 
            // lbUserName
            // 
            this.lbUserName.AutoSize = true;
            this.lbUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbUserName.Location = new System.Drawing.Point(18, 16);
            this.lbUserName.Name = "lbUserName";
            this.lbUserName.Size = new System.Drawing.Size(85, 16);
            this.lbUserName.TabIndex = 0;
            this.lbUserName.Text = "User Name";
            // 
            // lblUserCerify
            // 
            this.lblUserCerify.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblUserCerify.Location = new System.Drawing.Point(18, 52);
            this.lblUserCerify.Name = "lblUserCerify";
            this.lblUserCerify.Size = new System.Drawing.Size(274, 39);
            this.lblUserCerify.TabIndex = 0;
            this.lblUserCerify.Text = "I certify that the med amounts entered are accurate";
            // 
            // lbPassword
            // 
            this.lbPassword.AutoSize = true;
            this.lbPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbPassword.Location = new System.Drawing.Point(18, 107);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(75, 16);
            this.lbPassword.TabIndex = 0;
            this.lbPassword.Text = "Password";
            // 
            // tbUserPassword
            // 
            this.tbUserPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbUserPassword.Location = new System.Drawing.Point(116, 104);
            this.tbUserPassword.Name = "tbUserPassword";
            this.tbUserPassword.Size = new System.Drawing.Size(159, 22);
            this.tbUserPassword.TabIndex = 0;
            this.tbUserPassword.UseSystemPasswordChar = true;
            // 
            // grbWithness
            // 
            this.grbWithness.Controls.Add(this.lblWitnessUserName);
            this.grbWithness.Controls.Add(this.lblWitnessCerify);
            this.grbWithness.Controls.Add(this.tbWitnessName);
            this.grbWithness.Controls.Add(this.lblWitnessPassword);
            this.grbWithness.Controls.Add(this.tbWitnessPassword);
            this.grbWithness.Location = new System.Drawing.Point(322, 3);
            this.grbWithness.Name = "grbWithness";
            this.grbWithness.Size = new System.Drawing.Size(326, 133);
            this.grbWithness.TabIndex = 1;
            this.grbWithness.TabStop = false;
            this.grbWithness.Text = "Witness";
            // 
            // lblWitnessUserName
            // 
            this.lblWitnessUserName.AutoSize = true;
            this.lblWitnessUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblWitnessUserName.Location = new System.Drawing.Point(18, 16);
            this.lblWitnessUserName.Name = "lblWitnessUserName";
            this.lblWitnessUserName.Size = new System.Drawing.Size(137, 16);
            this.lblWitnessUserName.TabIndex = 0;
            this.lblWitnessUserName.Text = "Witness Username";
            // 
            // lblWitnessCerify
            // 
            this.lblWitnessCerify.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblWitnessCerify.Location = new System.Drawing.Point(18, 52);
            this.lblWitnessCerify.Name = "lblWitnessCerify";
            this.lblWitnessCerify.Size = new System.Drawing.Size(274, 39);
            this.lblWitnessCerify.TabIndex = 0;
            this.lblWitnessCerify.Text = "I certify that the med amounts entered are accurate";
            // 
            // tbWitnessName
            // 
            this.tbWitnessName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbWitnessName.Location = new System.Drawing.Point(162, 13);
            this.tbWitnessName.Name = "tbWitnessName";
            this.tbWitnessName.Size = new System.Drawing.Size(153, 22);
            this.tbWitnessName.TabIndex = 0;
            // 
            // lblWitnessPassword
            // 
            this.lblWitnessPassword.AutoSize = true;
            this.lblWitnessPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblWitnessPassword.Location = new System.Drawing.Point(18, 107);
            this.lblWitnessPassword.Name = "lblWitnessPassword";
            this.lblWitnessPassword.Size = new System.Drawing.Size(110, 16);
            this.lblWitnessPassword.TabIndex = 0;
            this.lblWitnessPassword.Text = "Password / Pin";
            // 
            // tbWitnessPassword
            // 
            this.tbWitnessPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbWitnessPassword.Location = new System.Drawing.Point(162, 104);
            this.tbWitnessPassword.Name = "tbWitnessPassword";
            this.tbWitnessPassword.Size = new System.Drawing.Size(153, 22);
            this.tbWitnessPassword.TabIndex = 1;
            this.tbWitnessPassword.UseSystemPasswordChar = true;
            this.tbWitnessPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnWitnessPasswordKeyDown);
            // 
            // ReconcileAcknowledgmentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlUsers);
            this.Name = "ReconcileAcknowledgmentControl";
            this.Size = new System.Drawing.Size(816, 150);
            this.pnlUsers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDone)).EndInit();
            this.grbUser.ResumeLayout(false);
            this.grbUser.PerformLayout();
            this.grbWithness.ResumeLayout(false);
            this.grbWithness.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlUsers;
        private Telerik.WinControls.UI.RadButton btnDone;
        private System.Windows.Forms.GroupBox grbUser;
        private System.Windows.Forms.Label lbUserName;
        private System.Windows.Forms.Label lblUserCerify;
        private System.Windows.Forms.Label lbPassword;
        private TextBox tbUserPassword;
        private GroupBox grbWithness;
        private Label lblWitnessUserName;
        private Label lblWitnessCerify;
        private TextBox tbWitnessName;
        private Label lblWitnessPassword;
        private TextBox tbWitnessPassword;
    }
}
