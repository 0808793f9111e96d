/*
 * Holds the ReceivedMedFlag children of one assisted living center, loaded by Get through
 * DataPortal with a filter on that center's guid and sorted by Number ascending. Get stores the
 * guid in alcGuid afterwards, and each item added through Add, AddWithTitle or AddNewCore is
 * created with that guid. RegisterState carries the guid through mobile serialization, so items
 * added after a round trip still get it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable]
    public class ReceivedMedFlags : BusinessListBase<ReceivedMedFlags, ReceivedMedFlag>
    {
        private Guid alcGuid;

        #region Properties


        public ReceivedMedFlag this[string text]
        {
            // Linear search by exact Description: returns the first match when descriptions
            // repeat, and null when none matches.
            get { return this.FirstOrDefault(item => { return item.Description == text; }); }
        }
        #endregion

        #region Factory Methods

        private ReceivedMedFlags()
        {
            this.AllowEdit = true;
            this.AllowNew = true;
            this.AllowRemove = true;
        }

        internal static ReceivedMedFlags Get(Guid assistedLivingCenterGuid)
        {
            var lc = new ListCriteria(typeof(ReceivedMedFlags))
            {
                Sorting = Core.Sql.Filtration.ExtraFilter.SortBy(Core.Sql.Filtration.Columns.Number, Core.Sql.Filtration.SortOrder.Ascending),
                Filter = Core.Sql.Filtration.ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid)
            };
            var result = DataPortal.Fetch<ReceivedMedFlags>(lc);

            // Set after the fetch, so the guid is in place before any item is added.
            result.alcGuid = assistedLivingCenterGuid;

            return result;
        }

        #endregion

        public ReceivedMedFlag Add(int number, string description)
        {
            var item = (ReceivedMedFlag)this.AddNewCore();

            item.Number = number;
            item.Description = description;

            return item;
        }

        public ReceivedMedFlag AddWithTitle(string text)
        {
            var item = (ReceivedMedFlag)AddNewCore();

            item.Description = text;

            return item;
        }

        protected override object AddNewCore()
        {
            // Creates the child with the stored center guid and appends it to this list; both
            // public add methods rely on this before they set their own values.
            var item = ReceivedMedFlag.CreateChild(this.alcGuid);
            Add(item);

            return item;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "alcGuid", ref this.alcGuid, getState);
        }
    }
}
