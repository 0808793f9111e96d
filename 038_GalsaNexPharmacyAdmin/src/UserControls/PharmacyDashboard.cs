/*
 * Hosts a set of dashboard panels, one per tab, under a facility drop-down, and keeps the tab
 * captions, facility filter and report printing in step with them. The constructor builds the
 * controls, subscribes to the panels' count and print events, fills the facility list and then
 * binds every panel. Filling the list also collects the distinct server groups that BindData hands
 * to the panels. This means InitFacilitiesList must run before BindData. Changing the selected
 * facility passes its GUID to the panels through SetCartGuid. The _facilitiesListLoaded flag keeps
 * that from happening while the list itself is being rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace GalsaNexPharmacyAdmin.UserControls
{
    public partial class PharmacyDashboard : UserControl
    {
        #region Captions
        /// <summary>
        /// Glossary.ApplyGlossary expands the $(Facilities) token before the caption is shown.
        /// </summary>
        private const string AllFacilitiesCaption = @"All $(Facilities)";
        /// <summary>
        /// Each template takes the panel's GetDataMeasure result, so a measure of 5 gives "Flagged
        /// Orders (5)".
        /// </summary>
        private const string FlaggedOrdersTemplate = @"Flagged Orders ({0})";
        private const string NewManualOrdersTemplate = @"Manual Order Changes ({0})";
        private const string RevisionsToOrdersTemplate = @"Revisions to Orders ({0})";
        private const string RejectedOrdersTemplate = @"Rejected Orders ({0})";
        private const string OrdersExpiringSoonTemplate = @"Orders Expiring Soon ({0})";
        private const string ResidentStatusChangesTemplate = @"Resident Admit/Discharge ({0})";
        private const string ExceptionsTemplate = @"Exceptions ({0})";
        private const string MessagesTemplate = @"Messages ({0})";
        private const string ReordersReceivedTemplate = @"Reorders Received ({0})";
        private const string RequestsReceivedTemplate = @"Order Requests ({0})";
        #endregion
        public PharmacyDashboard()
        {
            // Must run first, because every panel field used below is created here.
            InitializeComponent();

            // Localizes only after the child controls exist, so their captions are included.
            Base.LocalizeControl(this);

            // Each count handler rewrites one tab caption whenever its panel reports a new
            // measure.
            flaggedOrdersControl.NeedToUpdateDataMeasure += NeedToUpdateFlaggedOrdersDataMeasure;
            newManualOrdersControl.NeedToUpdateDataMeasure += NeedToUpdateNewManualOrdersDataMeasure;
            revisionsToOrdersControl.NeedToUpdateDataMeasure += NeedToUpdateRevisionsToOrdersDataMeasure;
            ordersExpiringSoonControl.NeedToUpdateDataMeasure += NeedToUpdateOrdersExpiringDataMeasure;
            residentStatusChangesControl.NeedToUpdateDataMeasure += NeedToUpdateResidentStatusChangesDataMeasure;
            messagesControl.NeedToUpdateDataMeasure += NeedToUpdateMessagesDataMeasure;
            reordersReceivedControl.NeedToUpdateDataMeasure += NeedToUpdateReordersReceivedDataMeasure;
            rejectedOrdersControl.NeedToUpdateDataMeasure += NeedToUpdateRejectedDataMeasure;
            requestsReceivedControl.NeedToUpdateDataMeasure += NeedToUpdateRequestsDataMeasure;

            // Every panel routes report printing to the single static PrintReport.
            flaggedOrdersControl.OnPrintReport += PrintReport;
            newManualOrdersControl.OnPrintReport += PrintReport;
            revisionsToOrdersControl.OnPrintReport += PrintReport;
            ordersExpiringSoonControl.OnPrintReport += PrintReport;
            residentStatusChangesControl.OnPrintReport += PrintReport;
            messagesControl.OnPrintReport += PrintReport;
            reordersReceivedControl.OnPrintReport += PrintReport;
            systemStatusControl.OnPrintReport += PrintReport;
            facilityUsageStatusControl.OnPrintReport += PrintReport;
            rejectedOrdersControl.OnPrintReport += PrintReport;
            requestsReceivedControl.OnPrintReport += PrintReport;

            // Selects the first tab before any data is loaded.
            tabStrip.SelectedPage = tabFlaggedOrders;

            // Filling the list first gives BindData the server groups to pass on.
            InitFacilitiesList();
            BindData();
        }

        /// <summary>
        /// Formats the panel's current measure into its tab caption and removes any image from the
        /// tab. The other count handlers below follow the same pattern.
        /// </summary>
        private void NeedToUpdateFlaggedOrdersDataMeasure(object sender, EventArgs e)
        {
            tabFlaggedOrders.Text = string.Format(FlaggedOrdersTemplate, flaggedOrdersControl.GetDataMeasure());
            tabFlaggedOrders.Image = null;
        }

        private void NeedToUpdateNewManualOrdersDataMeasure(object sender, EventArgs e)
        {
            tabNewManualOrders.Text = string.Format(NewManualOrdersTemplate, newManualOrdersControl.GetDataMeasure());
            tabNewManualOrders.Image = null;
        }

        private void NeedToUpdateRevisionsToOrdersDataMeasure(object sender, EventArgs e)
        {
            tabRevisionsToOrders.Text = string.Format(RevisionsToOrdersTemplate, revisionsToOrdersControl.GetDataMeasure());
            tabRevisionsToOrders.Image = null;
        }

        private void NeedToUpdateRejectedDataMeasure(object sender, EventArgs e)
        {
            tabRejectedOrders.Text = string.Format(RejectedOrdersTemplate, rejectedOrdersControl.GetDataMeasure());
            tabRejectedOrders.Image = null;
        }

        private void NeedToUpdateOrdersExpiringDataMeasure(object sender, EventArgs e)
        {
            tabOrdersExpiringSoon.Text = string.Format(OrdersExpiringSoonTemplate, ordersExpiringSoonControl.GetDataMeasure());
            tabOrdersExpiringSoon.Image = null;
        }

        private void NeedToUpdateResidentStatusChangesDataMeasure(object sender, EventArgs e)
        {
            tabResidentStatusChanges.Text = string.Format(ResidentStatusChangesTemplate, residentStatusChangesControl.GetDataMeasure());
            tabResidentStatusChanges.Image = null;
        }

        private void NeedToUpdateMessagesDataMeasure(object sender, EventArgs e)
        {
            tabMessages.Text = string.Format(MessagesTemplate, messagesControl.GetDataMeasure());
            tabMessages.Image = null;
        }

        private void NeedToUpdateReordersReceivedDataMeasure(object sender, EventArgs e)
        {
            tabReordersReceived.Text = string.Format(ReordersReceivedTemplate, reordersReceivedControl.GetDataMeasure());
            tabReordersReceived.Image = null;
        }

        private void NeedToUpdateRequestsDataMeasure(object sender, EventArgs e)
        {
            tabRequestsReceived.Text = string.Format(RequestsReceivedTemplate, requestsReceivedControl.GetDataMeasure());
            tabRequestsReceived.Image = null;
        }

        /// <summary>
        /// Static, so it depends on AdminForm.CurrentInstance being set when a panel asks to print.
        /// </summary>
        private static void PrintReport(ReportInfo reportInfo)
        {
            AdminForm.CurrentInstance.ShowReport(reportInfo);
        }

        /// <summary>
        /// True only while InitFacilitiesList runs. It makes cbFacilities_SelectedIndexChanged
        /// ignore the selection changes caused by rebuilding the list.
        /// </summary>
        private bool _facilitiesListLoaded;
        /// <summary>
        /// Distinct ServerGroup values across the listed facilities. It stays null until
        /// InitFacilitiesList runs.
        /// </summary>
        private List<string> _sourceServers;

        private void InitFacilitiesList()
        {
            try
            {
                // Starts a new list on each call, so repeated calls do not pile up entries.
                _sourceServers = new List<string>();
                _facilitiesListLoaded = true;
                cbFacilities.Items.Clear();
                // The first entry is the all-facilities choice, paired with Guid.Empty as its
                // value.
                cbFacilities.Items.Add(new RadListDataItem(Glossary.ApplyGlossary(AllFacilitiesCaption), Guid.Empty));

                foreach (var facility in AssistedLivingCenterList.Get(EnvironmentInfo.CurrentPharmacy.OrganizationId, false))
                {
                    cbFacilities.Items.Add(new RadListDataItem(facility.Name, facility.GUID));

                    // A null ServerGroup is stored as an empty string. Facilities with groups "A",
                    // null and "A" give the list ["A", ""].
                    var server = facility.ServerGroup ?? "";
                    if (!_sourceServers.Contains(server))
                    {
                        _sourceServers.Add(server);
                    }
                }

                // Selecting index 0 raises SelectedIndexChanged. Because the flag is still set,
                // the handler returns without touching the panels.
                cbFacilities.SelectedIndex = 0;
            }
            finally
            {
                // Clears the flag in finally, so even a failed load does not leave the handler
                // muted.
                _facilitiesListLoaded = false;
            }
        }

        /// <summary>
        /// Casts the selected item's value, which is the facility GUID, or Guid.Empty for the
        /// all-facilities entry. The cast needs an item to be selected.
        /// </summary>
        protected Guid FacilityGuid => (Guid) cbFacilities.SelectedValue;

        private void BindData()
        {
            // The panels bound below. SourceServers is set on only some of them.
            var controls = new List<BaseDashboardControl>
            {
                flaggedOrdersControl,
                newManualOrdersControl,
                revisionsToOrdersControl,
                ordersExpiringSoonControl,
                residentStatusChangesControl,
                messagesControl,
                reordersReceivedControl,
                requestsReceivedControl,
                systemStatusControl, 
                facilityUsageStatusControl,
                rejectedOrdersControl
            };

            // When no server groups were found, SourceServers is not assigned, and the panels keep
            // whatever value they already had.
            if (_sourceServers != null && _sourceServers.Count > 0)
            {
                // One array instance is shared by every panel assigned below.
                var sourceServers = _sourceServers.ToArray();

                flaggedOrdersControl.SourceServers = sourceServers;
                newManualOrdersControl.SourceServers = sourceServers;
                revisionsToOrdersControl.SourceServers = sourceServers;
                ordersExpiringSoonControl.SourceServers = sourceServers;
                residentStatusChangesControl.SourceServers = sourceServers;
                reordersReceivedControl.SourceServers = sourceServers;
                requestsReceivedControl.SourceServers = sourceServers;
                facilityUsageStatusControl.SourceServers = sourceServers;
                rejectedOrdersControl.SourceServers = sourceServers;
            }

            foreach (var control in controls)
            {
                // Each panel has its own try, so one failing panel shows an error dialog and the
                // rest still bind.
                try
                {
                    // The argument passed is false. What it controls is not shown here.
                    control.BindData(false);
                }
                catch (Exception ex)
                {
                    ExceptionDialog.DisplayException(ex, ParentForm);
                }
            }
        }

        private void cbFacilities_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            // Skips the event while InitFacilitiesList is rebuilding the items.
            if (_facilitiesListLoaded)
            {
                return;
            }
            try
            {
                // The wait cursor covers the SetCartGuid calls. The finally block restores the
                // default cursor even if one of them throws.
                Cursor = Cursors.WaitCursor;
                // Read once, so every panel receives the same GUID.
                var facilityGuid = FacilityGuid;

                flaggedOrdersControl.SetCartGuid(facilityGuid);
                newManualOrdersControl.SetCartGuid(facilityGuid);
                revisionsToOrdersControl.SetCartGuid(facilityGuid);
                ordersExpiringSoonControl.SetCartGuid(facilityGuid);
                residentStatusChangesControl.SetCartGuid(facilityGuid);
                messagesControl.SetCartGuid(facilityGuid);
                reordersReceivedControl.SetCartGuid(facilityGuid);
                requestsReceivedControl.SetCartGuid(facilityGuid);
                systemStatusControl.SetCartGuid(facilityGuid);
                rejectedOrdersControl.SetCartGuid(facilityGuid);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
