/*
 * Dashboard med pass time slots numbered 0 to 16. Value 0 spans midnight to 7 AM, and values 1 to
 * 15 are single hours up to 10 PM; for example, 8 AM is 2. Value 16 runs from 10 PM to midnight.
 */
namespace DortaRex.GalsaNex.Objects.Dashboard.Enum
{
    /// <summary>
    /// MedPass Period for Dashboard data.
    /// </summary>
    public enum MedPassPeriod
    {
        From0AMTo7AM = 0,
        From7AMTo8AM = 1,
        From8AMTo9AM = 2,
        From9AMTo10AM = 3,
        From10AMTo11AM = 4,
        From11AMTo12PM = 5,
        From12PMTo1PM = 6,
        From1PMTo2PM = 7,
        From2PMTo3PM = 8,
        From3PMTo4PM = 9,
        From4PMTo5PM = 10,
        From5PMTo6PM = 11,
        From6PMTo7PM = 12,
        From7PMTo8PM = 13,
        From8PMTo9PM = 14,
        From9PMTo10PM = 15,
        From10PMTo0AM = 16
    }
}
