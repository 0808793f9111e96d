/*
 * Collects McKesson pouch records from XML files in a monitored folder, keeps them in a DataTable
 * saved to an XML store in the work directory, and hands them to the host as barcode packages.
 * ProcessData drives each run: InitializeMcKessonData loads or creates the store,
 * ReadAllSourceFiles appends each source file's rows and deletes the file, and FillBarcodeCommand
 * builds packages from GetPatientData and ConvertToDateTime. The finished command goes out through
 * the ImportData event. On success the sent patients' rows are removed and saved; otherwise they
 * stay for the next run. The table is nulled after every run, so the next run reloads it from
 * disk.
 */
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Providers;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataProvider.McKesson
{
    public class McKessonDataProvider : BaseUploadProvider, IImportDataProvider
    {
        private const string FILE_NAME_FILTER = "*.xml";
        private const string DATE_FORMAT = "yyyy-MM-dd";
        ConfigurationPanel _configPanel;

        /// <summary>
        /// Rows are added by position, so the column order matters: Quantity, RxNumber, PatientId,
        /// FacilityCode, PouchIdentityBarcode, AdminDateTime, Filename, FileDate. The table is null
        /// between ProcessData runs.
        /// </summary>
        public DataTable McKessonData;
        string[] _pharmacyPatientCodes;
        private static DateTime _lastFileCleanup = DateTime.Now.AddYears(-1);
        private static Dictionary<string, DateTime> _processedFileTimeStamps = new Dictionary<string, DateTime>();
        public delegate void ProgressHandler(object sender, string value, int percent);
        #region IImportDataProvider Members

        public event ProgressHandler OnProgress;

        
        /// Event to Request GalsaNex to Import data
        public event ImportDataEventHandler ImportData;


        public event LogExceptionEventHandler LogException;
        #endregion


        private string McKessonDataFileName
        {
            get { return Path.Combine(ActivityLog.WorkDirectory, "McKessonData.xml"); }
        }

        public McKessonDataProvider()
            : base("McKesson Provider", UploadMethods.PackageBarCode)
        {
            this.InitializeMcKessonData();
        }

        public string MonitorFolder
        {
            get { return this.Config.GetValue("MonitorFolder", ""); }
            set { this.Config.SetValue("MonitorFolder", value); }
        }

        public bool TreatPatientIdAsInteger
        {
            // Stored as "Y" or "N". Any other stored value, or a missing one (which defaults to
            // "N"), reads as false.
            get { return this.Config.GetValue("TreatPatientIdAsInteger", "N") == "Y"; }
            set { this.Config.SetValue("TreatPatientIdAsInteger", value? "Y" : "N"); }
        }

        public override UserControl UploadConfigPanel
        {
            // Built once on first request and reused after that.
            get { return _configPanel ?? (_configPanel = new ConfigurationPanel(this)); }
        }

        static string EscapeFilterValue(string value)
        {
            // Doubles single quotes so a value can sit inside a quoted DataTable filter literal;
            // for example, O'Neil becomes O''Neil.
            return value == null ? null : value.Replace("'", "''");
        }

        void RemoveOldDataFromDataStore()
        {
            try
            {
                // remove data older than 10 days
                DateTime dt = DateTime.Now.AddDays(-10);
                // FileDate holds the source file's last write time, so this selects rows from
                // files written more than ten days ago. The cutoff date goes into the filter in
                // its default string form.
                DataRow[] rows = McKessonData.Select(string.Format("FileDate < '{0}'", dt));
                if (rows.Count() > 0)
                {
                    Trace(1, string.Format("Removing {0} old rows from data store.", rows.Count()));
                    // This only marks the rows as deleted; the AcceptChanges in SaveMcKessonData
                    // removes them before the table is written.
                    rows.ToList().ForEach(row => { row.Delete(); });
                    SaveMcKessonData();
                }
            }
            catch (Exception ex)
            {
                // A failure here is traced and swallowed, so it does not trigger the backup path
                // in InitializeMcKessonData.
                Trace(0, string.Format("{0}", ex));
            }
        }

        void InitializeMcKessonData()
        {
            // Does nothing once a table is loaded, so ProcessData can call it on every run after
            // the table was nulled.
            if (this.McKessonData == null)
            {
                if (File.Exists(this.McKessonDataFileName))
                {
                    this.McKessonData = new DataTable("McKessonData");
                    try
                    {
                        // The store is written with its schema, so reading it back restores the
                        // columns, including FileDate as DateTime.
                        this.McKessonData.ReadXml(this.McKessonDataFileName);
                        RemoveOldDataFromDataStore();
                    }
                    catch (Exception ex)
                    {
                        // An unreadable store is renamed to McKessonData_ followed by a
                        // yyyyMMddHHmmss timestamp and .bak, in the same folder. The store file
                        // then no longer exists, so the recursive call takes the else branch and
                        // starts an empty store.
                        this.McKessonData = null;
                        Trace(0, string.Format("Failed to read datastore: {0}", ex));

                        string backupFileName = Path.GetFileNameWithoutExtension(this.McKessonDataFileName) +
                            string.Format("_{0:yyyyMMddHHmmss}.bak", DateTime.Now);
                        backupFileName = Path.Combine(Path.GetDirectoryName(this.McKessonDataFileName), backupFileName);

                        File.Move(this.McKessonDataFileName, backupFileName);
                        InitializeMcKessonData();
                    }
                }
                else
                {
                    this.McKessonData = new DataTable("McKessonData");

                    // Columns added without a type are strings, and the string casts in
                    // GetPatientData and FillBarcodeCommand rely on that.
                    this.McKessonData.Columns.Add("Quantity");
                    this.McKessonData.Columns.Add("RxNumber");
                    this.McKessonData.Columns.Add("PatientId");
                    this.McKessonData.Columns.Add("FacilityCode");
                    this.McKessonData.Columns.Add("PouchIdentityBarcode");
                    this.McKessonData.Columns.Add("AdminDateTime");
                    this.McKessonData.Columns.Add("Filename");
                    this.McKessonData.Columns.Add("FileDate", typeof(DateTime));

                    // Writes the empty store at once, so the file exists for the next load.
                    SaveMcKessonData();
                }
            }
        }


        private void ReadAllSourceFiles()
        {
            if (!Directory.Exists(ActivityLog.WorkDirectory))
            {
                Trace(0, "Creating work directory '" + ActivityLog.WorkDirectory + "'...");
                Directory.CreateDirectory(ActivityLog.WorkDirectory);
            }

            // A missing monitor folder throws. ProcessData traces the error and still sends
            // whatever the store already holds.
            DirectoryInfo di = new DirectoryInfo(MonitorFolder);
            if (!di.Exists)
            {
                throw new Exception("Directory [" + MonitorFolder + "] not found.");
            }

            FileInfo[] files = di.GetFiles(FILE_NAME_FILTER);
            // Files are read oldest first by last write time, so rows enter the store in the order
            // the files were written.
            foreach (FileInfo fi in files.OrderBy(f => f.LastWriteTimeUtc))
            {
                Trace(3, "Reading file:" + fi.Name);

                using (DataSet ds = new DataSet())
                {
                    // read data from file
                    ds.ReadXml(fi.FullName, XmlReadMode.InferSchema);
                    // An element that no row of the file holds is read as empty, as a row's missing element is.
                    foreach (string column in new[] { "Quantity", "PouchIdentityBarcode", "PatientID", "RxNumber", "AdminDateTime" })
                        if (!ds.Tables[0].Columns.Contains(column)) ds.Tables[0].Columns.Add(column);

                    foreach (DataRow data in ds.Tables[0].Rows)
                    {

                        string quantity = data["Quantity"].ToString();
                        string pouchIdentityBarcode = data["PouchIdentityBarcode"].ToString();

                        string patientId = data["PatientID"].ToString();

                        int iPatientId;
                        // With TreatPatientIdAsInteger on, an id that parses as an int is stored
                        // in its plain form; for example, "00123" becomes "123". Any other id is
                        // kept as read.
                        if (TreatPatientIdAsInteger && int.TryParse(patientId, out iPatientId))
                        {
                            patientId = iPatientId.ToString();
                        }

                        string rxnumber = data["RxNumber"].ToString();
                        string adminDateTime = data["AdminDateTime"].ToString();

                        if (!string.IsNullOrEmpty(patientId))
                        {
                            // Rows without a patient id are skipped. FacilityCode is left null,
                            // and each row records its source file's name and local last write
                            // time.
                            McKessonData.Rows.Add(new object[] { quantity, rxnumber, patientId, DBNull.Value, pouchIdentityBarcode, adminDateTime, fi.Name, fi.LastWriteTime });
                        }
                    }
                }

                // The store is saved before the source file is deleted, so a file's rows are on
                // disk before the file is gone. If saving throws, the file stays and the loop
                // ends.
                SaveMcKessonData();
                File.Delete(fi.FullName);
            }
        }

        void SaveMcKessonData()
        {
            this.McKessonData.AcceptChanges();
            Directory.CreateDirectory(Path.GetDirectoryName(this.McKessonDataFileName));
            // AcceptChanges has already dropped the deleted rows. Writing the schema lets the next
            // ReadXml rebuild the column types.
            this.McKessonData.WriteXml(this.McKessonDataFileName, XmlWriteMode.WriteSchema);
        }

        #region IImportDataProvider Members

        /// <summary>
        /// The host must pass patient ids to the ProcessData(facilityId, patientIds) overload,
        /// which is the one that does the work.
        /// </summary>
        public bool RequiresPatientList()
        {
            return true;
        }

        public void ProcessData()
        {
        }

        public void ProcessData(string facilityId, string[] patientIds)
        {
            // Reloads the store from disk, because the previous run left the table null.
            InitializeMcKessonData();
            _pharmacyPatientCodes = patientIds;

            Trace(3, "Reading source files...");
            try
            {
                this.ReadAllSourceFiles();
            }
            catch (Exception ex)
            {
                Trace(0, string.Format("ERROR: McKesson Error, {0}", ex));
            }

            try
            {
                if (ImportData != null)
                {
                    Trace(3, "McKesson process started for Facility ID " + facilityId);

                    UpdateBarcodesCommand cmd = new UpdateBarcodesCommand(facilityId);

                    // Every requested patient goes through FillBarcodeCommand, including patients
                    // with no stored rows.
                    foreach (string patientId in patientIds)
                    {
                        this.FillBarcodeCommand(cmd, patientId);
                    }
                        // The host receives the command's type name and its XML; the value it
                        // returns is wrapped in a CommandResult.
                        CommandResult cr = new CommandResult(ImportData(this, typeof(UpdateBarcodesCommand).Name, cmd.ToXMLString()));

                    if (cr.Status == StatusCodeEnum.Success)
                    {
                        Trace(
                            1,
                            "Facility Code '" + facilityId + "' successfully processed.");

                        // empty datatable
                        this.McKessonData.AcceptChanges(); 
                        
                        foreach (string patientId in patientIds)
                        {
                            // Only rows for the patients just sent are removed. Matching is exact
                            // on the string id, so with TreatPatientIdAsInteger on, the caller's
                            // id matches only in its plain integer form, such as "123".
                            DataRow[] rows = McKessonData.Select("PatientId = '" + EscapeFilterValue(patientId) + "'");
                            rows.ToList().ForEach(row => { row.Delete(); });
                        }
                        
                        SaveMcKessonData();
                    }
                    else
                    {
                        // On failure nothing is deleted, so the same rows are sent again next run
                        // along with any new ones.
                        Trace(
                            0,
                            "Facility Code '" + facilityId + "' Not successful. Leaving it alone.");
                    }
                }
                else
                {
                    Trace(0, "ImportData event is not registered!");
                }
            }
            catch (Exception ex)
            {
                Trace(0, string.Format("ERROR in ProcessData: {0}", ex));
            }
            finally
            {
                // Nulling the table means the next use must reload it from disk, as the next
                // ProcessData does.
                McKessonData = null;
            }
        }

        DataTable GetPatientData(string patientId)
        {
            // Clone copies the columns but no rows, giving an empty table of the same shape for
            // this patient's merged rows.
            DataTable newTable = McKessonData.Clone();

            // sort by AdminDateTimeSorted to take care of multiple barcodes
            foreach (DataRow data in McKessonData.Select("PatientID = '" + EscapeFilterValue(patientId) + "'", "AdminDateTime"))
            {
                // Rows arrive sorted by AdminDateTime as text, because that column is a string.
                // Column and filter names are matched case-insensitively, so PatientID finds the
                // PatientId column.
                string quantity = (string)data["Quantity"];
                string pouchIdentityBarcode = (string)data["PouchIdentityBarcode"];

                string patientID = (string)data["PatientID"];
                string rxnumber = (string)data["RxNumber"];
                string adminDateTime = (string)data["AdminDateTime"];

                if (!string.IsNullOrEmpty(patientID))
                {
                    // Rows are merged per pouch barcode. The first row seen keeps its quantity and
                    // admin time, and later rows with the same barcode only add their RxNumber if
                    // it is new. For example, (B1, RX1), (B1, RX2), (B1, RX1) give one row whose
                    // RxNumber is "RX1,RX2".
                    DataRow[] rows = newTable.Select("PouchIdentityBarcode = '" + EscapeFilterValue(pouchIdentityBarcode) + "' AND PatientId = '" + EscapeFilterValue(patientID) + "'");
                    if (rows.Length == 0)
                    {
                        newTable.Rows.Add(new object[] { quantity, rxnumber, patientID, DBNull.Value, pouchIdentityBarcode, adminDateTime,DBNull.Value,DBNull.Value});
                    }
                    else
                    {
                        var values = rows[0]["RxNumber"].ToString().Split(',');
                        if (!values.Any(r => r.Equals(rxnumber)))
                        {
                            rows[0]["RxNumber"] = string.Join(",", values) + "," + rxnumber;
                        }
                    }
                }
            }

            return newTable;
        }

        public void FillBarcodeCommand(UpdateBarcodesCommand cmd, string patientId)
        {
            Trace(3, "McKesson: Creating Package for patient ID: " + patientId);

            // The package list is requested even when GetPatientData returns no rows for this
            // patient.
            PatientPackageList patientPackages = cmd.GetOrCreatePatientPackages(patientId);

            foreach (DataRow data in GetPatientData(patientId).Rows)
            {
                string pouchIdentityBarcode = (string)data["PouchIdentityBarcode"];
                string adminDateTime = data["AdminDateTime"].ToString();
                // This value may hold several comma-joined numbers from GetPatientData, and it is
                // passed on as one string.
                string rxnumber = (string)data["RxNumber"];
                string quantity = (string)data["Quantity"];

                // Packages are found by pouch barcode, and the admin date and admin time are both
                // set to the same parsed value.
                PackageData package = patientPackages.FindOrCreatePackage(pouchIdentityBarcode);
                package.AdminDate = ConvertToDateTime(adminDateTime);
                package.AdminTime = package.AdminDate;



                decimal deciQty;
                // A quantity that doesn't parse as a decimal in the current culture adds the pill
                // with no quantity.
                if (decimal.TryParse(quantity, out deciQty))
                {
                    Trace(3, string.Format("McKesson: Adding RX# '{0}', Qty '{1}', AdminTime '{2}' for patient ID: '{3}'", rxnumber, deciQty, package.AdminTime, patientId));
                    package.AddPill(rxnumber, deciQty);
                }
                else
                {
                    Trace(3, string.Format("McKesson: Adding RX# '{0}', No Qty,  AdminTime '{1}' for patient ID: '{2}'", rxnumber, package.AdminTime, patientId));
                    package.AddPill(rxnumber);
                }
            }
        }

        /// <summary>
        /// Converts odd numeric value to DateTime. Worst case scenario, we are returning a "bad" date, because every minute counts.
        /// assumes the following maybe value
        /// 6/11/2013 2:32:35 PM
        /// 2013-05-16 12:37:15 PM
        /// 20140101 12:00:00
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private DateTime ConvertToDateTime(string value)
        {
            DateTime oResult = new DateTime(1900, 1, 1);

            if(value.Contains("/")) //if parsing a time like "6/11/2013 2:32:35 PM" or "6/11/2013 14:32:35": 
            {
                // Any value containing a slash is read month first, whatever the culture; one that
                // matches neither form keeps the 1900-01-01 fallback.
                DateTime dt;
                // For example, "6/11/2013 2:32:35 PM" gives June 11, 2013 at 14:32:35.
                if (DateTime.TryParseExact(value, new[] { "M/d/yyyy h:m:s tt", "M/d/yyyy H:m:s" }, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
                {
                    oResult = dt;
                }
            }
            else if (!DateTime.TryParse(value, out oResult))
            {          
                // This is reached when the current-culture TryParse failed, and that failure set
                // oResult to DateTime.MinValue, which is now the fallback instead of 1900-01-01. A
                // successful Convert.ToDateTime returns at once; if it throws, the exception is
                // swallowed.
                try
                {                    
                    oResult = Convert.ToDateTime(value);

                    return oResult;
                }
                catch
                {
                }

                int num;
                // Compact form: "20140101 12:00:00" has a colon, is longer than 8 characters, and
                // its first word parses as an int, so it is read exactly as 2014-01-01 12:00:00. A
                // failed exact parse leaves MinValue.
                if(value.Contains(":") && value.Length>8 && int.TryParse(value.Split(' ')[0], out num))
                {
                    DateTime.TryParseExact(value, "yyyyMMdd HH:mm:ss", null, System.Globalization.DateTimeStyles.None,out oResult);
                }

            }
            else //"2013-05-16 12:37:15 PM"
            {
                DateTime dt;
                // Here TryParse succeeded and oResult holds its value. The exact form is used
                // instead when it matches; for example, "2013-05-16 12:37:15 PM" gives 12:37:15
                // PM.
                if (DateTime.TryParseExact(value, "yyyy-MM-dd h:mm:ss tt", null, System.Globalization.DateTimeStyles.None, out dt))
                {
                    return dt;
                }
            }
          
            return oResult;
        }

        private void FireExceptionEvent(Exception ex)
        {
            if (LogException != null)
                LogException(this, ex);
        }

        #endregion
    }
}
