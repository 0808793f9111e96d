/*
 * Holds the interventions of one assisted living center, fetched sorted by category and filtered
 * by that center's GUID. Get remembers the GUID in _alcGUID, AddNewCore stamps it on each new
 * child, and RegisterState carries it through mobile serialization so items added later still
 * belong to the same center. Add is the checked entry point: it rejects empty codes and codes that
 * duplicate an existing one ignoring case, before anything is created.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable]
    public class Interventions : BusinessListBase<Interventions, Intervention>
    {
        private Guid _alcGUID;

        public Intervention Add(string code, string description, bool isMed, bool prompt)
        {
            if (string.IsNullOrEmpty(code))
                throw new ArgumentException("You must specify a code for this intervention.", nameof(code));

            // Runs before AddNewCore so a rejected code leaves the list unchanged; 'ABC' and 'abc'
            // count as the same code.
            if (GetByCode(code) != null)
                throw new InformationalException("Code '" + code + "' already exists in the list.");

            var med = (Intervention)AddNewCore();
            med.Code = code;
            med.Description = description;
            med.IsMed = isMed;
            med.Prompt = prompt;
                
            return med;
        }

        public Intervention GetByCode(string code)
        {
            // A null code becomes empty, so it can only match an item whose Code is the empty
            // string, never one whose Code is null.
            code = code ?? "";

            foreach (Intervention item in this)
            {
                if (code.Equals(item.Code, StringComparison.CurrentCultureIgnoreCase))
                    return item;
            }

            return null;
        }

        protected override object AddNewCore()
        {
            var item = Intervention.CreateChild(_alcGUID);
            Add(item);
            return item;
        }

        /// <summary>
        /// Looks up by Description, not Code, with an exact case-sensitive comparison, and returns
        /// the first match or null.
        /// </summary>
        public new Intervention this[string text]
        {
            get
            {
                foreach (Intervention items in this)
                {
                    if (items.Description == text)
                        return items;
                }
                return null;
            }
        }

        private Interventions()
        {
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }

        internal static Interventions Get(Guid assistedLivingCenterGuid)
        {
            var list = DataPortal.Fetch<Interventions>(new ListCriteria(typeof(Interventions))
            {
                Sorting = ExtraFilter.SortBy(Columns.C_Category, SortOrder.Ascending),
                Filter = ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid)
            });
            list._alcGUID = assistedLivingCenterGuid;
            return list;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_alcGUID), ref _alcGUID, getState);
        }
    }
}
