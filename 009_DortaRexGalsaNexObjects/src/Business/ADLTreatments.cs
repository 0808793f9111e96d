/*
 * Loads the ADL treatments for one patient, or for a set of patients, within an assisted living
 * centre. Both Get overloads build an ADLTreatmentListCriteria whose Filter restricts PatientGuid,
 * then pass it to DataPortal.Fetch, which reaches DataPortal_Fetch. That method queries the
 * treatments and looks up the centre's ADL category templates. When a patient is named, it loads
 * that patient's suspensions once. It then initializes each treatment and adds it to the list. The
 * nested criteria class carries the centre, the patient and a client timestamp, and registers them
 * for mobile serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Sql;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    public class ADLTreatments : MobileList<ADLTreatment>
    {
        #region Constructor(s)
        /// <summary>
        /// Prevents direct construction.  Use static methods to retrieve instance of this class that is initialized as per CSLA .NET requirements.
        /// </summary>
        private ADLTreatments() { }
        #endregion

        #region Static Methods
        /// <summary>
        /// The single-patient overload passes lazyInit false and sets PatientGuid on the criteria,
        /// so the fetch also loads that patient's suspensions.
        /// </summary>
        public static ADLTreatments Get(Guid patientGuid, Guid alcGuid)
        {
            var criteria = new ADLTreatmentListCriteria(false, alcGuid, patientGuid)
            {
                Filter = ExtraFilter.In(nameof(ADLTreatment.PatientGuid), new List<Guid> { patientGuid })
            };
            return DataPortal.Fetch<ADLTreatments>(criteria);
        }

        /// <summary>
        /// The patient-list overload passes lazyInit true and leaves PatientGuid null, so no
        /// suspensions are fetched. The filter uses whatever guids GetPatientGuidListForUpload
        /// returns.
        /// </summary>
        public static ADLTreatments Get(Patients patientList, Guid alcGuid)
        {
            var criteria = new ADLTreatmentListCriteria(true, alcGuid)
            {
                Filter = ExtraFilter.In(nameof(ADLTreatment.PatientGuid), patientList.GetPatientGuidListForUpload())
            };
            return DataPortal.Fetch<ADLTreatments>(criteria);
        }

        /// <summary>
        /// Fetch the ADL treatments matching the criteria.
        /// </summary>
        protected void DataPortal_Fetch(object criteria)
        {
            // A criteria object of any other type makes this cast throw InvalidCastException.
            var crit = (ADLTreatmentListCriteria)criteria;

            var treatments = Treatments.QueryDatabase(crit);
            // When the query returns nothing, the list stays empty and neither templates nor
            // suspensions are requested.
            if (treatments.Count > 0)
            {
                // A null centre guid is passed to the template lookup as Guid.Empty.
                var adlTemplates = OrderTemplateCategories.Get(crit.AssistedLivingCenterGuid ?? Guid.Empty, OrderTemplateCategoryGroup.ADL);

                TreatmentSuspensions cachedSuspensions = null;
                // Suspensions are fetched at most once per call and shared by every treatment in
                // the loop. The lookup uses the Med cart group and the client time, falling back
                // to the current time if that is null.
                if (crit.PatientGuid.HasValue && crit.PatientGuid != Guid.Empty)
                    cachedSuspensions = DataPortal.Fetch<TreatmentSuspensions>(new TreatmentSuspensions.SuspensionListCriteria(crit.PatientGuid.Value, null, Facility.CartGroup.Med, null, null, crit.ClientDateTime ?? DateTime.Now, true));

                foreach (ADLTreatment treatment in treatments)
                {
                    // category is null when no template has the treatment's CategoryGUID, and it
                    // is passed to Init as null.
                    var category = adlTemplates.FirstOrDefault(c => c.GUID == treatment.CategoryGUID);
                    // Each treatment receives the shared suspension list, which is null for
                    // multi-patient fetches.
                    treatment.InitSuspension(cachedSuspensions, true);
                    treatment.Init(crit.LazyInit, category);
                    this.Add(treatment);
                }
            }
        }
        #endregion

        [Serializable]
        public class ADLTreatmentListCriteria : LazyListCriteria
        {
            private Guid? _assistedLivingCenterGuid;
            private DateTime? _clientDateTime;
            private Guid? _patientGuid;

            /// <summary>
            /// Prevents direct construction.  Use static methods to retrieve instance of this class that is initialized as per CSLA .NET requirements.
            /// </summary>
            private ADLTreatmentListCriteria() { }

            /// <summary>
            /// _clientDateTime is captured when the criteria is constructed on the calling side.
            /// The fetch therefore substitutes DateTime.Now only if the value arrives null.
            /// </summary>
            public ADLTreatmentListCriteria(bool lazyInit, Guid? assistedLivingCenterGuid, Guid? patientGuid = null) : base(typeof(ADLTreatments), lazyInit)
            {
                _assistedLivingCenterGuid = assistedLivingCenterGuid;
                _patientGuid = patientGuid;
                _clientDateTime = DateTime.Now;
            }

            public Guid? AssistedLivingCenterGuid => _assistedLivingCenterGuid;

            public DateTime? ClientDateTime => _clientDateTime;

            public Guid? PatientGuid => _patientGuid;

            #region Data Access & Database
            /// <summary>
            /// Each field is registered under its nameof name, so both ends of the serialization
            /// must use the same field names.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, nameof(_assistedLivingCenterGuid), ref _assistedLivingCenterGuid, getState);
                GetOrSet(info, nameof(_clientDateTime), ref _clientDateTime, getState);
                GetOrSet(info, nameof(_patientGuid), ref _patientGuid, getState);
            }
            #endregion
        }
    }
}
