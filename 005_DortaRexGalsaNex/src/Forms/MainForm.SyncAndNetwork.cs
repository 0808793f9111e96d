/*
 * Menu, status and screen-switching behaviour for the main window. Most click handlers set a wait
 * cursor, do their work, show any exception through ExceptionDialog and restore the cursor in a
 * finally block. Calls that may come from background threads (replication progress, network
 * status, reminder and messaging errors) are passed to the UI thread with BeginInvoke before they
 * touch controls. Screens are swapped in only after TryChangeTab allows it, and are then hosted
 * through ShowControl. The log-off path switches facility and tears down and rebuilds application
 * state in a fixed order.
 */
namespace DortaRex.GalsaNex.Forms
{
    using System;
    using System.Data.SqlServerCe;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Web;
    using System.Windows.Forms;
    using Controls.Forms;
    using Controls.Util;
    using Controls;
    using Controls.MedPass;
    using Core;
    using Objects;
    using Objects.Business;
    using Objects.Business.Base;
    using Objects.Business.Security;
    using Objects.Business.UserDataAccessActivity;
    using Objects.Offline;
    using Objects.ReadOnly;
    using Utilities;
    using UserControls;
    using GalsaNex.Objects.Business.Facility;
    using Telerik.WinControls.UI;
    using System.Xml.Linq;
    using Newtonsoft.Json;
    using System.Net.Http;
    using AppUpdaterObjects;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Main form for MedCenter application
    /// </summary>
    public partial class MainForm : ShapedForm, IItemScannedEventReceiver
    {
        #region Event Handlers

        #region ToolStrip Menu - File

        /// <summary>
        /// Handles the Click event of the mnuLogOff control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mnuLogOff_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor stays until the finally block, even if the facility dialog is
                // cancelled or something throws.
                this.Cursor = Cursors.WaitCursor;

                // Facility users are simply logged out; other users stay signed in and pick a
                // facility from their organization.
                if (UserIdentity.LoggedInUser.IsFacilityUser)
                {
                    // don't display organizations, only facilities
                    LogOut();
                }
                else
                {
                    // alcId is filled by the dialog's out parameter and only read after the dialog
                    // returns OK.
                    int alcId;
                    bool staysOnline;
                    bool disableOffline = !OfflineMonitor.OfflineEnabled;

                    var frm = new SelectLoginFacilityDialog();

                    // The dialog may change disableOffline by ref; on return it is true when the user
                    // chose to stay online. It starts as true exactly when offline mode is off.
                    if (frm.ShowDialog(EnvironmentInfo.CurrentOrganization, this, ref disableOffline, out alcId) == DialogResult.OK)
                    {
                        // staysOnline ends up false only when offline mode is enabled and the user
                        // did not keep online access; in that case the local offline store is
                        // prepared for the new facility.
                        staysOnline = !(disableOffline == false && OfflineMonitor.OfflineEnabled);

                        if (staysOnline == false && OfflineMonitor.OfflineEnabled)
                        {
                            // Worked case: offline mode enabled and the user leaves online-only
                            // off, so disableOffline is false and staysOnline becomes false; the
                            // offline store is set up for alcId before the facility is loaded.
                            SetupOffline(alcId, Guid.Empty, null, 1);
                        }

                        // InitAlc sets _alc, whose server group, organization and pharmacy ids are
                        // read on the next line.
                        this.InitAlc(OrganizationBase.Get<AssistedLivingCenter>(alcId));

                        AppConfig.SetEnvironmentParameters(this._alc.ServerGroup, this._alc.OrganizationId, this._alc.PharmacyId);

                        // The security profile is refreshed once the facility and its server group
                        // are set, so rights apply to the newly chosen facility rather than the previous one.
                        UserIdentity.LoggedInUser.RefreshSecurityProfile();

                        // Preferences, cached data, vital sign providers and a Shift Change left to
                        // finish later still hold values for the previous facility and are cleared
                        // before the application is initialised again.
                        AppUserPreferences.Reset();
                        DataCache.ClearAll();
                        ClientVitalSignsProvider.Reset();
                        ShiftChange.ClearSaved();
                        // The pharmacy flag is taken from the current organization and handed to
                        // InitializeApplication together with the offline choice.
                        bool isPharmacyUser = EnvironmentInfo.CurrentOrganization is Pharmacy;
                        ReminderMonitor.Stop();
                        // The activity logger is stopped before InitializeApplication starts it
                        // again for the new facility.
                        UserActivityLogger.Stop();
                        // The offline choice made in the dialog is passed on, so the rebuilt
                        // application follows the user's online or offline decision.
                        InitializeApplication(disableOffline, true, isPharmacyUser, false);
                        // Configuration monitors are stopped after InitializeApplication;
                        // whatever restarts them is outside this method.
                        ConfigurationMonitors.Instance.Stop();
                        // Ends on the home screen for the new facility.
                        ShowHome(true);
                    }
                }
            }
            catch (Exception err)
            {
                // Any failure in the switch is shown to the user, and the finally block still
                // restores the cursor.
                ExceptionDialog.DisplayException(err, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Starts a drag only when the pointer's cursor is not Default, that is, when
        /// ResizeControlBottom_MouseMove has switched it to the resize cursor near the bottom edge.
        /// </summary>
        private void ResizeControl_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                Control ctrl = (Control)sender;

                if (ctrl.Cursor != Cursors.Default)
                {
                    // The press point is stored in form client coordinates, so later moves can be
                    // compared with it even if the control shifts.
                    this._mouseDownResizePt = PointToClient(Control.MousePosition);
                    // Remembering the control lets MouseMove ignore events from any other control
                    // while this drag is active.
                    this._resizeControl = ctrl;
                }
            }
            catch
            {
            }
        }

        private void ResizeControl_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Point.Empty together with a null control marks the state where no drag is in
                // progress; MouseMove checks for it.
                this._mouseDownResizePt = Point.Empty;
                this._resizeControl = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Acts only while the left button is held, a press point is recorded, and the event comes
        /// from the control that started the drag.
        /// </summary>
        private void ResizeControl_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left && this._mouseDownResizePt != Point.Empty && sender == this._resizeControl)
                {
                    Point now = PointToClient(Control.MousePosition);

                    // The deltas measure how far the pointer has moved, in form coordinates, since
                    // the mouse-down point.
                    var xDelta = now.X - this._mouseDownResizePt.X;
                    var yDelta = now.Y - this._mouseDownResizePt.Y;

                    // ResumeLayout sits in finally, so layout is resumed even if the work between
                    // the two calls throws.
                    try
                    {
                        SuspendLayout();
                    }
                    finally
                    {
                        ResumeLayout();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shared mouse-move handler for resizable controls. With no button held it only updates
        /// the cursor; with a button held it passes the event to the drag logic.
        /// </summary>
        private void ResizeControlBottom_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.None)
                {
                    Control ctrl = (Control)sender;
                    // The bottom 10 pixels act as the grip: for a control 200 pixels high, any e.Y
                    // from 190 upward shows the north-south resize cursor.
                    if (e.Y >= ctrl.Height - 10)
                    {
                        ctrl.Cursor = Cursors.SizeNS;
                    }
                    else
                    {
                        ctrl.Cursor = Cursors.Default;
                    }
                }
                else
                {
                    // A press that began outside the grip leaves the stored point empty, so
                    // ResizeControl_MouseMove does nothing with it.
                    ResizeControl_MouseMove(sender, e);
                }
            }
            catch
            {
            }
        }

        #endregion

        #region ToolStrip Menu - Help

        /// <summary>
        /// Replication events handlers
        /// </summary>
        private void SyncComplete(IAsyncResult result)
        {
            // AsyncState carries the SqlCeReplication object, so the cast comes before the try and
            // only errors from EndSynchronize are reported as a failed sync.
            var rep = (SqlCeReplication)result.AsyncState;
            try
            {
                // EndSynchronize finishes the asynchronous sync and rethrows any error raised
                // while it ran, which sends control to the failure message.
                rep.EndSynchronize(result);
                DisplayReplicationStatus(result, "Sync Complete!");
            }
            catch (Exception err)
            {
                DisplayReplicationStatus(result, "Sync Failed ! - " + err.Message);
            }
        }

        /// <summary>
        /// Progress callback: the name is the table currently being uploaded.
        /// </summary>
        private void SyncStartTableUpload(IAsyncResult result, string name)
        {
            DisplayReplicationStatus(result, "Uploading Table '" + name + "'...");
        }

        /// <summary>
        /// Progress callback: the name is the table currently being downloaded.
        /// </summary>
        private void SyncStartTableDownload(IAsyncResult result, string name)
        {
            DisplayReplicationStatus(result, "Downloading Table '" + name + "'...");
        }

        private void SyncStatusUpdate(IAsyncResult result, int value)
        {
        }

        /// <summary>
        /// Reached from replication callbacks on worker threads, so it queues itself onto the UI
        /// thread before updating the label.
        /// </summary>
        private void DisplayReplicationStatus(IAsyncResult result, string msg)
        {
            if (InvokeRequired)
            {
                // OnStartTableUpload is used as the delegate because its parameters (IAsyncResult,
                // string) match this method.
                BeginInvoke(new OnStartTableUpload(DisplayReplicationStatus), result, msg);
                return;
            }

            lblRepStatus.Text = msg;
            // DoEvents lets the label repaint at once, so each table message is visible while
            // later callbacks keep arriving.
            Application.DoEvents();
        }


        /// <summary>
        /// Handles the Click event of the mnuHelpAbout control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mnuHelpAbout_Click(object sender, EventArgs e)
        {
            try
            {
                AboutDialog aboutBox = new AboutDialog();
                // Shown modally with this form as owner.
                aboutBox.ShowDialog(this);
            }
            catch (Exception err)
            {
                ExceptionDialog.DisplayException(err, this);
            }
        }

        private void mnuAdminOptions_Click(object sender, EventArgs e)
        {
            try
            {
                this.ShowOptions();
            }
            catch (Exception err)
            {
                ExceptionDialog.DisplayException(err, this);
            }
        }

        /// <summary>
        /// Handles the Click event of the mnuHelpContactUs control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mnuHelpContactUs_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Process.Start with the configured contact address lets the shell open it in its
                // default handler; an empty or invalid value ends up in the exception dialog.
                Process.Start(EnvironmentInfo.FeatureList.ContactUrl);
            }
            catch (Exception err)
            {
                ExceptionDialog.DisplayException(err, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void ChangePasswordClick(object sender, EventArgs e)
        {
            ShowChangePassword();
        }

        private void mnuHelpTestConnection_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Owner is set so the connection dialog belongs to the main form; the test starts
                // as soon as the dialog is shown.
                ConnectionCheck connCheck = new ConnectionCheck();
                connCheck.Owner = this;
                connCheck.ShowAndStartTest();
            }
            catch (Exception err)
            {
                ExceptionDialog.DisplayException(err, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #region NetworkStatus
        /// <summary>
        /// Static entry point that may be called before the main form exists or from a background
        /// thread. A null CurrentInstance makes the call a no-op, and any error is swallowed so a
        /// status update never breaks its caller.
        /// </summary>
        internal static void ShowNetworkStatus(bool connectionActive, string errorMsg)
        {
            try
            {
                if (CurrentInstance != null)
                {
                    if (CurrentInstance.InvokeRequired)
                    {
                        // Re-queues the same call on the UI thread with the same arguments.
                        CurrentInstance.BeginInvoke(new ShowNetworkStatusDelegate(ShowNetworkStatus), connectionActive, errorMsg);
                    }
                    else
                    {
                        // The disconnected picture shows exactly when the connection is reported
                        // as inactive; its VisibleChanged handler starts or stops the delay timer.
                        CurrentInstance.picNetworkDisconnected.Visible = !connectionActive;

                        if (!connectionActive)
                        {
                            // A repeated disconnect report starts the timer again if it has been
                            // created; before the picture is first shown, the timer is still null.
                            if (CurrentInstance._delayConnectionClear != null)
                                CurrentInstance._delayConnectionClear.Start();
                        }
                    }
                }
            }
            catch
            {
                // ignore
            }
        }


        /// <summary>
        /// Creates the delay timer the first time the disconnected picture appears and reuses it
        /// afterwards. Showing the picture starts the timer, hiding it stops the timer.
        /// </summary>
        private void picNetworkDisconnected_VisibleChanged(object sender, EventArgs e)
        {
            if (this.picNetworkDisconnected.Visible)
            {
                if (this._delayConnectionClear == null)
                {
                    // A Windows Forms timer raises Tick on the UI thread, so its handler can use
                    // the form directly.
                    this._delayConnectionClear = new System.Windows.Forms.Timer();
                    this._delayConnectionClear.Interval = 60000; // 1 minute
                    this._delayConnectionClear.Tick += new EventHandler(_delayConnectionClear_Tick);
                }
                this._delayConnectionClear.Start();
            }
            else
            {
                if (this._delayConnectionClear != null)
                    this._delayConnectionClear.Stop();
            }
        }

        /// <summary>
        /// Stops the delay timer, so each Start gives a single tick about 60 seconds later; calls
        /// from another thread are first passed to the UI thread.
        /// </summary>
        private void _delayConnectionClear_Tick(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(_delayConnectionClear_Tick), sender, e);
                return;
            }

            this._delayConnectionClear.Stop();
        }

        /// <summary>
        /// Same connection test as the Help menu item, reached from the offline menu.
        /// </summary>
        private void mnuOfflineTestConnection_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ConnectionCheck connCheck = new ConnectionCheck();
                connCheck.Owner = this;
                connCheck.ShowAndStartTest();
            }
            catch (Exception err)
            {
                ExceptionDialog.DisplayException(err, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        private void mnuOfflineUpdateNow_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Starts an offline update immediately; errors such as a sync that is already
                // running appear in the exception dialog.
                OfflineMonitor.CurrentMonitor.UpdateNow(true, false);
            }
            catch (Exception err)
            {
                ExceptionDialog.DisplayException(err, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void mnuOfflineDetails_Click(object sender, EventArgs e)
        {
            this.ShowOfflineDetails();
        }

        /// <summary>
        /// Offline details open modeless and centred on this form, so the main window stays usable;
        /// two menu items share this method.
        /// </summary>
        private void ShowOfflineDetails()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                var frm = new OfflineDetails();
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.Show(this);
            }
            catch (Exception err)
            {
                ExceptionDialog.DisplayException(err, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void mnuHelpOfflineDetails_Click(object sender, EventArgs e)
        {
            this.ShowOfflineDetails();
        }

        /// <summary>
        /// Example: with connected false and offline mode enabled, the balloon shows for 4000 ms;
        /// with connected true it shows only when forceDisplay is set.
        /// </summary>
        private void CheckAndShowOfflineWarning(bool connected, bool forceDisplay)
        {
            if (forceDisplay || (!connected && OfflineMonitor.OfflineEnabled))
            {
                this.offlineNotifyBalloon.Show(4000);
            }
        }

        /// <summary>
        /// For the offline label and the disconnected picture, the normal tooltip is cancelled and
        /// the offline balloon is shown instead for 4000 ms.
        /// </summary>
        private void ttOfflineWarning_Popup(object sender, PopupEventArgs e)
        {
            if (e.AssociatedControl == this.lblOfflineStatus || e.AssociatedControl == this.picNetworkDisconnected)
            {
                e.Cancel = true;
                this.offlineNotifyBalloon.Show(4000);
            }
        }

        #endregion

        #region ToolStrip Menu -  Settings

        private void mnuSettingsSuppliers_Click(object sender, EventArgs e)
        {
            showSuppliers();
        }

        #endregion

        #endregion

        #region Show User Controls

        private void mnuHelpCheckForUpdates_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Auto-update settings are loaded only when no update server URL has been set yet,
                // so later checks reuse them.
                if (string.IsNullOrEmpty(autoUpdateControl1.UpdateServerUrl))
                    SetupAutoUpdate();

                // The customer GUID is set on every check, so it matches the organization that is
                // current at that moment.
                autoUpdateControl1.CustomerGUID = EnvironmentInfo.CurrentOrganization.OrganizationGUID;
                autoUpdateControl1.ParentForm = this;
                // Passing true starts the update check right away from this menu.
                autoUpdateControl1.CheckNowForUpdates(true);
            }
            catch (Exception err)
            {
                ExceptionDialog.DisplayException(err, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Assigns an exception that happened when attempting to get reminders, so that
        /// the macro status panel will display properly
        /// </summary>
        internal void DisplayRemindersError(Exception ex)
        {
            // Reminder errors may arrive from a background thread, so the exception is sent to
            // ToggleRemindersButton on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new ShowErrorStatusDelegate(ToggleRemindersButton), ex);
                return;
            }

            ToggleRemindersButton(ex);
        }

        internal void DisplayMessagingError(Exception ex)
        {
            if (InvokeRequired)
            {
                // Same thread handling as for reminders, but for the messages button.
                BeginInvoke(new ShowErrorStatusDelegate(ToggleMessagesButton), ex);
                return;
            }

            ToggleMessagesButton(ex);
        }

        /// <summary>
        /// Opens the medication pass that matches the most pressing due reminder for one patient.
        /// Only reminders whose ReminderTime is at or before now count, and within a category the
        /// earliest ScheduledTime wins. Categories are tried in a fixed order: medication, physical
        /// treatment, ADL, behaviour, then any due reminder.
        /// </summary>
        internal void NeedToOpenMedPass(PatientReminder reminder)
        {
            // A null reminder, or one with no reminders and no bowel alert, opens nothing.
            if (reminder == null || (reminder.Reminders.Count == 0 && !reminder.HaveBowelAlert))
                return;

            // Defaults describe a normal medication pass on the medication cart. They stay in
            // place when a medication reminder is found or when the any-type fallback is used.
            TimeSlotGroup tmGrp = TimeSlotGroup.MedPass;
            CartGroup crtType = CartGroup.Med;
            MedPassMode medPassType = MedPassMode.NORMAL;

            // oldest medication time if any exist
            DateTime now = DateTime.Now;

            // TreatmentType is matched with Contains, so any type name containing the text counts.
            // Category order beats time: with an ADL reminder due at 08:00 and a medication
            // reminder due at 09:00, the medication one is chosen.
            TreatmentReminder trm = (from r in reminder.Reminders.FindAll(x => x.ReminderTime <= now && x.TreatmentType.Contains("MedicationTreatment")) orderby r.ScheduledTime select r).FirstOrDefault();

            if (trm == null)
            {
                trm = (from r in reminder.Reminders.FindAll(x => x.ReminderTime <= now && x.TreatmentType.Contains("PhysicalTreatment")) orderby r.ScheduledTime select r).FirstOrDefault();
                if (trm != null)
                {
                    tmGrp = TimeSlotGroup.TreatmentPass;
                    // Treatments use their own cart group only when the current facility keeps a
                    // separate treatment cart; otherwise the medication cart is used.
                    crtType = EnvironmentInfo.CurrentFacility.SepTreatmentCart ? CartGroup.Treatment : CartGroup.Med;
                    medPassType = MedPassMode.TREATMENTS;
                }
            }

            // if no medication, try first ADL time
            if (trm == null)
            {
                trm = (from r in reminder.Reminders.FindAll(x => x.ReminderTime <= now && x.TreatmentType.Contains("ADL")) orderby r.ScheduledTime select r).FirstOrDefault();
                if (trm != null)
                {
                    tmGrp = TimeSlotGroup.ADL;
                    // ADL reminders likewise fall back to the medication cart group unless the
                    // facility uses a separate ADL cart.
                    crtType = EnvironmentInfo.CurrentFacility.SepADLCart ? CartGroup.ADL : CartGroup.Med;
                    medPassType = MedPassMode.ADL;
                }
            }

            if (trm == null)
            {
                trm = (from r in reminder.Reminders.FindAll(x => x.ReminderTime <= now && x.TreatmentType.Contains("Behavior")) orderby r.ScheduledTime select r).FirstOrDefault();
                if (trm != null)
                {
                    // Behaviour reminders use the Shift time slot group on the medication cart.
                    tmGrp = TimeSlotGroup.Shift;
                    crtType = CartGroup.Med;
                    medPassType = MedPassMode.BEHAVIOUR;
                }
            }

            // If nothing else was found, try the oldest of any type
            if (trm == null)
            {
                // Any due reminder of an unmatched type keeps the normal medication pass settings.
                trm = (from r in reminder.Reminders.FindAll(x => x.ReminderTime <= now) orderby r.ScheduledTime select r).FirstOrDefault();
            }

            MedPassTimeSlot tmSlt;

            // If nothing is due yet, only a bowel alert with a saved cart can still open a pass.
            // Otherwise an exception is thrown, which also happens when reminders exist but none
            // is due.
            if (trm == null)
            {
                // Check for bowel alert
                if (reminder.HaveBowelAlert)
                {
                    Guid cartId = Guid.Empty;
                    // Cart preference order: the general cart, then the treatment cart if the
                    // facility has separate treatment carts, then the ADL cart if ADL carts are
                    // enabled.
                    if (AppUserPreferences.CartGuid != Guid.Empty)
                    {
                        cartId = AppUserPreferences.CartGuid;
                    }
                    else if (_alc.SepTreatmentCart && AppUserPreferences.TreatmentCartGuid != Guid.Empty)
                    {
                        cartId = AppUserPreferences.TreatmentCartGuid;
                        medPassType = MedPassMode.TREATMENTS;
                        crtType = CartGroup.Treatment;
                    }
                    else if (_alc.ADLCartsEnabled && AppUserPreferences.ADLCartGuid != Guid.Empty)
                    {
                        cartId = AppUserPreferences.ADLCartGuid;
                        medPassType = MedPassMode.ADL;
                        crtType = CartGroup.ADL;
                    }
                    if (cartId != Guid.Empty)
                    {
                        var patient = DataCache.GetPatientInfo(reminder.PatientGuid);
                        // The bowel alert path opens the pass with no time slot, passes true as
                        // its last argument, and returns before the slot lookup.
                        ShowMedPass(null, medPassType, crtType, patient, true);
                        return;
                    }
                }
                throw new Exception("Unknown type of treatments was encountered in reminders.");
            }

            // Finds, among the facility's slots for the chosen group, the one that contains the
            // reminder's scheduled time.
            tmSlt = DataCache.GetTimeSlots(this.ALC, tmGrp).FindSlotForTime(trm.ScheduledTime, tmGrp);

            if (tmSlt == null)
            {
                // A scheduled time that fits no slot of its group stops the pass with an exception
                // instead of opening without a slot.
                throw new Exception("Can't find slot for treatment.");
            }

            PatientInfo pInfo = DataCache.GetPatientInfo(reminder.PatientGuid);

            ShowMedPass(tmSlt, medPassType, crtType, pInfo, false);
        }

        /// <summary>
        /// Displays Change Password screen
        /// </summary>
        public void ShowChangePassword()
        {
            // When TryChangeTab returns false, the current screen stays and nothing is built.
            if (!TryChangeTab(typeof(ChangePassword)))
            {
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // DoEvents lets the wait cursor appear before the control is initialised.
                Application.DoEvents();

                ChangePassword ctl = new ChangePassword();
                ctl.Init();
                // Both a cancelled and a successful password change return to the home screen
                // through the current main form.
                ctl.Cancelled += (a, b) =>
                {
                    CurrentInstance.SafeShowHome();
                };
                ctl.PasswordChanged += (a, b) =>
                {
                    CurrentInstance.SafeShowHome();
                };

                // The cursor is restored before the control is shown; the finally block restores
                // it again if anything throws.
                this.Cursor = Cursors.Default;

                ShowControl(ctl);
            }
            catch (Exception err)
            {
                ExceptionDialog.DisplayException(err, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Displays Cycle Fill Process screen.
        /// </summary>
        public void ShowCycleFill()
        {
            if (!TryChangeTab(typeof(CycleFillControl)))
            {
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Guid.Empty as the check GUID means a new cycle fill; a resumed fill supplies its
                // own.
                Guid medCheckGUID = Guid.Empty;
                bool startMedCheckCycleFill = false;
                Guid? medCartGUID = Guid.Empty;

                // Check for uncompleted med check from last 3 weeks
                var recents = MedCheckCycleFills.GetNonCompletedByPeriod(DateTime.Today.AddDays(-21));
                // Unfinished cycle fills from the last 21 days can be resumed; when run on the
                // 22nd, the cut-off is the 1st.
                if (recents.Count > 0)
                {
                    if (MessageBoxYesNo.ShowMessageBox("Warning", "Would you like to resume a recent unfinished $(Cycle Fill)?", this.ParentForm) == DialogResult.Yes)
                    {
                        var dialog = new RetrieveMedCheckCycleFillDialog(recents);
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            startMedCheckCycleFill = true;
                            medCheckGUID = dialog.CheckGUID;
                            medCartGUID = dialog.CartGUID;
                        }
                    }
                }

                // When nothing was resumed (none found, the user declined, or the retrieve dialog
                // was cancelled), the configuration dialog starts a new fill on the cart it
                // returns.
                if (startMedCheckCycleFill == false)
                {
                    var dialog = new ConfigDialog(true, true, Guid.Empty, Guid.Empty, Guid.Empty);
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        startMedCheckCycleFill = true;
                        medCartGUID = dialog.SelectedMedCartGuid;
                    }
                }

                if (startMedCheckCycleFill)
                {
                    // The control receives the facility, the chosen cart and either the resumed
                    // check GUID or Guid.Empty.
                    CycleFillControl ctl = new CycleFillControl(_alc, medCartGUID, medCheckGUID);
                    // Leaving this screen goes through change-tab confirmation, which is
                    // subscribed before the control is shown.
                    this.SubscribeOnChangeTabConfirmation();
                    this.ShowControl(ctl);

                    // Focus moves to the medication entry only after the control is on screen.
                    ctl.SetFocusOnMed();
                }
            }
            catch (Exception err)
            {
                ExceptionDialog.DisplayException(err, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Displays Receive Medications screen.
        /// </summary>
        public void ShowReceiveMeds()
        {
            if (!TryChangeTab(typeof(ReceiveMedsControl)))
            {
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Sources come from the facility's custom supplier list, and the chosen one is
                // returned through the ref argument.
                MedicationSuppliers suppliers = _alc.GetCustomMedicationSuppliers();
                MedicationSupplier supplier = null;

                // A cancelled selection leaves the current screen unchanged.
                if (SelectItemFromListDialog.ShowDialog<MedicationSupplier>(this, "Select Source", "Select Source for these meds", suppliers, ref supplier) == DialogResult.OK)
                {
                    var recvCtl = new ReceiveMedsControl(_alc, supplier);
                    // Change-tab confirmation is subscribed before the receive screen is shown, as
                    // in cycle fill.
                    SubscribeOnChangeTabConfirmation();
                    ShowControl(recvCtl);
                }
            }
            catch (Exception err)
            {
                ExceptionDialog.DisplayException(err, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Displays shift change screen.
        /// </summary>
        public void ShowShiftChange(Guid? patientGuid = null)
        {
            if (!TryChangeTab(typeof(ShiftChange)))
            {
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Shift change works on the medication cart chosen in user preferences, so nothing
                // opens unless one is selected.
                if (CheckForCartSelected(CartGroup.Med))
                {
                    Stopwatch crontol = new Stopwatch();
                    crontol.Start();

                    // Before the shift change opens, pending offline updates are pushed while
                    // offline mode is enabled, updates are waiting, the monitor is not paused, the
                    // app is online and the time limit has not passed.
                    while (OfflineMonitor.OfflineEnabled && OfflineMonitor.CurrentMonitor.PendingUpdatesCount > 0 && !OfflineMonitor.CurrentMonitor.Paused && !OfflineMonitor.CurrentlyOffline && crontol.Elapsed.Seconds < OfflinePasswordProlongation)
                    {
                        try
                        {
                            // A successful update leaves the loop after one pass.
                            OfflineMonitor.CurrentMonitor.UpdateNow(false, false);
                            break;
                        }
                        catch (Exception ex)
                        {
                            // If another sync is running, the loop waits a second and tries again;
                            // other errors go straight back to the loop conditions.
                            if (ex.Message.Contains("Synchronization Process is already running"))
                            {
                                // Wait for current sync to finish
                                Thread.Sleep(1000);
                            }
                        }
                    }

                    crontol.Stop();

                    // The control is built for the preferred cart; the optional patient GUID is
                    // passed through as given.
                    ShiftChange ctl = new ShiftChange(AppUserPreferences.CartGuid, patientGuid);
                    // Both finishing and cancelling a shift change return to the home screen.
                    ctl.Done += (sender, e) => { ShowHome(); };
                    ctl.Canceled += (sender, e) => { ShowHome(); };

                    CartInfo crt = DataCache.LookupCart(EnvironmentInfo.CurrentFacility, AppUserPreferences.CartGuid, CartGroup.Med);
                    // The shift change is logged as activity under the cart's GUID and name, which
                    // come from the cached cart lookup.
                    UserActivityLogger.LogActivity(ScreenNames.SHIFT_CHANGE, AppUserPreferences.CartGuid, crt.CartName);
                    ShowControl(ctl);
                }
            }
            catch (Exception err)
            {
                ExceptionDialog.DisplayException(err, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Displays the history of shift change records
        /// </summary>
        private void ShowShiftChangeHistory()
        {
            // History is not available offline, so the user is told and no dialog opens.
            if (OfflineMonitor.CurrentlyOffline)
            {
                MessageBoxOK.ShowMessageBox("Information", "History is unavailable while Offline.", this.ParentForm);
                return;
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ShiftChangeHistoryDialog frm = new ShiftChangeHistoryDialog();
                // History is shown modally for the cart saved in user preferences.
                frm.ShowDialog(this.ParentForm, AppUserPreferences.CartGuid);
            }
            catch (Exception err)
            {
                ExceptionDialog.DisplayException(err, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion
    }
}
