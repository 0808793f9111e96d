using DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls;
namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    partial class MissedMedsYesterdayControl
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
            this.mmlControl = new MissedMedsListControl();
            this.pnlInsertButton = new System.Windows.Forms.Panel();
            this.btnInsert = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.pnlInsertButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnInsert)).BeginInit();
            this.SuspendLayout();
            // 
            // cbDate
            // 
            this.cbDate.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.cbDate.Size = new System.Drawing.Size(130, 18);
            // 
            // pnlBottom
            // 
            this.pnlBottom.AutoSize = true;
            this.pnlBottom.Controls.Add(this.pnlInsertButton);
            this.pnlBottom.Location = new System.Drawing.Point(0, 549);
            this.pnlBottom.Size = new System.Drawing.Size(700, 31);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.mmlControl);
            this.pnlContent.Location = new System.Drawing.Point(0, 60);
            this.pnlContent.Size = new System.Drawing.Size(700, 489);
            // 
            // pnlTopFilters
            // 
            this.pnlTopFilters.Size = new System.Drawing.Size(700, 0);
            // 
            // mmlControl
            // 
            this.mmlControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.mmlControl.DataSource = null;
            this.mmlControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mmlControl.Location = new System.Drawing.Point(0, 0);
            this.mmlControl.Name = "mmlControl";
            this.mmlControl.Size = new System.Drawing.Size(700, 489);
            this.mmlControl.TabIndex = 0;
            // 
            // pnlInsertButton
            // 
            this.pnlInsertButton.Controls.Add(this.btnInsert);
            this.pnlInsertButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInsertButton.Location = new System.Drawing.Point(0, 0);
            this.pnlInsertButton.Name = "pnlInsertButton";
            this.pnlInsertButton.Size = new System.Drawing.Size(700, 31);
            this.pnlInsertButton.TabIndex = 1;
            // 
            // btnInsert
            // 
            this.btnInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInsert.Location = new System.Drawing.Point(622, 4);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(75, 23);
            this.btnInsert.TabIndex = 0;
            this.btnInsert.Text = "Insert";
            this.btnInsert.Click += new System.EventHandler(this.OnInsertButtonClick);
            // 
            // MissedMedsYesterdayControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelHeight = 463;
            this.Caption = "Missed Meds";
            this.IsFilterable = true;
            this.IsGroupable = true;
            this.IsSortable = true;
            this.IsPrintable = true;
            this.IsReloadable = true;
            this.Name = "MissedMedsYesterdayControl";
            this.ReportName = "Missed Meds";
            this.Size = new System.Drawing.Size(700, 580);
            this.OnPeriodItemChanged += new BaseControls.ComboBoxItemSelected(this.PeriodItemChanged);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.pnlInsertButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnInsert)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MissedMedsListControl mmlControl;
        private System.Windows.Forms.Panel pnlInsertButton;
        private Telerik.WinControls.UI.RadButton btnInsert;
    }
}
