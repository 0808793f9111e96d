/*
 * Reads QS/1 pharmacy export files and answers the host's data requests as XML strings. The RX
 * file and its HOA file are loaded on first access to FileData and cached until Reset. Facility
 * IDs come from the patients' group codes and are also cached. GetPatientList and GetTreatments
 * filter the loaded records by group code (and patient code), map them to the shared data-list
 * types and attach per-item validation issues instead of failing the whole request. CreateSchedule
 * builds treatment schedules from HOA records, and the file paths and the start-date option are
 * stored as strings through ConfigData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataProvider.QS1.Properties;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace GalsaNex.Pharmacy.DataProvider.QS1
{
    public class QS1DataProvider : IInteractiveDataProvider
    {
        public event TraceMessageEventHandler TraceMessage;

        public event UpdateDataEventHandler UpdateData;

        // Keep Private Variables
        private RXFile _fileData;
        /// <summary>
        /// Distinct patient group codes, built on the first GetFacility call and cleared by Reset.
        /// </summary>
        private List<string> _allFacilities;
        private ConfigurationPanel _configPanel;
        private ConfigData _configData;

        #region IDataProvider Members
        /// <summary>
        /// The HOA file is opened first because RXFile.Open takes it as an argument. If either Open
        /// throws, _fileData stays null and the next access tries both files again.
        /// </summary>
        internal RXFile FileData
        {
            get
            {
                if (_fileData == null)
                {
                    Trace(1, "Loading HOA File...");

                    HOAFile hoaFile = HOAFile.Open(this.HOAFileName);
                    Trace(1, "Loading RX File...");

                    _fileData = RXFile.Open(this.RXFileName, hoaFile);

                    Trace(1, "QS1 Files Loaded.");
                }
                return _fileData;
            }
        }

        /// <summary>
        /// Created on first use and kept for the provider's lifetime; the paths and the start-date
        /// option below read and write through it.
        /// </summary>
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
        /// True when the RX file is missing or was written after lastCheckTime; for example, a file
        /// written at 10:05 with lastCheckTime 10:00 gives true. Only the RX file's time is
        /// checked, not the HOA file's.
        /// </summary>
        public bool IsNewDataAvailable(DateTime lastCheckTime)
        {
            return !System.IO.File.Exists(this.RXFileName) || System.IO.File.GetLastWriteTime(this.RXFileName) > lastCheckTime;
        }

        public bool IsActionSupported(string ActionName)
        {
            // Matching ignores case through ToUpper, and unknown names fall through to false. A
            // null ActionName throws here.
            switch (ActionName.ToUpper())
            {
                case "GETPHARMACYLIST":
                    return true;
                case "GETALCLIST":
                    return true;
                case "GETPATIENTLIST":
                    return true;
                case "GETACTIVEREFILLORDERS":
                    return false;
            }
            return false;
        }

        #endregion

        #region IDataProvider Implementation

        /// <summary>
        /// Drops both caches, so the next FileData access reopens both files from the paths
        /// configured at that moment.
        /// </summary>
        public void Reset()
        {
            _fileData = null;
            _allFacilities = null;
        }

        public string GetPharmacyList()
        {
            return null;
        }

        public string GetFacilityList()
        {
            // Not Supported
            return null;
        }

        /// <summary>
        /// Returns a list holding at most one facility, whose ID and Name both equal facilityId,
        /// and only if some patient has that group code; otherwise the XML of an empty list.
        /// </summary>
        public string GetFacility(string facilityId)
        {
            if (_allFacilities == null)
            {
                Trace(3, "Loading full list of Facilities...");
                //Get Full List of Facilities For Return
                List<string> allfacilities = new List<string>();
                foreach (RXPatient p in this.FileData.Patients.Values)
                {
                    // Keeps each group code once; the match is exact and case-sensitive.
                    if (!allfacilities.Contains(p.QS1PatientGroupCode))
                    {
                        allfacilities.Add(p.QS1PatientGroupCode);
                    }
                }

                _allFacilities = allfacilities;
            }

            //Construct the List
            FacilityDataList list = new FacilityDataList();
            if (_allFacilities.Contains(facilityId))
            {
                FacilityData item = list.CreateNew();
                item.ID = facilityId;
                item.Name = facilityId;
                list.Add(item);
            }
            Trace(2, "Facility Returned.");
            return list.ToXMLString();
        }

        public string GetPatientList(string alcId)
        {
            PatientDataList list = new PatientDataList();
            foreach (RXPatient p in this.FileData.Patients.Values)
            {
                // Exact, case-sensitive group code match; patients of other groups are skipped
                // without any issue.
                if (p.QS1PatientGroupCode == alcId)
                {
                    PatientData item = list.CreateNew();
                    try
                    {
                        item.PatientID = p.QS1PatientCode;
                        item.DOB = p.BirthDate;
                        item.FirstName = p.FirstName;
                        item.Gender = p.Sex;
                        item.LastName = p.LastName;
                        item.Allergies = p.Alergies;
                        item.Physician = p.Physician;
                        // A room of "SUPPLY", ignoring case and surrounding spaces (for example "
                        // supply "), marks permanent leave and the patient is left out. A null
                        // Room throws here, and the catch below then adds the patient with an
                        // error issue.
                        bool isPermanantLeave = (p.Room.ToUpper().Trim() == "SUPPLY");
                        item.IsActive = true; //Only active records exist in this export!
                        if (isPermanantLeave == false)
                        {
                            list.Add(item);
                        }
                    }
                    catch (Exception ex)
                    {
                        item.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Unable to process: " + ex.GetType().Name + ": " + ex.Message);

                        // A failed patient is still returned, carrying an error issue, so that one
                        // bad record does not lose the rest of the list.
                        list.Add(item);//Allow the system to show us some of the problematic records
                    }
                }
            }
            return list.ToXMLString();
        }

        public string GetActiveRefillOrders(string alcId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Each RX matching both group code and patient code becomes one TreatmentData. A
        /// single-split RX gets its schedules directly; a multi-split RX gets numbered combined
        /// instructions and one SplitData per split, each with its own schedules.
        /// </summary>
        public string GetTreatments(string alcId, string patientId)
        {

            TreatmentDataList list = new TreatmentDataList();

            Trace(3, "Loading Treatments For '" + patientId + "'...");

            foreach (RXTreatment r in this.FileData.Treatments)
            {
                if (r.QS1PatientGroupCode == alcId && r.QS1PatientCode == patientId)
                {
                    TreatmentData item = list.CreateNew();
                    Trace(3, "Loading RX '" + r.RXNumber + "'...");

                    try
                    {
                        //Fill Basic Properties
                        item.BarCode = r.RXNumber;
                        item.Title = r.DrugName;
                        item.EndDate = r.EndDate;
                        item.Instructions = r.Instructions;
                        item.RXCode = r.RXNumber;
                        item.StartDate = r.StartDate;
                        item.UnitType = r.UnitType;
                        item.UnitSize = r.UnitSize;
                        item.BrandNameEquivalent = r.BrandNameEquivalent;
                        // For example, patient "P1" with RX "123" gives "P1_123".
                        item.UniqueIdDescription = r.QS1PatientCode + "_" + r.RXNumber;
                        item.NDCNumber = r.RXNDC;
                        // The ?? keeps the list item's default when QS/1 gives no PRN value.
                        item.IsPRN = r.IsPRN ?? item.IsPRN;


                        if (r.IsControlled)
                        {
                            //Provides Us A Flag That Tells Us This RX Is Controlled
                            //NOTE: The standard 'IsControlled' property is derived from the NDC - so only set it when we know it's controlled
                            //      ... only unique in QS/1 ...
                            item.IsControlled = r.IsControlled;
                        }

                        //Use RX Date as Start when appropriate
                        if (r.RXStartDate.HasValue && this.UseRXStartDate)
                        {
                            // Overrides the StartDate set above; each split's start date is
                            // compared against this final value.
                            item.StartDate = r.RXStartDate.Value;
                        }

                        int i = 0;
                        // RXMNed becomes the new RX code and barcode only when it parses as a
                        // non-zero integer: "0" or "" leave them unset, while "4567" sets both.
                        if (int.TryParse(r.RXMNed, out i) && i != 0)
                        {
                            item.NewRXCode = r.RXMNed;
                            item.NewBarCode = r.RXMNed;
                        }

                        item.UpdatedDate = (DateTime?)r.RXUpdateDate;

                        //Apply Split Policy

                        if (r.Splits.Count > 1)
                        {
                            //Update Instructions To Include Splits
                            List<string> lines = new List<string>();
                            // Builds one instructions text from the splits; for example, splits 1
                            // and 2 give "(1) take one" and "(2) take two" joined by CRLF.
                            foreach (RXSplit s in r.Splits)
                            {
                                lines.Add(string.Format("({0}) {1}", s.SeqNo, s.Instructions));
                            }
                            item.Instructions = string.Join("\r\n", lines.ToArray());

                            //Create each split
                            foreach (RXSplit s in r.Splits)
                            {
                                //Provides Instructions Breakdown
                                //NOTE: HOA Code is not present on each split ... rely on base...
                                SplitData split = item.Splits.CreateNew();
                                split.Instructions = s.Instructions;
                                split.SeqNo = s.SeqNo;
                                // Unique only within one treatment, since it is built from the
                                // split's sequence number alone.
                                split.UniqueId = "SPLIT_" + s.SeqNo;
                                split.IsPRN = s.IsPRN ?? split.IsPRN;



                                //apply start/end dates where needed
                                if (s.StartDate.HasValue)
                                {
                                    // A split gets its own start date only when its calendar date
                                    // differs from the treatment's; an equal date leaves the
                                    // split's value unset.
                                    if (s.StartDate.Value.Date != item.StartDate.Date)
                                    {
                                        //Apply Different Start/End Dates
                                        split.StartDate = s.StartDate;
                                    }
                                }
                                if (s.EndDate.HasValue)
                                {
                                    // Same rule as the start date: the split's end date is set
                                    // only when its date differs from the treatment's.
                                    if (s.EndDate.Value.Date != item.EndDate.Date)
                                    {
                                        split.EndDate = s.EndDate;
                                    }
                                }

                                //Apply Schedule Based On HOA Rules
                                bool isPRNFlag = split.IsPRN;
                                // Each split gets schedules from its own HOA code and dosage, but
                                // the treatment-level flags on item are combined across all
                                // splits, because CreateSchedule ORs them in through SetFlag.
                                CreateSchedule(r, item, s.HOACode, s.Dosage, split.Schedules, ref isPRNFlag);
                                split.IsPRN = isPRNFlag;

                                item.Splits.Add(split);
                            }

                        }
                        else
                        {
                            //Apply Schedule Based On HOA Rules
                            bool isPRNFlag = item.IsPRN;
                            // A single-split RX uses the RX's own HOA code and dosage, and the
                            // schedules go directly on the treatment.
                            CreateSchedule(r, item, r.HOACode, r.Dosage, item.Schedules, ref isPRNFlag);
                            item.IsPRN = isPRNFlag;
                        }




                        //Add This RX To The List (Each Split Has Already Been Added)
                        list.Add(item);
                    }
                    catch (Exception ex)
                    {
                        // As with patients, a failed RX is still returned with an error issue.
                        // Splits added before the failure stay on it.
                        item.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Unable to process: " + ex.GetType().Name + ": " + ex.Message);

                        list.Add(item);//Allow the system to show us some of the problematic records
                    }
                }
            }
            return list.ToXMLString();
        }

        /// <summary>
        /// Looks up hoaCode for the treatment's group and wing, first with the last ContainsCode
        /// argument false. A valid record ORs its flags into the treatment and then either sets prn
        /// and adds no schedule, or adds one schedule per administration time with a clock time. A
        /// code found only when the lookup is repeated with the last argument true gets an "updated
        /// or changed" warning, and a code found by neither lookup gets a "not found" warning.
        /// </summary>
        private void CreateSchedule(RXTreatment treat, TreatmentData newItem, string hoaCode, decimal dosageVal, ScheduleDataList schedList, ref bool prn)
        {
            //Apply Schedule Based On HOA Rules
            if (this.FileData.CurrentHOAFile.ContainsCode(treat.QS1PatientGroupCode, treat.Wing, hoaCode, false))
            {
                Trace(3, "Loading Schedule for HOA '" + hoaCode + "'...");
                HOARecord parsedHOA = this.FileData.CurrentHOAFile.GetRecord(treat.QS1PatientGroupCode, treat.Wing, hoaCode, false);

                if (parsedHOA.IsValid)
                {
                    //Set Treatment Flags
                    newItem.IsSlidingScale = SetFlag(newItem.IsSlidingScale, parsedHOA.IsSlidingScale);
                    // These four targets are plain bools, so the existing value always has a value
                    // and SetFlag never returns null here, which makes .Value safe.
                    newItem.IsStandingOrder = SetFlag(newItem.IsStandingOrder, parsedHOA.IsInformationalOrder).Value;
                    newItem.IsTreatment = SetFlag(newItem.IsTreatment, parsedHOA.IsTreatment).Value;
                    newItem.IsVitalSign = SetFlag(newItem.IsVitalSign, parsedHOA.IsVital).Value;
                    newItem.IsSelfAdmin = SetFlag(newItem.IsSelfAdmin, parsedHOA.SelfAdminister);
                    newItem.RecordSite = SetFlag(newItem.RecordSite, parsedHOA.RecordSite);
                    newItem.IsSupply = SetFlag(newItem.IsSupply, parsedHOA.IsSupply).Value;

                    // A PRN record stops before any schedule is made; the flags set just above
                    // stay in place.
                    if (parsedHOA.IsPRN)
                    {
                        //No Schedule needed for PRN
                        prn = true;
                        return; //Continue To Next Instruction
                    }

                    //Create Schedule
                    ScheduleData templateSchedule = schedList.CreateNew();
                    if (parsedHOA.Daily)
                    {
                        templateSchedule.Daily = true;
                    }
                    else if (parsedHOA.DaysToSkip >= 1)
                    {
                        // For example, DaysToSkip 2 (two days off) gives EveryNDays 3, so the dose
                        // is given every third day.
                        templateSchedule.EveryNDays = parsedHOA.DaysToSkip + 1;//QS1 Skip Code is the number of days to not administer meds for .. OUR app shoudl have the entire schedule interval for 'EveryN'
                    }
                    else //Assume multiple days of week
                    {
                        // Neither Daily nor a skip count, so each listed weekday is switched on;
                        // an empty list leaves no day set.
                        foreach (DaysOfWeek dow in parsedHOA.DaysOfWeekAdministered)
                        {
                            switch (dow)
                            {
                                case DaysOfWeek.Sunday: templateSchedule.Sunday = true; break;
                                case DaysOfWeek.Monday: templateSchedule.Monday = true; break;
                                case DaysOfWeek.Tuesday: templateSchedule.Tuesday = true; break;
                                case DaysOfWeek.Wednesday: templateSchedule.Wednesday = true; break;
                                case DaysOfWeek.Thursday: templateSchedule.Thursday = true; break;
                                case DaysOfWeek.Friday: templateSchedule.Friday = true; break;
                                case DaysOfWeek.Saturday: templateSchedule.Saturday = true; break;
                            }
                        }
                    }

                    foreach (string timeCode in parsedHOA.AdministrationTimes)
                    {
                        string timeDescriptor = null;
                        DateTime? timeEnd = null;
                        // The descriptor and the end time come back through the ref arguments.
                        DateTime? adminTime = ProviderUtils.CalculateAdminTime(timeCode, ref timeDescriptor, ref timeEnd);
                        // A time code adds a schedule only when it gave a clock time and no
                        // descriptor. A code that gave a descriptor goes to ApplyAdminTimeFlag
                        // instead and adds no schedule.
                        if (adminTime.HasValue || timeDescriptor.Length > 0)
                        {
                            ScheduleData timeSchedule = templateSchedule.Clone();
                            timeSchedule.Dosage = dosageVal;

                            if (adminTime.HasValue)
                            {
                                timeSchedule.TimeOfDay = adminTime.Value;
                                timeSchedule.TimeOfDayEnd = timeEnd;
                            }

                            if (!string.IsNullOrEmpty(timeDescriptor))
                            {
                                if (!ProviderUtils.ApplyAdminTimeFlag(timeCode, newItem))
                                {
                                }
                            }
                            else
                            {
                                schedList.Add(timeSchedule);
                            }
                        }

                    }
                }
                else
                {
                    // An invalid record gives one warning that lists all its reasons, separated by
                    // spaces.
                    StringBuilder reasonStr = new StringBuilder();
                    foreach (string issue in parsedHOA.InvalidReasons)
                    {
                        reasonStr.Append(issue + " ");
                    }
                    newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, "Could not create schedule: [HOA: " + treat.HOACode + "] - " + reasonStr.ToString());
                }

            }
            else if (newItem.IsSupply == false && newItem.IsTreatment == false)
            {
                //Condition if it's the only issue--We will call it a treatment...
            }
            else if (this.FileData.CurrentHOAFile.ContainsCode(treat.QS1PatientGroupCode, treat.Wing, hoaCode, true))
            {
                //Perhaps Data Changed .... so changed...
                newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, "HOA Code '" + hoaCode + "' was updated (INVALIDATED) or changed.");
            }
            else
            {
                //Issues .. no record
                newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, "HOA Code '" + hoaCode + "' Not found.");
            }
        }

        /// <summary>
        /// ORs nullable flags, with null read as unknown: (null, true) gives true, (false, null)
        /// gives false and (true, false) gives true. Once a flag is true, no later HOA record can
        /// clear it.
        /// </summary>
        private bool? SetFlag(bool? existingValue, bool? newValue)
        {
            if (newValue.HasValue)
            {
                if (existingValue.HasValue)
                {
                    return newValue.Value || existingValue.Value;
                }
                else
                {
                    return newValue;
                }
            }
            return existingValue;
        }

        #endregion

        #region QS1 Specific Properties 

        public string HOAFileName
        {
            // Both paths default to an empty string when not configured.
            get { return Config.GetValue("HOAFileName", ""); }
            set { Config.SetValue("HOAFileName", value); }
        }

        public string RXFileName
        {
            get { return Config.GetValue("RXFileName", ""); }
            set { Config.SetValue("RXFileName", value); }
        }
        public bool UseRXStartDate
        {
            get
            {
                // Stored as "Y" or "N"; any other stored value reads as false.
                return Config.GetValue("UseRXStartDate", "N") == "Y";
            }
            set
            {
                Config.SetValue("UseRXStartDate", value ? "Y" : "N");
            }
        }



        #endregion

        UserControl IDataProvider.ConfigurationPanel
        {
            get
            {
                // Created once and reused, so the same panel instance stays subscribed to the
                // config until it is disposed.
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
                return "QS1 Data Provider";
            }
        }

        private void Trace(int level, string message)
        {
            // Does nothing when no handler is attached to TraceMessage.
            if (TraceMessage != null)
            {
                TraceMessage(this, level, message);
            }
        }

        public string InsertReorder(string insertReorderCommand)
        {
            throw new NotImplementedException();
        }

        public bool UpdateOnly
        {
            get { return false; }
        }
    }
}
