/*
 * Reads patient and medication-order data from a SQL Server database and returns each list as XML
 * through the provider interfaces. Connection settings live in a lazily created configuration
 * object and build the connection string for a shared query helper, which fills a new DataSet on
 * each call. GetPatientList turns patient rows into patients and joins allergy and diagnosis text
 * to them by patient id. GetTreatments groups order rows by prescription code, then by sequence
 * number, to build orders, optional splits and timed schedules. A failing row becomes an item with
 * an Error issue rather than stopping the list, and progress is reported through the TraceMessage
 * event.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface;
using System.Data;
using GalsaNex.Pharmacy.DataProvider.RxKey.Properties;

namespace GalsaNex.Pharmacy.DataProvider.RxKey {
    /// <summary>
    /// Each public query opens its own connection and builds a fresh list, so the only state kept
    /// between calls is the configuration object and panel cached below.
    /// </summary>
    public class RxKeyDataProvider : IInteractiveDataProvider {
        private ConfigurationPanel _configPanel;
        private ConfigData _configData;

        public RxKeyDataProvider() {
        }

        /// <summary>
        /// Created on first access and handed this provider; every connection property below reads
        /// and writes its value through this one object.
        /// </summary>
        public ConfigData Config {
            get {
                if (_configData == null) { _configData = new ConfigData(this); }
                return _configData;
            }
        }
        /// <summary>
        /// lastCheckTime is not consulted, so every check reports new data.
        /// </summary>
        public bool IsNewDataAvailable(DateTime lastCheckTime) { return true; }

        /// <summary>
        /// The comparison is case-insensitive through ToUpper, patient lists are the only action
        /// answered true, and unknown names fall to false; a null name throws
        /// NullReferenceException.
        /// </summary>
        public bool IsActionSupported(string ActionName) {
            switch (ActionName.ToUpper()) {
                case "GETPHARMACYLIST": return false;
                case "GETALCLIST": return false;
                case "GETPATIENTLIST": return true;
                case "GETACTIVEREFILLORDERS": return false;
                default: return false;
            }
        }

        public void Reset() { }

        /// <summary>
        /// Like the other unsupported requests in this class, this throws instead of returning an
        /// empty list.
        /// </summary>
        public string GetPharmacyList() {
            throw new NotSupportedException();
        }

        public string GetFacilityList() {
            throw new NotSupportedException();
        }

        public string GetFacility(string facilityId) {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Returns defaultValue when the result set lacks the column or the value is DBNull, so
        /// queries may leave out optional columns. Otherwise the value is unboxed with a direct
        /// cast, which needs the stored type to match T exactly (or its underlying type when T is
        /// nullable): an int column read with a long default throws InvalidCastException, which the
        /// callers' per-row catch blocks turn into a validation issue.
        /// </summary>
        private T GetRowData<T>(DataRow row, string fieldName, T defaultValue) {
            if (row.Table.Columns.Contains(fieldName) && !(row[fieldName] is DBNull)) {
                return (T)row[fieldName];
            }

            return defaultValue;
        }

        /// <summary>
        /// Zero is treated like a missing value, so 12345 yields "12345" while 0 or DBNull both
        /// yield null; the column must hold a bigint for the cast in GetRowData.
        /// </summary>
        private string GetLongAsString(DataRow row, string fieldName) {
            var value = GetRowData<long?>(row, fieldName, null);

            if (value.HasValue && value != 0L) return value.Value.ToString();

            return null;
        }

        /// <summary>
        /// paramArray is read as name/value pairs (entry 0 a name, entry 1 its value, and so on),
        /// so an odd count throws IndexOutOfRangeException. The adapter fills every result set into
        /// the returned DataSet, but callers read only the first table.
        /// </summary>
        private DataSet GetSQLDataSet(string sqlQuery, params object[] paramArray) {
            DataSet retSet = null;

            using (var conn = new SqlConnection(ConnectionString)) {
                conn.Open();
                using (var cmd = new SqlCommand(sqlQuery, conn)) {
                    for (var ii = 0; ii < paramArray.Length; ii += 2) {
                        cmd.Parameters.AddWithValue((string)paramArray[ii], paramArray[ii + 1]);
                    }

                    retSet = new DataSet();
                    new SqlDataAdapter(cmd).Fill(retSet);
                }
                conn.Close();
            }
            return retSet;
        }

        /// <summary>
        /// Rebuilt from the stored settings on each use; with integrated security the user and
        /// password settings are left out of the string.
        /// </summary>
        private string ConnectionString {
            get {

                if (IntegratedSecurity) {
                    return string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true",
                            DatabaseServer, DatabaseName);
                }
                return string.Format("Data Source={0};User Id={1};password={2};Initial Catalog={3};",
                        DatabaseServer, DatabaseUser, DatabasePassword, DatabaseName);
            }
        }

        public string GetPatientList(string alcId) {
            Trace(2, "Retrieving Patients for Facility '" + alcId + "'...");

            var dataSet = GetSQLDataSet(Resources.GetPatientListSQL, "@FacilityId", alcId);


            var rtnList = new PatientDataList();


            // The lookups stay null until a row is processed, so an empty result set triggers no
            // further queries.
            Dictionary<Guid, string> allergyDict = null;
            Dictionary<Guid, string> diagDict = null;


            foreach (DataRow row in dataSet.Tables[0].Rows) {
                var pat = rtnList.CreateNew();

                try {
                    var patId = GetRowData(row, "PatientId", Guid.Empty);
                    var facilityId = GetRowData(row, "FacilityId", Guid.Empty);

                    // CustomerIdentifier is read as an int, so a missing or null value becomes the
                    // id "0".
                    pat.PatientID = GetRowData(row, "CustomerIdentifier", 0).ToString();

                    pat.DOB = GetRowData<DateTime?>(row, "DOB", null);
                    pat.FirstName = GetRowData(row, "FirstName", "");
                    // A stored 1 maps to "M"; any other value, including a missing or null column,
                    // maps to "F".
                    pat.Gender = (GetRowData(row, "Gender", (byte)0) == 1) ? "M" : "F";
                    pat.LastName = GetRowData(row, "LastName", "");
                    pat.Room = GetRowData(row, "Room", "");
                    pat.AdminDate = GetRowData(row, "AdminDate", DateTime.Parse("01/01/1900"));
                    pat.Physician = GetRowData(row, "Physician", "");
                    pat.IsActive = GetRowData(row, "IsActive", false);
                    pat.DepartureDate = GetRowData<DateTime?>(row, "DepartureDate", null);
                    // A departure at or before the current moment forces the patient inactive
                    // whatever IsActive held; a future departure leaves the stored flag.
                    if (pat.DepartureDate.HasValue) {
                        if (pat.DepartureDate.Value <= DateTime.Now) { pat.IsActive = false; }
                    }

                    // Both lookups run once, on the first row to reach this point, using that
                    // row's FacilityId, and their results are reused for every later patient.
                    if (allergyDict == null) {
                        Trace(2, "Retrieving Allergies/Diagnoses for Facility '" + alcId + "'...");
                        allergyDict = GetPatientDiagAllergies(facilityId, Resources.GetPatientAllergies, "Description");
                        diagDict = GetPatientDiagAllergies(facilityId, Resources.GetPatientDiagnoses, "Description");
                    }
                    if (allergyDict.ContainsKey(patId)) { pat.Allergies = allergyDict[patId]; }
                    if (diagDict.ContainsKey(patId)) { pat.Diagnosis = diagDict[patId]; }

                    rtnList.Add(pat);
                } catch (Exception ex) {
                    // The patient is still added, so a bad row appears with an Error issue naming
                    // the exception instead of vanishing.
                    pat.ValidationIssues.AddIssue(ValidationIssueLevel.Error,
                        "Unable to process: " + ex.GetType().Name + ": " + ex.Message);
                    rtnList.Add(pat);
                }
            }

            return rtnList.ToXMLString();
        }

        /// <summary>
        /// Non-empty values in colName are joined per patient with ", " in row order, so rows (P1,
        /// "A"), (P1, ""), (P1, "B") give P1 "A, B". Rows lacking PatientId gather under
        /// Guid.Empty, and patients with only empty values get no key.
        /// </summary>
        public Dictionary<Guid, string> GetPatientDiagAllergies(Guid facilId, string sql, string colName) {
            var retDict = new Dictionary<Guid, string>();
            var dataSet = GetSQLDataSet(sql, "FacilityId", facilId);
            foreach (DataRow row in dataSet.Tables[0].Rows) {
                var patId = GetRowData(row, "PatientId", Guid.Empty);
                var value = GetRowData<string>(row, colName, null);
                if (!string.IsNullOrEmpty(value)) {
                    if (retDict.ContainsKey(patId)) {
                        retDict[patId] = retDict[patId] + ", " + value;
                    } else {
                        retDict.Add(patId, value);
                    }
                }
            }

            return retDict;
        }

        public string GetActiveRefillOrders(string alcId) {
            throw new NotSupportedException();
        }

        public string GetTreatments(string alcId, string patientId) {
            Trace(2, "Retrieving Orders for Patient '" + patientId + "'...");
            var dataSet = GetSQLDataSet(Resources.GetTreatmentListSQL, "@PatientId", patientId);
            Trace(3, "Order Data Returned.");
            var rtnList = new TreatmentDataList();
            // Rows are grouped by RXCode into one order each; the first row of a group supplies
            // the order-level fields, while all its rows feed the splits and schedules below.
            foreach (var rows in DataTableGroup.GetRowsFromDataSet(dataSet.Tables[0].Rows, "RXCode")) {
                var treatment = rtnList.CreateNew();
                var row = rows.FirstRow;
                try {
                    treatment.UniqueId = GetLongAsString(row, "OriginalRxNumber");
                    treatment.RXCode = GetRowData(row, "RXCode", 0L).ToString();
                    treatment.UniqueIdDescription = treatment.RXCode;
                    treatment.OldRXCode = GetLongAsString(row, "PreviousRXNumber");

                    // An RXCode of 0, stored or defaulted because the column is missing or null,
                    // marks an order without a prescription number: RXCode is cleared and the
                    // row's UniqueId guid identifies it instead.
                    if (treatment.RXCode == "0") {
                        treatment.RXCode = null;
                        treatment.UniqueId = GetRowData(row, "UniqueId", Guid.Empty).ToString();
                    }

                    Trace(3, "Adding Order '" + treatment.RXCode + "'...");

                    var dispName = GetRowData<string>(row, "DispensedDrugName", null);
                    var rxName = GetRowData<string>(row, "PrescribedDrugName", null);
                    // Prescribed "X" dispensed as "Y" gives Title "Y" and GenericEquivalent "X"; a
                    // missing Title column falls back to the dispensed name, then the prescribed
                    // one.
                    if (rxName != dispName && !string.IsNullOrEmpty(rxName) && !string.IsNullOrEmpty(dispName)) { treatment.GenericEquivalent = rxName; }
                    treatment.Title = GetRowData(row, "Title", dispName ?? rxName);

                    // IsPRN needs an int value of exactly 1, while IsControlled below accepts any
                    // nonzero int.
                    treatment.IsPRN = (GetRowData(row, "IsPRN", 0) == 1);
                    treatment.BarCode = GetLongAsString(row, "BarCode");
                    treatment.NDCNumber = GetRowData(row, "DispensedNDC", "");

                    treatment.Instructions = GetRowData(row, "Instructions", "");
                    treatment.UnitSize = GetRowData(row, "UnitSize", "");
                    treatment.UnitType = GetRowData(row, "UnitType", "");


                    treatment.Diagnosis = GetRowData(row, "Diagnosis", "");
                    // DiagnosisCode is assigned only when the column exists, so otherwise the
                    // record keeps its own value.
                    if (row.Table.Columns.Contains("DiagnosisCode")) {
                        treatment.DiagnosisCode = GetRowData(row, "DiagnosisCode", (string)null);
                    }
                    treatment.IsControlled = (GetRowData(row, "IsControlled", 0) != 0);
                    // Only an OrderType of exactly "Treatment" (case-sensitive) marks a treatment;
                    // a missing or null column defaults to "Med".
                    treatment.IsTreatment = (GetRowData(row, "OrderType", "Med") == "Treatment");
                    if (string.IsNullOrEmpty(treatment.Title)) {
                        treatment.Title = ProviderUtils.GetTitleFromInstructions(treatment.Instructions);
                        treatment.IsTitleEditable = true;
                    }

                    treatment.DEAClassNumber = GetRowData<byte?>(row, "DEAClass", null);

                    var rxStartDate = GetRowData<DateTime?>(row, "StartDate", null);
                    var rxEndDate = GetRowData<DateTime?>(row, "EndDate", null);

                    // Without a start date the order gets today as its cycle start instead;
                    // StartDate may still be replaced below by the earliest split start.
                    if (rxStartDate.HasValue) {
                        treatment.StartDate = rxStartDate.Value;
                    } else {
                        treatment.CycleStartDate = DateTime.Today;
                    }
                    if (rxEndDate.HasValue) { treatment.EndDate = rxEndDate.Value; }


                    // Collects admin-time texts that were neither read nor taken as flags, for one
                    // combined Error on the order.
                    var TimeOfDayUsed = new List<string>();


                    var configGroups = DataTableGroup.GetRowsFromDataRows(rows.AllRows, "SequenceNumber");

                    // Sentinels for the span of the splits: the start only shrinks from MaxValue
                    // and the end only grows from MinValue, so an untouched sentinel means no
                    // split supplied that bound.
                    var rxSplitStartDate = DateTime.MaxValue;
                    var rxSplitEndDate = DateTime.MinValue;


                    foreach (var seqGroup in configGroups) {
                        var seqRow = seqGroup.FirstRow;

                        var seqNo = GetRowData(seqRow, "SequenceNumber", 1);
                        SplitData split = null;
                        // Splits are made only when the order has more than one sequence group;
                        // with a single group split stays null and its schedules attach to the
                        // order itself.
                        if (configGroups.Count > 1) {
                            Trace(4, "Adding Split (" + seqNo + ") ...");

                            split = treatment.Splits.CreateNew();
                            split.Instructions = GetRowData(seqRow, "Instructions", "");
                            split.IsPRN = (GetRowData(seqRow, "IsPRN", 0) == 1);

                            split.SeqNo = seqNo;
                            split.UniqueId = GetRowData(seqRow, "UniqueId", Guid.Empty).ToString();

                            split.StartDate = GetRowData<DateTime?>(seqRow, "StartDate", null);
                            split.EndDate = GetRowData<DateTime?>(seqRow, "EndDate", null);

                            if (split.StartDate.HasValue && split.StartDate.Value < rxSplitStartDate) { rxSplitStartDate = split.StartDate.Value; }
                            // A split with no end date counts as MaxValue, so splits ending on day
                            // 5 and with no end leave rxSplitEndDate at MaxValue, which the step
                            // after the loop turns into an EndDate of MinValue.
                            if (split.EndDate.GetValueOrDefault(DateTime.MaxValue) > rxSplitEndDate) { rxSplitEndDate = split.EndDate.GetValueOrDefault(DateTime.MaxValue); }

                            treatment.Splits.Add(split);

                        }

                        // Each row of the sequence group is a candidate schedule, and rows with a
                        // blank TimeOfDay are skipped.
                        foreach (var row2 in seqGroup.AllRows) {
                            var adminTimeDisplay = GetRowData(row2, "TimeOfDay", "").Trim();
                            if (!string.IsNullOrEmpty(adminTimeDisplay)) {
                                var schedule = treatment.Schedules.CreateNew();

                                // Dosage defaults to 1 and must be stored as decimal; Daily is an
                                // int flag equal to 1, while the weekday columns must be bit
                                // columns.
                                schedule.Dosage = GetRowData(row2, "Dosage", 1m);

                                schedule.EveryNDays = GetRowData(row2, "EveryNDays", 0);
                                schedule.Daily = GetRowData(row2, "Daily", 0) == 1;

                                schedule.Sunday = GetRowData(row2, "Sunday", false);
                                schedule.Monday = GetRowData(row2, "Monday", false);
                                schedule.Tuesday = GetRowData(row2, "Tuesday", false);
                                schedule.Wednesday = GetRowData(row2, "Wednesday", false);
                                schedule.Thursday = GetRowData(row2, "Thursday", false);
                                schedule.Friday = GetRowData(row2, "Friday", false);
                                schedule.Saturday = GetRowData(row2, "Saturday", false);

                                Trace(5, string.Format("Adding Admin Time '{0}' ...", adminTimeDisplay));
                                string formattingError = null;
                                DateTime? adminTimeEnd = null;
                                // Besides the parsed time, the helper reports an error text and an
                                // optional end time through the ref arguments.
                                var adminTime = ProviderUtils.CalculateAdminTime(adminTimeDisplay, ref formattingError, ref adminTimeEnd);

                                if (adminTime.HasValue || formattingError.Length > 0) {
                                    if (adminTime.HasValue) {
                                        schedule.TimeOfDay = adminTime.Value;
                                        schedule.TimeOfDayEnd = adminTimeEnd;
                                    }
                                    if (!string.IsNullOrEmpty(formattingError)) {
                                        // An unreadable time may still be a flag that
                                        // ApplyAdminTimeFlag applies to the order; only when it
                                        // returns false is the text collected and the schedule
                                        // warned.
                                        if (!ProviderUtils.ApplyAdminTimeFlag(adminTimeDisplay, treatment)) {
                                            TimeOfDayUsed.Add(adminTimeDisplay);
                                            schedule.ValidationIssues.AddIssue(ValidationIssueLevel.Warning,
                                                formattingError);

                                            Trace(5, string.Format("Admin Time '{0}' Invalid!", adminTimeDisplay));
                                        }

                                    } else {
                                        // Schedules are attached only on this branch, to the split
                                        // when splits exist and otherwise to the order.
                                        if (split != null) {
                                            split.Schedules.Add(schedule);
                                        } else {
                                            treatment.Schedules.Add(schedule);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The order spans its splits: the earliest start, the latest end (none while a split has none).
                    if (rxSplitStartDate < DateTime.MaxValue) { treatment.StartDate = rxSplitStartDate; }
                    if (rxSplitEndDate > DateTime.MinValue) { treatment.EndDate = rxSplitEndDate < DateTime.MaxValue ? rxSplitEndDate : DateTime.MinValue; }
                    // Unreadable times "abc" and "xyz" give one Error: "Unrecognized Admin Times
                    // Specified: abc,xyz".
                    if (TimeOfDayUsed.Count > 0) {
                        treatment.ValidationIssues.AddIssue(ValidationIssueLevel.Error,
                        string.Format("Unrecognized Admin Times Specified: {0}", string.Join(",", TimeOfDayUsed.ToArray())));
                    }

                } catch (Exception ex) {
                    // An exception abandons the rest of this order's fields, but the finally block
                    // still adds the partly filled order with this Error.
                    treatment.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Unable to process: " + ex.GetType().Name + ": " + ex.Message);
                } finally {
                    rtnList.Add(treatment);
                }
            }

            return rtnList.ToXMLString();
        }

        private DateTime? CalculateAdminTime(string adminTimeString, ref string formattingError) {
            try {
                if (!string.IsNullOrEmpty(adminTimeString)) {
                    if ((adminTimeString.Length == 3) && Regex.IsMatch(adminTimeString, "[0-2][0-9][0-5]")) {
                        return DateTime.Parse(adminTimeString.Substring(0, 2) + ":" + adminTimeString.Substring(2, 1) + "0");
                    }
                    if ((adminTimeString.Length == 3) && Regex.IsMatch(adminTimeString, "[0-9][0-5][0-9]")) {
                        return DateTime.Parse(adminTimeString.Substring(0, 1) + ":" + adminTimeString.Substring(1, 2));
                    }

                    DateTime timeValue;
                    if (DateTime.TryParse(adminTimeString, out timeValue)
                        && (timeValue.Date == DateTime.Today)
                        && (adminTimeString.IndexOf('-') < 0)) {
                        return timeValue;
                    }

                    adminTimeString = adminTimeString.ToUpper();

                    if (adminTimeString.EndsWith("AM")) {
                        var hr = int.Parse(adminTimeString.Substring(0, adminTimeString.Length - 2));
                        return new DateTime(1900, 1, 1, hr, 0, 0);
                    }
                    if (adminTimeString.EndsWith("PM")) {
                        var hr = int.Parse(adminTimeString.Substring(0, adminTimeString.Length - 2));
                        return new DateTime(1900, 1, 1, 12 + hr, 0, 0);
                    }

                    if (adminTimeString == "NOON") return new DateTime(1900, 1, 1, 12, 0, 0);

                    if (adminTimeString == "MIDNIGHT") return new DateTime(1900, 1, 1, 0, 0, 0);

                    if (adminTimeString == "%") return null;

                    formattingError = "AdminTime '" + adminTimeString + "' Not Recognized.";

                }
            } catch {
                formattingError = "AdminTime '" + adminTimeString + "' Not Recognized.";
            }

            return null;
        }

        /// <summary>
        /// Each setting is stored as a string in the configuration object under its own key, and
        /// each getter supplies the value returned when the key is unset.
        /// </summary>
        public string PharmacyCode {
            get { return Config.GetValue("PharmacyCode", ""); }
            set { Config.SetValue("PharmacyCode", value); }
        }

        public string DatabaseServer {
            get { return Config.GetValue("DatabaseServer", ""); }
            set { Config.SetValue("DatabaseServer", value); }
        }

        public string DatabaseName {
            get { return Config.GetValue("DatabaseName", "RxKey"); }
            set { Config.SetValue("DatabaseName", value); }
        }

        public string DatabaseUser {
            get { return Config.GetValue("DatabaseUser", ""); }
            set { Config.SetValue("DatabaseUser", value); }
        }

        public string DatabasePassword {
            get { return Config.GetValue("DatabasePassword", ""); }
            set { Config.SetValue("DatabasePassword", value); }
        }

        /// <summary>
        /// Stored as "Y" or "N"; any other text, including an unset key, reads as false and selects
        /// the user and password form of the connection string.
        /// </summary>
        public bool IntegratedSecurity {
            get { return Config.GetValue("IntegratedSecurity", "N") == "Y"; }
            set { Config.SetValue("IntegratedSecurity", value ? "Y" : "N"); }
        }

        /// <summary>
        /// Built on first request and reused afterwards, so the host always gets the same panel
        /// bound to this provider.
        /// </summary>
        UserControl IDataProvider.ConfigurationPanel {
            get {
                if (_configPanel == null) _configPanel = new ConfigurationPanel(this);
                return _configPanel;
            }
        }

        string ICoreProvider.Title { get { return "RxKey by KeyCentrix"; } }

        public event TraceMessageEventHandler TraceMessage;
        public event UpdateDataEventHandler UpdateData;

        /// <summary>
        /// Messages are dropped when no handler is attached; deeper steps pass higher levels, from
        /// 2 for each list request up to 5 for each admin time.
        /// </summary>
        private void Trace(int level, string message) {
            if (TraceMessage != null) TraceMessage(this, level, message);
        }

        public string InsertReorder(string insertReorderCommand) {
            throw new NotSupportedException();
        }

        public bool UpdateOnly { get { return false; } }
    }
}
