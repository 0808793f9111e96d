/*
 * Builds reports from embedded RDLC definitions. Each Generate…Report method packs its record
 * arrays into a dictionary keyed by data set name, flattening some of them first, and hands it to
 * GenerateReport. GenerateReport loads the definition, binds the data, sets the ALCName and
 * ReportTitle parameters and renders to the requested format. It returns the bytes as
 * ReportRenderData, and any failure is logged and rethrown as ReportError.
 */
namespace GalsaNex.Pharmacy.DataInterface.Reports
{
    using Microsoft.Reporting.WinForms;
    using GalsaNex.Pharmacy.DataInterface.Data;
    using System;
    using System.Collections.Generic;

    public class ReportWriter
    {
        /// <summary>
        /// Each dictionary key becomes a ReportDataSource name, so it must match a data set name
        /// inside OrderDataChanges.rdlc. A mismatch surfaces as a render error.
        /// </summary>
        public ReportRenderData GenerateOrdersReport(OrderChangeData[] newOrders,
            OrderChangeData[] dcOrders,
            OrderChangeData[] schedChanges,
            OrderChangeData[] miscChanges,
            OrderChangeData[] rejectedNew,
            OrderChangeData[] rejectedDC,
            OrderChangeData[] redFlagged,
            string format, string alcName, string reportTitle,
            bool withExtraLogging = false)
        {
            var dataSources = new Dictionary<string, object>();
            dataSources.Add("NewFacilityOrders", newOrders);
            dataSources.Add("DCImportedOrders", dcOrders);
            // Schedule and miscellaneous changes are flattened to one row per changed field. The
            // other order arrays are bound as they are.
            dataSources.Add("SchedChanges", ExpandOrderChangeData(schedChanges));
            dataSources.Add("MiscChanges", ExpandOrderChangeData(miscChanges));
            dataSources.Add("RejectedNew", rejectedNew);
            dataSources.Add("RejectedDC", rejectedDC);
            dataSources.Add("RedFlagged", redFlagged);

            ActivityLog.Trace(3, "ReportWriter (GenerateOrdersReport), calling GenerateReport Name="+reportTitle+" for ALC=" + alcName);
            return GenerateReport(dataSources, format, "OrderDataChanges", alcName, reportTitle);
        }

        public ReportRenderData GeneratePatientReport(PatientChangeData[] admit,
            PatientChangeData[] discharge,
            PatientChangeData[] leave,
            PatientChangeData[] returns,
            PatientChangeData[] miscChanges,
            string format, string alcName, string reportTitle,
            bool withExtraLogging = false)
        {
            var dataSources = new Dictionary<string, object>();
            // Admits come first, followed by discharges, in one data set, and leaves and returns
            // are combined the same way. The List constructor and AddRange reject null arrays, so
            // each argument must be non-null, even if empty.
            List<PatientChangeData> admitDischarge = new List<PatientChangeData>(admit);
            admitDischarge.AddRange(discharge);
            List<PatientChangeData> leaveReturn = new List<PatientChangeData>(leave);
            leaveReturn.AddRange(returns);

            dataSources.Add("AdmitDischarge", admitDischarge.ToArray());
            dataSources.Add("LeaveReturn", leaveReturn.ToArray());
            dataSources.Add("MiscChanges", ExpandPatientChangeData(miscChanges));

            ActivityLog.Trace(3, "ReportWriter (GeneratePatientReport), calling GenerateReport Name=" + reportTitle + " for ALC=" + alcName);
            return GenerateReport(dataSources, format, "PatientDataChanges", alcName, reportTitle);
        }

        public ReportRenderData GenerateReorderReport(ReorderData[] reorders,
            string format, string alcName, string reportTitle,
            bool withExtraLogging = false)
        {
            var dataSources = new Dictionary<string, object>();
            dataSources.Add("ReorderList", reorders);

            // reorders.Length is read for the trace, so a null array fails here, before any report
            // is built.
            ActivityLog.Trace(3, string.Format("ReportWriter (GenerateReorderReport), calling GenerateReport Name={0} for ALC={1}, ReorderCount={2}", reportTitle, alcName, reorders.Length));
            return GenerateReport(dataSources, format, "Reorders", alcName, reportTitle);
        }

        public ReportRenderData GenerateReport(Dictionary<string, object> dataSources, string format, string reportName, string alcName, string reportTitle)
        {
            try
            {
                // The report is rendered by a LocalReport of its own: a ReportViewer is a control,
                // which Mono's Windows Forms cannot make without a display (the interface service
                // runs without one).
                {
                    var vLocalReport = new LocalReport();
                    ActivityLog.Trace(3, "ReportWriter (GenerateReport), Report Name=" + reportName + " for ALC=" + alcName + ", Report Title=" + reportTitle);
                    // reportName picks the embedded resource: for example, "Reorders" loads
                    // "GalsaNex.Pharmacy.DataInterface.Reports.Reorders.rdlc" from this assembly.
                    vLocalReport.ReportEmbeddedResource = string.Format("GalsaNex.Pharmacy.DataInterface.Reports.{0}.rdlc", reportName);
                    vLocalReport.Refresh();

                    foreach (var vDataSource in dataSources)
                    {
                        // Each key/value pair is bound by name, so keys and data set names in the
                        // definition must agree.
                        vLocalReport.DataSources.Add(new ReportDataSource(vDataSource.Key, vDataSource.Value));
                    }

                    ActivityLog.Trace(3, "ReportWriter (GenerateReport), Setting Parameters... Report Name=" + reportName + " for ALC=" + alcName + ", Report Title=" + reportTitle);
                    // A failure while setting parameters is logged at level 0 but does not stop
                    // rendering.
                    try
                    {
                        vLocalReport.SetParameters(new ReportParameter("ALCName", alcName));
                        vLocalReport.SetParameters(new ReportParameter("ReportTitle", reportTitle));
                    }
                    catch (Exception ex) { ActivityLog.Trace(0, "ReportWriter.GenerateReport:SetParameters - " + ex.Message); }

                    // Both "TIF" and "TIFF" are sent to the IMAGE render extension. Every other
                    // value, such as "PDF", passes through unchanged, and the comparison is
                    // case-sensitive, so "tif" is not mapped.
                    string lvReportFormat = (format == "TIF" || format == "TIFF") ? "IMAGE" : format;   //set the desired render extension
                    Warning[] warnings;
                    string mimeType;
                    string encoding;
                    string extension;
                    string[] streamids;

                    //Render report into a Byte array
                    byte[] lvReportBytes = vLocalReport.Render(lvReportFormat, null, out mimeType, out encoding, out extension, out streamids, out warnings);

                    // Of the Render outputs, only the bytes are kept. The MIME type, encoding,
                    // extension, stream ids and warnings are discarded.
                    ActivityLog.Trace(3, string.Format("ReportWriter (GenerateReport), Bytes generated={0}, Report Name={1} for ALC={2}, Report Title={3}", lvReportBytes.Length, reportName, alcName, reportTitle));
                    // The report name, not a file path, goes into ReportRenderData's ReportFile.
                    return new ReportRenderData(reportName, reportTitle, alcName, lvReportBytes);
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including inner exceptions and stack, is logged before
                // wrapping. The caller then receives a ReportError whose Message joins the chain's
                // messages.
                ActivityLog.Trace(0, string.Format("ReportWriter ERROR (GenerateReport), Report Name={0} for ALC={1}, Report Title={2}, Error:{3}", reportName, alcName, reportTitle, ex));
                throw new ReportError(ex);
            }
        }

        /// <summary>
        /// Emits one container per ChangedValues entry and copies the order fields onto each. The
        /// counter advances before the inner loop, so an order with no changes still uses a number:
        /// orders with 2, 0 and 1 changes give rows numbered 1, 1, 3.
        /// </summary>
        private OrderChangeDataContainer[] ExpandOrderChangeData(OrderChangeData[] data)
        {
            var lvContainerList = new List<OrderChangeDataContainer>();
            int lvItemNumber = 0;
            foreach (var vItem in data)
            {
                lvItemNumber++;
                foreach (var vChangeItem in vItem.ChangedValues)
                {
                    lvContainerList.Add(new OrderChangeDataContainer
                       {
                           ChangeNumber = lvItemNumber,
                           RXNumber = vItem.RxNumber,
                           Title = vItem.Title,
                           Instructions = vItem.Instructions,
                           FullName = vItem.PatientFullNameReverse,
                           Room = "",
                           PatientId = vItem.PatientId,
                           FieldName = vChangeItem.Name,
                           OldValue = vChangeItem.OldValue,
                           NewValue = vChangeItem.NewValue,
                           EventDateTime = vItem.EventDateTime.Value,
                           User = vItem.User
                       });
                }
            }
            // The result has as many rows as there are changed values in total, which can be fewer
            // or more than the number of orders.
            return lvContainerList.ToArray();
        }

        /// <summary>
        /// Same flattening and numbering as for orders, copying only patient identity, time and
        /// user onto each changed-field row.
        /// </summary>
        private PatientChangeDataContainer[] ExpandPatientChangeData(PatientChangeData[] data)
        {
            var lvContainerList = new List<PatientChangeDataContainer>();
            int lvItemNumber = 0;
            foreach (var vItem in data)
            {
                lvItemNumber++;
                foreach (var vChangeItem in vItem.ChangedValues)
                {
                    lvContainerList.Add(new PatientChangeDataContainer
                    {
                        ChangeNumber = lvItemNumber,
                        Room = "",
                        FullName = vItem.FullName,
                        PatientId = vItem.PatientId,
                        FieldName = vChangeItem.Name,
                        OldValue = vChangeItem.OldValue,
                        NewValue = vChangeItem.NewValue,
                        EventDateTime = vItem.EventDateTime.Value,
                        User = vItem.User
                    });
                }
            }
            return lvContainerList.ToArray();
        }
    }
}
