namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    partial class TreatmentSchedulesContainer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.FlowLayoutPanel flpnlContainer;
        private System.Windows.Forms.Panel pnlPRN;
        private System.Windows.Forms.Label lblPRN;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.flpnlContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlPRN = new System.Windows.Forms.Panel();
            this.lblPRN = new System.Windows.Forms.Label();
            this.pnlPRN.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpnlContainer
            // 
            this.flpnlContainer.AutoScroll = true;
            this.flpnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpnlContainer.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpnlContainer.Location = new System.Drawing.Point(0, 0);
            this.flpnlContainer.Name = "flpnlContainer";
            this.flpnlContainer.Size = new System.Drawing.Size(300, 150);
            this.flpnlContainer.TabIndex = 0;
            // 
            // pnlPRN
            // 
            this.pnlPRN.Controls.Add(this.lblPRN);
            this.pnlPRN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPRN.Location = new System.Drawing.Point(0, 0);
            this.pnlPRN.Name = "pnlPRN";
            this.pnlPRN.Size = new System.Drawing.Size(300, 150);
            this.pnlPRN.TabIndex = 1;
            // 
            // lblPRN
            // 
            this.lblPRN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPRN.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (204)));
            this.lblPRN.Location = new System.Drawing.Point(0, 0);
            this.lblPRN.Name = "lblPRN";
            this.lblPRN.Padding = new System.Windows.Forms.Padding(10, 5, 0, 0);
            this.lblPRN.Size = new System.Drawing.Size(300, 150);
            this.lblPRN.TabIndex = 0;
            this.lblPRN.Text = "PRN";
            // 
            // TreatmentSchedulesContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.flpnlContainer);
            this.Controls.Add(this.pnlPRN);
            this.Name = "TreatmentSchedulesContainer";
            this.Size = new System.Drawing.Size(300, 150);
            this.pnlPRN.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
