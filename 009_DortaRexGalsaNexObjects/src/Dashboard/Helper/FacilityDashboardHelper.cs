/*
 * Holds shared dashboard display settings: a day-month-year date format, the same format with a
 * 12-hour clock time, and a fixed start date. The fields are static and writable, so a change is
 * seen by every caller.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core.Data;

namespace DortaRex.GalsaNex.Objects.Dashboard.Helper
{
    public static class FacilityDashboardHelper
    {
        public static string DateFormat = "dd-MMM-yy";
        public static string DateTimeFormat = "dd-MMM-yy h:mm tt";
        public static DateTime StartDate = new DateTime(2000, 1, 1); 
    }
}
