using System.ComponentModel;
using DortaRex.GalsaNex.Controls.Dashboard.Pharmacy;
using Telerik.WinControls.UI;

namespace GalsaNexPharmacyAdmin.UserControls
{
    partial class PharmacyDashboard
    {
        private IContainer components;

        private void InitializeComponent()
        {
            this.tabStrip = new RadPageView();
            this.cbFacilities = new RadDropDownList();
            this.tabFlaggedOrders = new RadPageViewPage();
            this.flaggedOrdersControl = new FlaggedOrdersControl();
            this.tabNewManualOrders = new RadPageViewPage();
            this.newManualOrdersControl = new ManualOrdersControl();
            this.tabRevisionsToOrders = new RadPageViewPage();
            this.revisionsToOrdersControl = new RevisionsToOrdersControl();
            this.tabRejectedOrders = new RadPageViewPage();
            this.rejectedOrdersControl = new RejectedOrdersControl();
            this.tabOrdersExpiringSoon = new RadPageViewPage();
            this.ordersExpiringSoonControl = new OrdersExpiringSoonControl();
            this.tabResidentStatusChanges = new RadPageViewPage();
            this.residentStatusChangesControl = new ResidentStatusChangesControl();
            this.tabMessages = new RadPageViewPage();
            this.messagesControl = new UnreadMessagesControl();
            this.tabReordersReceived = new RadPageViewPage();
            this.reordersReceivedControl = new ReordersReceivedControl();
            this.tabRequestsReceived = new RadPageViewPage();
            this.requestsReceivedControl = new RequestsReceivedControl();
            this.tabSystemStatus = new RadPageViewPage();
            this.systemStatusControl = new SystemStatusControl();
            this.FacilityUsageStatus = new RadPageViewPage();
            this.facilityUsageStatusControl = new FacilityUsageStatusControl();
            this.tabStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbFacilities
            // 
            this.cbFacilities.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbFacilities.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbFacilities.Name = "cbFacilities";
            this.cbFacilities.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cbFacilities_SelectedIndexChanged);
            // 
            // tabStrip
            // 
            this.tabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabStrip.Name = "tabStrip";
            this.tabStrip.Pages.Add(this.tabFlaggedOrders);
            this.tabStrip.Pages.Add(this.tabNewManualOrders);
            this.tabStrip.Pages.Add(this.tabRevisionsToOrders);
            this.tabStrip.Pages.Add(this.tabRejectedOrders);
            this.tabStrip.Pages.Add(this.tabOrdersExpiringSoon);
            this.tabStrip.Pages.Add(this.tabResidentStatusChanges);
            this.tabStrip.Pages.Add(this.tabMessages);
            this.tabStrip.Pages.Add(this.tabReordersReceived);
            this.tabStrip.Pages.Add(this.tabRequestsReceived);
            this.tabStrip.Pages.Add(this.tabSystemStatus);
            this.tabStrip.Pages.Add(this.FacilityUsageStatus);
            // 
            // tabFlaggedOrders
            // 
            this.tabFlaggedOrders.Controls.Add(this.flaggedOrdersControl);
            this.tabFlaggedOrders.Name = "tabFlaggedOrders";
            this.tabFlaggedOrders.Text = "Flagged Orders";
            this.flaggedOrdersControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flaggedOrdersControl.Name = "flaggedOrdersControl";
            // 
            // tabNewManualOrders
            // 
            this.tabNewManualOrders.Controls.Add(this.newManualOrdersControl);
            this.tabNewManualOrders.Name = "tabNewManualOrders";
            this.tabNewManualOrders.Text = "Manual Order Changes";
            this.newManualOrdersControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newManualOrdersControl.Name = "newManualOrdersControl";
            // 
            // tabRevisionsToOrders
            // 
            this.tabRevisionsToOrders.Controls.Add(this.revisionsToOrdersControl);
            this.tabRevisionsToOrders.Name = "tabRevisionsToOrders";
            this.tabRevisionsToOrders.Text = "Revisions to Orders";
            this.revisionsToOrdersControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.revisionsToOrdersControl.Name = "revisionsToOrdersControl";
            // 
            // tabRejectedOrders
            // 
            this.tabRejectedOrders.Controls.Add(this.rejectedOrdersControl);
            this.tabRejectedOrders.Name = "tabRejectedOrders";
            this.tabRejectedOrders.Text = "Rejected Orders";
            this.rejectedOrdersControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rejectedOrdersControl.Name = "rejectedOrdersControl";
            // 
            // tabOrdersExpiringSoon
            // 
            this.tabOrdersExpiringSoon.Controls.Add(this.ordersExpiringSoonControl);
            this.tabOrdersExpiringSoon.Name = "tabOrdersExpiringSoon";
            this.tabOrdersExpiringSoon.Text = "Orders Expiring Soon";
            this.ordersExpiringSoonControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ordersExpiringSoonControl.Name = "ordersExpiringSoonControl";
            // 
            // tabResidentStatusChanges
            // 
            this.tabResidentStatusChanges.Controls.Add(this.residentStatusChangesControl);
            this.tabResidentStatusChanges.Name = "tabResidentStatusChanges";
            this.tabResidentStatusChanges.Text = "Resident Admit/Discharge";
            this.residentStatusChangesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.residentStatusChangesControl.Name = "residentStatusChangesControl";
            // 
            // tabMessages
            // 
            this.tabMessages.Controls.Add(this.messagesControl);
            this.tabMessages.Name = "tabMessages";
            this.tabMessages.Text = "Messages";
            this.messagesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messagesControl.Name = "messagesControl";
            // 
            // tabReordersReceived
            // 
            this.tabReordersReceived.Controls.Add(this.reordersReceivedControl);
            this.tabReordersReceived.Name = "tabReordersReceived";
            this.tabReordersReceived.Text = "Reorders Received";
            this.reordersReceivedControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reordersReceivedControl.Name = "reordersReceivedControl";
            // 
            // tabRequestsReceived
            // 
            this.tabRequestsReceived.Controls.Add(this.requestsReceivedControl);
            this.tabRequestsReceived.Name = "tabRequestsReceived";
            this.tabRequestsReceived.Text = "Order Requests";
            this.requestsReceivedControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.requestsReceivedControl.Name = "requestsReceivedControl";
            // 
            // tabSystemStatus
            // 
            this.tabSystemStatus.Controls.Add(this.systemStatusControl);
            this.tabSystemStatus.Name = "tabSystemStatus";
            this.tabSystemStatus.Text = "System Status";
            this.systemStatusControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.systemStatusControl.Name = "systemStatusControl";
            // 
            // FacilityUsageStatus
            // 
            this.FacilityUsageStatus.Controls.Add(this.facilityUsageStatusControl);
            this.FacilityUsageStatus.Name = "FacilityUsageStatus";
            this.FacilityUsageStatus.Text = "$(Facility) Usage";
            this.facilityUsageStatusControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.facilityUsageStatusControl.Name = "facilityUsageStatusControl";
            // 
            // PharmacyDashboard
            // 
            this.Controls.Add(this.tabStrip);
            this.Controls.Add(this.cbFacilities);
            this.Name = "PharmacyDashboard";
            this.Size = new System.Drawing.Size(900, 600);
            this.tabStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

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
