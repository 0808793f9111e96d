namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class ExceptionDialog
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
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.DetailsToggleButton = new Telerik.WinControls.UI.RadToggleButton();
            this._lblName = new System.Windows.Forms.Label();
            this._lblErrorText = new System.Windows.Forms.Label();
            this.lblErrorId = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtErrorDetails = new System.Windows.Forms.TextBox();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.btnCopyToClipboard = new Telerik.WinControls.UI.RadButton();
            this._lblDetails = new System.Windows.Forms.Label();
            this.btnTestConnection = new Telerik.WinControls.UI.RadButton();
            this.picIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).BeginInit();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsToggleButton)).BeginInit();
            this.pnlDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCopyToClipboard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTestConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleBar
            // 
            this.TitleBar.Size = new System.Drawing.Size(525, 38);
            this.TitleBar.Text = "Application Error";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnTestConnection);
            this.contentPanel.Controls.Add(this.DetailsToggleButton);
            this.contentPanel.Controls.Add(this.picIcon);
            this.contentPanel.Controls.Add(this.lblMessage);
            this.contentPanel.Controls.Add(this.lblErrorId);
            this.contentPanel.Controls.Add(this._lblErrorText);
            this.contentPanel.Controls.Add(this._lblName);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.radLabel1);
            this.contentPanel.Controls.Add(this.pnlDetails);
            this.contentPanel.Size = new System.Drawing.Size(500, 170);
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(69, 13);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(155, 18);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "The Following Error Occurred:";
            this.radLabel1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(409, 139);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // DetailsToggleButton
            // 
            this.DetailsToggleButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.DetailsToggleButton.Location = new System.Drawing.Point(7, 139);
            this.DetailsToggleButton.Name = "DetailsToggleButton";
            this.DetailsToggleButton.Size = new System.Drawing.Size(87, 28);
            this.DetailsToggleButton.TabIndex = 5;
            this.DetailsToggleButton.Text = "Show Details";
            this.DetailsToggleButton.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.DetailsToggleButton_ToggleStateChanged);
            this.DetailsToggleButton.Click += new System.EventHandler(this.DetailsToggleButton_Click);
            // 
            // _lblName
            // 
            this._lblName.AutoSize = true;
            this._lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblName.Location = new System.Drawing.Point(18, 44);
            this._lblName.Name = "_lblName";
            this._lblName.Size = new System.Drawing.Size(55, 13);
            this._lblName.TabIndex = 6;
            this._lblName.Text = "Error ID:";
            // 
            // _lblErrorText
            // 
            this._lblErrorText.AutoSize = true;
            this._lblErrorText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblErrorText.Location = new System.Drawing.Point(17, 67);
            this._lblErrorText.Name = "_lblErrorText";
            this._lblErrorText.Size = new System.Drawing.Size(61, 13);
            this._lblErrorText.TabIndex = 7;
            this._lblErrorText.Text = "Message:";
            // 
            // lblErrorId
            // 
            this.lblErrorId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblErrorId.Location = new System.Drawing.Point(85, 44);
            this.lblErrorId.Name = "lblErrorId";
            this.lblErrorId.Size = new System.Drawing.Size(411, 23);
            this.lblErrorId.TabIndex = 8;
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.Location = new System.Drawing.Point(85, 67);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(408, 67);
            this.lblMessage.TabIndex = 9;
            // 
            // txtErrorDetails
            // 
            this.txtErrorDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtErrorDetails.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtErrorDetails.Location = new System.Drawing.Point(3, 33);
            this.txtErrorDetails.Multiline = true;
            this.txtErrorDetails.Name = "txtErrorDetails";
            this.txtErrorDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtErrorDetails.Size = new System.Drawing.Size(567, 209);
            this.txtErrorDetails.TabIndex = 10;
            this.txtErrorDetails.WordWrap = false;
            // 
            // pnlDetails
            // 
            this.pnlDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDetails.Controls.Add(this.btnCopyToClipboard);
            this.pnlDetails.Controls.Add(this._lblDetails);
            this.pnlDetails.Controls.Add(this.txtErrorDetails);
            this.pnlDetails.Location = new System.Drawing.Point(6, 135);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(575, 247);
            this.pnlDetails.TabIndex = 11;
            this.pnlDetails.Visible = false;
            // 
            // btnCopyToClipboard
            // 
            this.btnCopyToClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopyToClipboard.Location = new System.Drawing.Point(441, 3);
            this.btnCopyToClipboard.Name = "btnCopyToClipboard";
            this.btnCopyToClipboard.Size = new System.Drawing.Size(129, 26);
            this.btnCopyToClipboard.TabIndex = 12;
            this.btnCopyToClipboard.Text = "Copy to Clipboard";
            this.btnCopyToClipboard.Click += new System.EventHandler(this.btnCopyToClipboard_Click);
            // 
            // _lblDetails
            // 
            this._lblDetails.AutoSize = true;
            this._lblDetails.Location = new System.Drawing.Point(4, 11);
            this._lblDetails.Name = "_lblDetails";
            this._lblDetails.Size = new System.Drawing.Size(45, 13);
            this._lblDetails.TabIndex = 11;
            this._lblDetails.Text = "Details:";
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTestConnection.Location = new System.Drawing.Point(104, 140);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Size = new System.Drawing.Size(173, 28);
            this.btnTestConnection.TabIndex = 13;
            this.btnTestConnection.Text = "Test Network Connection...";
            this.btnTestConnection.Visible = false;
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // picIcon
            // 
            this.picIcon.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.Warning;
            this.picIcon.Location = new System.Drawing.Point(21, 4);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(32, 32);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picIcon.TabIndex = 12;
            this.picIcon.TabStop = false;
            // 
            // ExceptionDialog
            // 
            this.Caption = "Application Error";
            this.ClientSize = new System.Drawing.Size(525, 243);
            this.KeyPreview = true;
            this.Name = "ExceptionDialog";
            this.Text = "Application Error";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ExceptionDialog_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsToggleButton)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCopyToClipboard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTestConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadButton btnOK;
        private Telerik.WinControls.UI.RadToggleButton DetailsToggleButton;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblErrorId;
        private System.Windows.Forms.Label _lblErrorText;
        private System.Windows.Forms.Label _lblName;
        private System.Windows.Forms.Panel pnlDetails;
        private System.Windows.Forms.TextBox txtErrorDetails;
        private Telerik.WinControls.UI.RadButton btnCopyToClipboard;
        private System.Windows.Forms.Label _lblDetails;
        private System.Windows.Forms.PictureBox picIcon;
        private Telerik.WinControls.UI.RadButton btnTestConnection;
    }
}
