using System;

namespace JalleZa.Forms
{
    partial class InstallInstance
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnInstall = new System.Windows.Forms.Button();
            this._lblCustID = new System.Windows.Forms.Label();
            this._lblAuthID = new System.Windows.Forms.Label();
            this.txtCustID = new System.Windows.Forms.TextBox();
            this.txtAuthID = new System.Windows.Forms.TextBox();
            this.lstStatus = new System.Windows.Forms.ListBox();
            this._lblStatus = new System.Windows.Forms.Label();
            this._lblInstanceName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this._lblEnv = new System.Windows.Forms.Label();
            this.txtEnv = new System.Windows.Forms.TextBox();
            this.btnClone = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblAutoFillFromPharmacyID = new System.Windows.Forms.Label();
            this.edAutoFillFromPharmacyId = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnInstall
            // 
            this.btnInstall.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInstall.Location = new System.Drawing.Point(430, 59);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(75, 23);
            this.btnInstall.TabIndex = 3;
            this.btnInstall.Text = "Install";
            this.btnInstall.UseVisualStyleBackColor = true;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // _lblCustID
            // 
            this._lblCustID.AutoSize = true;
            this._lblCustID.Location = new System.Drawing.Point(13, 39);
            this._lblCustID.Name = "_lblCustID";
            this._lblCustID.Size = new System.Drawing.Size(68, 13);
            this._lblCustID.TabIndex = 2;
            this._lblCustID.Text = "Customer ID:";
            // 
            // _lblAuthID
            // 
            this._lblAuthID.AutoSize = true;
            this._lblAuthID.Location = new System.Drawing.Point(13, 66);
            this._lblAuthID.Name = "_lblAuthID";
            this._lblAuthID.Size = new System.Drawing.Size(85, 13);
            this._lblAuthID.TabIndex = 3;
            this._lblAuthID.Text = "Authorization ID:";
            // 
            // txtCustID
            // 
            this.txtCustID.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCustID.Location = new System.Drawing.Point(109, 35);
            this.txtCustID.Name = "txtCustID";
            this.txtCustID.Size = new System.Drawing.Size(310, 20);
            this.txtCustID.TabIndex = 1;
            // 
            // txtAuthID
            // 
            this.txtAuthID.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAuthID.Location = new System.Drawing.Point(109, 62);
            this.txtAuthID.Name = "txtAuthID";
            this.txtAuthID.Size = new System.Drawing.Size(310, 20);
            this.txtAuthID.TabIndex = 2;
            // 
            // lstStatus
            // 
            this.lstStatus.FormattingEnabled = true;
            this.lstStatus.Location = new System.Drawing.Point(16, 141);
            this.lstStatus.Name = "lstStatus";
            this.lstStatus.Size = new System.Drawing.Size(403, 95);
            this.lstStatus.TabIndex = 6;
            // 
            // _lblStatus
            // 
            this._lblStatus.AutoSize = true;
            this._lblStatus.Location = new System.Drawing.Point(15, 123);
            this._lblStatus.Name = "_lblStatus";
            this._lblStatus.Size = new System.Drawing.Size(67, 13);
            this._lblStatus.TabIndex = 7;
            this._lblStatus.Text = "Install Status";
            // 
            // _lblInstanceName
            // 
            this._lblInstanceName.AutoSize = true;
            this._lblInstanceName.Location = new System.Drawing.Point(13, 10);
            this._lblInstanceName.Name = "_lblInstanceName";
            this._lblInstanceName.Size = new System.Drawing.Size(82, 13);
            this._lblInstanceName.TabIndex = 2;
            this._lblInstanceName.Text = "Instance Name:";
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtName.Location = new System.Drawing.Point(109, 6);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(310, 20);
            this.txtName.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Location = new System.Drawing.Point(430, 213);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // _lblEnv
            // 
            this._lblEnv.AutoSize = true;
            this._lblEnv.Location = new System.Drawing.Point(13, 92);
            this._lblEnv.Name = "_lblEnv";
            this._lblEnv.Size = new System.Drawing.Size(69, 13);
            this._lblEnv.TabIndex = 3;
            this._lblEnv.Text = "Environment:";
            // 
            // txtEnv
            // 
            this.txtEnv.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEnv.Location = new System.Drawing.Point(109, 88);
            this.txtEnv.Name = "txtEnv";
            this.txtEnv.Size = new System.Drawing.Size(69, 20);
            this.txtEnv.TabIndex = 3;
            // 
            // btnClone
            // 
            this.btnClone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClone.Location = new System.Drawing.Point(430, 88);
            this.btnClone.Name = "btnClone";
            this.btnClone.Size = new System.Drawing.Size(75, 48);
            this.btnClone.TabIndex = 8;
            this.btnClone.Text = "Clone from another\r\nInstance";
            this.toolTip1.SetToolTip(this.btnClone, "Create a new instance with a new Customer ID \r\nand Auth ID from an existing insta" +
        "nce. ");
            this.btnClone.UseVisualStyleBackColor = true;
            this.btnClone.Click += new System.EventHandler(this.btnClone_Click);
            // 
            // lblAutoFillFromPharmacyID
            // 
            this.lblAutoFillFromPharmacyID.AutoSize = true;
            this.lblAutoFillFromPharmacyID.Location = new System.Drawing.Point(185, 92);
            this.lblAutoFillFromPharmacyID.Name = "lblAutoFillFromPharmacyID";
            this.lblAutoFillFromPharmacyID.Size = new System.Drawing.Size(128, 13);
            this.lblAutoFillFromPharmacyID.TabIndex = 9;
            this.lblAutoFillFromPharmacyID.Text = "Auto-Fill from PharmacyID";
            this.lblAutoFillFromPharmacyID.Visible = false;
            // 
            // edAutoFillFromPharmacyId
            // 
            this.edAutoFillFromPharmacyId.Location = new System.Drawing.Point(319, 88);
            this.edAutoFillFromPharmacyId.Name = "edAutoFillFromPharmacyId";
            this.edAutoFillFromPharmacyId.Size = new System.Drawing.Size(71, 20);
            this.edAutoFillFromPharmacyId.TabIndex = 10;
            this.edAutoFillFromPharmacyId.WordWrap = false;
            this.edAutoFillFromPharmacyId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edAutoFillFromPharmacyId_KeyPress);
            // 
            // InstallInstance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Install New Instance";
            this.ClientSize = new System.Drawing.Size(517, 253);
            this.ControlBox = false;
            this.Controls.Add(this.edAutoFillFromPharmacyId);
            this.Controls.Add(this.lblAutoFillFromPharmacyID);
            this.Controls.Add(this.btnClone);
            this.Controls.Add(this._lblStatus);
            this.Controls.Add(this.lstStatus);
            this.Controls.Add(this.txtEnv);
            this.Controls.Add(this.txtAuthID);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this._lblEnv);
            this.Controls.Add(this.txtCustID);
            this.Controls.Add(this._lblAuthID);
            this.Controls.Add(this._lblInstanceName);
            this.Controls.Add(this._lblCustID);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnInstall);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "InstallInstance";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnInstall;
        private System.Windows.Forms.Label _lblCustID;
        private System.Windows.Forms.Label _lblAuthID;
        private System.Windows.Forms.TextBox txtCustID;
        private System.Windows.Forms.TextBox txtAuthID;
        private System.Windows.Forms.ListBox lstStatus;
        private System.Windows.Forms.Label _lblStatus;
        private System.Windows.Forms.Label _lblInstanceName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label _lblEnv;
        private System.Windows.Forms.TextBox txtEnv;
        private System.Windows.Forms.Button btnClone;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblAutoFillFromPharmacyID;
        private System.Windows.Forms.TextBox edAutoFillFromPharmacyId;
    }
}
