/*
 * Report viewer for electronic prescriptions that passes its construction arguments to
 * BaseARReportViewer and refreshes at once. Callers can then narrow it to chosen orders and render
 * the result as PDF bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using Microsoft.Reporting.WinForms;
using DortaRex.GalsaNex.Objects.Commands;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class EPrescribeReportViewer : BaseARReportViewer
    {
        public EPrescribeReportViewer(string reportPath, string title, Dictionary<string, string> parameters, GetReportParametersCommand reportSettings, bool inInstanceFolder)
            : base(reportPath, title, parameters, reportSettings, inInstanceFolder)
        {
            InitializeComponent();

            Caption = "ePrescriptions Report";

            RefreshReport();
        }

        /// <summary>
        /// update parameters to select orders to print
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void SetOrdersSelection(List<Guid> selectedOrders)
        {
            List<ReportParameter> ssrsParams = new List<ReportParameter>();

            // Each order Guid becomes one string value of the multi-valued "selectedOrders" server
            // parameter, and RefreshReport then redraws with that filter.
            ReportParameter orderIdsParam = new ReportParameter("selectedOrders");
            orderIdsParam.Values.AddRange(selectedOrders.ConvertAll(x => x.ToString()).ToArray());
            ssrsParams.Add(orderIdsParam);

            reportViewer1.ServerReport.SetParameters(ssrsParams);

            RefreshReport();
        }

        /// <summary>
        /// Render pdf for emailing
        /// </summary>
        /// <returns></returns>
        public byte[] RenderReportToPdf()
        {
            // Renders the server report with whatever parameters were last set.
            return reportViewer1.ServerReport.Render("PDF");
        }
    }
}
