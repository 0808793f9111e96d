/*
 * Reads patient and treatment data from a pharmacy database over ODBC and returns it as XML built
 * by the DataInterface list types. Every query goes through GetSQLDataSet, using a connection
 * string assembled from four values held in the shared ConfigData, which the configuration panel
 * edits. GetPatientList loads and caches an allergy code table on first use, and Reset clears that
 * cache. GetTreatments groups result rows by prescription number and turns each group's first row
 * into one treatment, with schedules parsed from free-text admin times. A row that fails to
 * convert is still returned, carrying an Error validation issue that gives the exception's type
 * and message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Text.RegularExpressions;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataProvider.RNA.IxtaVio.Properties;

namespace GalsaNex.Pharmacy.DataProvider.RNA.IxtaVio
{
    public class RNA_IxtaVioDataProvider : IInteractiveDataProvider
    {
        private ConfigurationPanel _configPanel;
        /// <summary>
        /// Created on first access through Config and shared with the panel, which subscribes to
        /// its events.
        /// </summary>
        private ConfigData _configData;

        /// <summary>
        /// Maps allergy code to description. It is null until the first GetPatientList call, and
        /// null again after Reset.
        /// </summary>
        private Dictionary<string, string> _allergyCodes;

        public event TraceMessageEventHandler TraceMessage;
        public event UpdateDataEventHandler UpdateData;

        public RNA_IxtaVioDataProvider()   
        {
        }

        public ConfigData Config
        {
            get
            {
                if (_configData == null)
                {
                    _configData = new ConfigData(this);
                }
                return _configData;
            }
        }

        /// <summary>
        /// Reports new data on every call, whatever the last check time.
        /// </summary>
        public bool IsNewDataAvailable(DateTime lastCheckTime)
        {
            return true;
        }

        public bool IsActionSupported(string ActionName)
        {
            // Upper-casing makes the match case-insensitive. Only GETPATIENTLIST is reported as
            // supported, and any unlisted name returns false.
            switch (ActionName.ToUpper())
            {
                case "GETPHARMACYLIST":
                    return false;
                case "GETALCLIST":
                    return false;
                case "GETPATIENTLIST":
                    return true;
                case "GETACTIVEREFILLORDERS":
                    return false;
            }
            return false;
        }

        public void Reset()
        {
            // GetPatientList reloads the code table when it finds this null.
            _allergyCodes = null; // Force a reload
        }

        #region NotSupported

        public string GetPharmacyList()
        {
            throw new NotSupportedException();
        }

        public string GetFacilityList()
        {
            throw new NotSupportedException();
        }

        public string GetFacility(string facilityId)
        {
            throw new NotSupportedException();
        }

        #endregion

        /// <summary>
        /// A DBNull value gives defaultValue. Any other value is cast straight to T, so a column
        /// whose stored type is not T throws InvalidCastException; in the patient and treatment
        /// loops, that exception is recorded as an Error issue.
        /// </summary>
        private T GetRowData<T>(DataRow row, string fieldName, T defaultValue)
        {
            if (row[fieldName] is DBNull)
            {
                return defaultValue;
            }
            return (T)row[fieldName];
        }


        private DataSet GetSQLDataSet(string sqlQuery, params object[] paramArray)
        {
            DataSet result = null;

            using (OdbcConnection conn = new OdbcConnection(this.ConnectionString))
            {
                conn.Open();

                using (OdbcCommand cmd = new OdbcCommand(sqlQuery, conn))
                {
                    for (int i = 0; i < paramArray.Length; i += 2)
                    {
                        cmd.Parameters.AddWithValue((string)paramArray[i], paramArray[i + 1]);
                    }

                    result = new DataSet();
                    OdbcDataAdapter oda = new OdbcDataAdapter(cmd);
                    oda.Fill(result);
                }
                conn.Close();
            }

            return result;
        }

        /// <summary>
        /// Built on each read from the current Config values, so edits made in the panel apply to
        /// the next query.
        /// </summary>
        private string ConnectionString
        {
            get
            {
                return string.Format(
                    "Dsn={0};uid={1};password={2};database={3};",
                    this.DatabaseServer,
                    this.DatabaseUser,
                    this.DatabasePassword,
                    this.DatabaseName);
            }
        }

        public string GetPatientList(string alcId)
        {
            Trace(2, "Retrieving Treatments for Facility '" + alcId + "'...");
            DataSet data = this.GetSQLDataSet(
                Resources.GetPatientListSQL, 
                "@FacilityId", alcId);
            PatientDataList result = new PatientDataList();

            // The allergy table is loaded once and reused across calls until Reset sets it back to
            // null. ConcatenateAllergies depends on it being set.
            if (_allergyCodes == null)
            {
                _allergyCodes = this.GetAllergyCodes();
            }

            foreach (DataRow row in data.Tables[0].Rows)
            {
                PatientData record = result.CreateNew();

                try
                {
                    record.PatientID = this.GetRowData(row, "pat_id", "");
                    // pat_dob is read as a string and parsed with the current culture; a null date
                    // becomes 01/01/1900.
                    record.DOB = DateTime.Parse(this.GetRowData(row, "pat_dob", "01/01/1900"));
                    record.FirstName = this.GetRowData(row, "pat_firstnm", "");
                    // A null gender defaults to M.
                    record.Gender = this.GetRowData(row, "pat_gender", "M");
                    record.LastName = this.GetRowData(row, "pat_lastnm", "");

                    // Nine allergy columns are passed in this order, and their descriptions are
                    // joined in the same order.
                    string allergies =  this.ConcatenateAllergies(
                    this.GetRowData<string>(row, "algy_1", ""),
                    this.GetRowData<string>(row, "algy_2", ""),
                    this.GetRowData<string>(row, "algy_v", ""),
                    this.GetRowData<string>(row, "algy1", ""),
                    this.GetRowData<string>(row, "algy2", ""),
                    this.GetRowData<string>(row, "algy3", ""),
                    this.GetRowData<string>(row, "algy4", ""),
                    this.GetRowData<string>(row, "algy5", ""),
                    this.GetRowData<string>(row, "algy6", "")
                    );

                    record.Allergies = allergies;

                    result.Add(record);
                }
                catch (Exception ex)
                {
                    // The partly filled record is still added, so the output keeps one entry per
                    // row, with the failure recorded as an Error issue.
                    record.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Unable to process: " + ex.GetType().Name + ": " + ex.Message);
                    result.Add(record);
                }
            }

            return result.ToXMLString();
        }

        public string GetActiveRefillOrders(string alcId)
        {
            throw new NotSupportedException();
        }

        public string GetTreatments(string alcId, string patientId)
        {
            Trace(2, "Retrieving Orders for Patient '" + patientId + "'...");
            DataSet data = this.GetSQLDataSet(
            Resources.GetTreatmentListSQL, 
            "@PatientId", patientId);
            Trace(3, "Order Data Returned.");

            TreatmentDataList result = new TreatmentDataList();

            // Parse Data
            List<DataTableGroup> values = DataTableGroup.GetRowsFromDataSet(data.Tables[0], "rxno");
            foreach (DataTableGroup treatmentGroup in values)
            {
                TreatmentData record = result.CreateNew();
                DataRow row = treatmentGroup.FirstRow;

                try
                {
                    // UniqueId is set only when rxno_orig has text; otherwise the new record keeps
                    // whatever UniqueId it already holds.
                    string uniqueId = this.GetRowData<string>(row, "rxno_orig", null);
                    if (!string.IsNullOrEmpty(uniqueId))
                    {
                        record.UniqueId = uniqueId;
                    }
                    record.RXCode = this.GetRowData<string>(row, "rxno", "");
                    record.UniqueIdDescription = record.RXCode;
                    record.OldRXCode = this.GetRowData<string>(row, "rxno_from", null);

                    Trace(3, "Adding Order '" + record.RXCode + "'...");

                    record.Title = this.GetRowData<string>(row, "descr1", "");
                    record.BrandNameEquivalent = this.GetRowData<string>(row, "descr2", null);
                    // A prn value of P, in any case, sets IsPRN; any other value, or null, gives
                    // false.
                    record.IsPRN = this.GetRowData<string>(row, "prn", "").ToUpper() == "P";

                    // The start date comes from rxdt_orig, falling back to tr_begin. If both are
                    // null, the order keeps its default StartDate and gets a Warning.
                    string startDateStr = this.GetRowData<string>(row, "rxdt_orig", null);
                    if (startDateStr == null)
                    {
                        startDateStr = this.GetRowData<string>(row, "tr_begin", null);
                    }
                    if (startDateStr != null)
                    {
                        record.StartDate = DateTime.Parse(startDateStr);
                    }
                    else
                    {
                        record.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, "Could not determine Start Date");
                    }

                    string endDateStr = this.GetRowData<string>(row, "tr_end", null);
                    if (endDateStr != null)
                    {
                        record.EndDate = DateTime.Parse(endDateStr);
                    }

                    string dosesPerDay = this.GetRowData<string>(row, "daydose", "");
                    // daydose is parsed as a decimal only when present, and an unparsable value
                    // throws into the catch below.
                    if (!string.IsNullOrEmpty(dosesPerDay))
                    {
                        record.DosesPerDay = decimal.Parse(dosesPerDay);
                    }

                    record.Instructions = this.GetRowData<string>(row, "sig", "");
                    record.UnitSize = this.GetRowData<string>(row, "strength", "");
                    record.UnitType = this.GetRowData<string>(row, "form", "");

                    // This check runs after tr_end is read, so both a missing end date and one on
                    // or before 1 Jan 1900 are replaced by StartDate plus ten years.
                    if (record.EndDate <= DateTime.Parse("01/01/1900"))
                    {
                        // There is no End Date for this order.
                        record.EndDate = record.StartDate.AddYears(10);
                    }

                    // Scans fd6 down to fd1 and stops at the first column with text, so the
                    // highest-numbered fill date wins: with fd6 and fd5 empty and fd4 set, the
                    // result is fd4's date.
                    int i = 6;
                    while (!(record.LastFillDate.HasValue) && i >= 1)
                    {
                        string font = this.GetRowData<string>(row, "fd" + i.ToString(), null);
                        if (!string.IsNullOrEmpty(font))
                        {
                            record.LastFillDate = DateTime.Parse(font);
                        }
                        i -= 1;
                    }

                    List<string> unrecognizedAdminTimes = new List<string>();

                    // Up to four admin times come from pass1 to pass4, each with its dose in the
                    // matching ud column; a null dose defaults to 1.
                    for (int j = 1; j <= 4; j++)
                    {
                        string adminTimeStr = this.GetRowData<string>(row, "pass" + j, "").Trim();
                        if (!string.IsNullOrEmpty(adminTimeStr))
                        {
                            ScheduleData sched = record.Schedules.CreateNew();

                            // A ud value that is neither H nor a number makes decimal.Parse throw,
                            // which ends processing of this order in the catch with an Error
                            // issue.
                            string dosage = this.GetRowData<string>(row, "ud" + j, "1");
                            // "H" stands for a half dose
                            sched.Dosage = (dosage.ToUpper() == "H") ? 0.5M : decimal.Parse(dosage);
                            sched.Daily = true;

                            Trace(5, "Adding Admin Time '" + adminTimeStr + "' ...");

                            string formattingError = null;
                            DateTime? adminTime = this.CalculateAdminTime(adminTimeStr, ref formattingError);
                            // A schedule is added only when a time was parsed with no formatting
                            // error. An unrecognised string puts a Warning on the schedule and
                            // adds its raw text to the list reported below. "%" gives neither a
                            // time nor an error, so that entry adds no schedule and no issue.
                            if (adminTime.HasValue || !string.IsNullOrEmpty(formattingError))
                            {
                                if (adminTime.HasValue)
                                {
                                    sched.TimeOfDay = adminTime.Value;
                                }

                                if (!string.IsNullOrEmpty(formattingError))
                                {
                                    unrecognizedAdminTimes.Add(adminTimeStr);

                                    sched.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, formattingError);
                                    Trace(5, "Admin Time '" + adminTimeStr + "' Invalid!");
                                }
                                else
                                {
                                    record.Schedules.Add(sched);
                                }
                            }
                        }
                    }

                    // All unrecognised strings are reported together, comma-separated, as one
                    // Informational issue on the order.
                    if (unrecognizedAdminTimes.Count > 0)
                    {
                        record.ValidationIssues.AddIssue(ValidationIssueLevel.Informational, "Unrecognized Admin Times Specified: " + string.Join(",", unrecognizedAdminTimes.ToArray()));
                    }
                }
                catch (Exception ex)
                {
                    record.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Unable to process: " + ex.GetType().Name + ": " + ex.Message);
                }
                finally
                {
                    // Runs on success and failure alike, so every group yields exactly one record
                    // in the XML.
                    result.Add(record);
                }

            }
            return result.ToXMLString();
        }

        public string InsertReorder(string insertReorderCommand)
        {
            throw new NotSupportedException();
        }

        #region Allergies

        // We'll get Patient.Allergies from the dam_agscp /dam_agcspd fields
        private Dictionary<string, string> GetAllergyCodes()
        {
            Trace(2, "Retrieving Allergy Codes ...");
            DataSet data = this.GetSQLDataSet(
                Resources.GetAllergyCodes);

            // When a code appears more than once, the first description read is kept; a null code
            // becomes an empty-string key.
            Dictionary<string, string> result = new Dictionary<string, string>();

            foreach (DataRow row in data.Tables[0].Rows)
            {
                string code = this.GetRowData(row, "dam_agscp", "");
                string desc = this.GetRowData(row, "dam_agcspd", "");

                if (!result.ContainsKey(code))
                {
                    result.Add(code, desc);
                }
            }
            return result;
        }

        /// <summary>
        /// Codes that are empty or not in _allergyCodes are skipped, and known ones are joined with
        /// CRLF in argument order. Codes A, empty and B, with both A and B known, give
        /// "descA\r\ndescB"; if no code is known, the result is null rather than an empty string.
        /// </summary>
        private string ConcatenateAllergies(params string [] allergyCodes)
        {
            string result = null;
            foreach (string allergyCode in allergyCodes)
            {
                if (!string.IsNullOrEmpty(allergyCode) && _allergyCodes.ContainsKey(allergyCode))
                {
                    if (result == null)
                    {
                        result = _allergyCodes[allergyCode];
                    }
                    else
                    {
                        result += "\r\n" + _allergyCodes[allergyCode];
                    }
                }
            }
            return result;
        }

        #endregion

        #region Admin Times

        // The Admin Time can be three digits ("080", "830"), HH:MM, an hour with AM/PM, NOON or MIDNIGHT
        private DateTime? CalculateAdminTime(string adminTimeString, ref string formattingError)
        {
            // Returns a time, or null with formattingError set when the text is not understood.
            // Null with no error means there is nothing to schedule, as for "%" or an empty
            // string.
            try
            {
                if (!string.IsNullOrEmpty(adminTimeString))
                {
                    // Three digits are tried first as HH plus tens of minutes: "080" gives 08:00
                    // and "083" gives 08:30. Order matters here, since "130" matches this pattern
                    // and becomes 13:00, not 1:30.
                    if (adminTimeString.Length == 3 && Regex.IsMatch(adminTimeString, "([0-1][0-9]|2[0-3])[0-5]"))
                    {
                        return DateTime.Parse(adminTimeString.Substring(0, 2) + ":" + adminTimeString.Substring(2, 1) + "0");
                    }
                    else if (adminTimeString.Length == 3 && Regex.IsMatch(adminTimeString, "[0-9][0-5][0-9]"))
                    {
                        // Otherwise, three digits are read as H plus MM: "830" gives 8:30.
                        return DateTime.Parse(adminTimeString.Substring(0, 1) + ":" + adminTimeString.Substring(1, 2));
                    }
                    else
                    {
                        DateTime time;
                        // Parsing a time with no date gives today's date, so requiring today's
                        // date keeps only strings that held a time alone. Times returned here
                        // carry today's date, while the branches below use 1 Jan 1900.
                        if (DateTime.TryParse(adminTimeString, out time) && time.Date == DateTime.Today && adminTimeString.IndexOf('-') < 0)
                        {
                            // In HH:MM format...but be careful...
                            //   12-02 is a range (12AM-2AM)
                            //   but TryParse accepts it and changes it to 12:02 PM!
                            return time;
                        }

                        adminTimeString = adminTimeString.ToUpper();

                        if (adminTimeString.EndsWith("AM"))
                        {
                            // The text before AM must be a whole number, or int.Parse throws and
                            // the catch reports the string. hour % 12 maps 12AM to midnight; in
                            // the PM branch below, 12PM gives 12 + 0 = noon and 8PM gives 20.
                            int hour = int.Parse(adminTimeString.Substring(0, adminTimeString.Length - 2));
                            return new DateTime(1900, 1, 1, hour % 12, 0, 0);
                        }

                        if (adminTimeString.EndsWith("PM"))
                        {
                            int hour = int.Parse(adminTimeString.Substring(0, adminTimeString.Length - 2));
                            return new DateTime(1900, 1, 1, 12 + hour % 12, 0, 0);
                        }

                        if (adminTimeString == "NOON")
                        {
                            return new DateTime(1900, 1, 1, 12, 0, 0);
                        }

                        if (adminTimeString == "MIDNIGHT")
                        {
                            return new DateTime(1900, 1, 1, 0, 0, 0);
                        }

                        if (adminTimeString == "%")
                        {
                            return null;
                        }
                        else
                        {
                            // The error text shows the upper-cased string, since adminTimeString
                            // was replaced above.
                            formattingError = "AdminTime '" + adminTimeString + "' Not Recognized.";

                            return null;
                        }
                    }
                }
            }
            catch
            {
                formattingError = "AdminTime '" + adminTimeString + "' Not Recognized.";
                return null;
            }

            return null;
        }

        #endregion


        #region Configuration and Settings

        public string PharmacyCode
        {
            get
            {
                return this.Config.GetValue("PharmacyCode", "");
            }
            set
            {
                this.Config.SetValue("PharmacyCode", value);
            }
        }

        #region Database Settings

        /// <summary>
        /// The four database settings live in ConfigData under their property names, default to
        /// empty, and feed ConnectionString.
        /// </summary>
        public string DatabaseServer
        {
            get { return this.Config.GetValue("DatabaseServer", ""); }
            set { this.Config.SetValue("DatabaseServer", value); }
        }

        public string DatabaseName
        {
            get { return this.Config.GetValue("DatabaseName", ""); }
            set { this.Config.SetValue("DatabaseName", value); }
        }

        public string DatabaseUser
        {
            get { return this.Config.GetValue("DatabaseUser", ""); }
            set { this.Config.SetValue("DatabaseUser", value); }
        }

        public string DatabasePassword
        {
            get { return this.Config.GetValue("DatabasePassword", ""); }
            set { this.Config.SetValue("DatabasePassword", value); }
        }
        #endregion

        /// <summary>
        /// The panel is created on the first request and reused after that.
        /// </summary>
        UserControl IDataProvider.ConfigurationPanel
        {
            get
            {
                if (_configPanel == null)
                {
                    _configPanel = new ConfigurationPanel(this);
                }
                return _configPanel;
            }
        }

        string ICoreProvider.Title
        {
            get
            {
                return "RNA/IxtaVio Data Provider";
            }
        }

        /// <summary>
        /// Raises TraceMessage only when a handler is attached; the query methods use levels 2, 3
        /// and 5.
        /// </summary>
        private void Trace(int level, string message)
        {
            if (this.TraceMessage != null)
            {
                this.TraceMessage(this, level, message);
            }
        }

        public bool UpdateOnly
        {
            get
            {
                return false;
            }
        }

        #endregion
    }
}
