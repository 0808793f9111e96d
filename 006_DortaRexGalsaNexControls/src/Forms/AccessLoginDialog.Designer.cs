using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class AccessLoginDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccessLoginDialog));
            MainTableLayout = new System.Windows.Forms.TableLayoutPanel();
            pnlEnvironment = new System.Windows.Forms.Panel();
            chkRalteNixDisable = new System.Windows.Forms.CheckBox();
            cmbEnvironment = new System.Windows.Forms.ComboBox();
            lblEnvironment = new System.Windows.Forms.Label();
            btnLogo = new System.Windows.Forms.Button();
            pnlUsername = new System.Windows.Forms.Panel();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            txtUsername = new System.Windows.Forms.TextBox();
            lblUsername = new System.Windows.Forms.Label();
            pnlPassword = new System.Windows.Forms.Panel();
            lblErrorText = new System.Windows.Forms.Label();
            txtPassword = new System.Windows.Forms.TextBox();
            lblPassword = new System.Windows.Forms.Label();
            btnNext = new System.Windows.Forms.Button();
            pnlNavigation = new System.Windows.Forms.FlowLayoutPanel();
            lblCaption = new System.Windows.Forms.Label();
            btnStep1 = new BaseControls.NavigationButton();
            btnStep2 = new BaseControls.NavigationButton();
            pnlHeader = new System.Windows.Forms.TableLayoutPanel();
            btnDiagnosticTool = new System.Windows.Forms.Button();
            btnClose = new System.Windows.Forms.Button();
            authenticatingBar = new Telerik.WinControls.UI.RadProgressBar();
            btnDiffUser = new System.Windows.Forms.Button();
            btnLogout = new System.Windows.Forms.Button();
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            checkWorkspaceUserBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            identityLoginBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            pnlOfflinePin = new System.Windows.Forms.Panel();
            txtOfflinePin = new System.Windows.Forms.TextBox();
            lblOfflinePin = new System.Windows.Forms.Label();
            loginBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            MainTableLayout.SuspendLayout();
            pnlEnvironment.SuspendLayout();
            pnlUsername.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            pnlPassword.SuspendLayout();
            pnlNavigation.SuspendLayout();
            pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)authenticatingBar).BeginInit();
            pnlOfflinePin.SuspendLayout();
            SuspendLayout();
            // 
            // MainTableLayout
            // 
            MainTableLayout.AutoSize = true;
            MainTableLayout.ColumnCount = 1;
            MainTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            MainTableLayout.Controls.Add(pnlEnvironment, 0, 4);
            MainTableLayout.Controls.Add(btnLogo, 0, 2);
            MainTableLayout.Controls.Add(pnlUsername, 0, 5);
            MainTableLayout.Controls.Add(pnlPassword, 0, 6);
            MainTableLayout.Controls.Add(btnNext, 0, 7);
            MainTableLayout.Controls.Add(pnlNavigation, 0, 3);
            MainTableLayout.Controls.Add(pnlHeader, 0, 0);
            MainTableLayout.Controls.Add(authenticatingBar, 0, 1);
            MainTableLayout.Controls.Add(btnDiffUser, 0, 8);
            MainTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            MainTableLayout.Location = new System.Drawing.Point(0, 0);
            MainTableLayout.Name = "MainTableLayout";
            MainTableLayout.RowCount = 9;
            MainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            MainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            MainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            MainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            MainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            MainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            MainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            MainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            MainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            MainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            MainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            MainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            MainTableLayout.Size = new System.Drawing.Size(468, 439);
            MainTableLayout.TabIndex = 0;
            // 
            // pnlEnvironment
            // 
            pnlEnvironment.AutoSize = true;
            pnlEnvironment.Controls.Add(chkRalteNixDisable);
            pnlEnvironment.Controls.Add(cmbEnvironment);
            pnlEnvironment.Controls.Add(lblEnvironment);
            pnlEnvironment.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlEnvironment.Location = new System.Drawing.Point(3, 168);
            pnlEnvironment.Name = "pnlEnvironment";
            pnlEnvironment.Size = new System.Drawing.Size(462, 63);
            pnlEnvironment.TabIndex = 12;
            pnlEnvironment.Visible = false;
            // 
            // chkRalteNixDisable
            // 
            chkRalteNixDisable.AutoSize = true;
            chkRalteNixDisable.Location = new System.Drawing.Point(50, 43);
            chkRalteNixDisable.Name = "chkRalteNixDisable";
            chkRalteNixDisable.Size = new System.Drawing.Size(161, 17);
            chkRalteNixDisable.TabIndex = 5;
            chkRalteNixDisable.Text = "Disable RalteNix Features";
            chkRalteNixDisable.UseVisualStyleBackColor = true;
            // 
            // cmbEnvironment
            // 
            cmbEnvironment.FormattingEnabled = true;
            cmbEnvironment.Location = new System.Drawing.Point(50, 16);
            cmbEnvironment.Name = "cmbEnvironment";
            cmbEnvironment.Size = new System.Drawing.Size(365, 21);
            cmbEnvironment.TabIndex = 3;
            // 
            // lblEnvironment
            // 
            lblEnvironment.AutoSize = true;
            lblEnvironment.Location = new System.Drawing.Point(47, 0);
            lblEnvironment.Name = "lblEnvironment";
            lblEnvironment.Size = new System.Drawing.Size(66, 13);
            lblEnvironment.TabIndex = 0;
            lblEnvironment.Text = "Environment";
            // 
            // btnLogo
            // 
            btnLogo.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnLogo.BackgroundImage");
            btnLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btnLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            btnLogo.Enabled = false;
            btnLogo.FlatAppearance.BorderSize = 0;
            btnLogo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnLogo.Location = new System.Drawing.Point(3, 53);
            btnLogo.Name = "btnLogo";
            btnLogo.Size = new System.Drawing.Size(462, 74);
            btnLogo.TabIndex = 13;
            btnLogo.UseVisualStyleBackColor = true;
            // 
            // pnlUsername
            // 
            pnlUsername.Controls.Add(flowLayoutPanel1);
            pnlUsername.Controls.Add(lblUsername);
            pnlUsername.Dock = System.Windows.Forms.DockStyle.Right;
            pnlUsername.Location = new System.Drawing.Point(50, 237);
            pnlUsername.Name = "pnlUsername";
            pnlUsername.Size = new System.Drawing.Size(415, 62);
            pnlUsername.TabIndex = 4;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            flowLayoutPanel1.Controls.Add(label1);
            flowLayoutPanel1.Controls.Add(txtUsername);
            flowLayoutPanel1.Location = new System.Drawing.Point(3, 37);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(365, 25);
            flowLayoutPanel1.TabIndex = 3;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Left;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(24, 18);
            label1.TabIndex = 3;
            label1.Text = "@";
            // 
            // txtUsername
            // 
            txtUsername.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtUsername.Dock = System.Windows.Forms.DockStyle.Fill;
            txtUsername.Location = new System.Drawing.Point(33, 3);
            txtUsername.Name = "txtUsername";
            txtUsername.Size = new System.Drawing.Size(318, 13);
            txtUsername.TabIndex = 1;
            txtUsername.Validating += ValidateUserName;
            // 
            // lblUsername
            // 
            lblUsername.AutoSize = true;
            lblUsername.Location = new System.Drawing.Point(3, 12);
            lblUsername.Name = "lblUsername";
            lblUsername.Size = new System.Drawing.Size(132, 13);
            lblUsername.TabIndex = 1;
            lblUsername.Text = "Username / Email Address";
            // 
            // pnlPassword
            // 
            pnlPassword.AutoSize = true;
            pnlPassword.Controls.Add(lblErrorText);
            pnlPassword.Controls.Add(txtPassword);
            pnlPassword.Controls.Add(lblPassword);
            pnlPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlPassword.Location = new System.Drawing.Point(3, 305);
            pnlPassword.Name = "pnlPassword";
            pnlPassword.Size = new System.Drawing.Size(459, 62);
            pnlPassword.TabIndex = 6;
            pnlPassword.Visible = false;
            // 
            // lblErrorText
            // 
            lblErrorText.AutoSize = true;
            lblErrorText.ForeColor = System.Drawing.Color.Red;
            lblErrorText.Location = new System.Drawing.Point(50, 39);
            lblErrorText.Name = "lblErrorText";
            lblErrorText.Size = new System.Drawing.Size(165, 13);
            lblErrorText.TabIndex = 3;
            lblErrorText.Text = "Invalid email address or password";
            lblErrorText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPassword
            // 
            txtPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtPassword.Location = new System.Drawing.Point(50, 16);
            txtPassword.Margin = new System.Windows.Forms.Padding(50, 3, 50, 3);
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            txtPassword.Size = new System.Drawing.Size(362, 20);
            txtPassword.TabIndex = 2;
            txtPassword.Validating += ValidatePassword;
            // 
            // lblPassword
            // 
            lblPassword.AutoSize = true;
            lblPassword.Location = new System.Drawing.Point(47, 0);
            lblPassword.Margin = new System.Windows.Forms.Padding(100, 0, 3, 0);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new System.Drawing.Size(53, 13);
            lblPassword.TabIndex = 1;
            lblPassword.Text = "Password";
            // 
            // btnNext
            // 
            btnNext.BackColor = System.Drawing.Color.Crimson;
            btnNext.Dock = System.Windows.Forms.DockStyle.Fill;
            btnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnNext.ForeColor = System.Drawing.Color.White;
            btnNext.Location = new System.Drawing.Point(50, 373);
            btnNext.Margin = new System.Windows.Forms.Padding(50, 3, 50, 3);
            btnNext.Name = "btnNext";
            btnNext.Size = new System.Drawing.Size(368, 34);
            btnNext.TabIndex = 6;
            btnNext.Text = "Next";
            btnNext.UseVisualStyleBackColor = false;
            // 
            // pnlNavigation
            // 
            pnlNavigation.Controls.Add(lblCaption);
            pnlNavigation.Controls.Add(btnStep1);
            pnlNavigation.Controls.Add(btnStep2);
            pnlNavigation.Location = new System.Drawing.Point(3, 133);
            pnlNavigation.Name = "pnlNavigation";
            pnlNavigation.Size = new System.Drawing.Size(459, 29);
            pnlNavigation.TabIndex = 9;
            // 
            // lblCaption
            // 
            lblCaption.Dock = System.Windows.Forms.DockStyle.Left;
            lblCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblCaption.Location = new System.Drawing.Point(50, 0);
            lblCaption.Margin = new System.Windows.Forms.Padding(50, 0, 3, 0);
            lblCaption.Name = "lblCaption";
            lblCaption.Size = new System.Drawing.Size(286, 32);
            lblCaption.TabIndex = 9;
            lblCaption.Text = "Sign in to Access Medication Management";
            lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnStep1
            // 
            btnStep1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnStep1.BackColor = System.Drawing.Color.Transparent;
            btnStep1.BackgroundImage = Properties.Resources.navigation_selected_left;
            btnStep1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btnStep1.FlatAppearance.BorderSize = 0;
            btnStep1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnStep1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnStep1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnStep1.ForeColor = System.Drawing.Color.Transparent;
            btnStep1.Location = new System.Drawing.Point(339, 0);
            btnStep1.Margin = new System.Windows.Forms.Padding(0);
            btnStep1.Name = "btnStep1";
            btnStep1.Size = new System.Drawing.Size(44, 32);
            btnStep1.TabIndex = 12;
            btnStep1.TabStop = false;
            btnStep1.UseVisualStyleBackColor = false;
            btnStep1.Click += NavigartionStep1_Click;
            // 
            // btnStep2
            // 
            btnStep2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnStep2.BackgroundImage = Properties.Resources.navigation_unselected_right;
            btnStep2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btnStep2.FlatAppearance.BorderSize = 0;
            btnStep2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnStep2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnStep2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnStep2.Location = new System.Drawing.Point(383, 0);
            btnStep2.Margin = new System.Windows.Forms.Padding(0);
            btnStep2.Name = "btnStep2";
            btnStep2.Size = new System.Drawing.Size(44, 32);
            btnStep2.TabIndex = 13;
            btnStep2.UseVisualStyleBackColor = true;
            btnStep2.Click += NavigationStep2_Click;
            // 
            // pnlHeader
            // 
            pnlHeader.ColumnCount = 2;
            pnlHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            pnlHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            pnlHeader.Controls.Add(btnDiagnosticTool, 0, 0);
            pnlHeader.Controls.Add(btnClose, 1, 0);
            pnlHeader.Location = new System.Drawing.Point(3, 3);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.RowCount = 1;
            pnlHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            pnlHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            pnlHeader.Size = new System.Drawing.Size(462, 29);
            pnlHeader.TabIndex = 14;
            // 
            // btnDiagnosticTool
            // 
            btnDiagnosticTool.BackgroundImage = Properties.Resources.fa_wrench;
            btnDiagnosticTool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btnDiagnosticTool.Dock = System.Windows.Forms.DockStyle.Left;
            btnDiagnosticTool.Location = new System.Drawing.Point(3, 3);
            btnDiagnosticTool.Name = "btnDiagnosticTool";
            btnDiagnosticTool.Size = new System.Drawing.Size(25, 23);
            btnDiagnosticTool.TabIndex = 13;
            btnDiagnosticTool.UseVisualStyleBackColor = true;
            btnDiagnosticTool.Click += btnDiagnosticTool_Click;
            // 
            // btnClose
            // 
            btnClose.BackgroundImage = Properties.Resources.clean;
            btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            btnClose.Location = new System.Drawing.Point(436, 3);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(23, 23);
            btnClose.TabIndex = 14;
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // authenticatingBar
            // 
            authenticatingBar.BackColor = System.Drawing.Color.Transparent;
            authenticatingBar.ForeColor = System.Drawing.Color.Red;
            authenticatingBar.Hatch = true;
            authenticatingBar.Location = new System.Drawing.Point(3, 38);
            authenticatingBar.Name = "authenticatingBar";
            authenticatingBar.SeparatorColor1 = System.Drawing.Color.Red;
            authenticatingBar.SeparatorColor2 = System.Drawing.Color.Red;
            authenticatingBar.SeparatorColor3 = System.Drawing.Color.Red;
            authenticatingBar.SeparatorColor4 = System.Drawing.Color.Red;
            authenticatingBar.Size = new System.Drawing.Size(462, 7);
            authenticatingBar.StepWidth = 0;
            authenticatingBar.TabIndex = 0;
            authenticatingBar.TabStop = false;
            authenticatingBar.UseWaitCursor = true;
            authenticatingBar.Value1 = 60;
            authenticatingBar.Visible = false;
            // 
            // btnDiffUser
            // 
            btnDiffUser.Dock = System.Windows.Forms.DockStyle.Fill;
            btnDiffUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnDiffUser.ForeColor = System.Drawing.Color.Red;
            btnDiffUser.Location = new System.Drawing.Point(100, 413);
            btnDiffUser.Margin = new System.Windows.Forms.Padding(100, 3, 100, 3);
            btnDiffUser.Name = "btnDiffUser";
            btnDiffUser.Size = new System.Drawing.Size(268, 34);
            btnDiffUser.TabIndex = 7;
            btnDiffUser.Text = "Sign in with different account";
            btnDiffUser.UseVisualStyleBackColor = true;
            btnDiffUser.Click += btnDiffUser_Click;
            // 
            // btnLogout
            // 
            btnLogout.Anchor = System.Windows.Forms.AnchorStyles.None;
            btnLogout.AutoSize = true;
            btnLogout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnLogout.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnLogout.ForeColor = System.Drawing.Color.Red;
            btnLogout.Location = new System.Drawing.Point(173, 415);
            btnLogout.Margin = new System.Windows.Forms.Padding(100, 3, 100, 3);
            btnLogout.Name = "btnLogout";
            btnLogout.Size = new System.Drawing.Size(121, 30);
            btnLogout.TabIndex = 7;
            btnLogout.Text = "Logout";
            btnLogout.UseVisualStyleBackColor = true;
            btnLogout.Click += btnLogout_Click;
            // 
            // backgroundWorker1
            // 
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.DoWork += backgroundWorker1_DoWork;
            backgroundWorker1.ProgressChanged += backgroundWorker1_ProgressChanged;
            // 
            // checkWorkspaceUserBackgroundWorker
            // 
            checkWorkspaceUserBackgroundWorker.DoWork += checkWorkspaceUserBackgroundWorker_DoWork;
            checkWorkspaceUserBackgroundWorker.RunWorkerCompleted += checkWorkspaceUserBackgroundWorker_RunWorkerCompleted;
            // 
            // identityLoginBackgroundWorker
            // 
            identityLoginBackgroundWorker.DoWork += identityLoginBackgroundWorker_DoWork;
            identityLoginBackgroundWorker.RunWorkerCompleted += identityLoginBackgroundWorker_RunWorkerCompleted;
            // 
            // pnlOfflinePin
            // 
            pnlOfflinePin.AutoSize = true;
            pnlOfflinePin.Controls.Add(txtOfflinePin);
            pnlOfflinePin.Controls.Add(lblOfflinePin);
            pnlOfflinePin.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlOfflinePin.Location = new System.Drawing.Point(3, 358);
            pnlOfflinePin.Name = "pnlOfflinePin";
            pnlOfflinePin.Size = new System.Drawing.Size(457, 62);
            pnlOfflinePin.TabIndex = 6;
            pnlOfflinePin.Visible = false;
            // 
            // txtOfflinePin
            // 
            txtOfflinePin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtOfflinePin.ForeColor = System.Drawing.Color.Gray;
            txtOfflinePin.Location = new System.Drawing.Point(50, 16);
            txtOfflinePin.Margin = new System.Windows.Forms.Padding(50, 3, 50, 3);
            txtOfflinePin.Name = "txtOfflinePin";
            txtOfflinePin.Size = new System.Drawing.Size(360, 20);
            txtOfflinePin.TabIndex = 2;
            txtOfflinePin.Text = "Enter Your Offline Pin";
            txtOfflinePin.GotFocus += txtOfflinePin_GotFocus;
            txtOfflinePin.LostFocus += txtOfflinePin_LostFocus;
            // 
            // lblOfflinePin
            // 
            lblOfflinePin.AutoSize = true;
            lblOfflinePin.Location = new System.Drawing.Point(47, 0);
            lblOfflinePin.Margin = new System.Windows.Forms.Padding(100, 0, 3, 0);
            lblOfflinePin.Name = "lblOfflinePin";
            lblOfflinePin.Size = new System.Drawing.Size(22, 13);
            lblOfflinePin.TabIndex = 1;
            lblOfflinePin.Text = "Pin";
            // 
            // loginBackgroundWorker
            // 
            loginBackgroundWorker.DoWork += BackgroundLoginWorker_DoWork;
            loginBackgroundWorker.RunWorkerCompleted += LoginWorker_RunWorkerCompleted;
            // 
            // AccessLoginDialog
            // 
            AcceptButton = btnNext;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            BackColor = System.Drawing.Color.White;
            CancelButton = btnClose;
            ClientSize = new System.Drawing.Size(468, 439);
            Controls.Add(MainTableLayout);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            Margin = new System.Windows.Forms.Padding(4);
            Name = "AccessLoginDialog";
            Text = "AccessLoginDialog";
            KeyDown += LoginDlg_KeyDown;
            MainTableLayout.ResumeLayout(false);
            MainTableLayout.PerformLayout();
            pnlEnvironment.ResumeLayout(false);
            pnlEnvironment.PerformLayout();
            pnlUsername.ResumeLayout(false);
            pnlUsername.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            pnlPassword.ResumeLayout(false);
            pnlPassword.PerformLayout();
            pnlNavigation.ResumeLayout(false);
            pnlHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)authenticatingBar).EndInit();
            pnlOfflinePin.ResumeLayout(false);
            pnlOfflinePin.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel MainTableLayout;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Panel pnlUsername;
        /// <summary>
        /// The window's username textbox control.
        /// </summary>
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.Panel pnlPassword;
        private Panel pnlOfflinePin;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtOfflinePin;
        private System.Windows.Forms.Label lblOfflinePin;
        private System.Windows.Forms.Button btnDiffUser;
        private System.Windows.Forms.Button btnLogout;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label label1;
        private Label lblCaption;
        private Label lblErrorText;
        private Panel pnlEnvironment;
        private ComboBox cmbEnvironment;
        private Label lblEnvironment;
        private CheckBox chkRalteNixDisable;
        private FlowLayoutPanel pnlNavigation;
        private NavigationButton btnStep1;
        private NavigationButton btnStep2;
        private Telerik.WinControls.UI.RadProgressBar authenticatingBar;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.ComponentModel.BackgroundWorker checkWorkspaceUserBackgroundWorker;
        private System.ComponentModel.BackgroundWorker identityLoginBackgroundWorker;
        private System.ComponentModel.BackgroundWorker loginBackgroundWorker;
        private Button btnLogo;
        private TableLayoutPanel pnlHeader;
        private Button btnDiagnosticTool;
        private Button btnClose;
    }
}
