using System.ComponentModel;
using DortaRex.GalsaNex.Controls.Dashboard.Pharmacy;
using Telerik.WinControls.UI;

namespace GalsaNexPharmacyAdmin.UserControls
{
    partial class PharmacyDashboard
    {
        private IContainer components;
        private RadPageView tabStrip;
        private RadPageViewPage tabNewManualOrders;
        private RadPageViewPage tabFlaggedOrders;
        private RadPageViewPage tabOrdersExpiringSoon;
        private RadPageViewPage tabRevisionsToOrders;
        private RadPageViewPage tabResidentStatusChanges;
        private RadPageViewPage tabMessages;
        private RadPageViewPage tabReordersReceived;
        private RadPageViewPage tabSystemStatus;
        private RadDropDownList cbFacilities;
        private RadPageViewPage FacilityUsageStatus;
        private FlaggedOrdersControl flaggedOrdersControl;
        private ManualOrdersControl newManualOrdersControl;
        private RevisionsToOrdersControl revisionsToOrdersControl;
        private UnreadMessagesControl messagesControl;
        private ReordersReceivedControl reordersReceivedControl;
        private SystemStatusControl systemStatusControl;
        private ResidentStatusChangesControl residentStatusChangesControl;
        private FacilityUsageStatusControl facilityUsageStatusControl;
        private OrdersExpiringSoonControl ordersExpiringSoonControl;
        private RadPageViewPage tabRejectedOrders;
        private RejectedOrdersControl rejectedOrdersControl;
        private RadPageViewPage tabRequestsReceived;
        private RequestsReceivedControl requestsReceivedControl;
    }
}
