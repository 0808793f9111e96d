namespace DortaRex.GalsaNex.Controls.MedPass
{
    partial class PatientRemindersControl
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
            this.PatientRemindersPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // PatientRemindersPanel
            // 
            this.PatientRemindersPanel.AutoScroll = true;
            this.PatientRemindersPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PatientRemindersPanel.Location = new System.Drawing.Point(0, 0);
            this.PatientRemindersPanel.Name = "PatientRemindersPanel";
            this.PatientRemindersPanel.Size = new System.Drawing.Size(657, 319);
            this.PatientRemindersPanel.TabIndex = 0;
            // 
            // PatientRemindersControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.PatientRemindersPanel);
            this.Name = "PatientRemindersControl";
            this.Size = new System.Drawing.Size(657, 319);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.PatientRemindersControl_Layout);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel PatientRemindersPanel;
    }
}
