using DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls;
namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    partial class PRNsGivenControl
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
            this.prnsglControl = new PRNsGivenListControl();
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
            this.pnlContent.Controls.Add(this.prnsglControl);
            // 
            // prnsglControl
            // 
            this.prnsglControl.DataSource = null;
            this.prnsglControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.prnsglControl.Location = new System.Drawing.Point(0, 0);
            this.prnsglControl.Name = "prnsglControl";
            this.prnsglControl.Size = new System.Drawing.Size(400, 360);
            this.prnsglControl.TabIndex = 0;
            // 
            // PRNsGivenControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "PRNs Given";
            this.IsPrintable = true;
            this.IsReloadable = true;
            this.Name = "PRNsGivenControl";
            this.ReportName = "PRNs Given";
            this.OnPeriodItemChanged += new BaseControls.ComboBoxItemSelected(this.PeriodItemChanged);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private PRNsGivenListControl prnsglControl;
}
}
