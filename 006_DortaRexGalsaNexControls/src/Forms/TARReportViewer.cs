using System.Collections.Generic;
using System.ComponentModel;
using DortaRex.GalsaNex.Objects.Commands;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Shows the TAR server report, filtered to the current organisation.
    /// </summary>
    public class TARReportViewer : BaseForms.BaseARReportViewer
    {

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Starts with no extra parameters and the global report settings.
        /// </summary>
        public TARReportViewer()
            : this(new Dictionary<string, string>(), DortaRex.GalsaNex.Objects.EnvironmentInfo.ReportSettings)
        {
        }

        public TARReportViewer(Dictionary<string, string> parameters, GetReportParametersCommand reportSettings)
            : base(ControlsCommon.TARReportPath, "TAR Report", parameters, reportSettings, ControlsCommon.TARReportInInstanceFolder)
        {
            this.InitializeComponent();
            this.Caption = "Treatment Administration Record (TAR)";

            // We just add this parameter when the report is initialized.
            var alcReportParam = new Microsoft.Reporting.WinForms.ReportParameter("alcId", ControlsCommon.ALC.OrganizationId.ToString());
            // alcId is read once here, so an open viewer keeps the organisation it was created
            // for. It must be set before RefreshReport so the first render is already filtered.
            this.reportViewer1.ServerReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { alcReportParam });

            this.RefreshReport();
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "TARReportViewer";
        }

        #endregion
    }
}
