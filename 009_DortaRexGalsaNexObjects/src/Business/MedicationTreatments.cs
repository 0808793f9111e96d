/*
 * Fetches medication treatments through the data portal, using a PatientGuid filter. The
 * single-patient factory asks for non-lazy initialisation. The patient-list factory asks for lazy
 * initialisation and uses only the patients that are enabled for upload. The fetch hands the
 * criteria's LazyInit flag to each treatment's Init before adding the treatment.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business
{
	[Serializable]
	public class MedicationTreatments : MobileList<MedicationTreatment>
    {
        #region Factory Methods

        private MedicationTreatments()
        { /* require use of factory methods */ }


        public static MedicationTreatments Get(Guid patientGuid)
        {
            return DataPortal.Fetch<MedicationTreatments>(new LazyListCriteria(typeof(MedicationTreatments), false) { Filter = ExtraFilter.In("PatientGuid", new List<Guid>() { patientGuid }) });
        }

        public static MedicationTreatments Get(Patients patientList)
        {
            // Uses the upload-filtered guid list, so patients with UploadEnabled false are left
            // out.
            return DataPortal.Fetch<MedicationTreatments>(new LazyListCriteria(typeof(MedicationTreatments), true) { Filter = ExtraFilter.In("PatientGuid", patientList.GetPatientGuidListForUpload()) });
        }

        protected void DataPortal_Fetch(object criteria)
        {
            LazyListCriteria tCriteria = (LazyListCriteria)criteria;
            // Each result is initialised with the criteria's LazyInit before Add, so items enter
            // the list already initialised.
            foreach (MedicationTreatment controlledMedTreatment in Treatments.QueryDatabase(tCriteria))
            {
                controlledMedTreatment.Init(tCriteria.LazyInit);
                Add(controlledMedTreatment);
            }
        }
        #endregion
    }
}
