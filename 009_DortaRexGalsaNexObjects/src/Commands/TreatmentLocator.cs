/*
 * Pairs a loaded Treatment with the FoundBy text from one data-reader row. The public constructor
 * reads TreatmentGuid, OrderTypeCode and FoundBy from the reader's current row and loads the
 * treatment by its guid, choosing the type from the order code. RegisterState carries the
 * treatment and FoundBy with the object.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class TreatmentLocator : MobileObject
    {
        #region Data Members

        private Treatment _treatment;
        private string _foundBy;

        #endregion

        #region Constructors

        private TreatmentLocator()
        {
        }

        // read datareader to make object
        public TreatmentLocator(SafeDataReader dr)
        {
            var guid = dr.GetGuid("TreatmentGuid");
            var templateType = dr.GetString("OrderTypeCode");
            FoundBy = dr.GetString("FoundBy");
            // Code "M" loads a MedicationTreatment and "T" a plain Treatment; null or any other
            // code leaves Treatment null, while FoundBy is still set.
            if (templateType != null)
            {
                if (templateType == "M")
                {
                    Treatment = Treatment.Get<MedicationTreatment>(guid);
                    return;
                }
                else if (templateType == "T")
                {
                    Treatment = Treatment.Get<Treatment>(guid);
                }
            }
        }

        #endregion

        #region Properties

        public Treatment Treatment
        {
            get { return _treatment; }
            set { _treatment = value; }
        }

        public string FoundBy
        {
            get { return _foundBy; }
            set { _foundBy = value; }
        }

        #endregion

        #region Override Methods

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // The string keys pair each field with its stored value, so storing and restoring must
            // use the same keys.
            GetOrSet(info, "_treatment", ref _treatment, getState);
            GetOrSet(info, "_foundBy", ref _foundBy, getState);
        }

        #endregion
    }
}
