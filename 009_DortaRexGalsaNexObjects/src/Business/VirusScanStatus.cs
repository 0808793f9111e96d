/*
 * Virus scan states; Pending is zero, so it is the default.
 */
namespace DortaRex.GalsaNex.Objects.Business;

public enum VirusScanStatus
{
    Pending,
    Success,
    Failure,
    Quarantine,
}
