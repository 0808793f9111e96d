/*
 * Menu-item handlers and screen switches for the main form, a partial of MainForm. Most Show
 * methods follow one pattern: ask TryChangeTab whether the current tab may be left, set a wait
 * cursor, build a new control, pass it to ShowControl, report any exception through
 * ExceptionDialog, and restore the default cursor in finally. Some of them first call
 * featureGUI1.CheckFeature. Two background tasks, one for the user and cart status label and one
 * for the delayed offline-mode prompt, do their lookups off the UI thread and marshal the result
 * back with BeginInvoke or Invoke. A hover timer field, created on demand and nulled after one
 * use, delays the offline-status warning until the pointer rests on the label.
 */
namespace DortaRex.GalsaNex.Forms
{
    using System.Windows.Forms;
    using Telerik.WinControls.UI;
    using System;
    using DortaRex.GalsaNex.UserControls;
    using Controls.MedPass;
    using DortaRex.GalsaNex.Controls.Util;
    using DortaRex.GalsaNex.Objects;
    using Core;
    using Controls.Forms;
    using Objects.Business;
    using Objects.Commands;
    using Objects.Offline;
    using Objects.Business.Security;
    using Objects.Business.Common;
    using Objects.Business.Facility;
    using Objects.Business.Base;
    using Objects.ReadOnly;
    using System.Diagnostics;
    using System.Timers;
    using System.Threading.Tasks;
    using Timer = System.Timers.Timer;
    using System.Linq;
    using System.Drawing;
    using GalsaNex.Controls.Localization;
    using GalsaNex.Controls;
    using Task = System.Threading.Tasks.Task;

    public partial class MainForm : ShapedForm, Controls.IItemScannedEventReceiver
    {
        /// <summary>
        /// Opens the stock inventory screen. TryChangeTab runs before anything is built, so a
        /// refused tab switch leaves the current screen and cursor untouched.
        /// </summary>
        public void ShowStockInventory()
        {
            // A false result means the current tab refused to be left, and the method stops before
            // the wait cursor is set or any control is created.
            if (TryChangeTab(typeof(StockInventoryControl)) == false)
                return;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                var newControl = new StockInventoryControl();
                ShowControl(newControl);
            }
            catch (Exception e)
            {
                // Any failure while building or showing the control is reported to the user
                // instead of propagating to the menu click, and finally still resets the cursor.
                global::DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(e, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the interventions admin screen. Its guard, wait cursor, exception dialog and
        /// cursor reset follow the same pattern as ShowStockInventory.
        /// </summary>
        public void ShowInterventions()
        {
            if (TryChangeTab(typeof(InterventionsControl)) == false)
                return;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                var newControl = new InterventionsControl();
                ShowControl(newControl);
            }
            catch (Exception e)
            {
                global::DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(e, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the side-effects admin screen through SideAffectsControl, using the same guarded
        /// pattern.
        /// </summary>
        public void ShowSideEffects()
        {
            if (TryChangeTab(typeof(SideAffectsControl)) == false)
                return;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                var newControl = new SideAffectsControl();
                ShowControl(newControl);
            }
            catch (Exception e)
            {
                global::DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(e, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the computer options screen. It is private, so only code inside MainForm can reach
        /// it.
        /// </summary>
        private void ShowOptions()
        {
            if (TryChangeTab(typeof(ComputerOptionsControl)) == false)
                return;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                var newControl = new ComputerOptionsControl();
                ShowControl(newControl);
            }
            catch (Exception e)
            {
                global::DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(e, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Behaviour recording always uses the Med cart group, whatever the facility's
        /// separate-cart settings are.
        /// </summary>
        public void ShowRecordBehaviors(MedPassTimeSlot timeSlot)
        {
            ShowMedPass(timeSlot, MedPassMode.BEHAVIOUR, CartGroup.Med);
        }

        /// <summary>
        /// The cart group depends on the facility: with SepTreatmentCart set, treatments use the
        /// Treatment cart, otherwise they fall back to the Med cart.
        /// </summary>
        public void ShowRecordTreatments(MedPassTimeSlot timeSlot)
        {
            var cartGroup = EnvironmentInfo.CurrentFacility.SepTreatmentCart ?
                CartGroup.Treatment :
                CartGroup.Med;
            ShowMedPass(timeSlot, MedPassMode.TREATMENTS, cartGroup);
        }

        /// <summary>
        /// ADL recording uses the ADL cart only when the facility has SepADLCart set. Otherwise it
        /// shares the Med cart, in the same way as treatments.
        /// </summary>
        public void ShowRecordADLs(MedPassTimeSlot timeSlot)
        {
            var cartGroup = EnvironmentInfo.CurrentFacility.SepADLCart ?
                CartGroup.ADL :
                CartGroup.Med;
            ShowMedPass(timeSlot, MedPassMode.ADL, cartGroup);
        }

        /// <summary>
        /// The dashboard is gated twice: first by the Dashboard feature check, which may refuse
        /// with its own UI, then by TryChangeTab.
        /// </summary>
        public void ShowFacilityDashboard()
        {
            if (featureGUI1.CheckFeature(FeatureItemEnum.Dashboard, this) == false) return;

            if (TryChangeTab(typeof(FacilityDashboard)) == false)
                return;

            try
            {
                // The metric starts before the control is constructed, so the logged time spans
                // construction, ShowControl and every async load up to the event.
                MetricValue elapsedMetric =
                    ClientMetrics.StartMetric("DashboardStart");

                this.Cursor = Cursors.WaitCursor;

                var newControl = new FacilityDashboard();
                // LogElapsed runs only when the dashboard raises LoadedAllAsyncControlsEvent. If
                // that event is never raised, no elapsed time is logged.
                newControl.LoadedAllAsyncControlsEvent += (sender, arg) =>
                    {
                        elapsedMetric.LogElapsed();
                    };
                ShowControl(newControl);
            }
            catch (Exception e)
            {
                global::DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(e, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The click handlers below only forward to the matching Show method, so the guards and
        /// error handling live in one place per screen.
        /// </summary>
        private void mnuCycleFill_Click(object sender, System.EventArgs e)
        {
            this.ShowCycleFill();
        }

        private void mnuReceiveMeds_Click(object sender, System.EventArgs e)
        {
            this.ShowReceiveMeds();
        }

        private void FacilitySettingsClick(object sender, System.EventArgs e)
        {
            this.ShowFacilitySettings();
        }

        private void intervantionsAdmin_Click(object sender, System.EventArgs e)
        {
            this.ShowInterventions();
        }

        private void sideEffectAdmin_Click(object sender, System.EventArgs e)
        {
            this.ShowSideEffects();
        }

        private void mnuInvShiftChange_Click(object sender, System.EventArgs e)
        {
            this.ShowShiftChange();
        }

        private void mnuShiftChangeHistory_Click(object sender, System.EventArgs e)
        {
            this.ShowShiftChangeHistory();
        }

        private void mnuStockInventory_Click(object sender, EventArgs e)
        {
            this.ShowStockInventory();
        }

        /// <summary>
        /// The hide button shows the privacy screen over the form.
        /// </summary>
        private void btnHide_Click(object sender, EventArgs e)
        {
            this.ShowPrivacyScreen();
        }
        #region User preferences

        private void mnuUserPreferences_Click(object sender, System.EventArgs e)
        {
            this.ShowUserPreference();
        }

        #endregion

        #region Help

        /// <summary>
        /// Lets the user pick one or more local files and uploads each one for the current
        /// organization.
        /// </summary>
        private void mnuHelpUploadFiles_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog frm = new OpenFileDialog())
            {
                frm.Multiselect = true;
                frm.Title = Glossary.ApplyGlossary("Select Files to Upload to $(GalsaNex) Servers");
                frm.CheckFileExists = true;
                frm.CheckPathExists = true;
                // The dialog opens in the application's data directory.
                frm.InitialDirectory = AppConfig.DataDirectory;
                frm.Filter = "Database Files (*.sdf)|*.sdf|Log Files (*.log)|*.log|Backup Files (*.backup)|*.backup|All Files(*.*)|*.*";
                frm.FilterIndex = 0;

                // Nothing is uploaded unless the dialog returns OK. The files are then sent one
                // after another, in the order FileNames lists them.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (string file in frm.FileNames)
                    {
                        System.IO.FileInfo fi = new System.IO.FileInfo(file);
                        // Each file uploads under its own name plus a timestamp and ".backup". For
                        // example, "data.sdf" at 14:05 becomes "data.sdf.yyyyMMdd1405.backup".
                        CustomerFileUploadCommand.UploadFile(EnvironmentInfo.CurrentOrganization.OrganizationId,
                            file, fi.Name + "." + DateTime.Now.ToString("yyyyMMddHHmm") + ".backup");
                    }
                }
            }
        }
        /// <summary>
        /// Starts a 300 ms hover delay the first time the pointer moves over the offline-status
        /// label. The elapsed handler nulls the field, so the next move after it has fired creates
        /// a fresh timer.
        /// </summary>
        private void lblOfflineStatus_MouseMove(object sender, MouseEventArgs e)
        {
            if (_offlineHoverDelayTimer == null)
            {
                _offlineHoverDelayTimer = new System.Timers.Timer(300);
                _offlineHoverDelayTimer.Elapsed += _offlineHoverDelayTimer_Elapsed;
            }
            _offlineHoverDelayTimer.Start();
        }

        /// <summary>
        /// Runs when the hover delay expires and shows the offline warning only if the pointer is
        /// still over the label.
        /// </summary>
        private void _offlineHoverDelayTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the call is re-posted
            // to the UI thread with the same arguments. On that second pass InvokeRequired is
            // false.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((ElapsedEventHandler)_offlineHoverDelayTimer_Elapsed, sender, e);
                return;
            }

            // The null check keeps a second queued Elapsed call, which can arrive because the
            // timer auto-resets until it is stopped, from disposing a timer that has already been
            // released.
            if (_offlineHoverDelayTimer != null)
            {
                _offlineHoverDelayTimer.Stop();
                _offlineHoverDelayTimer.Dispose();
                _offlineHoverDelayTimer = null;
            }

            Point mousePos = Control.MousePosition;

            // The label's bounds are turned into screen coordinates so they can be compared with
            // Control.MousePosition, which is also in screen coordinates.
            Rectangle rect = new Rectangle(lblOfflineStatus.PointToScreen(new Point(0, 0)),
                                           new Size(lblOfflineStatus.Width, lblOfflineStatus.Height));

            if (rect.Contains(mousePos))
            {
                // forceDisplay: true asks for the warning even on this hover path. The first
                // argument is the negation of the monitor's current offline flag.
                CheckAndShowOfflineWarning(!OfflineMonitor.CurrentlyOffline, forceDisplay: true);
            }
        }

        /// <summary>
        /// Builds the support-session address from the feature list's base URL plus four query
        /// parameters, then opens it with the shell.
        /// </summary>
        private void mnuHelpLaunchSupport_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                string suppUrl = EnvironmentInfo.FeatureList.SupportSessionUrl +
                    "?fname={0}&lname={1}&orgId={2}&orgName={3}";

                string firstName = "";
                string lastName = "";
                string email = "info@support.example";
                // The user lookup has its own empty catch, so a failed User.Get only leaves the
                // names empty and the URL is still opened.
                if (UserIdentity.LoggedInUser != null)
                {
                    try
                    {
                        User user = User.Get(UserIdentity.LoggedInUser.ContactId);
                        firstName = user.FirstName;
                        lastName = user.LastName;
                        email = string.IsNullOrEmpty(user.EMailAddress) ?
                            email : user.EMailAddress;
                    }
                    catch { }
                }

                // The names and facility name are URL-encoded and the organization id is inserted
                // as is. For example, a facility name of "North Wing" becomes "North+Wing" in
                // orgName.
                suppUrl = string.Format(suppUrl,
                    System.Web.HttpUtility.UrlEncode(firstName),
                    System.Web.HttpUtility.UrlEncode(lastName),
                    EnvironmentInfo.CurrentFacility.OrganizationId,
                    System.Web.HttpUtility.UrlEncode(EnvironmentInfo.CurrentFacility.Name)
                    );

                // Process.Start hands the URL string to the shell, which opens it with the
                // system's default handler.
                Process.Start(suppUrl);
            }
            catch (System.Exception ex)
            {
                global::DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void mnuHelpDiag_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                var diagForm = new Controls.Forms.DiagnosticsDialog();
                // The diagnostics dialog opens modeless with this form as owner, so the wait
                // cursor is reset as soon as Show returns.
                diagForm.Show(this);
            }
            catch (System.Exception ex)
            {
                global::DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the status-bar text on a background task, because the cart lookups go through
        /// DataCache, then posts the result to the UI thread.
        /// </summary>
        private void PrepareUserAndCartInfo()
        {
            // new Task(...).Start() schedules the lambda on the default scheduler, so the method
            // returns at once, before the label is updated.
            new Task(() =>
            {
                string dispInfo = "";
                string toolTipInfo = "";

                try
                {
                    if (UserIdentity.LoggedInUser != null)
                    {
                        dispInfo += UserIdentity.LoggedInUser.FullName;
                        toolTipInfo += ("Logged In as " + UserIdentity.LoggedInUser.UserName +
                            " (" + UserIdentity.LoggedInUser.FullName + ")");

                        // Each selected cart adds a " | name" segment and a tooltip line, in Med,
                        // Treatment, ADL order. A user with Med and ADL carts sees the full name,
                        // then the Med cart name, then the ADL cart name. An empty Guid means that
                        // cart is not selected and adds nothing.
                        if (AppUserPreferences.CartGuid != Guid.Empty)
                        {
                            CartInfo cart = DataCache.LookupCart(_alc,
                                AppUserPreferences.CartGuid, CartGroup.Med);
                            dispInfo += " | " + cart.CartName;

                            toolTipInfo += ("\r\nMed $(Cart) Selected: " + cart.CartName);
                        }

                        if (AppUserPreferences.TreatmentCartGuid != Guid.Empty)
                        {
                            CartInfo cart = DataCache.LookupCart(_alc,
                                AppUserPreferences.TreatmentCartGuid, CartGroup.Treatment);
                            dispInfo += " | " + cart.CartName;

                            toolTipInfo += ("\r\nTreatment $(Cart) Selected: " + cart.CartName);
                        }

                        if (AppUserPreferences.ADLCartGuid != Guid.Empty)
                        {
                            CartInfo cart = DataCache.LookupCart(_alc,
                                AppUserPreferences.ADLCartGuid, CartGroup.ADL);
                            dispInfo += " | " + cart.CartName;

                            toolTipInfo += ("\r\nADL Cart Selected: " + cart.CartName);
                        }
                    }
                }
                catch (Exception)
                {

                }

                // If any lookup above throws, the empty catch keeps whatever text was built before
                // the failure, and that partial text is still displayed.
                this.BeginInvoke(new Action(delegate
                {
                    DisplayUserAndCartInfo(dispInfo, toolTipInfo);
                }));
            }).Start();
        }

        /// <summary>
        /// Runs on the UI thread. It sets the tooltip, expanding "$(…)" glossary tokens, shows the
        /// user and cart label, and fills the support label.
        /// </summary>
        private void DisplayUserAndCartInfo(string dispInfo, string toolTipInfo)
        {
            ttInfo.SetToolTip(this.lblCartUserInfo, Glossary.ApplyGlossary(toolTipInfo));
            lblCartUserInfo.Visible = true;

            // With no build tag the label shows the support phone, and its visibility follows
            // ShowSupportPhone. With a build tag it always shows the environment diagnostics
            // string instead.
            if (string.IsNullOrWhiteSpace(EnvironmentInfo.ApplicationBuildTag))
            {
                lblSupportPhone.Text = string.Concat(EnvironmentInfo.FeatureList.ApplicationShortName, " Support ",
                                                     EnvironmentInfo.SupportPhone);

                lblSupportPhone.Visible = EnvironmentInfo.ShowSupportPhone;
            }
            else
            {
                UserIdentity user = UserIdentity.LoggedInUser;

                // The null-conditional chain keeps this from throwing with no logged-in user. With
                // no user the text ends in "User: ; Roles: ", because the null role list becomes
                // an empty array.
                string manInfo =
                    "Env: " + AppConfig.CurrentEnvironment +
                    "; Server Ver: " + EnvironmentInfo.ServerAssemblyVersion +
                    "; User: " + user?.UserName + "; Roles: " +
                    string.Join(", ", user?.UserWithRoleDetails?.RolesDetails?.Select(rd => rd.RoleTitle) ?? Array.Empty<string>());

                lblSupportPhone.Text = manInfo;

                lblSupportPhone.Visible = true;
            }

            lblCartUserInfo.Text = dispInfo;
        }

        /// <summary>
        /// Waits 15 seconds on a background task, then checks whether the offline-mode prompt is
        /// worth showing. Any of the early returns ends the task without touching the UI.
        /// </summary>
        private void PromtToUserHelpfullStuff()
        {
            new Task(() =>
            {
                try
                {
                    // Thread.Sleep blocks the pool thread for the full delay, so the checks run
                    // well after startup.
                    System.Threading.Thread.Sleep(15000);

                    if (AppUserPreferences.OfflineEnabled) return;
                    // Once the user has declined in ShowPromtToEnableRalteNix, this flag
                    // suppresses every later prompt.
                    if (AppUserPreferences.UserDeclinedRalteNix) return;

                    // The prompt is skipped when ALC.OfflineEnabled is false.
                    if (!ALC.OfflineEnabled) return;

                    var cnt = GetRalteNixInfoForThisMachineCommand.CountOfPassedItems();
                    // The threshold must match the "over 500" wording in
                    // ShowPromtToEnableRalteNix. A count of exactly 500 gets no prompt.
                    if (cnt <= 500) return;
                }
                catch (Exception)
                {
                }

                // Invoke is synchronous, so the background task waits until the modal prompt on
                // the UI thread has been closed.
                this.Invoke(new Action(delegate
                {
                    ShowPromtToEnableRalteNix();
                }));
            }).Start();
        }

        /// <summary>
        /// Asks the user to turn on offline mode for this machine and stores the answer in
        /// AppUserPreferences.
        /// </summary>
        private void ShowPromtToEnableRalteNix()
        {
            string msg =
                @"You have passed over 500 meds on this computer this month. However, you do not currently have RalteNix enabled, so you will not be able to pass meds on this computer when the internet is down. We recommend that you enable RalteNix on this computer.";

            MessageBoxOKCancel msgBox = new MessageBoxOKCancel();
            msgBox.StartPosition = FormStartPosition.CenterParent;
            msgBox.Caption = "Attention";
            msgBox.Text = msg;
            msgBox.OKButtonLabel = "Yes, Enable RalteNix";
            msgBox.CancelButtonLabel = "No, Thanks";
            msgBox.SetIcon(MessageBoxIcon.Exclamation);

            // OK sets OfflineEnabled, which according to the message shown only takes effect after
            // a restart. Any other result, Cancel included, records the decline.
            if (msgBox.ShowDialog(this) == DialogResult.OK)
            {
                AppUserPreferences.OfflineEnabled = true;

                MessageBoxOK.ShowMessageBox("RalteNix Setting Changed",
                                            @"Please, re-start GalsaNex for this setting to take effect.",
                                            this.ParentForm, MessageBoxIcon.Information);
            }
            else
            {
                AppUserPreferences.UserDeclinedRalteNix = true;
            }
        }
        #endregion

        #region Barcode operations

        /// <summary>
        /// Thin pass-throughs to _barcodeHelper, which does the actual enabling and disabling of
        /// barcode input for controls.
        /// </summary>
        public void EnableBarCodeForControl(Control ctl)
        {
            _barcodeHelper.EnableBarCodeForControl(ctl);
        }

        public void DisableBarCodeForControl(Control[] ctls)
        {
            _barcodeHelper.DisableBarCodeForControl(ctls);
        }

        /// <summary>
        /// Grid cell editing is handled separately from plain controls so that barcode input can be
        /// switched off while a cell is being edited.
        /// </summary>
        public void DisableBarCodeForCellEditing(RadGridView grid)
        {
            _barcodeHelper.DisableBarCodeForCellEditing(grid);
        }

        #endregion

        #region Offline actions
        /// <summary>
        /// Asks the offline monitor to cancel its update. Errors are shown to the user and the
        /// cursor is always reset.
        /// </summary>
        private void mnuOfflineCancelUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                OfflineMonitor.CurrentMonitor.CancelUpdate();
            }
            catch (Exception ex)
            {
                global::DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The pause deadline is an absolute local time worked out at click time. A click at 10:00
        /// pauses sync until 10:05 here, 10:15 and 10:30 in the handlers below.
        /// </summary>
        private void mnuPauseSync5min_Click(object sender, EventArgs e)
        {
            OfflineMonitor.CurrentMonitor.PauseSync(DateTime.Now.AddMinutes(5));
        }

        private void mnuPauseSync15min_Click(object sender, EventArgs e)
        {
            OfflineMonitor.CurrentMonitor.PauseSync(DateTime.Now.AddMinutes(15));
        }

        private void mnuPauseSync30min_Click(object sender, EventArgs e)
        {
            OfflineMonitor.CurrentMonitor.PauseSync(DateTime.Now.AddMinutes(30));
        }
        #endregion

        private void FaceSheetDesignClick(object sender, EventArgs e)
        {
            this.ShowFaceSheetDesign();
        }

        /// <summary>
        /// Opens the face-sheet designer. It needs the FaceSheet feature and an allowed tab change,
        /// both checked before the wait cursor is set.
        /// </summary>
        public void ShowFaceSheetDesign()
        {
            if (featureGUI1.CheckFeature(FeatureItemEnum.FaceSheet, this) == false) return;

            if (TryChangeTab(typeof(FaceSheetDesignControl)) == false)
                return;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                var newControl = new FaceSheetDesignControl();
                ShowControl(newControl);
            }
            catch (Exception e)
            {
                global::DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(e, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the drop-down menu settings through the same guarded pattern, with no feature
        /// check.
        /// </summary>
        private void DropDownMenusClick(object sender, EventArgs e)
        {
            if (TryChangeTab(typeof(DropDownMenusSettings)) == false)
                return;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                var newControl = new DropDownMenusSettings();
                ShowControl(newControl);
            }
            catch (Exception ex)
            {
                global::DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the folder of downloaded emergency MARs, then offers to show any errors recorded
        /// during the download.
        /// </summary>
        private void mnuHelpEmergencyMARs_Click(object sender, EventArgs e)
        {
            try
            {
                if (featureGUI1.CheckFeature(FeatureItemEnum.EmergencyMAR, this))
                {
                    this.Cursor = Cursors.WaitCursor;

                    // With no local files an information box is shown instead of opening an empty
                    // folder.
                    if (EmergencyMARDownloader.LocalFilesCount == 0)
                    {
                        MessageBoxOK.ShowMessageBox(
                            "No MARs Found",
                            @"No MARs have been downloaded to this computer yet.",
                            this, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // Passing a directory path to Process.Start opens that folder in the
                        // shell's file browser.
                        System.Diagnostics.Process.Start(EmergencyMARDownloader.LocalDirectoryPath);
                    }

                    // The error check runs whatever the file count was, so errors are offered even
                    // when no MARs were downloaded.
                    if (EmergencyMARDownloader.Exceptions.Count > 0)
                    {
                        var res = MessageBoxYesNo.ShowMessageBox(
                            "Emergency MAR Download",
                            "There were errors discovered during the Emergency MAR download process." +
                            "The error information may be useful to your IT support, or to the Help Desk.\r\n\r\n Do you want to display the error information?",
                            this, MessageBoxIcon.Question);

                        if (res == DialogResult.Yes)
                        {
                            // Each error message is followed by two newlines. Errors "A" and "B"
                            // give "A", a blank line, "B" and a trailing blank line.
                            string erroreMsg = EmergencyMARDownloader.Exceptions.Aggregate(string.Empty,
                                (current, er) =>
                                    current + (er.Message + System.Environment.NewLine + System.Environment.NewLine));

                            using (NoteForm noteFormEmergencyMARDownloadErrors = new NoteForm
                            {
                                ReadOnly = true,
                                Text = "Emergency MAR Download Errors",
                                Note = erroreMsg
                            })
                            {
                                // The error note is read-only, maximized and modal, and the using
                                // block disposes it when it closes.
                                noteFormEmergencyMARDownloadErrors.WindowState = FormWindowState.Maximized;
                                noteFormEmergencyMARDownloadErrors.ShowDialog();
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                global::DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the support URL from the feature list with the shell.
        /// </summary>
        private void mnuHelpOnlineSupport_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                Process.Start(EnvironmentInfo.FeatureList.SupportUrl);

            }
            catch (System.Exception ex)
            {
                global::DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        
        private void mnuAdminRoles_Click(object sender, EventArgs e)
        {
            if (featureGUI1.CheckFeature(FeatureItemEnum.CustomRoles, this) == false) return;

            // This path does not call TryChangeTab, so the roles control replaces the current tab
            // without that guard. includeCorpRoles: false leaves the corporate roles out.
            RoleAdminControl roleAdminCut = new RoleAdminControl();
            // The roles are loaded before ShowControl, so the control is already populated when it
            // appears. No wait cursor or exception dialog wraps this path.
            roleAdminCut.LoadRoles(EnvironmentInfo.CurrentFacility, includeCorpRoles: false);
            ShowControl(roleAdminCut);
        }

        /// <summary>
        /// Opens the document attachments window for the current facility's organization.
        /// </summary>
        private void mnuAdminDocuments_Click(object sender, EventArgs e)
        {
            // info to user
            if (EnvironmentInfo.CurrentOrganization == null)
            {
                MessageBoxOK.ShowMessageBox("Access problem",
                                            "This function isn't available now. Organization isn't set.",
                                            this, MessageBoxIcon.Exclamation);
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The attachments form is shown modeless with ParentForm as owner, and exceptions
                // are reported against ParentForm too, not against this form.
                DocumentAttachmentsFrm attachForm = new DocumentAttachmentsFrm();
                attachForm.StartPosition = FormStartPosition.CenterParent;
                var icon = EnvironmentInfo.FeatureList.FacilityNaming;
                attachForm.Show(this.ParentForm, EnvironmentInfo.CurrentFacility.OrganizationGUID,
                                                     DocumentReferenceType.Facility,
                                                     icon);
            }
            catch (System.Exception ex)
            {
                global::DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The notification manager is opened with showRules: true.
        /// </summary>
        private void mnuAdminNotification_Click(object sender, EventArgs e)
        {
            this.ShowNotificationManager(showRules: true);
        }
        /// <summary>
        /// The ADL feature check is done here in the click handler and not inside ShowADLLibrary.
        /// </summary>
        private void ADLLibraryClick(object sender, EventArgs e)
        {
            if (featureGUI1.CheckFeature(FeatureItemEnum.ADL, this) == false) return;

            this.ShowADLLibrary();
        }

        /// <summary>
        /// Public and unguarded: callers get neither the ADL feature check nor TryChangeTab, only
        /// the wait cursor and exception handling.
        /// </summary>
        public void ShowADLLibrary()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The ADL library is shown through the order-template admin control, filtered to
                // the ADL category group.
                var newControl = new AdminOrderTemplatesControl(OrderTemplateCategoryGroup.ADL);
                ShowControl(newControl);
            }
            catch (Exception e)
            {
                global::DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(e, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
    }
}
