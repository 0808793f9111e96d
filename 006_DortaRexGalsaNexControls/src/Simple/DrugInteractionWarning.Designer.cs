namespace DortaRex.GalsaNex.Controls.Simple
{
    partial class DrugInteractionWarning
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
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.lblDrugName = new System.Windows.Forms.Label();
            this.lblOnset = new System.Windows.Forms.Label();
            this.lblSeverity = new System.Windows.Forms.Label();
            this.lblManagement = new System.Windows.Forms.Label();
            this.lblOnsetCaption = new System.Windows.Forms.Label();
            this.lbSeverityCaption = new System.Windows.Forms.Label();
            this.lblWarningInfo = new System.Windows.Forms.TextBox();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.lblDrugName);
            this.pnlLeft.Controls.Add(this.lblOnset);
            this.pnlLeft.Controls.Add(this.lblSeverity);
            this.pnlLeft.Controls.Add(this.lblManagement);
            this.pnlLeft.Controls.Add(this.lblOnsetCaption);
            this.pnlLeft.Controls.Add(this.lbSeverityCaption);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(166, 73);
            this.pnlLeft.TabIndex = 0;
            // 
            // lblDrugName
            // 
            this.lblDrugName.AutoEllipsis = true;
            this.lblDrugName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDrugName.Location = new System.Drawing.Point(4, 4);
            this.lblDrugName.Name = "lblDrugName";
            this.lblDrugName.Size = new System.Drawing.Size(153, 13);
            this.lblDrugName.TabIndex = 5;
            this.lblDrugName.Text = "Name";
            // 
            // lblOnset
            // 
            this.lblOnset.AutoSize = true;
            this.lblOnset.Location = new System.Drawing.Point(59, 37);
            this.lblOnset.Name = "lblOnset";
            this.lblOnset.Size = new System.Drawing.Size(45, 13);
            this.lblOnset.TabIndex = 4;
            this.lblOnset.Text = "<onset>";
            // 
            // lblSeverity
            // 
            this.lblSeverity.AutoSize = true;
            this.lblSeverity.Location = new System.Drawing.Point(59, 19);
            this.lblSeverity.Name = "lblSeverity";
            this.lblSeverity.Size = new System.Drawing.Size(55, 13);
            this.lblSeverity.TabIndex = 3;
            this.lblSeverity.Text = "<severity>";
            // 
            // lblManagement
            // 
            this.lblManagement.Location = new System.Drawing.Point(4, 53);
            this.lblManagement.Name = "lblManagement";
            this.lblManagement.Size = new System.Drawing.Size(153, 13);
            this.lblManagement.TabIndex = 2;
            this.lblManagement.Text = "Management Level";
            this.lblManagement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOnsetCaption
            // 
            this.lblOnsetCaption.AutoSize = true;
            this.lblOnsetCaption.Location = new System.Drawing.Point(4, 36);
            this.lblOnsetCaption.Name = "lblOnsetCaption";
            this.lblOnsetCaption.Size = new System.Drawing.Size(38, 13);
            this.lblOnsetCaption.TabIndex = 1;
            this.lblOnsetCaption.Text = "Onset:";
            // 
            // lbSeverityCaption
            // 
            this.lbSeverityCaption.AutoSize = true;
            this.lbSeverityCaption.Location = new System.Drawing.Point(4, 19);
            this.lbSeverityCaption.Name = "lbSeverityCaption";
            this.lbSeverityCaption.Size = new System.Drawing.Size(48, 13);
            this.lbSeverityCaption.TabIndex = 0;
            this.lbSeverityCaption.Text = "Severity:";
            // 
            // lblWarningInfo
            // 
            this.lblWarningInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblWarningInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWarningInfo.Location = new System.Drawing.Point(166, 0);
            this.lblWarningInfo.Multiline = true;
            this.lblWarningInfo.Name = "lblWarningInfo";
            this.lblWarningInfo.ReadOnly = true;
            this.lblWarningInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lblWarningInfo.Size = new System.Drawing.Size(314, 73);
            this.lblWarningInfo.TabIndex = 1;
            this.lblWarningInfo.TabStop = false;
            this.lblWarningInfo.Text = "lblWarning";
            this.lblWarningInfo.DoubleClick += new System.EventHandler(this.lblWarningInfo_DoubleClick);
            // 
            // DrugInteractionWarning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblWarningInfo);
            this.Controls.Add(this.pnlLeft);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(480, 73);
            this.Name = "DrugInteractionWarning";
            this.Size = new System.Drawing.Size(480, 73);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Label lblManagement;
        private System.Windows.Forms.Label lblOnsetCaption;
        private System.Windows.Forms.Label lbSeverityCaption;
        private System.Windows.Forms.Label lblOnset;
        private System.Windows.Forms.Label lblSeverity;
        private System.Windows.Forms.Label lblDrugName;
        private System.Windows.Forms.TextBox lblWarningInfo;
    }
}
