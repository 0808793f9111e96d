namespace DortaRex.GalsaNex.Controls.Simple
{
    partial class InterventionsMultiSelectPopup
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCustomIntervention;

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
            this.btnCustomIntervention = new System.Windows.Forms.Button();
            this.pnlContents.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContents
            // 
            this.pnlContents.Controls.Add(this.btnCustomIntervention);
            this.pnlContents.Padding = new System.Windows.Forms.Padding(4, 24, 4, 4);
            this.pnlContents.Size = new System.Drawing.Size(164, 198);
            this.pnlContents.Controls.SetChildIndex(this.btnCustomIntervention, 0);
            // 
            // btnCustomIntervention
            // 
            this.btnCustomIntervention.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCustomIntervention.Location = new System.Drawing.Point(4, 3);
            this.btnCustomIntervention.Name = "btnCustomIntervention";
            this.btnCustomIntervention.Size = new System.Drawing.Size(156, 20);
            this.btnCustomIntervention.TabIndex = 2;
            this.btnCustomIntervention.Text = "Custom Intervention";
            this.btnCustomIntervention.UseVisualStyleBackColor = true;
            this.btnCustomIntervention.Click += new System.EventHandler(this.btnCustomIntervention_Click);
            // 
            // InterventionsMultiSelectPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(166, 221);
            this.MinimumSize = new System.Drawing.Size(160, 220);
            this.Name = "InterventionsMultiSelectPopup";
            this.Resize += new System.EventHandler(this.InventoryMultiSelectPopup_Resize);
            this.pnlContents.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
