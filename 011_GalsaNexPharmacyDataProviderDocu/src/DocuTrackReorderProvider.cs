using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Providers;
using GalsaNex.Pharmacy.DataInterface.Reports;

namespace GalsaNex.Pharmacy.DataProvider.DocuTrack
{
    /// <summary>
    /// Upload provider that sends reorders to the pharmacy's DocuTrack document system: each reorder request
    /// (or each batch, when messages are combined) becomes one reorder report document in the configured file
    /// format, indexed by a source ID, and goes to the DocuTrack server, or into the output folder when one is set
    /// (for testing: nothing is then sent to DocuTrack).
    /// </summary>
    public class DocuTrackReorderProvider : BaseUploadProvider
    {
        private ConfigurationPanel _configPanel;

        public DocuTrackReorderProvider() : base("DocuTrack Provider", UploadMethods.Reorder) { }

        #region Configuration

        public string ServerUrl { get { return Config.GetValue("ServerUrl", ""); } set { Config.SetValue("ServerUrl", value); } }
        public string PharmacySoftwareVendor { get { return Config.GetValue("PharmacySoftwareVendor", ""); } set { Config.SetValue("PharmacySoftwareVendor", value); } }
        public string DefaultPharmacyId { get { return Config.GetValue("DefaultPharmacyId", ""); } set { Config.SetValue("DefaultPharmacyId", value); } }
        public string OutputFileFolder { get { return Config.GetValue("OutputFileFolder", ""); } set { Config.SetValue("OutputFileFolder", value); } }
        public string BusinessUnitId { get { return Config.GetValue("BusinessUnitId", ""); } set { Config.SetValue("BusinessUnitId", value); } }
        /// <summary>
        /// "PDF" or "TIFF", as the report writer renders them.
        /// </summary>
        public string ReportFileFormat { get { return Config.GetValue("ReportFileFormat", "PDF"); } set { Config.SetValue("ReportFileFormat", value); } }
        public bool CombineMessages { get { return Config.GetValue("CombineMessages", "N") == "Y"; } set { Config.SetValue("CombineMessages", value ? "Y" : "N"); } }
        public bool GroupByPatient { get { return Config.GetValue("GroupByPatient", "N") == "Y"; } set { Config.SetValue("GroupByPatient", value ? "Y" : "N"); } }
        public bool GroupByCart { get { return Config.GetValue("GroupByCart", "N") == "Y"; } set { Config.SetValue("GroupByCart", value ? "Y" : "N"); } }
        public bool CombineReportData { get { return Config.GetValue("CombineReportData", "N") == "Y"; } set { Config.SetValue("CombineReportData", value ? "Y" : "N"); } }
        public bool EnterpriseMode { get { return Config.GetValue("EnterpriseMode", "N") == "Y"; } set { Config.SetValue("EnterpriseMode", value ? "Y" : "N"); } }
        /// <summary>
        /// Read by 010's reorder processor under this name: a reorder without an RX number is then not sent.
        /// </summary>
        public bool AlwaysUseRxForUniqueId { get { return Config.GetValue("AlwaysUseRxForUniqueId", "N") == "Y"; } set { Config.SetValue("AlwaysUseRxForUniqueId", value ? "Y" : "N"); } }
        public bool IncludeFacilityIdWithSourceId { get { return Config.GetValue("IncludeFacilityIdWithSourceId", "N") == "Y"; } set { Config.SetValue("IncludeFacilityIdWithSourceId", value ? "Y" : "N"); } }

        #endregion

        #region Implementation

        public override UserControl UploadConfigPanel { get { return _configPanel ?? (_configPanel = new ConfigurationPanel(this)); } }

        /// <summary>
        /// Combined messages go as one document per batch; the batches are grouped by patient or cart, else by facility.
        /// </summary>
        public override bool SupportsBatchesFor(UploadMethods method) { return CombineMessages; }

        public override bool SupportsCombiningFor(UploadGroup group) { return CombineMessages && BatchGroupBy == BatchGrouping.Default; }

        public override BatchGrouping BatchGroupBy
        {
            get { return GroupByPatient ? BatchGrouping.Patient : GroupByCart ? BatchGrouping.Cart : BatchGrouping.Default; }
        }

        public override string InsertReorder(string insertReorderCommand)
        {
            var cmd = new InsertReorderCommand(insertReorderCommand);
            CommandResult result = cmd.CreateResults();
            try
            {
                if (cmd.Reorders.Length == 0) { result.SetStatus(StatusCodeEnum.Success); return result.ToXMLString(); }
                ReorderData first = cmd.FirstReorder;
                ReportRenderData report = new ReportWriter().GenerateReorderReport(cmd.Reorders, ReportFileFormat, first.FacilityName, "Reorder Request");
                SendDocument(report.RawData, GetSourceId(first), string.IsNullOrEmpty(first.PharmacyId) ? DefaultPharmacyId : first.PharmacyId);
                result.SetStatus(StatusCodeEnum.Success);
            }
            catch (Exception ex)
            {
                result.SetStatus(StatusCodeEnum.CriticalAppErrors, ex.GetType().Name, ex.Message, ex.StackTrace);
            }
            return result.ToXMLString();
        }

        /// <summary>
        /// The reorder's ID, or its RX number when RX numbers are the unique ID, with the facility ID in front when set.
        /// </summary>
        private string GetSourceId(ReorderData reorder)
        {
            string id = AlwaysUseRxForUniqueId ? reorder.RXCode : reorder.ID;
            return IncludeFacilityIdWithSourceId ? reorder.FacilityId + "_" + id : id;
        }

        private void SendDocument(byte[] document, string sourceId, string pharmacyId)
        {
            string extension = ReportFileFormat == "PDF" ? ".pdf" : ".tif";
            if (!string.IsNullOrEmpty(OutputFileFolder))
            {
                File.WriteAllBytes(Path.Combine(OutputFileFolder, sourceId + extension), document);
                Trace(2, "Reorder document " + sourceId + extension + " written to " + OutputFileFolder);
                return;
            }

            // The document is posted to the server with its index values.
            using (var client = new WebClient())
            {
                client.QueryString.Add("SourceId", sourceId);
                client.QueryString.Add("FileName", sourceId + extension);
                client.QueryString.Add("PharmacyId", pharmacyId);
                client.QueryString.Add("BusinessUnitId", BusinessUnitId);
                client.QueryString.Add("PharmacySoftware", PharmacySoftwareVendor);
                client.QueryString.Add("EnterpriseMode", EnterpriseMode ? "Y" : "N");
                client.UploadData(ServerUrl, "POST", document);
            }
            Trace(2, "Reorder document " + sourceId + extension + " sent to " + ServerUrl);
        }

        #endregion
    }
}
