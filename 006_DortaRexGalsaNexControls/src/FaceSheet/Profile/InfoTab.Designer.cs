namespace DortaRex.GalsaNex.Controls.FaceSheet.Profile
{
    partial class InfoTab
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DortaRex.GalsaNex.Controls.FaceSheet.Profile.PersonalsControl personalsControl;
        private DortaRex.GalsaNex.Controls.FaceSheet.Profile.HealthsControl healthsControl;
        private DortaRex.GalsaNex.Controls.FaceSheet.Profile.InsurersControl insurersControl;
        private System.Windows.Forms.TableLayoutPanel tlpnlContent;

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
            this.personalsControl = new DortaRex.GalsaNex.Controls.FaceSheet.Profile.PersonalsControl();
            this.healthsControl = new DortaRex.GalsaNex.Controls.FaceSheet.Profile.HealthsControl();
            this.insurersControl = new DortaRex.GalsaNex.Controls.FaceSheet.Profile.InsurersControl();
            this.tlpnlContent = new System.Windows.Forms.TableLayoutPanel();
            this.pnlContent.SuspendLayout();
            this.tlpnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.tlpnlContent);
            this.pnlContent.Size = new System.Drawing.Size(670, 298);
            // 
            // personalsControl
            // 
            this.personalsControl.AutoSize = true;
            this.personalsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.personalsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.personalsControl.Location = new System.Drawing.Point(3, 3);
            this.personalsControl.MinimumSize = new System.Drawing.Size(400, 40);
            this.personalsControl.Name = "personalsControl";
            this.personalsControl.Size = new System.Drawing.Size(664, 43);
            this.personalsControl.TabIndex = 0;
            // 
            // healthsControl
            // 
            this.healthsControl.AutoSize = true;
            this.healthsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.healthsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.healthsControl.Location = new System.Drawing.Point(3, 52);
            this.healthsControl.MinimumSize = new System.Drawing.Size(400, 40);
            this.healthsControl.Name = "healthsControl";
            this.healthsControl.Size = new System.Drawing.Size(664, 43);
            this.healthsControl.TabIndex = 1;
            // 
            // insurersControl
            // 
            this.insurersControl.AutoSize = true;
            this.insurersControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.insurersControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.insurersControl.Location = new System.Drawing.Point(3, 101);
            this.insurersControl.MinimumSize = new System.Drawing.Size(400, 40);
            this.insurersControl.Name = "insurersControl";
            this.insurersControl.Size = new System.Drawing.Size(664, 193);
            this.insurersControl.TabIndex = 2;
            // 
            // tlpnlContent
            // 
            this.tlpnlContent.AutoScroll = true;
            this.tlpnlContent.ColumnCount = 1;
            this.tlpnlContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpnlContent.Controls.Add(this.insurersControl, 0, 2);
            this.tlpnlContent.Controls.Add(this.healthsControl, 0, 1);
            this.tlpnlContent.Controls.Add(this.personalsControl, 0, 0);
            this.tlpnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpnlContent.Location = new System.Drawing.Point(0, 0);
            this.tlpnlContent.Name = "tlpnlContent";
            this.tlpnlContent.RowCount = 3;
            this.tlpnlContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlContent.Size = new System.Drawing.Size(670, 298);
            this.tlpnlContent.TabIndex = 2;
            // 
            // InfoTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "InfoTab";
            this.Size = new System.Drawing.Size(670, 351);
            this.pnlContent.ResumeLayout(false);
            this.tlpnlContent.ResumeLayout(false);
            this.tlpnlContent.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
