using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    partial class SystemStatusControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemStatusControl));
            this.pnlInfo = new System.Windows.Forms.FlowLayoutPanel();
            this.lblEMARs = new System.Windows.Forms.Label();
            this.lblRalteNixIsWorking = new System.Windows.Forms.Label();
            this.ldslControl = new DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls.LastDataSyncListControl();
            this.pnlForInfoAndActivation = new System.Windows.Forms.Panel();
            this.pnlDeviceActivation = new System.Windows.Forms.Panel();
            this.btnDeviceActivation = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy)).BeginInit();
            this.pnlInfo.SuspendLayout();
            this.pnlForInfoAndActivation.SuspendLayout();
            this.pnlDeviceActivation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeviceActivation)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.ldslControl);
            this.pnlContent.Controls.Add(this.pnlForInfoAndActivation);
            resources.ApplyResources(this.pnlContent, "pnlContent");
            // 
            // pnlTopFilters
            // 
            resources.ApplyResources(this.pnlTopFilters, "pnlTopFilters");
            // 
            // pnlTop
            // 
            resources.ApplyResources(this.pnlTop, "pnlTop");
            // 
            // pnlFiltration
            // 
            resources.ApplyResources(this.pnlFiltration, "pnlFiltration");
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.lblEMARs);
            this.pnlInfo.Controls.Add(this.lblRalteNixIsWorking);
            resources.ApplyResources(this.pnlInfo, "pnlInfo");
            this.pnlInfo.Name = "pnlInfo";
            // 
            // lblEMARs
            // 
            resources.ApplyResources(this.lblEMARs, "lblEMARs");
            this.lblEMARs.Name = "lblEMARs";
            // 
            // lblRalteNixIsWorking
            // 
            resources.ApplyResources(this.lblRalteNixIsWorking, "lblRalteNixIsWorking");
            this.lblRalteNixIsWorking.Name = "lblRalteNixIsWorking";
            // 
            // ldslControl
            // 
            this.ldslControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.ldslControl.DataSource = null;
            resources.ApplyResources(this.ldslControl, "ldslControl");
            this.ldslControl.Name = "ldslControl";
            // 
            // pnlForInfoAndActivation
            // 
            this.pnlForInfoAndActivation.Controls.Add(this.pnlDeviceActivation);
            this.pnlForInfoAndActivation.Controls.Add(this.pnlInfo);
            resources.ApplyResources(this.pnlForInfoAndActivation, "pnlForInfoAndActivation");
            this.pnlForInfoAndActivation.Name = "pnlForInfoAndActivation";
            // 
            // pnlDeviceActivation
            // 
            this.pnlDeviceActivation.Controls.Add(this.btnDeviceActivation);
            resources.ApplyResources(this.pnlDeviceActivation, "pnlDeviceActivation");
            this.pnlDeviceActivation.Name = "pnlDeviceActivation";
            // 
            // btnDeviceActivation
            // 
            resources.ApplyResources(this.btnDeviceActivation, "btnDeviceActivation");
            this.btnDeviceActivation.Name = "btnDeviceActivation";
            this.btnDeviceActivation.Click += new System.EventHandler(this.btnDeviceActivation_Click);
            // 
            // SystemStatusControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "System Status";
            this.IsSimpleCaption = true;
            this.Name = "SystemStatusControl";
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy)).EndInit();
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            this.pnlForInfoAndActivation.ResumeLayout(false);
            this.pnlDeviceActivation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDeviceActivation)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private GridControls.LastDataSyncListControl ldslControl;
        private FlowLayoutPanel pnlInfo;
        private Label lblEMARs;
        private Label lblRalteNixIsWorking;
        private Panel pnlForInfoAndActivation;
        private Panel pnlDeviceActivation;
        private RadButton btnDeviceActivation;
    }
}
