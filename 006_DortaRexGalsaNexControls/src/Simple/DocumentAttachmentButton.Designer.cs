namespace DortaRex.GalsaNex.Controls.Simple
{
    partial class DocumentAttachmentButton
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
            this.components = new System.ComponentModel.Container();
            this.btnDocs = new Telerik.WinControls.UI.RadButton();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.btnDocs)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDocs
            // 
            this.btnDocs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDocs.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.paperclip;
            this.btnDocs.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDocs.Location = new System.Drawing.Point(0, 0);
            this.btnDocs.Name = "btnDocs";
            this.btnDocs.Size = new System.Drawing.Size(37, 30);
            this.btnDocs.TabIndex = 8;
            this.btnDocs.Click += new System.EventHandler(this.btnDocs_Click);
            // 
            // DocumentAttachmentButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDocs);
            this.Name = "DocumentAttachmentButton";
            this.Size = new System.Drawing.Size(37, 30);
            ((System.ComponentModel.ISupportInitialize)(this.btnDocs)).EndInit();
            this.ResumeLayout(false);
        }

        private Telerik.WinControls.UI.RadButton btnDocs;
        private System.Windows.Forms.ToolTip ttMain;
    }
}
