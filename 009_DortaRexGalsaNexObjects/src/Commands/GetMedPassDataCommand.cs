/*
 * Loads, in a single data-portal call, whichever parts of a patient's medication-pass data the
 * caller asks for through the MedPassParts flags. GetData stores the patient, slot, time window,
 * filter, days-back count and cart setting in a new command and executes it. DataPortal_Execute
 * fills only the result fields whose flag is set, with one extra case that loads the PRN list when
 * the current selections contain PRN items. RegisterState carries inputs and results alike, and
 * the read-only properties expose the results, which stay null for parts not requested.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;

namespace DortaRex.GalsaNex.Objects.Commands
{
    /// <summary>
    /// Provides a command to get the med pass data for a patient
    /// </summary>
    [Serializable]
    [OfflineClass(CanUpdate = true, PreferSaveLocal = true, IncrementCount = false)]
    public class GetMedPassDataCommand : CommandBase
    {
        /// <summary>
        /// Bit set of requested parts; callers combine values with |, for example PickList |
        /// Patient.
        /// </summary>
        private MedPassParts _partsEnum;

        private PickList _pickList;

        private PRNPickList _prnPickList;

        private TreatmentList_Signoffs _signoffs;

        private Patient _patient;

        private StandingOrders _standingOrders;

        /// <summary>
        /// Patient to get the data for
        /// </summary>
        private Guid _patientGuid;

        /// <summary>
        /// Start and end times for available treatments
        /// </summary>
        private DateTime _startTime, _endTime;
        private Guid _slotGUID;
        private PickList.TypeFilter _filter;
        /// <summary>
        /// Filled only when MedPassSelections is requested; its ContainsPRNItems also decides
        /// whether the PRN list is loaded.
        /// </summary>
        private MedPassSelectedItemList _selectionList;
        /// <summary>
        /// Always zero or positive, because GetData stores Math.Abs of the argument; for example -7
        /// is stored as 7.
        /// </summary>
        private int _dCDaysBack;
        private bool _altMedCartEnabled;

        /// <summary>
        /// Private CTOR requires use of factory method
        /// </summary>
        private GetMedPassDataCommand()
        { }

        /// <summary>
        /// Gets the medpass data information for the given parameters
        /// </summary>
        /// <returns></returns>
        public static GetMedPassDataCommand GetData(Guid patientGuid, 
                                                    MedPassParts parts, 
                                                    Guid slotGUID, 
                                                    DateTime startTime, 
                                                    DateTime endTime, 
                                                    PickList.TypeFilter filter,
                                                    int dcDaysBack,
                                                    bool altMedCartEnabled)
        {
            //save guids and forward to command at server
            var cmd = new GetMedPassDataCommand() { _patientGuid = patientGuid, _partsEnum = parts, _startTime = startTime, _endTime = endTime, _filter = filter, _slotGUID = slotGUID, _dCDaysBack = Math.Abs(dcDaysBack), _altMedCartEnabled = altMedCartEnabled};
            
            // Returns the instance that came back from the portal, which carries the filled result
            // fields.
            return DataPortal.Execute(cmd);
        }

        /// <summary>
        /// Each value is a distinct power of two so the parts can be combined into one value;
        /// PickList | Patient is 9.
        /// </summary>
        [Flags]public enum MedPassParts
        {
            PickList = 1,
            PRNPickList = 2, 
            Signoffs = 4,
            Patient = 8,
            StandingOrders = 16,
            MedPassSelections = 32
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_partsEnum), ref _partsEnum, getState);
            GetOrSet(info, nameof(_pickList), ref _pickList, getState);
            GetOrSet(info, nameof(_prnPickList), ref _prnPickList, getState);
            GetOrSet(info, nameof(_signoffs), ref _signoffs, getState);
            GetOrSet(info, nameof(_patient), ref _patient, getState);
            GetOrSet(info, nameof(_standingOrders), ref _standingOrders, getState);
            GetOrSet(info, nameof(_patientGuid), ref _patientGuid, getState);
            GetOrSet(info, nameof(_startTime), ref _startTime, getState);
            GetOrSet(info, nameof(_endTime), ref _endTime, getState);
            GetOrSet(info, nameof(_slotGUID), ref _slotGUID, getState);
            GetOrSet(info, nameof(_filter), ref _filter, getState);
            GetOrSet(info, nameof(_selectionList), ref _selectionList, getState);
            GetOrSet(info, nameof(_dCDaysBack), ref _dCDaysBack, getState);
            GetOrSet(info, nameof(_altMedCartEnabled), ref _altMedCartEnabled, getState);
        }


        /// <summary>
        /// In Execute, you must do the "work" of your command.
        /// </summary>
        /// <remarks>
        /// You have access to all the common data access and validation
        /// methods inherited from the CommandBase and PermanentBase
        /// base classes.
        /// </remarks>
        protected override void DataPortal_Execute()
        {
            bool alreadyGotPRN = false;

            // Masks the requested bits and compares with the flag; for parts 9, 9 & 1 is 1 so the
            // pick list loads, while 9 & 2 is 0 so that part is skipped.
            if ((_partsEnum & MedPassParts.PickList) == MedPassParts.PickList)
            {
                _pickList = PickList.GetForPatient(_patientGuid, _slotGUID, _altMedCartEnabled, _startTime, _endTime, _dCDaysBack, _filter);
            }

            // Must run before the PRN check below, since it can set alreadyGotPRN.
            if ((_partsEnum & MedPassParts.MedPassSelections) == MedPassParts.MedPassSelections)
            {
                _selectionList = MedPassSelectedItemList.GetCurrentForPatient(_patientGuid, _slotGUID, _startTime, true);
                if(_selectionList.ContainsPRNItems)
                    alreadyGotPRN = true;
            }

            // The PRN list loads when requested or when the selections hold PRN items; for parts
            // 32 with a PRN selection it loads even though bit 2 is not set.
            if (alreadyGotPRN || (_partsEnum & MedPassParts.PRNPickList) == MedPassParts.PRNPickList)
            {
                // Uses only the patient and days-back count, not the slot or the time window.
                _prnPickList = PRNPickList.Get(_patientGuid, _dCDaysBack);
            }

            if ((_partsEnum & MedPassParts.Patient) == MedPassParts.Patient)
            {
                _patient = Patient.Get(_patientGuid);
            }

            if ((_partsEnum & MedPassParts.Signoffs) == MedPassParts.Signoffs)
            {
                _signoffs = TreatmentList_Signoffs.Get(_patientGuid);
            }

            if ((_partsEnum & MedPassParts.StandingOrders) == MedPassParts.StandingOrders)
            {
                _standingOrders = StandingOrders.Get(_patientGuid, true);
            }
        }


        /// <summary>
        /// Gets the pick list
        /// </summary>
        public PickList PickListData
        {
            get { return _pickList; }
        }

        /// <summary>
        /// May be filled even when PRNPickList was not requested; see the selection check in
        /// DataPortal_Execute.
        /// </summary>
        public PRNPickList PRNData
        {
            get { return this._prnPickList; }
        }

        public TreatmentList_Signoffs Signoffs
        {
            get { return _signoffs; }
        }

        public Patient PatientData
        {
            get { return _patient; }
        }

        public StandingOrders StandingOrders
        {
            get { return this._standingOrders; }
        }
    }
}
