/*
 * Editable list of treatment exceptions for one assisted living center. It is loaded through the
 * data portal filtered by center and sorted by priority, and it keeps the center GUID so that new
 * children added through Add or AddNewCore belong to that center.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable()]
    public class TreatmentExceptions : Business.Base.BusinessListBase<TreatmentExceptions, TreatmentException>
    {
        #region Private Fields
        private Guid _alcGUID;
        #endregion


        /// <summary>
        /// The public way to add an item. It returns the new child, already in the list.
        /// </summary>
        public TreatmentException Add()
        {
			return AddNewCore() as TreatmentException;
        }

        protected override object AddNewCore()
        {
            // Needs _alcGUID, which only the Get factory sets before returning.
            TreatmentException newTreatmentException = TreatmentException.CreateChild(_alcGUID);
            base.Add(newTreatmentException);
            return newTreatmentException;
        }

        #region Constructors
        private TreatmentExceptions()
        {
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Rows come back in ascending priority order, so the list order follows priority until
        /// items are added or moved.
        /// </summary>
        internal static TreatmentExceptions Get(Guid assistedLivingCenterGuid)
        {
            TreatmentExceptions col = DataPortal.Fetch<TreatmentExceptions>(
                new ListCriteria(typeof(TreatmentExceptions))
                {
                    Filter = ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid),
                    Sorting = ExtraFilter.SortBy(Columns.Priority, SortOrder.Ascending)
                });
            col._alcGUID = assistedLivingCenterGuid;
            return col;
        }

        #endregion


        /// <summary>
        /// Carries the center GUID through mobile serialization, so additions after a transfer
        /// still get the right center.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
        }
    }
}
