namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy
{
    partial class OrdersExpiringSoonControl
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
            this.oesControl = new DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls.OrdersExpiringSoonListControl();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbDate
            // 
            this.cbDate.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.oesControl);
            // 
            // oesControl
            // 
            this.oesControl.DataSource = null;
            this.oesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oesControl.Location = new System.Drawing.Point(0, 0);
            this.oesControl.Name = "oesControl";
            this.oesControl.Size = new System.Drawing.Size(400, 360);
            this.oesControl.TabIndex = 0;
            // 
            // OrdersExpiringSoonControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Orders Expiring Soon";
            this.IsPrintable = true;
            this.IsReloadable = true;
            this.Name = "OrdersExpiringSoonControl";
            this.ReportName = "Orders Expiring Soon";
            this.OnPeriodItemChanged += new DortaRex.GalsaNex.Controls.Dashboard.BaseControls.ComboBoxItemSelected(this.PeriodItemChanged);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls.OrdersExpiringSoonListControl oesControl;
    }
}
