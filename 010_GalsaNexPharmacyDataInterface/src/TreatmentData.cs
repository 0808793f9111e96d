/*
 * Wraps one Treatment XML element as a typed order, and each property reads or writes a named
 * value through DataItemBase's GetProperty and SetProperty helpers, with a default when the value
 * is missing. The schedule and split lists are wrapped on first use and then kept. OnValidate and
 * ValidateAll record issues on the order, its splits and their schedules. GetOrderHashCode turns
 * the drug, the instructions and every schedule into seven 4-byte sections, and the static
 * comparers read two such hashes section by section. TreatmentDataList holds the Treatment
 * elements of a list node, counts orders by hash and sorts discontinues first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;

namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// One order from the pharmacy (medication, treatment, vital sign or informational order), a
    /// Treatment element keyed by UniqueId, with its schedules, splits and the hints the provider
    /// gives the import engine on how to match and save it.
    /// </summary>
    public class TreatmentData : DataItemBase
    {
        /// <summary>
        /// Cached wrappers over the AdminScheduleList and SplitList child nodes. They are built on
        /// the first read of Schedules or Splits and reused after that, so later reads see the same
        /// list objects.
        /// </summary>
        private ScheduleDataList _schedules;
        private SplitDataList _splits;

        // The order hash is seven 4-byte sections, one a part of the order (see GetOrderHashCode).
        private const int HashSectionSize = 4;
        /// <summary>
        /// Section indexes into the hash; each is multiplied by HashSectionSize to get its first
        /// byte. HashSectionCount is both the number of sections and the index after the last, so a
        /// hash is 7 × 4 = 28 bytes.
        /// </summary>
        private const int HashNdc = 0, HashInstructions = 1, HashSchedType = 2, HashNDays = 3,
            HashAdminTimeCount = 4, HashDosage = 5, HashStrengthSched = 6, HashSectionCount = 7;

        /// <summary>
        /// "UniqueId" is handed to the base as the name of the value that keys this order.
        /// </summary>
        public TreatmentData(XmlNode treatmentNode)
            : base(treatmentNode, "UniqueId")
        {
        }

        public override string ToString()
        {
            // A null RXCode formats as empty text, so an order without one shows as " - Title".
            return string.Format("{0} - {1}", this.RXCode, this.Title);
        }

        #region Identity

        public string UniqueId
        {
            // Reads null when no id was sent, which OnValidate treats as critical only when RXCode
            // is also empty.
            get { return GetPropertyString("UniqueId", null); }
            set { SetProperty("UniqueId", value); }
        }

        public string OldUniqueId
        {
            get { return GetPropertyString("OldUniqueId", null); }
            set { SetProperty("OldUniqueId", value); }
        }

        /// <summary>
        /// Id of the order this one was split off or copied from; unset means the order itself.
        /// </summary>
        public string OriginalSourceUniqueId
        {
            get { return GetPropertyString("OriginalSourceUniqueId", null); }
            set { SetProperty("OriginalSourceUniqueId", value); }
        }

        public string RXCode
        {
            // Shown in ToString and UniqueIdDescription and held to 30 characters in validation,
            // but not part of the order hash.
            get { return GetPropertyString("RXCode", null); }
            set { SetProperty("RXCode", value); }
        }

        public string OldRXCode
        {
            get { return GetPropertyString("OldRXCode", null); }
            set { SetProperty("OldRXCode", value); }
        }

        public string NewRXCode
        {
            get { return GetPropertyString("NewRXCode", null); }
            set { SetProperty("NewRXCode", value); }
        }

        /// <summary>
        /// Regular expression picking the part of an RX number that is compared when matching.
        /// </summary>
        public string RXMatchRegEx
        {
            get { return GetPropertyString("RXMatchRegEx", null); }
            set { SetProperty("RXMatchRegEx", value); }
        }

        public string OrderRequestId
        {
            get { return GetPropertyString("OrderRequestId", null); }
            set { SetProperty("OrderRequestId", value); }
        }

        /// <summary>
        /// HL7 order control code of the message ("NW", "XO", "DC", "RE", ...); "" when none was sent.
        /// </summary>
        public string OrderControl
        {
            // Defaults to "" rather than null, so tests such as the "DC" check in SortForSmartFlip
            // compare strings with no null guard.
            get { return GetPropertyString("OrderControl", ""); }
            set { SetProperty("OrderControl", value); }
        }

        /// <summary>
        /// The id shown in status messages: the one a provider sets, else the unique id, preceded by the RX number when it differs.
        /// </summary>
        public string UniqueIdDescription
        {
            get
            {
                // A description set by the provider wins outright. Otherwise RXCode "123" with
                // UniqueId "A9" gives "RX:123 ID:A9", while an empty RXCode, or one equal to the
                // id, gives just the id.
                string description = GetPropertyString("UniqueIdDescription", null);
                if (!String.IsNullOrEmpty(description))
                    return description;
                if (String.IsNullOrEmpty(RXCode) || RXCode == UniqueId)
                    return UniqueId;
                return "RX:" + RXCode + " ID:" + UniqueId;
            }
            set { SetProperty("UniqueIdDescription", value); }
        }

        #endregion

        #region Order kind

        public bool IsTreatment
        {
            get { return GetPropertyBool("IsTreatment", false); }
            set { SetPropertyBool("IsTreatment", value); }
        }

        public bool IsVitalSign
        {
            get { return GetPropertyBool("IsVitalSign", false); }
            set { SetPropertyBool("IsVitalSign", value); }
        }

        public bool IsStandingOrder
        {
            get { return GetPropertyBool("IsStandingOrder", false); }
            set { SetPropertyBool("IsStandingOrder", value); }
        }

        public bool IsSupply
        {
            get { return GetPropertyBool("IsSupply", false); }
            set { SetPropertyBool("IsSupply", value); }
        }

        public bool IsPRN
        {
            get { return GetPropertyBool("IsPRN", false); }
            set { SetPropertyBool("IsPRN", value); }
        }

        /// <summary>
        /// Name of the kind of order, for status messages.
        /// </summary>
        public string DataTypeName
        {
            get
            {
                // The flags are checked in this order, so an order flagged both as standing order
                // and as vital sign is named "Informational Order". An order with none of the
                // three flags is "Medication", and IsSupply and IsPRN play no part.
                if (IsStandingOrder) return "Informational Order";
                if (IsVitalSign) return "Vital Sign";
                if (IsTreatment) return "Treatment";
                return "Medication";
            }
        }

        #endregion

        #region Description

        public string Title
        {
            get { return GetPropertyString("Title", ""); }
            set { SetProperty("Title", value); }
        }

        public string Instructions
        {
            get { return GetPropertyString("Instructions", ""); }
            set { SetProperty("Instructions", value); }
        }

        public int? InstructionsSeqNo
        {
            get { return GetPropertyInt("InstructionsSeqNo", null); }
            set { SetProperty("InstructionsSeqNo", value); }
        }

        /// <summary>
        /// The order's instructions; an order sent only as splits gives the splits' instructions,
        /// one a line. Never null.
        /// </summary>
        public string FullInstructions
        {
            get
            {
                // Instructions on the order itself win. With no splits, the Instructions are
                // returned as they are, even when empty.
                if (!String.IsNullOrEmpty(Instructions) || !SplitsExist)
                    return Instructions;

                // Two splits with "1 tab AM" and "2 tabs PM" give "1 tab AM\r\n2 tabs PM", in
                // split list order.
                List<string> lines = new List<string>();
                foreach (SplitData split in Splits)
                    lines.Add(split.FullInstructions);
                return String.Join("\r\n", lines.ToArray());
            }
        }

        public string GenericEquivalent
        {
            get { return GetPropertyString("GenericEquivalent", null); }
            set { SetProperty("GenericEquivalent", value); }
        }

        public string BrandNameEquivalent
        {
            get { return GetPropertyString("BrandNameEquivalent", null); }
            set { SetProperty("BrandNameEquivalent", value); }
        }

        /// <summary>
        /// Hashed as its own section, so a change of NDC alone shows up as ndcHasChanged in
        /// CompareOrderHashes.
        /// </summary>
        public string NDCNumber
        {
            get { return GetPropertyString("NDCNumber", null); }
            set { SetProperty("NDCNumber", value); }
        }

        /// <summary>
        /// Starts the strength-and-times section of the order hash, and is held to 30 characters in
        /// validation.
        /// </summary>
        public string UnitSize
        {
            get { return GetPropertyString("UnitSize", null); }
            set { SetProperty("UnitSize", value); }
        }

        public string UnitType
        {
            get { return GetPropertyString("UnitType", null); }
            set { SetProperty("UnitType", value); }
        }

        public string Route
        {
            get { return GetPropertyString("Route", null); }
            set { SetProperty("Route", value); }
        }

        public string Diagnosis
        {
            get { return GetPropertyString("Diagnosis", null); }
            set { SetProperty("Diagnosis", value); }
        }

        public string DiagnosisCode
        {
            get { return GetPropertyString("DiagnosisCode", null); }
            set { SetProperty("DiagnosisCode", value); }
        }

        public string HazardLevel
        {
            get { return GetPropertyString("HazardLevel", null); }
            set { SetProperty("HazardLevel", value); }
        }

        public int? DEAClassNumber
        {
            get { return GetPropertyInt("DEAClassNumber", null); }
            set { SetProperty("DEAClassNumber", value); }
        }

        public string MedicationSupplierName
        {
            get { return GetPropertyString("MedicationSupplierName", null); }
            set { SetProperty("MedicationSupplierName", value); }
        }

        public string VitalSignName
        {
            get { return GetPropertyString("VitalSignName", null); }
            set { SetProperty("VitalSignName", value); }
        }

        public string RecordVitalName
        {
            get { return GetPropertyString("RecordVitalName", null); }
            set { SetProperty("RecordVitalName", value); }
        }

        public string RecordVitalName2
        {
            get { return GetPropertyString("RecordVitalName2", null); }
            set { SetProperty("RecordVitalName2", value); }
        }

        public string RecordVitalName3
        {
            get { return GetPropertyString("RecordVitalName3", null); }
            set { SetProperty("RecordVitalName3", value); }
        }

        public string RecordVitalName4
        {
            get { return GetPropertyString("RecordVitalName4", null); }
            set { SetProperty("RecordVitalName4", value); }
        }

        #endregion

        #region Barcodes

        public string BarCode
        {
            get { return GetPropertyString("BarCode", null); }
            set { SetProperty("BarCode", value); }
        }

        public string AltBarCode
        {
            get { return GetPropertyString("AltBarCode", null); }
            set { SetProperty("AltBarCode", value); }
        }

        public string NewBarCode
        {
            get { return GetPropertyString("NewBarCode", null); }
            set { SetProperty("NewBarCode", value); }
        }

        public bool AllowEmptyBarCode
        {
            get { return GetPropertyBool("AllowEmptyBarCode", false); }
            set { SetPropertyBool("AllowEmptyBarCode", value); }
        }

        #endregion

        #region Dates

        /// <summary>
        /// A missing start date reads as 1/1/1900, before 1990, which the providers take as none sent (and fails validation).
        /// </summary>
        public DateTime StartDate
        {
            get { return GetPropertyDateTime("StartDate", new DateTime(1900, 1, 1)); }
            set { SetPropertyDateTime("StartDate", value); }
        }

        /// <summary>
        /// A missing end date, or one in 1900 or before (a provider's "no date"), reads as the long-term default after the start date.
        /// </summary>
        public DateTime EndDate
        {
            // A stored 1900-01-01 has Year 1900, which is not above 1900. A missing value makes
            // end?.Year null, and the comparison is then false. Both cases fall to the default,
            // which is worked out from StartDate on every read.
            get { DateTime? end = GetPropertyDateTime("EndDate", null); return end?.Year > 1900 ? end.Value : ProviderUtils.GetLongTermDefaultEndDate(StartDate); }
            set { SetPropertyDateTime("EndDate", value); }
        }

        public bool IsStartEndDateInverted
        {
            // Uses the derived EndDate, so an order with no end date is compared against the
            // long-term default end.
            get { return StartDate > EndDate; }
        }

        public DateTime? CycleStartDate
        {
            get { return GetPropertyDateTime("CycleStartDate", null); }
            set { SetPropertyDateTime("CycleStartDate", value); }
        }

        public DateTime? OriginalDate
        {
            get { return GetPropertyDateTime("OriginalDate", null); }
            set { SetPropertyDateTime("OriginalDate", value); }
        }

        public DateTime? PrescribedDate
        {
            get { return GetPropertyDateTime("PrescribedDate", null); }
            set { SetPropertyDateTime("PrescribedDate", value); }
        }

        public DateTime? LastFillDate
        {
            get { return GetPropertyDateTime("LastFillDate", null); }
            set { SetPropertyDateTime("LastFillDate", value); }
        }

        public DateTime? UpdatedDate
        {
            get { return GetPropertyDateTime("UpdatedDate", null); }
            set { SetPropertyDateTime("UpdatedDate", value); }
        }

        public DateTime? PackageExpireDate
        {
            get { return GetPropertyDateTime("PackageExpireDate", null); }
            set { SetPropertyDateTime("PackageExpireDate", value); }
        }

        #endregion

        #region Dosing

        public decimal? MinPRNDosage
        {
            get { return GetPropertyDecimal("MinPRNDosage", null); }
            set { SetProperty("MinPRNDosage", value); }
        }

        public decimal? MaxPRNDosage
        {
            get { return GetPropertyDecimal("MaxPRNDosage", null); }
            set { SetProperty("MaxPRNDosage", value); }
        }

        public int? MinWaitMinutes
        {
            get { return GetPropertyInt("MinWaitMinutes", null); }
            set { SetProperty("MinWaitMinutes", value); }
        }

        public decimal? DosesPerDay
        {
            get { return GetPropertyDecimal("DosesPerDay", null); }
            set { SetProperty("DosesPerDay", value); }
        }

        public int? TimesPerDay
        {
            get { return GetPropertyInt("TimesPerDay", null); }
            set { SetProperty("TimesPerDay", value); }
        }

        public int? RefillCount
        {
            get { return GetPropertyInt("RefillCount", null); }
            set { SetProperty("RefillCount", value); }
        }

        #endregion

        #region Prescriber

        public string Prescriber
        {
            get { return GetPropertyString("Prescriber", null); }
            set { SetProperty("Prescriber", value); }
        }

        public string PhysicianFirstName
        {
            get { return GetPropertyString("PhysicianFirstName", null); }
            set { SetProperty("PhysicianFirstName", value); }
        }

        public string PhysicianLastName
        {
            get { return GetPropertyString("PhysicianLastName", null); }
            set { SetProperty("PhysicianLastName", value); }
        }

        public string PhysicianNpi
        {
            get { return GetPropertyString("PhysicianNpi", null); }
            set { SetProperty("PhysicianNpi", value); }
        }

        public string PhysicianDeaNumber
        {
            get { return GetPropertyString("PhysicianDeaNumber", null); }
            set { SetProperty("PhysicianDeaNumber", value); }
        }

        public string PhysicianAddress
        {
            get { return GetPropertyString("PhysicianAddress", null); }
            set { SetProperty("PhysicianAddress", value); }
        }

        public string PhysicianCity
        {
            get { return GetPropertyString("PhysicianCity", null); }
            set { SetProperty("PhysicianCity", value); }
        }

        public string PhysicianState
        {
            get { return GetPropertyString("PhysicianState", null); }
            set { SetProperty("PhysicianState", value); }
        }

        public string PhysicianPostalCode
        {
            get { return GetPropertyString("PhysicianPostalCode", null); }
            set { SetProperty("PhysicianPostalCode", value); }
        }

        public string PhysicianPhone
        {
            get { return GetPropertyString("PhysicianPhone", null); }
            set { SetProperty("PhysicianPhone", value); }
        }

        #endregion

        #region Order settings (unset means the facility's or engine's choice)

        public bool? IsControlled
        {
            // The default is a null bool?, so an unset value reads as null and not false, leaving
            // the choice to the facility or engine.
            get { return GetPropertyBool("IsControlled", (bool?)null); }
            set { SetPropertyBool("IsControlled", value); }
        }

        public bool? TrackInventory
        {
            get { return GetPropertyBool("TrackInventory", (bool?)null); }
            set { SetPropertyBool("TrackInventory", value); }
        }

        public bool? IsSelfAdmin
        {
            get { return GetPropertyBool("IsSelfAdmin", (bool?)null); }
            set { SetPropertyBool("IsSelfAdmin", value); }
        }

        public bool? IsSlidingScale
        {
            get { return GetPropertyBool("IsSlidingScale", (bool?)null); }
            set { SetPropertyBool("IsSlidingScale", value); }
        }

        public bool? RecordSite
        {
            get { return GetPropertyBool("RecordSite", (bool?)null); }
            set { SetPropertyBool("RecordSite", value); }
        }

        public bool? PrintOnMAR
        {
            get { return GetPropertyBool("PrintOnMAR", (bool?)null); }
            set { SetPropertyBool("PrintOnMAR", value); }
        }

        public bool? ShowInMedPass
        {
            get { return GetPropertyBool("ShowInMedPass", (bool?)null); }
            set { SetPropertyBool("ShowInMedPass", value); }
        }

        public bool? AllowScheduleCreation
        {
            get { return GetPropertyBool("AllowScheduleCreation", (bool?)null); }
            set { SetPropertyBool("AllowScheduleCreation", value); }
        }

        public bool? AllowTypeChange
        {
            get { return GetPropertyBool("AllowTypeChange", (bool?)null); }
            set { SetPropertyBool("AllowTypeChange", value); }
        }

        public bool? KeepOlderEndDate
        {
            get { return GetPropertyBool("KeepOlderEndDate", (bool?)null); }
            set { SetPropertyBool("KeepOlderEndDate", value); }
        }

        /// <summary>
        /// Unlike the settings above, this is a plain bool and reads false when unset.
        /// </summary>
        public bool IsTitleEditable
        {
            get { return GetPropertyBool("IsTitleEditable", false); }
            set { SetPropertyBool("IsTitleEditable", value); }
        }

        #endregion

        #region Processing hints

        /// <summary>
        /// An existing order may be matched by RX number as well as by unique id.
        /// </summary>
        public bool AllowRXMatch
        {
            // The only processing hint here that defaults to true, so RX matching stays on unless
            // the provider turns it off.
            get { return GetPropertyBool("AllowRXMatch", true); }
            set { SetPropertyBool("AllowRXMatch", value); }
        }

        public bool InsertOnly
        {
            get { return GetPropertyBool("InsertOnly", false); }
            set { SetPropertyBool("InsertOnly", value); }
        }

        public bool AutoDC
        {
            get { return GetPropertyBool("AutoDC", false); }
            set { SetPropertyBool("AutoDC", value); }
        }

        public bool DoNotFlip
        {
            get { return GetPropertyBool("DoNotFlip", false); }
            set { SetPropertyBool("DoNotFlip", value); }
        }

        public bool DoNotFlipSupplyOrders
        {
            get { return GetPropertyBool("DoNotFlipSupplyOrders", false); }
            set { SetPropertyBool("DoNotFlipSupplyOrders", value); }
        }

        public bool CheckForDuplicates
        {
            get { return GetPropertyBool("CheckForDuplicates", false); }
            set { SetPropertyBool("CheckForDuplicates", value); }
        }

        public bool FlagSchedChanges
        {
            get { return GetPropertyBool("FlagSchedChanges", false); }
            set { SetPropertyBool("FlagSchedChanges", value); }
        }

        public bool IgnoreHashCodeForExisting
        {
            get { return GetPropertyBool("IgnoreHashCodeForExisting", false); }
            set { SetPropertyBool("IgnoreHashCodeForExisting", value); }
        }

        public bool PreventOldRxProcessing
        {
            get { return GetPropertyBool("PreventOldRxProcessing", false); }
            set { SetPropertyBool("PreventOldRxProcessing", value); }
        }

        public bool MarkRequestForReview
        {
            get { return GetPropertyBool("MarkRequestForReview", false); }
            set { SetPropertyBool("MarkRequestForReview", value); }
        }

        /// <summary>
        /// Issues sent by the pharmacy are written to the order's import notes again on update.
        /// </summary>
        public bool ReFlagErrors
        {
            get { return GetPropertyBool("ReFlagErrors", false); }
            set { SetPropertyBool("ReFlagErrors", value); }
        }

        public bool IsReorderResponse
        {
            get { return GetPropertyBool("IsReorderResponse", false); }
            set { SetPropertyBool("IsReorderResponse", value); }
        }

        public bool IsReorderSuccessful
        {
            get { return GetPropertyBool("IsReorderSuccessful", false); }
            set { SetPropertyBool("IsReorderSuccessful", value); }
        }

        public string ReorderStatusDetails
        {
            get { return GetPropertyString("ReorderStatusDetails", null); }
            set { SetProperty("ReorderStatusDetails", value); }
        }

        /// <summary>
        /// Processing flag names the provider sets (comma separated), which the engine adds to the
        /// import result.
        /// </summary>
        public string ProviderGeneratedImportFlags
        {
            get { return GetPropertyString("ProviderGeneratedImportFlags", null); }
            set { SetProperty("ProviderGeneratedImportFlags", value); }
        }

        public void SetFlag(ProcessingFlags flag)
        {
            // The stored list is split on commas with empty entries dropped, so null, "" or "A,,B"
            // yield no blank names. A flag already present (an exact, case-sensitive match of the
            // enum name) leaves the value untouched. Otherwise the flag is appended and the list
            // rewritten, so "A,,B" plus C becomes "A,B,C".
            List<string> flags = new List<string>((ProviderGeneratedImportFlags ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            if (!flags.Contains(flag.ToString()))
            {
                flags.Add(flag.ToString());
                ProviderGeneratedImportFlags = String.Join(",", flags.ToArray());
            }
        }

        #endregion

        #region Schedules and splits

        public ScheduleDataList Schedules
        {
            get
            {
                // Built once; later reads return the same list instead of wrapping the node again.
                if (_schedules == null)
                    _schedules = new ScheduleDataList(XMLUtil.GetChildNode(_node, "AdminScheduleList", true));
                return _schedules;
            }
        }

        public SplitDataList Splits
        {
            get
            {
                // Cached like Schedules, so every caller shares one split list object.
                if (_splits == null)
                    _splits = new SplitDataList(XMLUtil.GetChildNode(_node, "SplitList", true));
                return _splits;
            }
        }

        public bool SplitsExist
        {
            // Counts Split elements in the XML directly, so asking does not build the Splits
            // wrapper. FullInstructions relies on this before touching Splits.
            get { return _node.SelectNodes("SplitList/Split").Count > 0; }
        }

        #endregion

        #region Validation

        /// <summary>
        /// Checks only the order's own values; its splits and schedules are checked by ValidateAll.
        /// </summary>
        protected override void OnValidate()
        {
            // An order without a unique id is matched by its RX number (DataConnection's
            // FindExistingOrderById); one with neither cannot be matched at all.
            if (String.IsNullOrEmpty(this.RXCode))
                CheckForMissingValues(ValidationIssueLevel.Critical,
                    "UniqueId", this.UniqueId, null);

            CheckForMissingValues(ValidationIssueLevel.Error,
                "Title", this.Title, "");

            // A start date left empty or unreadable is not specified either (StartDate reads it as none sent).
            if (GetPropertyDateTime("StartDate") == null)
                ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Start Date not specified.");

            // The warning prints the derived dates, so a missing end date appears as the long-term
            // default.
            if (IsStartEndDateInverted)
                ValidationIssues.AddIssue(ValidationIssueLevel.Warning,
                    String.Format("End Date ({0:yyyy-MM-dd}) is earlier than Start Date ({1:yyyy-MM-dd}).", EndDate, StartDate));

            // Field name and maximum length pairs, all at Warning level. An over-long UniqueId,
            // limited to 100 characters below, is an Error instead.
            CheckAndTruncateStrings(ValidationIssueLevel.Warning,
                "RXCode", 30,
                "UnitSize", 30,
                "UnitType", 30,
                "GenericEquivalent", 50,
                "Route", 20);

            CheckAndTruncateStrings(ValidationIssueLevel.Error,
                "UniqueId", 100);
        }

        /// <summary>
        /// Validates this order and every split and schedule in it.
        /// </summary>
        public void ValidateAll()
        {
            // The order comes first, then its own schedules, then each split followed by that
            // split's schedules, so issues are recorded in that sequence.
            this.Validate();
            foreach (ScheduleData sched in this.Schedules)
                sched.Validate();
            foreach (SplitData split in this.Splits)
            {
                split.Validate();
                foreach (ScheduleData sched in split.Schedules)
                    sched.Validate();
            }
        }

        #endregion

        #region Order hash

        /// <summary>
        /// A hash of the parts of the order that decide whether two orders are the same
        /// prescription: drug (NDC), instructions, schedule type, schedule days, number of admin
        /// times, dosages, and strength with admin times. Each part is a 4-byte CRC of its text, so
        /// an empty part is all zero bytes and parts can be compared one by one.
        /// </summary>
        public byte[] GetOrderHashCode()
        {
            // The order's own schedules come first, then each split's in list order. Every string
            // below is built from this sequence, so the same schedules in a different order hash
            // differently.
            List<ScheduleData> scheds = new List<ScheduleData>(this.Schedules.Cast<ScheduleData>());
            foreach (SplitData split in this.Splits)
                scheds.AddRange(split.Schedules.Cast<ScheduleData>());

            // Each schedule gets one code, tried in this order: O once, M days of month, N every N
            // days (N above 1), W days of week, D daily, else empty. A once schedule and a weekly
            // one give "O,W". "PRN" is used only for a PRN order with no schedules at all; a PRN
            // order with schedules gets their codes.
            string schedType = IsPRN && scheds.Count == 0 ? "PRN" : String.Join(",", scheds.Select(s =>
                s.Once ? "O" : s.DaysOfMonth.Length > 0 ? "M" : s.EveryNDays > 1 ? "N" : s.DaysOfWeekSelected ? "W" : s.Daily ? "D" : "").ToArray());
            // Days for each schedule, tried as days of month, then every N days, then weekdays,
            // else empty. Days of month 1 and 15 give "1/15"; every 3 days with a 2-day delay
            // gives "3+2"; Monday, Wednesday and Friday give "NYNYNYN", Sunday first.
            string nDays = String.Join(",", scheds.Select(s =>
                s.DaysOfMonth.Length > 0 ? String.Join("/", s.DaysOfMonth.Select(d => d.ToString()).ToArray())
                : s.EveryNDays > 1 ? s.EveryNDays + "+" + s.InitialDelayDays
                : s.DaysOfWeekSelected ? new string(new[] { s.Sunday, s.Monday, s.Tuesday, s.Wednesday, s.Thursday, s.Friday, s.Saturday }.Select(b => b ? 'Y' : 'N').ToArray())
                : "").ToArray());
            // A valid time of day gives "HH:mm", such as "08:00"; otherwise the time code is used,
            // or empty text when there is none.
            string times = String.Join(",", scheds.Select(s => s.IsValidTimeOfDay ? s.TimeOfDay.ToString("HH:mm") : (s.TimeCode ?? "")).ToArray());

            string[] parts = new string[HashSectionCount];
            // The NDC as stored; a null or empty NDC leaves this section all zero.
            parts[HashNdc] = NDCNumber;
            // Uses FullInstructions, so an order sent only as splits hashes its splits' joined
            // instructions.
            parts[HashInstructions] = FullInstructions;
            // Trim removes commas only at the ends, so "D,," becomes "D", but an empty code
            // between two others stays as ",,".
            parts[HashSchedType] = schedType.Trim(',');
            parts[HashNDays] = nDays.Trim(',');
            // The count is written as text, or left empty with no schedules, which leaves this
            // section all zero for OrderHashScheduleEmpty.
            parts[HashAdminTimeCount] = scheds.Count > 0 ? scheds.Count.ToString() : "";
            // "0.####" keeps up to four decimals and drops trailing zeros, so 2.50 gives "2.5" and
            // 1.00 gives "1", and equal amounts hash equally however they were stored.
            parts[HashDosage] = String.Join(",", scheds.Select(s => s.Dosage.ToString("0.####")).ToArray());
            // "@" and the times are added only when some time text exists. That test uses the
            // trimmed string, but the untrimmed one is appended. UnitSize "500mg" with 08:00 and
            // 20:00 gives "500mg@08:00,20:00"; with no times and no UnitSize the part is empty.
            parts[HashStrengthSched] = (UnitSize ?? "") + (times.Trim(',').Length > 0 ? "@" + times : "");

            // 28 bytes, with section i at bytes 4i to 4i+3.
            byte[] hash = new byte[HashSectionSize * HashSectionCount];
            for (int i = 0; i < HashSectionCount; i++)
            {
                // An empty or null part becomes four zero bytes without hashing, which
                // SectionEmpty then recognises. For any other part, only the first four bytes of
                // the string hash are copied.
                byte[] part = String.IsNullOrEmpty(parts[i]) ? new byte[HashSectionSize] : ProviderUtils.GetStringHash(parts[i]);
                Array.Copy(part, 0, hash, i * HashSectionSize, HashSectionSize);
            }
            return hash;
        }

        private static bool IsValidHash(byte[] hash)
        {
            // Anything other than exactly 28 bytes, including null, is not a valid hash.
            return hash != null && hash.Length == HashSectionSize * HashSectionCount;
        }

        private static bool SectionEmpty(byte[] hash, int section)
        {
            // A missing or wrong-length hash is never reported as empty.
            return IsValidHash(hash) && hash.Skip(section * HashSectionSize).Take(HashSectionSize).All(b => b == 0);
        }

        private static bool SectionChanged(byte[] hashA, byte[] hashB, int section)
        {
            // Without two comparable hashes every part counts as changed.
            if (!IsValidHash(hashA) || !IsValidHash(hashB))
                return true;
            // Section s covers bytes 4s to 4s+3; for HashDosage (5) that is bytes 20 to 23.
            for (int i = section * HashSectionSize; i < (section + 1) * HashSectionSize; i++)
            {
                if (hashA[i] != hashB[i])
                    return true;
            }
            return false;
        }

        public static void CompareOrderHashes(byte[] hashA, byte[] hashB,
            out bool ndcHasChanged, out bool instructionsHaveChanged, out bool schedTypeHasChanged,
            out bool ndaysHasChanged, out bool admTimecountHasChanged, out bool dosageAmtHasChanged,
            out bool strengthSchedHasChanged)
        {
            // Each part is compared on its own. With a missing or wrong-length hash, every output
            // is true.
            ndcHasChanged = SectionChanged(hashA, hashB, HashNdc);
            instructionsHaveChanged = SectionChanged(hashA, hashB, HashInstructions);
            schedTypeHasChanged = SectionChanged(hashA, hashB, HashSchedType);
            ndaysHasChanged = SectionChanged(hashA, hashB, HashNDays);
            admTimecountHasChanged = SectionChanged(hashA, hashB, HashAdminTimeCount);
            dosageAmtHasChanged = SectionChanged(hashA, hashB, HashDosage);
            strengthSchedHasChanged = SectionChanged(hashA, hashB, HashStrengthSched);
        }

        /// <summary>
        /// True when schedule type, days, admin time count, dosage or admin times differ.
        /// </summary>
        public static bool OrderHashScheduleChanged(byte[] hashA, byte[] hashB)
        {
            // NDC and instructions are left out, so a new drug or new wording alone returns false.
            return SectionChanged(hashA, hashB, HashSchedType) || SectionChanged(hashA, hashB, HashNDays)
                || SectionChanged(hashA, hashB, HashAdminTimeCount) || SectionChanged(hashA, hashB, HashDosage)
                || SectionChanged(hashA, hashB, HashStrengthSched);
        }

        /// <summary>
        /// True when the hashed order had no admin schedules; false for a missing hash.
        /// </summary>
        public static bool OrderHashScheduleEmpty(byte[] hash)
        {
            return SectionEmpty(hash, HashAdminTimeCount);
        }

        public static bool OrderHashDosageEmpty(byte[] hash)
        {
            // With any schedule the dosage text is non-empty (a zero dosage is "0"). So this
            // section is empty only when neither the order nor its splits have schedules.
            return SectionEmpty(hash, HashDosage);
        }

        public static bool OrderHashSchedTypeEmpty(byte[] hash)
        {
            // Empty for a non-PRN order with no schedules, or when every schedule's code is empty,
            // since ",," trims to nothing.
            return SectionEmpty(hash, HashSchedType);
        }

        #endregion
    }

    /// <summary>
    /// A list of TreatmentData over the Treatment elements of a list node, each item made by
    /// OnCreateObject.
    /// </summary>
    public class TreatmentDataList : DataListBase<TreatmentData>
    {
        public TreatmentDataList(XmlNode treatmentListNode)
            : base(treatmentListNode, "Treatment")
        { }

        public TreatmentDataList()
            : base("Treatment")
        { }

        /// <summary>
        /// Wraps each Treatment element as the base list creates its items.
        /// </summary>
        protected override TreatmentData OnCreateObject(XmlNode node)
        {
            return new TreatmentData(node);
        }

        /// <summary>
        /// Number of orders in the list with the given order hash.
        /// </summary>
        public int GetCountForHasCode(byte[] orderHash)
        {
            // A null hash counts nothing. Otherwise each order's hash is recomputed from its XML
            // on every call, so the cost grows with the number of orders and schedules.
            int count = 0;
            foreach (TreatmentData td in InnerList)
            {
                if (orderHash != null && td.GetOrderHashCode().SequenceEqual(orderHash))
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Puts discontinue messages first, then the rest by start date, so an old order is ended
        /// before a new one looks for an order to flip to. The XML keeps its order.
        /// </summary>
        public void SortForSmartFlip()
        {
            // Discontinues (OrderControl "DC") sort ahead whatever their start dates. OrderBy is
            // stable, so ties keep their list order. An order with no start date reads as 1900 and
            // comes first within its group.
            List<TreatmentData> sorted = InnerList.Cast<TreatmentData>()
                .OrderBy(td => td.OrderControl == "DC" ? 0 : 1)
                .ThenBy(td => td.StartDate)
                .ToList();
            // Cleared and refilled with the same items, so anything iterating the list afterwards
            // sees the sorted order.
            InnerList.Clear();
            InnerList.AddRange(sorted);
        }
    }
}
