/*
 * Builds a facility dashboard of tabbed panels, where each tab hosts a dashboard control and most
 * tab captions show that control's current count. The constructor removes tabs for features the
 * current facility has turned off and wires each control's data-measure event to a caption
 * updater. It then gathers the active controls into one list, fills the cart filter and binds
 * every control in that list. Choosing a cart passes its Guid to each active control, with
 * Guid.Empty meaning all carts. Controls that load asynchronously are counted, and
 * LoadedAllAsyncControlsEvent is raised once each of them has reported at least once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Facility;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.MedPass;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business.UserDataAccessActivity;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;
using ReportInfo = DortaRex.GalsaNex.Objects.ReadOnly.ReportInfo;
using DortaRex.GalsaNex.Objects.Business.Facility;

namespace DortaRex.GalsaNex.UserControls
{
    public partial class FacilityDashboard : BaseControl
    {
        /// <summary>
        /// Raised with null event args when the last asynchronously loading control first reports
        /// its data measure. If no active control loads asynchronously, nothing raises it.
        /// </summary>
        public event EventHandler LoadedAllAsyncControlsEvent;

        #region Cart List

        /// <summary>
        /// Caption of the first cart entry, whose value is Guid.Empty. Glossary substitution is
        /// applied once in the constructor.
        /// </summary>
        private readonly string allCartsCaption;
        /// <summary>
        /// True only while InitCartList is filling the combo box. OnSelectedCartIndexChanged reads
        /// it and ignores the selection events raised by that filling.
        /// </summary>
        private bool cartListLoaded;

        /// <summary>
        /// Casts the combo box's selected value, so the selected entry must carry a Guid value.
        /// InitCartList adds only Guid values.
        /// </summary>
        private Guid CartGuid
        {
            get { return (Guid)cbCarts.SelectedValue; }
        }

        #endregion

        #region Ctor

        /// <summary>
        /// The security check and activity log run before InitializeComponent. The caption handlers
        /// are subscribed before InitCartList and BindData, so counts reported during the first
        /// bind already reach the tab captions.
        /// </summary>
        public FacilityDashboard()
        {
            UserIdentity.LoggedInUser.CheckAllowed(SecurityRight.ViewDashboard);
            UserActivityLogger.LogActivity(ScreenNames.DASHBOARD);
            InitializeComponent();

            allCartsCaption = Glossary.ApplyGlossary("All $(Carts)");

            AssistedLivingCenter facility = EnvironmentInfo.CurrentFacility;
            // Tabs for disabled features are removed here. The matching controls are also left out
            // of _baseDashboardControls below, so they are never bound.
            if (!facility.EnableOrderRequests) 
                tabStrip.Pages.Remove(tabOrderRequests);
            if (!facility.EnableLabManagement) 
                tabStrip.Pages.Remove(tabLabs);
            if (!facility.EnableWoundManagement) 
                tabStrip.Pages.Remove(tabWounds);
            if (facility.DisableAproveInDashboard)
                tabStrip.Pages.Remove(tabOrdersToReview);

            ordersToReviewControl.NeedToUpdateDataMeasure += NeedToUpdateOrdersToReviewDataMeasure;
            medPassProgressControl.NeedToUpdateDataMeasure += NeedToUpdateMedPassProgressDataMeasure;
            exceptionsControl.NeedToUpdateDataMeasure += NeedToUpdateExceptionsDataMeasure;
            prNsGivenControl.NeedToUpdateDataMeasure += NeedToUpdatePrnsGivenDataMeasure;
            missedMedsYesterdayControl.NeedToUpdateDataMeasure += NeedToUpdateMissedMedsYesterdayDataMeasure;
            unreadMessagesControl.NeedToUpdateDataMeasure += NeedToUpdateUnreadMessagesDataMeasure;
            alertsControl.NeedToUpdateDataMeasure += NeedToUpdateAlertsDataMeasure;
            alertsControl.NeedToOpenMedPassEventHandler += AlertsControl_NeedToOpenMedPassEventHandler;
            reordersSentControl.NeedToUpdateDataMeasure += NeedToUpdateReordersSentDataMeasure;
            orderRequestsControl.NeedToUpdateDataMeasure += NeedToUpdateOrderRequestsDataMeasure;
            ordersExpiringSoonControl.NeedToUpdateDataMeasure += NeedToUpdateOrdersExpiringSoon;
            labsRecordsControl.NeedToUpdateDataMeasure += NeedToUpdateLabsDataMeasure;
            labsResultsControl.NeedToUpdateDataMeasure += NeedToUpdateLabsDataMeasure;
            woundsControl.NeedToUpdateDataMeasure += NeedToUpdateWoundsDataMeasure;

            // These controls are always bound. systemStatusControl has no caption handler, so its
            // tab text is never changed here.
            _baseDashboardControls = new List<BaseDashboardControl>
            {
                medPassProgressControl,
                ordersToReviewControl,
                missedMedsYesterdayControl,
                alertsControl,
                exceptionsControl,
                prNsGivenControl,
                reordersSentControl,
                unreadMessagesControl,
                systemStatusControl,
                ordersExpiringSoonControl
            };

            // Optional controls are added under the same facility flags that kept their tabs
            // above.
            if (facility.EnableOrderRequests)
                _baseDashboardControls.Add(orderRequestsControl);

            if (facility.EnableLabManagement)
            {
                _baseDashboardControls.Add(labsRecordsControl);
                _baseDashboardControls.Add(labsResultsControl);
                // Any change to the lab records makes the results control reload its data.
                labsRecordsControl.OnRecordsChanged += (sender, e) => labsResultsControl.ReloadData();
            }

            if (facility.EnableWoundManagement)
            {
                _baseDashboardControls.Add(woundsControl);
            }

            // After this loop the counter holds the number of LoadAsync controls, for example 3.
            // Control_NeedToUpdateDataMeasure then counts it down as each of them first reports.
            _countOfControlsLoadedAsync = 0;

            foreach (BaseDashboardControl control in _baseDashboardControls)
            {
                if (control.IsPrintable)
                    control.OnPrintReport += PrintReport;

                if (control.LoadAsync)
                {
                    // This second subscription sits beside the caption handler attached above, so
                    // one report both updates the caption and counts toward
                    // LoadedAllAsyncControlsEvent.
                    control.NeedToUpdateDataMeasure += Control_NeedToUpdateDataMeasure;
                    _countOfControlsLoadedAsync++;
                }
            }

            InitCartList();

            BindData();

            SoftwareFeatureUsage.AddUse(SoftwareFeature.Dashboard);
        }

        #endregion

        private int _countOfControlsLoadedAsync;
        private readonly HashSet<object> _reportedAsyncControls = new HashSet<object>();
        /// <summary>
        /// Counts down once for each distinct sender. The event is raised only at the moment the
        /// counter reaches zero, and the null check skips the raise when nobody has subscribed.
        /// </summary>
        private void Control_NeedToUpdateDataMeasure(object sender, EventArgs e)
        {
            // Only the first report from each async control counts. With three async controls, the
            // event is raised when the third of them first reports.
            if (!_reportedAsyncControls.Add(sender))
                return;

            _countOfControlsLoadedAsync--;

            if(_countOfControlsLoadedAsync == 0 && LoadedAllAsyncControlsEvent != null)
                LoadedAllAsyncControlsEvent.Invoke(this, null);
        }

        private const string ordersExpiringSoonTemplate = "Orders Expiring Soon ({0})";
        /// <summary>
        /// Each caption handler below formats its template with the control's GetDataMeasure value
        /// and clears the tab image. For example, a measure of 4 gives "Orders Expiring Soon (4)".
        /// </summary>
        private void NeedToUpdateOrdersExpiringSoon(object sender, EventArgs eventArgs)
        {
            tabOrdersExpiringSoon.Text = string.Format(ordersExpiringSoonTemplate, ordersExpiringSoonControl.GetDataMeasure());
            tabOrdersExpiringSoon.Image = null;
        }

        private const string ordersToReviewApproveTemplate = "Orders To Review ({0})";
        private void NeedToUpdateOrdersToReviewDataMeasure(object sender, EventArgs e)
        {
            tabOrdersToReview.Text = string.Format(ordersToReviewApproveTemplate, ordersToReviewControl.GetDataMeasure());
            tabOrdersToReview.Image = null;
        }

        private const string medPassProgressTemplate = "$(Med Pass) Progress ({0}%)";
        private void NeedToUpdateMedPassProgressDataMeasure(object sender, EventArgs e)
        {
            // The glossary is applied to the template before formatting, so the $(Med Pass) token
            // is replaced first. A measure of 75 then fills the "(75%)" part.
            tabMedPassProgress.Text = string.Format(Glossary.ApplyGlossary(medPassProgressTemplate), medPassProgressControl.GetDataMeasure());
            tabMedPassProgress.Image = null;
        }

        private const string exceptionsTemplate = "Exceptions ({0})";
        private void NeedToUpdateExceptionsDataMeasure(object sender, EventArgs e)
        {
            tabExceptions.Text = string.Format(exceptionsTemplate, exceptionsControl.GetDataMeasure());
            tabExceptions.Image = null;
        }

        private const string prnsGivenTemplate = "PRNs Given ({0})";
        private void NeedToUpdatePrnsGivenDataMeasure(object sender, EventArgs e)
        {
            tabPRNsGiven.Text = string.Format(prnsGivenTemplate, prNsGivenControl.GetDataMeasure());
            tabPRNsGiven.Image = null;
        }

        private const string missedMedsYesterdayTemplate = "Missed Meds ({0})";
        private void NeedToUpdateMissedMedsYesterdayDataMeasure(object sender, EventArgs e)
        {
            tabMissedMedsYesterday.Text = string.Format(missedMedsYesterdayTemplate, missedMedsYesterdayControl.GetDataMeasure());
            tabMissedMedsYesterday.Image = null;
        }

        private const string messagesTemplate = "Unread Messages ({0})";
        private void NeedToUpdateUnreadMessagesDataMeasure(object sender, EventArgs e)
        {
            tabUnreadMessages.Text = string.Format(messagesTemplate, unreadMessagesControl.GetDataMeasure());
            tabUnreadMessages.Image = null;
        }

        private const string alertsTemplate = "Alerts ({0})";
        private void NeedToUpdateAlertsDataMeasure(object sender, EventArgs e)
        {
            tabAlerts.Text = string.Format(alertsTemplate, alertsControl.GetDataMeasure());
            tabAlerts.Image = null;
        }

        /// <summary>
        /// Starts at 2 because labsRecordsControl and labsResultsControl both report through
        /// NeedToUpdateLabsDataMeasure. The Labs caption waits until both have reported once.
        /// </summary>
        private int _countOfLabControls = 2;
        private readonly HashSet<object> _reportedLabControls = new HashSet<object>();
        private const string labsTemplate = "Labs ({0}/{1})";
        private void NeedToUpdateLabsDataMeasure(object sender, EventArgs e)
        {
            // Example: the first report takes the counter from 2 to 1, and nothing changes. The
            // second takes it from 1 to 0, and the caption becomes "Labs (records/results)". Later
            // reports see the counter already at 0 and skip the decrement, so it never drops below
            // zero. A repeat report from a control that has already reported does not decrement.
            if (_countOfLabControls == 0 || (_reportedLabControls.Add(sender) && 0 == Interlocked.Decrement(ref _countOfLabControls)))
            {
                // Both measures are read fresh on every update, so a later report from either
                // control refreshes both numbers.
                tabLabs.Text = string.Format(labsTemplate, labsRecordsControl.GetDataMeasure(), labsResultsControl.GetDataMeasure());
                tabLabs.Image = null;
            }
        }

        private const string woundsTemplate = "Wounds ({0})";
        private void NeedToUpdateWoundsDataMeasure(object sender, EventArgs e)
        {
            tabWounds.Text = string.Format(woundsTemplate, woundsControl.GetDataMeasure());
            tabWounds.Image = null;
        }


        /// <summary>
        /// Passes the reminder chosen in the alerts tab to the main form, which opens the med pass
        /// for it.
        /// </summary>
        private void AlertsControl_NeedToOpenMedPassEventHandler(PatientReminder reminder)
        {
            MainForm.CurrentInstance.NeedToOpenMedPass(reminder);
        }

        private const string reordersSentTemplate = "Reorders Sent ({0})";

        private void NeedToUpdateReordersSentDataMeasure(object sender, EventArgs e)
        {
            tabReordersSent.Text = string.Format(reordersSentTemplate, reordersSentControl.GetDataMeasure());
            tabReordersSent.Image = null;
        }

        private const string orderRequestsTemplate = "Order Requests ({0})";

        private void NeedToUpdateOrderRequestsDataMeasure(object sender, EventArgs eventArgs)
        {
            tabOrderRequests.Text = string.Format(orderRequestsTemplate, orderRequestsControl.GetDataMeasure());
            tabOrderRequests.Image = null;
        }

        /// <summary>
        /// Subscribed only for controls whose IsPrintable is true. It hands their report
        /// description to the main form for display.
        /// </summary>
        private static void PrintReport(ReportInfo reportInfo)
        {
            MainForm.CurrentInstance.ShowReport(reportInfo);
        }

        /// <summary>
        /// Holds only the controls active for the current facility. Both the async count and
        /// BindData iterate this list.
        /// </summary>
        private List<BaseDashboardControl> _baseDashboardControls;

        #region Methods

        /// <summary>
        /// Clearing, adding items and setting SelectedValue can raise selection-changed events.
        /// Setting the flag first makes OnSelectedCartIndexChanged ignore them, and the finally
        /// block clears it even if the cart lookup throws.
        /// </summary>
        private void InitCartList()
        {
            try
            {
                cartListLoaded = true;

                cbCarts.Clear();

                // The all-carts entry always comes first, before the facility's med-group carts
                // from DataCache.
                cbCarts.AddItem(Guid.Empty, allCartsCaption);

                foreach (CartInfo info in DataCache.GetCartList(EnvironmentInfo.CurrentFacility, CartGroup.Med))
                    cbCarts.AddItem(info.CartGuid, info.CartName);

                // Selects all carts at start. This matches a control that has not yet been given a
                // cart Guid.
                cbCarts.SelectedValue = Guid.Empty;
            }
            finally
            {
                cartListLoaded = false;
            }
        }

        /// <summary>
        /// Binds each control separately. An exception from one control is shown in a dialog owned
        /// by the parent form, and the loop goes on to the remaining controls.
        /// </summary>
        private void BindData()
        {
            foreach (BaseDashboardControl control in _baseDashboardControls)
            {
                try
                {
                    // The same false argument is passed to every control on this initial bind.
                    control.BindData(false);
                }
                catch (Exception ex)
                {
                    ExceptionDialog.DisplayException(ex, ParentForm);
                }
            }
        }

        /// <summary>
        /// Runs when the user picks a cart. It sends the same Guid to every active control,
        /// including Guid.Empty for all carts.
        /// </summary>
        private void OnSelectedCartIndexChanged(object sender, EventArgs e)
        {
            if (cartListLoaded)
            {
                return;
            }

            try
            {
                // The wait cursor stays up while the controls take the new cart, and the finally
                // block restores the default cursor even if one of them throws.
                Cursor = Cursors.WaitCursor;

                Guid cartGuid = CartGuid;

                ordersToReviewControl.SetCartGuid(cartGuid);
                medPassProgressControl.SetCartGuid(cartGuid);
                exceptionsControl.SetCartGuid(cartGuid);
                prNsGivenControl.SetCartGuid(cartGuid);
                missedMedsYesterdayControl.SetCartGuid(cartGuid);
                reordersSentControl.SetCartGuid(cartGuid);
                alertsControl.SetCartGuid(cartGuid);

                ordersExpiringSoonControl.SetCartGuid(cartGuid);

                // The optional controls receive the cart only under the same facility flags that
                // put them into _baseDashboardControls.
                var facility = EnvironmentInfo.CurrentFacility;
                if (facility.EnableOrderRequests)
                    orderRequestsControl.SetCartGuid(cartGuid);

                if (facility.EnableLabManagement)
                {
                    labsRecordsControl.SetCartGuid(cartGuid);
                    labsResultsControl.SetCartGuid(cartGuid);
                }

                if (facility.EnableWoundManagement)
                {
                    woundsControl.SetCartGuid(cartGuid);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Event methods

        /// <summary>
        /// The combo box is resized on every tab strip layout pass, so it tracks changes to the
        /// strip's content area.
        /// </summary>
        private void TabStripLayout(object sender, LayoutEventArgs e)
        {
            FixCartButtonWidth();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // The width is also recomputed whenever the dashboard becomes visible, because a
            // layout pass may have run while it was hidden.
            if (Visible)
                FixCartButtonWidth();
        }

        #endregion

        /// <summary>
        /// Fits the combo box into the space left of the tab strip's display area, with its left
        /// margin repeated on the right. Example: a display rectangle starting at 200 and a combo
        /// Left of 10 give a width of 180.
        /// </summary>
        private void FixCartButtonWidth()
        {
            cbCarts.Width = tabStrip.DisplayRectangle.Left - (cbCarts.Left * 2);
        }

        

        #region Internal GUI components

        /// <summary>
        /// Fields for the controls laid out in InitializeComponent. The tab pages, their hosted
        /// dashboard controls and the cart combo box are the ones used in the code above.
        /// </summary>
        private IContainer components;
        private Panel pnlContent;
        private Telerik.WinControls.UI.RadPageView tabStrip;
        private Telerik.WinControls.UI.RadPageViewPage tabOrdersToReview;
        private Telerik.WinControls.UI.RadPageViewPage tabMedPassProgress;
        private Telerik.WinControls.UI.RadPageViewPage tabExceptions;
        private Telerik.WinControls.UI.RadPageViewPage tabPRNsGiven;
        private Telerik.WinControls.UI.RadPageViewPage tabMissedMedsYesterday;
        private Telerik.WinControls.UI.RadPageViewPage tabUnreadMessages;
        private Telerik.WinControls.UI.RadPageViewPage tabAlerts;
        private Telerik.WinControls.UI.RadPageViewPage tabReordersSent;
        private Telerik.WinControls.UI.RadPageViewPage tabSystemStatus;
        private Telerik.WinControls.UI.RadPageViewPage tabLabs;
        private Telerik.WinControls.UI.RadSplitContainer sptLabs;
        private Telerik.WinControls.UI.SplitPanel pnlLabsRecords;
        private Telerik.WinControls.UI.SplitPanel pnlLabsResults;
        private Telerik.WinControls.UI.RadPageViewPage tabWounds;
        private global::DortaRex.GalsaNex.Controls.Simple.DropDownList cbCarts;
        private Telerik.WinControls.UI.RadDropDownList radComboBoxItem1;
        private SystemStatusControl systemStatusControl;
        private ReordersSentControl reordersSentControl;
        private AlertsControl alertsControl;
        private OrdersToReviewControl ordersToReviewControl;
        private MedPassProgressControl medPassProgressControl;
        private ExceptionsControl exceptionsControl;
        private PRNsGivenControl prNsGivenControl;
        private MissedMedsYesterdayControl missedMedsYesterdayControl;
        private UnreadMessagesControl unreadMessagesControl;
        private LabsRecordsControl labsRecordsControl;
        private LabsResultsControl labsResultsControl;
        private WoundsControl woundsControl;
        private global::DortaRex.GalsaNex.Controls.Themes.GalsaNex_Theme galsaNex_Theme1;
        private Telerik.WinControls.UI.RadPageViewPage tabOrderRequests;
        private OrderRequestsControl orderRequestsControl;
        private Telerik.WinControls.UI.RadPageViewPage tabOrdersExpiringSoon;
        private OrdersExpiringSoonControl ordersExpiringSoonControl;

        /// <summary>
        /// Disposes the component container only when called with disposing set to true and when
        /// the container exists. The base class then runs its own cleanup in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
