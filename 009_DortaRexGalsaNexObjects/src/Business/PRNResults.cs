/*
 * An editable list of PRNResult children for one assisted living center. Get loads that center's
 * rows in ascending SeqNo order and keeps the center key in _alcGUID. Add and AddNewCore use that
 * key for every new child. Save removes new entries whose result code is blank and then delegates
 * to the base save.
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
    public class PRNResults : BusinessListBase<PRNResults, PRNResult>
    {
        /// <summary>
        /// The key is empty for lists made through the public constructor, and new children of
        /// those lists inherit that empty key.
        /// </summary>
        private Guid _alcGUID = Guid.Empty;

        public PRNResult Add()
        {
            return (PRNResult)AddNewCore();
        }

        protected override object AddNewCore()
        {
            PRNResult prr = PRNResult.CreateChild(_alcGUID);
            this.Add(prr);

            return prr;
        }

        public override PRNResults Save()
        {
            // The selected items are first copied to a List so that Remove does not alter the
            // sequence being enumerated. Previously saved rows with an empty code are not removed.
            foreach (var item in new List<PRNResult>(this.Where(x => x.IsNew && string.IsNullOrEmpty(x.ResultCode))))
            {
                this.Remove(item);
            }

            return base.Save();
        }

        public PRNResults()
        {
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }

        internal static PRNResults Get(Guid assistedLivingCenterGuid)
        {
            var result = DataPortal.Fetch<PRNResults>(new ListCriteria(typeof(PRNResults))
            {
                Sorting = ExtraFilter.SortBy(Columns.SeqNo, SortOrder.Ascending),
                Filter = ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid)
            });

            // The fetch criteria carry no center key into the list, so the key is stored here
            // after loading.
            result._alcGUID = assistedLivingCenterGuid;

            return result;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // The center key is part of the serialized state, so a deserialized list keeps
            // stamping it onto new children.
            GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
        }
    }
}
