namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class DocumentViewer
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
            this.btnClose = new Telerik.WinControls.UI.RadButton();
            this.lblDocViewer = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblDocViewer);
            this.contentPanel.Controls.Add(this.btnClose);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.contentPanel.Size = new System.Drawing.Size(666, 658);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Location = new System.Drawing.Point(653, 972);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(84, 22);
            this.btnClose.TabIndex = 23;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblDocViewer
            // 
            this.lblDocViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocViewer.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDocViewer.Location = new System.Drawing.Point(0, 0);
            this.lblDocViewer.Name = "lblDocViewer";
            this.lblDocViewer.Size = new System.Drawing.Size(666, 658);
            this.lblDocViewer.TabIndex = 24;
            this.lblDocViewer.Text = "label1";
            // 
            // DocumentViewer
            // 
            this.ClientSize = new System.Drawing.Size(678, 714);
            this.Name = "DocumentViewer";
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);
        }

        public Telerik.WinControls.UI.RadButton btnClose;
        private System.Windows.Forms.Label lblDocViewer;
    }
}
