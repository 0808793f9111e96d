using System.ComponentModel;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    partial class ReordersSentControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReordersSentControl));
            this.rslControl = new DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls.ReordersSentListControl();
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
            this.pnlContent.Controls.Add(this.rslControl);
            // 
            // rslControl
            // 
            this.rslControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.rslControl.DataSource = null;
            resources.ApplyResources(this.rslControl, "rslControl");
            this.rslControl.Name = "rslControl";
            // 
            // ReordersSentControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Reorders Sent";
            this.IsPrintable = true;
            this.IsReloadable = true;
            this.Name = "ReordersSentControl";
            this.ReportName = "Reorders Sent";
            this.OnPeriodItemChanged += this.PeriodItemChanged;
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private GridControls.ReordersSentListControl rslControl;
    }
}
