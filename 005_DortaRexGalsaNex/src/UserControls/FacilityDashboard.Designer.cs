namespace DortaRex.GalsaNex.UserControls
{
    partial class FacilityDashboard
    {
        /// <summary>
        /// The dashboard's layout: a tab strip down the left with one page per dashboard control
        /// (the labs page splits records over results), and the cart filter above the strip.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.tabStrip = new Telerik.WinControls.UI.RadPageView();
            this.cbCarts = new global::DortaRex.GalsaNex.Controls.Simple.DropDownList();
            this.radComboBoxItem1 = new Telerik.WinControls.UI.RadDropDownList();
            this.galsaNex_Theme1 = new global::DortaRex.GalsaNex.Controls.Themes.GalsaNex_Theme();
            this.tabMedPassProgress = NewPage("$(Med Pass) Progress", out this.medPassProgressControl);
            this.tabOrdersToReview = NewPage("Orders To Review", out this.ordersToReviewControl);
            this.tabMissedMedsYesterday = NewPage("Missed Meds", out this.missedMedsYesterdayControl);
            this.tabAlerts = NewPage("Alerts", out this.alertsControl);
            this.tabExceptions = NewPage("Exceptions", out this.exceptionsControl);
            this.tabPRNsGiven = NewPage("PRNs Given", out this.prNsGivenControl);
            this.tabReordersSent = NewPage("Reorders Sent", out this.reordersSentControl);
            this.tabOrderRequests = NewPage("Order Requests", out this.orderRequestsControl);
            this.tabOrdersExpiringSoon = NewPage("Orders Expiring Soon", out this.ordersExpiringSoonControl);
            this.tabUnreadMessages = NewPage("Unread Messages", out this.unreadMessagesControl);
            this.tabWounds = NewPage("Wounds", out this.woundsControl);
            this.tabSystemStatus = NewPage("System Status", out this.systemStatusControl);
            this.tabLabs = new Telerik.WinControls.UI.RadPageViewPage { Text = "Labs" };
            this.sptLabs = new Telerik.WinControls.UI.RadSplitContainer { Dock = System.Windows.Forms.DockStyle.Fill, Orientation = System.Windows.Forms.Orientation.Horizontal };
            this.pnlLabsRecords = new Telerik.WinControls.UI.SplitPanel();
            this.pnlLabsResults = new Telerik.WinControls.UI.SplitPanel();
            this.labsRecordsControl = new global::DortaRex.GalsaNex.Controls.Dashboard.Facility.LabsRecordsControl { Dock = System.Windows.Forms.DockStyle.Fill };
            this.labsResultsControl = new global::DortaRex.GalsaNex.Controls.Dashboard.Facility.LabsResultsControl { Dock = System.Windows.Forms.DockStyle.Fill };
            this.pnlLabsRecords.Controls.Add(this.labsRecordsControl);
            this.pnlLabsResults.Controls.Add(this.labsResultsControl);
            this.sptLabs.Controls.Add(this.pnlLabsRecords);
            this.sptLabs.Controls.Add(this.pnlLabsResults);
            this.tabLabs.Controls.Add(this.sptLabs);
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabStrip
            // 
            this.tabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabStrip.Name = "tabStrip";
            this.tabStrip.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.tabMedPassProgress, this.tabOrdersToReview, this.tabMissedMedsYesterday, this.tabAlerts, this.tabExceptions,
                this.tabPRNsGiven, this.tabReordersSent, this.tabOrderRequests, this.tabOrdersExpiringSoon, this.tabUnreadMessages,
                this.tabLabs, this.tabWounds, this.tabSystemStatus });
            ((Telerik.WinControls.UI.RadPageViewStripElement)this.tabStrip.ViewElement).StripAlignment = Telerik.WinControls.UI.StripViewAlignment.Left;
            ((Telerik.WinControls.UI.RadPageViewStripElement)this.tabStrip.ViewElement).ItemContentOrientation = Telerik.WinControls.UI.PageViewContentOrientation.Horizontal;
            this.tabStrip.Layout += new System.Windows.Forms.LayoutEventHandler(this.TabStripLayout);
            // 
            // cbCarts
            // 
            this.cbCarts.Location = new System.Drawing.Point(8, 8);
            this.cbCarts.Name = "cbCarts";
            this.cbCarts.Size = new System.Drawing.Size(160, 24);
            this.cbCarts.SelectedItemChanged += new System.EventHandler(this.OnSelectedCartIndexChanged);
            // 
            // pnlContent
            // 
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Padding = new System.Windows.Forms.Padding(0, 40, 0, 0);
            this.pnlContent.Controls.Add(this.cbCarts);
            this.pnlContent.Controls.Add(this.tabStrip);
            this.cbCarts.BringToFront();
            // 
            // FacilityDashboard
            // 
            this.radPanel1.Controls.Add(this.pnlContent);
            this.Name = "FacilityDashboard";
            this.Size = new System.Drawing.Size(900, 600);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private static Telerik.WinControls.UI.RadPageViewPage NewPage<T>(string text, out T control) where T : System.Windows.Forms.Control, new()
        {
            control = new T { Dock = System.Windows.Forms.DockStyle.Fill };
            var page = new Telerik.WinControls.UI.RadPageViewPage { Text = global::DortaRex.GalsaNex.Controls.Localization.Glossary.ApplyGlossary(text) };
            page.Controls.Add(control);
            return page;
        }
    }
}
