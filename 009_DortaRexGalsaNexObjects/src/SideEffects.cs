/*
 * Holds the side effects of one facility, fetched in ascending Number order and filtered by that
 * facility's GUID. The list remembers the GUID and stamps it onto each item it creates.
 */
using System;
using System.Runtime.Serialization;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable]
    public class SideEffects : BusinessListBase<SideEffects, SideEffect>
    {
        private Guid _alcGUID;

        /// <summary>
        /// Neither add method checks for an existing number or description, so duplicates are
        /// accepted; both go through AddNewCore and set fields after the item is already in the
        /// list.
        /// </summary>
        public SideEffect AddWithTitle(string text)
        {
            var sideEffect = (SideEffect)AddNewCore();
            sideEffect.Description = text;
            return sideEffect;
        }

        public SideEffect Add(int number, string description)
        {
            var sideEffect = (SideEffect)AddNewCore();
            sideEffect.Number = number;
            sideEffect.Description = description;
            return sideEffect;
        }

        protected override object AddNewCore()
        {
            var item = SideEffect.CreateChild(_alcGUID);
            Add(item);
            return item;
        }

        /// <summary>
        /// Matches Description exactly and case-sensitively, returning the first match or null.
        /// </summary>
        public new SideEffect this[string text]
        {
            get
            {
                foreach (SideEffect items in this)
                {
                    if (items.Description == text)
                        return items;
                }

                return null;
            }
        }

        private SideEffects()
        {
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }

        internal static SideEffects Get(Guid assistedLivingCenterGuid)
        {
            var list = DataPortal.Fetch<SideEffects>(new ListCriteria(typeof(SideEffects))
            {
                Sorting = ExtraFilter.SortBy(Columns.C_Number, SortOrder.Ascending),
                Filter = ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid)
            });
            // Set after the fetch, so it is only available once Get returns; RegisterState keeps
            // it across serialization.
            list._alcGUID = assistedLivingCenterGuid;
            return list;
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_alcGUID), ref _alcGUID, getState);
        }
    }
}
