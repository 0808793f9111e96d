using DortaRex.GalsaNex.Objects.Dashboard.Enum;
namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    partial class ExceptionsControl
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
            this.elControl = new DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls.ExceptionsListControl();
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
            this.pnlContent.Controls.Add(this.elControl);
            // 
            // elControl
            // 
            this.elControl.DataSource = null;
            this.elControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elControl.Location = new System.Drawing.Point(0, 0);
            this.elControl.Name = "elControl";
            this.elControl.Size = new System.Drawing.Size(400, 360);
            this.elControl.TabIndex = 0;
            // 
            // ExceptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Exceptions";
            this.IsPrintable = true;
            this.IsReloadable = true;
            this.Name = "ExceptionsControl";
            this.ReportName = "Recorded Exceptions";
            this.OnPeriodItemChanged += this.PeriodItemChanged;
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private GridControls.ExceptionsListControl elControl;

    }
}
