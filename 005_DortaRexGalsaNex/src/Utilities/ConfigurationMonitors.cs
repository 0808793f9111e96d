using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace DortaRex.GalsaNex.Utilities
{
    /// <summary>
    /// Reminds the user of a facility or computer setting worth changing (primary contacts,
    /// Emergency MARs, RalteNix): each check started here runs a minute after start and then
    /// hourly; once its next date in AppRemindersSettings has come and the setting still needs
    /// attention, it asks the user (the callback shows the reminder) and stores when to ask again.
    /// Stop ends every check, at logout or facility switch.
    /// </summary>
    internal class ConfigurationMonitors
    {
        private static readonly TimeSpan FirstCheck = TimeSpan.FromMinutes(1);
        private static readonly TimeSpan CheckInterval = TimeSpan.FromHours(1);
        private readonly List<Timer> _timers = new List<Timer>();
        private readonly object _lock = new object();

        public static ConfigurationMonitors Instance { get; } = new ConfigurationMonitors();

        private ConfigurationMonitors() { }

        public void Start(ConfigurationForChecking what, Func<bool> needsAttention, Func<WhenRaiseNextTime> askUser)
        {
            lock (_lock)
            {
                _timers.Add(new Timer(_ => Check(what, needsAttention, askUser), null, FirstCheck, CheckInterval));
            }
        }

        public void Stop()
        {
            lock (_lock)
            {
                foreach (var timer in _timers)
                    timer.Dispose();
                _timers.Clear();
            }
        }

        private static void Check(ConfigurationForChecking what, Func<bool> needsAttention, Func<WhenRaiseNextTime> askUser)
        {
            try
            {
                var settings = AppRemindersSettings.Instance;
                if (DateTime.Now < GetNextDate(settings, what) || !needsAttention())
                    return;

                SetNextDate(settings, what, NextDate(askUser(), DateTime.Now));
                settings.SaveSettings();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Configuration check " + what + " failed: " + ex.Message);
            }
        }

        /// <summary>
        /// When to ask again after the user's answer; following the reminder's action asks again
        /// the next day, should the setting still be off.
        /// </summary>
        internal static DateTime NextDate(WhenRaiseNextTime answer, DateTime now)
        {
            switch (answer)
            {
                case WhenRaiseNextTime.InThreeDays: return now.Date.AddDays(3);
                case WhenRaiseNextTime.NextWeek: return now.Date.AddDays(7);
                case WhenRaiseNextTime.InThreeMonths: return now.Date.AddMonths(3);
                case WhenRaiseNextTime.NeverRemind: return DateTime.MaxValue;
                default: return now.Date.AddDays(1);
            }
        }

        private static DateTime GetNextDate(AppRemindersSettings settings, ConfigurationForChecking what)
        {
            switch (what)
            {
                case ConfigurationForChecking.Contacts: return settings.NextDateForCheckingContacts;
                case ConfigurationForChecking.EmergencyMARs: return settings.NextDateForCheckingEmergencyMARs;
                default: return settings.NextDateForCheckingRalteNix;
            }
        }

        private static void SetNextDate(AppRemindersSettings settings, ConfigurationForChecking what, DateTime next)
        {
            switch (what)
            {
                case ConfigurationForChecking.Contacts: settings.NextDateForCheckingContacts = next; break;
                case ConfigurationForChecking.EmergencyMARs: settings.NextDateForCheckingEmergencyMARs = next; break;
                default: settings.NextDateForCheckingRalteNix = next; break;
            }
        }
    }
}
