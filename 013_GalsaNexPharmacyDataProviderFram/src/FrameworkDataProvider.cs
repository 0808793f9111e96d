/*
 * Reads patients, medication orders and literal orders for one facility from a FrameworkLTC
 * database through a FrameworkServer, and turns them into the interface's XML patient and
 * treatment lists. Every setting lives as a string in ConfigData and is read again through a
 * property on each access: flags are stored as "Y"/"N" and lists are joined with '|'.
 * GetTreatments collapses the raw order rows to one row per order, then rebuilds splits and
 * admin-time schedules from the repeated rows. It settles reorder-versus-batch conflicts through
 * two dictionaries keyed by UniqueId, and then appends literal orders. The server, categories, sig
 * codes, diagnosis codes and drug inventory are cached in fields after first use, and Reset clears
 * only the server and the categories. On the upload side only reorders are accepted, through
 * InsertReorder.
 */
#region -- Imports --
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Xml;

using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Commands;
#endregion

namespace GalsaNex.Pharmacy.DataProvider.FrameworkLTC
{
    public class FrameworkDataProvider : IInteractiveDataProvider, IUploadDataProvider
    {
        /// <summary>
        /// Built on first read of Server from the current database and FrameworkDirect settings.
        /// Reset sets it back to null so the next read rebuilds it with whatever settings are
        /// current then.
        /// </summary>
        private FrameworkServer _server = null;
        /// <summary>
        /// Created on the first read of IDataProvider.ConfigurationPanel and kept for the
        /// provider's lifetime; Reset does not clear it.
        /// </summary>
        private ConfigurationPanel _configPanel = null;

        /// <summary>
        /// Backing store for every setting property below; it is created lazily by Config and
        /// handed this provider.
        /// </summary>
        private ConfigData _configData = null;
        /// <summary>
        /// Code-to-translation table used by CalculateSigCode. The SigCodes getter reloads it
        /// whenever it is null or empty, so a source with no codes is queried again on every
        /// access.
        /// </summary>
        private Dictionary<string, SigCode> _sigCodes = null;
        /// <summary>
        /// MCID-to-name map filled on the first LookupDiagnosisCode call. If loading throws, it
        /// stays as the partly filled or empty dictionary and is not reloaded.
        /// </summary>
        private Dictionary<string, string> _diagnosisCodes = null;
        /// <summary>
        /// NDC-to-DrugInfo map from the pharmacy inventory, consulted only when LoadNDCDataFromDB
        /// is off. Reset does not clear it.
        /// </summary>
        private Dictionary<string, DrugInfo> _drugData = null;
        /// <summary>
        /// Manual category settings read from the CategoryList config node; Reset clears them so
        /// they are re-read on next use.
        /// </summary>
        private CategoryConfigList _categories = null;

        #region -- Properties --
        public FrameworkServer Server
        {
            get
            {
                // The connection string and URL are fixed when the object is built. A later change
                // to DatabaseServer, DatabaseUser, DatabasePassword or the FrameworkDirect
                // settings takes effect only after Reset, or after a new server is assigned.
                if (_server == null)
                {
                    Trace(1, "Initializing FrameworkServer Object...");

                    _server = new FrameworkServer();
                    _server.DBConnectionString = string.Format("Server={0};user id={1};password={2};persist security info=False;Application Name=GalsaNex Interface;",
                        DatabaseServer, DatabaseUser, DatabasePassword);
                    _server.FrameworkDirectURL = FrameworkDirectUNCPath;
                    _server.InterfaceVersion = FrameworkDirectVersion;

                    Trace(1, "FrameworkServer Object Initialized.");
                }

                return _server;
            }
            // Assigning a server object applies the current connection settings to it. Assigning
            // null lets the getter build a fresh server on the next read.
            set
            {
                Trace(1, "Initializing FrameworkServer Object...");

                _server = value;

                if (value != null)
                {
                    _server.DBConnectionString = string.Format("Server={0};user id={1};password={2};persist security info=False;Application Name=GalsaNex Interface;",
                        DatabaseServer, DatabaseUser, DatabasePassword);
                    _server.FrameworkDirectURL = FrameworkDirectUNCPath;
                    _server.InterfaceVersion = FrameworkDirectVersion;

                    Trace(1, "FrameworkServer Object Initialized.");
                }
            }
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

        public CategoryConfigList CategoryList
        {
            get
            {
                if (_categories == null)
                {
                    // Wraps the CategoryList node of the configuration; the wrapper is cached
                    // until Reset.
                    _categories = new CategoryConfigList(Config.GetNode("CategoryList", true));
                }

                return _categories;
            }
        }
        #endregion

        #region -- Events --
        public event TraceMessageEventHandler TraceMessage;

        #endregion

        #region -- IDataProvider Members --

        /// <summary>
        /// Always returns true, whatever lastCheckTime is, so a caller polling with this check
        /// fetches data on every cycle.
        /// </summary>
        public bool IsNewDataAvailable(System.DateTime lastCheckTime)
        {
            return true;
        }

        /// <summary>
        /// The comparison goes through ToUpper, so "GetPatientList" and "GETPATIENTLIST" both
        /// match; ActionName must not be null. Unknown names fall to the default and return false.
        /// </summary>
        public bool IsActionSupported(string ActionName)
        {
            switch (ActionName.ToUpper())
            {
                case "GETPHARMACYLIST": return true;
                case "GETALCLIST": return true;
                case "GETPATIENTLIST": return true;
                // Listed as false so callers do not invoke GetActiveRefillOrders, which throws
                // NotSupportedException.
                case "GETACTIVEREFILLORDERS": return false;
                default:
                    return false;
            }
        }


        /// <summary>
        /// Nulling the server makes the next Server read rebuild it from the current settings. The
        /// config, sig codes, diagnosis codes, drug data and panel stay cached.
        /// </summary>
        public void Reset()
        {
            _server = null;
            _categories = null;
        }


        /// <summary>
        /// Returns defaultValue only for DBNull; otherwise it unboxes with a direct cast. T must
        /// therefore match the column's stored type exactly: an int column read as decimal, or a
        /// decimal column read as int, throws InvalidCastException. A DateTime value unboxes to
        /// DateTime? without trouble. A column name the table lacks throws from the DataRow
        /// indexer.
        /// </summary>
        private T GetRowData<T>(DataRow row, string fieldName, T defaultValue)
        {
            if (row[fieldName] is DBNull)
                return defaultValue;

            else
                return (T)row[fieldName];
        }


        /// <summary>
        /// alcId is passed straight to PatientListFromDB as the facility id, and only the first
        /// table of the result is read.
        /// </summary>
        public string GetPatientList(string alcId)
        {
            // 
            // For FRAMEWORKLTC, alcId will equate to "FacID"
            //


            DataSet patientListDS = Server.PatientListFromDB(alcId);

            PatientDataList plist = new PatientDataList();

            foreach (DataRow row in patientListDS.Tables[0].Rows)
            {
                // Each row yields exactly one list entry: the fully mapped record, or, if any read
                // throws, the partly filled record with an error issue.
                PatientData pd = plist.CreateNew();

                try
                {
                    pd.PatientID = GetRowData<string>(row, "PatID", "");
                    // A null birth date becomes 1900-01-01 rather than being left unset.
                    pd.DOB = GetRowData<DateTime>(row, "BirthDate", DateTime.Parse("01/01/1900"));
                    pd.FirstName = GetRowData<string>(row, "PatFName", "");
                    pd.Gender = GetRowData<string>(row, "Sex", "M");
                    pd.LastName = GetRowData<string>(row, "PatLName", "");
                    // The nickname is filled from the same first-name column as FirstName.
                    pd.Nickname = GetRowData<string>(row, "PatFName", "");
                    pd.Room = GetRowData<string>(row, "Room", "");
                    pd.AdminDate = GetRowData<DateTime>(row, "AdmDate", DateTime.Parse("01/01/1900"));
                    pd.DepartureDate = GetRowData<DateTime?>(row, "DischargeDt", null);
                    pd.Allergies = GetRowData<string>(row, "Allergy", "");
                    pd.Diagnosis = GetRowData<string>(row, "MedCond", "");
                    // The SSN column value is stored as read, or null when the column is DBNull.
                    pd.SSNLast4 = GetRowData<string>(row, "SSN", null);

                    // Physician is set only when the last name is present, as "Last, First". A
                    // null first name gives a value ending in ", ".
                    if (GetRowData<string>(row, "PhLName", null) != null)
                        pd.Physician = GetRowData<string>(row, "PhLName", "") + ", " + GetRowData<string>(row, "PhFName", "");

                    // A missing status defaults to "A", so the patient stays active. Any other
                    // value, for example "D", clears IsActive.
                    if (GetRowData<string>(row, "PatStatus", "A") != "A")
                        pd.IsActive = false;

                    // Both checks only clear IsActive and never set it, so either condition alone
                    // makes the patient inactive.
                    if (GetRowData<bool>(row, "PsuedoPatient", false))
                        pd.IsActive = false;

                    plist.Add(pd);
                }
                catch (Exception ex)
                {
                    // Fields assigned before the failing read keep their values, so the entry
                    // carries partial data plus the error.
                    pd.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Unable to process: " + ex.GetType().Name + ": " + ex.Message);
                    plist.Add(pd);
                }
            }

            return plist.ToXMLString();
        }


        public string GetActiveRefillOrders(string alcId)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Returns the order list for one patient as XML. Each reorder or batch order becomes one
        /// TreatmentData with splits and schedules; conflicts between records that share a UniqueId
        /// are resolved in row order, and literal orders are appended at the end.
        /// </summary>
        public string GetTreatments(string alcId, string patientId)
        {
            // Setup the replacements dictionary - this will store the "old" treatments that got
            // replaced by a later order.  We'll need to compare any combos against the "Obsoleted" stuff
            Dictionary<string, TreatmentData> treatmentsReplaced = new Dictionary<string, TreatmentData>();
            // Keyed by UniqueId, it holds the batch record currently standing in for a replaced
            // reorder, so that when several batches match one reorder the one with the highest
            // RxNo wins.
            Dictionary<string, TreatmentData> treatmentsFulfilled = new Dictionary<string, TreatmentData>();

            // Set a max treatment age - we're going to start by only brining in treatments that are less than 30 days old.  
            DateTime startDate = DateTime.Today.AddDays(-30);

            //
            // Retrieve Patient Order List from FrameworkLTC
            // from RO and Rx tables
            //
            Trace(2, "Retrieving Treatments for Patient '" + patientId + "'...");
            // The 30-day startDate and the NDC flag are passed to the server query; which rows
            // come back is decided there, not here.
            DataSet ds = Server.PatientOrderListFromDB(alcId, patientId, LoadNDCDataFromDB, startDate);
            Trace(3, "Treatment Data Returned.");

            //
            // Setup our List to return
            //
            TreatmentDataList tdList = new TreatmentDataList();

            // Unfiltered copy of every row. It is kept whole so the per-order lookups below can
            // still see the split and admin-time rows that the next call drops.
            List<DataRow> uniqueBatchOrders = GetFilteredRows(ds.Tables[0]);

            // With tableName null no field filters apply; unique=true keeps the first row per
            // TABLE_NAME_PatID_RoNo_RxBatch. For example, an order with splits 1 and 2 and times
            // 08:00 and 20:00 returns four rows, and only the first of them drives this loop.
            foreach (DataRow row in GetFilteredRows(uniqueBatchOrders, null, null, null, null, null, null, true))
            {
                TreatmentData td = tdList.CreateNew();

                // Copied onto every treatment so TreatmentData can consult it without the
                // provider.
                td.DoNotFlipSupplyOrders = DoNotFlipSupplyOrders;

                try
                {
                    // Re-read from config for each order. When the setting is empty the array is
                    // [""], which is why the CCID test below also requires ccid != "".
                    string[] vitalSignCCIDs = VitalCCIDs;

                    int roNo = GetRowData<int>(row, "RoNo", 0);
                    int rxNo = GetRowData<int>(row, "RxNo", 0);
                    string rxBatch = GetRowData<string>(row, "RxBatch", "");
                    string transType = GetRowData<string>(row, "TransType", "");
                    bool profileOnly = GetRowData<bool>(row, "ProfileOnly", false);

                    // The id is PatID_RoNo, for example "P1_1234", with neither table name nor
                    // batch in it. A reorder row and a batch row for the same RoNo therefore share
                    // a UniqueId, and that sharing is what the replacement logic below relies on.
                    td.UniqueId = GetRowData<string>(row, "PatID", "") + "_" + GetRowData<int>(row, "RoNo", 0).ToString();
                    td.UniqueIdDescription = "PatID:" + patientId + ";RoNo:" + roNo.ToString() + ";Label:" + GetRowData<string>(row, "DrugLabelName", "");

                    // Only a TABLE_NAME of "RXS" (in any case) marks a batch record; any other
                    // value, or none, is treated as a reorder.
                    string tableName = GetRowData<string>(row, "TABLE_NAME", "Reorders");
                    bool isRxBatch = (tableName.ToUpper() == "RXS");

                    // RxBatch Specific and/or Display Table Code
                    Trace(3, "Adding " + (isRxBatch ? "Batch" : "Reorder") + " '" + td.UniqueId + "'...");
                    td.BrandNameEquivalent = GetRowData<string>(row, "DispFor", "");
                    td.Title = GetRowData<string>(row, "DrugLabelName", "");
                    // UpdatedDate starts as the last fill date, or 1900-01-01 when there is none;
                    // LastModifiedOn may override it below.
                    td.UpdatedDate = GetRowData<DateTime>(row, "LastFillDt", DateTime.Parse("01/01/1900"));
                    // A missing OrigDt falls back to the UpdatedDate set on the line above.
                    td.StartDate = GetRowData<DateTime>(row, "OrigDt", td.UpdatedDate ?? DateTime.Today);
                    // RxType "P" means PRN and "S" means supply; a missing value counts as "C",
                    // which sets neither flag.
                    td.IsPRN = (GetRowData<string>(row, "RxType", "C") == "P");
                    td.IsSupply = (GetRowData<string>(row, "RxType", "C") == "S");
                    td.RXCode = GetRowData<int>(row, "RxNo", 0).ToString();
                    // The column is read as decimal and the cast to int? truncates it, so 2.5
                    // becomes 2; when comparison is off the value stays null.
                    td.TimesPerDay = (CompareTimesPerDayValue ? (int?)GetRowData<decimal>(row, "TimesPerDay", 0) : null);
                    td.OriginalDate = GetRowData<DateTime?>(row, "OrigDt", default(DateTime?));
                    td.Prescriber = GetRowData<string>(row, "PhName", null);
                    td.IsTreatment = GetRowData<bool>(row, "TreatmentRx", false);
                    td.AllowRXMatch = AllowRXMatch;

                    // LastModifiedOn replaces UpdatedDate only when present; a DBNull yields
                    // DateTime(0), whose Ticks are 0, so the fill-date value stands.
                    if (GetRowData<DateTime>(row, "LastModifiedOn", new DateTime(0)).Ticks > 0)
                        td.UpdatedDate = GetRowData<DateTime>(row, "LastModifiedOn", new DateTime(0));

                    // if we're only accessing treatments for the profile, then we don't want the LastFillDate
                    if (!profileOnly)
                    {
                        // The same zero-tick default keeps LastFillDate unset when the column is
                        // null.
                        if (GetRowData<DateTime>(row, "LastFillDt", new DateTime(0)).Ticks > 0)
                            td.LastFillDate = GetRowData<DateTime>(row, "LastFillDt", new DateTime(0));
                    }

                    DateTime cutoffDate = GetRowData<DateTime>(row, "CutoffDt", DateTime.Parse("01/01/1900"));

                    // Only a cutoff after 1900-01-01 sets EndDate, so a missing CutoffDt leaves
                    // EndDate at whatever TreatmentData starts with.
                    if (cutoffDate > DateTime.Parse("1900-01-01"))
                        td.EndDate = cutoffDate;

                    string mcNDC = GetRowData<string>(row, "NDC", "").Trim();
                    // The row is passed along so that, in DB mode, dosage form, strength and DEA
                    // class are read from the same row's columns.
                    DrugInfo ndcInfo = LookupNDCData(mcNDC, row);
                    if (mcNDC != "" && ndcInfo != null)
                    {
                        td.UnitType = ndcInfo.DosageForm;
                        td.UnitSize = ndcInfo.Strength;
                        td.IsControlled = ndcInfo.IsControlled;
                        td.NDCNumber = mcNDC;
                        td.DEAClassNumber = ndcInfo.DEAClassNumber;
                    }
                    else
                    {
                        // If we couldn't find a matching NDC code, we'll apply a warning
                        td.ValidationIssues.AddIssue(ValidationIssueLevel.Informational, "NDC Code not Found.");

                        // ... and if we couldn't, we'll attempt to calculate it from the description
                        this.CalculateDrugUnitAndDosage(td);
                    }

                    // Determine if the MedConID in record indicates Vital Sign Entry
                    string ccid = GetRowData<string>(row, "CCID", "");
                    // CCIDs are matched exactly and case-sensitively against the '|'-separated
                    // VitalSignCCIDs setting.
                    if (ccid != "" && Array.IndexOf(vitalSignCCIDs, ccid) >= 0)
                    {
                        td.IsVitalSign = true;
                    }

                    if (ImportDrugDiagnosis)
                    {
                        string mcid = GetRowData<string>(row, "MCID", null);
                        if (!String.IsNullOrEmpty(mcid))
                        {
                            // An MCID unknown to the diagnosis table sets Diagnosis to null.
                            td.Diagnosis = LookupDiagnosisCode(mcid);
                        }
                    }

                    string notes = GetRowData<string>(row, "Notes", null);
                    string rxLabelText = GetRowData<string>(row, "RxLabelText", null);
                    string combineNotes = null;
                    // Label text comes first, then CRLF, then the notes. Label "A" with notes "B"
                    // gives "A\r\nB"; a null label with notes "B" gives "B"; label "A" with empty
                    // notes gives "A\r\n". The combined text is used only at the end, if
                    // ImportNoticeAndRxLabelText is on.
                    if (notes != null || rxLabelText != null)
                    {
                        combineNotes = (rxLabelText == null ? "" : rxLabelText)
                            + (String.IsNullOrEmpty(rxLabelText) ? "" : "\r\n")
                            + (String.IsNullOrEmpty(notes) ? "" : notes);
                    }

                    string firstName = GetRowData<string>(row, "PatFName", "");
                    string lastName = GetRowData<string>(row, "PatLName", "");

                    // RxNo alone is the barcode only when UseRXBarcodes is on and the both-codes
                    // flag is off. Otherwise the barcode is both initials plus RoNo: first and
                    // last names starting J and D with RoNo 1234 give "JD1234". With the
                    // both-codes flag, RxNo also goes into AltBarCode.
                    if (UseRXBarcodes && !UseBothRXandRoAsBarCode)
                    {
                        td.BarCode = rxNo.ToString();
                    }
                    else if (String.IsNullOrEmpty(firstName) || String.IsNullOrEmpty(lastName) || roNo == 0)
                    {
                        // Substring(0, 1) needs both names non-empty, and an RoNo of 0 means no
                        // order number, so this case produces no barcode and only a warning.
                        td.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, "Cannot determine bar code.  Need First and Last Name of Patient.");
                    }
                    else
                    {
                        td.BarCode = firstName.Substring(0, 1) + lastName.Substring(0, 1) + roNo.ToString();
                        if (UseBothRXandRoAsBarCode)
                        {
                            td.AltBarCode = rxNo.ToString();
                        }
                    }

                    // All we know for sure is that we have a treatment.  Let's look for other times/schedule data for this order.  We also need
                    // to keep track of bad times

                    // Check if we have any schedule code overrides in the Treatment:
                    List<DataRow> tempDS = GetFilteredRows(uniqueBatchOrders, tableName, patientId, roNo, rxNo, rxBatch, null, false);

                    // Collects admin time codes that neither parsed nor mapped to a flag, so they
                    // can be cleaned and reported once as an informational issue after all splits.
                    // tempDS, above, holds every unfiltered row with this order's table, patient,
                    // RoNo, RxNo and RxBatch.
                    List<string> badAdminCodeList = new List<string>();

                    // Check if there are any differences to build a Split:
                    List<DataRow> splitDS = GetFilteredRows(tempDS, tableName, patientId, roNo, rxNo, rxBatch, null, true);

                    // splitDS deduplicates tempDS with Split in the key, because roNo is non-null,
                    // so it has one row per split. A count of 1 means the order is not split, and
                    // its split dates adjust the order's own start and end.
                    if (splitDS.Count == 1)
                    {
                        DateTime origDate = GetRowData<DateTime>(row, "OrigDt", DateTime.Today);
                        DateTime splitStartDate = GetRowData<DateTime>(row, "SplitStartDate", origDate);
                        DateTime? splitStopDate = GetRowData<DateTime?>(row, "SplitStopDate", null);
                        // Applies only when UseSplitStartDate is on and the order's OrigDt is on
                        // or after the configured apply date. A SplitStartDate five days after
                        // OrigDt replaces StartDate; an earlier one does so only when
                        // AllowNewerOrigDate is set.
                        if (UseSplitStartDate && origDate >= SplitStartDateApplyDate)
                        {
                            if (splitStartDate > origDate
                                || AllowNewerOrigDate)
                            {
                                td.StartDate = splitStartDate;
                            }
                        }

                        // The split stop date can only pull EndDate earlier, never extend it.
                        if (splitStopDate != null
                            && splitStopDate < td.EndDate)
                        {
                            td.EndDate = splitStopDate.Value;
                        }
                    }

                    // A recalled order, meaning one with a non-zero LinkRoNo, that starts tomorrow
                    // or later has its start pulled back to today when the option is on.
                    if (td.StartDate >= DateTime.Today.AddDays(1)
                        && IgnoreFutureDateRecalledOrders
                        && GetRowData<int>(row, "LinkRoNo", 0) != 0)
                    {
                        Trace(2, "Future start date on Recalled order is being ignored");
                        td.StartDate = DateTime.Today;
                    }

                    foreach (DataRow splitRow in splitDS)
                    {
                        // A row without a Split value is treated as split 1.
                        int splitId = GetRowData<int>(splitRow, "Split", 1);

                        SplitData splitTreatment = null;

                        Trace(4, "Adding Split (" + splitId.ToString() + ") ..."); 
                        // We only need to split this information if we have more than one row
                        if (splitDS.Count > 1)
                        {
                            // With more than one split, each split gets its own translated SIG,
                            // PRN flag, dates and an id such as "P1_1234_2", and its schedules go
                            // on the split rather than on the treatment.
                            splitTreatment = td.Splits.CreateNew();
                            splitTreatment.Instructions = CalculateSigCode(GetRowData<string>(splitRow, "SIG", ""));
                            splitTreatment.IsPRN = (GetRowData<string>(splitRow, "RxType", "C") == "P");
                            splitTreatment.SeqNo = splitId;

                            splitTreatment.UniqueId = td.UniqueId + "_" + splitId.ToString();
                            splitTreatment.StartDate = GetRowData<DateTime?>(splitRow, "SplitStartDate", default(DateTime?));
                            splitTreatment.EndDate = GetRowData<DateTime?>(splitRow, "SplitStopDate", default(DateTime?));

                            td.Splits.Add(splitTreatment);
                        }
                        else
                        {
                            // For a single split, the SIG becomes the treatment's own
                            // instructions.
                            td.Instructions = CalculateSigCode(GetRowData<string>(splitRow, "SIG", ""));
                        }

                        // Serves as a template: the code never adds it to a list, and only its
                        // clones, one per admin time, are added below.
                        ScheduleData initialSchedule = td.Schedules.CreateNew();

                        // Dosage - for the general schedule, the 'QtyPerDose' if the Dosage
                        initialSchedule.Dosage = GetRowData<decimal>(splitRow, "QtyPerDose", 0);

                        // We have several varieties to work with here.  Let's start with EveryNDays, then adjust after that if we need to
                        int nDays = GetRowData<int>(splitRow, "AdminEveryNum", 0);
                        // A DBNull column yields four zero bytes, which give no days of the month.
                        byte[] daysOfMonthbytes = GetRowData<byte[]>(splitRow, "AdminMonthlyDays", new byte[4]);
                        int[] daysOfMonth = GetDaysOfMonth(daysOfMonthbytes);
                        // Either EOD flag means every other day; EODStartNextDay also delays the
                        // first dose by one day.
                        bool eod = (GetRowData<bool>(splitRow, "EOD", false) || GetRowData<bool>(splitRow, "EODStartNextDay", false));
                        string adminType = GetRowData<string>(splitRow, "AdminType", "X").ToUpper();
                        // AdminEveryNum takes precedence over EOD, which takes precedence over
                        // AdminType "D". The weekday flags and days of month below are applied in
                        // every case.
                        if (nDays > 0)
                        {
                            initialSchedule.EveryNDays = nDays;
                        }
                        else if (eod)
                        {
                            initialSchedule.EveryNDays = 2;
                            if (GetRowData<bool>(splitRow, "EODStartNextDay", false))
                                initialSchedule.InitialDelayDays = 1;
                        }
                        else if (adminType == "D")
                        {
                            // Daily is what we default to anyway - as long as we have one of these, we don't need anything more
                            initialSchedule.Daily = true;
                        }

                        initialSchedule.Sunday = GetRowData<bool>(splitRow, "Sun", false);
                        initialSchedule.Monday = GetRowData<bool>(splitRow, "Mon", false);
                        initialSchedule.Tuesday = GetRowData<bool>(splitRow, "Tue", false);
                        initialSchedule.Wednesday = GetRowData<bool>(splitRow, "Wed", false);
                        initialSchedule.Thursday = GetRowData<bool>(splitRow, "Thu", false);
                        initialSchedule.Friday = GetRowData<bool>(splitRow, "Fri", false);
                        initialSchedule.Saturday = GetRowData<bool>(splitRow, "Sat", false);

                        initialSchedule.DaysOfMonth = daysOfMonth;

                        // Now, we check for more timeCodes related to the individual split and add schedules for each time code
                        foreach (DataRow timeRow in GetFilteredRows(tempDS, tableName, patientId, roNo, rxNo, rxBatch, splitId, false))
                        {
                            // The rows come from tempDS filtered by this split, so each admin-time
                            // row of the split yields at most one cloned schedule.
                            string formattingError = "";

                            string timeCode = GetRowData<string>(timeRow, "AdminTime", "").Trim();

                            Trace(5, "Adding Admin Time '" + timeCode + "' ...");

                            DateTime? endTime = null;
                            // endTime is filled only for codes that carry an end time; see the
                            // wrapper below for how "%" and exceptions are handled.
                            DateTime? adminTime = CalculateAdminTime(timeCode, ref formattingError, ref endTime);
                            // Schedules go on the split when the order was split, otherwise on the
                            // treatment.
                            ScheduleDataList currentSchedules = (splitTreatment != null ? splitTreatment.Schedules : td.Schedules);
                            // When neither a time nor an error comes back, as the wrapper returns
                            // for "%", the row adds nothing.
                            if (adminTime != null || !String.IsNullOrEmpty(formattingError))
                            {
                                ScheduleData timeSchedule = initialSchedule.Clone();

                                timeSchedule.TimeCode = timeCode;
                                if (adminTime != null)
                                {
                                    timeSchedule.TimeOfDay = adminTime.Value;
                                    timeSchedule.TimeOfDayEnd = endTime;
                                }

                                if (!String.IsNullOrEmpty(formattingError))
                                {
                                    // A bad code is first offered to ApplyAdminTimeFlag. When that
                                    // returns true the code counts as handled: no schedule is
                                    // added and the code is not reported.
                                    if (!ProviderUtils.ApplyAdminTimeFlag(timeCode, td))
                                    {
                                        badAdminCodeList.Add(timeCode);

                                        timeSchedule.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, formattingError);
                                        Trace(5, "Admin Time '" + timeCode + "' Invalid!");
                                        // Only with SupportCommonTimes is the schedule for an
                                        // unparsed code kept, carrying its warning; otherwise the
                                        // code is only listed.
                                        if (SupportCommonTimes)
                                        {
                                            currentSchedules.Add(timeSchedule);
                                        }
                                    }
                                }
                                else
                                {
                                    currentSchedules.Add(timeSchedule);
                                }
                            }
                        }
                    }

                    // The list is passed through CleanInvalidAdminTimes before its count decides
                    // whether to report.
                    ProviderUtils.CleanInvalidAdminTimes(badAdminCodeList);

                    if (badAdminCodeList.Count > 0)
                    {
                        td.ValidationIssues.AddIssue(ValidationIssueLevel.Informational, "Unrecognized Admin Times Specified: " + String.Join(",", badAdminCodeList.ToArray()));
                    }

                    // Reorders are always considered here; a batch record must also pass
                    // RxRecordCanBeUploaded.
                    bool addRecord = (!isRxBatch || RxRecordCanBeUploaded(row));

                    if (addRecord)
                    {
                        // treatmentsReplaced keeps the first record seen for each UniqueId and is
                        // never overwritten. Every later reorder or batch with the same RoNo is
                        // therefore compared against that first record, so the result depends on
                        // the row order the query returns.
                        if (treatmentsReplaced.ContainsKey(td.UniqueId))
                        {
                            // We found a key that matches, and therefore we should figure out which to 
                            // replace/ignore
                            TreatmentData match = treatmentsReplaced[td.UniqueId];

                            // We want to log the data, even if III can't do anything with it at this time
                            if (!isRxBatch)
                            {
                                // A second reorder with the same UniqueId marks the earlier one
                                // with a warning; the new one then takes the final else branch
                                // below and is skipped.
                                match.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, "Duplicate RoNo Found!");
                            }

                            if (isRxBatch && RxRecordCanBeUploaded(row))
                            {
                                // Only if the matched reorder won't expire in the next 30 days do we allow the batch
                                // record to replace it - otherwise the reorder has been DC'd and the batch is skipped
                                if (match.EndDate > DateTime.Now.AddDays(30))
                                {
                                    Trace(2, "Replacing RO record with Rx Batch Record " + td.UniqueId + "...");

                                    // When the batch's RxNo differs from the reorder's, the old
                                    // RxNo is kept in OldRXCode.
                                    if (td.RXCode != match.RXCode)
                                        td.OldRXCode = match.RXCode;

                                    // Remove the 'invalidated' one from the active list
                                    if (tdList.Contains(match))
                                        tdList.Remove(match);

                                    // An earlier batch already replaced this reorder, so the
                                    // higher RxNo wins: an earlier "500" against a new "612" swaps
                                    // in the new one. A value that fails TryParse counts as 0.
                                    if (treatmentsFulfilled.ContainsKey(td.UniqueId))
                                    {
                                        TreatmentData earlierBatch = treatmentsFulfilled[td.UniqueId];

                                        int earlierRxNo;
                                        Int32.TryParse(earlierBatch.RXCode, out earlierRxNo);
                                        int batchRxNo;
                                        Int32.TryParse(td.RXCode, out batchRxNo);

                                        // We have a valid match already
                                        if (batchRxNo > earlierRxNo)
                                        {
                                            // Good, this is the record we want to use then.
                                            treatmentsFulfilled[td.UniqueId] = td;

                                            // The older batch record is taken out of the list
                                            if (tdList.Contains(earlierBatch))
                                                tdList.Remove(earlierBatch);
                                        }
                                        else
                                        {
                                            // Skip this one - our old one was "more valid"
                                            Trace(2, "Skipping Rx Batch Record " + td.UniqueId + " - Reorder exists in multiple batches");
                                            // continue skips the add at the end of the loop, so
                                            // this batch never enters tdList.
                                            td = null;
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        // First batch for this UniqueId; it is now the one later
                                        // batches must beat.
                                        treatmentsFulfilled.Add(td.UniqueId, td);
                                    }
                                }
                                else
                                {
                                    // Ignore the new treatment and use the old one!
                                    Trace(2, "Skipping Rx Batch Record " + td.UniqueId + " - Reorder has been DC'd");
                                    td = null;
                                    continue;
                                }

                            }
                            else
                            {
                                Trace(2, "Skipping Rx Batch Record " + td.UniqueId + " - Reorder has been DC'd");
                                td = null;
                                continue;
                            }
                        }
                        else
                        {
                            // We don't have a match, so let's create it
                            treatmentsReplaced.Add(td.UniqueId, td);
                        }

                        // TimeSpan.Days truncates, so this catches an end exactly one day before
                        // the start. For example, a start of Tuesday 08:00 against an end of
                        // Monday 00:00 is 1 day 8 hours, so Days is 1 and the order is skipped. An
                        // end of Monday 12:00 is 20 hours earlier, so Days is 0 and the order is
                        // kept.
                        if ((td != null) && 
                            (td.StartDate.Subtract(td.EndDate).Days == 1))
                        {
                            // Sometimes we don't want the last day as long as it's on the midnight of the next day - do not import it
                            Trace(2, "Skipping Order " + td.UniqueId + " - Cutoff Date is before Start Date");
                            td = null;
                            continue;
                        }

                        if (td != null)
                        {
                            // The combined label text and notes are appended to Instructions after
                            // a CRLF, or stand alone when Instructions is empty.
                            if (ImportNoticeAndRxLabelText && !String.IsNullOrEmpty(combineNotes))
                            {
                                // Add to Instructions instead of the notes so that they'll print on the marsheets with the Instructions
                                td.Instructions += (String.IsNullOrEmpty(td.Instructions) ? "" : "\r\n") + combineNotes;
                            }

                            // Add the treatment - since the checks pass, or it's not rx batch record with an RoNo name match
                            tdList.Add(td);
                        }
                    }
                    else
                    {
                        // Batch rows that fail RxRecordCanBeUploaded leave only a trace and add
                        // nothing to the list or the dictionaries.
                        Trace(3, "Skipping Rx Batch Record " + td.UniqueId + " - Not ready to be imported.");
                    }

                }
                catch (Exception exc)
                {
                    // On any failure the treatment is still added with an error issue, bypassing
                    // the replacement dictionaries, so the caller sees the problem record.
                    td.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Unable to process: " + exc.GetType().Name + ": " + exc.Message);
                    Trace(2, string.Format("Error '{0}':{1}  -- {2}", exc.GetType().Name, exc.Message, exc.StackTrace));
                    tdList.Add(td);
                }

            }

            if (ImportLiteralOrders)
            {
                // Literal orders use the same 30-day startDate and are appended after all
                // medication orders.
                this.AppendLiteralOrders(tdList, alcId, patientId, startDate);
            }

            return tdList.ToXMLString();
        }

        /// <summary>
        /// The first day of the month is applied to newSched in place, and each further day gets a
        /// clone added to schedList; newSched itself is not added here. With days {1, 15}, newSched
        /// is set up for the next 1st and a clone for the next 15th. An empty array leaves
        /// everything untouched.
        /// </summary>
        private void ApplyDaysOfMonthSchedule(DateTime startDate, ScheduleDataList schedList, ScheduleData newSched, int[] daysOfMonth)
        {
            // If we have an array of 0, then just return
            if (daysOfMonth.Length == 0)
                return;

            this.CalculateNextDayOfMonthForSchedule(newSched, startDate, daysOfMonth[0]);
            for (int i = 1; i < daysOfMonth.Length; i++)
            {
                ScheduleData clone = newSched.Clone();

                this.CalculateNextDayOfMonthForSchedule(clone, startDate, daysOfMonth[i]);
                schedList.Add(clone);
            }
        }

        /// <summary>
        /// Scans the 33 dates from startDate onward for the first whose Day equals dayOfMonth:
        /// starting on the 28th of a 31-day month, day 3 is found at i = 6. If no date in that span
        /// matches, InitialDelayDays is left unchanged. EveryNDays is set to 30 in every case.
        /// </summary>
        private void CalculateNextDayOfMonthForSchedule(ScheduleData newSched, DateTime startDate, int dayOfMonth)
        {
            // We need to do this is days - for every month, subtract the day from months - easiest way is subtract the 1st day
            for (int i = 0; i <= 32; i++)
            {
                if (startDate.AddDays(i).Day == dayOfMonth)
                {
                    newSched.InitialDelayDays = i;
                    break;
                }
            }

            // We set an every 30 days set command to keep it going from there
            newSched.EveryNDays = 30;
        }

        /// <summary>
        /// BitArray takes the bits of each byte least significant first, so bit i is day i + 1.
        /// Bytes {0x05, 0, 0, 0} give bits 0 and 2, which are days 1 and 3. Only bits 0 to 30 are
        /// read, so the array must hold at least four bytes.
        /// </summary>
        private int[] GetDaysOfMonth(byte[] daysOfMonthbytes)
        {
            // We have a BitArray here with up to 32 bits since this is a 4 byte array
            BitArray daysOfMonth = new BitArray(daysOfMonthbytes);

            List<int> retList = new List<int>();
            for (int i = 0; i <= 30; i++)
            {
                if (daysOfMonth[i])
                    retList.Add(i + 1);
            }

            return retList.ToArray();
        }


        /// <summary>
        /// Returns null for an empty NDC. In DB mode the DrugInfo is built from the order row's own
        /// columns; otherwise it comes from the cached inventory map, and an NDC not found there
        /// gives null.
        /// </summary>
        private DrugInfo LookupNDCData(string ndc, DataRow orderRow)
        {
            if (string.IsNullOrEmpty(ndc))
            {
                return null;
            }

            if (LoadNDCDataFromDB)
            {
                string DosageForm = GetRowData<string>(orderRow, "DosageForm", "");
                string Strength = GetRowData<string>(orderRow, "Strength", "");
                string DEAClass = GetRowData<string>(orderRow, "DeaClass", "");
                string GenId = GetRowData<string>(orderRow, "GenIDNo", "");

                int? DEAClassNumber = null;
                bool? IsControlled = null;
                // The StartsWith test is case-sensitive on the trimmed value, while the lookup
                // below uppercases it. "C-II" maps to 2, "C-III" to 3, "C-IV" to 4 and "C-V" to 5;
                // any other value starting with "C" is controlled with a null class number.
                if (DEAClass.Trim().StartsWith("C"))
                {
                    IsControlled = true;
                    int pos = Array.IndexOf(new string[] { "C-II", "C-III", "C-IV", "C-V" }, DEAClass.Trim().ToUpper());
                    DEAClassNumber = (pos < 0 ? (int?)null : pos + 2);
                }
                else if (ControlledDrugGenIDs.Length > 0 && !String.IsNullOrEmpty(GenId) && Array.IndexOf(ControlledDrugGenIDs, GenId) >= 0)
                {
                    IsControlled = true;
                }

                return new DrugInfo(ndc, ndc, DosageForm, Strength, IsControlled, DEAClassNumber);

            }
            else
            {
                // Without DB NDC data, the inventory list is loaded once per provider. The first
                // entry for a duplicate NDC wins.
                if (DrugData.ContainsKey(ndc))
                    return DrugData[ndc];
            }

            return null;
        }


        /// <summary>
        /// Each row is one admin time of a literal order, identified by PLID. The first row for a
        /// PLID builds the treatment and every row adds a schedule to it, and all treatments are
        /// added to treatmentList after the last row.
        /// </summary>
        private void AppendLiteralOrders(TreatmentDataList treatmentList, string facilityId, string patientId, DateTime sinceDate)
        {
            Trace(2, "Retrieving Literal Orders for Patient '" + patientId + "'...");
            DataSet ds = Server.PatientLiteralOrderListFromDB(facilityId, patientId, LoadNDCDataFromDB, sinceDate);
            Trace(3, "Literal Order Data Returned.");

            List<DataRow> uniqueBatchOrders = GetFilteredRows(ds.Tables[0]);

            // These are used to pick up admin times that apply to the same order
            Dictionary<int, TreatmentData> treatmentDict = new Dictionary<int, TreatmentData>();


            foreach (DataRow row in uniqueBatchOrders)
            {
                TreatmentData td = null;

                int plid = 0;
                try
                {
                    // A null PLID becomes -1, so all rows lacking one are merged under that key.
                    plid = GetRowData<int>(row, "PLID", -1);

                    if (treatmentDict.ContainsKey(plid))
                    {
                        td = treatmentDict[plid];
                    }
                    else
                    {
                        td = treatmentList.CreateNew();

                        string category = GetRowData<string>(row, "LitCatCd", "");
                        // Read as int here, whereas medication orders read TimesPerDay as decimal;
                        // GetRowData needs the column's exact stored type.
                        td.TimesPerDay = (CompareTimesPerDayValue ? (int?)GetRowData<int>(row, "TimesPerDay", 0) : null);

                        td.IsTitleEditable = true;
                        td.StartDate = GetRowData<DateTime>(row, "StartDt", DateTime.Parse("01/01/1900"));
                        td.Instructions = GetRowData<string>(row, "Txt", "");
                        // With ExpandLiteralSigs on, free-text instructions go through the same
                        // sig translation as medication SIGs.
                        if (!String.IsNullOrEmpty(td.Instructions)
                            && ExpandLiteralSigs)
                        {
                            td.Instructions = CalculateSigCode(td.Instructions);
                        }

                        // If we're bringing in manual categories, the title of the LITERAL
                        if (!DefineManualCategories)
                        {
                            // With DefineManualCategories on, no title is set here; the record
                            // goes through ApplyCategoryConfig instead.
                            if (GetLiteralTitleFromInstructions)
                            {
                                td.Title = ProviderUtils.GetTitleFromInstructions(td.Instructions);
                            }
                            else
                            {
                                // Without a description, the category code becomes the title.
                                td.Title = GetRowData<string>(row, "Descr", category);
                            }
                        }

                        DateTime? endDate = GetRowData<DateTime?>(row, "EndDt", default(DateTime?));
                        if (endDate != null)
                        {
                            td.EndDate = endDate.Value;
                        }

                        // The id is PatID_LIT plus PLID, for example "P1_LIT77"; the LIT marker
                        // keeps literal ids apart from medication ids of the form PatID_RoNo.
                        td.UniqueId = GetRowData<string>(row, "PatID", "") + "_LIT" + plid.ToString();
                        td.UniqueIdDescription = "PatID:" + patientId + ";PLID:" + plid.ToString() + ";Category:" + GetRowData<string>(row, "LitCatCd", "");

                        // Unlike medication orders, a missing NDC here adds no warning and
                        // triggers no parsing of the title.
                        string mcNDC = GetRowData<string>(row, "AssocNDC", "").Trim();
                        DrugInfo ndcInfo = LookupNDCData(mcNDC, row);
                        if (mcNDC != "" && ndcInfo != null)
                        {
                            td.UnitType = ndcInfo.DosageForm;
                            td.UnitSize = ndcInfo.Strength;
                            td.IsControlled = ndcInfo.IsControlled;
                            td.NDCNumber = mcNDC;
                            td.DEAClassNumber = ndcInfo.DEAClassNumber;
                        }

                        if (DefineManualCategories)
                        {
                            // A category with no config entry drops the literal order: td becomes
                            // null and is never registered, so later rows with the same PLID
                            // repeat the lookup and are dropped as well.
                            CategoryConfigData catConfig = this.CategoryList[category];
                            if (catConfig != null)
                            {
                                ProviderUtils.ApplyCategoryConfig(td, catConfig, CategoryConfigData.ImportType.Informational);
                            }
                            else
                            {
                                Trace(3, "Skipping Literal Order '" + td.UniqueId + "' with Code '" + category + "'...");
                                td = null;
                            }
                        }
                        else
                        {
                            bool onMedSheet = GetRowData<bool>(row, "OnMedSht", false);
                            bool onTreatmentRecord = GetRowData<bool>(row, "onTreatmentRec", false);
                            bool onPharmOrder = GetRowData<bool>(row, "OnPhysOrd", false);

                            // Precedence is vital sign, then treatment record, then standing order
                            // for anything not on the med sheet. The vital test runs only when
                            // VitalLiteralCategories is non-empty.
                            if (VitalLiteralCategories.Length > 0 && IsVitalSignCode(category))
                            {
                                td.IsVitalSign = true;
                            }
                            else if (onTreatmentRecord)
                            {
                                td.IsTreatment = true;
                            }
                            else if (!onMedSheet)
                            {
                                td.IsStandingOrder = true;
                            }

                        }

                        // We gotta be sure we have a treatment to add the code and schedule to - otherwise, that would be bad...
                        if (td != null)
                        {
                            Trace(3, "Adding Literal Order '" + td.UniqueId + "'...");
                            // Registered once per PLID; later rows for the same PLID take the
                            // branch above and only add schedules.
                            treatmentDict.Add(plid, td);
                        }

                    }

                    // In the event this row did not have a valid treatment (Possibly a CategoryConfigData that was not imported)
                    if (td != null)
                    {
                        string formattingError = "";

                        string timeCode = GetRowData<string>(row, "TimeVal", "").Trim();

                        // A template for this row; only a clone carrying the time code is added
                        // below.
                        ScheduleData schedule = td.Schedules.CreateNew();

                        int nDays = GetRowData<int>(row, "AdminEveryNum", 0);
                        byte[] daysOfMonthbytes = GetRowData<byte[]>(row, "AdminMonthlyDays", new byte[4]);
                        int[] daysOfMonth = GetDaysOfMonth(daysOfMonthbytes);

                        string adminType = GetRowData<string>(row, "AdminType", "X").ToUpper();
                        // Literal orders fall back to Daily whenever no interval is given, whether
                        // or not AdminType is "D".
                        if (nDays > 0)
                        {
                            schedule.EveryNDays = nDays;
                        }
                        else if (adminType == "D")
                        {
                            // Daily is what we default to anyway - as long as we have one of these, we don't need anything more
                            schedule.Daily = true;
                        }
                        else
                        {
                            // We're going to default this to Dailyh
                            schedule.Daily = true;
                        }

                        schedule.Sunday = GetRowData<bool>(row, "Sun", false);
                        schedule.Monday = GetRowData<bool>(row, "Mon", false);
                        schedule.Tuesday = GetRowData<bool>(row, "Tue", false);
                        schedule.Wednesday = GetRowData<bool>(row, "Wed", false);
                        schedule.Thursday = GetRowData<bool>(row, "Thu", false);
                        schedule.Friday = GetRowData<bool>(row, "Fri", false);
                        schedule.Saturday = GetRowData<bool>(row, "Sat", false);

                        schedule.DaysOfMonth = daysOfMonth;

                        // A "PRN" time marks the whole literal order as PRN and adds no schedule
                        // for that row; an empty time code adds nothing either.
                        if (timeCode != null && timeCode.ToUpper().Trim() == "PRN")
                        {
                            td.IsPRN = true;
                        }
                        else if (timeCode != "")
                        {
                            Trace(5, "Adding Admin Time '" + timeCode + "' ...");

                            DateTime? endTime = null;
                            DateTime? adminTime = CalculateAdminTime(timeCode, ref formattingError, ref endTime);

                            if (adminTime != null || !String.IsNullOrEmpty(formattingError))
                            {
                                ScheduleData timeSchedule = schedule.Clone();

                                timeSchedule.TimeCode = timeCode;
                                if (adminTime != null)
                                {
                                    timeSchedule.TimeOfDay = adminTime.Value;
                                    timeSchedule.TimeOfDayEnd = endTime;
                                }

                                // A parsed time is added directly. Otherwise, with
                                // UseSchedulingCodes on, the raw code is tried as a weekday list
                                // or an interval code.
                                bool add = (formattingError.Length == 0);

                                if (!add && UseSchedulingCodes)
                                {
                                    // CreateScheduleWithCode changes timeSchedule in place. For
                                    // "MON,XYZ" it sets Monday before failing, so a schedule kept
                                    // below under SupportCommonTimes can carry that flag.
                                    add = CreateScheduleWithCode(timeSchedule, timeCode);
                                }

                                if (!add)
                                {
                                    // As for medication orders, a code handled by
                                    // ApplyAdminTimeFlag adds no schedule and no warning.
                                    if (!ProviderUtils.ApplyAdminTimeFlag(timeCode, td))
                                    {
                                        timeSchedule.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, formattingError);
                                        Trace(5, "Admin Time '" + timeCode + "' Invalid!");
                                        if (SupportCommonTimes)
                                        {
                                            td.Schedules.Add(timeSchedule);
                                        }
                                    }
                                }
                                else
                                {
                                    td.Schedules.Add(timeSchedule);
                                }

                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // If td is still null here (for example, CreateNew threw), this line throws
                    // out of the method. Error treatments are registered here, so the final loop
                    // adds them once.
                    td.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Unable to process: " + ex.GetType().Name + ": " + ex.Message);
                    if (!treatmentDict.ContainsKey(plid))
                    {
                        treatmentDict.Add(plid, td);
                    }
                }


            }

            // Runs after all rows, so every treatment registered in the dictionary, including
            // error ones, is added exactly once.
            foreach (TreatmentData td in treatmentDict.Values)
            {
                treatmentList.Add(td);
            }
        }

        /// <summary>
        /// Returns true and sets 08:00 when the code is either Q plus an integer, such as "Q3",
        /// which means every 3 days, or a comma list of weekday abbreviations such as "MON,WED".
        /// "Q" alone, "QX", or any unknown token returns false. Tokens are not trimmed, so "MON,
        /// WED" fails on " WED", although flags set before the failure remain.
        /// </summary>
        private bool CreateScheduleWithCode(ScheduleData sched, string schedCode)
        {
            schedCode = schedCode.ToUpper().Trim();
            if (schedCode != null && schedCode.Length > 0)
            {
                if (schedCode.StartsWith("Q"))
                {
                    // This would be interval of the week code "Q1", "Q2", etc - must be able to parse the rest of the string to an int
                    int interval = 0;
                    if (Int32.TryParse(schedCode.Substring(1), out interval))
                    {
                        sched.EveryNDays = interval;
                        // DateTime.Parse("08:00") yields today's date at 08:00; only the time part
                        // is meant here.
                        sched.TimeOfDay = DateTime.Parse("08:00");
                        return true;
                    }
                }
                else
                {
                    bool incorrectCode = false;

                    string[] codes = schedCode.Trim().Split(',');
                    foreach (string code in codes)
                    {
                        switch (code.ToUpper())
                        {
                            case "SUN":
                                sched.Sunday = true;
                                break;
                            case "MON":
                                sched.Monday = true;
                                break;
                            case "TUE":
                                sched.Tuesday = true;
                                break;
                            case "WED":
                                sched.Wednesday = true;
                                break;
                            case "THU":
                                sched.Thursday = true;
                                break;
                            case "FRI":
                                sched.Friday = true;
                                break;
                            case "SAT":
                                sched.Saturday = true;
                                break;
                            default:
                                incorrectCode = true;
                                break;
                        }
                    }

                    if (!incorrectCode)
                    {
                        sched.TimeOfDay = DateTime.Parse("08:00");
                        return true;
                    }

                }
            }

            return false;

        }


        /// <summary>
        /// A batch record may be uploaded when pharmacist review is satisfied, TransType is "P" or
        /// "B", and payment is settled or the record is profile-only or unit-dose, unless its
        /// RxBatch is in BatchesToSkip.
        /// </summary>
        private bool RxRecordCanBeUploaded(DataRow orderRow)
        {
            string phrNPI = GetRowData<string>(orderRow, "PhrNPI", null);
            string transType = GetRowData<string>(orderRow, "TransType", "");
            string mop = GetRowData<string>(orderRow, "MOP", null);
            string rxBatch = GetRowData<string>(orderRow, "RxBatch", null);
            bool elecAdj = GetRowData<bool>(orderRow, "ElecAdj", false);
            bool udRx = GetRowData<bool>(orderRow, "UDRx", false);
            bool profileOnly = GetRowData<bool>(orderRow, "ProfileOnly", false);


            // Payment counts as settled when RequirePmt is off, when the claim was adjudicated
            // electronically, or when MOP is in AllowMOPList ("GUAR|FACI|PRIV" by default). A null
            // MOP never matches that list.
            bool paymentCheck = (!RequirePmt || elecAdj || (Array.IndexOf(AllowMOPList, mop) >= 0));

            // Review is satisfied when RequirePharmacistReview is off or a pharmacist NPI is
            // present. BatchesToSkip drops empty entries, so a null or empty RxBatch is never
            // skipped.
            if ((!RequirePharmacistReview || !string.IsNullOrEmpty(phrNPI))
                    && (transType == "P" || transType == "B")
                    && (paymentCheck || profileOnly || udRx))
            {
                // This one can be uploaded, so as long as we can't tell it's skipped, we'll upload it
                if (Array.IndexOf(this.BatchesToSkip, rxBatch) >= 0)
                {
                    // A record that passes every check is still held back when its batch is listed
                    // in BatchesToSkip.
                    return false;
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Compared case-insensitively, so a category "vitals" matches a configured "VITALS".
        /// </summary>
        private bool IsVitalSignCode(string litCategory)
        {
            foreach (string vitalSignCode in VitalLiteralCategories)
            {
                if (vitalSignCode.Equals(litCategory, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Copies every row, without filtering, into a List so the overload below can filter lists
        /// as well as tables.
        /// </summary>
        private List<DataRow> GetFilteredRows(DataTable table)
        {
            List<DataRow> rows = new List<DataRow>();

            // First, add all the rows to the List
            foreach (DataRow row in table.Rows)
            {
                rows.Add(row);
            }

            return rows;
        }

        /// <summary>
        /// When tableName is null, no field filters run at all and only deduplication applies;
        /// otherwise each non-null argument must match. With unique on, the first row per
        /// TABLE_NAME_PatID_RoNo_RxBatch key is kept, and Split is added to the key whenever roNo
        /// is given, which gives one row per split.
        /// </summary>
        private List<DataRow> GetFilteredRows(
            List<DataRow> rows,
            string tableName,
            string patientId,
            int? roNo,
            int? rxNo,
            string rxBatch,
            int? split,
            bool unique)
        {
            List<DataRow> retRows = new List<DataRow>();

            // Setup to track our Unique IDs if we find them
            List<string> uniqueIDs = new List<string>();

            // First, add all the rows to the List
            foreach (DataRow row in rows)
            {
                if (tableName != null)
                {
                    // The table name is compared exactly and case-sensitively here, unlike the
                    // case-insensitive "RXS" test in GetTreatments.
                    if (tableName != GetRowData<string>(row, "TABLE_NAME", "") ||
                        (patientId != null && GetRowData<string>(row, "PatID", "") != patientId))
                        continue;

                    if (roNo != null && GetRowData<int>(row, "RoNo", 0) != roNo)
                        continue;

                    if (rxNo != null && GetRowData<int>(row, "RxNo", 0) != rxNo)
                        continue;

                    if (split != null && GetRowData<int>(row, "Split", 0) != split)
                        continue;

                    if (rxBatch != null && GetRowData<string>(row, "RxBatch", "") != rxBatch)
                        continue;
                }

                // If we make it this far, then we've validated that all the variables are filled if relevant and match values for this row.  

                // Now, if we're asked to filter out "unique" rows, we'll do so
                string uniqueID = null;
                if (unique)
                {
                    uniqueID = GetRowData<string>(row, "TABLE_NAME", "")
                        + "_" + GetRowData<string>(row, "PatID", "") + "_" + GetRowData<int>(row, "RoNo", 0).ToString()
                        + "_" + GetRowData<string>(row, "RxBatch", "").ToString();

                    if (roNo != null)
                    {
                        uniqueID += "_" + GetRowData<int>(row, "Split", 0).ToString();
                    }
                }

                // Input order is preserved, so for duplicate keys the earliest row wins.
                if (uniqueID == null || !uniqueIDs.Contains(uniqueID))
                {
                    retRows.Add(row);
                    if (uniqueID != null)
                        uniqueIDs.Add(uniqueID);
                }

            }

            // Return our List.  This will be much easier to browse...
            return retRows;
        }


        /// <summary>
        /// Two rows belong to the same order when FacID_PatID_RoNo_RxNo match, plus Split when
        /// includeSplit is set; a null row always gives false.
        /// </summary>
        private bool RowsOnSameOrder(DataRow row1, DataRow row2, bool includeSplit)
        {
            if (row1 == null || row2 == null)
            {
                return false;
            }

            string[] rowStrs = new string[2];

            DataRow[] rows = new DataRow[] { row1, row2 };

            for (int i = 0; i < 2; i++)
            {
                rowStrs[i] = string.Join("_", new string[] 
                {
                    GetRowData<string>(rows[i], "FacID", ""), 
                    GetRowData<string>(rows[i], "PatID", ""),
                    GetRowData<int>(rows[i], "RoNo", 0).ToString(),
                    GetRowData<int>(rows[i], "RxNo", 0).ToString(),
                });
                if (includeSplit)
                    rowStrs[i] += "_" + GetRowData<int>(rows[i], "Split", 0).ToString();

            }

            if (rowStrs[0] == rowStrs[1])
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Splits on single spaces and translates each token through the SigCodes table by its
        /// uppercase form. A token that misses is retried with the characters , . ; : - trimmed
        /// from its ends, and the translation replaces that core inside the uppercase token. If QD
        /// maps to "daily", "qd," becomes "daily,"; unmatched tokens keep their original case, and
        /// empty tokens from double spaces are kept.
        /// </summary>
        private string CalculateSigCode(string rawSigString)
        {
            string[] sigCodes = rawSigString.Split(new char[] { ' ' });

            for (int i = 0; i < sigCodes.Length; i++)
            {
                string sigCode = sigCodes[i].ToUpper();
                if (SigCodes.ContainsKey(sigCode))
                {
                    sigCodes[i] = SigCodes[sigCode].Translation;
                }
                else if (!String.IsNullOrEmpty(sigCode))
                {
                    string rawSigCode = sigCode.Trim(new char[] { ',', '.', ';', ':', '-' });
                    if (SigCodes.ContainsKey(rawSigCode))
                    {
                        sigCodes[i] = sigCode.Replace(rawSigCode, SigCodes[rawSigCode].Translation);
                    }
                }
            }

            // Default to the raw string passed in
            return String.Join(" ", sigCodes);
        }

        /// <summary>
        /// Used when no NDC data was found: it looks in the drug title for a dosage-form word and a
        /// word ending in MG, MCG or ML. The last match of each kind wins, and both must be found
        /// before UnitType and UnitSize are set. "X 500MG TAB" gives TAB and 500MG. Title is not
        /// changed here, so the message shows the original title twice.
        /// </summary>
        private void CalculateDrugUnitAndDosage(TreatmentData treat)
        {
            // We really do need this information - will attempt to calculate
            // from the title of the drug if we can
            string drugTitle = treat.Title;

            // We need to track the 'smallest index' for the found interpretation
            int minIndex = 0;

            string[] titles = drugTitle.Split(' ');
            string foundDosageForm = null;
            string foundStrength = null;
            for (int i = 0; i < titles.Length; i++)
            {
                string currValue = titles[i].ToUpper();
                if (Array.IndexOf(new string[] { 
                    "CAP", "CHW", "TAB", "NEB", "OIN", "SUP", "TABLETS", "TAB", "GELCAP", "INH", "PAK", "SYRG", "SOLN", "INJ", "DIS" }, currValue) >= 0)
                {
                    // We have a match for first value
                    foundDosageForm = titles[i];
                    minIndex = minIndex > 0 ? minIndex : i;
                    // Set the value to null so that it, we won't pick it up again
                    titles[i] = "";

                }

                // Matching is on the uppercased token, so "5ml" and "250mcg" both qualify, while
                // the original casing is what gets stored.
                if (currValue.EndsWith("MG") || currValue.EndsWith("MCG") || currValue.EndsWith("ML"))
                {
                    // This might be the strength of the drug.  Need both to support it
                    foundStrength = titles[i];
                    minIndex = minIndex > 0 ? minIndex : i;
                    // Set the value to null so that it, we won't pick it up again
                    titles[i] = "";
                }
            }

            if (foundStrength != null && foundDosageForm != null)
            {
                // We can set these values - this is a valid drug interpretation
                treat.UnitType = foundDosageForm;
                treat.UnitSize = foundStrength;

                treat.ValidationIssues.AddIssue(ValidationIssueLevel.Informational, "'" + drugTitle + "' Converted to: " + treat.Title);
            }


        }

        /// <summary>
        /// endTime is reset before delegating, so a value left over from an earlier call never
        /// leaks through. Any exception becomes a "Not Recognized" formattingError with a null
        /// result.
        /// </summary>
        private DateTime? CalculateAdminTime(string adminTimeString, ref string formattingError, ref DateTime? endTime)
        {
            try
            {
                endTime = null;
                DateTime? retTime = ProviderUtils.CalculateAdminTime(adminTimeString, ref formattingError, ref endTime);
                if (adminTimeString == "%")
                {
                    // For "%" both the time and the error become null. Each caller's time-or-error
                    // check then fails, so no schedule is built and the code is not reported as
                    // bad.
                    formattingError = null;
                    retTime = null;
                }

                return retTime;
            }
            catch
            {
                // Not a valid AdminTime
                formattingError = "AdminTime '" + adminTimeString + "' Not Recognized.";
                return null;
            }
        }
        #endregion


        #region -- IInteractiveDataProvider Members --
        
        
        /// <summary>
        /// Passed to PharmacyInventoryList when the drug map is first built, and used by
        /// InsertReorder when a reorder names no pharmacy.
        /// </summary>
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

        /// <summary>
        /// The three database settings are read only when the server object is built or assigned.
        /// </summary>
        public string DatabaseServer
        {
            get
            {
                return this.Config.GetValue("DatabaseServer", "");
            }
            set
            {
                this.Config.SetValue("DatabaseServer", value);
            }
        }

        public string DatabaseUser
        {
            get
            {
                return this.Config.GetValue("DatabaseUser", "");
            }
            set
            {
                this.Config.SetValue("DatabaseUser", value);
            }
        }

        public string DatabasePassword
        {
            get
            {
                return this.Config.GetValue("DatabasePassword", "");
            }
            set
            {
                this.Config.SetValue("DatabasePassword", value);
            }
        }

        public string FrameworkDirectUNCPath  //"http://localhost/fwdirect/Fwdirect.asmx"
        {
            get
            {
                return this.Config.GetValue("FrameworkDirectUNCPath", "http://localhost/fwdirect/Fwdirect.asmx");
            }
            set
            {
                this.Config.SetValue("FrameworkDirectUNCPath", value);
            }
        }
        public string FrameworkDirectVersion
        {
            get
            {
                return this.Config.GetValue("FrameworkDirectVersion", "1.1");
            }
            set
            {
                this.Config.SetValue("FrameworkDirectVersion", value);
            }
        }
        /// <summary>
        /// Split without removing empty entries, so an empty setting yields one empty string;
        /// GetTreatments guards against it by requiring a non-empty CCID.
        /// </summary>
        public String[] VitalCCIDs
        {
            get
            {
                string vitals = this.Config.GetValue("VitalSignCCIDs", "");
                return vitals.Split('|');
            }
            set
            {
                this.Config.SetValue("VitalSignCCIDs", String.Join("|", value));
            }
        }

        /// <summary>
        /// Same format and same empty-setting behaviour as VitalCCIDs; LookupNDCData guards with a
        /// non-empty GenId check.
        /// </summary>
        public String[] ControlledDrugGenIDs
        {
            get
            {
                string vitals = this.Config.GetValue("CtlGenIDs", "");
                return vitals.Split('|');
            }
            set
            {
                this.Config.SetValue("CtlGenIDs", String.Join("|", value));
            }
        }
        /// <summary>
        /// Empty entries are removed, so an empty setting gives a zero-length array, which
        /// AppendLiteralOrders checks before matching.
        /// </summary>
        public String[] VitalLiteralCategories
        {
            get
            {
                string vitalLits = this.Config.GetValue("VitalLiteralCategories", "");
                return vitalLits.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            }
            set
            {
                this.Config.SetValue("VitalLiteralCategories", String.Join("|", value));
            }
        }
        public String[] BatchesToSkip
        {
            get
            {
                string skipBatches = this.Config.GetValue("BatchesToSkip", "");
                return skipBatches.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            }
            set
            {
                this.Config.SetValue("BatchesToSkip", String.Join("|", value));
            }
        }

        /// <summary>
        /// Flag properties are true only for an exact stored "Y"; any other value, including "y",
        /// reads as false.
        /// </summary>
        public bool ImportLiteralOrders
        {
            get
            {
                return this.Config.GetValue("ImportLiteralOrders", "Y") == "Y";
            }
            set
            {
                this.Config.SetValue("ImportLiteralOrders", value ? "Y" : "N");
            }
        }


        public bool ImportDrugDiagnosis
        {
            get
            {
                return this.Config.GetValue("ImportDrugDiagnosis", "Y") == "Y";
            }
            set
            {
                this.Config.SetValue("ImportDrugDiagnosis", value ? "Y" : "N");
            }
        }

        public bool UseSchedulingCodes
        {
            get
            {
                return this.Config.GetValue("UseSchedulingCodes", "Y") == "Y";
            }
            set
            {
                this.Config.SetValue("UseSchedulingCodes", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// Stored under the key "CompareTimesPerDay".
        /// </summary>
        public bool CompareTimesPerDayValue
        {
            get
            {
                return this.Config.GetValue("CompareTimesPerDay", "Y") == "Y";
            }
            set
            {
                this.Config.SetValue("CompareTimesPerDay", value ? "Y" : "N");
            }
        }

        public bool ExpandLiteralSigs
        {
            get
            {
                return this.Config.GetValue("ExpandLiteralSigs", "Y") == "Y";
            }
            set
            {
                this.Config.SetValue("ExpandLiteralSigs", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// When on, NDC details come from the order rows instead of the cached inventory, and the
        /// flag is also passed to both order queries.
        /// </summary>
        public bool LoadNDCDataFromDB
        {
            get
            {
                return this.Config.GetValue("LoadNDCDataFromDB", "N") == "Y";
            }
            set
            {
                this.Config.SetValue("LoadNDCDataFromDB", value ? "Y" : "N");
            }
        }

        public bool LoadSigCodesFromDB
        {
            get
            {
                return this.Config.GetValue("LoadSigCodesFromDB", "N") == "Y";
            }
            set
            {
                this.Config.SetValue("LoadSigCodesFromDB", value ? "Y" : "N");
            }
        }

        public bool DefineManualCategories
        {
            get
            {
                return this.Config.GetValue("DefineManualCategories", "N") == "Y";
            }
            set
            {
                this.Config.SetValue("DefineManualCategories", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// Turning this on also seeds SplitStartDateApplyDate with a fixed date when the stored one
        /// is before year 2000, as the 1900-01-01 default is. An apply date set earlier is left
        /// alone, and turning the flag off leaves it in place.
        /// </summary>
        public bool UseSplitStartDate
        {
            get
            {
                return this.Config.GetValue("UseSplitStartDate", "N") == "Y";
            }
            set
            {
                this.Config.SetValue("UseSplitStartDate", value ? "Y" : "N");
                if (value)
                {
                    if (this.SplitStartDateApplyDate.Year < 2000)
                        this.SplitStartDateApplyDate = new DateTime(2011, 1, 1);
                }
            }
        }
        
        public bool AllowNewerOrigDate
        {
            get
            {
                return this.Config.GetValue("AllowNewerOrigDate", "N") == "Y";
            }
            set
            {
                this.Config.SetValue("AllowNewerOrigDate", value ? "Y" : "N");
            }
        }

        public bool UseRXBarcodes
        {
            get
            {
                return this.Config.GetValue("UseRXBarcodes", "N") == "Y";
            }
            set
            {
                this.Config.SetValue("UseRXBarcodes", value ? "Y" : "N");
            }
        }
        public bool UseBothRXandRoAsBarCode
        {
            get
            {
                return this.Config.GetValue("UseBothRXandRoAsBarCode", "N") == "Y";
            }
            set
            {
                this.Config.SetValue("UseBothRXandRoAsBarCode", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// Stored under the key "ImportRXNotes".
        /// </summary>
        public bool ImportNoticeAndRxLabelText
        {
            get
            {
                return this.Config.GetValue("ImportRXNotes", "Y") == "Y";
            }
            set
            {
                this.Config.SetValue("ImportRXNotes", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// Stored under the key "TitleFromInstr".
        /// </summary>
        public bool GetLiteralTitleFromInstructions
        {
            get
            {
                return this.Config.GetValue("TitleFromInstr", "N") == "Y";
            }
            set
            {
                this.Config.SetValue("TitleFromInstr", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// Stored as yyyy-MM-dd and parsed back on each read; only UseSplitStartDate writes it.
        /// </summary>
        public DateTime SplitStartDateApplyDate
        {
            get
            {
                return DateTime.Parse(this.Config.GetValue("SplitStartApplyDate", "1900-01-01"));
            }
            private set
            {
                this.Config.SetValue("SplitStartApplyDate", value.ToString("yyyy-MM-dd"));
            }
        }

        /// <summary>
        /// A missing setting defaults to three payment codes; empty entries are dropped.
        /// </summary>
        public string[] AllowMOPList
        {
            get
            {
                return this.Config.GetValue("AllowMOPList", "GUAR|FACI|PRIV").Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            }
            set
            {
                this.Config.SetValue("AllowMOPList", String.Join("|", value));
            }
        }

        /// <summary>
        /// Stored under the key "PharmReviewReq"; defaults to on.
        /// </summary>
        public bool RequirePharmacistReview
        {
            get
            {
                return this.Config.GetValue("PharmReviewReq", "Y") == "Y";
            }
            set
            {
                this.Config.SetValue("PharmReviewReq", value ? "Y" : "N");
            }
        }


        public bool AllowRXMatch
        {
            get
            {
                return this.Config.GetValue("AllowRXMatch", "N") == "Y";
            }
            set
            {
                this.Config.SetValue("AllowRXMatch", value ? "Y" : "N");
            }
        }

        public bool RequirePmt
        {
            get
            {
                return this.Config.GetValue("RequirePmt", "Y") == "Y";
            }
            set
            {
                this.Config.SetValue("RequirePmt", value ? "Y" : "N");
            }
        }


        /// <summary>
        /// When on, schedules for admin times that fail to parse are kept with a warning instead of
        /// being left out.
        /// </summary>
        public bool SupportCommonTimes
        {
            get
            {
                return this.Config.GetValue("SupportCommonTimes", "N") == "Y";
            }
            set
            {
                this.Config.SetValue("SupportCommonTimes", value ? "Y" : "N");
            }
        }


        /// <summary>
        /// Stored under the key "IgnoreFutureRecallStartDates".
        /// </summary>
        public bool IgnoreFutureDateRecalledOrders
        {
            get
            {
                return this.Config.GetValue("IgnoreFutureRecallStartDates", "N") == "Y";
            }
            set
            {
                this.Config.SetValue("IgnoreFutureRecallStartDates", value ? "Y" : "N");
            }
        }

        public bool DoNotFlipSupplyOrders
        {
            get
            {
                return this.Config.GetValue("DoNotFlipSupplyOrders", "N") == "Y";
            }
            set
            {
                this.Config.SetValue("DoNotFlipSupplyOrders", value ? "Y" : "N");
            }
        }

        #endregion

        #region -- Private Members --


        /// <summary>
        /// The DB path reads SigCd and ExpTxt, using the code itself as the translation when ExpTxt
        /// is null. The XML path reads SigCd child nodes. In both, the first entry for a code wins
        /// and empty codes are skipped.
        /// </summary>
        private Dictionary<string, SigCode> SigCodes
        {
            get
            {
                if (_sigCodes == null || _sigCodes.Count == 0)
                {
                    // Set this so we always get SOMETHING, even from the config data
                    Trace(1, "Retrieving Sig Codes...");
                    _sigCodes = new Dictionary<string, SigCode>();

                    if (LoadSigCodesFromDB)
                    {
                        DataSet sigcds = Server.SigCdListFromDB();
                        Trace(1, "Loading Sig Codes...");

                        foreach (DataRow row in sigcds.Tables[0].Rows)
                        {
                            string cd = (string)row["SigCd"];
                            string value = (row["ExpTxt"] is DBNull ? cd : (string)row["ExpTxt"]);

                            SigCode c = new SigCode(cd, value);
                            if (!_sigCodes.ContainsKey(c.Code) && c.Code != "")
                                _sigCodes.Add(c.Code, c);
                        }

                    }
                    else
                    {
                        XmlNode sigcds = Server.SigCdList();
                        Trace(1, "Loading Sig Codes...");

                        foreach (XmlNode node in sigcds.SelectNodes("SigCd"))
                        {
                            SigCode c = new SigCode(node);

                            if (!_sigCodes.ContainsKey(c.Code) && c.Code != "")
                                _sigCodes.Add(c.Code, c);

                        }
                    }
                    Trace(1, "Sig Codes Loaded.");
                }

                return _sigCodes;
            }
        }


        /// <summary>
        /// Loads the whole table on first call. A duplicate MCID throws from Add, and the catch
        /// then keeps whatever loaded before it; any code not in the map returns null.
        /// </summary>
        private string LookupDiagnosisCode(string code)
        {
            if (_diagnosisCodes == null)
            {
                _diagnosisCodes = new Dictionary<string, string>();

                try
                {
                    DataSet mcIds = Server.DiagnosisCodesFromDB();

                    foreach (DataRow row in mcIds.Tables[0].Rows)
                    {
                        _diagnosisCodes.Add((string)row["MCID"], (string)row["McName"]);
                    }

                }
                catch (Exception exc)
                {
                    Trace(0, "Unable to Load Diagnosis Codes: " + exc.ToString());
                }
            }

            if (!_diagnosisCodes.ContainsKey(code))
                return null;

            return _diagnosisCodes[code];
        }

        /// <summary>
        /// Built into a local dictionary and assigned only when complete, so a failed load leaves
        /// the field null and the next access tries again. The PharmacyCode in effect at that first
        /// load decides the contents.
        /// </summary>
        private Dictionary<string, DrugInfo> DrugData
        {
            get
            {
                if (_drugData == null)
                {
                    XmlNode drugData = Server.PharmacyInventoryList(PharmacyCode);

                    Dictionary<string, DrugInfo> loaded = new Dictionary<string, DrugInfo>();

                    foreach (XmlNode node in drugData.SelectNodes("//InventoryProduct"))
                    {
                        DrugInfo di = new DrugInfo(node);
                        if (!loaded.ContainsKey(di.NDC))
                            loaded.Add(di.NDC, di);
                    }

                    _drugData = loaded;
                }


                return _drugData;
            }
        }




        #endregion


        #region -- IDataProvider Members --

        /// <summary>
        /// Created once and reused; the panel is given this provider.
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
            get { return "Framework LTC Data Provider"; }
        }
        #endregion

        #region -- ICoreProvider Members --

        /// <summary>
        /// The level is passed through unchanged to subscribers; with no subscribers the call does
        /// nothing.
        /// </summary>
        private void Trace(int level, string message)
        {
            if (TraceMessage != null)
                TraceMessage(this, level, message);

        }
        #endregion

        #region IValidationProvider Members

        /// <summary>
        /// Only the first reorder in the command is used. The reorder number is the part of
        /// TreatmentUniqueId after the first underscore, so "P1_1234" gives "1234"; an id with no
        /// underscore passes null. Server errors become a CriticalAppErrors status in the returned
        /// XML, but parsing the command happens before the try, so a parse failure propagates to
        /// the caller.
        /// </summary>
        public string InsertReorder(string insertReorderCommand)
        {
            InsertReorderCommand cmd = new InsertReorderCommand(insertReorderCommand);
            CommandResult result = cmd.CreateResults();

            try
            {
                ReorderData reorder = cmd.FirstReorder;

                // the ExternalTreatmentId is a convention we've decided to use to pass in the ReorderNcde;
                string reorderNcde = null;
                if (reorder.TreatmentUniqueId.IndexOf('_') >= 0)
                    reorderNcde = reorder.TreatmentUniqueId.Substring(reorder.TreatmentUniqueId.IndexOf('_') + 1);

                // Right now, we only have the ability to handle one reorder at a time
                string pharmacy = (String.IsNullOrEmpty(cmd.FirstReorder.PharmacyId) ? PharmacyCode : cmd.FirstReorder.PharmacyId);

                Server.RxReorder(pharmacy, reorder.FacilityId, reorder.PatientId, reorderNcde);
                result.SetStatus(StatusCodeEnum.Success, null, null, null);
            }
            catch (Exception exc)
            {
                result.SetStatus(StatusCodeEnum.CriticalAppErrors, exc.GetType().Name, exc.Message, exc.StackTrace);
            }


            return result.ToXMLString();
        }

        /// <summary>
        /// Always false for this provider.
        /// </summary>
        public bool UpdateOnly
        {
            get { return false; }
        }

        #endregion



        #region IUploadDataProvider Members
        // The Framework MAR does not follow that same process, so in this implementation
        // we're going to do an entirely blank set of 'Not supported' code


        bool IUploadDataProvider.SupportsBatchesFor(UploadMethods method)
        {
            // No batching is offered for any upload method.
            return false;
        }
        
        bool IUploadDataProvider.SupportsCombiningFor(UploadGroup group)
        {
            return false;
        }

        bool IUploadDataProvider.SupportsMethod(UploadMethods method)
        {
            // Reorder is the only method reported as supported, matching InsertReorder; the other
            // insert methods throw.
            return (method == UploadMethods.Reorder);
        }


        string IUploadDataProvider.InsertPatientChange(string adtCommand)
        {
            throw new NotSupportedException();
        }

        string IUploadDataProvider.InsertOrderChange(string orderChangeCommand)
        {
            throw new NotSupportedException();
        }

        UserControl IUploadDataProvider.UploadConfigPanel
        {
            // No upload configuration panel is offered, so callers get null.
            get { return null; }
        }

        BatchGrouping IUploadDataProvider.BatchGroupBy
        {
            get { return BatchGrouping.Default; }
        }
        #endregion
    }
}
