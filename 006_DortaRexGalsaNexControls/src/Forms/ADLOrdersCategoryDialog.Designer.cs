namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class ADLOrdersCategoryDialog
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
            this.mainPanel = new Telerik.WinControls.UI.RadPanel();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.mainPanel);
            this.contentPanel.Size = new System.Drawing.Size(887, 650);
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainPanel.Location = new System.Drawing.Point(5, 5);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(868, 622);
            this.mainPanel.TabIndex = 0;
            this.mainPanel.Text = "mainPanel";
            // 
            // ADLOrdersCategoryDialog
            // 
            this.Caption = "Add to ADLs Orders Library";
            this.MinimumSize = new System.Drawing.Size(908, 700);
            this.Name = "ADLOrdersCategoryDialog";
            this.ShowInTaskbar = true;
            this.Text = "Add to ADLs Orders Library";
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Telerik.WinControls.UI.RadPanel mainPanel;
    }
}
