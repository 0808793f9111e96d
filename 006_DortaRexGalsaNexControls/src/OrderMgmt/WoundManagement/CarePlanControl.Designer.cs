namespace DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement
{
    partial class CarePlanControl
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ctlTreatment = new PatientTreatmentsControl();
            this.SuspendLayout();
            // 
            // ctlTreatment
            // 
            this.ctlTreatment.BackColor = System.Drawing.Color.White;
            this.ctlTreatment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlTreatment.Enabled = false;
            this.ctlTreatment.Location = new System.Drawing.Point(0, 0);
            this.ctlTreatment.Name = "ctlTreatment";
            this.ctlTreatment.Patient = null;
            this.ctlTreatment.Pharmacy = null;
            this.ctlTreatment.RaiseDataChangedEvents = false;
            this.ctlTreatment.Size = new System.Drawing.Size(791, 627);
            this.ctlTreatment.TabIndex = 1;
            // 
            // CarePlanControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = false;
            this.Controls.Add(this.ctlTreatment);
            this.Name = "CarePlanControl";
            this.Size = new System.Drawing.Size(791, 627);
            this.Resize += new System.EventHandler(this.CarePlanControl_Resize);
            this.ResumeLayout(false);

        }

        #endregion
        private System.ComponentModel.IContainer components;
        private PatientTreatmentsControl ctlTreatment;
    }
}
