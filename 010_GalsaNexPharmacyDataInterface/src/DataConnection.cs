/*
 * Imports provider data into a pharmacy's assisted living centers (ALCs), or creates a new ALC
 * from a command. OnBeginProcessing picks the active provider and wires its trace handler. It then
 * takes one of four routes: a supplied facility list, an AddAlcCommand, a single facility, or
 * every selected ALC. The FacilityData overload of ProcessFacility and ProcessAllFacilities first
 * resolve each pharmacy code to an ALC. They then hand it to the per-ALC ProcessFacility overload,
 * setting the shared _alc, _currentAlc and _insertReorders fields that later steps read.
 * CurrentStats is cleared per facility and added to TotalStats when that facility finishes, and
 * OnEndProcessing closes the trace writer and resets the provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using GalsaNex.Pharmacy.DataInterface.HL7Response;
using GalsaNex.Pharmacy.DataInterface.Providers;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace GalsaNex.Pharmacy.DataInterface
{
    public partial class DataConnection : BaseEngine
    {
        #region Constants
        /// <summary>
        /// Marker value for FacilityCodeList. When the list equals this text, ProcessAllFacilities
        /// selects ALCs flagged AutoUpload, plus any ALC with a code literally equal to the marker.
        /// </summary>
        public const string CONST_SCHEDULED_FACILS = "<-ALL_SCHEDULED->";
        #endregion

        #region Class Variables
        /// <summary>
        /// Active source of data. OnBeginProcessing may replace it with a FileDataProvider, while
        /// _parentProvider keeps the constructor's instance for the Provider property, title checks
        /// and the event-monitor response.
        /// </summary>
        IDataProvider _provider = null;
        IDataProvider _parentProvider = null;
        bool _updateDataOnly = false;
        bool _insertReorders = false;
        /// <summary>
        /// Defaults to 14 days unless the DaysInPastToImport property is set.
        /// </summary>
        int _daysInPastToImport = 14;
        string _dataFileName = null;
        bool _processPendingReordersOnly = false;
        bool _processAdminTimeKeywords = false;
        /// <summary>
        /// Null means "not set", so IsFullPatientProfile falls back to the inverse of UpdateOnly.
        /// </summary>
        bool? _isFullPatProfile = null;
        string _rxFilter = null;
        FacilityData _facilityDataInput = null;
        FacilityDataList _facilityListInput = null;
        PatientData _patientDataInput = null;
        /// <summary>
        /// Captured once, when the connection is constructed, not per run.
        /// </summary>
        DateTime _createdDateTime = DateTime.Now;

        /// <summary>
        /// Created by the TraceInputFileName setter and closed by WriteInputClose in
        /// OnEndProcessing.
        /// </summary>
        InputDataWriter _inputWriter;

        /// <summary>
        /// Replaced with a new empty dictionary at the start of every OnBeginProcessing, so
        /// failures keyed by int do not carry over between runs.
        /// </summary>
        Dictionary<int, Exception> _preFetchFailedExceptions;

        GetPhysicianInfoCommand.PhysicianInfo _physicianInfo = null;
        GetPhysicianInfoCommand.PhysicianInfo _treatmentPhysicianInfo = null;

        /// <summary>
        /// Guid of the ALC currently being processed, kept in step with _alc by both facility
        /// paths.
        /// </summary>
        Guid? _currentAlc = null;
        string _currentPharmacyAlcCode = null;
        AssistedLivingCenter _alc = null;

        // 2009-12-21: Check DNP, DNR, HRC flags and don't allow them to be removed
        bool _doNotFlip = false;
        // 2010-05-06: If this is true then active pharmacy triplets will only be marked inactive if unique id matches
        // will toggle on UniqueId setting within the provider
        bool _dcUniqueIdMatch = false;
        // 2011-11-02: A record will be posted to PatientDataChanges even when no charted changes
        bool _recordWhenNoChangesDetected = false;
        // 2012-01-05: When true, each patient record will keep its ALC location unless it gets discharged.  
        // Then the next time patient is seen again they will be added to the ALC referenced in the interface feed.
        bool _useUniquePatientLookup = false;
        // 2012-01-05: When true, a separate log file will be generated for each ALC
        bool _enableImportLogSplitting = false;
        // 2013-07-10: when true, we will flag any order with an end date purposefully inconsistant with the ProvidedDataEndDateDefault
        // as possibly incorrect--and must be resolved before reaching MAR
        bool _forceRedFlagOnOverrideEndDate = false;
        #endregion

        #region Constructors
        public DataConnection(IDataProvider provider)
        {
            // Both references start as the same instance; only _provider can later be swapped for
            // a file-backed provider.
            _provider = _parentProvider = provider;
            // Each flag is on only when the provider setting is exactly "Y"; a missing setting
            // reads as "N".
            _doNotFlip = GetProviderSetting("DoNotAllowFlip", "N") == "Y";
            _recordWhenNoChangesDetected = GetProviderSetting("RecordWhenNoChangesDetected", "N") == "Y";
            _dcUniqueIdMatch = GetProviderSetting("DcOnlyMatchingUniqueId", "N") == "Y";
            _useUniquePatientLookup = GetProviderSetting("UseUniquePatientLookup", "N") == "Y";
            _enableImportLogSplitting = GetProviderSetting("EnableImportLogSplit", "N") == "Y";
            _forceRedFlagOnOverrideEndDate = GetProviderSetting("ForceRedFlagOnOverrideEndDate", "N") == "Y";
            // defaults on for this provider unless the setting is given explicitly
            if (!_forceRedFlagOnOverrideEndDate && provider.Title.Equals("Columbus"))
                _forceRedFlagOnOverrideEndDate = GetProviderSetting("ForceRedFlagOnOverrideEndDate", "X").Equals("X");
        }
        #endregion

        #region Properties
        
        public DateTime CreatedDateTime { get { return _createdDateTime; } 
        }
        public bool ProcessPendingReordersOnly
        {
            get { return _processPendingReordersOnly; }
            set { _processPendingReordersOnly = value; }
        }

        public bool ProcessAdminTimeKeywords
        {
            get { return _processAdminTimeKeywords; }
            set { _processAdminTimeKeywords = value; }
        }

        public bool UpdateOnly
        {
            get
            {
                // True if set directly, or if the provider is interactive and reports UpdateOnly.
                // Setting this property to false cannot override the provider's own true.
                return _updateDataOnly || ((_provider != null) && (_provider is IInteractiveDataProvider) && (((IInteractiveDataProvider)_provider).UpdateOnly));
            }
            set { _updateDataOnly = value; }
        }


        public bool IsFullPatientProfile
        {
            get
            {
                // Example: left unset with UpdateOnly false gives true; once assigned, the stored
                // value wins regardless of UpdateOnly.
                if (_isFullPatProfile == null)
                    return !UpdateOnly;
                else
                    return (bool)_isFullPatProfile;
            }
            set { _isFullPatProfile = value; }
        }

        public int DaysInPastToImport
        {
            get { return _daysInPastToImport; }
            set { _daysInPastToImport = value; }
        }

        public string UpdateAllRxFilter
        {
            get { return _rxFilter; }
            set { _rxFilter = value; }
        }

        public string DataFileName
        {
            get { return _dataFileName; }
            set { _dataFileName = value; }
        }

        public string TraceInputFileName
        {
            get
            {
                // No writer means no trace file, reported as null.
                if (_inputWriter == null)
                    return null;
                else
                    return _inputWriter.FileName;
            }
            set
            {
                // A null or empty name drops the writer. The same name as the current writer keeps
                // it, so only a different name creates a new InputDataWriter.
                if (string.IsNullOrEmpty(value))
                {
                    _inputWriter = null;
                }
                else
                {
                    if ((_inputWriter == null) || (_inputWriter.FileName != value))
                        _inputWriter = new InputDataWriter(value);
                }
            }
        }

        public FacilityData FacilityDataInput
        {
            get { return _facilityDataInput; }
            set { _facilityDataInput = value; }
        }

        public FacilityDataList FacilityListInput
        {
            get { return _facilityListInput; }
            set { _facilityListInput = value; }
        }

        public PatientData PatientDataInput
        {
            get { return _patientDataInput; }
            set { _patientDataInput = value; }
        }

        public UpdateDataCommand UpdateCommand { get; set; }

        public IDataProvider Provider { get { return _parentProvider; } }
        #endregion

        /// <summary>
        /// Empties every cached lookup in UploadSupportDataCache, so later pharmacy, ALC and
        /// patient lookups are read fresh.
        /// </summary>
        public void ClearCache()
        {
            UploadSupportDataCache.ClearAll();
        }

        #region GetReorderProvider
        /// <summary>
        /// Looks up import settings by the pharmacy's organization GUID and the facility. A named
        /// reorder interface is loaded and given this connection's configuration XML; otherwise the
        /// current provider is cast, which throws InvalidCastException if it is not an
        /// IUploadDataProvider.
        /// </summary>
        internal IUploadDataProvider GetReorderProvider(Guid facilityGuid, int facilityId)
        {
            ImportSettings settings = UploadSupportDataCache.GetImportSettings(UploadSupportDataCache.GetPharmacy(PharmacyId).OrganizationGUID, facilityGuid, facilityId);
            IUploadDataProvider providerForFacility = null;
            if (!string.IsNullOrEmpty(settings.ReorderInterfaceName))
            {
                providerForFacility = UploadScheduler.LoadProvider<IUploadDataProvider>(settings.ReorderInterfaceName);
                // Set the provider properties from this interface as some of the ones in the facility setting are not used for reorders, 
                // but would be incorrect for those required
                providerForFacility.Config.LoadXmlDoc(_provider.Config.RootDocument);
            }
            else
                providerForFacility = (IUploadDataProvider)_provider;
            return providerForFacility;
        }
        #endregion

        #region Main Entry Points into this class to Load All facilities
        /// <summary>
        /// Runs the whole import. It must finish before OnEndProcessing, which detaches the handler
        /// attached here and resets the provider.
        /// </summary>
        public override void OnBeginProcessing()
        {
            // Lets the command result reach back to this connection.
            CommandResult.SourceDataConnection = this;

            // Read from the data file when one is set
            if (!string.IsNullOrEmpty(this.DataFileName))
            {
                // A data file takes priority over the constructor's provider for reading. Provider
                // still returns the original instance.
                this._provider = new FileDataProvider();
                ((FileDataProvider)(this._provider)).DataFileName = this.DataFileName;
            }
            if (this._provider == null)
                throw new NullReferenceException("_provider variable not initialized.");

            // Removing before adding keeps exactly one subscription, even when OnBeginProcessing
            // runs again on the same provider. Delegates built from the same method and target
            // compare equal.
            this._provider.TraceMessage -= new TraceMessageEventHandler(_provider_TraceMessage);
            this._provider.TraceMessage += new TraceMessageEventHandler(_provider_TraceMessage);
            ProviderName = _provider.GetType().Name;
            // Reset at the start of each run.
            _isPackageContainsMultipleOrders = false;
            // Two provider type names switch on UKInterfaceMode, which ProcessUniquePatientId uses
            // to leave moved patients active. This code only ever sets it to true.
            if (new string[] { "BootsUKDataProvider", "ColumbusDataProvider" }.Contains(ProviderName))
                UKInterfaceMode = true;
            
            if ((this._provider is IIncrementalDataProvider))
            {
                IIncrementalDataProvider IProvider = (IIncrementalDataProvider)_provider;
                // Incremental providers get the pharmacy's last sync date and the same save flags
                // as this connection.
                IProvider.LastSyncDateTime = Pharmacy.LastSyncDate;
                IProvider.SaveAll = SaveAll;
                IProvider.SaveValid = SaveValid;
            }

            FireStatusEvent("Processing Version: " + ImportLog.ProgramVersion, 0, StatusType.Summary);

            _preFetchFailedExceptions = new Dictionary<int, Exception>();

            // Stuff to do only on first call within new session
            if (PharmacyId == 0)
            {
                ActivityLog.Trace(0, "PharmacyId is zero, setting from EnvironmentInfo");
                try
                {
                    PharmacyId = EnvironmentInfo.OrganizationId;
                }
                catch
                {
                    ActivityLog.Trace(0, "Cant use EnvironmentInfo");
                }
            }

            // Only one route runs, in this priority: facility list, AddAlcCommand, single
            // facility, then all facilities.
            if (_facilityListInput != null)
            {
                foreach (FacilityData facilData in _facilityListInput)
                {
                    // Recorded before each facility is processed, so later steps see the code of
                    // the facility currently in progress.
                    _currentPharmacyAlcCode = facilData.ID;
                    ProcessFacility(facilData);
                }
            }
            else if (!(UpdateCommand == null) && (UpdateCommand is AddAlcCommand))
            {
                ProcessAlcCommand();
            }
            else if (_facilityDataInput != null)
            {
                _currentPharmacyAlcCode = _facilityDataInput.ID;
                ProcessFacility(_facilityDataInput);
            }
            else
                ProcessAllFacilities();

            // The HL7 response is built from the final CommandResult after all facilities are
            // done. It is stored on the result and echoed between banner lines.
            if ((Provider is IEventMonitorDataProvider))
            {
                string sHl7Mesg = ((IEventMonitorDataProvider)Provider).GetHl7Response(CommandResult);
                CommandResult.ResponseMessage = sHl7Mesg;
                FireStatusEvent("========RESPONSE========", 0, StatusType.Informational);
                FireStatusEvent(sHl7Mesg?.Trim(), 0, StatusType.Informational);
                FireStatusEvent("======END RESPONSE======", 0, StatusType.Informational);
            }
        }

        /// <summary>
        /// WriteInputClose runs first so the trace file is closed before the provider is detached
        /// and reset.
        /// </summary>
        public override void OnEndProcessing()
        {
            WriteInputClose();
            this._provider.TraceMessage -= new TraceMessageEventHandler(_provider_TraceMessage);
            if (_provider != null)
                _provider.Reset();
        }

        /// <summary>
        /// Resets the provider before a facility or batch is synchronized, so nothing left from an
        /// earlier pass is reused.
        /// </summary>
        void OnStartSynchronize()
        {
            _provider.Reset();
        }

        void OnFinishSynchronize(int facilityCount)
        {
            if (_provider != null)
                _provider.Reset();
        }

        /// <summary>
        /// Per-facility counters start empty; the facility name is not used.
        /// </summary>
        void OnStartFacilityUpload(string facilityName)
        {
            CurrentStats.Clear();
        }

        /// <summary>
        /// Only facilities that reach this call add to TotalStats. In ProcessAllFacilities, a
        /// facility that throws skips it.
        /// </summary>
        void OnFinishFacilityUpload(string facilityName)
        {
            TotalStats.Add(CurrentStats);
        }

        #endregion

        #region Facility Processing
        /// <summary>
        /// Validates the incoming facility data and resolves its code to an ALC, first by the
        /// supplied code, then by the fallbacks below. It then processes the patients or pending
        /// reorders and always finishes the synchronize step.
        /// </summary>
        void ProcessFacility(FacilityData facilData)
        {
            OnStartSynchronize();
            FireProgressEvent("Loading Facilities...", 0, 0, 0);

            // 2020-Feb-25: External facilities may add fields to data file that aren't supported here,
            // like ReorderEmailAddresses. Instead of crashing BaseDataConnection.ValidateAll(), warn and clear
            facilData.ValidateAll();

            ActivityLog.Trace(1, string.Format("Loading Pharmacy instance for ID='{0}'", this.PharmacyId));

            DortaRex.GalsaNex.Objects.Business.Pharmacy pharmData = UploadSupportDataCache.GetPharmacy(this.PharmacyId);
            // Whether reorders are inserted follows the pharmacy's IntegratedReordersSupported
            // setting for this run.
            _insertReorders = pharmData.IntegratedReordersSupported;

            AssistedLivingCenterList alcList = UploadSupportDataCache.GetALCList(PharmacyId);

            // Takes the first non-inactive ALC whose pharmacy codes contain the facility ID; an
            // empty ID never matches.
            AssistedLivingCenterInfo allcInfo = alcList.FirstOrDefault(alc =>
                 alc.Status != OrganizationStatus.InActive &&
                !string.IsNullOrEmpty(facilData.ID) &&
                alc.PharmacyCodeExists(facilData.ID));

            // 2023-Aug-10: for secondary identifier
            if (allcInfo == null && !string.IsNullOrEmpty(facilData.ID) && _parentProvider.Title.Equals("Ralvotia HL7 Provider"))
            {
                // Fallback for one provider title: only the first two '|' parts are compared. For
                // example, ID "A|B|X" matches an ALC code "A|B|C", and the ID is rewritten to
                // "A|B|C" so later steps use the stored code.
                string[] facilityParts = facilData.ID.Split('|');

                if (facilityParts.Length > 1)
                {
                    foreach (AssistedLivingCenterInfo alcInfo in alcList)
                    {
                        string[] codePartsMatch = alcInfo.PharmacyALCCodeArray
                            .Select(codeItem => codeItem.Split('|'))
                            .FirstOrDefault(codeParts =>
                                codeParts.Length > 1 && codeParts[0] == facilityParts[0] && codeParts[1] == facilityParts[1]);

                        if (codePartsMatch != null)
                        {
                            allcInfo = alcInfo;
                            facilData.ID = string.Join("|", codePartsMatch);
                            break;
                        }
                    }
                }
            }

            // Unique-patient mode may rewrite facilData.ID to the patient's stored code. The retry
            // then ignores ALC status, unlike the first lookup.
            if (facilData.UseUniquePatientId)
            {
                ProcessUniquePatientId(facilData);
                if (allcInfo == null && !string.IsNullOrEmpty(facilData.ID))
                {
                    allcInfo = alcList.FirstOrDefault(alc =>
                        alc.PharmacyCodeExists(facilData.ID));
                }
            }

            // No match ends this facility with a critical FacilityNotFound status; nothing is
            // imported, but OnFinishSynchronize still runs.
            if (allcInfo == null)
            {
                ActivityLog.Trace(0, "Facility Info, Facility not found for Pharmacy");
                string statusMessage =
                    string.Format(@"Facility '{0}' Not found for Pharmacy {1}.", facilData.ID, PharmacyId);
                FireStatusEvent(statusMessage, 0, StatusType.Critical);

                CommandResult.ErrorCode = ApplicationErrorCode.FacilityNotFound;
                CommandResult.SetStatus(StatusCodeEnum.CriticalAppErrors
                                        , CommandResult.ErrorCode.ToString()
                                        , statusMessage
                                        , ""
                                        , statusMessage);
            }
            else
            {

                AssistedLivingCenter alcData = UploadSupportDataCache.GetALC(allcInfo.Id);
                _alc = alcData;
                _currentAlc = alcData.GetALCGuid();
                ActivityLog.Trace(0, (@"Facility is: " + alcData.Name + @", ServerInstanceName = " + alcData.ServerGroup));

                if ((ImportLog != null))
                {
                    // The ALC's name replaces the incoming name before the log description is
                    // built from it.
                    facilData.Name = alcData.Name;
                    ImportLog.SourceMessageDescription = GetSourceMessageDescription(facilData);
                    ImportLog.ParsedMessageXml = facilData.Node.OuterXml;
                }

                OnStartFacilityUpload(alcData.Name);

                // Pending-reorders mode skips the patient list and works only from the ALC; the
                // full path spans progress 0 to 100.
                if (ProcessPendingReordersOnly)
                    ProcessAllPendingReorders(alcData, 0);
                else
                    ProcessFacility(alcData, facilData.ID, facilData.PatientList, 0, 0, 100);

                OnFinishFacilityUpload(alcData.Name);
            }

            OnFinishSynchronize(1);
        }

        /// <summary>
        /// Creates a new ALC from an AddAlcCommand. It accepts only EventType "NEW" and refuses a
        /// pharmacy code already used by any ALC of this pharmacy.
        /// </summary>
        private void ProcessAlcCommand()
        {
            UpdateDataCommand dataCommand = UpdateCommand;
            if ((dataCommand is AddAlcCommand))
            {
                AddAlcCommand command = (AddAlcCommand)dataCommand;
                AssistedLivingCenterInfo allcInfo =
                    UploadSupportDataCache.GetALCList(PharmacyId)
                        .FirstOrDefault(a => a.PharmacyCodeExists(command.PharmacyAlcCode));

                // The event type is checked before the duplicate-code check, so a non-NEW command
                // reports InvalidMessage even if the code exists.
                if (!command.EventType.Equals("NEW"))
                {
                    CommandResult.SetStatus(StatusCodeEnum.CriticalAppErrors
                    , ApplicationErrorCode.InvalidMessage.ToString()
                    , @"ALC command can only accept EventType = NEW"
                    , "");
                    return;
                }
                if (command.EventType.Equals("NEW") && allcInfo != null)
                {
                    string strMsg = "Facility with ALC code " + command.PharmacyAlcCode +
                                " already exists, cannot add.";
                    FireStatusEvent(strMsg, 0);
                    CommandResult.SetStatus(StatusCodeEnum.CriticalAppErrors
                    , ApplicationErrorCode.FailedToAddFacility.ToString()
                    , strMsg
                    , "",strMsg);
                    return;
                }

                try
                {

                    // When SaveAll is false this is a dry run: the creation is only announced, and
                    // the status is None.
                    if (!SaveAll)
                    {
                        FireStatusEvent("Would have created a new Assisted Living Center", 0);
                        CommandResult.SetStatus(StatusCodeEnum.None, "Save is false", "", "");
                    }
                    else
                    {
                        //create new ALC
                        AssistedLivingCenter newAlc = OrganizationBase.Create<AssistedLivingCenter>();
                        newAlc.PharmacyId = PharmacyId;
                        // A missing time zone falls back to the pharmacy's time zone.
                        newAlc.TimezoneCode = command.TimeZone ?? Pharmacy.TimezoneCode;
                        newAlc.ServerGroup = Pharmacy.ServerInstance;
                        newAlc.Name = command.Name;
                        newAlc.Address1 = command.Address1;
                        newAlc.Address2 = command.Address2;
                        newAlc.City = command.City;
                        // State is kept only when 1 or 2 characters long, so "OH" is stored while
                        // "Ohio" becomes empty.
                        newAlc.State = (!string.IsNullOrEmpty(command.State) && command.State.Length < 3) ? command.State : "";
                        newAlc.ContactEmail = command.ContactEmail;
                        newAlc.ZipCode = command.ZipCode;
                        newAlc.PhoneNumber = command.ContactPhone;
                        newAlc.PharmacyALCCode = command.PharmacyAlcCode;
                        newAlc.SoftwareLicenseType = command.SoftwareLicenseType;

                        if (newAlc.IsSavable)
                        {
                            newAlc = newAlc.Save() as AssistedLivingCenter;
                            // Cleared so later lookups in this session see the new ALC.
                            ClearCache();
                            FireStatusEvent(string.Format(@"Created new Assisted Living Center ID #{0}, Named {1}",
                                newAlc.OrganizationId, newAlc.Name), 0);
                            CommandResult.SetStatus(StatusCodeEnum.Success, "", "", "");

                            // A notification email goes out only after a successful save, and only
                            // when an address was supplied.
                            if (!string.IsNullOrEmpty(command.EmailNotification))
                            {
                                string message = string.Format("A new facility named {0} (ID#{1}) has been created.",
                                                               command.Name, newAlc.OrganizationId) +
                                                 "\r\nThe Pharmacy code for this facility is " +
                                                 command.PharmacyAlcCode + "." +
                                                 string.Format("\r\nPharmacy Name is {0} (ID# {1})",
                                                               Pharmacy.Name, PharmacyId) +
                                                 "\r\nPlease complete the configuration of this new facility using the appropriate tools.";

                                SendEmail.Execute(command.EmailNotification, "New Facility Created: " + command.Name,
                                                  message, "", "", false, 99, "", null, "");
                            }
                        }
                        else
                        {
                            CommandResult.SetStatus(StatusCodeEnum.CriticalAppErrors
                            , ApplicationErrorCode.FailedToAddFacility.ToString()
                            , "ALC is not savable"
                            , "");
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Any exception while building, saving or emailing is reported as
                    // FailedToAddFacility with its message and stack trace.
                    CommandResult.SetStatus(StatusCodeEnum.CriticalAppErrors
                        , ApplicationErrorCode.FailedToAddFacility.ToString()
                        , exc.Message
                        , exc.StackTrace);
                }
            }
        }

        /// <summary>
        /// Builds a one-line log summary. One patient with one order gives "First Last: RX: Title:
        /// Instructions"; one patient with several gives "First Last: N orders included"; otherwise
        /// "Name: N patients included". On an exception it is traced and the text built so far,
        /// possibly empty, is returned.
        /// </summary>
        protected string GetSourceMessageDescription(FacilityData facilData)
        {
            string sMessage = string.Empty;
            try
            {
                if (facilData.PatientList.Count == 1)
                {
                    PatientData pData = facilData.PatientList[0];
                    TreatmentDataList tdlData = pData.Treatments;
                    if (tdlData.Count == 1)
                    {
                        TreatmentData tData = tdlData[0];
                        sMessage = (pData.FirstName + " " + pData.LastName + ": " + tData.RXCode + ": " +
                                    tData.Title + ": " + tData.FullInstructions);
                    }
                    else
                    {
                        sMessage = string.Format("{0} {1}: {2} orders included", pData.FirstName, pData.LastName,
                                                 tdlData.Count);
                    }
                }
                else
                {
                    sMessage = string.Format("{0}: {1} patients included", facilData.Name,
                                             facilData.PatientList.Count);
                }
            }
            catch (Exception exc)
            {
                TraceMessage(0, null, exc.Message);
            }
            return sMessage;
        }

        /// <summary>
        /// Reset to false at the start of every OnBeginProcessing.
        /// </summary>
        private bool _isPackageContainsMultipleOrders = false;

        /// <summary>
        /// Uses the first patient's unique ID to decide the facility. A patient found in a
        /// different ALC is detached from the old one; a patient found in the same ALC has the
        /// facility ID replaced by the patient's stored code.
        /// </summary>
        private void ProcessUniquePatientId(FacilityData facilData)
        {
            if (facilData.PatientList.Count > 0 && facilData.UseUniquePatientId)
            {
                PatientData patInfo = facilData.PatientList[0];

                // Looked up through the cache; the entry is cleared below whenever a patient moves
                // or is not found.
                LookupPatientCommand patCmd = UploadSupportDataCache.LookupPatient(PharmacyId, patInfo.PatientID);

                if (patCmd.PatientGUID != null)
                {
                    AssistedLivingCenterList allcList = UploadSupportDataCache.GetALCList(PharmacyId);
                    List<string> managedallcInfoCodes = new List<string>();
                    foreach (var arr in allcList.Select(a => a.PharmacyALCCodeArray))
                    {
                        managedallcInfoCodes.AddRange(arr);
                    }

                    // An empty facility ID falls back to the ALC code stored on the existing
                    // patient.
                    AssistedLivingCenterInfo allcInfo = string.IsNullOrEmpty(facilData.ID)
                                             ? UploadSupportDataCache.GetALCList(PharmacyId).FirstOrDefault(
                                                x => x.PharmacyCodeExists(patCmd.PharmacyALCCode))
                                             : UploadSupportDataCache.GetALCList(PharmacyId).FirstOrDefault(
                                                 x => x.PharmacyCodeExists(facilData.ID));

                    if (allcInfo != null)
                    {
                        //see if patient has moved us to another facility
                        if (patCmd.FacilityGUID != allcInfo.GUID)
                        {
                            FireStatusEvent(
                                string.Format("Patient '{0} {1}' is no longer in the same facility.",
                                              patInfo.FirstName, patInfo.LastName),
                                level: 1,
                                statusType: StatusType.Important);

                            Patient patient = Patient.Get(patCmd.PatientGUID.Value);
                            patient.PharmacyALCCode = "_" + patient.PharmacyALCCode;
                            patient.PharmacyPatientCode = "_" + patient.PharmacyPatientCode;

                            // In UK mode the patient keeps IsActive and gets no departure date;
                            // only the pharmacy flag is cleared.
                            if (!UKInterfaceMode)
                            {
                                // no UK option to not inactivate patient
                                patient.IsActive = false;
                                patient.DepartureDate = DateTime.Now;
                            }

                            patient.IsActiveAtPharmacy = false;

                            SavePatient(ref patient, ValidationIssueLevel.None, patient.FullName,
                                        patCmd.FacilityId, 2);
                            UploadSupportDataCache.ClearPatientLookup(PharmacyId, patInfo.PatientID);
                        }
                        else
                        {
                            // The stored code replaces the incoming ID, so the caller's retry
                            // resolves the ALC where the patient already lives.
                            if (!string.IsNullOrEmpty(patCmd.PharmacyALCCode))
                                facilData.ID = patCmd.PharmacyALCCode;
                            else
                                FireStatusEvent("PharmacyALCCode unexpectedly empty for Unique Patient Id",
                                                level: 0,
                                                statusType: StatusType.Critical);
                        }
                    }
                    else
                    {
                        FireStatusEvent("Unable to determine Facility from Unique Patient Id",
                                        level: 0,
                                        statusType: StatusType.Critical);
                    }
                }
                else
                {
                    // An unknown patient is only an error when no facility ID was given either.
                    // With an ID, processing continues as a new patient at that facility.
                    if (string.IsNullOrEmpty(facilData.ID))
                    {
                        string message =
                            string.Format(
                                "Cannot find patient from Unique Id ({0}) and no Facility ID specified, Pharmacy ID={1}",
                                patInfo.PatientID, PharmacyId);

                        FireStatusEvent(message,
                                        level: 0,
                                        statusType: StatusType.Critical);

                        CommandResult.SetStatus(StatusCodeEnum.CriticalAppErrors,
                                                "Facility Not Found",
                                                message,
                                                "");
                    }
                    UploadSupportDataCache.ClearPatientLookup(PharmacyId, patInfo.PatientID);
                }
            }
        }

        /// <summary>
        /// Imports every selected ALC in turn, reporting progress across the whole batch. A failing
        /// facility does not stop the loop.
        /// </summary>
        void ProcessAllFacilities()
        {
            OnStartSynchronize();
            FireProgressEvent("Loading All Facilities...", 0, 0, 0);

            AssistedLivingCenterList allcInfos = UploadSupportDataCache.GetALCList(PharmacyId);

            DortaRex.GalsaNex.Objects.Business.Pharmacy pharmData = UploadSupportDataCache.GetPharmacy(this.PharmacyId);
            _insertReorders = pharmData.IntegratedReordersSupported;

            //convert FacilityNodes to string list
            List<string> facilCodeList = null;
            // FacilityCodeList is comma-separated with entries trimmed and empty ones dropped. For
            // example, "A, B,A" selects A and B and warns once about A.
            if (!string.IsNullOrEmpty(FacilityCodeList))
            {
                facilCodeList = new List<string>();
                foreach (string code in FacilityCodeList.Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (facilCodeList.Contains(code.Trim()))
                    {
                        FireStatusEvent("Facility Code: " + code + " is defined more than once for this pharmacy.", 0);
                    }
                    else
                    {
                        facilCodeList.Add(code.Trim());
                    }
                }
            }
            // Reduce to list of
            Dictionary<string, AssistedLivingCenterInfo> selectedCodes = new Dictionary<string, AssistedLivingCenterInfo>();
            foreach (AssistedLivingCenterInfo info in allcInfos)
            {
                foreach (string code in info.PharmacyALCCodeArray)
                {
                    // With no code list, every code of every ALC is selected; no ALC status is
                    // checked here.
                    if ((facilCodeList == null) || (facilCodeList.Contains(code)) || 
                        ((FacilityCodeList == CONST_SCHEDULED_FACILS) && (info.AutoUpload)))
                        if (!selectedCodes.ContainsKey(code)) 
                            selectedCodes.Add(code, info);
                }
            }
            int totFacilities = selectedCodes.Count;
            bool exceptionLogged = false;

            string[] codeList = new string[selectedCodes.Count];
            selectedCodes.Keys.CopyTo(codeList, 0);
            // Separate logs per ALC apply only when splitting is enabled and more than one code is
            // selected.
            IsMultiImportLogMode = _enableImportLogSplitting && (selectedCodes.Count > 1);
            for (int iLoad = 0; iLoad < selectedCodes.Count; iLoad++)
            {
                string sPharmAlcCode = codeList[iLoad];
                //Go get ALC data since we may need start UtcTime for import process
                AssistedLivingCenter alcData = UploadSupportDataCache.GetALC(selectedCodes[sPharmAlcCode].Id);
                _alc = alcData;
                _currentAlc = alcData.GetALCGuid();

                //Progress bar pos calc
                int taskProgress = iLoad * 100 / (totFacilities);
                int percentSpan = 100 / totFacilities;
                // Priming providers are asked to pre-query data before each facility is processed.
                if (_provider is IPrimingDataProvider) 
                    PreQueryFacilityData(selectedCodes, codeList, iLoad);
                try
                {
                    FireProgressEvent("ProcessAllFacilities() - Facility=" + alcData.Name, iLoad, totFacilities, taskProgress);
                    OnStartFacilityUpload(alcData.Name);
                    // This gets data for specified facility and saves it
                    ProcessFacility(alcData, sPharmAlcCode, 0, taskProgress, percentSpan);
                    OnFinishFacilityUpload(alcData.Name);
                }
                catch (Exception exc)
                {
                    // Only the first exception of the batch is logged; later ones are swallowed
                    // and the loop moves on to the next code.
                    if (!exceptionLogged)
                    {
                        ExceptionLoggingCommand.LogException(exc, Thread.CurrentThread);
                        exceptionLogged = true;
                    }
                }
            }
            // Progress is forced to 100 even if some facilities failed.
            FireProgressEvent("Facility Update Complete!", totFacilities, totFacilities, 100);

            OnFinishSynchronize(totFacilities);
        }
        #endregion
    }
}
