/*
 * Loads the components of one lab result through the data portal, matching the PatientLabResultId
 * column against the given key by equality. RegisterState adds no fields beyond the base list
 * state, so the list carries only its items and base bookkeeping.
 */
using System;

using NHibernate.Mapping.Attributes;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects.Business {
    [Serializable]
    public class PatientLabResultComponentList : BusinessListBase<PatientLabResultComponentList, PatientLabResultComponent> {

        #region Factory Methods

        public static PatientLabResultComponentList GetForPatientLabResult(Guid patientLabResultId) {
            return DataPortal.Fetch<PatientLabResultComponentList>(new ListCriteria(typeof(PatientLabResultComponentList)) {
                Filter = ExtraFilter.Equals("PatientLabResultId", patientLabResultId)
            });
        }

        #endregion

        #region Serialization

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false) {
            base.RegisterState(info, getState);
        }

        #endregion
    }
}
