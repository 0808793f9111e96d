/*
 * Holds a query window: the period type, the moment it was prepared (Now) and an end point (Until)
 * computed from the type. Only PrepareResultPeriod creates one, and RegisterState carries the
 * three fields across serialization.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Core.Util;
using NHibernate.Mapping.ByCode;
using DortaRex.GalsaNex.Core.NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using NHibernate.SqlTypes;
using DortaRex.GalsaNex.Core.Data;
using NHibernate.Cfg.MappingSchema;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.ReadOnly.FacilityTasks;
using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Commands.FacilityTasks;

namespace DortaRex.GalsaNex.Objects.Business.FacilityTasks
{
    [Serializable]
    public class ResultPeriod : MobileObject
    {
        private QueryingPeriodType _periodType;
        private DateTime _now;
        private DateTime _until;

        public QueryingPeriodType PeriodType
        {
            get
            {
                return _periodType;
            }
            set
            {
                _periodType = value;
            }
        }

        public DateTime Now
        {
            get
            {
                return _now;
            }
            set
            {
                _now = value;
            }
        }

        public DateTime Until
        {
            get
            {
                return _until;
            }
            set
            {
                _until = value;
            }
        }

        private ResultPeriod()
        {
        }

        /// <summary>
        /// Until starts equal to Now, which the Now type keeps. Today gives the next midnight.
        /// Next3Days and Next7Days give midnight three or seven days after today's start, so today
        /// counts as the first day.
        /// </summary>
        public static ResultPeriod PrepareResultPeriod(QueryingPeriodType periodType)
        {
            var result = new ResultPeriod();

            result.PeriodType = periodType;
            result.Now = SystemTime.Now;
            result.Until = result.Now;
            switch (periodType)
            {
                case QueryingPeriodType.Today:
                    result.Until = SystemTime.Today.AddDays(1);
                    break;
                case QueryingPeriodType.Next3Days:
                    result.Until = SystemTime.Today.AddDays(3);
                    break;
                case QueryingPeriodType.Next7Days:
                    result.Until = SystemTime.Today.AddDays(7);
                    break;
                case QueryingPeriodType.CurrentShift:
                    // Only times of day are compared, so the first slot whose start and end
                    // enclose the current time becomes the shift.
                    var slots = MedPassTimeSlots.GetPass(EnvironmentInfo.CurrentFacility.OrganizationGUID, TimeSlotGroup.MedPass, true);
                    var timeSlot = default(MedPassTimeSlot);
                    foreach (var slot in slots)
                    {
                        if (slot.StartTime.TimeOfDay <= result.Now.TimeOfDay && slot.EndTime.TimeOfDay >= result.Now.TimeOfDay)
                        {
                            timeSlot = slot;
                            break;
                        }
                    }

                    var daysAdditor = 0;
                    // If no slot encloses now, the slots are sorted by end time and the earliest
                    // one ending at or after now is taken. If all have already ended, the
                    // earliest-ending slot is used for tomorrow. For example, with slots ending at
                    // 08:00 and 14:00 and the time now 15:00, Until becomes tomorrow 08:00.
                    if (timeSlot == null)
                    {
                        //Lets find next one^
                        var sortedMedPassList = slots.ToList();
                        sortedMedPassList.Sort((left, right) => left.EndTime.TimeOfDay.CompareTo(right.EndTime.TimeOfDay));
                        foreach (var passTime in sortedMedPassList)
                        {
                            if (passTime.EndTime.TimeOfDay >= result.Now.TimeOfDay)
                            {
                                timeSlot = passTime;
                                break;
                            }
                        }

                        if (timeSlot == null)
                        {
                            timeSlot = sortedMedPassList[0];
                            daysAdditor = 1;
                        }
                    }

                    // Until is today's midnight, plus a day when the shift wrapped, plus the
                    // slot's end time of day in minutes.
                    result.Until = SystemTime.Today.AddDays(daysAdditor).AddMinutes(timeSlot.EndTime.TimeOfDay.TotalMinutes);
                    break;
                case QueryingPeriodType.Now:
                    break;
                default:
                    throw new Exception("Unknown period type.");
            }

            return result;
        }

        #region MobileObject override
        /// <summary>
        /// Writes or reads the three fields under these key names, depending on getState. Names
        /// must match on both sides, and any added field needs a line here.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_periodType", ref _periodType, getState);
            GetOrSet(info, "_now", ref _now, getState);
            GetOrSet(info, "_until", ref _until, getState);
        }
        #endregion
    }
}
