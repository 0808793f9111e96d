using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    partial class OrderRequestsControl : BaseDashboardControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private OrderRequestsListControl orlControl;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderRequestsControl));
            this.orlControl = new DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls.OrderRequestsListControl();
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
            this.pnlContent.Controls.Add(this.orlControl);
            // 
            // orlControl
            // 
            this.orlControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.orlControl.DataSource = null;
            resources.ApplyResources(this.orlControl, "orlControl");
            this.orlControl.Name = "orlControl";
            // 
            // OrderRequestsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Order Requests";
            this.IsPrintable = true;
            this.IsReloadable = true;
            this.Name = "OrderRequestsControl";
            this.ReportName = "Order Requests";
            this.OnPeriodItemChanged += new DortaRex.GalsaNex.Controls.Dashboard.BaseControls.ComboBoxItemSelected(this.PeriodItemChanged);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
