/*
 * Polls a change queue in the source pharmacy database on a background thread, turns each changed
 * patient or prescription row into an HL7 2.5 message (ADT^A08 for patients, RDE^O11 for orders),
 * and passes it to the inherited raw HL7 handler; it also maps incoming RDE content back into
 * TreatmentData. StartMonitor starts DataGathererThreadProcessor, which takes one queue row at a
 * time, waits until the row is old enough, sends it to ProcessPatientRecord or ProcessOrderRecord
 * by table name, and deletes the row only when that call returns without throwing.
 * ConvertOrderDataToHl7 and its helpers write drug text, order type, an expanded SIG and TQ1
 * schedule lines. PopulateOrderData, AppendSchedule and CalculateScheduleDays read those same
 * repeat-pattern and time conventions back when a message comes in. Most settings are read from
 * Config on every property access, while the Server object, the custom time codes and the static
 * control-ID counter persist across calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using NHapi.Base.Model;
using NHapi.Model.V25.Datatype;
using NHapi.Model.V25.Message;
using NHapi.Model.V25.Segment;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.HL7Response.Segments;
using GalsaNex.Pharmacy.DataInterface.Providers;

namespace GalsaNex.Pharmacy.DataProvider.Kroll
{
    public class KrollDataProvider : BaseHL7EventProvider_25
    {
        /// <summary>
        /// Passed to the base constructor and written as the sending application (MSH-3) of every
        /// patient and order message built here.
        /// </summary>
        private const string NAME = "Kroll";

        /// <summary>
        /// Built on first use by the Server getter, or replaced through its setter; both paths
        /// stamp the same connection string onto it.
        /// </summary>
        private KrollServer _server;
        private ConfigurationPanel _configPanel;
        /// <summary>
        /// Non-null while the polling thread is running; IsMonitorActive reads it, and it is
        /// cleared by StopMonitor or by the thread's own finally block.
        /// </summary>
        private Thread _dataGatherer;
        private Thread _commandRunner;
        /// <summary>
        /// Static, so every provider instance in the process draws from one counter; each outbound
        /// message takes the current value as its MSH-10 control ID and then increments it.
        /// </summary>
        private static int _transId = ProviderUtils.GetTransactionIdSeed();
        /// <summary>
        /// Cache behind CustomTimeCodes; it stays null until a TimeCodeList node loads
        /// successfully, so every access keeps retrying the load until then.
        /// </summary>
        private TimeCodeList _customTimeCodes;

        #region Configuration Settings

        /// <summary>
        /// The three database settings are read only when the Server connection string is built, so
        /// a change made afterwards has no effect until Server is assigned again.
        /// </summary>
        public string DatabaseServer
        {
            get { return Config.GetValue("DatabaseServer", ""); }
            set { Config.SetValue("DatabaseServer", value); }
        }
        public string DatabaseUser
        {
            get { return Config.GetValue("DatabaseUser", ""); }
            set { Config.SetValue("DatabaseUser", value); }
        }
        public string DatabasePassword
        {
            get { return Config.GetValue("DatabasePassword", ""); }
            set { Config.SetValue("DatabasePassword", value); }
        }
        /// <summary>
        /// Lazily creates the database access object the first time it is needed; the polling
        /// thread, the record processors and GetSigVerbose all reach the database through this
        /// property.
        /// </summary>
        public KrollServer Server
        {
            get
            {
                if (_server == null)
                {
                    Trace(1, "Initializing KrollServer Object...");
                    // The catalog name is fixed; only the server, user and password come from
                    // configuration.
                    _server = new KrollServer()
                    {
                        DBConnectionString = "Server=" + DatabaseServer + ";Initial Catalog=Pharmacy;user id=" + DatabaseUser + ";password=" + DatabasePassword + ";persist security info=False;Application Name=GalsaNex Interface;",
                    };
                    Trace(1, "KrollServer Object Initialized.");
                }

                return _server;
            }
            set
            {
                Trace(1, "Initializing KrollServer Object...");

                // Assigning null clears the cached object, and the next read of the getter builds
                // a fresh one from the current settings.
                _server = value;

                if (value != null)
                {
                    // This connection string matches the one the lazy getter builds.
                    _server.DBConnectionString = "Server=" + DatabaseServer + ";Initial Catalog=Pharmacy;user id=" + DatabaseUser + ";password=" + DatabasePassword + ";persist security info=False;Application Name=GalsaNex Interface;";
                    Trace(1, "KrollServer Object Initialized.");
                }
            }
        }
        /// <summary>
        /// Passed to both GetPatientById and GetOrderById; when nothing is stored the value
        /// defaults to "Main".
        /// </summary>
        public string PharmacyCode
        {
            get { return Config.GetValue("PharmacyCode", "Main"); }
            set { Config.SetValue("PharmacyCode", value); }
        }
        /// <summary>
        /// An empty or whitespace pattern turns barcode trimming off in PopulateOrderData;
        /// otherwise the first regex match replaces the whole barcode.
        /// </summary>
        public string BarCodeRegEx
        {
            get { return Config.GetValue("BarCodeRegEx", ""); }
            set { Config.SetValue("BarCodeRegEx", value); }
        }
        public string IpAddress
        {
            get { return Config.GetValue("IpAddress", "localhost"); }
            set { Config.SetValue("IpAddress", value); }
        }
        /// <summary>
        /// Parsed with int.Parse on every read, so a stored value that is not numeric throws
        /// FormatException; MinAgeMinutes and PauseSecondsBetweenChecks behave the same way.
        /// </summary>
        public int ListenPortNumber
        {
            get { return int.Parse(Config.GetValue("ListenPortNumber", "6001")); }
            set { Config.SetValue("ListenPortNumber", value.ToString()); }
        }
        /// <summary>
        /// When set, PopulateOrderData copies the ORC effective date into CycleStartDate as well as
        /// StartDate.
        /// </summary>
        public bool TreatStartDateAsCycleDate
        {
            get { return Config.GetValue("TreatStartDateAsCycleDate", "N") == "Y"; }
            set { Config.SetValue("TreatStartDateAsCycleDate", value ? "Y" : "N"); }
        }
        /// <summary>
        /// Loaded from the TimeCodeList configuration node on first access; a load failure is
        /// traced and null is returned, and the loader runs again on the next access.
        /// </summary>
        public TimeCodeList CustomTimeCodes
        {
            get
            {
                if (_customTimeCodes == null)
                {
                    try
                    {
                        XmlNode node = Config.GetNode("TimeCodeList", true);
                        if (node != null)
                        {
                            _customTimeCodes = new TimeCodeList(node);
                        }
                    }
                    catch (Exception e)
                    {
                        // The cache stays null here, so GetAllTimeValues simply treats every time
                        // token as a literal time.
                        System.Diagnostics.Trace.WriteLine("Failed to get Custom Time Codes: " + e.Message);
                    }
                }
                return _customTimeCodes;
            }
        }
        /// <summary>
        /// The two future-start flags work together in PopulateOrderData: IgnoreFutureStart allows
        /// a start later than tomorrow to be pulled back to today, and RenewalsOnly limits that to
        /// items that carry an OldRXCode.
        /// </summary>
        public bool IgnoreFutureStart
        {
            get
            {
                return Config.GetValue("IgnoreFutureStart", "N") == "Y";
            }
            set
            {
                Config.SetValue("IgnoreFutureStart", value ? "Y" : "N");
            }
        }
        public bool IgnoreFutureStartRenewalsOnly
        {
            get
            {
                return Config.GetValue("IgnoreFutureStartRenewalsOnly", "N") == "Y";
            }
            set
            {
                Config.SetValue("IgnoreFutureStartRenewalsOnly", value ? "Y" : "N");
            }
        }
        /// <summary>
        /// Defaults to "Y"; when true, PopulateOrderData sets PreventOldRxProcessing on every
        /// inbound item.
        /// </summary>
        public bool IgnoreOldRXNumbers
        {
            get
            {
                return Config.GetValue("IgnoreOldRXNumbers", "Y") == "Y";
            }
            set
            {
                Config.SetValue("IgnoreOldRXNumbers", value ? "Y" : "N");
            }
        }
        /// <summary>
        /// When true, an admin time that cannot be parsed or flagged is still added as a schedule
        /// line, carrying its critical validation issue.
        /// </summary>
        public bool SupportCommonTimes
        {
            get
            {
                return Config.GetValue("SupportCommonTimes", "N") == "Y";
            }
            set
            {
                Config.SetValue("SupportCommonTimes", value ? "Y" : "N");
            }
        }
        /// <summary>
        /// A queue row whose change time is less than this many minutes from now is left in the
        /// queue, and the poller waits PauseSecondsBetweenChecks before looking again.
        /// </summary>
        public int MinAgeMinutes
        {
            get { return int.Parse(Config.GetValue("MinAgeMinutes", "10")); }
            set { Config.SetValue("MinAgeMinutes", value.ToString()); }
        }
        /// <summary>
        /// Stored under the key "PauseSeconds", not under the property name; keep that key when
        /// editing configuration by hand.
        /// </summary>
        public int PauseSecondsBetweenChecks
        {
            get { return int.Parse(Config.GetValue("PauseSeconds", "60")); }
            set { Config.SetValue("PauseSeconds", value.ToString()); }
        }

        /// <summary>
        /// Held in memory only, not in Config; StartMonitor sets it to true.
        /// </summary>
        public bool SaveAll { get; set; }

        /// <summary>
        /// The stored keys are "StandingAsTreatment" and "TreatmentAsMedication"; GetRxeOrderType
        /// turns them into the RXE order type code, where "D" is returned when
        /// ImportStandingOrdersAsTreatment is true.
        /// </summary>
        public bool ImportStandingOrdersAsTreatment
        {
            get { return Config.GetValue("StandingAsTreatment", "Y") == "Y"; }
            set { Config.SetValue("StandingAsTreatment", value ? "Y" : "N"); }
        }
        public bool ImportTreatmentOrdersAsMedication
        {
            get { return Config.GetValue("TreatmentAsMedication", "Y") == "Y"; }
            set { Config.SetValue("TreatmentAsMedication", value ? "Y" : "N"); }
        }

        public bool AllowOverrideExistingOrders
        {
            get { return Config.GetValue("AllowOverrideExistingOrders", "Y") == "Y"; }
            set { Config.SetValue("AllowOverrideExistingOrders", value ? "Y" : "N"); }
        }
        /// <summary>
        /// Affects only the PV1 point of care in patient messages; order messages always use
        /// NursingStationId.
        /// </summary>
        public bool UseWardIdAsExternalCartId
        {
            get { return Config.GetValue("UseWardIdAsExternalCartId", "N") == "Y"; }
            set { Config.SetValue("UseWardIdAsExternalCartId", value ? "Y" : "N"); }
        }
        /// <summary>
        /// Read on each LogDebugInfo call, so debug tracing can be switched on or off while the
        /// poller is running.
        /// </summary>
        public bool LogDebugInformation
        {
            get { return Config.GetValue("LogDebugInformation", "N") == "Y"; }
            set { Config.SetValue("LogDebugInformation", value ? "Y" : "N"); }
        }

        #endregion

        public KrollDataProvider()
            : base(NAME)
        { }

        /// <summary>
        /// True from StartMonitor until StopMonitor runs or the polling thread exits and clears its
        /// own reference.
        /// </summary>
        public override bool IsMonitorActive => _dataGatherer != null;

        /// <summary>
        /// Does nothing while a polling thread reference exists, so repeated calls do not start a
        /// second poller.
        /// </summary>
        public override void StartMonitor()
        {
            if (_dataGatherer == null)
            {
                SaveAll = true;
                _dataGatherer = new Thread(DataGathererThreadProcessor) { IsBackground = true };
                _dataGatherer.Start();
            }
        }

        /// <summary>
        /// Clears both references after aborting, so IsMonitorActive reports false at once and a
        /// later StartMonitor can start a new thread.
        /// </summary>
        public override void StopMonitor()
        {
            _dataGatherer?.Abort();
            _commandRunner?.Abort();
            _dataGatherer = null;
            _commandRunner = null;
        }
        /// <summary>
        /// Created once on first request and reused, so the same panel instance is bound to this
        /// provider.
        /// </summary>
        public override UserControl ConfigurationPanel => _configPanel ?? (_configPanel = new ConfigurationPanel(this));

        public override string Title => "Kroll Data Provider";

        /// <summary>
        /// Builds the acknowledgment for an incoming message by echoing routing fields from its MSH
        /// header. The acknowledgment code is fixed at "CA", and the error argument is formatted
        /// into MSA-3.
        /// </summary>
        protected override string GetReplyMsg(string incomingMsg, bool success, ErrorInfo error)
        {
            string HL7Version = "";
            string MessageControlID = "";
            string SendingApplication = "";
            string SendingFacility = "";
            // Only a message with "MSH|" within its first ten characters has its fields copied;
            // otherwise every echoed field is empty.
            if (incomingMsg.Length > 10 && incomingMsg.Substring(0, 10).Contains("MSH|"))
            {
                // Splitting on '|' puts MSH-(n+1) at index n, because MSH-1 is the separator
                // itself. So segs[2] is MSH-3, segs[3] is MSH-4, segs[5] is MSH-6 and segs[9] is
                // the MSH-10 control ID, whatever the local variable names say.
                string[] segs = incomingMsg.Split('|');
                HL7Version = segs[9];
                SendingFacility = segs[2];
                SendingApplication = segs[3];
                MessageControlID = segs[5];
            }

            // The \v start byte and the \x1C\r end pair are the MLLP framing around the HL7 text.
            // In the MSH line, {5} {6} {7} fill MSH-4 to MSH-6, {0} is MSH-7, {4} is MSH-9 and {1}
            // is MSH-10.
            const string TEMPLATE = "" +
                                    "\vMSH|^~\\&|GalsaNex|{5}|{6}|{7}|{0}||{4}|{1}|P|2.5|\r" +
                                    "MSA|{2}|{1}|{3}||||\r" +
                                    "\x1C\r";

            string ackCode = "CA";

            // Trace of the swap: the incoming receiving facility (segs[5]) becomes the reply's
            // sending facility, and the incoming sending application and facility (segs[2],
            // segs[3]) become the reply's receiving pair. The incoming control ID (segs[9]) is
            // echoed in MSH-10 and MSA-2.
            return string.Format(TEMPLATE,
                DateTime.Now.ToString("yyyyMMddHHmmss"),
                HL7Version,
                ackCode,
                error,
                "ACK^O01",
                MessageControlID,
                SendingFacility,
                SendingApplication
                );
        }

        /// <summary>
        /// Turns one queued patient ID into an ADT^A08 message and hands it to the HL7 handler.
        /// When it returns early without throwing, the caller still deletes the queue row, so
        /// patients that are not found, belong to other facilities or were discharged long ago are
        /// dropped from the queue.
        /// </summary>
        protected void ProcessPatientRecord(string idOfPatient, string[] activeFacilities)
        {
            ActivityLog.Trace(ActivityLog.TraceAll, "Calling GetPatientById ID=" + idOfPatient);

            // Patients are looked up with the configured PharmacyCode, as orders are.
            using (var resultTable = Server.GetPatientById(idOfPatient, PharmacyCode))
            {
                // A null or empty result means the patient no longer exists for this pharmacy
                // code; nothing is sent.
                if (resultTable == null || resultTable.Rows.Count == 0)
                {
                    ActivityLog.Trace(ActivityLog.TraceAll, "ProcessPatientRecord ID=" + idOfPatient + " Not Found in Kroll");
                    return;
                }

                DataRow patRow = resultTable.Rows[0];
                // This cast runs outside the try block, so a non-integer PatId throws straight to
                // the polling loop, which keeps the queue row.
                int intIdOfPatient = (int)patRow["PatId"];

                string facility = patRow["PharmacyAlcCode"].ToString();

                // Facility matching is exact, case-sensitive string equality against the numeric
                // facility IDs the poller passes in.
                if (!activeFacilities.Any(f => f.Equals(facility)))
                {
                    ActivityLog.Trace(ActivityLog.TraceAll,
                        "ProcessPatientRecord ID=" + idOfPatient + " Not Found in list of Facilities");
                    return;
                }

                try
                {
                    // A missing admission date falls back to the current time, so PV1 always
                    // carries an admit date.
                    var admDate = patRow["AdmDate"] == DBNull.Value ? DateTime.Now : (DateTime)patRow["AdmDate"];
                    DateTime? dischargeDate = patRow["DischargeDt"] != DBNull.Value ? (DateTime?)patRow["DischargeDt"] : null;

                    var dateOfBirth = patRow["BirthDate"] == DBNull.Value ? "" : ((DateTime)patRow["BirthDate"]).ToString("yyyyMMdd");

                    if (dischargeDate != null)
                    {
                        // Patients discharged more than three days from now in either direction
                        // are skipped without a trace: discharged five days ago means |−5| > 3 and
                        // the patient is skipped, discharged two days ago means the patient is
                        // sent.
                        if (Math.Abs(((DateTime.Now - (DateTime)dischargeDate)).TotalDays) > 3)
                        {
                            return;
                        }
                    }

                    // Each message consumes one value of the shared static counter for MSH-10.
                    MshSegment msh = new MshSegment
                    {
                        SendingApplication = NAME,
                        SendingFacility = "KROLL",
                        ReceivingApplication = "GALSANEX",
                        ReceivingFacility = HL7Util.EncodeHL7(facility),
                        MessageType = "ADT^A08",
                        MessageControlId = (_transId++).ToString()
                    };

                    PidSegment pid = new PidSegment()
                    {
                        PatientId = HL7Util.EncodeHL7(patRow["PatID"].ToString()),
                        AlternatePatientId = HL7Util.EncodeHL7(patRow["PatID"].ToString()),
                        PatientName = HL7Util.EncodeHL7(patRow["PatLName"].ToString()) + "^" + HL7Util.EncodeHL7(patRow["PatFName"].ToString()),
                        DateTimeOfBirth = dateOfBirth,
                        AdministrativeSex = patRow["Sex"].ToString(),
                        Ssn = patRow["SSN"].ToString(),
                        PatientAccountNumber = HL7Util.EncodeHL7(patRow["MedicalRecordNo"].ToString())
                    };

                    Pv1Segment pv1 = new Pv1Segment()
                    {
                        AssignedPatientLocation = new PlDataType()
                        {
                            PointOfCare = UseWardIdAsExternalCartId ? patRow["NHWardID"].ToString() : patRow["NursingStationId"].ToString(),
                            Room = patRow["Room"].ToString(),
                            Facility = facility
                        },
                        AttendingDoctor = new XcnDataType()
                        {
                            FamilyName = patRow["PhLName"].ToString(),
                            FirstName = patRow["PhFName"].ToString(),
                            Id = patRow["License1"].ToString()
                        },
                        AdmitDateTime = admDate,
                        DischargeDateTime = dischargeDate,
                        DietType = HL7Util.EncodeHL7(patRow["Diet"].ToString())
                    };

                    Al1Segment[] als = null;
                    if (!string.IsNullOrEmpty(patRow["Allergies"].ToString()))
                    {
                        var setId = 1;
                        // Allergies are stored '|'-separated and become one AL1 per entry,
                        // numbered from 1: "A|B" yields AL1 set 1 "A" and AL1 set 2 "B". Diagnoses
                        // below follow the same rule with DG1.
                        als = patRow["Allergies"].ToString().Split('|').Select(allergy => new Al1Segment
                        {
                            SetId = setId++.ToString(),
                            AllergenCodeMnemonicDescription = allergy
                        }).ToArray();
                    }

                    Dg1Segment[] dgs = null;
                    if (!string.IsNullOrEmpty(patRow["Diagnosis"].ToString()))
                    {
                        var setId = 1;
                        dgs = patRow["Diagnosis"].ToString().Split('|').Select(d => new Dg1Segment()
                        {
                            SetId = setId++.ToString(),
                            DiagNosisDescription = d
                        }).ToArray();
                    }

                    // Segments are joined with CRLF and the message ends with a trailing CRLF; any
                    // AL1 and then DG1 segments are appended after PV1 in that order.
                    var msg = msh.ToHl7String() + "\r\n" +
                              pid.ToHl7String() + "\r\n" +
                              pv1.ToHl7String() + "\r\n"
                        ;

                    if (als != null)
                    {
                        msg = als.Aggregate(msg, (current, allergy) => current + (allergy.ToHl7String() + "\r\n"));
                    }

                    if (dgs != null)
                    {
                        msg = dgs.Aggregate(msg, (current, diag) => current + (diag.ToHl7String() + "\r\n"));
                    }

                    // Log files are named Hl7_P_<id>_<timestamp>.txt, matching the Hl7_* pattern
                    // that ClearOutOldLogFiles removes after seven days.
                    if (LogMessages)
                    {
                        File.WriteAllText(
                            Path.Combine(
                                ActivityLog.LogDirectory,
                                $"Hl7_P_{intIdOfPatient}_{DateTime.Now:yyyyMMddHHmmss}.txt"),
                            msg);
                    }

                    ActivityLog.Trace(ActivityLog.TraceAll, "ProcessPatientRecord ID=" + idOfPatient + " Sending to Processor");
                    HandleRawHL7Message(msg);
                    // A short pause after each message spaces out consecutive sends from the
                    // polling loop.
                    Thread.Sleep(20);
                }
                catch (Exception exc)
                {
                    Trace(ActivityLog.TraceAll, string.Format("ERROR: PatientId={0}: {1}", intIdOfPatient, exc.Message));
                    // Rethrown so the polling loop skips DeleteQueueData and the row stays queued
                    // for another attempt.
                    throw;
                }
            }
        }

        /// <summary>
        /// Turns one queued prescription ID into an RDE^O11 message. GetOrderById must return at
        /// least two tables: table 0 holds the order row with its patient and drug columns, and
        /// table 1 holds the pass-time rows that GetPassTimes groups.
        /// </summary>
        protected void ProcessOrderRecord(string idOfOrder, string[] activeFacilities)
        {
            using (var dataSet = Server.GetOrderById(idOfOrder, PharmacyCode))
            {
                // Fewer than two tables, or no order row, is treated as not found; the caller
                // still removes the queue entry.
                if (dataSet == null || dataSet.Tables.Count < 2 || dataSet.Tables[0].Rows.Count == 0)
                {
                    ActivityLog.Trace(ActivityLog.TraceAll, "ProcessOrderRecord ID=" + idOfOrder + " Not Found in Kroll");
                    return;
                }

                var resultsTable = dataSet.Tables[0];

                var timesTable = dataSet.Tables[1];

                string facility = resultsTable.Rows[0]["PharmacyAlcCode"].ToString();
                string patientCode = resultsTable.Rows[0]["PharmacyPatientCode"].ToString();

                // Orders are filtered by the same exact facility match as patients.
                if (!activeFacilities.Any(f => f.Equals(facility)))
                {
                    ActivityLog.Trace(ActivityLog.TraceAll, "ProcessOrderRecord ID=" + idOfOrder + " Facility Not belonging to GalsaNex");
                    return;
                }

                DataRow row = resultsTable.Rows[0];

                // The detailed section number for a failure is traced by ConvertOrderDataToHl7
                // before its exception reaches the catch here.
                string step = "1";

                try
                {

                    var msg = ConvertOrderDataToHl7(facility, row, timesTable);

                    if (LogMessages)
                    {
                        // Order log files are keyed by the RX code (Hl7_R_<rx>_<timestamp>.txt)
                        // and are aged out by ClearOutOldLogFiles along with the patient logs.
                        File.WriteAllText(
                            Path.Combine(
                                ActivityLog.LogDirectory,
                                $"Hl7_R_{row["PharmacyRxCode"]}_{DateTime.Now:yyyyMMddHHmmss}.txt"),
                            msg);
                    }

                    ActivityLog.Trace(ActivityLog.TraceAll, "ProcessOrderRecord ID=" + idOfOrder + " Sending to Order Processor");
                    HandleRawHL7Message(msg);
                    Thread.Sleep(20);
                }
                catch (Exception exc)
                {
                    Trace(ActivityLog.TraceAll,
                        $"ERROR: Order Encoding section{step}, PatientId={patientCode}, RX=: {row["PharmacyRxCode"]}, Error: {exc.Message}, {exc.StackTrace}");
                    // Rethrown so the queue row is not deleted.
                    throw;
                }
            }
        }

        /// <summary>
        /// Body of the polling thread. It loops until the thread is aborted or an exception escapes
        /// outside the inner try, and each pass handles at most one queue row.
        /// </summary>
        protected void DataGathererThreadProcessor()
        {
            try
            {
                // Receives the TryParse output only; the parsed value itself is never read.
                int dummy;
                var nextCheckTime = DateTime.UtcNow;
                // Old log files are purged once at startup and then about every 30 minutes, and
                // only during idle passes.
                var nextLogClearTime = DateTime.UtcNow.AddMinutes(30);

                // These two calls sit outside the inner try, so an exception from either ends the
                // thread; the finally block then clears _dataGatherer.
                ClearOutOldLogFiles();
                Server.VerifyApplyQmQueue();
                while (true)
                {
                    if (nextCheckTime < DateTime.UtcNow)
                    {
                        // While the backend cannot be reached, the queue is left alone and the
                        // check repeats each minute.
                        if (!ProviderUtils.IsGalsaNexConnectable)
                        {
                            ActivityLog.Trace(ActivityLog.TraceAll, "Backend GalsaNex Server is not available.");
                            Thread.Sleep(60000);
                            continue;
                        }
                        try
                        {
                            // Only IDs that parse as integers are kept, and the record processors
                            // compare them as strings against the row's facility code.
                            var activeFacilityIds = ActiveFacilityIDs.Where(f => int.TryParse(f, out dummy)).ToArray();
                            ActivityLog.Trace(ActivityLog.TraceAll, "Requesting GetQueueData()");
                            using (var queueData = Server.GetQueueData())
                            {
                                // Only the first row returned is handled on each pass; after it is
                                // deleted, the loop fetches again right away.
                                if (queueData.Rows.Count > 0)
                                {
                                    var rowId = queueData.Rows[0]["ID"].ToString();
                                    var tableName = queueData.Rows[0]["TableName"].ToString();
                                    var dateTime = (DateTime) queueData.Rows[0]["ChangeDateTimeUTC"];
                                    LogDebugInfo(String.Format("Pulled from the Queue: {0}.{1} {2}",
                                        tableName, rowId, dateTime));
                                    // Duration() makes the age check absolute. With MinAgeMinutes
                                    // = 10, a row changed 4 minutes ago is left queued and the
                                    // next check comes PauseSecondsBetweenChecks later (60 s by
                                    // default); a row changed 12 minutes ago is processed.
                                    if ((DateTime.UtcNow - dateTime).Duration().TotalMinutes < MinAgeMinutes)
                                    {
                                        LogDebugInfo(String.Format("{0}.{1} is too new: {2}", tableName, rowId,
                                            dateTime));
                                        nextCheckTime =
                                            DateTime.UtcNow.AddSeconds(PauseSecondsBetweenChecks);
                                        continue;
                                    }

                                    // Rows from any other table name are not processed, but they
                                    // are still deleted below.
                                    if (tableName.Equals("PAT"))
                                    {
                                        ProcessPatientRecord(rowId, activeFacilityIds);
                                    }
                                    else if (tableName.Equals("RX"))
                                    {
                                        ProcessOrderRecord(rowId, activeFacilityIds);
                                    }

                                    ActivityLog.Trace(ActivityLog.TraceAll, String.Format("Delete from the Queue: {0}.{1} {2}",
                                        tableName, rowId, dateTime));
                                    // Deletion runs only when processing returned normally; an
                                    // exception jumps to the catch and the row stays queued.
                                    Server.DeleteQueueData(queueData);
                                    Thread.Sleep(100);
                                    // nextCheckTime is still in the past, so the next pass polls
                                    // immediately and a backlog drains with only a 100 ms gap
                                    // between rows.
                                    continue;
                                }

                                // Reached only when the queue is empty; the loop idles until the
                                // pause has passed.
                                nextCheckTime = DateTime.UtcNow.AddSeconds(PauseSecondsBetweenChecks);
                            }
                        }
                        catch (Exception exc)
                        {
                            // A failing row is retried about a second later, because nextCheckTime
                            // is not advanced.
                            Trace(ActivityLog.TraceAll, "ERROR in DataGathererThreadProcessor(): " + exc.Message + ", " + exc.StackTrace);
                            Thread.Sleep(1000);
                        }
                    }
                    else
                    {
                        // Idle branch: a short sleep keeps the loop responsive to nextCheckTime
                        // without busy-waiting.
                        Thread.Sleep(100);

                        if (nextLogClearTime < DateTime.UtcNow)
                        {
                            ClearOutOldLogFiles();
                            nextLogClearTime = DateTime.UtcNow.AddMinutes(30);
                        }
                    }
                }
            }
            finally
            {
                // Clears the field only if it still points to this thread, so it never overwrites
                // a newer thread started after StopMonitor.
                Interlocked.CompareExchange(ref _dataGatherer, null, Thread.CurrentThread);
            }
        }

        /// <summary>
        /// Public entry point that feeds any raw HL7 text into the same handler the poller uses and
        /// returns the handler's result.
        /// </summary>
        public string SendMessageToGalsaNex(string message)
        {
            return HandleRawHL7Message(message);
        }

        /// <summary>
        /// One group of pass times: UnitDose is the dose for that group, and Times is a
        /// comma-separated time list or the PRN marker. Each instance becomes one TQ1 segment.
        /// </summary>
        private class PassTimes
        {
            public string UnitDose { get; set; }
            public string Times { get; set; }

        }

        #region Order Data Processing

        /// <summary>
        /// Builds the RDE^O11 text with segments in the order MSH, PID, PV1, ORC, RXE, then zero or
        /// more TQ1 and an optional RXR, joined by CRLF. The field conventions used here are the
        /// ones PopulateOrderData parses on the inbound side.
        /// </summary>
        public string ConvertOrderDataToHl7(string facility, DataRow row, DataTable times)
        {
            int patientCode = -1;
            DateTime? rxExpirationDate = null;
            // Advanced before each stage so the trace in the catch shows how far encoding got.
            string step = "1";

            try
            {
                patientCode = (int)row["PharmacyPatientCode"];
                // The schedule start is the later of FillDate and FirstFillDate. FillDate on the
                // 3rd and FirstFillDate on the 10th gives a start on the 10th; ORC-15 still
                // carries FillDate.
                var startDt = (DateTime)row["FillDate"];
                if (row["FirstFillDate"] != DBNull.Value)
                {
                    if ((DateTime)row["FirstFillDate"] > startDt)
                    {
                        startDt = (DateTime)row["FirstFillDate"];
                    }
                }

                step = "2";

                // Missing admission, discharge and birth dates are handled as in
                // ProcessPatientRecord.
                var admDate = row["AdmDate"] == DBNull.Value ? DateTime.Now : (DateTime)row["AdmDate"];

                DateTime? dischargeDate = row["DischargeDt"] != DBNull.Value ? (DateTime?)row["DischargeDt"] : null;

                string dateOfBirth = row["BirthDate"] == DBNull.Value ? "" : ((DateTime)row["BirthDate"]).ToString("yyyyMMdd");

                MshSegment msh = new MshSegment
                {
                    SendingApplication = NAME,
                    SendingFacility = "KROLL",
                    ReceivingApplication = "GALSANEX",
                    ReceivingFacility = HL7Util.EncodeHL7(facility),
                    MessageType = "RDE^O11",
                    MessageControlId = (_transId++).ToString()
                };

                // PID here holds the numeric patient code and has no SSN, unlike the patient
                // message.
                PidSegment pid = new PidSegment()
                {
                    PatientId = patientCode.ToString(),
                    AlternatePatientId = patientCode.ToString(),
                    PatientName = HL7Util.EncodeHL7(row["PatLName"].ToString()) + "^" + HL7Util.EncodeHL7(row["PatFName"].ToString()),
                    DateTimeOfBirth = dateOfBirth,
                    AdministrativeSex = row["Sex"].ToString(),
                    PatientAccountNumber = HL7Util.EncodeHL7(row["MedicalRecordNo"].ToString())
                };

                // PV1 for orders always uses NursingStationId and sends no prescriber licence ID.
                Pv1Segment pv1 = new Pv1Segment()
                {
                    AssignedPatientLocation = new PlDataType()
                    {
                        PointOfCare = row["NursingStationId"].ToString(),
                        Room = row["Room"].ToString(),
                        Facility = facility
                    },
                    AttendingDoctor = new XcnDataType()
                    {
                        FamilyName = row["PhLName"].ToString(),
                        FirstName = row["PhFName"].ToString()
                    },
                    AdmitDateTime = admDate,
                    DischargeDateTime = dischargeDate,
                    DietType = HL7Util.EncodeHL7(row["Diet"].ToString())
                };

                step = "3";

                // An inactive prescription is sent as discontinue ("DC"), which PopulateOrderData
                // turns into an end date of today. ORC-3 carries OrigRxNum, which becomes the
                // inbound UniqueId.
                OrcSegment orc = new OrcSegment
                {
                    OrderControl = ((bool)row["InActive"] ? "DC" : "NW"),
                    FillerOrderNumber = row["OrigRxNum"].ToString(),
                    EnteredBy = HL7Util.EncodeHL7(row["RxEditedById"].ToString()) + "^" +
                                HL7Util.EncodeHL7(row["RxEditedByLName"].ToString()) + "^" +
                                HL7Util.EncodeHL7(row["RxEditedByFName"].ToString()),

                    OrderingProvider = HL7Util.EncodeHL7(row["PrescriberId"].ToString()) + "^" +
                                       HL7Util.EncodeHL7(row["PrescriberLastName"].ToString()) + "^" +
                                       HL7Util.EncodeHL7(row["PrescriberFirstName"].ToString()),

                    OrderEffectiveDateTime = ((DateTime)row["FillDate"]).ToString("yyyyMMddHHmmss")
                };

                // InactivatedOn takes precedence over StopDate as the TQ1 end date; if neither is
                // set, TQ1 has no end date.
                if (row["InactivatedOn"] != DBNull.Value)
                {
                    rxExpirationDate = (DateTime)row["InactivatedOn"];
                }
                else if (row["StopDate"] != DBNull.Value)
                {
                    rxExpirationDate = (DateTime)row["StopDate"];
                }

                step = "4";

                RxeSegment rxe = new RxeSegment
                {
                    GiveCode = $"{row["DIN"]}^{HL7Util.EncodeHL7(GetDrugDescription(row))}^NDC",
                    GiveDosageForm = HL7Util.EncodeHL7(GetSafeDbStringValue(row, "Form", "")),
                    PrescriptionNumber = HL7Util.EncodeHL7(GetSafeDbStringValue(row, "PharmacyRxCode", "")),
                    DTofMostRecentRefillorDoseDispensed = (row["LastFillDate"] != DBNull.Value ? ((DateTime)row["LastFillDate"]).ToString("yyyyMMdd") : ""),
                    GiveStrength = HL7Util.EncodeHL7(GetSafeDbStringValue(row, "Strength", "")),
                    PharmaceuticalSubstanceAlternative = GetPharmaceuticalSubstanceAlternative(row),
                    PharmacyOrderType = GetRxeOrderType(row),
                    ProvidersAdministrationInstructions = HL7Util.EncodeHL7(GetSigVerbose(GetSafeDbStringValue(row, "SIG", "").Trim())),
                    ControlledSubstanceSchedule = ((row["IsControlled"] != DBNull.Value && (bool)row["IsControlled"])
                        ? "Y"
                        : "N")
                };
                LogDebugInfo("GiveCode value = " + rxe.GiveCode);

                step = "5";

                // One TQ1 per pass-time group, or a single PRN TQ1 when IsPRN is set; an empty SIG
                // produces none.
                var tq1 = GetTq1Schedules(patientCode.ToString(), row["PharmacyRxCode"].ToString(),
                    row["SIG"].ToString(), times,
                    (bool)row["IsPRN"], startDt, rxExpirationDate);

                // With several TQ1 lines, each line gets the full instructions, because
                // PopulateOrderData turns every line into its own split.
                if (tq1.Length > 1)
                {
                    foreach (Tq1Segment t in tq1)
                    {
                        t.Textinstruction = rxe.ProvidersAdministrationInstructions;

                        // A line with a clock time is a scheduled dose, so "PRN" is removed from
                        // its repeat pattern: ExplicitTime "08:00" with pattern "1 TAB PRN"
                        // becomes "1 TAB ".
                        if (t.ExplicitTime.Contains(":") && t.RepeatPattern.Contains("PRN"))
                        {
                            t.RepeatPattern = t.RepeatPattern.Replace("PRN", "");
                        }
                    }
                }

                step = "6";

                // RXR is added only when a route code is present.
                RxrSegment rxr = null;
                if (row["RouteCode"] != DBNull.Value && !string.IsNullOrEmpty(row["RouteCode"].ToString()))
                {
                    rxr = new RxrSegment()
                    {
                        Route = "^" + HL7Util.EncodeHL7(KrollRouteToGalsanexRouteConverter(row["RouteCode"].ToString()))
                    };
                }

                step = "7";

                // Stays empty when there are no TQ1 segments, and then no blank line is added
                // below.
                var tq1Msg = string.Join("\r\n", tq1.Select(t => t.ToHl7String()));


                step = "8";
                // When rxr is null the null-conditional yields null, which string concatenation
                // treats as empty, so the message then ends with the CRLF after RXE or the last
                // TQ1.
                return msh.ToHl7String() + "\r\n" +
                       pid.ToHl7String() + "\r\n" +
                       pv1.ToHl7String() + "\r\n" +
                       orc.ToHl7String() + "\r\n" +
                       rxe.ToHl7String() + "\r\n" +
                       (!string.IsNullOrEmpty(tq1Msg) ? tq1Msg + "\r\n" : "") +
                       rxr?.ToHl7String();

            }
            catch (Exception exc)
            {
                Trace(ActivityLog.TraceAll,
                    $"ERROR: Order Encoding section{step}, PatientId={patientCode}, RX=: {row["PharmacyRxCode"]}, Error: {exc.Message}, {exc.StackTrace}");
                // Rethrown after the trace so ProcessOrderRecord can log the failure and keep the
                // queue row.
                throw;
            }
        }

        #region Order Utility Methods

        /// <summary>
        /// Builds the drug text for RXE-2. With generic G, brand B, strength "500MG", form "TAB"
        /// and description "X" it returns "G (B) 500MG TAB [X]"; with no generic name it returns "B
        /// 500MG TAB [X]". Empty parts leave extra spaces.
        /// </summary>
        public string GetDrugDescription(DataRow row)
        {
            try
            {
                var brandName = GetSafeDbStringValue(row, "BrandName", "");
                var genericName = GetSafeDbStringValue(row, "GenericName", "");
                var form = GetSafeDbStringValue(row, "Form", "");
                var strength = GetSafeDbStringValue(row, "Strength", "");
                var drugDescription = GetSafeDbStringValue(row, "DrugDescription", "");

                if (!string.IsNullOrEmpty(drugDescription))
                {
                    // The free-text description is bracketed only when present, so no empty "[]"
                    // appears.
                    drugDescription = "[" + drugDescription + "]";
                }

                return !string.IsNullOrEmpty(genericName)
                     ? genericName + " (" + brandName + ") " + strength + " " + form + " " + drugDescription
                     : brandName + " " + strength + " " + form + " " + drugDescription;
            }
            catch (Exception exc)
            {
                Trace(ActivityLog.TraceAll, "ERROR: GetDrugDescription, " + exc.Message);
                throw;
            }
        }

        /// <summary>
        /// Unlike direct row["X"] indexing, which throws when a column is missing, a missing column
        /// or a DBNull value both give the default here.
        /// </summary>
        private string GetSafeDbStringValue(DataRow row, string columnName, string defaultValue = "")
        {
            if (!row.Table.Columns.Contains(columnName))
            {
                return defaultValue;
            }

            if (row[columnName] == DBNull.Value)
            {
                return defaultValue;
            }

            return row[columnName].ToString();
        }

        /// <summary>
        /// Expands a SIG token by token through Server.SigReference, with each word followed by a
        /// space, so the result ends in a space. Tokens beginning "{Q" are dropped.
        /// </summary>
        public string GetSigVerbose(string sig, bool reloadSigIfNotFound = true)
        {
            string verboseSig = string.Empty;
            foreach (string checkSig in sig.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries)
                .Where(t => !t.StartsWith("{Q"))) //{Qx} will hold Qualifiers (month or week)specific days - ignore it for now
            {
                if (Server.SigReference.ContainsKey(checkSig))
                {
                    verboseSig += Server.SigReference[checkSig] + " ";
                }
                else if (reloadSigIfNotFound)
                {
                    // On the first unknown token the SIG table is reloaded and the whole SIG is
                    // expanded again with reloading off, so at most one reload happens per call;
                    // tokens still unknown are then kept unchanged.
                    Server.ResetSigData();
                    return GetSigVerbose(sig, false);
                }
                else
                {
                    verboseSig += checkSig + " ";
                }
            }
            return verboseSig;
        }

        /// <summary>
        /// Maps the row's TreatmentType to the RXE order type code, matching case-insensitively.
        /// "TREATMENT" gives "T" only when ImportTreatmentOrdersAsMedication is false, "STANDING
        /// ORDERS" gives "A" only when ImportStandingOrdersAsTreatment is false, and everything
        /// else, including null, gives "D".
        /// </summary>
        protected string GetRxeOrderType(DataRow row)
        {
            string orderType = "D";
            if (row["TreatmentType"] != DBNull.Value)
            {
                switch (row["TreatmentType"].ToString().ToUpper())
                {
                    case "TREATMENT":
                        if (!ImportTreatmentOrdersAsMedication)
                        {
                            return "T";
                        }
                        else
                        {
                            return "D";
                        }
                    case "STANDING ORDERS":
                        if (ImportStandingOrdersAsTreatment)
                        {
                            return "D";
                        }
                        else
                        {
                            return "A";
                        }
                    default:
                        return "D"; //medication
                }
            }
            return orderType;
        }

        /// <summary>
        /// Builds RXE-27 as DIN^equivalent^DIN when EquivTo is set, otherwise an empty string. The
        /// inbound side reads the second component into GenericEquivalent.
        /// </summary>
        protected string GetPharmaceuticalSubstanceAlternative(DataRow row)
        {
            string equivDrugName = "";
            if (row["EquivTo"] != DBNull.Value)
            {
                string equiVTo = row["EquivTo"].ToString();
                equivDrugName = row["DIN"] + "^" +
                    HL7Util.EncodeHL7(equiVTo) + "^DIN";
            }

            return equivDrugName;
        }

        /// <summary>
        /// Produces the groups that become TQ1 lines. First it tries grouped pass-time rows, then
        /// the PRN marker, then raw times or a time list in the SIG, and finally fills a missing
        /// dose from "1/2" or "1/4" in the SIG text.
        /// </summary>
        private PassTimes[] GetPassTimes(int pharmacyRxCode, DataTable times, string sig)
        {
            LogDebugInfo($"GetPassTimes for SIG={sig}, times row count = {times.Rows.Count}");
            string timeFormatError = "";
            DateTime? endTime = null;
            var passTimesList = new List<PassTimes>();

            // Build array of UnitDoses (could be half, quarter)
            // & list of times for each to set on each SCHEDULE line
            var query =
                from b in times.AsEnumerable().Where(b => b.Field<int>("PharmacyRxCode") == pharmacyRxCode && ProviderUtils.CalculateAdminTime(b.Field<string>("PassTime"), ref timeFormatError, ref endTime).HasValue)
                group b by b.Field<string>("UnitDose") into g
                let r = g.ToList()
                select new ValueTuple<string, string>(g.Key, string.Join(",", r.Select(l => l.Field<string>("PassTime"))));

            // The deferred query runs here. Rows for this RX code whose PassTime parses as an
            // admin time are grouped by UnitDose: rows ("1","08:00"), ("1","20:00"),
            // ("0.5","12:00") give [("1","08:00,20:00"), ("0.5","12:00")].
            passTimesList.AddRange(query.Select(item => new PassTimes { UnitDose = item.Item1, Times = item.Item2 }).ToArray());

            // A literal 'PRN' pass time adds a PRN group, which the next step lets win over any
            // parsed times.
            if (times.Select($"PharmacyRxCode = {pharmacyRxCode} AND PassTime = 'PRN'").Length > 0)
                passTimesList.Add(new PassTimes { Times = Constants.PRN });

            var prn = passTimesList.FirstOrDefault(r => r.Times.Equals(Constants.PRN));

            //when the times have been parsed, clean out the PRN, otherwise clean the actual times
            if (prn != null)
            {
                // If a PRN group exists, the list is reduced to that one PRN entry.
                passTimesList.Clear();
                passTimesList.Add(prn);
            }

            //Do we have any pass times, if not, try to get the times from the raw times or the sig
            if (passTimesList.Count == 0)
            {
                // Fallback when nothing parsed: all raw rows for the RX code are joined with
                // commas and kept as one group.
                var rawTimes = times.Select(string.Format("PharmacyRxCode = {0}", pharmacyRxCode));
                if (rawTimes.Length > 0)
                {
                    // The aggregate builds ",a,b", and Substring(1) removes the leading comma.
                    string rawData = rawTimes.Aggregate("", (current, row) => current + ("," + row["PassTime"])).Substring(1);
                    LogDebugInfo("rawData=rawTimes.Aggregate: " + rawData);
                    long i;
                    // Raw times count as usable only if, after removing ':', ',', AM, PM and
                    // spaces, they form a whole number: "0800,2000" becomes "08002000" and is
                    // kept, while "BID" is replaced by a time list from the SIG when one exists.
                    if (!long.TryParse(rawData.Replace(":", "").Replace(",", "").Replace("AM", "").Replace("PM", "").Replace(" ", ""), out i))
                    {
                        var sigTime = GetTimesFromSig(sig);
                        LogDebugInfo("sigTime after GetTImesFromSig=='" + sigTime + "'");
                        if (!string.IsNullOrEmpty(sigTime))
                            rawData = sigTime;
                    }
                    LogDebugInfo("rawData set to " + rawData);
                    // The whole raw list takes the UnitDose of the first raw row.
                    passTimesList.Add(new PassTimes
                    {
                        UnitDose = rawTimes[0]["UnitDose"].ToString(),
                        Times = rawData
                    });
                }
                else
                {
                    // With no time rows at all, a time list in the SIG is used, or PRN when the
                    // SIG contains " PRN".
                    LogDebugInfo("rawTimes length == 0, trying to get times from sig: " + sig);
                    var sigTime = GetTimesFromSig(sig);
                    if (!string.IsNullOrEmpty(sigTime))
                    { passTimesList.Add(new PassTimes { UnitDose = "", Times = sigTime }); }
                    else if (sig.Contains(" PRN"))
                    {
                        LogDebugInfo("sig Contains PRN, setting to PRN");
                        passTimesList.Add(new PassTimes { UnitDose = "", Times = Constants.PRN });
                    }
                }
            }
            else
            {
                // When groups were found, this block only traces every row of the table, whatever
                // its RX code, and leaves the list unchanged.
                try
                {
                    LogDebugInfo("PassTimes result count = 0 for SIG=" + sig);
                    var rawPassTimes = times.Select().Select(s => s["PassTime"].ToString()).ToArray();
                    var unitDoses = times.Select().Select(s => s["UnitDose"].ToString()).ToArray();
                    LogDebugInfo("Raw Passtimes = " + string.Join("|", rawPassTimes));
                    LogDebugInfo("Raw UnitDoses = " + string.Join("|", unitDoses));
                }
                catch (Exception exc)
                {
                    LogDebugInfo($"Error getting raw times: {exc}");
                }
            }

            // Fills missing doses only when no group has one. If the SIG contains both " 1/2 " and
            // " 1/4 ", the half dose is set first, so the quarter pass finds nothing left to fill.
            if (passTimesList.All(r => string.IsNullOrEmpty(r.UnitDose)))
            {
                if (sig.Contains(" 1/2 "))
                {
                    foreach (var v in passTimesList.Where(r => string.IsNullOrEmpty(r.UnitDose)))
                    {
                        v.UnitDose = "0.5";
                    }
                }
                if (sig.Contains(" 1/4 "))
                {
                    foreach (var v in passTimesList.Where(r => string.IsNullOrEmpty(r.UnitDose)))
                    {
                        v.UnitDose = "0.25";
                    }
                }
            }

            return passTimesList.ToArray();
        }

        /// <summary>
        /// Returns the first space-free token wrapped in parentheses with its parentheses removed:
        /// "TAKE 1 (08:00,20:00) DAILY" gives "08:00,20:00". A parenthesised list that contains
        /// spaces is not found.
        /// </summary>
        private string GetTimesFromSig(string sig)
        {
            var stringArray = sig.Split(' ').Where(c => c.StartsWith("(") && c.EndsWith(")")).ToArray();
            if (!stringArray.Any()) return string.Empty;

            return stringArray.FirstOrDefault()?.Replace("(", "").Replace(")", "");
        }

        /// <summary>
        /// Builds the TQ1 lines for one order. pharmacyRxCode must parse as an int, because
        /// Convert.ToInt32 throws otherwise. Every line gets the same start and optional end
        /// timestamps.
        /// </summary>
        public Tq1Segment[] GetTq1Schedules(string patientcode, string pharmacyRxCode, string sig, DataTable times, bool isPrn, DateTime startTime, DateTime? endTime)
        {
            LogDebugInfo("Entering GetTq1Schedules(..)");
            List<Tq1Segment> schedules = new List<Tq1Segment>();

            int setId = 1;
            if (!string.IsNullOrEmpty(sig))
            {
                if (!isPrn)
                {
                    LogDebugInfo("Not a PRN, proceeding to build schedules.");
                    // Each pass-time group becomes one TQ1 numbered from 1, with the full SIG as
                    // its repeat pattern, which CalculateScheduleDays later reads back.
                    schedules.AddRange(GetPassTimes(Convert.ToInt32(pharmacyRxCode), times, sig).Select(pt => new Tq1Segment
                    {
                        SetID = setId++,
                        Quantity = pt.UnitDose,
                        RepeatPattern = sig,
                        ExplicitTime = pt.Times
                    }));

                    //Get the quantities out - Qty: 1^1^0^0^
                    if ((schedules.Where(i => !string.IsNullOrEmpty(i.Quantity))).Any(s => s.Quantity.Contains("^")))
                    {
                        // Once any quantity contains '^', every schedule line is rewritten,
                        // including lines whose quantity has no '^'.
                        foreach (var tq1 in schedules)
                        {
                            // A '^'-separated quantity is read as one slot per weekday: "1^^1^^^^"
                            // has equal non-empty slots at positions 1 and 3, so "{QW1,3}" is
                            // added to the repeat pattern and the quantity becomes "1".
                            if (tq1.Quantity.Contains("^"))
                            {
                                var days = "";
                                var quantityArray = tq1.Quantity.Split('^');
                                string firstQty = quantityArray.FirstOrDefault(q => !string.IsNullOrEmpty(q));
                                var allQuantitiesAreTheSame = quantityArray.Where(q => !string.IsNullOrEmpty(q)).All(qty => qty == firstQty);
                                // Slots with different quantities, such as "1^1^0^0^" where "0"
                                // differs from "1", leave that line unchanged.
                                if (!allQuantitiesAreTheSame) continue;

                                for (int i = 0; i < quantityArray.Length; i++)
                                {
                                    if (!string.IsNullOrEmpty(quantityArray[i]))
                                    { days += string.Format(",{0}", (i + 1)); }
                                }

                                days = days.Substring(1);
                                days = "{QW" + days + "}";
                                tq1.RepeatPattern = tq1.RepeatPattern + " " + days.Trim();
                                tq1.Quantity = firstQty?.Trim();
                            }
                            else
                            {
                                // A plain quantity here is treated as the day list itself:
                                // quantity "2" adds "{QW2}".
                                var days = "{QW" + tq1.Quantity + "}";
                                tq1.RepeatPattern = tq1.RepeatPattern + " " + days.Trim();
                            }
                        }
                    }
                    else //quantity doesn't contain ^
                    {
                        LogDebugInfo("Did not find any ^ symbols in Quantity (aka: UnitDose)");
                    }
                }
                else
                {
                    //PRN
                    LogDebugInfo("Identified as a PRN order. Ignoring schedules data.");
                    // A PRN order gets a single TQ1 with PRN as both repeat pattern and priority,
                    // and no explicit times, whatever the pass-time rows contain.
                    schedules.Add(new Tq1Segment()
                    {
                        SetID = 1,
                        RepeatPattern = Constants.PRN,
                        Priority = Constants.PRN
                    });
                }

                foreach (var tq1 in schedules)
                {
                    tq1.Startdatetime = startTime.ToString("yyyyMMddHHmmss");
                    if (endTime != null)
                    {
                        tq1.Enddatetime = ((DateTime)endTime).ToString("yyyyMMddHHmmss");
                    }
                }
            }
            else
            {
                LogDebugInfo("SIG is Empty or NULL: '" + sig + "'");
            }

            LogDebugInfo($"Final count of Tq1 segments created = {schedules.Count}");
            return schedules.ToArray();
        }

        /// <summary>
        /// Returns the comma-joined pass times for an RX code that contain ':' or equal PRN, or an
        /// empty string when there are none.
        /// </summary>
        protected string GetTimeString(string pharmacyRxCode, DataTable times)
        {
            string despostString = "";
            // Single quotes in the RX code are doubled so the value stays one string literal
            // inside the DataTable filter expression.
            List<string> frequencyTimes = (from DataRow row in times.Select("PharmacyRxCode = '" + (pharmacyRxCode ?? "").Replace("'", "''") + "' AND (PassTime LIKE '%:%' OR PassTime = 'PRN')")
                                           select (string)row["PassTime"]).ToList();

            if (frequencyTimes.Count > 0)
            {
                return string.Join(",", frequencyTimes);
            }

            return despostString;
        }

        #endregion

        #region Inbound Data Processing
        //Implemented for incoming messages
        protected override bool PopulateOrderData(TreatmentData newItem, ORC orcSeg, RXE rxeSeg, IStructure[] tqSegs, string eventType, IMessage msg)
        {
            // Maps an inbound RDE's ORC, RXE, TQ1 and RXR segments onto a TreatmentData item, then
            // normalises its dates, instructions, barcode and route. The result is true on every
            // path shown.
            bool retVal = true;

            newItem.AllowTypeChange = true; // RXE.10.3 should always be there, can't assume that adat is standard between facilities
            // so need to allow the pharmacists to change the med type 

            if (IsValidDateValue(orcSeg.OrderEffectiveDateTime.Time.Value))
            {
                // ORC-15 sets the start date only when it passes IsValidDateValue; later TQ1
                // handling may still replace it.
                newItem.StartDate = orcSeg.OrderEffectiveDateTime.Time.GetAsDate();
                if (TreatStartDateAsCycleDate)
                {
                    newItem.CycleStartDate = newItem.StartDate;
                }
            }

            // A discontinue order ends today. The early-end guard further down moves that end to
            // five minutes after the start whenever the start is today or later.
            if (orcSeg.OrderControl.Value == "DC")
            {
                newItem.EndDate = DateTime.Today;
                newItem.KeepOlderEndDate = true;
            }

            // For messages built by ConvertOrderDataToHl7, UniqueId is OrigRxNum and RXCode is
            // PharmacyRxCode, so the barcode starts out as the RX code.
            newItem.UniqueId = orcSeg.FillerOrderNumber.EntityIdentifier.Value;
            newItem.RXCode = rxeSeg.PrescriptionNumber.Value;
            newItem.BarCode = newItem.RXCode;
            // The null-conditional makes this null, not false, when RXE-35 is absent; only "Y"
            // gives true.
            newItem.IsControlled = (rxeSeg.ControlledSubstanceSchedule.Identifier.Value?.Equals("Y"));
            newItem.IsPRN = false;

            newItem.Prescriber = GetPrescriberName(orcSeg);
            CE gc = rxeSeg.GiveCode;
            newItem.Title = gc.Text.Value;
            if (!string.IsNullOrEmpty(gc.Identifier.Value))
            {
                newItem.NDCNumber = gc.Identifier.Value;
            }
            if (rxeSeg.PharmaceuticalSubstanceAlternativeRepetitionsUsed > 0)
            {
                newItem.GenericEquivalent = rxeSeg.GetPharmaceuticalSubstanceAlternative(0).Text.Value;
            }

            newItem.AllowScheduleCreation = true;

            // The RXE-7 instructions stay only if no TQ1 carries non-empty text instructions.
            newItem.Instructions = rxeSeg.GetProviderSAdministrationInstructions(0).Identifier.Value;
            newItem.UnitType = rxeSeg.GiveDosageForm.Identifier.Value;
            newItem.UnitSize = rxeSeg.GiveStrength.Value;
            // Strength units, when present, are appended directly after the strength with no
            // separator.
            if (rxeSeg.GiveStrengthUnits.Identifier.Value != null)
            {
                newItem.UnitSize += rxeSeg.GiveStrengthUnits.Identifier.Value;
            }

            DecodeControlledSubstanceCode(rxeSeg.ControlledSubstanceSchedule.Identifier.Value, newItem);

            // RXE-30 codes map as T to treatment, V to vital sign and A to standing order; any
            // other code leaves all three flags false.
            var orderCode = rxeSeg.PharmacyOrderType.Value;
            newItem.IsTreatment = (orderCode == "T");
            newItem.IsVitalSign = (orderCode == "V");
            newItem.IsStandingOrder = (orderCode == "A");

            var diags = GetDiagnosisFromMessage(msg);

            if (diags.Length > 0)
            {
                newItem.Diagnosis = string.Join(", ", diags);
            }
            newItem.DiagnosisCode = GetDiagnosisCode(msg);

            List<string> instructionsFromTQ1 = new List<string>();

            ApplyStartDateFromTQ1(newItem, tqSegs, false);

            // With exactly one TQ1, schedules go straight onto the item and its PRN flag becomes
            // the item's.
            if (tqSegs.Length == 1)
            {
                TQ1 tqSeg = (TQ1)tqSegs[0];
                instructionsFromTQ1.Add(tqSeg.TextInstruction.Value);
                AppendSchedule(newItem, null, tqSeg, out bool prn);
                newItem.IsPRN = prn;
                if (tqSeg.EndDateTime.Time.Value != null)
                {
                    newItem.EndDate = tqSeg.EndDateTime.Time.GetAsDate();
                }

                // TQ1 timestamps that start with "00" are treated as absent, and the TQ1 start
                // replaces the item start only when the item start falls before the early-year
                // cutoff.
                if (tqSeg.StartDateTime.Time.Value != null && !tqSeg.StartDateTime.Time.Value.StartsWith("00"))
                {
                    if (newItem.StartDate < new DateTime(1990, 1, 1))
                    {
                        newItem.StartDate = tqSeg.StartDateTime.Time.GetAsDate();
                    }
                }
            }
            else
            {
                // With zero or several TQ1 segments, each one becomes a split that carries its own
                // schedules, instructions, dates and PRN flag.
                DateTime latestEndDate = DateTime.MinValue;
                foreach (IStructure tq in tqSegs)
                {
                    var tqSeg = (TQ1)tq;
                    var split = newItem.Splits.CreateNew();
                    // SeqNo is taken before the split is added, so the splits are numbered 1, 2,
                    // 3… with UniqueIds SPLIT_1, SPLIT_2, SPLIT_3.
                    split.SeqNo = newItem.Splits.Count + 1;
                    split.UniqueId = "SPLIT_" + split.SeqNo;
                    split.Instructions = tqSeg.TextInstruction.Value;

                    // A split keeps its own start date only when it differs from the item's start
                    // date.
                    if (tqSeg.StartDateTime.Time.Value != null && !tqSeg.StartDateTime.Time.Value.StartsWith("00"))
                    {
                        if (tqSeg.StartDateTime.Time.GetAsDate() != newItem.StartDate)
                        {
                            split.StartDate = tqSeg.StartDateTime.Time.GetAsDate();
                        }
                    }

                    instructionsFromTQ1.Add(tqSeg.TextInstruction.Value);
                    AppendSchedule(newItem, split, tqSeg, out bool prn);
                    split.IsPRN = prn;
                    // The item end becomes the latest split end: ends on the 5th and the 12th give
                    // the 12th.
                    if (tqSeg.EndDateTime.Time.Value != null)
                    {
                        var newVal = tqSeg.EndDateTime.Time.GetAsDate();
                        latestEndDate = (newVal > latestEndDate ? newVal : latestEndDate);
                        split.EndDate = newVal;
                    }
                    else
                    {
                        // An open-ended split pins the running maximum at MaxValue, so the item's
                        // own end date is kept and that split inherits it.
                        latestEndDate = DateTime.MaxValue;
                        split.EndDate = newItem.EndDate;
                    }
                    newItem.Splits.Add(split);
                }
                if (latestEndDate > DateTime.MinValue && latestEndDate < DateTime.MaxValue)
                    newItem.EndDate = latestEndDate;
            }

            // Text instructions from TQ1 win over RXE-7 when any is non-empty. Several are
            // numbered on separate lines, "(1) a\r\n(2) b", and empty entries still take a number.
            if ((instructionsFromTQ1.FirstOrDefault(s => !string.IsNullOrEmpty(s))) != null)
            {
                if (instructionsFromTQ1.Count == 1)
                {
                    newItem.Instructions = instructionsFromTQ1[0];
                }
                else if (instructionsFromTQ1.Count > 1)
                {
                    newItem.Instructions = "";
                    for (int i = 0; i < instructionsFromTQ1.Count; i++)
                    {
                        newItem.Instructions +=
                            (string.IsNullOrEmpty(newItem.Instructions) ? "" : "\r\n") + string.Format("({0}) {1}", i + 1, instructionsFromTQ1[i]);
                    }
                }
            }


            // An implausibly early start keeps its value but sets the cycle start to today.
            if (newItem.StartDate.Year < 1990)
            {
                newItem.CycleStartDate = System.DateTime.Today; ;
            }
            else if (newItem.StartDate > System.DateTime.Today.AddDays(1) && IgnoreFutureStart)
            {
                // Because && binds before ||, this reads (RenewalsOnly and OldRXCode present) or
                // not RenewalsOnly, so with RenewalsOnly set only renewals have a future start
                // pulled back to today.
                if (IgnoreFutureStartRenewalsOnly && !string.IsNullOrEmpty(newItem.OldRXCode) || !IgnoreFutureStartRenewalsOnly)
                {
                    newItem.StartDate = DateTime.Today;
                    if (newItem.CycleStartDate != null && newItem.CycleStartDate > DateTime.Today.AddDays(1))
                    {
                        newItem.CycleStartDate = DateTime.Today;
                    }
                }
            }

            // Ensures a positive interval: an end at or before the start becomes start plus five
            // minutes.
            if (newItem.EndDate <= newItem.StartDate)
            {
                newItem.EndDate = newItem.StartDate.AddMinutes(5);
            }

            // The whole barcode is replaced by the first match: pattern \d{6} on "RX1234567" gives
            // "123456". When nothing matches, the barcode is left as it is.
            if (!string.IsNullOrWhiteSpace(BarCodeRegEx))
            {
                if (!string.IsNullOrEmpty(newItem.BarCode))
                {
                    var match = Regex.Match(newItem.BarCode, BarCodeRegEx);
                    if (match != null && match.Success)
                    {
                        newItem.BarCode = match.Value;
                    }
                }
            }

            if (IgnoreOldRXNumbers)
            {
                newItem.PreventOldRxProcessing = true;
            }

            // The route is taken from the RXR text component, where ConvertOrderDataToHl7 places
            // the converted route.
            RXR rxr = FindFirstSegment<RXR>(msg, "RXR");
            if (!string.IsNullOrEmpty(rxr?.Route?.Text.Value))
            {
                newItem.Route = rxr.Route.Text.Value;
            }

            return retVal;
        }


        /// <summary>
        /// Builds one schedule template from a TQ1's quantity and repeat pattern, then clones it
        /// once per admin time into the split's schedule list, or the item's when newSplit is null.
        /// Every clone shares the same day settings.
        /// </summary>
        private void AppendSchedule(TreatmentData newItem, SplitData newSplit, TQ1 tqSeg, out bool isPrn)
        {
            ScheduleData baseSchedule = newItem.Schedules.CreateNew();
            // The dose is parsed with the invariant culture, so "0.5" reads as one half under any
            // locale; a value such as "1/2" makes decimal.Parse throw.
            if (!string.IsNullOrEmpty(tqSeg.Quantity.Quantity.Value))
            { baseSchedule.Dosage = decimal.Parse(tqSeg.Quantity.Quantity.Value, System.Globalization.CultureInfo.InvariantCulture); } // parses the value of the numer of PO meds to take

            string rptPattern = ((tqSeg.GetRepeatPattern(0).RepeatPatternCode.Identifier.Value) ?? "");

            // Day rules are worked out against the split's start date when it has one, otherwise
            // the item's start date.
            CalculateScheduleDays(rptPattern, baseSchedule, newSplit?.StartDate ?? newItem.StartDate, out isPrn);

            // Pass time is stored in the TQ1-4

            if (tqSeg.ExplicitTimeRepetitionsUsed > 0)
            {
                List<string> badTimes = new List<string>();

                ScheduleDataList sdl = newSplit?.Schedules ?? newItem.Schedules;

                foreach (TM explicitTime in tqSeg.GetExplicitTime())
                {
                    // Time tokens are first expanded through the custom time codes, so one named
                    // code can add several times.
                    string[] vals = GetAllTimeValues(explicitTime.Value);
                    foreach (string sdTime in vals)
                    {
                        string error = "";
                        DateTime? endTime = null;
                        DateTime? adminTime = ProviderUtils.CalculateAdminTime(sdTime, ref error, ref endTime);

                        // Tokens that neither parse as a time nor produce an error message are
                        // dropped without a schedule line.
                        if (adminTime != null || error.Length > 0)
                        {
                            var newTimeCode = baseSchedule.Clone();
                            newTimeCode.TimeCode = sdTime;
                            if (adminTime != null)
                            {
                                newTimeCode.TimeOfDay = (DateTime)adminTime; //yyyy-MM-dd HH:mm:ss.fff
                                newTimeCode.TimeOfDayEnd = endTime;
                            }
                            if (error.Length > 0)
                            {
                                // An error token that ApplyAdminTimeFlag accepts is treated as a
                                // flag on the item and adds no schedule line. Any other error
                                // token is collected as bad and gets a critical issue.
                                if (!ProviderUtils.ApplyAdminTimeFlag(sdTime, newItem, ref isPrn))
                                {
                                    badTimes.Add(sdTime);
                                    newTimeCode.ValidationIssues.AddIssue(ValidationIssueLevel.Critical, error);
                                    Trace(5, "Admin Time '" + sdTime + "' Invalid!");
                                    if (SupportCommonTimes)
                                    {
                                        sdl.Add(newTimeCode); //Spare it (for one line)
                                    }
                                }
                            }
                            else
                            {
                                sdl.Add(newTimeCode);
                            }
                        }
                    }
                }
                // Bad times that remain after cleanup are reported once as a warning on the split,
                // or on the item when there is no split.
                ProviderUtils.CleanInvalidAdminTimes(badTimes);
                if (badTimes.Count > 0)
                {
                    (newSplit ?? (DataItemBase)newItem).ValidationIssues.AddIssue(ValidationIssueLevel.Warning, "Unrecognized Admin Times Specified: " + string.Join(",", badTimes.ToArray()));
                }
            }
        }

        /// <summary>
        /// Converts weekday tokens to day numbers with Sunday as 1: "MON","WED" gives [2,4]. Full
        /// names are tried first, and three-letter forms only when no full name matched at all.
        /// </summary>
        private int[] GetDayNumber(string[] hoaCodes)
        {
            List<int> days = new List<int>();

            var daysofweek = new List<string> { "SUNDAY", "MONDAY", "TUESDAY", "WEDNESDAY", "THURSDAY", "FRIDAY", "SATURDAY" };

            var acceptedTerms = hoaCodes.Select(li => daysofweek.FirstOrDefault(c => c.Equals(li, StringComparison.OrdinalIgnoreCase))).Where(cclist => cclist != null).ToList();

            if (acceptedTerms.Count == 0)
            {
                daysofweek = new List<string> { "SUN", "MON", "TUE", "WED", "THU", "FRI", "SAT" };
                acceptedTerms = hoaCodes.Select(li => daysofweek.FirstOrDefault(c => c.Equals(li, StringComparison.OrdinalIgnoreCase))).Where(cclist => cclist != null).ToList();
            }

            if (acceptedTerms.Count > 0)
            {
                days.AddRange(acceptedTerms.Select(i => daysofweek.IndexOf(i) + 1));
            }

            return days.ToArray();
        }

        /// <summary>
        /// Reads a TQ1 repeat pattern into day rules on schedData and reports PRN through prn. The
        /// schedule starts as daily, and the first rule that matches each token then narrows it.
        /// </summary>
        private void CalculateScheduleDays(string rptPattern, ScheduleData schedData, DateTime startDate, out bool prn)
        {
            List<string> codes = new List<string>();
            List<string> accepted = new List<string>();
            // An embedded "{Q…}" code is cut out before commas become separators, so its day list
            // survives: "TAB DAILY {QW1,3}" yields the code "QW1,3" and the remaining text "TAB
            // DAILY ".
            if (rptPattern.Contains("{Q"))
            {
                string qInstructions = rptPattern.Split(new[] { "{Q" }, StringSplitOptions.RemoveEmptyEntries)[1];
                qInstructions = "Q" + qInstructions.Split('}')[0];
                rptPattern = rptPattern.Replace("{" + qInstructions + "}", "");
                qInstructions = qInstructions.Replace("{", "").Replace("}", "");
                codes.Add(qInstructions);
            }

            // Brackets, parentheses and commas become spaces, so a Q code written without braces
            // in the pattern text is broken at its commas.
            codes.AddRange(rptPattern.Replace("[", " ").Replace("]", " ").Replace("(", " ").Replace(")", " ").Replace(",", " ").Split(' '));
            schedData.Daily = true;
            prn = false;

            foreach (string codeToCheck in codes)
            {
                // "AS DIRECTED" is tested on the whole pattern, so when it is present every token
                // sets prn and is marked accepted.
                if (codeToCheck == Constants.PRN || rptPattern.Contains("AS DIRECTED"))
                {
                    prn = true;
                    accepted.Add(codeToCheck);
                }

                // Frequency tokens handled by ProviderUtils.CalculateAdminFrequency skip the
                // day-pattern checks below.
                if (!ProviderUtils.CalculateAdminFrequency(codeToCheck, schedData))
                {
                    // A daily token ends processing at once, so tokens after it are never
                    // examined.
                    if (codeToCheck.Equals(Constants.DY) || codeToCheck.Equals(Constants.DAILY))
                    {
                        schedData.Daily = true;
                        accepted.Add(codeToCheck);
                        return;
                    }

                    if (Regex.IsMatch(codeToCheck, "^QW[1-7]$", RegexOptions.IgnoreCase))
                    {
                        //QW[1-7] - Specific day one week apart
                        int day = int.Parse(codeToCheck[2].ToString());
                        SelectDayInSchedule(schedData, day, true);
                        accepted.Add(codeToCheck);
                    }
                    else if (Regex.IsMatch(codeToCheck, "^Q[0-9]+W[1-7]$", RegexOptions.IgnoreCase)) //Qndwd
                    {
                        //Qndwd - Specific Day Every n Weeks
                        int weeks = int.Parse(codeToCheck.Substring(1, codeToCheck.IndexOf('W') - 1));

                        // For Q<n>W<d> with Sunday as day 1, "Q2W3" gives weeks 2 and day 3
                        // (Tuesday). The delay is the number of days to the first Tuesday on or
                        // after the start, and the schedule repeats every 14 days.
                        int d = int.Parse(codeToCheck.Substring(codeToCheck.Length - 1));
                        //find next day = d to start
                        for (int i = 0; i <= 7; i++)
                        {
                            if ((int)startDate.AddDays(i).DayOfWeek == (d - 1))
                            {
                                schedData.InitialDelayDays = i;
                                break;
                            }
                        }

                        schedData.EveryNDays = weeks * 7;
                        accepted.Add(codeToCheck);
                    }
                    else if (Regex.IsMatch(codeToCheck, "^QW[0-1;A-Z]{7}$", RegexOptions.IgnoreCase)) // t = 'QWxxxxxxx';
                    {
                        //QW - Schedule Specified Weeks
                        var codeChars = codeToCheck.Substring(codeToCheck.Length - 7).ToCharArray();
                        // A seven-character mask selects weekdays from Sunday: "QW1010100" turns
                        // on Sunday, Tuesday and Thursday; any character other than '0' counts as
                        // selected.
                        var currWeek = 1;
                        if (currWeek == 1)
                        {
                            for (int i = 0; i < codeChars.Length; i++)
                            {
                                SelectDayInSchedule(schedData, i + 1, (codeChars[i] != '0'));
                            }
                        }
                        else
                        {
                            schedData.EveryNDays = currWeek * 7;
                        }
                        accepted.Add(codeToCheck);
                    }
                    else if (Regex.IsMatch(codeToCheck, "^QW[1-7],[1-7]", RegexOptions.IgnoreCase)) //t= 'QW2,4,6';
                    {
                        //QW - Select Days
                        schedData.Sunday = false;
                        schedData.Monday = false;
                        schedData.Tuesday = false;
                        schedData.Wednesday = false;
                        schedData.Thursday = false;
                        schedData.Friday = false;
                        schedData.Saturday = false;
                        // For a list such as "QW2,4,6", all days are cleared above and only
                        // Monday, Wednesday and Friday are turned on.
                        foreach (string daystr in codeToCheck.Substring(codeToCheck.IndexOf('W') + 1).Split(','))
                        {
                            int d = int.Parse(daystr);
                            SelectDayInSchedule(schedData, d, true);
                        }
                        accepted.Add(codeToCheck);
                    }
                    else if (Regex.IsMatch(codeToCheck, "^QM[0-9]+", RegexOptions.IgnoreCase))
                    {
                        //QM - Days of Month
                        var days = new List<int>();
                        // "QM1,15" sets DaysOfMonth to [1,15], and parts that are not numbers are
                        // skipped.
                        foreach (string daystr in codeToCheck.Substring(codeToCheck.IndexOf('M') + 1).Split(','))
                        {
                            int d;
                            if (int.TryParse(daystr, out d))
                            {
                                days.Add(d);
                            }
                        }
                        schedData.DaysOfMonth = days.ToArray();
                        accepted.Add(codeToCheck);
                    }
                    else if (Regex.IsMatch(codeToCheck, "^Q[0-9]+M[0-9]+$", RegexOptions.IgnoreCase))
                    {
                        //Day Monthly Repeating Pattern
                        int iMonths = int.Parse(codeToCheck.Substring(1, codeToCheck.IndexOf('M') - 1));
                        // "Q1M15" delays to the next 15th of the month within 32 days and then
                        // repeats every 30 days, scaled by the month count.
                        int day = int.Parse(codeToCheck.Substring(codeToCheck.IndexOf('M') + 1));
                        for (int i = 0; i <= 32; i++)
                        {
                            if (startDate.AddDays(i).Day == day)
                            {
                                schedData.InitialDelayDays = i;
                                break;
                            }
                        }
                        schedData.EveryNDays = iMonths * 30;
                        accepted.Add(codeToCheck);
                    }
                    else if (codeToCheck.Equals(Constants.WEEKLY) || codeToCheck.Equals(Constants.WEEK))
                    {
                        // A bare WEEKLY/WEEK token picks weekdays named anywhere in the pattern,
                        // unless a QW code was already accepted.
                        if (!accepted.Any(p => p.StartsWith("QW")))
                        {
                            foreach (int d in GetDayNumber(codes.ToArray()))
                            {
                                SelectDayInSchedule(schedData, d, true);
                            }
                            accepted.Add(codeToCheck);
                        }
                    }
                    else if (codeToCheck.Equals(Constants.MONTH) || codeToCheck.Equals(Constants.MONTHLY))
                    {
                        // MONTH/MONTHLY means every 30 days unless a QM code was already accepted.
                        if (!accepted.Any(p => p.StartsWith("QM")))
                        {
                            schedData.EveryNDays = 30;
                            accepted.Add(codeToCheck);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits a comma-separated time list, skips blank entries and replaces each entry that
        /// names a custom time code with that code's times; other entries pass through unchanged.
        /// </summary>
        private string[] GetAllTimeValues(string rawValues)
        {
            List<string> vals = new List<string>();
            // Reading the property here triggers the lazy load of the custom codes before the
            // lookup.
            _customTimeCodes = CustomTimeCodes;
            foreach (string val in rawValues.Split(','))
            {
                if (val.Trim() != "")
                {
                    TimeCode tc = null;
                    if (_customTimeCodes != null)
                    {
                        tc = CustomTimeCodes[val];
                    }

                    if (tc != null)
                    {
                        vals.AddRange(tc.TimesOfDay);
                    }
                    else
                    {
                        vals.Add(val);
                    }
                }
            }

            return vals.ToArray();
        }

        /// <summary>
        /// Deletes Hl7_* message logs in the top level of the log directory whose last write is
        /// more than seven days old. A file that cannot be read or deleted is traced and skipped.
        /// </summary>
        private void ClearOutOldLogFiles()
        {
            foreach (var file in Directory.GetFiles(ActivityLog.LogDirectory, "Hl7_*", SearchOption.TopDirectoryOnly))
            {
                try
                {
                    var info = new FileInfo(file);
                    if ((DateTime.Now - info.LastWriteTime).TotalDays > 7)
                    {
                        File.Delete(file);
                    }
                }
                catch (Exception ex)
                {
                    Trace(ActivityLog.TraceAll, ex.Message);
                }
            }
        }
        /// <summary>
        /// Exact, case-sensitive name mapping for a few source route names; any other route is
        /// passed through unchanged.
        /// </summary>
        private string KrollRouteToGalsanexRouteConverter(string krollRoute)
        {
            switch (krollRoute)
            {
                case "Inhalation":
                    return "RespiratoryInhale";

                case "Intraocular":
                    return "Ophthalmic";

                case "Ophthalmic (Eye)":
                    return "Ophthalmic";

                case "Otic (Ear)":
                    return "Otic";
                default:
                    return krollRoute;
            }
        }
        #endregion

        /// <summary>
        /// Writes only when LogDebugInformation is on, at the all-trace level.
        /// </summary>
        private void LogDebugInfo(string value)
        {
            if (LogDebugInformation)
            {
                ActivityLog.Trace(ActivityLog.TraceAll, value);
            }
        }
        #endregion
    }
}
