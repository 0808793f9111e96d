/*
 * Read-only view of a user's permission, revoke and report bit arrays and patient or cart
 * restriction data.
 */
namespace GalsaNex.Security
{
    public interface IUserProfile
    {
        bool[] PermissionArray { get; }
        string RestrictionCode { get; }
        string[] RestrictionList { get; }
        bool AllowAllReports { get; }
        string[] AllowReportGroups { get; }
        bool[] ReportPermissions { get; }
        bool[] RevokeArray { get; }
    }
}
