/*
 * Holds one persisted snooze or dismissal of a treatment reminder, keyed by a reminder id and
 * optionally linked to an assisted living center. NHibernate maps the private fields directly to
 * tblTreatmentReminderSnooze by field access, with a comb-generated Guid id and an integer version
 * column for optimistic concurrency. Property setters route every change through SetPropertyValue.
 * NewRemindTime derives the next reminder moment from the stored start and snooze span. Instances
 * come from CreateChild, and RegisterState copies each mapped field to or from the mobile
 * serialization state.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects.Business
{
    ///<summary>
    ///Child object for TreatmentReminderSnoozes.TreatmentReminderSnooze
    ///</summary>
    [System.Serializable]
    [OfflineClass(CanUpdate = true, CanCreate = true, CanFetch = true, PreferSaveLocal = true, PreferFetchLocal = true)]
    [global::NHibernate.Mapping.Attributes.Class(0, Table = "tblTreatmentReminderSnooze", Lazy = false, SelectBeforeUpdate = true)]
    public class TreatmentReminderSnooze : BusinessBase<TreatmentReminderSnooze>
    {
        #region DATABASE

        //* Storage Fields
        [global::NHibernate.Mapping.Attributes.Id(Access = "field", Name = "_GUID", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [global::NHibernate.Mapping.Attributes.Generator(1, Class = "guid.comb")]
        private Guid _GUID;
        [global::NHibernate.Mapping.Attributes.Version(Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32")]
        private int _recordVersion;
        [global::NHibernate.Mapping.Attributes.Property(Column = "ReminderUniqueId", Type = "String", Access = "field", Length = 250)]
        private string _reminderUniqueId = string.Empty;
        [global::NHibernate.Mapping.Attributes.Property(Column = "RemindFrom", Type = "DateTime", Access = "field")]
        private DateTime _remindFromDate = DateTime.MaxValue;
        [global::NHibernate.Mapping.Attributes.Property(Column = "TimeToSnooze", Type = "TimeSpan", Access = "field")]
        private TimeSpan _timeToSnooze;
        [global::NHibernate.Mapping.Attributes.Property(Column = "DismissReminder", Type = "String", Access = "field", Length = 1)]
        private string _dismiss_char = "N";
        [global::NHibernate.Mapping.Attributes.Property(Column = "AssistedLivingCenterGUID", Type = "Guid", Access = "field")]
        private Guid? _alcGUID;
        #endregion

        #region Constructors
        /// <summary>
        /// I prefer NOT having a default public inherited constructor
        /// </summary>
        protected TreatmentReminderSnooze()
        { /* Require use of factories */ }
        #endregion

        #region Construction methods

        public string ReminderUniqueId
        {
            get
            {
                return _reminderUniqueId;
            }

            set
            {
                SetPropertyValue(ref _reminderUniqueId, value, "ReminderUniqueId", false);
            }
        }

        public DateTime RemindFromDate
        {
            get
            {
                return _remindFromDate;
            }

            set
            {
                SetPropertyValue(ref _remindFromDate, value, "RemindFromDate");
            }
        }

        /// <summary>
        /// Time value to snooze Reminder
        /// </summary>
        public TimeSpan TimeToSnooze
        {
            get
            {
                return _timeToSnooze;
            }

            set
            {
                SetPropertyValue(ref _timeToSnooze, value, "TimeToSnooze");
            }


        }

        /// <summary>
        /// True means we don't snooze, but instead dismiss the reminder
        /// </summary>
        public bool Dismiss
        {
            get
            {
                // Only the exact string "Y" reads as true; "N", null or any other stored character
                // reads as false.
                return GetPropertyValue_Fast(this._dismiss_char == "Y");
            }

            set
            {
                // Writing through the char field keeps the column value limited to "Y" or "N"
                // whenever the property is used.
                SetPropertyValue(ref _dismiss_char, value ? "Y" : "N", "Dismiss");
            }
        }

        /// <summary>
        /// DateTime.Max specifies disabled
        /// </summary>
        public DateTime NewRemindTime
        {
            get
            {
                // Dismissing wins over any snooze span, and the MaxValue check also keeps Add from
                // running past DateTime.MaxValue, which would throw. Example: a start of 9:00 with
                // a 15-minute TimeToSnooze yields 9:15, while the same values with Dismiss true
                // yield MaxValue.
                if (Dismiss || RemindFromDate == DateTime.MaxValue)
                    return DateTime.MaxValue;
                else
                    return RemindFromDate.Add(TimeToSnooze);
            }
        }

        public Guid? AssistedLivingCenterGUID
        {
            get
            {
                return GetPropertyValue_Fast(this._alcGUID);
            }
            set
            {
                SetPropertyValue(ref _alcGUID, value, "AssistedLivingCenterGUID", false);
            }
        }
        #endregion

        protected override object GetIdValue()
        {
            // The record Guid is the identity the collection's Guid indexer compares against, not
            // the reminder id.
            return _GUID;
        }

        protected override void AddBusinessRules()
        { /* none to add */ }

        internal static TreatmentReminderSnooze CreateChild()
        {
            // DataPortal_Create below does nothing, so the new object keeps its field
            // initializers: MaxValue start, zero snooze span and "N" for dismissal.
            var child = DataPortal.Create<TreatmentReminderSnooze>();
            // The object is flagged as a child so it is saved as part of its owning list rather
            // than on its own.
            child.MarkAsChild();
            return child;
        }

        #region service root CRUD

        protected override void DataPortal_Create()
        { /* pure child */ }

        #endregion


        #region Serialization

        /// <summary>
        /// The same list of calls serves both directions, chosen by getState, so every mapped field
        /// must appear here under a stable key; a field added to the class but not here would not
        /// be carried through this serialization.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_GUID", ref _GUID, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
            GetOrSet(info, "_reminderUniqueId", ref _reminderUniqueId, getState);
            GetOrSet(info, "_remindFromDate", ref _remindFromDate, getState);
            GetOrSet(info, "_timeToSnooze", ref _timeToSnooze, getState);
            GetOrSet(info, "_dismiss_char", ref _dismiss_char, getState);
            GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
        }

        #endregion

    }
}
