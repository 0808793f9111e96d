/*
 * Reads patients and orders from a remote pharmacy service reached over HTTP and converts them
 * into the data interface's PatientData and TreatmentData lists, returned as XML strings; it also
 * sends a single reorder. All settings are read live through ConfigData. The server client, the
 * category list and the custom HOA schedule list are built on first use and cached until Reset or
 * Dispose clears them. GetTreatments gathers prescription, misc and treatment descriptors, loads
 * each one through LoadRxData, LoadMoData or LoadTrData, collapses refills and groups standing
 * orders by category. Schedules are built through the AppendHOASchedule overloads. Most errors
 * within one record become validation issues on that record rather than ending the whole list.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using System.Collections.Generic;
using System.Text.RegularExpressions;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Commands;

namespace GalsaNex.Pharmacy.DataProvider.ZENVORIA
{
    /// <summary>
    /// Summary description for ZENVORIADataProvider.
    /// </summary>
    public class ZENVORIADataProvider : IInteractiveDataProvider, IUploadDataProvider
    {
        /// <summary>
        /// Server client shared by every retrieval and reorder call; the Server property creates it
        /// and Reset releases it.
        /// </summary>
        private ZENVORIAServer _server;
        /// <summary>
        /// Created on the first request for the configuration panel and kept for the provider's
        /// lifetime; Reset does not clear it.
        /// </summary>
        private ConfigurationPanel _configPanel;
        /// <summary>
        /// Created lazily by Config; every setting property below reads and writes through it.
        /// </summary>
        private ConfigData _configData;

        /// <summary>
        /// Category and custom HOA schedule lists built from config nodes on first use; Reset nulls
        /// both, so edits to those nodes are picked up on the next access.
        /// </summary>
        private CategoryCodeList _categories;
        private HOAScheduleList _hoaScheds;

        /// <summary>
        /// Raised by Trace with a level and a message; levels 0, 2, 3 and 5 are used, with the
        /// higher numbers on finer detail such as each admin time.
        /// </summary>
        public event TraceMessageEventHandler TraceMessage;
        
        /// <summary>
        /// Nothing is loaded here; config, server and lists are all created lazily on first use.
        /// </summary>
        public ZENVORIADataProvider()
        {
          
        }

        #region Config
        // Extra Methods to handle XmlConfig
        public ConfigData Config
        {
            get
            {
                if (this._configData == null) {
                    _configData = new ConfigData(this);
                }
                return this._configData;
            }
        }

        internal CategoryCodeList Categories
        {
            // The ?? assignment builds the list once and returns the cached instance afterwards;
            // GetTreatments, LoadTrData and LoadMoData all look up codes through this same
            // instance.
            get { return this._categories = this._categories ?? new CategoryCodeList(this.Config.GetNode("CategoryList", true)); }
        }

        internal HOAScheduleList CustomHOASchedules
        {
            // Built once from the HOAScheduleList node; the AppendHOASchedule overloads and
            // ApplyCustomHOASchedule index it by HOA code and treat a null result as no custom
            // schedule.
            get { return this._hoaScheds = this._hoaScheds ?? new HOAScheduleList(this.Config.GetNode("HOAScheduleList", true)); }
        }

        internal void SaveConfig() {
            // Nothing is written here; the method only fires ConfigData's data-changed event.
            this.Config.FireDataChangedEvent();
        }
        #endregion

        #region Extra Methods
        private ZENVORIAServer Server
        {
            get
            {
                if (this._server == null)
                {
                    // The client captures address, port, credentials, timeout and
                    // LookupInfoIndividually as they are now, so later changes to those settings
                    // take effect only after Reset forces a rebuild.
                    this._server = new ZENVORIAServer(this.ServerUri, this.Username, this.Password, this.TimeoutSeconds, this.LookupInfoIndividually);

                    // An empty MessageFile setting, the default, skips loading a message file into
                    // the client.
                    if (!String.IsNullOrEmpty(this.MessageFile)) {
                        this.Trace(0, "Using ZENVORIA messages from File " + this.MessageFile);
                        _server.LoadMessageFile(this.MessageFile);
                    }
                    if (this.LogZENVORIAMessagesToFile) {
                        // The file name carries a timestamp to the second, taken when the client
                        // is built, so each rebuild after Reset starts a new log file in the
                        // activity log directory.
                        string file = Path.Combine(ActivityLog.LogDirectory, "ZENVORIA_msgs_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log");
                        this.Trace(0, "Logging ZENVORIA messages to File " + file);
                        this._server.ZENVORIALogFile = file;
                    }
                }
                return this._server;
            }
        }
        #endregion

        #region IDataProvider Members

        /// <summary>
        /// Reports new data regardless of lastCheckTime, so callers refetch on every check.
        /// </summary>
        public bool IsNewDataAvailable(DateTime lastCheckTime)
        {
            return true;
        }

        public bool IsActionSupported(string ActionName)
        {
            // Matching is case-insensitive through ToUpper, and ActionName must not be null
            // because ToUpper is called on it. Only GETPATIENTLIST returns true; the other listed
            // names and any unlisted name return false.
            string actionName = ActionName.ToUpper();
            switch (actionName)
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

        /// <summary>
        /// Resets any state of the DataProvider. This resets any internal array caches.
        /// </summary>
        public void Reset()
        {
            // Clearing the caches makes the lists and the client rebuild from current config on
            // the next access; the provider stays usable afterwards.
            this._categories = null;
            this._hoaScheds = null;

            // clean up ZENVORIAServer:
            if (_server != null)
            {
                // Dispose and then null the field, so the next Server access builds a fresh client
                // instead of reaching a disposed one.
                this._server.Dispose();
                this._server = null;
            }
        }

        public void Dispose()
        {
            // Disposing only runs Reset, so the object can still be used afterwards and would
            // rebuild its client lazily.
            this.Reset();
        }

        public string GetPharmacyList()
        {
            // This method and the two facility methods throw NotSupportedException;
            // IsActionSupported reports false for GETPHARMACYLIST and GETALCLIST.
            throw new NotSupportedException();
        }

        public string GetFacilityList()
        {
            throw new NotSupportedException();
        }

        public string GetFacility(String facilityId)
        {
            throw new NotSupportedException();
        }

        #endregion

        private string ServerUri{get{ return String.Format("http://{0}:{1}/SOAP/HBSWS",this.ServerAddress, this.ServerPort);}}

        #region ALCRETREIVE IMPLEMENTATION
        public string GetPatientList(String alcId)
        {
            Trace(2, "Retrieving Treatments for Facility '" + alcId + "'...");
            
            // The whole list arrives in one call; each descriptor is then converted on its own, so
            // one bad record does not stop the rest.
            patDescType[] pats = this.Server.GetPatientList(alcId);

            PatientDataList ret = new PatientDataList();
        
            foreach (patDescType pat in pats)
            {
                
                // CreateNew makes the item, but it joins the list only through the Add calls
                // below.
                PatientData newItem = ret.CreateNew();
                // Any exception while converting this record lands in the catch, which still adds
                // the item with a Critical issue, so failing records are reported rather than
                // dropped.
                try
                {
                    newItem.FirstName = pat.patFName;
                    // Admit and discharge dates are converted only when their Specified flags are
                    // set; DOB is always converted, and a patDoB of 0 gives null.
                    if (pat.patAdmitDateSpecified)
                        newItem.AdminDate = ConvertToDate(pat.patAdmitDate);

                    if (pat.patDischargeDateSpecified)
                        newItem.DepartureDate = ConvertToDate(pat.patDischargeDate);

                    newItem.DOB = ConvertToDate(pat.patDoB);
                    newItem.Gender = pat.patSex;
                    newItem.LastName = pat.patLName;
                    newItem.PatientID = pat.patId;
                    newItem.Allergies = pat.Allergies;
                    newItem.SSNLast4 = pat.patSSN;

                    try
                    {
                        // The physician lookup has its own try, so a failed lookup leaves
                        // Physician unset and traces the error instead of marking the whole
                        // patient Critical.
                        newItem.Physician = this.Server.GetPhysicianName(pat.patPrimaryDtrId, alcId);
                    }
                    catch (Exception ex)
                    {
                        this.Trace(0, "Failed to Lookup Physician " + pat.patPrimaryDtrId + " with error: " + ex.Message);
                        this.Trace(2, ex.ToString());
                    }

                    // Room is built as a format string, with the station prefix and bed suffix
                    // added only when enabled and present. For example, room 12, station N and bed
                    // A with both options on give "{1}-{0}-{2}" = "N-12-A"; with the bed blank the
                    // result is "N-12".
                    string form = "{0}";
                    if (this.IncludeStation && !String.IsNullOrEmpty(pat.patStationId))
                        form = "{1}-" + form;
                    if (this.IncludeBed && !String.IsNullOrEmpty(pat.patBed))
                        form += "-{2}";

                    newItem.Room = String.Format(form, pat.patRoom, pat.patStationId, pat.patBed);

                    // Filter out "Admit/Discharge" and "Stock" patient records (as done for HRMS)
                    if (pat.patStationId != "STK" && pat.patType != "ADM")
                        ret.Add(newItem);
                }
                catch (Exception ex)
                {
                    // A failing record is added even if it would have been filtered as a stock or
                    // admit/discharge record, because the filter test was never reached.
                    newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Critical, "Unable to process: " + ex.GetType().Name + ": " + ex.Message);
                    ret.Add(newItem);
                }
                
            }
          
            // Only items passed to Add appear in the XML.
            return ret.ToXMLString();
        }

        public DateTime? ConvertToDate(UInt32 dateValue)
        {
            // Expects a YYYYMMDD number. An eight-digit value is cut into "YYYY-MM-DD" and parsed,
            // and 0 means no date and returns null. Any other length, such as a seven-digit value,
            // throws FormatException, which the callers' per-record catches turn into validation
            // issues.
            string dateStr = dateValue.ToString();
            string dateStrFormatted = "";
            if (dateStr.Length == 8)
            {
                dateStrFormatted = dateStr.Substring(0, 4) + "-" + dateStr.Substring(4, 2) + "-" + dateStr.Substring(6, 2);
            }
            else if (dateValue == 0)
                return null;
            else
                throw new FormatException("Invalid Date value: " + dateStr);

            return DateTime.Parse(dateStrFormatted);
        }

        public string GetActiveRefillOrders(String alcId)
        {
            // Not implemented; IsActionSupported reports false for GETACTIVEREFILLORDERS.
            throw new NotImplementedException();
        }

        public string GetTreatments(String alcId, String patientId)
        {
            Trace(2, "Retrieving Orders for Patient '" + patientId + "'...");
            
            TreatmentDataList ret = new TreatmentDataList();

            // Prescriptions come first in allDescs, followed by misc orders and then treatment
            // orders when ImportMiscOrders is on; the loop processes them in that order.
            rxDescType[] rxDesc = this.Server.GetTreatments(alcId, patientId);
            List<Object> allDescs = new List<Object>();
            allDescs.AddRange(rxDesc);
            if (this.ImportMiscOrders)
            {
                moDescType[] moDesc=null;
                trDescType[] trDesc = this.Server.GetOrders(alcId, patientId, out moDesc);
                allDescs.AddRange(moDesc);
                allDescs.AddRange(trDesc);
            }

            // Category config is flattened once per call: codes flagged GroupAsOne collect here,
            // and every code maps to its title below. Codes must be unique, because a duplicate
            // makes Dictionary.Add throw outside the per-item try and fails the whole call.
            List<string> categoriesToGroup = new List<string>();

            // Maps a category code to the first grouped standing order seen for it in this call;
            // GetOrCreateGroup merges later orders of that category into it.
            Dictionary<string, TreatmentData> standingOrderGroups = new Dictionary<string, TreatmentData>();
            
            Dictionary<string,string> codeDictionary = new Dictionary<string, string>();
            foreach (CategoryCode code in this.Categories)
            {
                if (code.GroupAsOne)
                    categoriesToGroup.Add(code.Code);
                codeDictionary.Add(code.Code, code.Title);
            }

            // Keyed by UniqueId, or by RXCode when UniqueId is empty. With RX flipping on,
            // UniqueId is the original prescription id, so refills of one prescription share a
            // key.
            Dictionary<string, TreatmentData> rxDictionary = new Dictionary<string, TreatmentData>();

            foreach (object item in allDescs)
            {
                TreatmentData newItem = ret.CreateNew();
                // A continue inside this try still runs the finally block; setting newItem to null
                // before continue is what keeps the finally from adding a skipped record.
                try
                {

                    if (item is rxDescType)
                    {
                        rxDescType rxItem = item as rxDescType;
                        // A prescription without rxId is skipped; newItem then has neither RXCode
                        // nor UniqueId, so the finally does not add it.
                        if (String.IsNullOrEmpty(rxItem.rxId))
                            continue;

                        this.LoadRxData(newItem, rxItem, alcId);
                    
                        string uniqueKey = String.IsNullOrEmpty(newItem.UniqueId) ? newItem.RXCode : newItem.UniqueId;

                        if (String.IsNullOrEmpty(uniqueKey))
                            continue;

                        // On a duplicate key the item with the later EndDate wins. For example, if
                        // the stored refill ends on day 10 and the new one on day 20, the stored
                        // item, already added to ret by an earlier finally, is removed, and the
                        // new item replaces it in ret and in the dictionary. If the new EndDate is
                        // not later, the new item is dropped.
                        if (rxDictionary.ContainsKey(uniqueKey))
                        {
                            TreatmentData existingTD = rxDictionary[uniqueKey];

                            if (newItem.EndDate > existingTD.EndDate)
                            {
                                this.Trace(2, "Skipping duplicate order '"+existingTD.Title+"' (RX:"+existingTD.RXCode+") because newer refill found.");
                                ret.Remove(existingTD);
                                rxDictionary.Remove(uniqueKey);
                                rxDictionary.Add(uniqueKey, newItem);
                            }
                            else
                            {
                                this.Trace(2, "Skipping duplicate order '" + newItem.Title + "' (RX:" + newItem.RXCode + ") because newer refill found.");
                            
                                newItem = null;
                                continue;
                            }
                        }
                        else
                        {
                            rxDictionary.Add(uniqueKey, newItem);
                        }
                    }
                    else if (item is trDescType)
                    {
                        trDescType trItem = item as trDescType;
                        // LoadTrData returns false for categories missing from codeDictionary;
                        // such records are dropped with only a trace.
                        if (!this.LoadTrData(newItem, trItem, codeDictionary))
                        {
                            // It is valid for us to skip this record ... it's not configured for us
                            newItem = null;
                            continue;
                        }

                        // LoadTrData always sets IsStandingOrder, so for treatment orders
                        // InsertOnly simply mirrors the InfoOrdersInsertOnly setting.
                        newItem.InsertOnly = this.InfoOrdersInsertOnly && newItem.IsStandingOrder;

                        // Treatment orders with empty text are dropped before grouping, so they
                        // never create or extend a group.
                        if (String.IsNullOrEmpty(newItem.Instructions))
                        {
                            this.Trace(2, "Skipping trItem '" + newItem.UniqueId + "' because it has no text.");
                            newItem = null;
                            continue;
                        }

                        // For a GroupAsOne category, GetOrCreateGroup either makes this item the
                        // group, which the finally then adds, or appends its text to an existing
                        // group and returns null so it is not added.
                        string category = trItem.trCategory;

                        // Now decide if we group the item into a providers entry:
                        if (categoriesToGroup.Contains(category) && newItem.IsStandingOrder)
                            newItem = this.GetOrCreateGroup(patientId, category, newItem, standingOrderGroups);
                        
                    }
                    else if (item is moDescType)
                    {
                        moDescType trItem = item as moDescType;
                        if (!this.LoadMoData(newItem, trItem, codeDictionary))
                        {
                            // It is valid for us to skip this record ... it's not configured for us
                            newItem = null;
                            continue;
                        }
                        // LoadMoData does not assign IsStandingOrder directly, so whether
                        // InsertOnly and grouping apply depends on the value the item carries
                        // after category config is applied.
                        newItem.InsertOnly = this.InfoOrdersInsertOnly && newItem.IsStandingOrder;
                        string category = trItem.moCategory;

                        // Now decide if we group the item into a providers entry:
                        if (categoriesToGroup.Contains(category) && newItem.IsStandingOrder)
                            newItem = this.GetOrCreateGroup(patientId, category, newItem, standingOrderGroups);
                    }
                    else
                        throw new Exception("Unrecognized ZENVORIA order type.");

                    if (newItem!=null && !newItem.Validate())
                    {
                        newItem.ValidationIssues.ToString(ValidationIssueLevel.Warning);
                    }  
                }
                catch(Exception ex)
                {
                    // The current item is marked Critical, and the finally still adds it when it
                    // has an RXCode or UniqueId. For example, a treatment order whose date fails
                    // to parse is kept, because LoadTrData set UniqueId before converting dates.
                    newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Critical, "Unable to process: "+ex.GetType().Name+": "+ex.Message);
                }
                finally
                {
                    if (newItem != null)
                    {
                        // Items lacking both identifiers are never emitted, whatever path reached
                        // here.
                        if (!String.IsNullOrEmpty(newItem.RXCode) || !String.IsNullOrEmpty(newItem.UniqueId))
                            ret.Add(newItem);
                    }
                }
            }

            return ret.ToXMLString();
        }

        

        private string CalculateBarCode(string RxNumber)
        {
          
          // null passes through as null. A value that does not start with one or more zeros
          // followed by a non-zero digit is returned unchanged, for example "A123" or "123".
          if (RxNumber == null)
            return null;

          if (!Regex.IsMatch(RxNumber,"^[0]+[1-9]+"))
            return RxNumber;

          // A value of 00000000xyqaz9999 should return a barcode of xyqaz9999
          MatchCollection mc = Regex.Matches(RxNumber, "[1-9][0-9]+");

          // Otherwise the first run of two or more digits starting with a non-zero digit becomes
          // the barcode: "00012A45" gives "12". "0001" has no such run and is returned unchanged.
          if ( mc.Count == 0 )
            return RxNumber;
          
          return mc[0].Value;
        }

        

        /// <summary>
        /// Adds new newItem to existing group or sets newItem to be new group
        /// </summary>
        TreatmentData GetOrCreateGroup(string patientId, string categoryCode, TreatmentData newItem, Dictionary<string, TreatmentData> allGroups)
        {
            // Now decide if we group the item into a providers entry:
            if (allGroups.ContainsKey(categoryCode))
            {
                // orderMatch is the same object already placed in ret, so appending to its
                // Instructions with CRLF updates the emitted item, and returning null tells the
                // caller not to add the merged order. For example, patient P1, category C1 and
                // texts "A" then "B" give one item with UniqueId "P1_info_C1" and Instructions
                // "A\r\nB".
                TreatmentData orderMatch = allGroups[categoryCode];
                orderMatch.Instructions += "\r\n" + newItem.Instructions;
                return null;
            }
            else
            {
                // The first order of a category becomes the group, and its UniqueId is replaced by
                // a per-patient, per-category id, so the group's key does not depend on which
                // order's id arrived first.
                newItem.UniqueId = patientId + "_info_" + categoryCode;

                allGroups.Add(categoryCode, newItem);
            }
            return newItem;
        }

        private void LoadRxData(TreatmentData newItem, rxDescType rxItem, string facilityId)
        {
            // Only rxDT "T" marks a treatment; any other value leaves IsTreatment false.
            newItem.IsTreatment = rxItem.rxDT == "T";
            
            newItem.Title = rxItem.rxDrugName;
            newItem.UnitType = rxItem.rxDrugForm;
            newItem.UnitSize = rxItem.rxDrugStrength;

            newItem.Instructions = rxItem.rxInstructions;
            newItem.RXCode = rxItem.rxId;
            if (!String.IsNullOrEmpty(rxItem.rxDtrLName))
                newItem.Prescriber = rxItem.rxDtrLName + ", " + rxItem.rxDtrFName;

            if (!this.DisableRXFlipping) // default is to do the flipping
            {
                // With flipping on, UniqueId and OldRXCode become the original prescription id,
                // which GetTreatments uses to collapse refills. With flipping off, UniqueId stays
                // unset and GetTreatments keys on RXCode instead.
                newItem.UniqueId = rxItem.rxOrigId;
                newItem.OldRXCode = rxItem.rxOrigId;
            }

            // The barcode comes from rxId after CalculateBarCode strips its leading zeros.
            newItem.BarCode = CalculateBarCode(newItem.RXCode);
            newItem.NDCNumber = rxItem.rxNDC;
            newItem.Diagnosis = rxItem.rxDiagnosis;

            // The workflow drug name counts as a generic equivalent only when present and
            // different from the dispensed name; a successful drug lookup below may overwrite it.
            if (!String.IsNullOrEmpty(rxItem.rxWFDrugName) && rxItem.rxDrugName != rxItem.rxWFDrugName)
                newItem.GenericEquivalent = rxItem.rxWFDrugName;

            if (this.LookupDrugInfo)
            {
                try
                {
                    // A lookup result overrides the prescription's form and strength and sets
                    // IsControlled for narcotic codes 2 through 5. A null result or an exception
                    // keeps the prescription's values and only traces, so the order still loads.
                    drgDescType drgDesc = this.Server.GetDrugInfo(rxItem.rxDrugId, rxItem.rxDrugName, facilityId);

                    if (drgDesc != null)
                    {
                        newItem.UnitSize = drgDesc.drgStrength;
                        newItem.UnitType = drgDesc.drgForm;
                        newItem.IsControlled = drgDesc.drgNarcoticCode >= 2 && drgDesc.drgNarcoticCode <= 5;
                        if (!String.IsNullOrEmpty(drgDesc.drgGenericName) && drgDesc.drgGenericName != newItem.Title)
                            newItem.GenericEquivalent = drgDesc.drgGenericName;
                        if (!String.IsNullOrEmpty(drgDesc.drgBrandName) && drgDesc.drgBrandName != newItem.Title)
                            newItem.BrandNameEquivalent = drgDesc.drgBrandName;
                    }
                }
                catch (Exception ex)
                {
                    this.Trace(0, "Failed to Lookup Drug " + rxItem.rxDrugId + " with error: " + ex.Message);
                    this.Trace(2, ex.ToString());
                }
            }
            
            // Both dates go through ConvertToDate, so 0 gives null and a malformed value throws
            // into GetTreatments' per-item catch.
            DateTime? rxDateWritten = ConvertToDate(rxItem.rxDateWritten);
            DateTime? rxOrigFillDate = ConvertToDate(rxItem.rxOrigFillDate);

            // Some facilities want to use the original fill date instead of the date written as the start date
            if (rxOrigFillDate != null && this.UseOriginalFillDate)
                newItem.StartDate = rxOrigFillDate.Value;
            else                
                newItem.StartDate = rxDateWritten ?? DateTime.Today;

            // OriginalDate keeps the fill date even when it was not used as the start date.
            newItem.OriginalDate = rxOrigFillDate;

            if (rxItem.rxLastFillDateSpecified)
                newItem.LastFillDate = ConvertToDate(rxItem.rxLastFillDate);
            
            // The rxDCDate > 0 test means ConvertToDate gets a non-zero value, which either
            // returns a date or throws, so .Value never meets a null here.
            if (rxItem.rxDCDateSpecified && rxItem.rxDCDate > 0)
                newItem.EndDate = ConvertToDate(rxItem.rxDCDate).Value;
            

            newItem.IsPRN = rxItem.rxPRN == "Y";
            // A title of "*" after trimming also marks the order PRN; Title must be non-null here
            // because Trim is called on it.
            if (newItem.Title.Trim() == "*")
                newItem.IsPRN = true;

            // Empty by default, so when SplitInstructionsWord is blank, hasTwoSplitInstructions is
            // false and only two HOA codes can trigger a split.
            string[] instructionsSplit = new string[] { };

            // The word is matched case-sensitively with a space on each side. With the default
            // AND, "1 TAB AM AND 2 TAB PM" splits into two parts, while "1 tab am and 2 tab pm"
            // stays whole.
            if (!String.IsNullOrEmpty(this.SplitInstructionsWord))
                instructionsSplit = newItem.Instructions.Split(new string[] { " " + this.SplitInstructionsWord + " " }, StringSplitOptions.RemoveEmptyEntries);
            
            // With RequireHOAonSplit on, the default, text alone never triggers splitting; two HOA
            // codes are needed.
            bool hasTwoHOA = !String.IsNullOrEmpty(rxItem.rxHOACode) && !String.IsNullOrEmpty(rxItem.rxHOACode2);
            bool hasTwoSplitInstructions = instructionsSplit.Length == 2;

            if (hasTwoHOA || (hasTwoSplitInstructions && !this.RequireHOAonSplit))
            {
                // this is a splittable record...BUT, we can't assume that just
                // because it has two HOA codes that they actually split (which is what 
                // the class designer expects. We need to test the instructions of the RX
                // to see if it has the "and", if it does, then also test to see
                // that there is no conflict  with the PRN property. that will also indicate
                // if the record truely needs to be split.

                if (instructionsSplit.Length == 2 || rxItem.rxPRN != rxItem.rxPRN2)
                {
                    // Two splits are made when the text splits into two parts or the two PRN flags
                    // differ. For example, two HOA codes with no " AND " in the text, rxPRN "Y"
                    // and rxPRN2 "N" give two splits that both carry the full instructions, with
                    // only the first one PRN. Each split gets its own schedules through the split
                    // overload.
                    SplitData split1 = newItem.Splits.CreateNew();
                    split1.Instructions = (instructionsSplit.Length == 2) ? instructionsSplit[0] : newItem.Instructions;
                    split1.UniqueId = "HOA1";
                    // |= only ever turns IsPRN on; AppendHOASchedule may still set it for a PRN
                    // custom HOA.
                    split1.IsPRN |= rxItem.rxPRN == "Y";
                    split1.SeqNo = 1;

                    this.AppendHOASchedule(newItem, split1, rxItem.rxHOACode, (int)rxItem.rxHOAFreq, rxItem.rxHOAArray.hoa);
                    newItem.Splits.Add(split1);

                    SplitData split2 = newItem.Splits.CreateNew();
                    split2.Instructions = (instructionsSplit.Length == 2) ? instructionsSplit[1] : newItem.Instructions;
                    split2.UniqueId = "HOA2";
                    split2.IsPRN |= rxItem.rxPRN2 == "Y";
                    split2.SeqNo = 2;

                    this.AppendHOASchedule(newItem, split2, rxItem.rxHOACode2, (int)rxItem.rxHOAFreq2, rxItem.rxHOA2Array.hoa);
                    newItem.Splits.Add(split2);
                }
                else
                {
                    // Two HOA codes with no text split and no PRN difference: the schedules of
                    // both codes go onto the order itself.
                    this.AppendHOASchedule(newItem, rxItem.rxHOACode, (int)rxItem.rxHOAFreq, rxItem.rxHOAArray.hoa);
                    this.AppendHOASchedule(newItem, rxItem.rxHOACode2, (int)rxItem.rxHOAFreq2, rxItem.rxHOA2Array.hoa);
                }
            }
            else
            {
                // no split defined...just load both HOA lists into one member
                this.AppendHOASchedule(newItem, rxItem.rxHOACode, (int)rxItem.rxHOAFreq, rxItem.rxHOAArray.hoa);
                this.AppendHOASchedule(newItem, rxItem.rxHOACode2, (int)rxItem.rxHOAFreq2, rxItem.rxHOA2Array.hoa);
            }
        }

        private bool LoadTrData(TreatmentData newItem, trDescType trItem, Dictionary<string, string> codeDictionary)
        {
            // Every treatment order is treated as a standing order.
            newItem.IsStandingOrder = true;

            newItem.Instructions = trItem.trText;
            
            newItem.UniqueId = trItem.trId;

            // Unconfigured categories return false without touching the title or dates, and the
            // caller then drops the item.
            if (codeDictionary.ContainsKey(trItem.trCategory))
            {
                // Category settings are applied before the dates, so a date conversion failure
                // leaves them in place on the item that the caller keeps with a Critical issue.
                CategoryCode catCode = this.Categories[trItem.trCategory];

                newItem.Title = codeDictionary[trItem.trCategory];
                
                newItem.PrintOnMAR    = catCode.PrintOnMAR;
                
                newItem.ShowInMedPass = catCode.ShowInMedPass;

                catCode.ApplyCategoryConfig(newItem);

                DateTime? dateAdded = ConvertToDate(trItem.trDateAdded);
                DateTime? dateDiscontinued = ConvertToDate(trItem.trDCDate);

                // A missing added date (0) falls back to today; a missing discontinue date leaves
                // EndDate unchanged.
                newItem.StartDate = dateAdded ?? DateTime.Today;
                if (dateDiscontinued != null)
                    newItem.EndDate = dateDiscontinued.Value;
                
                return true;
            }
            else
            {
                this.Trace(2, String.Format("Treatment Order {0} skipped: category '{1}' not configured.", trItem.trId, trItem.trCategory));
                return false;
            }
        }

        private bool LoadMoData(TreatmentData newItem, moDescType moItem, Dictionary<string, string> codeDictionary)
        {
            // Accepted when the category is configured, or when blank-category import is on and
            // the order has no category but does have an id; anything else is traced and skipped.
            if (codeDictionary.ContainsKey(moItem.moCategory) || (this.ImportBlankMiscOrders && String.IsNullOrEmpty(moItem.moCategory) && !String.IsNullOrEmpty(moItem.moId)))
            {

                if (String.IsNullOrEmpty(moItem.moCategory))
                {
                    // With a blank category, the title is derived from the order text and flagged
                    // as editable.
                    newItem.Title = ProviderUtils.GetTitleFromInstructions(moItem.moText);
                    newItem.IsTitleEditable = true;
                }
                else
                {
                    CategoryCode catCode = this.Categories[moItem.moCategory];
                    newItem.Title = catCode.Title;
                }


                newItem.IsTreatment = moItem.moDT == "T";
                newItem.Instructions = moItem.moText;
                newItem.RXCode = moItem.moId;
                newItem.BarCode = this.CalculateBarCode(newItem.RXCode);



                DateTime? dateAdded = ConvertToDate(moItem.moDateAdded);
                DateTime? dateDiscontinued = ConvertToDate(moItem.moDCDate);

                newItem.StartDate = dateAdded ?? DateTime.Today;
                if (dateDiscontinued != null)
                    newItem.EndDate = dateDiscontinued.Value;

                newItem.IsPRN = moItem.moPRN == "Y";

                
                // Category config is applied only for configured codes; blank-category orders skip
                // it.
                if (codeDictionary.ContainsKey(moItem.moCategory))
                {
                    CategoryCode catCode = this.Categories[moItem.moCategory];
                    catCode.ApplyCategoryConfig(newItem);
                }

                // Misc orders carry a single HOA code, so their schedules go straight onto the
                // order.
                this.AppendHOASchedule(newItem, moItem.moHOACode, (int)moItem.moHOAFreq, moItem.moHOAArray.hoa);


                // A treatment misc order left with no schedules after HOA processing is forced
                // PRN; other orders keep their PRN state.
                newItem.IsPRN |= (newItem.IsTreatment && newItem.Schedules.Count == 0);
                 
                return true;
            }
            else
            {
                this.Trace(2, String.Format("Misc. Order {0} skipped: category '{1}' not configured.", moItem.moId, moItem.moCategory));
                return false;
            }
        }

        private void AppendHOASchedule(TreatmentData order, SplitData split, string hoaCode, int hoaFreq, string[] adminTimesArray)
        {
            // A custom HOA schedule flagged PRN marks this split PRN, and an unknown code (null)
            // leaves it as is. The split's own schedule list then receives the schedules.
            HOASchedule hoaSchedule = this.CustomHOASchedules[hoaCode];
            if(hoaSchedule != null && hoaSchedule.PRN)
                split.IsPRN = true;

            AppendHOASchedule(order, split.Schedules, hoaCode, hoaFreq, adminTimesArray);
        }
       
        private void AppendHOASchedule(TreatmentData order, string hoaCode, int hoaFreq, string[] adminTimesArray)
        {
            // Same as the split overload, but the PRN flag and the schedules apply to the order.
            HOASchedule hoaSchedule = this.CustomHOASchedules[hoaCode];
            if (hoaSchedule != null && hoaSchedule.PRN)
                order.IsPRN = true;

            AppendHOASchedule(order, order.Schedules, hoaCode, hoaFreq, adminTimesArray);
        }
        private void AppendHOASchedule(TreatmentData order, ScheduleDataList schedList, string hoaCode, int hoaFreq, string[] adminTimesArray)
        {
            // Collects admin-time tokens that could be neither parsed nor applied as order flags,
            // for one summary warning at the end.
            List<string> errAdminTimes = new List<string>();
            // baseSched is a template that holds the frequency; it is never added itself, and only
            // its clones are added, one per admin time.
            ScheduleData baseSched = schedList.CreateNew();
            
            // With no admin-times array, nothing is added and no warning is raised. Otherwise the
            // frequency comes from the first source that succeeds, tried in order through
            // short-circuit ||: the custom HOA schedule, the HOA code, then days of week from the
            // times. If all three fail, frequency from the times is tried only with UseHOAinTimes
            // on, and Daily is the last resort.
            if (adminTimesArray != null)
            {
                //  Apply the HOA to the baseSched. Then even if there are no AdminTimes, we'll still be OK.
                if (!(ApplyCustomHOASchedule(baseSched, hoaCode) || 
                    ProviderUtils.CalculateAdminFrequency(hoaCode, baseSched) || 
                    ProviderUtils.ApplyDaysOfWeekFromAdminTimes(adminTimesArray, baseSched)))
                {
                    // only try to calculate the times if UseHOAinTimes is true
                    // if the flag isn't on, or if we couldn't calculate it, then just finally default to daily.
                    if (!(this.UseHOAinTimes && ProviderUtils.CalculateAdminFrequency(adminTimesArray, baseSched, true)))
                    {
                        baseSched.Daily = true;
                    }

                }
                    
                
                        
                
                // One schedule per token: each gets a clone of baseSched plus its own time code,
                // time and optional end time.
                foreach (string att in adminTimesArray)
                {
                    string err = "";
                    this.Trace(5, "Adding Admin Time '" + att + "' ...");

                    DateTime? time;
                    DateTime? endTime;
                    endTime = null;
                    // CalculateAdminTime reports a time, an error text through err, or neither; a
                    // token with neither is ignored, with no schedule and no warning.
                    time = ProviderUtils.CalculateAdminTime(att, ref err, ref endTime);

                    if (time != null || err.Length > 0)
                    {
                        ScheduleData sched = baseSched.Clone();
                        sched.TimeCode = att;
                        if(time != null)
                            sched.TimeOfDay = time.Value;

                        if (endTime != null)
                            sched.TimeOfDayEnd = endTime.Value;

                        if (err.Length > 0)
                        {
                            // A token that fails as a time may still be accepted by
                            // ApplyAdminTimeFlag as a flag on the order; only the tokens it
                            // rejects count as errors.
                            if (!ProviderUtils.ApplyAdminTimeFlag(att, order))
                            {
                                errAdminTimes.Add(att);

                                // The invalid schedule carries an Error issue and is kept only
                                // when SupportCommonTimes is on; otherwise it is discarded and
                                // only the order-level warning remains.
                                sched.ValidationIssues.AddIssue(ValidationIssueLevel.Error, err);
                                this.Trace(5, "Admin Time '" + att + "' Invalid!");
                                // add the schedule with the error if we're using SupportCommonTimes config.
                                if (this.SupportCommonTimes)
                                    schedList.Add(sched);
                            }
                        }
                        else
                            schedList.Add(sched);
                    }
                }
            }

            // The rejected tokens pass through CleanInvalidAdminTimes before the count check, so
            // the warning reflects its result rather than the raw list.
            ProviderUtils.CleanInvalidAdminTimes(errAdminTimes);

            if (errAdminTimes.Count > 0)
            {
                string times=String.Join(",",errAdminTimes.ToArray());
                // The exact joined string "P,R,N" produces no warning. Any other non-empty list,
                // for example X and Y, adds "Unrecognized Admin Times Specified: X,Y" to the
                // order.
                if(times!="P,R,N")
                    order.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, "Unrecognized Admin Times Specified: "+ times);
            }
        }

        private bool ApplyCustomHOASchedule(ScheduleData baseSched, string hoaCode)
        {
            // Returns true whenever a custom schedule exists for the code, which stops the
            // fallback chain in AppendHOASchedule. All day-pattern fields are copied, false values
            // included, overwriting what baseSched had.
            HOASchedule hoaSched = this.CustomHOASchedules[hoaCode];

            if (hoaSched != null)
            {
                this.Trace(3, "Using Custom HOA '" + hoaSched.Code + "'");
                baseSched.Daily = hoaSched.Daily;
                baseSched.EveryNDays = hoaSched.EveryNDays;
                baseSched.Sunday = hoaSched.Sunday;
                baseSched.Monday = hoaSched.Monday;
                baseSched.Tuesday = hoaSched.Tuesday;
                baseSched.Wednesday = hoaSched.Wednesday;
                baseSched.Thursday = hoaSched.Thursday;
                baseSched.Friday = hoaSched.Friday;
                baseSched.Saturday = hoaSched.Saturday;
                baseSched.DaysOfMonth = hoaSched.DaysOfMonth;

                return true;
            }
            return false;
        }

        #endregion

        #region ALCSETUP

        /// <summary>
        /// Each setting reads or writes ConfigData on every access, so nothing is cached here;
        /// booleans are stored as "Y" or "N", and anything other than "Y" reads as false.
        /// </summary>
        public string ServerAddress { get { return this.Config.GetValue("ServerAddress", "");} set{this.Config.SetValue("ServerAddress", value);} }
        /// <summary>
        /// Port and timeout are parsed with int.Parse on every read, so a stored non-numeric value
        /// throws FormatException wherever they are read.
        /// </summary>
        public int ServerPort { get { return int.Parse(this.Config.GetValue("ServerPort", "4280"));} set{this.Config.SetValue("ServerPort", value.ToString());} }
        public string Username { get { return this.Config.GetValue("Username", "");} set{this.Config.SetValue("Username", value);} }
        public string Password { get { return this.Config.GetValue("Password", "");} set{this.Config.SetValue("Password", value);} }
        public string MessageFile { get { return this.Config.GetValue("MessageFile", "");} set{this.Config.SetValue("MessageFile", value);} }
        public bool LogZENVORIAMessagesToFile { get { return this.Config.GetValue("LogZENVORIAMessages", "N") == "Y"; } set { this.Config.SetValue("LogZENVORIAMessages", value ? "Y" : "N"); } }
        public bool InfoOrdersInsertOnly { get { return this.Config.GetValue("InfoOrdersInsertOnly", "N") == "Y"; } set { this.Config.SetValue("InfoOrdersInsertOnly", value ? "Y" : "N"); } }
        public bool ImportMiscOrders { get { return this.Config.GetValue("ImportMiscOrders", "N") == "Y"; } set { this.Config.SetValue("ImportMiscOrders", value ? "Y" : "N"); } }
        public bool ImportBlankMiscOrders { get { return this.Config.GetValue("ImportBlankMiscOrders", "N") == "Y"; } set { this.Config.SetValue("ImportBlankMiscOrders", value ? "Y" : "N"); } }
        public bool DisableRXFlipping { get { return this.Config.GetValue("DisableRXFlipping", "N") == "Y"; } set { this.Config.SetValue("DisableRXFlipping", value ? "Y" : "N"); } }

        public bool UseOriginalFillDate { get { return this.Config.GetValue("UseOriginalFillDate", "N") == "Y"; } set { this.Config.SetValue("UseOriginalFillDate", value ? "Y" : "N"); } }

        /// <summary>
        /// LookupDrugInfo defaults to on ("Y"), unlike most flags here.
        /// </summary>
        public bool LookupDrugInfo { get { return this.Config.GetValue("LookupDrug", "Y") == "Y"; } set { this.Config.SetValue("LookupDrug", value ? "Y" : "N"); } }
        public bool LookupInfoIndividually { get { return this.Config.GetValue("LookupIndividual", "N") == "Y"; } set { this.Config.SetValue("LookupIndividual", value ? "Y" : "N"); } }

        
        public bool UseHOAinTimes { get { return this.Config.GetValue("UseHOAinTimes", "N") == "Y"; } set { this.Config.SetValue("UseHOAinTimes", value ? "Y" : "N"); } }
        
        public bool IncludeBed { get { return this.Config.GetValue("IncludeBed", "N") == "Y"; } set { this.Config.SetValue("IncludeBed", value ? "Y" : "N"); } }
        public bool IncludeStation { get { return this.Config.GetValue("IncludeStation", "N") == "Y"; } set { this.Config.SetValue("IncludeStation", value ? "Y" : "N"); } }

        /// <summary>
        /// SplitInstructionsWord defaults to AND, and an empty value turns off text splitting in
        /// LoadRxData; RequireHOAonSplit defaults to on.
        /// </summary>
        public string SplitInstructionsWord { get { return this.Config.GetValue("SplitInstructionsWord", "AND"); } set { this.Config.SetValue("SplitInstructionsWord", value); } }
        public bool RequireHOAonSplit { get { return this.Config.GetValue("RequireHOAonSplit", "Y") == "Y"; } set { this.Config.SetValue("RequireHOAonSplit", value ? "Y" : "N"); } }

        public bool SupportCommonTimes { get { return this.Config.GetValue("SupportCommonTimes", "N") == "Y"; } set { this.Config.SetValue("SupportCommonTimes", value ? "Y" : "N"); } }
        public int TimeoutSeconds { get { return int.Parse(this.Config.GetValue("Timeout", "120")); } set { this.Config.SetValue("Timeout", value.ToString()); } }

        #endregion

        #region ICoreProvider Members

        UserControl IDataProvider.ConfigurationPanel
        {
            get
            {
                if (this._configPanel == null)
                {
                    // The panel is created once, on first request, with a reference back to this
                    // provider.
                    this._configPanel = new ConfigurationPanel(this);
                }
                return this._configPanel;
            }
        }

        string ICoreProvider.Title
        {
            get { return "ZENVORIA Data Provider"; }
        }

        /// <summary>
        /// Handlers run synchronously on the calling thread; with no subscriber the message is
        /// dropped.
        /// </summary>
        private void Trace(int level, string message)
        {
            if (this.TraceMessage != null)
                this.TraceMessage(this, level, message);

        }

        #endregion

 
        #region InsertReorderMethod

        /// <summary>
        /// Only the first reorder in the command is sent. Any failure is returned as SomeDataErrors
        /// instead of being thrown.
        /// </summary>
        public string InsertReorder(string insertReorderCommand)
        {
          // Command parsing and result creation run before the try, so exceptions from them reach
          // the caller instead of being returned as a result.
          InsertReorderCommand command = new InsertReorderCommand(insertReorderCommand);

          CommandResult results = command.CreateResults();
          try
          {
            ReorderData reorderItem = command.FirstReorder;
            // Only FirstReorder's facility, patient, RX code and initials are sent. Any exception,
            // including one from building Server on first use, becomes SomeDataErrors with its
            // type, message and stack trace.
            this.Server.Reorder(command.FirstReorder.FacilityId, command.FirstReorder.PatientId, command.FirstReorder.RXCode, command.FirstReorder.UserInitials);

            results.SetStatus(StatusCodeEnum.Success);
          }
          catch (Exception ex)
          {
            results.SetStatus(StatusCodeEnum.SomeDataErrors, ex.GetType().Name, ex.Message, ex.StackTrace);
          }
          return results.ToXMLString();
        }
        #endregion
        #region IUploadDataProvider Members

        public UserControl UploadConfigPanel
        {
            // There is no upload configuration panel, and batching and combining are reported as
            // unsupported for every method and group.
            get { return null; }
        }

        public GalsaNex.Pharmacy.DataInterface.BatchGrouping BatchGroupBy
        {
            get {
                return GalsaNex.Pharmacy.DataInterface.BatchGrouping.Default;
            }
        }

        public bool UpdateOnly
        {
            get { return false; }
        }

        public bool SupportsBatchesFor(UploadMethods method)
        {
            return false;
        }

        public bool SupportsCombiningFor(UploadGroup group)
        {
            return false;
        }

        public bool SupportsMethod(UploadMethods method)
        {
            // UploadMethods is tested as flags, so a combined value passes if it includes
            // Reorder.
            return (method & UploadMethods.Reorder) > 0;
        }
        #region Not Supported
        public string InsertPatientChange(string adtCommand)
        {
            // Patient-change and order-change uploads throw NotImplementedException;
            // SupportsMethod reports only Reorder as supported.
            throw new NotImplementedException();
        }

        public string InsertOrderChange(string orderChangeCommand)
        {
            throw new NotImplementedException();
        }

        #endregion

        #endregion
    }
}
