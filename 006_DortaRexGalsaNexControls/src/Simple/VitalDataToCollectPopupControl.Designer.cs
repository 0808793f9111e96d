namespace DortaRex.GalsaNex.Controls.Simple {
  partial class VitalDataToCollectPopupControl {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.FlowLayoutPanel pnlContent;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.pnlContent = new System.Windows.Forms.FlowLayoutPanel();
      this.SuspendLayout();
      // 
      // pnlContent
      // 
      this.pnlContent.AutoSize = true;
      this.pnlContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlContent.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.pnlContent.Location = new System.Drawing.Point(0, 0);
      this.pnlContent.Margin = new System.Windows.Forms.Padding(0);
      this.pnlContent.Name = "pnlContent";
      this.pnlContent.Size = new System.Drawing.Size(39, 40);
      this.pnlContent.TabIndex = 0;
      // 
      // VitalDataToCollectPopupControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this.pnlContent);
      this.Name = "VitalDataToCollectPopupControl";
      this.Size = new System.Drawing.Size(39, 40);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
