/*
 * A WinForms user control that shows and changes the review state of one treatment (order). Three
 * panels of the same size share one spot: action buttons, a "Reviewed" checkbox with an info icon,
 * and an empty panel. ProcessReviewLevelAndStatus shows exactly one of them, based on the
 * facility's level of review and the treatment's review status. It runs each time Treatment is
 * assigned and again after every status change. The Approve, Reject and Fix handlers check rights
 * and the host's CheckTreatment delegate, edit the treatment, then call SetReviewStatus, which
 * saves or logs the change, redraws the panels and raises OnTreatmentReviewStatusChanged.
 * _dataLock keeps the checkbox and the treatment from feeding changes back into each other.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Utils;
using GalsaNex.Security;
using TreatmentReview = DortaRex.GalsaNex.Objects.Business.TreatmentReview;
using DortaRex.GalsaNex.Controls.Simple.Treatments;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    /// <summary>
    /// ReviewOrderControlcs
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Let original developer resolve this if it bothers them.")]
    public partial class ReviewOrderControlcs : UserControl
    {
        /// <summary>
        /// Set only through the Treatment setter. OnTreatmentNeedToSave passes it by ref, so a
        /// handler may swap it for another instance, and later code then works on that instance.
        /// </summary>
        private Treatment _treatment;
        private const string ReviewedTemplate = "Reviewed";
        /// <summary>
        /// {0} is filled with the reviewer's reversed full name from GetContactFullName, or
        /// "&lt;UNKNOWN&gt;" when the lookup fails.
        /// </summary>
        private const string ReviewedByTemplate = "Reviewed by {0}";
        /// <summary>
        /// True while the control changes the checkbox or writes ReviewContactGuid itself. This
        /// lets the CheckedChanged event, raised by SetReviewCheckboxState, skip writing
        /// ReviewContactGuid back onto the treatment.
        /// </summary>
        private bool _dataLock;

        /// <summary>
        /// Cache of reviewer names keyed by contact Guid. Only successful lookups are added, so a
        /// failed lookup is tried again on the next call, and Guid.Empty is never stored.
        /// </summary>
        private Dictionary<Guid, String> _contactNames = new Dictionary<Guid, String>();

        /// <summary>
        /// Represents the method that handles the OnTreatmentNeedToSave event.
        /// </summary>      
        /// <param name="treat">The Treatment being saved.</param>
        public delegate void OnTreatmentNeedToSaveDelegate(ref Treatment treat);

        /// <summary>
        /// Occurs when [on treatment need to save].
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "This is an 'event'.")]
        public event OnTreatmentNeedToSaveDelegate OnTreatmentNeedToSave = delegate { };

        /// <summary>
        /// Occurs when [on focus end date override].
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "This is an 'event'.")]
        public event EventHandler OnFocusEndDateOverride = delegate { };

        /// <summary>
        /// Occurs when [on enable edit mode].
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "This is an 'event'.")]
        public event EventHandler OnEnableEditMode = delegate { };

        /// <summary>
        /// Occurs when [on treatment review status changed].
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "This is an 'event'.")]
        public event TreatmentReviewStatusChanged OnTreatmentReviewStatusChanged = delegate { };

        /// <summary>
        /// Initializes a new instance of the <see cref="ReviewOrderControlcs"/> class.
        /// </summary>
        public ReviewOrderControlcs()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Sets the treatment.
        /// </summary>
        /// <value> The treatment. </value>
        public Treatment Treatment
        {
            // There is no getter. Assigning a value, including null, reruns
            // ProcessReviewLevelAndStatus at once.
            set
            {
                _treatment = value;
                // With a review level that allows review and a null treatment, showButtons stays
                // false, so the button panel is shown. The buttons are enabled only if the
                // facility's ReviewScope lacks CreatedByCurrentUser, and any click then stops at
                // CheckTreatmentValid.
                this.ProcessReviewLevelAndStatus();
            }
        }

        /// <summary>
        /// An explicit facility override. When it is null, SelectedALC falls back to
        /// EnvironmentInfo.CurrentFacility.
        /// </summary>
        private AssistedLivingCenter _selALC;

        /// <summary>
        /// Gets or sets the ALC.
        /// </summary>
        /// <value> The ALC. </value>
        public AssistedLivingCenter SelectedALC
        {
            get
            {
                return _selALC ?? EnvironmentInfo.CurrentFacility;

            }
            // Setting this does not redraw the panels. Assign it before Treatment so the panel
            // choice uses this facility.
            set { _selALC = value;}
        }
        /// <summary>
        /// Gets or sets the check treatment.
        /// </summary>
        /// <value> The check treatment. </value>
        public CheckTreatmentValidToSave CheckTreatment { get; set; }


        /// <summary>
        /// Gets or sets the Action that prompts the user for disposition.
        /// </summary>
        /// <value> The prompt for disposition. </value>
        public Action<Treatment> PromptDisposition { get; set; }


        /// <summary>
        /// Gets or sets the Action that prompts the user to mark the item received.
        /// </summary>
        /// <value>The prompt for med receipt.</value>
        public Action<Treatment> PromptReceiveMeds { get; set; }

        /// <summary>
        /// Gets the user can review Orders.
        /// </summary>
        protected bool UserCanReviewOrders
        {
            // Read on every access rather than cached, so a rights change for the logged-in user
            // is seen on the next check.
            get { return UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ReviewOrders); }
        }

        /// <summary>
        /// Processes the review level and status.
        /// </summary>
        private void ProcessReviewLevelAndStatus()
        {
            // With no facility at all, nothing is changed and the panels keep whatever visibility
            // they already had.
            if (SelectedALC != null)
                switch (SelectedALC.LevelOfReview)
                {
                    case TreatmentReview.LevelOfReview.NoReview:
                        pnlButtons.Visible = pnlReviewed.Visible = false;
                        pnlNoReview.Visible = true;
                        break;
                    case TreatmentReview.LevelOfReview.ReviewEnabled:
                    case TreatmentReview.LevelOfReview.ReviewRequiredTimed:
                    case TreatmentReview.LevelOfReview.ReviewRequired:
                        // Three-way result: false shows the action buttons, true shows the
                        // "Reviewed" checkbox panel, and null shows the empty panel and skips the
                        // button update.
                        bool? showButtons = false;
                        // A null treatment keeps the false value, so the buttons are shown.
                        if (_treatment != null)
                        {
                            switch (_treatment.ReviewStatus)
                            {
                                case TreatmentReview.ReviewStatus.None:
                                    showButtons = null; // Do nothing
                                    break;

                                case TreatmentReview.ReviewStatus.Pending:
                                    // A pending order gets buttons only when its ReviewType is one
                                    // that IsOrderCanBeReviewed accepts; otherwise it falls to the
                                    // empty panel.
                                    if (!TreatmentReview.IsOrderCanBeReviewed(_treatment.ReviewType))
                                        showButtons = null; // Do nothing
                                    break;

                                // A plain Reviewed status shows the empty panel. Only Approved and
                                // Rejected show the checkbox panel.
                                case TreatmentReview.ReviewStatus.Reviewed:
                                    showButtons = null; // Do nothing
                                    break;

                                case TreatmentReview.ReviewStatus.Approved:
                                case TreatmentReview.ReviewStatus.Rejected:
                                    // GetContactFullName returns "<UNKNOWN>" rather than null, so
                                    // in practice the next test turns on whether ReviewContactGuid
                                    // is empty.
                                    var reviewerName = GetContactFullName(_treatment.ReviewContactGuid);
                                    // Example: Guid.Empty gives "<UNKNOWN>", but the second test
                                    // fails, so the box is unchecked and reads "Reviewed". A
                                    // non-empty Guid whose lookup throws gives "Reviewed by
                                    // <UNKNOWN>" with the box checked.
                                    if ((reviewerName != null) && (_treatment.ReviewContactGuid != Guid.Empty))
                                    {
                                        // This goes through the lock, so the CheckedChanged
                                        // handler leaves ReviewContactGuid as it is.
                                        SetReviewCheckboxState(true);
                                        pctbxInfo.Visible = true;
                                        chckbxReviewed.Text = string.Format(ReviewedByTemplate, reviewerName);
                                        // The info balloon shows the review time as the current
                                        // culture's short date followed by its short time.
                                        ttInfo.SetToolTip(pctbxInfo, string.Format("{0} {1}", _treatment.ReviewStatusDateTime.Value.ToShortDateString(), _treatment.ReviewStatusDateTime.Value.ToShortTimeString()));
                                    }
                                    else
                                    {
                                        SetReviewCheckboxState(false);
                                        pctbxInfo.Visible = false;
                                        chckbxReviewed.Text = ReviewedTemplate;
                                    }
                                    showButtons = true;
                                    break;

                                default:
                                    showButtons = null;
                                    break;
                            }
                            // The title is set only when the buttons will show. New and DC orders
                            // get a title; other types get an empty one.
                            if (showButtons.HasValue && !showButtons.Value)
                                ttButtons.ToolTipTitle = GetTooltipTitle(_treatment.ReviewType);
                        }

                        // Exactly one of the three panels is left visible.
                        if (showButtons != null)
                        {
                            pnlNoReview.Visible = false;
                            pnlButtons.Visible = !showButtons.Value;
                            pnlReviewed.Visible = showButtons.Value;
                        }
                        else
                        {
                            pnlButtons.Visible = pnlReviewed.Visible = false;
                            pnlNoReview.Visible = true;
                            // Returning here leaves the buttons' Enabled state as it was before.
                            return;
                        }

                        // This reads back the visibility just set. WinForms reports Visible as
                        // false while a parent is not shown, and in that case UpdateButtonsState
                        // changes nothing.
                        UpdateButtonsState(pnlButtons.Visible);
                        break;

                    default:
                        pnlButtons.Visible = pnlReviewed.Visible = false;
                        pnlNoReview.Visible = true;
                        break;
                }
        }

        /// <summary>
        /// Returns the cached or looked-up reversed full name, or "&lt;UNKNOWN&gt;" for an empty
        /// Guid or a failed lookup.
        /// </summary>
        private string GetContactFullName(Guid contactGuid)
        {
            if (contactGuid == Guid.Empty)
                return "<UNKNOWN>";

            if (!_contactNames.ContainsKey(contactGuid))
            {
                try
                {
                    var user = Util.DataCache.GetUser(contactGuid);
                    _contactNames.Add(contactGuid, user.FullNameReverse);
                }
                catch (Exception)
                {
                    // Any exception from the lookup or from reading the name ends here, and
                    // nothing is cached for that Guid.
                    return "<UNKNOWN>";
                }
            }
            return _contactNames[contactGuid];
        }


        /// <summary>
        /// Maps the review type to the balloon title of the button tooltips. Any type not matched
        /// returns an empty string.
        /// </summary>
        private static string GetTooltipTitle(TreatmentReview.ReviewType reviewType)
        {
            switch (reviewType)
            {
                case TreatmentReview.ReviewType.None:
                case TreatmentReview.ReviewType.Changed:
                    return string.Empty;

                case TreatmentReview.ReviewType.New:
                    return "Review: New Order";

                case TreatmentReview.ReviewType.DC:
                    return "Review: Discontinue Order";

                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Sets the state of the review.
        /// </summary>
        /// <param name="newReviewStatus">The new review status.</param>
        /// <param name="contactGuid">The contact GUID.</param>
        /// <param name="reviewNotes">The review notes.</param>
        private void SetReviewStatus(TreatmentReview.ReviewStatus newReviewStatus, Guid contactGuid, string reviewNotes)
        {
            // The instance is kept before the save because the save handler may replace
            // _treatment. Listeners of OnTreatmentReviewStatusChanged get the instance that was
            // reviewed.
            var origTreatment = _treatment;
            // The metric spans the save or log step and the panel refresh.
            var metric = ClientMetrics.StartMetric("ReviewOrder", true);
            // A treatment with unsaved edits is saved whole by the host, with the new status and
            // comment written onto it first. In this branch contactGuid is not written; the
            // reviewer comes from whatever ReviewContactGuid already holds.
            if (_treatment.IsDirty)
            {
                _treatment.ReviewStatus = newReviewStatus;
                _treatment.ReviewComment = reviewNotes;
                // The event defaults to an empty delegate, so it never throws for lack of
                // subscribers. With no subscribers, nothing is saved.
                this.OnTreatmentNeedToSave(ref _treatment);
            }
            else
            {
                // An unchanged treatment is not edited here; the review is recorded through the
                // command with the given reviewer and notes.
                TreatmentReviewCommand.Log(_treatment, contactGuid, newReviewStatus, reviewNotes);
            }

            // Redraws from _treatment, which may now be the instance the save handler returned.
            this.ProcessReviewLevelAndStatus();
            this.OnTreatmentReviewStatusChanged(origTreatment);
            metric.LogElapsed();
        }


        /// <summary>
        /// Updates the state of the buttons.
        /// </summary>
        /// <param name="isPanelVisible">if set to <c>true</c> [is panel visible].</param>
        private void UpdateButtonsState(bool isPanelVisible)
        {
            if (isPanelVisible)
            {
                // All three buttons are enabled or disabled together. Example: the facility's
                // scope has CreatedByCurrentUser and the current user created the order, so all
                // three are disabled even for a user with the ReviewOrders right.
                btnApprove.Enabled = btnReject.Enabled = btnFix.Enabled = UserCanReviewOrders && IsUserCanReviewCreatedOrders();
                // The Telerik inner button element has its own Enabled state, which is kept in
                // step with the control's.
                btnApprove.ButtonElement.Enabled = btnApprove.Enabled;
                btnReject.ButtonElement.Enabled = btnReject.Enabled;
            }
        }
    
        /// <summary>
        /// Check if current user is allowed to review orders created by him/her
        /// </summary>
        /// <returns></returns>
        private bool IsUserCanReviewCreatedOrders()
        {
            // True when there is no facility, when the facility's ReviewScope does not include
            // CreatedByCurrentUser, or when a treatment is loaded and the current user did not
            // create it. A null treatment under that scope gives false.
            return SelectedALC == null 
                || (SelectedALC.ReviewScope & TreatmentReview.ReviewScope.CreatedByCurrentUser) == 0 
                || (_treatment != null && !_treatment.IsCreatedByCurrentUser());
        }

        private void SetReviewCheckboxState(bool newState)
        {
            // If the lock is already held, the checkbox is not changed at all.
            if (!_dataLock)
            {
                try
                {
                    _dataLock = true;
                    chckbxReviewed.Checked = newState;
                }
                finally
                {
                    // Released in finally, so an exception from a CheckedChanged handler cannot
                    // leave the lock stuck.
                    _dataLock = false;
                }
            }
        }
        private bool CheckTreatmentValid(bool ignoreRequiredFields = false)
        {
            // Every action is refused until the host assigns CheckTreatment, because a null
            // delegate gives false. ignoreRequiredFields is passed through unchanged; only Reject
            // passes true.
            return _treatment != null 
                && _treatment.IsValid 
                && CheckTreatment != null 
                && CheckTreatment(_treatment, ignoreRequiredFields);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.UserControl.Load"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Syncs the Telerik inner elements with the Enabled values set earlier, including
            // those set before the control was loaded.
            btnApprove.ButtonElement.Enabled = btnApprove.Enabled;
            btnReject.ButtonElement.Enabled = btnReject.Enabled;
        }
        /// <summary>
        /// Handles the Click event of the btnApprove control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Let original developer resolve this if it bothers them.")]
        private void OnButtonApproveClick(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is restored in finally, and any exception is shown in the error
                // dialog instead of escaping the click.
                Cursor = Cursors.WaitCursor;

                // Rights are checked again here because TryApproveOrder calls this handler
                // directly, without a click.
                if (UserCanReviewOrders && CheckTreatmentValid())
                {
                    //Approving should clear out the NeedsReview Flag
                    if (_treatment.NeedsReview && UserIdentity.LoggedInUser.IsAllowed(_treatment.GetEditRight()))
                    {
                        // The flag is cleared only when the user also has the treatment's edit
                        // right. Otherwise approval still goes ahead with the flag left set.
                        _treatment.NeedsReview = false;
                    }
                    // Start dates are adjusted before the prompts run and before the save, so both
                    // see the adjusted order.
                    AdjustOrderStartDate(_treatment);

                    // An order that has already ended prompts for disposition when the facility
                    // asks for it. Otherwise the receive-meds prompt may run; the two never both
                    // run.
                    if (SelectedALC.MedDispositionOnDC && _treatment.EndDateActual < DateTime.Now)
                    {
                        // No prompt appears if the host has not set the action.
                        PromptDisposition?.Invoke(_treatment);
                    }
                    else if (SelectedALC.EnableReceiveMedsWhenApproving)
                    {
                        PromptReceiveMeds?.Invoke(_treatment);
                    }

                    // Approval is recorded with an empty comment.
                    SetReviewStatus(TreatmentReview.ReviewStatus.Approved, UserIdentity.LoggedInUser.ContactGUID, String.Empty);
                }
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void AdjustOrderStartDate(Treatment treatment)
        {
            // Runs only when the facility's level is at or above ReviewRequired in the enum's
            // order and the facility asks to move start dates to the approval time.
            if(SelectedALC.LevelOfReview >= TreatmentReview.LevelOfReview.ReviewRequired 
            && SelectedALC.AdjustOrderStartDateToApprovalDate)
            {
                var datetimeNow = DateTime.Now;
                DateTime? newStartDate = null;

                // An order that has already ended starts at its end date. An order that started in
                // the past starts at the current time passed through RoundDownToHour. An order
                // starting in the future is left unchanged.
                if (treatment.EndDateActual < datetimeNow)
                    newStartDate = treatment.EndDateActual;
                
                else if(treatment.StartDateActual < datetimeNow)
                    newStartDate = datetimeNow.RoundDownToHour();

                if (newStartDate.HasValue)
                {
                    // The new start is written where the start currently comes from: the override
                    // if one is set, otherwise the base start time.
                    if (treatment.IsStartDateOverridden)
                        treatment.StartDateOverride = newStartDate;
                    else
                        treatment.StartDateTime = newStartDate;
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the btnReject control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Let original developer resolve this if it bothers them.")]
        private void OnButtonRejectClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // Rejection validates with ignoreRequiredFields set to true, unlike Approve and
                // Fix.
                if (UserCanReviewOrders && CheckTreatmentValid(true))
                {
                    // Rejecting changes the end date, so the user also needs the treatment's edit
                    // right. Without it, a warning is shown and nothing changes.
                    if (!UserIdentity.LoggedInUser.IsAllowed(_treatment.GetEditRight()))
                    {
                        const string cannotRejectMessage = "You do not have the necessary permissions to modify this order, so you cannot reject this order.  Please contact a supervisor or administrator in order to reject this order.";
                        MessageBoxOK.ShowMessageBox("Cannot Reject", cannotRejectMessage, ParentForm,MessageBoxIcon.Warning);
                        return;
                    }

                    // Filled in by the input dialog through ref. Cancelling the dialog leaves the
                    // treatment untouched.
                    string reason = null;
                    switch (_treatment.ReviewType)
                    {
                        case TreatmentReview.ReviewType.None:
                        case TreatmentReview.ReviewType.New:
                            if (GetInputDialog.ShowMessageBox("Reject New Order", "You have rejected this new order. It will be DC'd immediately.\r\n\r\nPlease provide a reason for the rejection:", ParentForm, ref reason) == DialogResult.OK)
                            {
                                // Setting the end to the start time means a rejected new order
                                // never runs.
                                _treatment.EndDateOverride = _treatment.StartDateTime;
                                if (_treatment.NeedsReview) _treatment.NeedsReview = false;
                                SetReviewStatus(TreatmentReview.ReviewStatus.Rejected, UserIdentity.LoggedInUser.ContactGUID, reason);
                            }
                            break;
                        // Changed orders cannot be rejected here. Only a message is shown, and the
                        // review status stays the same.
                        case TreatmentReview.ReviewType.Changed:
                            MessageBoxOK.ShowMessageBox("Warning", "Contact your pharmacy to correct these changes.", ParentForm);
                            break;
                        case TreatmentReview.ReviewType.DC:
                            if (GetInputDialog.ShowMessageBox("Reject DC Order", "The End Date will be set to a year from now.  If you need to change it, please do so now.\r\n\r\nPlease provide a reason for the rejection:", ParentForm, ref reason) == DialogResult.OK)
                            {
                                // A rejected discontinue keeps the order running by pushing its
                                // end one year past now. The reviewer, status and comment are also
                                // set on the object before SetReviewStatus runs.
                                _treatment.EndDateOverride = DateTime.Now.AddYears(1);
                                _treatment.ReviewContactGuid = UserIdentity.LoggedInUser.ContactGUID;
                                _treatment.ReviewStatus = TreatmentReview.ReviewStatus.Rejected;
                                _treatment.ReviewComment = reason;
                                if (_treatment.NeedsReview) _treatment.NeedsReview = false;
                                SetReviewStatus(TreatmentReview.ReviewStatus.Rejected, UserIdentity.LoggedInUser.ContactGUID, reason);
                                // Raised after the save so the host can move focus to the end-date
                                // override for the user to adjust.
                                OnFocusEndDateOverride(this, EventArgs.Empty);
                            }
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Approve review order, if allowed.
        /// </summary>
        public void TryApproveOrder()
        {
            // Runs the approve logic only when the button is enabled, as set by
            // UpdateButtonsState. The null event args are never read by the handler.
            if (btnApprove.Enabled)
                OnButtonApproveClick(this, null);
        }

        /// <summary>
        /// Reject review order, if allowed.
        /// </summary>
        public void TryRejectOrder()
        {
            // Same gate as TryApproveOrder, using the Reject button's Enabled state.
            if (btnReject.Enabled)
                OnButtonRejectClick(this, null);
        }

        /// <summary>
        /// Handles the Click event of the btnFix control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Let original developer resolve this if it bothers them.")]
        private void OnButtonFixClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                if (UserCanReviewOrders && CheckTreatmentValid())
                {
                    // Records an approval like Approve does, but skips the NeedsReview, start-date
                    // and prompt steps. It then raises OnEnableEditMode so the host can open the
                    // order for editing.
                    SetReviewStatus(TreatmentReview.ReviewStatus.Approved, UserIdentity.LoggedInUser.ContactGUID, String.Empty);
                    OnEnableEditMode(this, EventArgs.Empty);
                }
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Called when [reviewed checkbox checked changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnReviewedCheckboxCheckedChanged(object sender, EventArgs e)
        {
            // The rights and validity check runs before the lock test, so CheckTreatment is also
            // called when the control sets the checkbox itself.
            if (UserCanReviewOrders && CheckTreatmentValid())
            {
                if (!_dataLock)
                {
                    try
                    {
                        _dataLock = true;
                        // Only the reviewer Guid changes: checked sets the current user's contact
                        // Guid, and unchecked sets Guid.Empty. Nothing is saved and the status is
                        // not changed here.
                        _treatment.ReviewContactGuid = (chckbxReviewed.Checked) ? UserIdentity.LoggedInUser.ContactGUID : Guid.Empty;
                    }
                    finally
                    {
                        _dataLock = false;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container holds both tooltips, which were created with it.
            if (disposing)
                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);

            // These fields are cleared only after base disposal has run.
            _treatment = null;
            _contactNames = null;
        }
    }
}
