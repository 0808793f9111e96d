/*
 * Application areas named by feature, numbered from zero in declaration order.
 */
namespace DortaRex.GalsaNex.Objects.Business.Common;

public enum SoftwareFeature 
{
    Dashboard,
    ResidentOrders,
    CycleFill,
    MedPass,
    Messages,
    Alerts,
    Reports,
    DrugDisposal,
    ReceiveMeds,
    ShiftChange,
    ResidentCycleChangeover,
    StockInventory
}
