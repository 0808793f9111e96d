using System;

namespace DortaRex.GalsaNex.Objects
{
    /// <summary>
    /// Decides which calendar day a medication pass belongs to when staff act near the edges of its
    /// time slot, and asks staff through a callback when that is unclear.
    /// </summary>
    public static class MedPassTimeSlotExtensions
    {
        /// <summary>
        /// Passing any adjustingTimeSpan forces the buffer-based rules even for a slot that does
        /// not span midnight; GetActualDateForMedPass routes the same way and the two must stay in
        /// step.
        /// </summary>
        public static bool IsAmbiguous(this MedPassTimeSlot @this, DateTime? currentTime = null, TimeSpan? adjustingTimeSpan = null)
        {
            if (@this.IsSpanningMidnightSlot || adjustingTimeSpan != null)
                return @this.IsAmbiguousWithAdjusting(currentTime, adjustingTimeSpan);

            return @this.IsAmbiguousForNonSpanningMidnightSlot(currentTime);
        }

        /// <summary>
        /// Two fixed windows count as ambiguous: 00:00-03:59 for a slot starting at 12:00 or later,
        /// and 22:00 onward for a slot ending before 12:00. For example, at 01:30 a 20:00 slot
        /// could be last night's or tonight's.
        /// </summary>
        private static bool IsAmbiguousForNonSpanningMidnightSlot(this MedPassTimeSlot @this, DateTime? currentTime = null)
        {
            // currentTime lets callers and tests pin the clock; without it the local machine time
            // is used.
            var now = currentTime ?? DateTime.Now;

            //
            //  after midnight switch over to today and pass start time is much later than 1PM e.g. 8PM, 9PM, 22:00 etc
            //
            if (now.Hour >= 0 && now.Hour < 4 && @this.StartTime.Hour >= 12)
                return true;    // ambiguous case - ask user whether they are passing for last night or for today

            //
            //  before midnight switch over to tomorrow and pass start time is much earlier than 1PM e.g. 7AM, 8AM, 1PM etc
            //
            if (@this.EndTime.Hour < 12 && now.Hour >= 22)
                return true;    // ambiguous case - ask user whether they are passing for tomorrow or for today

            return false;   // unambiguous case - no need to ask user anything
        }

        private static bool IsAmbiguousWithAdjusting(this MedPassTimeSlot @this, DateTime? currentTime = null, TimeSpan? adjustingTimeSpan = null)
        {
            var now = currentTime ?? DateTime.Now;
            // Keep this two-hour default equal to the one in GetActualDateForMedPassWithAdjusting,
            // or the check and the date choice will disagree.
            var adjustingBufferSpan = adjustingTimeSpan ?? new TimeSpan(2, 0, 0);   // 2 hours

            // With an 08:00-10:00 slot and the default buffer, this is true before 06:00 or after
            // 12:00 today.
            return now < (@this.TodayStartTime - adjustingBufferSpan) || now > (@this.TodayEndTime + adjustingBufferSpan);
        }


        // A delegate or lambda expression to show Yes/No question box-like UI to user. Returning object - user's selection
        public delegate object SelectTimeSlotCallback(string description, string firstOptionText, object firstOptionValue, string secondOptionText, object secondOptionValue);

        public enum TimeSlotSelectionOptionType
        {
            Yesterday,
            Today,
            Tomorrow
        }

        private class SelectOption
        {
            public string Text { get; set; }
            public TimeSlotSelectionOptionType Value { get; set; }
            public DateTime Result { get; set; }
        }

        /// <summary>
        /// Returns the date the pass is recorded under. The callback is only invoked when the rules
        /// below cannot settle the day alone.
        /// </summary>
        public static DateTime GetActualDateForMedPass(this MedPassTimeSlot @this, SelectTimeSlotCallback selectTimeSlotCallback, DateTime? currentTime = null, TimeSpan? adjustingTimeSpan = null)
        {
            if (@this.IsSpanningMidnightSlot || adjustingTimeSpan != null)
                return @this.GetActualDateForMedPassWithAdjusting(selectTimeSlotCallback, currentTime, adjustingTimeSpan);

            return @this.GetActualDateForMedPassNonSpanningMidnightSlot(selectTimeSlotCallback, currentTime);
        }

        /// <summary>
        /// The two hour windows tested below do not overlap, so at most one question is ever
        /// prepared.
        /// </summary>
        private static DateTime GetActualDateForMedPassNonSpanningMidnightSlot(this MedPassTimeSlot @this, SelectTimeSlotCallback selectTimeSlotCallback, DateTime? currentTime = null)
        {

            var now = currentTime ?? DateTime.Now;
            var today = now.Date;
            var yesterday = today.AddDays(-1);
            var tomorrow = today.AddDays(1);

            SelectOption first = null;
            SelectOption second = null;
            String description = null;

            //
            //  after midnight switch over to today and pass start time is much later than 1PM e.g. 8PM, 9PM, 22:00 etc
            //
            if (now.Hour >= 0 && now.Hour < 4 && @this.StartTime.Hour >= 12)
            {
                description = $"You've selected a pass that occurs much later today ({today.DayOfWeek}).";
                first = new SelectOption { Text = $"No, I am still passing items for last night ({yesterday.DayOfWeek})", Value = TimeSlotSelectionOptionType.Yesterday, Result = yesterday };
                second = new SelectOption { Text = $"That is correct. I want to initial the pass for {today.DayOfWeek}", Value = TimeSlotSelectionOptionType.Today, Result = today };
            }

            //
            //  before midnight switch over to tomorrow and pass start time is much earlier than 1PM e.g. 7AM, 8AM, 1PM etc
            //
            if (now.Hour >= 22 && @this.EndTime.Hour < 12)
            {
                description = $"You've selected a pass that occured much earlier today ({today.DayOfWeek}).";
                first = new SelectOption { Text = $"No, I want to record these items for tomorrow ({tomorrow.DayOfWeek})", Value = TimeSlotSelectionOptionType.Tomorrow, Result = tomorrow };
                second = new SelectOption { Text = $"That is correct. I want to initial the MAR for {today.DayOfWeek}", Value = TimeSlotSelectionOptionType.Today, Result = today };
            }

            if (description != null && first != null && second != null)
            {
                // show user a popup
                var userSelection = selectTimeSlotCallback(description, first.Text, first.Value, second.Text, second.Value) as TimeSlotSelectionOptionType?;
                
                return userSelection == second.Value ? second.Result : first.Result;
            }

            // no ambiguity, return today
            return today;
        }


        /// <summary>
        /// Resolves the day without asking when now falls inside today's buffered window,
        /// yesterday's tail or tomorrow's lead-in. Example: a 22:00-02:00 slot with a 2h buffer
        /// gives 20:00 today to 04:00 tomorrow for today, up to 04:00 today for yesterday, and from
        /// 20:00 tomorrow for tomorrow. Only the gap from 04:00 to 20:00 today asks the user.
        /// </summary>
        private static DateTime GetActualDateForMedPassWithAdjusting(this MedPassTimeSlot @this, SelectTimeSlotCallback selectTimeSlotCallback, DateTime? currentTime = null, TimeSpan? adjustingTimeSpan = null)
        {
            var now = currentTime ?? DateTime.Now;
            var today = now.Date;
            var yesterday = today.AddDays(-1);
            var tomorrow = today.AddDays(1);
            var adjustingBufferSpan = adjustingTimeSpan ?? new TimeSpan(2, 0, 0);


            var isSpanningMidnightSlot = @this.IsSpanningMidnightSlot;
            // For a slot spanning midnight, the end time belongs to the following day, so the
            // window is closed on tomorrow's date.
            var todayBeginEnd = new TimeBeginEnd<DateTime, DateTime>((today + @this.StartTime.TimeOfDay - adjustingBufferSpan), (isSpanningMidnightSlot ? tomorrow : today) + @this.EndTime.TimeOfDay + adjustingBufferSpan);

            if (now >= todayBeginEnd.Begin && now <= todayBeginEnd.End)
                return today;

            // This is the end of the previous occurrence plus the buffer. For a spanning slot that
            // occurrence ended this morning, otherwise yesterday.
            var todayDeclinedBegin = new DeclinedBegin<DateTime>((isSpanningMidnightSlot ? today : yesterday) + @this.EndTime.TimeOfDay + adjustingBufferSpan);

            if (now <= todayDeclinedBegin.End)
                return yesterday;

            var tomorrowDeclinedEnd = new DeclinedEnd<DateTime>(tomorrow + @this.StartTime.TimeOfDay - adjustingBufferSpan);

            if (now >= tomorrowDeclinedEnd.Begin)
                return tomorrow;

            SelectOption first = null;
            SelectOption second = null;
            String description = null;

            //
            //  The pass counts as the earlier one when now is past today's end, or, for a slot spanning midnight,
            //  when now is closer to the end of the previous pass than to the beginning of today's pass
            //
            var isEarlierPass = (now > todayBeginEnd.End || (isSpanningMidnightSlot && (todayBeginEnd.Begin - now) > (now - todayDeclinedBegin.End))) && now < tomorrowDeclinedEnd.Begin;

            //
            //  Case when now is after the end of the previous pass but before the beginning of today's pass, in this case
            //  we need to ask user if she wants to record it for yesterday or today
            //
            if (!isEarlierPass && now > todayDeclinedBegin.End && now < todayBeginEnd.Begin)
            {
                description = "You've selected a pass that occurs much later today.";
                first = new SelectOption { Text = "I want to record items for the Pass that began yesterday " + $"at {@this.StartTime:t} " + "and ended " + (isSpanningMidnightSlot ? "today" : "yesterday") + $" at {@this.EndTime:t}", Value = TimeSlotSelectionOptionType.Yesterday, Result = yesterday };
                second = new SelectOption { Text = "I want to record items for the Pass that begins today " + $"at {@this.StartTime:t} " + "and ends " + (isSpanningMidnightSlot ? "tomorrow" : "today") + $" at {@this.EndTime:t}", Value = TimeSlotSelectionOptionType.Today, Result = today };
            }

            //
            //  Case when the pass that just ended is the nearer one, in this case
            //  we need to ask user if she wants to record it for the next pass or for the one that ended
            //
            else if (isEarlierPass)
            {
                description = "You've selected a pass that occured much earlier today.";
                // For a spanning slot, "Tomorrow" means the occurrence starting today and "Today"
                // means the one that started yesterday, so the results shift back one day.
                first = new SelectOption { Text = "I want to record items for the Pass that begins " + (isSpanningMidnightSlot ? "today" : "tomorrow") + $" at {@this.StartTime:t} " + $"and ends tomorrow at {@this.EndTime:t}", Value = TimeSlotSelectionOptionType.Tomorrow, Result = (isSpanningMidnightSlot ? today : tomorrow) };
                second = new SelectOption { Text = "I want to record items for the Pass that began " + (isSpanningMidnightSlot ? "yesterday" : "today") + $" at {@this.StartTime:t} " + $"and ended today at {@this.EndTime:t}", Value = TimeSlotSelectionOptionType.Today, Result = (isSpanningMidnightSlot ? yesterday : today) };
            }

            if (description != null && first != null && second != null)
            {
                // show user a popup
                var userSelection = selectTimeSlotCallback(description, first.Text, first.Value, second.Text, second.Value) as TimeSlotSelectionOptionType?;
                return userSelection == second.Value ? second.Result : first.Result;
            }

            // Reached only when now fits none of the windows or gap cases above.
            throw new Utils.InformationalException($"Invalid Pass Time Slot: {@this.StartTime:t} - {@this.EndTime:t}. " + $"Current Time: {now:g}, Adjusting TimeSpan: {adjustingBufferSpan}");
        }
    }
}
