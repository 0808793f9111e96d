/*
 * Extends the shared report viewer form with two helpers. Each helper sends a single GUID
 * parameter to the server report and then refreshes the report. The constructor passes every
 * argument straight to the base viewer.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Commands;

namespace DortaRex.GalsaNex.Controls.BaseForms
{
    public class BaseARReportViewer : Controls.Forms.ReportViewer
    {
        private System.ComponentModel.IContainer components;

        public BaseARReportViewer(string reportPath, string reportTitle, Dictionary<string, string> parameters, GetReportParametersCommand reportSettings, bool inInstanceFolder) :
            base(reportPath,  reportTitle,  parameters,  reportSettings,  inInstanceFolder)
        {
        }


        /// <summary>
        /// Sets the "cartGuid" parameter as the GUID in its default hyphenated text form.
        /// SetParameters runs before RefreshReport so that the refresh uses the new value.
        /// </summary>
        public void SetCart(Guid cartGuid)
        {
            ReportParameter cart = new ReportParameter("cartGuid", cartGuid.ToString());

            reportViewer1.ServerReport.SetParameters(new ReportParameter[]{cart});

            RefreshReport();
        }

        /// <summary>
        /// Works like SetCart, but the parameter is named "patientGuid".
        /// </summary>
        public void SetPatient(Guid patientGuid)
        {
            ReportParameter cart = new ReportParameter("patientGuid", patientGuid.ToString());

            reportViewer1.ServerReport.SetParameters(new ReportParameter[] { cart });

            RefreshReport();
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose and only when it exists. The
        /// base viewer then releases everything else.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "BaseARReportViewer";
        }

    }

}
