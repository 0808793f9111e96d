/*
 * Screen codes recorded with data access activity; values follow declaration order, from
 * ORDER_MGMT at zero to REPORTS911 at twelve.
 */
namespace DortaRex.GalsaNex.Objects.Business.UserDataAccessActivity;

/// <summary>
/// table DocAccessScreenNames codes
/// </summary>
public enum ScreenNames
{
    ORDER_MGMT,
    DOCUMENT,
    DASHBOARD,
    ADM_EXPORT_RX,
    CYCLE_FILL,
    RECEIVE_MED_OPT,
    MED_DISPOSITION,
    SHIFT_CHANGE,
    MED_PASS,
    REPORTS,
    ADM_EXPORT_ORDERS,
    ADM_EXPORT_PATIENTS,
    REPORTS911
}
