namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    partial class MedPassProgressControl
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mppcControl = new DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls.MedPassProgressTableControl();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbDate
            // 
            this.cbDate.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Size = new System.Drawing.Size(500, 0);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.mppcControl);
            this.pnlContent.Size = new System.Drawing.Size(500, 360);
            // 
            // mppcControl
            // 
            this.mppcControl.DataSource = null;
            this.mppcControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mppcControl.Location = new System.Drawing.Point(0, 0);
            this.mppcControl.Name = "mppcControl";
            this.mppcControl.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.mppcControl.Size = new System.Drawing.Size(500, 360);
            this.mppcControl.TabIndex = 0;
            // 
            // MedPassProgressControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "$(Med Pass) Progress";
            this.IsPrintable = true;
            this.IsFilterable = true;
            this.IsReloadable = true;
            this.IsSimpleCaption = true;
            this.Name = "MedPassProgressControl";
            this.ReportName = "$(Med Pass) Progress";
            this.Size = new System.Drawing.Size(500, 400);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Facility.GridControls.MedPassProgressTableControl mppcControl;
    }
}
