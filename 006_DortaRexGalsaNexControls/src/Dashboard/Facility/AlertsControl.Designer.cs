namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    partial class AlertsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertsControl));
            this.pnlContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.lblTimeframe = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbDate
            // 
            this.cbDate.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.pnlContainer);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblTimeframe);
            // 
            // lblTimeframe
            // 
            this.lblTimeframe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTimeframe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblTimeframe.Location = new System.Drawing.Point(490, 4);
            this.lblTimeframe.Name = "lblTimeframe";
            this.lblTimeframe.Size = new System.Drawing.Size(170, 20);
            this.lblTimeframe.TabStop = false;
            this.lblTimeframe.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTimeframe.BringToFront();
            // 
            // pnlContainer
            // 
            resources.ApplyResources(this.pnlContainer, "pnlContainer");
            this.pnlContainer.Name = "pnlContainer";
            // 
            // AlertsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Alerts";
            this.IsFilterable = true;
            this.IsReloadable = true;
            this.IsSimpleCaption = true;
            this.Name = "AlertsControl";
            this.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel pnlContainer;
        private System.Windows.Forms.Label lblTimeframe;
    }
}
