/*
 * An editable list of PRNReason children for one assisted living center. Get fetches the rows for
 * that center, sorted by ascending SeqNo, and records the center key in _alcGUID. Add and
 * AddNewCore then stamp that key onto every new child. Save discards blank new entries before
 * calling the base save.
 */
namespace DortaRex.GalsaNex.Objects.Business
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DortaRex.GalsaNex.Core;
    using DortaRex.GalsaNex.Core.Serialization.Mobile;
    using DortaRex.GalsaNex.Core.Sql.Filtration;
    using DortaRex.GalsaNex.Objects.Business.Base;

    [Serializable]
    public class PRNReasons : BusinessListBase<PRNReasons, PRNReason>
    {
        /// <summary>
        /// This stays empty for a list built with the public constructor, so new children of such a
        /// list get an empty center key.
        /// </summary>
        private Guid _alcGUID = Guid.Empty;

        public PRNReason Add()
        {
            return (PRNReason)AddNewCore();
        }

        protected override object AddNewCore()
        {
            PRNReason prr = PRNReason.CreateChild(_alcGUID);
            this.Add(prr);

            return prr;
        }

        public override PRNReasons Save()
        {
            // The matches are copied into a separate List before removal, so the collection is not
            // changed while it is being enumerated. Only new items with a null or empty code are
            // dropped; existing rows with an empty code are still saved.
            foreach (var item in new List<PRNReason>(this.Where(x => x.IsNew && string.IsNullOrEmpty(x.ReasonCode))))
            {
                this.Remove(item);
            }

            return base.Save();
        }

        public PRNReasons()
        {
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }

        internal static PRNReasons Get(Guid assistedLivingCenterGuid)
        {
            var result = DataPortal.Fetch<PRNReasons>(new ListCriteria(typeof(PRNReasons))
            {
                Sorting = ExtraFilter.SortBy(Columns.SeqNo, SortOrder.Ascending),
                Filter = ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid)
            });

            // This is assigned after the fetch because the fetch criteria do not put the key onto
            // the list itself.
            result._alcGUID = assistedLivingCenterGuid;

            return result;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // The center key is serialized so that a copied list still stamps new children with
            // it.
            GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
        }
    }
}
