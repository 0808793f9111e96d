namespace GalsaNexPharmacyAdmin
{
    partial class LogFileViewer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Off the static upload events its local upload joined: on Mono a closed viewer's handler threw in the next upload.
            DortaRex.GalsaNex.Objects.Commands.CustomerFileUploadCommand.UploadProgress -= CustomerFileUploadCommand_UploadProgress;
            DortaRex.GalsaNex.Objects.Commands.CustomerFileUploadCommand.UploadFinished -= CustomerFileUploadCommand_UploadFinished;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._lblSelFile = new System.Windows.Forms.Label();
            this.cboLogFile = new System.Windows.Forms.ComboBox();
            this.rtbFileContents = new System.Windows.Forms.RichTextBox();
            this.btnClose = new Telerik.WinControls.UI.RadButton();
            this.btnUpload = new Telerik.WinControls.UI.RadButton();
            this.lblUploadProgress = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpload)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblUploadProgress);
            this.contentPanel.Controls.Add(this.btnUpload);
            this.contentPanel.Controls.Add(this.btnClose);
            this.contentPanel.Controls.Add(this.rtbFileContents);
            this.contentPanel.Controls.Add(this.cboLogFile);
            this.contentPanel.Controls.Add(this._lblSelFile);
            this.contentPanel.Size = new System.Drawing.Size(1015, 620);
            // 
            // _lblSelFile
            // 
            this._lblSelFile.AutoSize = true;
            this._lblSelFile.Location = new System.Drawing.Point(11, 10);
            this._lblSelFile.Name = "_lblSelFile";
            this._lblSelFile.Size = new System.Drawing.Size(80, 13);
            this._lblSelFile.TabIndex = 0;
            this._lblSelFile.Text = "Select Log File:";
            // 
            // cboLogFile
            // 
            this.cboLogFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLogFile.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboLogFile.FormattingEnabled = true;
            this.cboLogFile.Location = new System.Drawing.Point(98, 7);
            this.cboLogFile.Name = "cboLogFile";
            this.cboLogFile.Size = new System.Drawing.Size(337, 22);
            this.cboLogFile.TabIndex = 1;
            this.cboLogFile.SelectedIndexChanged += new System.EventHandler(this.cboLogFile_SelectedIndexChanged);
            // 
            // rtbFileContents
            // 
            this.rtbFileContents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbFileContents.Location = new System.Drawing.Point(14, 34);
            this.rtbFileContents.Name = "rtbFileContents";
            this.rtbFileContents.Size = new System.Drawing.Size(992, 560);
            this.rtbFileContents.TabIndex = 2;
            this.rtbFileContents.Text = "";
            this.rtbFileContents.WordWrap = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnClose.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(928, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnUpload.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUpload.Location = new System.Drawing.Point(456, 7);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(83, 23);
            this.btnUpload.TabIndex = 4;
            this.btnUpload.Text = "Upload File";
            this.btnUpload.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpload.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // lblUploadProgress
            // 
            this.lblUploadProgress.AutoSize = true;
            this.lblUploadProgress.Location = new System.Drawing.Point(546, 13);
            this.lblUploadProgress.Name = "lblUploadProgress";
            this.lblUploadProgress.Size = new System.Drawing.Size(92, 13);
            this.lblUploadProgress.TabIndex = 5;
            this.lblUploadProgress.Text = "lblUploadProgress";
            this.lblUploadProgress.Visible = false;
            // 
            // LogFileViewer
            // 
            this.Caption = "GalsaNex Interface Log Viewer";
            this.ClientSize = new System.Drawing.Size(1024, 680);
            this.MinimizeBox = true;
            this.Name = "LogFileViewer";
            this.ShowInTaskbar = true;
            this.Text = "GalsaNex Interface Log Viewer";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpload)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label _lblSelFile;
        private Telerik.WinControls.UI.RadButton btnClose;
        private System.Windows.Forms.RichTextBox rtbFileContents;
        private System.Windows.Forms.ComboBox cboLogFile;
        private Telerik.WinControls.UI.RadButton btnUpload;
        private System.Windows.Forms.Label lblUploadProgress;
    }
}
