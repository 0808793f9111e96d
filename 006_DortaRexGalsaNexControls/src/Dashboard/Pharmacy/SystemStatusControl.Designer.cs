namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy
{
    partial class SystemStatusControl
    {
        private System.ComponentModel.IContainer components = null;
        private Pharmacy.GridControls.ImportLogListControl ldslControl;
        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.Button btnViewTransactions;
        private System.Windows.Forms.Button btnLogFiles;
        private System.Windows.Forms.Label lblLastActivity;
        private System.Windows.Forms.Label _lblLastUpload;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label _lblStatus;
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
            this.components = new System.ComponentModel.Container();
            this.ldslControl = new Pharmacy.GridControls.ImportLogListControl();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.lblLastPing = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnViewTransactions = new System.Windows.Forms.Button();
            this.btnLogFiles = new System.Windows.Forms.Button();
            this.lblLastActivity = new System.Windows.Forms.Label();
            this._lblLastUpload = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this._lblStatus = new System.Windows.Forms.Label();
            this.ckAutoRefresh = new System.Windows.Forms.CheckBox();
            this.autoRefreshTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy)).BeginInit();
            this.pnlInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbDate
            // 
            this.cbDate.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Size = new System.Drawing.Size(604, 0);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.ldslControl);
            this.pnlContent.Controls.Add(this.pnlInfo);
            this.pnlContent.Location = new System.Drawing.Point(0, 60);
            this.pnlContent.Size = new System.Drawing.Size(604, 340);
            // 
            // pnlTopFilters
            // 
            this.pnlTopFilters.Size = new System.Drawing.Size(604, 0);
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(604, 30);
            // 
            // pnlFiltration
            // 
            this.pnlFiltration.Location = new System.Drawing.Point(0, 30);
            this.pnlFiltration.Size = new System.Drawing.Size(604, 30);
            // 
            // cbSortBy
            // 
            this.cbSortBy.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // cbGroupBy
            // 
            this.cbGroupBy.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // ldslControl
            // 
            this.ldslControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.ldslControl.DataSource = null;
            this.ldslControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ldslControl.Location = new System.Drawing.Point(0, 73);
            this.ldslControl.Name = "ldslControl";
            this.ldslControl.Size = new System.Drawing.Size(604, 267);
            this.ldslControl.TabIndex = 10;
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.ckAutoRefresh);
            this.pnlInfo.Controls.Add(this.lblLastPing);
            this.pnlInfo.Controls.Add(this.label2);
            this.pnlInfo.Controls.Add(this.btnViewTransactions);
            this.pnlInfo.Controls.Add(this.btnLogFiles);
            this.pnlInfo.Controls.Add(this.lblLastActivity);
            this.pnlInfo.Controls.Add(this._lblLastUpload);
            this.pnlInfo.Controls.Add(this.lblStatus);
            this.pnlInfo.Controls.Add(this._lblStatus);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(604, 73);
            this.pnlInfo.TabIndex = 9;
            // 
            // lblLastPing
            // 
            this.lblLastPing.AutoSize = true;
            this.lblLastPing.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lblLastPing.Location = new System.Drawing.Point(98, 23);
            this.lblLastPing.Name = "lblLastPing";
            this.lblLastPing.Size = new System.Drawing.Size(66, 17);
            this.lblLastPing.TabIndex = 2;
            this.lblLastPing.Text = "Checking";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label2.Location = new System.Drawing.Point(5, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "Last Ping:";
            // 
            // btnViewTransactions
            // 
            this.btnViewTransactions.Location = new System.Drawing.Point(421, 6);
            this.btnViewTransactions.Name = "btnViewTransactions";
            this.btnViewTransactions.Size = new System.Drawing.Size(87, 34);
            this.btnViewTransactions.TabIndex = 1;
            this.btnViewTransactions.Text = "Transactions...";
            this.btnViewTransactions.UseVisualStyleBackColor = true;
            this.btnViewTransactions.Visible = false;
            // 
            // btnLogFiles
            // 
            this.btnLogFiles.Location = new System.Drawing.Point(514, 6);
            this.btnLogFiles.Name = "btnLogFiles";
            this.btnLogFiles.Size = new System.Drawing.Size(87, 34);
            this.btnLogFiles.TabIndex = 1;
            this.btnLogFiles.Text = "Log Files...";
            this.btnLogFiles.UseVisualStyleBackColor = true;
            this.btnLogFiles.Visible = false;
            // 
            // lblLastActivity
            // 
            this.lblLastActivity.AutoSize = true;
            this.lblLastActivity.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lblLastActivity.Location = new System.Drawing.Point(98, 44);
            this.lblLastActivity.Name = "lblLastActivity";
            this.lblLastActivity.Size = new System.Drawing.Size(106, 17);
            this.lblLastActivity.TabIndex = 0;
            this.lblLastActivity.Text = "15 Minutes Ago";
            // 
            // _lblLastUpload
            // 
            this._lblLastUpload.AutoSize = true;
            this._lblLastUpload.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this._lblLastUpload.Location = new System.Drawing.Point(5, 44);
            this._lblLastUpload.Name = "_lblLastUpload";
            this._lblLastUpload.Size = new System.Drawing.Size(87, 17);
            this._lblLastUpload.TabIndex = 0;
            this._lblLastUpload.Text = "Last Activity:";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lblStatus.Location = new System.Drawing.Point(98, 3);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(210, 17);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Running on COMPUTERNAME1";
            // 
            // _lblStatus
            // 
            this._lblStatus.AutoSize = true;
            this._lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this._lblStatus.Location = new System.Drawing.Point(5, 3);
            this._lblStatus.Name = "_lblStatus";
            this._lblStatus.Size = new System.Drawing.Size(52, 17);
            this._lblStatus.TabIndex = 0;
            this._lblStatus.Text = "Status:";
            // 
            // ckAutoRefresh
            // 
            this.ckAutoRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ckAutoRefresh.AutoSize = true;
            this.ckAutoRefresh.Location = new System.Drawing.Point(421, 46);
            this.ckAutoRefresh.Name = "ckAutoRefresh";
            this.ckAutoRefresh.Size = new System.Drawing.Size(181, 17);
            this.ckAutoRefresh.TabIndex = 4;
            this.ckAutoRefresh.Text = "Auto Refresh (every 15 seconds)";
            this.ckAutoRefresh.UseVisualStyleBackColor = true;
            // 
            // autoRefreshTimer
            // 
            this.autoRefreshTimer.Enabled = true;
            this.autoRefreshTimer.Interval = 15000;
            this.autoRefreshTimer.Tick += new System.EventHandler(this.autoRefreshTimer_Tick);
            // 
            // SystemStatusControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Interface Status";
            this.DelayedLoad = true;
            this.IsPrintable = true;
            this.IsReloadable = true;
            this.Name = "SystemStatusControl";
            this.ReportName = "System Status";
            this.Size = new System.Drawing.Size(604, 400);
            this.OnPeriodItemChanged += new DortaRex.GalsaNex.Controls.Dashboard.BaseControls.ComboBoxItemSelected(this.PeriodItemChanged);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy)).EndInit();
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblLastPing;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox ckAutoRefresh;
        private System.Windows.Forms.Timer autoRefreshTimer;
    }
}
