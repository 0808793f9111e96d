namespace DortaRex.GalsaNex.Controls.Simple
{
    partial class InterventionEntry
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.txtCustomIntervention = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtCustomIntervention
            // 
            this.txtCustomIntervention.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCustomIntervention.Location = new System.Drawing.Point(0, 0);
            this.txtCustomIntervention.Name = "txtCustomIntervention";
            this.txtCustomIntervention.Size = new System.Drawing.Size(165, 20);
            this.txtCustomIntervention.TabIndex = 2;
            this.txtCustomIntervention.Visible = false;
            this.txtCustomIntervention.TextChanged += new System.EventHandler(this.txtCustomIntervention_TextChanged);
            this.txtCustomIntervention.Validating += new System.ComponentModel.CancelEventHandler(this.txtCustomIntervention_Validating);
            // 
            // InterventionEntry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtCustomIntervention);
            this.Name = "InterventionEntry";
            this.Controls.SetChildIndex(this.txtCustomIntervention, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtCustomIntervention;
    }
}
