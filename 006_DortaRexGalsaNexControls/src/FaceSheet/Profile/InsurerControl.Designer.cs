namespace DortaRex.GalsaNex.Controls.FaceSheet.Profile
{
    partial class InsurerControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox tbInsuredsIDNo;
        private System.Windows.Forms.Label lblInsuredsIDNo;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lblProviderName;
        private System.Windows.Forms.Label lblCaption;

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
            this.tbInsuredsIDNo = new System.Windows.Forms.TextBox();
            this.lblInsuredsIDNo = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lblProviderName = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbInsuredsIDNo
            // 
            this.tbInsuredsIDNo.Location = new System.Drawing.Point(373, 25);
            this.tbInsuredsIDNo.MaxLength = 50;
            this.tbInsuredsIDNo.Name = "tbInsuredsIDNo";
            this.tbInsuredsIDNo.Size = new System.Drawing.Size(90, 20);
            this.tbInsuredsIDNo.TabIndex = 3;
            // 
            // lblInsuredsIDNo
            // 
            this.lblInsuredsIDNo.AutoSize = true;
            this.lblInsuredsIDNo.Location = new System.Drawing.Point(244, 28);
            this.lblInsuredsIDNo.Name = "lblInsuredsIDNo";
            this.lblInsuredsIDNo.Size = new System.Drawing.Size(123, 13);
            this.lblInsuredsIDNo.TabIndex = 51;
            this.lblInsuredsIDNo.Text = "Resident\'s Insurance No:";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(97, 25);
            this.tbName.MaxLength = 100;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(120, 20);
            this.tbName.TabIndex = 1;
            // 
            // lblProviderName
            // 
            this.lblProviderName.AutoSize = true;
            this.lblProviderName.Location = new System.Drawing.Point(14, 28);
            this.lblProviderName.Name = "lblProviderName";
            this.lblProviderName.Size = new System.Drawing.Size(77, 13);
            this.lblProviderName.TabIndex = 49;
            this.lblProviderName.Text = "Provider Name:";
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblCaption.Location = new System.Drawing.Point(6, 4);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(50, 13);
            this.lblCaption.TabIndex = 48;
            this.lblCaption.Text = "Caption";
            // 
            // InsurerControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tbInsuredsIDNo);
            this.Controls.Add(this.lblInsuredsIDNo);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lblProviderName);
            this.Controls.Add(this.lblCaption);
            this.Name = "InsurerControl";
            this.Size = new System.Drawing.Size(572, 54);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
