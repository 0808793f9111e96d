/*
 * Editable list of VitalSign children for one assisted living center. Get fetches the rows that
 * match the center guid, with no sort order requested, and keeps that guid so AddNew and
 * AddNewCore create each new sign under it.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable]
    public class VitalSigns : Business.Base.BusinessListBase<VitalSigns, VitalSign>
    {
        private Guid _alcGuid;

        #region Factory Methods

        protected override object AddNewCore()
        {
            var item = VitalSign.CreateChild(_alcGuid, true);
            this.Add(item);

            return item;
        }

        public VitalSign AddNew()
        {
            // Returns the item that AddNewCore created and appended, cast back to VitalSign.
            return this.AddNewCore() as VitalSign;
        }

        public VitalSigns()
        {
            this.AllowEdit = true;
            this.AllowNew = true;
            this.AllowRemove = true;
        }


        public static VitalSigns Get(Guid assistedLivingCenterGuid)
        {
            var result = DataPortal.Fetch<VitalSigns>(new ListCriteria(typeof(VitalSigns)) { Filter = Core.Sql.Filtration.ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid) });
            result._alcGuid = assistedLivingCenterGuid;

            return result;
        }

        #endregion

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            // Restores the center guid after mobile serialization, so later additions still go to
            // the same center.
            GetOrSet(info, "_alcGuid", ref this._alcGuid, getState);
        }
    }
}
