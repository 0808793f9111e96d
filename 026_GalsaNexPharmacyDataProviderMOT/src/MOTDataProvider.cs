/*
 * Reads patient, order and admin-time records from an ODBC data source through three stored
 * procedures and turns them into the interface library's patient and treatment lists, which are
 * returned as XML strings. Settings are stored in a lazily created ConfigData as text, with flags
 * kept as "Y"/"N". SaveAll together with DoFullSyncWithSaveAll decides whether a query reaches
 * back to 1900 or starts one day before the last sync time. GetPatientList maps one patient per
 * row, and GetTreatments maps one order per row; for each non-PRN order it runs a second query to
 * build schedules, cloning extra schedules when a day-of-month range is given. A failure while
 * mapping a row is caught and recorded as a validation issue on that item, so the rest of the list
 * is still built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Odbc;

using System.Windows.Forms;
using System.IO;

using GalsaNex.Pharmacy.DataInterface;


namespace GalsaNex.Pharmacy.DataProvider.MOT
{
    /// <summary>
    /// Serves the provider interfaces. Configuration, panel and tracing are all tied to this one
    /// instance, and the only cross-call state is the last sync time supplied by the caller.
    /// </summary>
    public class MOTDataProvider : IIncrementalDataProvider, IInteractiveDataProvider
    {
        /// <summary>
        /// Raised only through Trace below. Listeners receive this provider, a numeric level and
        /// the message text.
        /// </summary>
        public event TraceMessageEventHandler TraceMessage;
        public event UpdateDataEventHandler UpdateData;

        /// <summary>
        /// Drops the message when nobody has subscribed. The level is passed on unchanged, and this
        /// class uses levels 0 through 5, with higher numbers for more detailed steps such as
        /// single admin times.
        /// </summary>
        private void Trace(int level, string message)
        {
            if (TraceMessage != null)
                TraceMessage(this, level, message);
        }
        /// <summary>
        /// Created on the first read of the interface property and then reused, so the host always
        /// gets the same panel for this provider.
        /// </summary>
        private ConfigurationPanel _configPanel;
        /// <summary>
        /// Backing field for Config. It is created on first access and holds a reference back to
        /// this provider.
        /// </summary>
        private ConfigData _configData;

        /// <summary>
        /// Starts at 1900-01-01. That year is not below 1900, so until the caller sets a newer
        /// value and no full sync is forced, QueryStartDateTime returns 1899-12-31.
        /// </summary>
        private DateTime _lastSyncDate = new DateTime(1900, 1, 1);

        public MOTDataProvider()
        {
        }


        /// <summary>
        /// Every setting property goes through here, so the store exists before any GetValue or
        /// SetValue call.
        /// </summary>
        public ConfigData Config
        {
            get
            {
                if (_configData == null)
                    _configData = new ConfigData(this);
                return _configData;
            }
        }

        /// <summary>
        /// A value written here is read again by DBConnectionString on the next query, because the
        /// connection string is never cached.
        /// </summary>
        public string DSN
        {
            get
            {
                return Config.GetValue("DSN", "MOT8");
            }
            set
            {
                Config.SetValue("DSN", value);
            }
        }
        /// <summary>
        /// Read-only here and falls back to a built-in default when no value is stored.
        /// </summary>
        public string LoginName
        {
            get { return Config.GetValue("LoginName", "quser"); }
        }

        /// <summary>
        /// Read-only as well and falls back to a built-in default. It is sent as the Pwd part of
        /// the connection string.
        /// </summary>
        public string LoginPassword
        {
            get { return Config.GetValue("LoginPassword", "query"); }
        }
        /// <summary>
        /// Defaults to "Y", so unless it is turned off, setting SaveAll alone is enough to force a
        /// full-range query.
        /// </summary>
        public bool DoFullSyncWithSaveAll
        {
            get { return Config.GetValue("DoFullSyncWithSaveAll", "Y") == "Y"; }
            set { Config.SetValue("DoFullSyncWithSaveAll", value ? "Y" : "N"); }
        }
        /// <summary>
        /// Rebuilt from the three settings on every read. For that reason, each GetSQLData call
        /// picks up the current DSN and login values.
        /// </summary>
        public string DBConnectionString
        {
            get
            {
                return string.Format("DSN={0};Uid={1};Pwd={2}", DSN, LoginName, LoginPassword);
            }
        }
        /// <summary>
        /// Only a stored "Y" reads as true. Any other text, including lower-case "y", reads as
        /// false.
        /// </summary>
        public bool DoNotAllowFlip
        {
            get { return Config.GetValue("DoNotAllowFlip", "N") == "Y"; }
            set { Config.SetValue("DoNotAllowFlip", value ? "Y" : "N"); }
        }


        /// <summary>
        /// Uses the same "Y"/"N" storage as the other flags and defaults to off.
        /// </summary>
        public bool RecordWhenNoChangesDetected
        {
            get { return Config.GetValue("RecordWhenNoChangesDetected", "N") == "Y"; }
            set { Config.SetValue("RecordWhenNoChangesDetected", value ? "Y" : "N"); }
        }
        /// <summary>
        /// Uses the same "Y"/"N" storage and defaults to off.
        /// </summary>
        public bool EnableImportLogSplit
        {
            get { return Config.GetValue("EnableImportLogSplit", "N") == "Y"; }
            set { Config.SetValue("EnableImportLogSplit", value ? "Y" : "N"); }
        }

        /// <summary>
        /// When true, WriteDataToLog saves every query result as an XML file.
        /// </summary>
        public bool LogRawDataToFiles
        {
            get { return Config.GetValue("LogRawDataToFiles", "N") == "Y"; }
            set { Config.SetValue("LogRawDataToFiles", value ? "Y" : "N"); }
        }

        /// <summary>
        /// False only when both DoFullSyncWithSaveAll and SaveAll are true. Every other combination
        /// of the two flags gives true.
        /// </summary>
        public bool UpdateOnly
        {
            get
            {
                if (DoFullSyncWithSaveAll && SaveAll)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Supplied by the caller and never advanced inside this class. A later incremental run
        /// depends on the caller storing the new time here.
        /// </summary>
        public DateTime LastSyncDateTime { get { return _lastSyncDate; } set { _lastSyncDate = value; } }

        /// <summary>
        /// With an incremental sync, a last sync on the 10th at 14:30 gives the 9th at 14:30.
        /// Queries format it as yyyy-MM-dd, so the time of day is dropped and the whole previous
        /// day is included.
        /// </summary>
        public DateTime QueryStartDateTime
        {
            get
            {
                if ((DoFullSyncWithSaveAll && SaveAll) || _lastSyncDate.Year < 1900)
                    return new DateTime(1900, 1, 1);
                return _lastSyncDate.AddDays(-1);
            }
        }

        /// <summary>
        /// Feeds both UpdateOnly and QueryStartDateTime, so it must be set before GetPatientList or
        /// GetTreatments is called.
        /// </summary>
        public bool SaveAll { get; set; }

        public bool SaveValid { get; set; }

        /// <summary>
        /// The body is empty. Config, the panel and the last sync time all stay as they are.
        /// </summary>
        public void Reset()
        {
        }

        /// <summary>
        /// Explicit interface implementation, so the panel is reachable only through an
        /// IDataProvider reference.
        /// </summary>
        UserControl IDataProvider.ConfigurationPanel
        {
            get
            {
                if (_configPanel == null)
                    _configPanel = new ConfigurationPanel(this);
                return _configPanel;
            }
        }
        string ICoreProvider.Title
        {
            get { return "Medicine On Time Data Provider"; }
        }

        /// <summary>
        /// The connection is opened before the try block, so a failure in Open propagates without
        /// reaching the finally. After the fill succeeds it is closed even if Fill or logging
        /// throws. Each result set returned by the procedure becomes one table, and every caller
        /// reads Tables[0].
        /// </summary>
        internal DataSet GetSQLData(OdbcCommand cmd)
        {
            OdbcConnection con = new OdbcConnection(this.DBConnectionString);
            con.Open();
            try
            {
                cmd.Connection = con;
                DataSet dataSource = new DataSet();
                OdbcDataAdapter adapter = new OdbcDataAdapter(cmd);
                adapter.Fill(dataSource);
                WriteDataToLog(dataSource, cmd);
                return dataSource;
            }
            finally
            {
                con.Close();
                con = null;
            }
        }
        /// <summary>
        /// Picks a file name from the stored-procedure prefix of the command text and appends a
        /// millisecond timestamp. If the text matches none of the three prefixes, the path stays
        /// empty and the write fails into the catch block.
        /// </summary>
        internal void WriteDataToLog(DataSet data, OdbcCommand cmd)
        {
            string path = "";
            if (this.LogRawDataToFiles)
            {
                try
                {
                    // Produces 17 digits, down to milliseconds, so two queries in the same second
                    // still get different file names.
                    string ts = string.Format("{0:yyyyMMddHHmmssfff}", DateTime.Now);
                    if (cmd.CommandText.StartsWith("EXEC dba.QM_OrderListForPatient"))
                        path = Path.Combine(ActivityLog.LogDirectory, "QM_OrderListForPatient_" + ts + ".xml");
                    else if (cmd.CommandText.StartsWith("EXEC dba.QM_OrderAdminTimes"))
                        path = Path.Combine(ActivityLog.LogDirectory, "QM_OrderAdminTimes_" + ts + ".xml");
                    else if (cmd.CommandText.StartsWith("EXEC dba.QM_PatientListForLoc"))
                        path = Path.Combine(ActivityLog.LogDirectory, "QM_PatientListForLoc_" + ts + ".xml");
                    ActivityLog.Trace(0, "DATA: " + path + " : " + cmd.CommandText);
                    // Includes the schema so the file can be read back with its column types.
                    data.WriteXml(path, System.Data.XmlWriteMode.WriteSchema);
                }
                catch (Exception ex) 
                {
                    // The exception is only traced, so a failed dump never stops the query result
                    // from reaching the caller.
                    ActivityLog.Trace(0, string.Format("ERROR: {0} : {1}", path, ex));
                }
            }

        }

        /// <summary>
        /// The ? placeholders are bound by position, so the parameter names are ignored and the
        /// order of the Add calls must match the procedure's arguments. A null patient id is sent
        /// as DBNull.
        /// </summary>
        DataSet QueryPatientOrderListFromDB(string alcId, string patientId)
        {
            OdbcCommand cmd = new OdbcCommand("EXEC dba.QM_OrderListForPatient ?, ?");
            cmd.Parameters.AddWithValue("@patientId", (object)patientId ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@startDate", QueryStartDateTime.ToString("yyyy-MM-dd"));
            return GetSQLData(cmd);
        }


        /// <summary>
        /// Called from PopulateScheduleData with an order's UniqueId as the value bound to the
        /// single placeholder.
        /// </summary>
        DataSet QueryOrderAdminTimeListFromDB(string rxNumber)
        {
            OdbcCommand cmd = new OdbcCommand("EXEC dba.QM_OrderAdminTimes ?");
            cmd.Parameters.AddWithValue("@rxNumber", (object)rxNumber ?? DBNull.Value);
            return GetSQLData(cmd);
        }



        /// <summary>
        /// Queries the list of patients currently assigned to a careUnit, to create patient setup files
        /// for the GalsaNex application.
        /// </summary>
        /// <param name="facilityId">The cost center number for this facility. Listed on the database as 'Cost Center'</param>
        DataSet QueryPatientListFromDB(string facilityId)
        {
            // Binds by position like the other queries. The start date depends on
            // QueryStartDateTime, so it follows the SaveAll and last-sync rules.
            OdbcCommand cmd = new OdbcCommand("EXEC dba.QM_PatientListForLoc ?, ?");
            cmd.Parameters.AddWithValue("@facilityId", (object)facilityId ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@startDate", QueryStartDateTime.ToString("yyyy-MM-dd"));
            return GetSQLData(cmd);
        }

        /// <summary>
        /// Gets data from MOT and puts it into galsanex usable data.
        /// </summary>
        /// <param name="alcId">GUID of the current ALC.</param>
        public string GetPatientList(string alcId)
        {
            // The value passed in is used as the facility id for the patient query.
            PatientDataList patientList = new PatientDataList();
            Trace(0, "GetPatientList(" + alcId + ")");
            using (DataSet dataSource = QueryPatientListFromDB(alcId))
            {
                // Only the first result table is read. Any further result sets from the procedure
                // are ignored.
                Trace(0, string.Format("Patient count returned from MOT database={0}", dataSource.Tables[0].Rows.Count));
                foreach (DataRow row in dataSource.Tables[0].Rows)
                {
                    PatientData newItem = patientList.CreateNew();
                    try
                    {
                        // The default is an int, so the column must hold a boxed Int32 or the cast
                        // throws. In that case the catch below adds the patient with an error
                        // issue.
                        newItem.PatientID = GetRowData(row, "PatientID", 0).ToString();
                        newItem.DOB = GetRowDateTime(row, "DOB", null);
                        newItem.FirstName = GetRowData(row, "FirstName", "");
                        string gender = GetRowData(row, "Gender", "M");
                        // Both "U" and a database null end up as "M"; any other code is kept as it
                        // is.
                        newItem.Gender = gender == "U" ? "M" : gender;
                        newItem.LastName = GetRowData(row, "LastName", "");
                        newItem.Nickname = GetRowData(row, "Nickname", ""); ;
                        newItem.Room = GetRowData(row, "Room", "");
                        newItem.AdminDate = GetRowDateTime(row, "AdmitDate", null);
                        newItem.Allergies = GetRowData(row, "Allergies", "");
                        newItem.Diagnosis = GetRowData(row, "Diagnosis", "");
                        newItem.Physician = GetRowData<string>(row, "Physician", null);
                        // "X, Y" splits on the comma into last name X and first name Y. "Y X",
                        // with exactly one space, gives first name Y and last name X, and
                        // Physician is rewritten to "X, Y".
                        if (!string.IsNullOrEmpty(newItem.Physician))
                        {
                            //qm3 format = Lastname, firstname - last,first - firstname lastname
                            if (newItem.Physician.Contains(","))
                            {
                                // Only the first two comma-separated pieces are used, so any text
                                // after a second comma is dropped.
                                string[] physName = newItem.Physician.Split(',');
                                if (physName.Length >= 2)
                                {
                                    newItem.PhysicianFirstName = physName[1].Trim();
                                    newItem.PhysicianLastName = physName[0].Trim();
                                }
                            }
                            else if (newItem.Physician.Split(' ').Length == 2)
                            {
                                string[] physName = newItem.Physician.Split(' ');
                                if (physName.Length >= 2)
                                {
                                    newItem.PhysicianFirstName = physName[0].Trim();
                                    newItem.PhysicianLastName = physName[1].Trim();
                                    newItem.Physician = newItem.PhysicianLastName + ", " + newItem.PhysicianFirstName;
                                }
                            }
                        }
                        // Only the exact text "N" marks a patient inactive. A null value defaults
                        // to "Y", so the patient is active.
                        string active = GetRowData(row, "IsActive", "Y");
                        newItem.IsActive = !active.Equals("N");
                        Trace(0, "Adding patient " + newItem.FirstName + " " + newItem.LastName);
                        patientList.Add(newItem);
                    }
                    catch (Exception ex)
                    {
                        // The patient is still added, carrying the error issue, so the output has
                        // one entry for each source row, including the failed ones.
                        Trace(0, string.Format("ERROR: {0}", ex));
                        newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Unable to process: " + ex.GetType().Name + ": " + ex.Message);
                        patientList.Add(newItem);
                    }
                }
            }
            return patientList.ToXMLString();
        }



        /// <summary>
        /// Throws on every call.
        /// </summary>
        public string GetActiveRefillOrders(string alcId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Each order row becomes one TreatmentData. For non-PRN orders, PopulateOrderData also
        /// runs a query of its own, so the number of queries grows with the number of orders.
        /// </summary>
        public string GetTreatments(string alcId, string patientId)
        {
            Trace(2, "Retrieving Treatments for Patient '" + patientId + "'...");
            TreatmentDataList treatmentList = new TreatmentDataList();
            using (DataSet dataSource = QueryPatientOrderListFromDB(alcId, patientId))
            {
                Trace(3, "Treatment Data Returned.");
                GetFilteredRows(dataSource.Tables[0]);
                // Checked once per table because indexing a DataRow by a column the table lacks
                // throws. The NDC value is read only when the column exists.
                bool ndcColFound = dataSource.Tables[0].Columns.Contains("NDCNum");
                foreach (DataRow row in dataSource.Tables[0].Rows)
                {
                    TreatmentData newItem = treatmentList.CreateNew();
                    PopulateOrderData(ref newItem, row, ndcColFound);
                    if (newItem != null)
                        treatmentList.Add(newItem);
                }
            }
            return treatmentList.ToXMLString();
        }

        /// <summary>
        /// Errors are caught here, so the item is returned partly filled and carries an error issue
        /// instead of ending the whole treatment list.
        /// </summary>
        private void PopulateOrderData(ref TreatmentData newItem, DataRow orderRow, bool ndcColFound)
        {
            try
            {
                string uniqueId = GetRowData<string>(orderRow, "UniqueId", "");
                Trace(3, "Adding Order '" + uniqueId + "'...");
                newItem.UniqueId = uniqueId;
                newItem.GenericEquivalent = GetRowData<string>(orderRow, "GenericEquivalent", null);
                newItem.RXCode = GetRowDataAsString(orderRow, "RXCode");
                newItem.NewRXCode = GetRowDataAsString(orderRow, "NewRXCode");
                newItem.OldRXCode = GetRowDataAsString(orderRow, "OldRXCode");
                // BarCode is copied before the "0" values are blanked, so an RX code of "0" leaves
                // BarCode as "0" and RXCode empty.
                newItem.BarCode = newItem.RXCode;
                if (newItem.RXCode == "0")
                    newItem.RXCode = "";
                if (newItem.NewRXCode == "0")
                    newItem.NewRXCode = "";
                if (newItem.OldRXCode == "0")
                    newItem.OldRXCode = "";
                newItem.Title = GetRowData<string>(orderRow, "Title", "");
                newItem.Instructions = GetRowData<string>(orderRow, "Instructions", null);
                newItem.UpdatedDate = GetRowDateTime(orderRow, "UpdatedDate", null);
                // A missing start date becomes today, and the end-date default below is calculated
                // from it.
                newItem.StartDate = GetRowDateTime(orderRow, "StartDate", DateTime.Today).Value;
                // The inner call runs first: dtEndDate is used if present, otherwise EndDate,
                // otherwise one year after StartDate. Both columns must exist in the table.
                newItem.EndDate = GetRowDateTime(orderRow, "dtEndDate",
                    GetRowDateTime(orderRow, "EndDate", newItem.StartDate.AddYears(1))).Value;
                newItem.IsPRN = GetRowData<string>(orderRow, "IsPRN", "N") == "Y";
                newItem.IsTreatment = GetRowData<string>(orderRow, "isTreatment", "N") == "Y";
                newItem.IsTitleEditable = GetRowData<string>(orderRow, "isTitleEditable", "N") == "Y";
                // IsControlled and RecordSite are either true or null and never false. Anything
                // other than "Y" leaves them unset.
                newItem.IsControlled = GetRowData<string>(orderRow, "IsControlled", "N") == "Y" ? (bool?)true : null;
                newItem.IsVitalSign = GetRowData<string>(orderRow, "IsVitalSign", "N") == "Y";
                newItem.RecordSite = GetRowData<string>(orderRow, "RecordSite", "N") == "Y" ? (bool?)true : null;
                newItem.RecordVitalName = GetRowData<string>(orderRow, "RecordVitalName", null);
                newItem.VitalSignName = GetRowData<string>(orderRow, "VitalSignName", null);
                newItem.UnitType = GetRowData<string>(orderRow, "UnitType", null);
                newItem.UnitSize = GetRowData<string>(orderRow, "UnitSize", null);
                // A boxed Int32 unboxes directly to int?. A null value gives null instead of zero.
                newItem.TimesPerDay = GetRowData<int?>(orderRow, "TimesPerDay", null);
                newItem.DosesPerDay = GetRowData<int?>(orderRow, "DosesPerDay", null);
                if (ndcColFound)
                    newItem.NDCNumber = GetRowData<string>(orderRow, "NDCNum", null);
                // PRN orders get no schedules, which saves the extra admin-time query for them.
                if (!newItem.IsPRN)
                    PopulateScheduleData(newItem, uniqueId);
            }
            catch (Exception ex)
            {
                // The stack trace goes only to the trace, while the issue text keeps the exception
                // type and message.
                newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Unable to process: " + ex.GetType().Name + ": " + ex.Message);
                Trace(2, string.Format("Error '{0}':{1}  -- {2}", ex.GetType().Name, ex.Message, ex.StackTrace));
            }
        }

        public string InsertReorder(string insertReorderCommand)
        {
            throw new NotImplementedException("InsertReorder not supported.");
        }

        #region XML HELPERS
        /// <summary>
        /// A database null gives the default. Any other value is cast directly, so T must match the
        /// stored type exactly; for example, a boxed short does not cast to int. A missing column
        /// throws.
        /// </summary>
        private T GetRowData<T>(DataRow row, string fieldName, T defaultValue)
        {
            if (row[fieldName] is DBNull)
            {
                return defaultValue;
            }
            return (T)row[fieldName];
        }
        /// <summary>
        /// Works for any column type through ToString and returns null for a database null.
        /// PopulateOrderData relies on this for RX codes that may be stored as numbers.
        /// </summary>
        private string GetRowDataAsString(DataRow row, string colName)
        {
            if (row[colName] is DBNull)
                return null;
            return row[colName].ToString();
        }
        /// <summary>
        /// Accepts either a stored DateTime or a string. Strings go through DateTime.Parse in the
        /// current culture, and unparseable text throws to the caller's catch.
        /// </summary>
        private DateTime? GetRowDateTime(DataRow row, string fieldName, DateTime? defaultValue)
        {
            if (row[fieldName] is DBNull)
                return defaultValue;
            else if (row[fieldName] is string)
                return DateTime.Parse((string)row[fieldName]);
            else
                return (DateTime)row[fieldName];
        }
        /// <summary>
        /// The comparison ignores case, so "y" and "Y" are both true. A null value returns the
        /// supplied default, and a column that is not text throws in GetRowData.
        /// </summary>
        private bool GetRowBool(DataRow row, string fieldName, bool defaultVal)
        {
            string val = GetRowData<string>(row, fieldName, null);
            if (val != null)
                return val.ToUpper() == "Y";
            return defaultVal;
        }

        /// <summary>
        /// Copies every row of the table into a new list, in the original order, without filtering.
        /// </summary>
        private List<DataRow> GetFilteredRows(DataTable table)
        {
            List<DataRow> found = new List<DataRow>();
            foreach (DataRow row in table.Rows)
            {
                found.Add(row);
            }
            return found;
        }


        /// <summary>
        /// The field criteria apply only when tableName is given; with a null tableName every row
        /// passes them. When unique is set, only the first row for each key is kept, and rows keep
        /// their input order.
        /// </summary>
        private List<DataRow> GetFilteredRows(List<DataRow> rows,
            string tableName, string patientId, int? roNo, int? rxNo, string rxBatch, int? split, bool unique)
        {
            List<DataRow> found = new List<DataRow>();
            List<string> uniqueFound = new List<string>();
            foreach (DataRow row in rows)
            {
                if (tableName != null)
                {
                    if (!GetRowData<string>(row, "TABLE_NAME", "").Equals(tableName))
                        continue;
                    if (patientId != null && !GetRowData<string>(row, "PatID", "").Equals(patientId))
                        continue;
                    if (roNo != null && GetRowData<int>(row, "RoNo", 0).Equals(roNo) == false)
                        continue;
                    if (rxNo != null && GetRowData<int>(row, "RxNo", 0) != rxNo)
                        continue;
                    if (split != null && GetRowData<int>(row, "Split", 0) != split)
                        continue;

                    // RxBatch doesn't seem to be useful as a corelation with the split #!!
                    if (rxBatch != null && !GetRowData<string>(row, "RxBatch", "").Equals(rxBatch))
                        continue;
                }

                string uniqueKey = null;
                if (unique)
                {
                    // The key joins TABLE_NAME, PatID, RoNo and RxBatch; for example, table T,
                    // patient 7, order 12 and batch B give "T_7_12_B".
                    uniqueKey = GetRowData<string>(row, "TABLE_NAME", "") 
                        + "_" + GetRowData<string>(row, "PatID", "") 
                        + "_" + GetRowData<int>(row, "RoNo", 0).ToString()
                        + "_" + GetRowData<string>(row, "RxBatch", "").ToString();
                    
                    // IMPORTANT: for some reason, rxbatch does not work at all as a corelation with split!?!
                    if (roNo != null)
                    {
                        // Split is added to the key only when an order number filter was given, so
                        // rows that differ only by split collapse into one row otherwise.
                        uniqueKey += "_" + GetRowData<int>(row, "Split", 0).ToString();
                    }
                }

                if (uniqueKey == null || !uniqueFound.Contains(uniqueKey))
                {
                    found.Add(row);
                    if (uniqueKey != null)
                        uniqueFound.Add(uniqueKey);
                }
            }
            return found;
        }

        /// <summary>
        /// Two rows match when FacID, PatID, RoNo, RxNo and, if requested, Split all agree. If
        /// either row is null, the result is false.
        /// </summary>
        private bool RowsOnSameOrder(DataRow row1, DataRow row2, bool includeSplit)
        {
            if (row1 == null || row2 == null)
                return false;
            string[] fields = new string[2];
            DataRow[] rows = new DataRow[2] { row1, row2 };
            for (int i = 0; i < fields.Length; i++)
            {
                // Builds a key such as "F_7_12_3" for each row, so that a single string comparison
                // below decides the result.
                fields[i] = string.Join("_",
                    GetRowData<string>(rows[i], "FacID", ""),
                    GetRowData<string>(rows[i], "PatID", ""),
                    GetRowData<int>(rows[i], "RoNo", 0).ToString(),
                    GetRowData<int>(rows[i], "RxNo", 0).ToString());
                if (includeSplit)
                    fields[i] += "_" + GetRowData<int>(rows[i], "Split", 0).ToString();
            }
            return fields[0] == fields[1];
        }
        #endregion




        #region ADMIN TIMES AND TIME OF DAY METHODS

        /// <summary>
        /// Each admin-time row becomes a schedule only when CalculateAdminTime returns a clock
        /// time, a descriptive text, or both. Rows with neither are skipped without any issue.
        /// </summary>
        private void PopulateScheduleData(TreatmentData newItem, string orderId)
        {
            List<string> invalidAdminTimes = new List<string>();
            using (DataSet dataSource = QueryOrderAdminTimeListFromDB(orderId))
            {
                foreach (DataRow row in dataSource.Tables[0].Rows)
                {
                    string descriptiveAlteration = "";
                    string timeOfDay = GetRowData<string>(row, "TimeOfDay", "").Trim();
                    int[] daysOfMonth = new int[0];
                    // The DOM flag turns the start and end columns into a list of days. Each day
                    // later gets its own monthly schedule.
                    if (GetRowData<string>(row, "DOM", "N") == "Y")
                        daysOfMonth = GetDaysOfMonth(GetRowData<short>(row, "DOM_Start", 0), GetRowData<short>(row, "DOM_End", 0));
                    Trace(5, "Adding Admin Time '" + timeOfDay + "' ...");
                    DateTime? timeOfDayEnd = null;
                    // Both ref arguments are outputs. Afterwards the descriptive text decides
                    // which branch below handles this schedule.
                    DateTime? adminTime = ProviderUtils.CalculateAdminTime(timeOfDay, ref descriptiveAlteration, ref timeOfDayEnd);
                    if (adminTime.HasValue || descriptiveAlteration.Length > 0)
                    {
                        ScheduleData newSched = newItem.Schedules.CreateNew();
                        newSched.Daily = GetRowBool(row, "Daily", false);
                        newSched.EveryNDays = GetRowData<short>(row, "EveryNDays", 1);
                        newSched.InitialDelayDays = GetRowData<short>(row, "InitialDelayDays", 0);
                        // Weekday flags are read only for a schedule that is neither daily nor set
                        // to repeat every several days.
                        if (!newSched.Daily && newSched.EveryNDays <= 1)
                        {
                            newSched.Sunday = GetRowBool(row, "Sunday", false);
                            newSched.Monday = GetRowBool(row, "Monday", false);
                            newSched.Tuesday = GetRowBool(row, "Tuesday", false);
                            newSched.Wednesday = GetRowBool(row, "Wednesday", false);
                            newSched.Thursday = GetRowBool(row, "Thursday", false);
                            newSched.Friday = GetRowBool(row, "Friday", false);
                            newSched.Saturday = GetRowBool(row, "Saturday", false);
                        }
                        if (adminTime.HasValue)
                        {
                            newSched.TimeOfDay = adminTime.Value;
                            newSched.TimeOfDayEnd = timeOfDayEnd;
                        }
                        // Schedules.Add is reached only in the else branch. A row with descriptive
                        // text is handled through ApplyAdminTimeFlag on the treatment, and is
                        // recorded as invalid when that call returns false.
                        if (descriptiveAlteration.Length > 0)
                        {
                            if (!ProviderUtils.ApplyAdminTimeFlag(timeOfDay, newItem))
                            {
                                invalidAdminTimes.Add(timeOfDay);
                                newSched.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, descriptiveAlteration);
                                Trace(5, "Admin Time '" + timeOfDay + "' Invalid!");
                            }
                        }
                        else
                        {
                            newItem.Schedules.Add(newSched);
                            // Runs after the add, so it adjusts the schedule that is already in
                            // the list and then appends any clones.
                            ApplyDaysOfMonthSchedule(newItem.StartDate, newItem.Schedules, newSched, daysOfMonth);
                        }
                    }
                }
            }
            // Processed before the count check, so the informational issue lists the admin times
            // as they are after CleanInvalidAdminTimes.
            ProviderUtils.CleanInvalidAdminTimes(invalidAdminTimes);
            if (invalidAdminTimes.Count > 0)
                newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Informational, "Unrecognized Admin Times Specified: " + string.Join(",", invalidAdminTimes.ToArray()));
        }

        /// <summary>
        /// For example, 5 and 7 give 5, 6, 7. A first day of zero or below, or an end before the
        /// start, gives an empty array. The upper end is not limited to 31.
        /// </summary>
        private int[] GetDaysOfMonth(int firstDay, int lastDay)
        {
            List<int> days = new List<int>();
            if (firstDay > 0 && lastDay >= firstDay)
            {
                for (int day = firstDay; day <= lastDay; day++)
                {
                    days.Add(day);
                }
            }
            return days.ToArray();
        }

        /// <summary>
        /// The first day is applied to the schedule that was passed in. Each further day gets a
        /// clone of it, added to the list with its own delay.
        /// </summary>
        private void ApplyDaysOfMonthSchedule(DateTime startDate, ScheduleDataList schedList, ScheduleData newSched, int[] daysOfMonth)
        {
            if (daysOfMonth.Length == 0)
            {
                return;
            }
            CalculateNextDayOfMonthForSchedule(newSched, startDate, daysOfMonth[0]);
            for (int i = 1; i < daysOfMonth.Length; i++)
            {
                ScheduleData extraSchedule = newSched.Clone();
                CalculateNextDayOfMonthForSchedule(extraSchedule, startDate, daysOfMonth[i]);
                schedList.Add(extraSchedule);

            }
        }

        /// <summary>
        /// Searches up to 32 days ahead for the first date with the wanted day number. Starting on
        /// the 28th of a 31-day month with a target of 2 gives a delay of 5. If no match is found,
        /// the delay is left as it was, and the repeat interval is set to 30 either way.
        /// </summary>
        private void CalculateNextDayOfMonthForSchedule(ScheduleData newSched, DateTime startDate, int dayOfMonth)
        {
            for (int i = 0; i <= 32; i++)
            {
                if (startDate.AddDays(i).Day == dayOfMonth)
                {
                    newSched.InitialDelayDays = i;
                    break;
                }
            }
            newSched.EveryNDays = 30;
        }
        #endregion

    }
}
