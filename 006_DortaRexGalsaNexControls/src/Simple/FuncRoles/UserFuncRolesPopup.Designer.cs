using DortaRex.GalsaNex.Controls.Simple.Base;

namespace DortaRex.GalsaNex.Controls.Simple.FuncRoles
{
    partial class UserFuncRolesPopup
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private UserFuncRolesFrm frmUserFuncRoles;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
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
            components = new System.ComponentModel.Container();
            frmUserFuncRoles = new UserFuncRolesFrm();
            pnlContents.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContents
            // 
            pnlContents.AutoSize = true;
            pnlContents.Controls.Add(frmUserFuncRoles);
            // 
            // frmUserFuncRoles
            // 
            frmUserFuncRoles.Dock = System.Windows.Forms.DockStyle.Fill;
            frmUserFuncRoles.Location = new System.Drawing.Point(0, 0);
            frmUserFuncRoles.Margin = new System.Windows.Forms.Padding(0);
            frmUserFuncRoles.Name = "frmUserFuncRoles";
            frmUserFuncRoles.TabIndex = 0;
            // 
            // UserFuncRolesPopup
            // 
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Name = "UserFuncRolesPopup";
            pnlContents.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
