using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    partial class LabsResultsControl : BaseDashboardControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private RadCheckBox chkShowOnlyResultRequired;
        private LabsResultsListControl lstResults;
        private System.Windows.Forms.Panel pnlSummary;
        private RadButton btnEnterResult;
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
            this.chkShowOnlyResultRequired = new Telerik.WinControls.UI.RadCheckBox();
            this.lstResults = new DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls.LabsResultsListControl();
            this.pnlSummary = new System.Windows.Forms.Panel();
            this.btnEnterResult = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnterResult)).BeginInit();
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
            this.pnlSummary.Controls.Add(this.btnEnterResult);
            this.pnlSummary.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSummary.Location = new System.Drawing.Point(0, 0);
            this.pnlSummary.Name = "pnlSummary";
            this.pnlSummary.Size = new System.Drawing.Size(700, 31);
            this.pnlSummary.TabIndex = 1;
            // 
            // btnEnterResult
            // 
            this.btnEnterResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnterResult.Location = new System.Drawing.Point(612, 4);
            this.btnEnterResult.Name = "btnEnterResult";
            this.btnEnterResult.Size = new System.Drawing.Size(85, 23);
            this.btnEnterResult.TabIndex = 0;
            this.btnEnterResult.Text = "Enter Result...";
            this.btnEnterResult.Click += new System.EventHandler(this.BtnEnterResult_Click);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.lstResults);
            // 
            // lstResults
            // 
            this.lstResults.DataSource = null;
            this.lstResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstResults.Location = new System.Drawing.Point(0, 0);
            this.lstResults.Name = "lstResults";
            this.lstResults.Size = new System.Drawing.Size(400, 360);
            this.lstResults.TabIndex = 0;
            // 
            // chkShowOnlyResultRequired
            // 
            this.chkShowOnlyResultRequired.Checked = true;
            this.chkShowOnlyResultRequired.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkShowOnlyResultRequired.Padding = new System.Windows.Forms.Padding(10, 6, 0, 0);
            this.chkShowOnlyResultRequired.Size = new System.Drawing.Size(400, 26);
            this.chkShowOnlyResultRequired.TabIndex = 1;
            this.chkShowOnlyResultRequired.Text = "Show Only Result Required";
            this.chkShowOnlyResultRequired.CheckStateChanged += new System.EventHandler(this.OnShowOnlyResultRequired_CheckStateChanged);
            this.pnlFiltration.Controls.Add(this.chkShowOnlyResultRequired);
            // 
            // LabsResultsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Pendings Results";
            this.IsFilterable = false;
            this.IsReloadable = true;
            this.IsPrintable = true;
            this.IsSimpleCaption = false;
            this.Name = "LabsResultsControl";
            this.OnPeriodItemChanged += new DortaRex.GalsaNex.Controls.Dashboard.BaseControls.ComboBoxItemSelected(this.PeriodItemChanged);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnEnterResult)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
