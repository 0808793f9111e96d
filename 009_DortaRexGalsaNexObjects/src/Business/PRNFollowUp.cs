/*
 * Fixed follow-up interval choices for PRN items. Each choice has a Period in minutes, as its
 * title shows, plus a display Title. GetPRNFollowUps offers relative "from now" choices from 30
 * minutes to 72 hours. GetConfigPRNFollowUps offers a shorter configuration list, optionally led
 * by a Period 0 "use default" entry. Every call builds a new list, so callers may modify the
 * result.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    public class PRNFollowUp
    {
        /// <summary>
        /// A short holds up to 32767 minutes. The largest value supplied here is 4320, which is 72
        /// hours.
        /// </summary>
        public short Period { get; set; }

        public string Title { get; set; }

        #region Factory Methods

        public PRNFollowUp() { }

        #endregion
    }

    public class AvailablePRNFollowUps
    {
        /// <summary>
        /// Only the static members are usable, because no instance can be created.
        /// </summary>
        private AvailablePRNFollowUps()
        { } // Prevent direct creation

        /// <summary>
        /// Twelve entries. This list includes 18 and 36 hours, which the configuration list lacks.
        /// </summary>
        public static List<PRNFollowUp> GetPRNFollowUps()
        {
            return new List<PRNFollowUp>
            {
                new PRNFollowUp { Period = 30, Title = "30 Minutes from now" },
                new PRNFollowUp { Period = 60, Title = "1 Hour from now" },
                new PRNFollowUp { Period = 120, Title = "2 Hours from now" },
                new PRNFollowUp { Period = 240, Title = "4 Hours from now" },
                new PRNFollowUp { Period = 360, Title = "6 Hours from now" },
                new PRNFollowUp { Period = 480, Title = "8 Hours from now" },
                new PRNFollowUp { Period = 720, Title = "12 Hours from now" },
                new PRNFollowUp { Period = 1080, Title = "18 Hours from now" },
                new PRNFollowUp { Period = 1440, Title = "24 Hours from now" },
                new PRNFollowUp { Period = 2160, Title = "36 Hours from now" },
                new PRNFollowUp { Period = 2880, Title = "48 Hours from now" },
                new PRNFollowUp { Period = 4320, Title = "72 Hours from now" }
            };
        }

        /// <summary>
        /// Returns ten entries, or eleven when includeDefault is true.
        /// </summary>
        public static List<PRNFollowUp> GetConfigPRNFollowUps(bool includeDefault)
        {
            List<PRNFollowUp> followups = new List<PRNFollowUp>();
            if (includeDefault)
            {
                // Period 0 marks the default choice and is added first, so it heads the list.
                followups.Add(new PRNFollowUp { Period = 0, Title = "- Use Default -" });
            }
            followups.Add(new PRNFollowUp { Period = 30, Title = "30 Minutes" });
            followups.Add(new PRNFollowUp { Period = 60, Title = "1 Hour" });
            followups.Add(new PRNFollowUp { Period = 120, Title = "2 Hours" });
            followups.Add(new PRNFollowUp { Period = 240, Title = "4 Hours" });
            followups.Add(new PRNFollowUp { Period = 360, Title = "6 Hours" });
            followups.Add(new PRNFollowUp { Period = 480, Title = "8 Hours" });
            followups.Add(new PRNFollowUp { Period = 720, Title = "12 Hours" });
            followups.Add(new PRNFollowUp { Period = 1440, Title = "24 Hours" });
            followups.Add(new PRNFollowUp { Period = 2880, Title = "48 Hours" });
            followups.Add(new PRNFollowUp { Period = 4320, Title = "72 Hours" });
            return followups;
        }
    }
}
