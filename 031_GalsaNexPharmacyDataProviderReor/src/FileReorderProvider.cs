/*
 * Turns pharmacy reorder, patient-change and order-change commands into one output file per call,
 * as CSV or XML, in a configured folder. Each Insert method parses its command text and flattens
 * every item into a dictionary of named string values. It hands the list to WriteOutputFile, which
 * picks a writer from the FileFormat setting. The CSV writer fills a template of $Name
 * placeholders for each row, while the XML writer emits every key as a child element. The settings
 * properties query Config on every access, and any exception raised inside an Insert method's try
 * block is reported in the returned result XML rather than thrown.
 */
using GalsaNex.Pharmacy.DataInterface.Providers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GalsaNex.Pharmacy.DataInterface;
using System.Text.RegularExpressions;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;

namespace GalsaNex.Pharmacy.DataProvider.Reorder.Misc.FileWriter
{
    public class FileReorderProvider : BaseUploadProvider
    {
        #region Member variables
        /// <summary>
        /// Created on the first read of UploadConfigPanel and reused afterwards.
        /// </summary>
        ConfigurationPanel _configPanel;
        /// <summary>
        /// Row template for reorders; each $Name is replaced by the value stored under Name. Event,
        /// User, Instructions, Strength and Form are also filled for reorders but reach CSV output
        /// only through a custom format.
        /// </summary>
        const string DEFAULT_CSV_FMT = "$FacilityId,$FacilityName,$PatientId,$PatientName,$RXNumber,$OrderTitle,$ControlledDrug,$Notes,$Requestor";
        const string DEFAULT_CSV_PATIENT = "$FacilityId,$FacilityName,$PatientId,$InternalId,$PatientName,$Event,$Room,$AdmitDate,$DischargeDate,$Nickname,$Notes,$User";
        const string DEFAULT_CSV_ORDERS = "$FacilityId,$FacilityName,$PatientId,$PatientName,$RXNumber,$InternalId,$NDC,$OrderTitle,$Strength,$Form,$ControlledDrug,$StartDate,$EndDate,$Notes,$User";
        /// <summary>
        /// DATE_FMT serves patient admit and discharge dates; DATETIME_FMT serves order start and
        /// end times.
        /// </summary>
        const string DATE_FMT = "yyyy-MM-dd";
        const string DATETIME_FMT = "yyyy-MM-dd HH:mm";
        #endregion
        #region Constructors
        /// <summary>
        /// Passes a display name and UploadMethods.All to the base; the settings below live in the
        /// base's Config.
        /// </summary>
        public FileReorderProvider() : base("CSV File Reorder Provider", UploadMethods.All) {}
        #endregion

        #region Configuration

        /// <summary>
        /// With the empty default, Path.Combine returns the bare file name, so the file is written
        /// relative to the process's current directory.
        /// </summary>
        public string OutputFolder { get { return Config.GetValue("OutputFolder", ""); } set { Config.SetValue("OutputFolder", value); } }
        /// <summary>
        /// Compared case-sensitively in WriteOutputFile, so only exactly CSV or XML are accepted;
        /// it is also lowercased to form the file extension.
        /// </summary>
        public string FileFormat { get { return Config.GetValue("FileFormat", "CSV"); } set { Config.SetValue("FileFormat", value); } }
        /// <summary>
        /// When set, only the first match of this pattern against the first item's facility id is
        /// kept, e.g. pattern \d+ turns FAC-0123 into 0123; with no match, Match.Value is empty and
        /// every row gets an empty facility id.
        /// </summary>
        public string FacIdRegEx { get { return Config.GetValue("FacIdRegEx", ""); } set { Config.SetValue("FacIdRegEx", value); } }
        
        /// <summary>
        /// Stored templates are returned only while UseCustomFmt is on, but the setters always
        /// store, so a custom template survives switching the flag off and back on.
        /// </summary>
        public string ReorderCSVFormat { get { return UseCustomFmt ? Config.GetValue("CSVFormat", DEFAULT_CSV_FMT) : DEFAULT_CSV_FMT; } set { Config.SetValue("CSVFormat", value); } }
        public string PatientCSVFormat { get { return UseCustomFmt ? Config.GetValue("PatientCSVFormat", DEFAULT_CSV_PATIENT) : DEFAULT_CSV_PATIENT; } set { Config.SetValue("PatientCSVFormat", value); } }
        public string OrderCSVFormat { get { return UseCustomFmt ? Config.GetValue("OrderCSVFormat", DEFAULT_CSV_ORDERS) : DEFAULT_CSV_ORDERS; } set { Config.SetValue("OrderCSVFormat", value); } }

        /// <summary>
        /// Stored as the strings Y and N; any other stored text reads as false.
        /// </summary>
        public bool UseCustomFmt { get { return Config.GetValue("UseCustomFmt", "N") == "Y"; } set { Config.SetValue("UseCustomFmt", value ? "Y" : "N"); } }
        public bool MultiplePerFile { get { return Config.GetValue("MultiplePerFile", "N") == "Y"; } set { Config.SetValue("MultiplePerFile", value ? "Y" : "N"); } }

        #endregion

        #region Implementation

        public override UserControl UploadConfigPanel { get { return _configPanel ?? (_configPanel = new ConfigurationPanel(this)); } }

        /// <summary>
        /// Gives the same answer for every method; the argument is not consulted.
        /// </summary>
        public override bool SupportsBatchesFor(UploadMethods method) { return MultiplePerFile; }

        /// <summary>
        /// Parses the command, builds one dictionary per reorder, writes them all to a single file
        /// and returns the result as XML; the status is Success only when the write completed.
        /// </summary>
        public override string InsertReorder(string insertReorderCommand)
        {
            InsertReorderCommand cmd = new InsertReorderCommand(insertReorderCommand);
            CommandResult result = cmd.CreateResults();

            try
            {
                List<Dictionary<string,string>> allValues = new List<Dictionary<string,string>>();

                // Every row uses the facility id of the first reorder, not its own.
                string facilityId = cmd.FirstReorder.FacilityId;
                if (!string.IsNullOrEmpty(FacIdRegEx)) { facilityId = Regex.Match(cmd.FirstReorder.FacilityId, FacIdRegEx).Value; }

                foreach (ReorderData data in cmd.Reorders)
                {
                    // Make a dictionary of all values
                    Dictionary<string, string> dictVal = new Dictionary<string, string>();
                    // Reorders carry a fixed event code, while patient and order rows take theirs
                    // from each item.
                    dictVal.Add("Event", "REORDER");
                    dictVal.Add("FacilityId", facilityId);
                    dictVal.Add("FacilityName", data.FacilityName);
                    dictVal.Add("PatientId", data.PatientId);
                    dictVal.Add("PatientName", data.PatientFullNameReverse);
                    dictVal.Add("RXNumber", data.RXCode);
                    dictVal.Add("OrderTitle", data.TreatmentTitle);
                    dictVal.Add("ControlledDrug", data.ControlledDrug ? "Y": "N");
                    dictVal.Add("Notes", data.Notes);
                    dictVal.Add("Requestor", data.Requestor);
                    // Requestor fills both keys so a reorder template can use either $Requestor or
                    // $User, matching the patient and order templates.
                    dictVal.Add("User", data.Requestor);
                    dictVal.Add("Instructions", data.TreatmentInstructions);
                    dictVal.Add("Strength", data.DrugStrength);
                    dictVal.Add("Form", data.DrugForm);

                    allValues.Add(dictVal);
                }

                WriteOutputFile(allValues, ReorderCSVFormat, "Reorder");

                result.SetStatus(StatusCodeEnum.Success, null, null, null);
            }
            catch (Exception ex)
            {
                // Catches processing and file errors alike, including an existing output file or
                // an unrecognised FileFormat, and records type, message and stack trace in the
                // result.
                result.SetStatus(StatusCodeEnum.CriticalAppErrors, ex.GetType().Name, ex.Message, ex.StackTrace);
            }

            return result.ToXMLString();
        }

        /// <summary>
        /// Same flow as InsertReorder for patient-change items, with the event code taken from each
        /// item.
        /// </summary>
        public override string InsertPatientChange(string adtCommand)
        {
            InsertPatientChangeCommand cmd = new InsertPatientChangeCommand(adtCommand);
            CommandResult result = cmd.CreateResults();

            try
            {
                List<Dictionary<string, string>> allValues = new List<Dictionary<string, string>>();

                string facilityId = cmd.FirstPatient.FacilityId;
                if (!string.IsNullOrEmpty(FacIdRegEx)) { facilityId = Regex.Match(cmd.FirstPatient.FacilityId, FacIdRegEx).Value; }

                foreach (PatientChangeData data in cmd.Patients)
                {
                    // Make a dictionary of all values
                    Dictionary<string, string> dictVal = new Dictionary<string, string>();
                    dictVal.Add("Event", data.ChangeTypeCode);
                    // Patient rows take the facility id from the first patient after the regex is
                    // applied. The reorder and order rows take it from their first item the same way.
                    dictVal.Add("FacilityId", facilityId);
                    dictVal.Add("FacilityName", data.FacilityName);
                    dictVal.Add("PatientId", data.PatientId);
                    dictVal.Add("PatientName", data.FullName);
                    dictVal.Add("Room", data.Room);
                    // Missing dates become empty strings, which still produce a quoted empty field
                    // in CSV.
                    dictVal.Add("AdmitDate", data.AdmitDate.HasValue ? data.AdmitDate.Value.ToString(DATE_FMT) : "");
                    dictVal.Add("DischargeDate", data.DepartureDate.HasValue ? data.DepartureDate.Value.ToString(DATE_FMT) : "");
                    dictVal.Add("Nickname", data.Nickname);
                    dictVal.Add("InternalId", data.PatientGUID);
                    dictVal.Add("Notes", data.Notes);
                    dictVal.Add("User", data.User);

                    allValues.Add(dictVal);
                }

                WriteOutputFile(allValues, PatientCSVFormat, "PatientChange");

                result.SetStatus(StatusCodeEnum.Success, null, null, null);
            }
            catch (Exception ex)
            {
                result.SetStatus(StatusCodeEnum.CriticalAppErrors, ex.GetType().Name, ex.Message, ex.StackTrace);
            }

            return result.ToXMLString();
        }

        /// <summary>
        /// Same flow as InsertReorder for order-change items.
        /// </summary>
        public override string InsertOrderChange(string orderChangeCommand)
        {
            InsertOrderChangeCommand cmd = new InsertOrderChangeCommand(orderChangeCommand);
            CommandResult result = cmd.CreateResults();

            try
            {
                List<Dictionary<string, string>> allValues = new List<Dictionary<string, string>>();

                string facilityId = cmd.FirstOrder.FacilityId;
                if (!string.IsNullOrEmpty(FacIdRegEx)) { facilityId = Regex.Match(cmd.FirstOrder.FacilityId, FacIdRegEx).Value; }

                foreach (OrderChangeData data in cmd.Orders)
                {
                    // Make a dictionary of all values
                    Dictionary<string, string> dictVal = new Dictionary<string, string>();
                    dictVal.Add("Event", data.ChangeTypeCode);
                    dictVal.Add("FacilityId", facilityId);
                    dictVal.Add("FacilityName", data.FacilityName);
                    dictVal.Add("PatientId", data.PatientId);
                    dictVal.Add("PatientName", data.PatientFullNameReverse);
                    dictVal.Add("RXNumber", data.RxNumber);
                    dictVal.Add("NDC", data.NDC);
                    dictVal.Add("InternalId", data.OrderGUID);
                    dictVal.Add("OrderTitle", data.Title);
                    dictVal.Add("ControlledDrug", data.ControlledDrug ? "Y" : "N");
                    dictVal.Add("Notes", data.Notes);
                    dictVal.Add("User", data.User);
                    dictVal.Add("Instructions", data.Instructions);
                    dictVal.Add("Strength", data.DrugStrength);
                    dictVal.Add("Form", data.DrugForm);
                    // Order times keep hours and minutes, unlike the date-only patient fields.
                    dictVal.Add("StartDate", data.StartDate.HasValue ? data.StartDate.Value.ToString(DATETIME_FMT) : "");
                    dictVal.Add("EndDate", data.EndDate.HasValue ? data.EndDate.Value.ToString(DATETIME_FMT) : "");

                    allValues.Add(dictVal);
                }

                WriteOutputFile(allValues, OrderCSVFormat, "OrderChange");

                result.SetStatus(StatusCodeEnum.Success, null, null, null);
            }
            catch (Exception ex)
            {
                result.SetStatus(StatusCodeEnum.CriticalAppErrors, ex.GetType().Name, ex.Message, ex.StackTrace);
            }

            return result.ToXMLString();
        }
        #endregion

        #region File output

        /// <summary>
        /// Dispatches on FileFormat; csvFormat is used only by the CSV path, and any other format
        /// raises an ArgumentException that the caller turns into an error status.
        /// </summary>
        private void WriteOutputFile(List<Dictionary<string, string>> allValues, string csvFormat, string typeName)
        {
            if (FileFormat == "CSV")
            {
                WriteValuesToCSV(allValues, csvFormat, typeName);
            }
            else if (FileFormat == "XML")
            {
                WriteValuesToXml(allValues, typeName);
            }
            else
            {
                throw new ArgumentException("No file format specified");
            }
        }

        /// <summary>
        /// Builds one line per dictionary by placeholder substitution, then writes the lines joined
        /// with CRLF, with no header row and no trailing line break.
        /// </summary>
        private void WriteValuesToCSV(List<Dictionary<string, string>> allValues, string csvFormat, string typeName)
        {
            // Parse all values
            List<string> lines = new List<string>();
            foreach (Dictionary<string, string> dictValue in allValues)
            {
                // Placeholders with no matching key stay in the line as literal text.
                string line = csvFormat;

                foreach (string key in dictValue.Keys)
                {
                    string val = dictValue[key] ?? "";
                    // Each value is wrapped in quotes with inner quotes doubled, e.g. 5 "mg" tab
                    // becomes "5 ""mg"" tab"; line breaks are then flattened to spaces so one
                    // record stays on one line.
                    val = "\"" + val.Replace("\"", "\"\"") + "\"";
                    // CRLF is replaced before lone CR and LF so a Windows line break becomes one
                    // space, not two.
                    val = val.Replace("\r\n", " ");
                    val = val.Replace("\r", " ");
                    val = val.Replace("\n", " ");

                    // Keys are applied in insertion order, and each replaces every occurrence of
                    // its placeholder in the line.
                    line = line.Replace("$" + key, val);
                }

                lines.Add(line);
            }

            // Check if exists
            string outputFile = Path.Combine(this.OutputFolder, GetOutputFileName(typeName));
            // Refuses to overwrite; the IOException surfaces in the caller's result. Because the
            // name has millisecond resolution, two writes of the same type within one millisecond
            // reach this check.
            if (File.Exists(outputFile)) { throw new IOException("File '" + outputFile + "' already exists."); }
            File.WriteAllText(outputFile, String.Join("\r\n", lines.ToArray()));
        }

        /// <summary>
        /// Ignores any CSV template and writes every key of every row under a root named typeName
        /// plus List, e.g. a ReorderList element holding Reorder elements.
        /// </summary>
        private void WriteValuesToXml(List<Dictionary<string, string>> allValues, string typeName)
        {
            // Create XML document
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<" + typeName + "List />");

            foreach (Dictionary<string, string> dictValue in allValues)
            {
                XmlNode rowNode = doc.DocumentElement.AppendChild(doc.CreateElement(typeName));
                foreach (string key in dictValue.Keys)
                {
                    // One call per key; null values are passed through as they are.
                    GalsaNex.Pharmacy.DataInterface.XMLUtil.SetNodeValue(rowNode, key, dictValue[key]);
                }
            }

            string outputFile = Path.Combine(this.OutputFolder, GetOutputFileName(typeName));
            if (File.Exists(outputFile)) { throw new IOException("File '" + outputFile + "' already exists."); }
            doc.Save(outputFile);
        }

        /// <summary>
        /// Applies the same quoting rule that the CSV writer performs inline.
        /// </summary>
        private string EncloseQuotes(string rawStr) { return "\"" + rawStr.Replace("\"", "\"\"") + "\""; }

        /// <summary>
        /// The name is QM, the type name, an underscore, a local timestamp down to milliseconds and
        /// the lowercased format, e.g. QMOrderChange_ followed by the timestamp and .xml for XML
        /// order changes.
        /// </summary>
        internal string GetOutputFileName(string fileType) { return "QM" + fileType + "_" + System.DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "." + FileFormat.ToLower(); }
        #endregion
    }
}
