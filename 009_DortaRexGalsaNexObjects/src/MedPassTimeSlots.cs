/*
 * Editable list of time slots for one assisted living center, for a single slot group. Factories
 * load it through the data portal, filtered by center and group, or build a default set of four
 * med pass windows and save it. After loading, the center GUID is kept so that slots added later
 * through AddNewCore or GetOrCreateSlot belong to the same center. Lookups go by type, by GUID, or
 * by the time a moment falls within. The time lookup also stamps the matching slot's PassDate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable()]
    public class MedPassTimeSlots : Business.Base.BusinessListBase<MedPassTimeSlots, MedPassTimeSlot>
    {
        #region Private Fields
        /// <summary>
        /// Set by every factory. AddNewCore depends on it to tag new children with their center.
        /// </summary>
        private Guid _alcGUID;
        #endregion


        #region Methods

        /// <summary>
        /// Returns the slot for current time as specified on device.
        /// </summary>
        public MedPassTimeSlot FindSlotForCurrentTime(TimeSlotGroup group)
        {
            // Uses the device clock, DateTime.Now, rather than a server time.
            return FindSlotForTime(DateTime.Now, group, Items);
        }

        /// <summary>
        /// Finds the slot that the dateTime is contained within.
        /// </summary>
        public MedPassTimeSlot FindSlotForTime(DateTime dateTime, TimeSlotGroup group)
        {
            return FindSlotForTime(dateTime, group, Items);
        }

        /// <summary>
        /// Each window is anchored on dateTime's own day. It begins at the slot's start time on
        /// that day, and it ends at the end time on that day, or on the next day for a slot that
        /// crosses midnight. The moment is cut down to a whole second, and both bounds are
        /// inclusive. For example, 3:29:59.600 PM becomes 3:29:59 PM, which still falls in a
        /// 10:30:00 AM to 3:29:59 PM slot. The check compares the stored GroupType, not PassGroup.
        /// The first match in list order wins, and its PassDate is set to the day. Null means no
        /// slot matched.
        /// </summary>
        public static MedPassTimeSlot FindSlotForTime(DateTime dateTime, TimeSlotGroup group, IEnumerable<MedPassTimeSlot> items)
        {
            var date = dateTime.Date;
            var wholeSecond = dateTime.AddTicks(-(dateTime.Ticks % TimeSpan.TicksPerSecond));
            var schedDateEndForSpanningMidnight = date.AddDays(1);
            foreach (MedPassTimeSlot slot in items)
            {
                DateRange<DateTime, DateTime> range;
                DateTime begin = date.Add(slot.StartTime.TimeOfDay);
                var end = slot.IsSpanningMidnightSlot ? schedDateEndForSpanningMidnight : date;
                end = end.Add(slot.EndTime.TimeOfDay);

                range = new DateRange<DateTime, DateTime>(begin, end);

                if (slot.GroupType == group)
                {
                    if (wholeSecond <= range.End && wholeSecond >= range.Begin)
                    {
                        slot.PassDate = date;
                        return slot;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first slot of that type, or null if there is none.
        /// </summary>
        public MedPassTimeSlot GetSlot(TimeSlotType type)
        {
            foreach (MedPassTimeSlot slot in Items)
            {
                if (slot.MedPassType == type)
                    return slot;
            }
            return null;
        }

        /// <summary>
        /// A linear search of the list, returning null if no slot has that GUID.
        /// </summary>
        public MedPassTimeSlot GetSlot(Guid slotGuid)
        {
            foreach (MedPassTimeSlot slot in Items)
            {
                if (slot.GUID == slotGuid)
                    return slot;
            }
            return null;
        }

        /// <summary>
        /// adds new item, requires a save for the record to be added.
        /// </summary>
        protected override object AddNewCore()
        {
            // Every new child takes the list's center GUID, so this depends on a factory having
            // set _alcGUID.
            MedPassTimeSlot newPassTypeTime = MedPassTimeSlot.CreateChild(_alcGUID);
            base.Add(newPassTypeTime); 

            return newPassTypeTime;
        }

        /// <summary>
        /// Reuses the first slot of that type when one exists. Otherwise it adds one with the given
        /// defaults, and only the time of day of those defaults is kept. A new slot has no
        /// DisplayName, so it stays invalid until one is set.
        /// </summary>
        public MedPassTimeSlot GetOrCreateSlot(TimeSlotType type, TimeSlotGroup group, TimeSpan defaultStart, TimeSpan defaultEnd)
        {
            var slot = GetSlot(type);
            if (slot == null)
            {
                // The date part does not matter, because the StartTime and EndTime setters keep
                // only the time of day.
                var baseDate = new DateTime(1900, 1, 1);

                slot = (MedPassTimeSlot)AddNewCore();
                slot.MedPassType = type;
                slot.GroupType = group;
                slot.StartTime = baseDate.Add(defaultStart);
                slot.EndTime = baseDate.Add(defaultEnd);
            }

            return slot;
        }

        #endregion


        /// <summary>
        /// DateTime.Parse reads the time text, and the setters then drop the date it gives.
        /// </summary>
        private void AddTimeSlot(TimeSlotGroup group, TimeSlotType type, string displayName, string startTime, string endTime)
        {
            var slot = MedPassTimeSlot.CreateChild(_alcGUID);
            slot.MedPassType = type;
            slot.GroupType = group;
            slot.DisplayName = displayName;
            slot.StartTime = DateTime.Parse(startTime);
            slot.EndTime = DateTime.Parse(endTime);
            Add(slot);
        }

        #region Constructors
        /// <summary>
        /// Allows editing, adding and removing, which the list base uses for data binding.
        /// </summary>
        private MedPassTimeSlots()
        {
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Works the same as GetPass with the Shift group.
        /// </summary>
        public static MedPassTimeSlots GetShifts(Guid assistedLivingCenterGuid, bool fetchLocal)
        {
            MedPassTimeSlots col = DataPortal.Fetch<MedPassTimeSlots>(
                new ListCriteria(typeof(MedPassTimeSlots))
                {
                    PreferFetchLocal = fetchLocal,
                    Filter = ExtraFilter.And(
                        ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid),
                        ExtraFilter.Equals("PassTypeGroup", TimeSlotGroup.Shift.ToString())
                    )
                });
            col._alcGUID = assistedLivingCenterGuid;
            return col;
        }

        internal static MedPassTimeSlots GetPass(Guid assistedLivingCenterGuid, TimeSlotGroup group, bool fetchLocal)
        {
            MedPassTimeSlots col = DataPortal.Fetch<MedPassTimeSlots>(
                new ListCriteria(typeof(MedPassTimeSlots))
                {
                    PreferFetchLocal = fetchLocal,
                    Filter = ExtraFilter.And(
                        ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid),
                        ExtraFilter.Equals("PassTypeGroup", group.ToString())
                    )
                });
            col._alcGUID = assistedLivingCenterGuid;
            return col;
        }

        /// <summary>
        /// Four windows cover the whole day. Each window ends one second before the next one
        /// starts, for example 10:29:59 AM and then 10:30:00 AM, and FindSlotForTime's cut to whole
        /// seconds keeps every moment inside some window. The method returns the result of Save,
        /// not the unsaved list.
        /// </summary>
        internal static MedPassTimeSlots CreateDefault(Guid assistedLivingCenterGUID, TimeSlotGroup group)
        {
            var col = new MedPassTimeSlots { _alcGUID = assistedLivingCenterGUID };
            col.AddTimeSlot(group, TimeSlotType.AM, "AM", "12:00:00 AM", "10:29:59 AM");
            col.AddTimeSlot(group, TimeSlotType.NOON, "NOON", "10:30:00 AM", "3:29:59 PM");
            col.AddTimeSlot(group, TimeSlotType.PM, "PM", "3:30:00 PM", "6:59:59 PM");
            col.AddTimeSlot(group, TimeSlotType.HS, "NIGHT", "7:00:00 PM", "11:59:59 PM");
            return col.Save();
        }

        #endregion


        /// <summary>
        /// Carries the center GUID, so lists that cross the data portal can still add children for
        /// the right center.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
        }
    }
}
