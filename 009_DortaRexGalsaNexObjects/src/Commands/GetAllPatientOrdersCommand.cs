using System;
using System.Runtime.Serialization;
using DortaRex.GalsaNex.Core;

namespace DortaRex.GalsaNex.Objects.Commands
{
    /// <summary>
    /// Returns all orders including ADL's, Treatments/MDS, and Standing Orders for a supplied patient
    /// </summary>
    [Serializable]
    public class GetAllPatientOrdersCommand : CommandBase
    {
        private Business.ADLTreatments _adls;
        private Guid _alcGuid;
        private Business.Treatments _allTreatments;
        private Business.Behaviors _behaviors;
        /// <summary>
        /// Chooses which set of collections is filled; the properties of the other set stay null.
        /// </summary>
        private bool _getAllAtOnce;
        private Business.MedicationTreatments _meds;
        private Guid _patientGuid;
        private Business.StandingOrders _standingOrders;
        private Business.PhysicalTreatments _treats;
        private Business.VitalSignTreatments _vitals;

        /// <summary>
        /// Gets the treatments taht represent all the orders
        /// </summary>
        /// <value>The orders.</value>
        public Business.Treatments AllTreatments
        {
            get { return _allTreatments; }
        }

        /// <summary>
        /// Gets the meds.
        /// </summary>
        /// <value>The meds.</value>
        public Business.MedicationTreatments Meds
        {
            get { return _meds; }
        }

        /// <summary>
        /// Gets the treatments.
        /// </summary>
        /// <value>The treatments.</value>
        public Business.PhysicalTreatments Treatments
        {
            get { return _treats; }
        }

        /// <summary>
        /// Gets the info orders.
        /// </summary>
        /// <value>The info orders.</value>
        public Business.StandingOrders InfoOrders
        {
            get { return _standingOrders; }
        }

        /// <summary>
        /// Gets the vitals.
        /// </summary>
        /// <value>The vitals.</value>
        public Business.VitalSignTreatments Vitals
        {
            get { return _vitals; }
        }

        /// <summary>
        /// Gets the behaviors.
        /// </summary>
        /// <value>The behaviors.</value>
        public Business.Behaviors Behaviors
        {
            get { return _behaviors; }
        }

        /// <summary>
        /// Gets the ad ls.
        /// </summary>
        /// <value>The ad ls.</value>
        public Business.ADLTreatments ADLs
        {
            get { return _adls; }
        }

        /// <summary>
        /// This is the method that should be called to get all orders for the supplied patient
        /// </summary>
        /// <param name="alcGuid"></param>
        /// <param name="patientGuid"></param>
        /// <returns></returns>
        public static GetAllPatientOrdersCommand GetData(Guid alcGuid, Guid patientGuid, bool getAtOnce)
        {
            //create new object
            var cmd = new GetAllPatientOrdersCommand();
            cmd._alcGuid = alcGuid;
            cmd._patientGuid = patientGuid;
            // Callers must read AllTreatments when getAtOnce is true, and Meds, Treatments, Vitals
            // and Behaviors when it is false.
            cmd._getAllAtOnce = getAtOnce;

            //call the data portal to execute the server DataPortal_Execute method
            return GalsaNex.Core.DataPortal.Execute(cmd);
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_adls), ref _adls, getState);
            GetOrSet(info, nameof(_alcGuid), ref _alcGuid, getState);
            GetOrSet(info, nameof(_allTreatments), ref _allTreatments, getState);
            GetOrSet(info, nameof(_behaviors), ref _behaviors, getState);
            GetOrSet(info, nameof(_getAllAtOnce), ref _getAllAtOnce, getState);
            GetOrSet(info, nameof(_meds), ref _meds, getState);
            GetOrSet(info, nameof(_patientGuid), ref _patientGuid, getState);
            GetOrSet(info, nameof(_standingOrders), ref _standingOrders, getState);
            GetOrSet(info, nameof(_treats), ref _treats, getState);
            GetOrSet(info, nameof(_vitals), ref _vitals, getState);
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
            //if we're gettign it all at once, the call the all at once treatment lists
            if (_getAllAtOnce)
            {
                // In this mode one combined treatment list replaces the separate medication,
                // physical and vital sign lists, and no behaviors are loaded.
                _allTreatments = Business.Treatments.Get(_patientGuid);
                _standingOrders = Business.StandingOrders.Get(_patientGuid);
                // Standing orders and ADLs are loaded in both modes; ADLs are the only lists that
                // also depend on the alc guid.
                _adls = Business.ADLTreatments.Get(_patientGuid, _alcGuid);
            }
            else
            {
                _meds = Business.MedicationTreatments.Get(_patientGuid);
                _treats = Business.PhysicalTreatments.Get(_patientGuid);
                _standingOrders = Business.StandingOrders.Get(_patientGuid);
                _vitals = Business.VitalSignTreatments.Get(_patientGuid);
                _adls = Business.ADLTreatments.Get(_patientGuid, _alcGuid);
                _behaviors = Business.Behaviors.Get(_patientGuid);
            }
        }
    }
}
