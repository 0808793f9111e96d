using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    partial class LabsRecordsControl : BaseDashboardControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private LabsRecordsListControl lstRecords;
        private System.Windows.Forms.Panel pnlSummary;
        private RadButton btnRecord;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabsRecordsControl));
            this.lstRecords = new DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls.LabsRecordsListControl();
            this.pnlSummary = new System.Windows.Forms.Panel();
            this.btnRecord = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRecord)).BeginInit();
            this.SuspendLayout();
            // 
            // cbDate
            // 
            this.cbDate.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // pnlBottom
            // 
            this.pnlBottom.AutoSize = true;
            this.pnlBottom.Controls.Add(this.pnlSummary);
            this.pnlBottom.Location = new System.Drawing.Point(0, 549);
            this.pnlBottom.Size = new System.Drawing.Size(700, 31);
            // 
            // pnlSummary
            // 
            this.pnlSummary.Controls.Add(this.btnRecord);
            this.pnlSummary.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSummary.Location = new System.Drawing.Point(0, 0);
            this.pnlSummary.Name = "pnlSummary";
            this.pnlSummary.Size = new System.Drawing.Size(700, 31);
            this.pnlSummary.TabIndex = 1;
            // 
            // btnRecord
            // 
            this.btnRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRecord.Location = new System.Drawing.Point(622, 4);
            this.btnRecord.Name = "btnEnterResult";
            this.btnRecord.Size = new System.Drawing.Size(75, 23);
            this.btnRecord.TabIndex = 0;
            this.btnRecord.Text = "Record...";
            this.btnRecord.Click += new System.EventHandler(this.BtnRecord_Click);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.lstRecords);

            // 
            // lstRecords
            // 
            this.lstRecords.DataSource = null;
            this.lstRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstRecords.Location = new System.Drawing.Point(0, 0);
            this.lstRecords.Name = "lstRecords";
            this.lstRecords.Size = new System.Drawing.Size(400, 360);
            this.lstRecords.TabIndex = 0;
            // 
            // LabsRecordsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Rending Results";
            this.IsFilterable = false;
            this.IsReloadable = true;
            this.IsPrintable = true;
            this.IsSimpleCaption = false;
            this.Name = "LabsRecordsControl";
            this.OnPeriodItemChanged += new DortaRex.GalsaNex.Controls.Dashboard.BaseControls.ComboBoxItemSelected(this.PeriodItemChanged);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnRecord)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
