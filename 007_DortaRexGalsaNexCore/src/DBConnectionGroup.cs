/*
 * Numbered groups that identify which set of database connections to use.
 */
namespace DortaRex.GalsaNex.Core {
    public enum DBConnectionGroup {
        Default = 0,
        Corporate = 1,
        Corp_Log = 2,
        Local_Archive = 3,
        Corp_Archive = 4,
    }
}
