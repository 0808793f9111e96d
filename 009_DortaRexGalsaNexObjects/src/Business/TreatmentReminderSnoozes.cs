/*
 * Keeps an editable child list of reminder snooze records. The Guid indexer scans the list for the
 * record whose id matches and returns null when none does. Add and AddNewCore create a child
 * through TreatmentReminderSnooze.CreateChild and append it with the list's own Add. Each Get
 * overload builds a ListCriteria with one filter — by reminder id, by center id, or by center id
 * and reminder start — sets PreferFetchLocal from its argument and fetches the list through
 * DataPortal.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects.Business
{
    ///<summary>
    ///Child collection for TreatmentReminderSnoozes.TreatmentReminderSnooze
    ///</summary>
    [System.Serializable]
    public class TreatmentReminderSnoozes : BusinessListBase<TreatmentReminderSnoozes, TreatmentReminderSnooze>
    {
        /// <summary>
        /// Used by the GUI for diplay binding and other judicious Calls
        /// </summary>
        public TreatmentReminderSnooze this[Guid treatmentGuid]
        {
            get
            {
                // A linear scan that returns the first match; the parameter is compared with each
                // item's record Guid, not with its center Guid.
                foreach (TreatmentReminderSnooze snoozeItem in this)
                    if (((IValmenexBusinessBase)snoozeItem).IdValue.Equals(treatmentGuid))
                        return snoozeItem;
                return null;
            }
        }

        public TreatmentReminderSnooze Add()
        {
            // AddNewCore returns object, so the cast restores the typed child for callers.
            return (TreatmentReminderSnooze)AddNewCore();
        }

        /// <summary>
        /// The new child is added through the list so it goes through InsertItem.
        /// </summary>
        protected override object AddNewCore()
        {
            var item = TreatmentReminderSnooze.CreateChild();
            this.Add(item);
            return item;
        }

        #region Construction methods
        /// <summary>
        /// Lists are obtained only through the Get factories; editing, adding and removing are all
        /// switched on here.
        /// </summary>
        private TreatmentReminderSnoozes()
        { this.AllowEdit = this.AllowNew = this.AllowRemove = true; }

        internal static TreatmentReminderSnoozes Get(string reminderUniqueId, bool preferLocal)
        {
            var crit = new ListCriteria(typeof(TreatmentReminderSnoozes));
            crit.PreferFetchLocal = preferLocal;
            crit.Filter = ExtraFilter.Equals<string>("ReminderUniqueId", reminderUniqueId);
            return DataPortal.Fetch<TreatmentReminderSnoozes>(crit);
        }
        internal static TreatmentReminderSnoozes Get(Guid alcGuid, bool preferLocal)
        {
            var crit = new ListCriteria(typeof(TreatmentReminderSnoozes));
            crit.PreferFetchLocal = preferLocal;
            crit.Filter = ExtraFilter.Equals<Guid>("AssistedLivingCenterGuid", alcGuid);
            return DataPortal.Fetch<TreatmentReminderSnoozes>(crit);
        }
        internal static TreatmentReminderSnoozes Get(Guid alcGuid, DateTime sinceDate, bool preferLocal)
        {
            var crit = new ListCriteria(typeof(TreatmentReminderSnoozes));
            crit.PreferFetchLocal = preferLocal;
            // Both conditions must hold: the center Guid must match and the RemindFrom column must
            // compare greater than sinceDate.
            crit.Filter = ExtraFilter.And(ExtraFilter.Equals<Guid>("AssistedLivingCenterGuid", alcGuid), ExtraFilter.GreaterThan("RemindFrom", sinceDate));
            return DataPortal.Fetch<TreatmentReminderSnoozes>(crit);
        }

        #endregion

        #region Serialization

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // The list keeps no fields of its own, so only the base state is registered.
            base.RegisterState(info, getState);
        }
        #endregion
    }
}
