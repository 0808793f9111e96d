/*
 * Editable list of custom units of measure for one assisted living center. It is loaded through
 * the data portal filtered by center, and it keeps the center GUID so that units added through Add
 * or AddNewCore are created as children of the same center.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable()]
    public class UnitOfMeasures : Business.Base.BusinessListBase<UnitOfMeasures, UnitOfMeasure>
    {
        #region Private Fields
        private Guid _alcGUID;
        #endregion

        /// <summary>
        /// Returns the new unit after it has been added to the list.
        /// </summary>
        public UnitOfMeasure Add()
        {
            return AddNewCore() as UnitOfMeasure;
        }

        protected override object AddNewCore()
        {
            // Needs _alcGUID, which only the Get factory sets.
            UnitOfMeasure newUnitOfMeasure = UnitOfMeasure.CreateChild(_alcGUID);
            base.Add(newUnitOfMeasure);
            return newUnitOfMeasure;
        }

        #region Constructors

        private UnitOfMeasures()
        {
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Returns every unit stored for the center, in the order the fetch returns them.
        /// </summary>
        public static UnitOfMeasures Get(Guid assistedLivingCenterGuid)
        {
            UnitOfMeasures col = DataPortal.Fetch<UnitOfMeasures>(
                new ListCriteria(typeof(UnitOfMeasures))
                {
                    Filter = ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid),
                });
            col._alcGUID = assistedLivingCenterGuid;
            return col;
        }

        #endregion

        /// <summary>
        /// Keeps the center GUID through mobile serialization, so later additions still carry the
        /// right center.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
        }
    }
}
