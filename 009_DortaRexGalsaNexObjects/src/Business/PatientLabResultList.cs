/*
 * Loads the lab results of one treatment through the data portal, matching the TreatmentGUID
 * column against the given key by equality. RegisterState only defers to the base list, so this
 * list serializes no state of its own beyond its items.
 */
using System;

using NHibernate.Mapping.Attributes;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects.Business {
    [Serializable]
    public class PatientLabResultList : BusinessListBase<PatientLabResultList, PatientLabResult> {

        #region Factory Methods

        public static PatientLabResultList GetForTreatment(Guid treatmentGuid) {
            return DataPortal.Fetch<PatientLabResultList>(new ListCriteria(typeof(PatientLabResultList)) {
                Filter = ExtraFilter.Equals("TreatmentGUID", treatmentGuid)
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
