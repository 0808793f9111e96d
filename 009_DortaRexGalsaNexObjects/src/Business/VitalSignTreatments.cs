/*
 * Loads the vital sign treatments for one patient or for a patient list through DataPortal, which
 * calls DataPortal_Fetch with a LazyListCriteria filtered on PatientGuid.
 */
using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DataResource = System.Resources.ResourceManager;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    public class VitalSignTreatments : MobileList<VitalSignTreatment>
    {
        #region Constructors
        private VitalSignTreatments() { }
        #endregion

        #region Factory Methods

        public static VitalSignTreatments Get(Guid patientGuid)
        {
            // The single Guid goes into a one-element list so that the In filter matches that one
            // patient; lazy init is off here.
            LazyListCriteria criteria = new LazyListCriteria(typeof(VitalSignTreatments), false)
            {
                Filter = ExtraFilter.In("PatientGuid", new System.Collections.Generic.List<Guid> { patientGuid })
            };
            return DataPortal.Fetch<VitalSignTreatments>(criteria);
        }

        public static VitalSignTreatments Get(Patients patientList)
        {
            // The patient Guids come from GetPatientGuidListForUpload, and lazy init is on.
            LazyListCriteria criteria = new LazyListCriteria(typeof(VitalSignTreatment), true)
            {
                Filter = ExtraFilter.In("PatientGuid", patientList.GetPatientGuidListForUpload())
            };
            return DataPortal.Fetch<VitalSignTreatments>(criteria);
        }

        #endregion

        #region Data Access

        protected void DataPortal_Fetch(object criteria)
        {
            LazyListCriteria crit = (LazyListCriteria)criteria;
            foreach (VitalSignTreatment item in Treatments.QueryDatabase(crit))
            {
                // Each item is initialised with the criteria's LazyInit flag before it is added to
                // the list.
                item.Init(crit.LazyInit);
                Add(item);
            }

        }
        #endregion
    }

}
