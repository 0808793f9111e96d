namespace GalsaNexPharmacyAdmin.Forms
{
    partial class UploadProcessingDialog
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

        private void InitializeComponent()
        {
            this.cboFacility = new System.Windows.Forms.ComboBox();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtTraceLevel = new System.Windows.Forms.NumericUpDown();
            this._lblDetailLevel = new System.Windows.Forms.Label();
            this._lblFacilities = new System.Windows.Forms.Label();
            this.grpBottom = new System.Windows.Forms.GroupBox();
            this.lvwSummary = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTraceLevel)).BeginInit();
            this.grpBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // TitleBar
            // 
            this.TitleBar.Size = new System.Drawing.Size(606, 38);
            this.TitleBar.Text = "Run Upload Interfaces";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpBottom);
            this.contentPanel.Controls.Add(this.panel1);
            this.contentPanel.Bounds = new System.Drawing.Rectangle(4, 38, 640, 364);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(8, 0, 0, 12);
            this.contentPanel.Size = new System.Drawing.Size(593, 433);
            // 
            // cboFacility
            // 
            this.cboFacility.FormattingEnabled = true;
            this.cboFacility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFacility.Location = new System.Drawing.Point(147, 9);
            this.cboFacility.Name = "cboFacility";
            this.cboFacility.Size = new System.Drawing.Size(251, 21);
            this.cboFacility.TabIndex = 0;
            // 
            // btnStop
            // 
            this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(485, 33);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(92, 23);
            this.btnStop.TabIndex = 6;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.Location = new System.Drawing.Point(486, 7);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(92, 23);
            this.btnStart.TabIndex = 5;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtTraceLevel);
            this.panel1.Controls.Add(this._lblDetailLevel);
            this.panel1.Controls.Add(this._lblFacilities);
            this.panel1.Controls.Add(this.cboFacility);
            this.panel1.Controls.Add(this.btnStop);
            this.panel1.Controls.Add(this.btnStart);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(8, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(585, 66);
            this.panel1.TabIndex = 7;
            // 
            // txtTraceLevel
            // 
            this.txtTraceLevel.Location = new System.Drawing.Point(147, 37);
            this.txtTraceLevel.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.txtTraceLevel.Name = "txtTraceLevel";
            this.txtTraceLevel.Size = new System.Drawing.Size(41, 20);
            this.txtTraceLevel.TabIndex = 8;
            this.txtTraceLevel.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // _lblDetailLevel
            // 
            this._lblDetailLevel.AutoSize = true;
            this._lblDetailLevel.Location = new System.Drawing.Point(7, 39);
            this._lblDetailLevel.Name = "_lblDetailLevel";
            this._lblDetailLevel.Size = new System.Drawing.Size(106, 13);
            this._lblDetailLevel.TabIndex = 7;
            this._lblDetailLevel.Text = "Detail level for Log:";
            // 
            // _lblFacilities
            // 
            this._lblFacilities.AutoSize = true;
            this._lblFacilities.Location = new System.Drawing.Point(7, 9);
            this._lblFacilities.Name = "_lblFacilities";
            this._lblFacilities.Size = new System.Drawing.Size(101, 13);
            this._lblFacilities.TabIndex = 7;
            this._lblFacilities.Text = "Facility to process:";
            // 
            // grpBottom
            // 
            this.grpBottom.Controls.Add(this.lvwSummary);
            this.grpBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBottom.Location = new System.Drawing.Point(8, 66);
            this.grpBottom.Name = "grpBottom";
            this.grpBottom.Size = new System.Drawing.Size(585, 355);
            this.grpBottom.TabIndex = 8;
            this.grpBottom.TabStop = false;
            this.grpBottom.Text = "Log";
            // 
            // lvwSummary
            // 
            this.lvwSummary.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1 });
            this.lvwSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwSummary.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvwSummary.FullRowSelect = true;
            this.lvwSummary.GridLines = true;
            this.lvwSummary.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwSummary.Location = new System.Drawing.Point(3, 18);
            this.lvwSummary.Name = "lvwSummary";
            this.lvwSummary.Size = new System.Drawing.Size(579, 334);
            this.lvwSummary.TabIndex = 2;
            this.lvwSummary.UseCompatibleStateImageBehavior = false;
            this.lvwSummary.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Log Data";
            this.columnHeader1.Width = 6000;
            // 
            // UploadProcessingDialog
            // 
            this.Caption = "Run Upload Interfaces";
            this.ClientSize = new System.Drawing.Size(606, 506);
            this.Name = "UploadProcessingDialog";
            this.Text = "Run Upload Interfaces";
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTraceLevel)).EndInit();
            this.grpBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cboFacility;
        private System.Windows.Forms.GroupBox grpBottom;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Label _lblFacilities;
        private System.Windows.Forms.ListView lvwSummary;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.NumericUpDown txtTraceLevel;
        private System.Windows.Forms.Label _lblDetailLevel;
    }
}
