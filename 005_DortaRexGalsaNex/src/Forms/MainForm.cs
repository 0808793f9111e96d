using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.FacilityTasks;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.MedPass;
using DortaRex.GalsaNex.Controls.MedPass.Configuration;
using DortaRex.GalsaNex.Controls.Notifications;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Themes;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Server;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Biometrics;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Business.UserDataAccessActivity;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Task = System.Threading.Tasks.Task;

namespace DortaRex.GalsaNex.Forms
{
    public partial class MainForm : ShapedForm, IItemScannedEventReceiver
    {
        /// <summary>
        /// Mode of the last med pass request that got past the change check; ShowMedPass compares
        /// it with the new mode to decide whether an unchanged slot/patient still needs a rebuild.
        /// </summary>
        private MedPassMode _lastMode;
        /// <summary>
        /// Holds { slot, patientInfo } from the last med pass switch that ChangeTab subscribers did
        /// not cancel; TryChangeMedPass compares new requests against it element by element.
        /// </summary>
        private object[] _lastConstructorParams;
        private BarCodeHelper _barcodeHelper;
        private System.Timers.Timer _delayMARDownloadTimer;
        private System.Timers.Timer _heartbeatTimer;
        private bool? _isRalteNixForced;
        private int? _unreadUrgentMsgCount;
        /// <summary>
        /// Used by the med pass menu handlers and scan handling to reach this window without a
        /// reference to it.
        /// </summary>
        public static MainForm CurrentInstance;
        private AssistedLivingCenter _alc;
        private Pharmacy _pharmacy;
        private System.Windows.Forms.Timer _delayConnectionClear;
        private bool _loggedIn;
        /// <summary>
        /// While this task is still running, the reports menu is filled by a continuation instead
        /// of immediately.
        /// </summary>
        private Task _reportLoadingTask;
        private string[] _args;
        private Point _mouseDownResizePt;
        private Control _resizeControl;
        private System.Timers.Timer _offlineHoverDelayTimer;
        private bool _formaAlreadyClosing;
        private const int WarningPasswordExpireDaysBefore = 5;
        private const int OfflinePasswordProlongation = 30;
        /// <summary>
        /// Set by TryChangeMedPass so ShowMedPass can tell a cancelled switch from an unchanged
        /// one, since both make TryChangeMedPass return false.
        /// </summary>
        private bool _medPassChangeCancelled;
        /// <summary>
        /// Static so all med pass menu items built by FillMedPasses share one font instance instead
        /// of creating one per item.
        /// </summary>
        private static readonly Font MedPassItemFont = new Font("Microsoft Sans Serif", 12, FontStyle.Bold);
        private static readonly Font MedPassItemDescriptionFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);

        private System.ComponentModel.IContainer components;
        private Panel pnlLowerLeft;
        private TableLayoutPanel tableLayoutPanel2;
        private RadTitleBar radTitleBar1;
        private RadPanel menuPanel;
        private RadMenu radMenu1;
        private RadMenuItem mnuPassMeds;
        private RadMenuItem mnuResidents;
        private RadMenuItem DestroyMedsMenuItem;
        private RadMenuItem mnuAdmin;
        private RadMenuItem mnuReports;
        private RadMenuItem HomeMenuItem;
        private RadMenuItem ConfigMenuItem;
        private RadMenuItem radMenuItem29;
        private RadMenuItem UsersMaintMenuItem;
        private RadMenuItem MessageCenterMenuItem;
        private RadMenuItem mnuLogOff;
        private RadMenuItem manageResidentsMenuItem;
        private RadMenuItem manageOrdersMenuItem;
        private RadMenuItem MARReportMenuItem;
        private RadMenuItem mnuQuickPrint911;
        private Panel ContentPanel;
        private Label lblRepStatus;
        private Label lblBETA;
        private RadMenuItem mnuHelp;
        private RadMenuItem mnuHelpContactUs;
        private RadMenuItem mnuHelpAbout;
        private RadMenuItem radMenuItem3;
        private RadMenuItem radMenuItem4;
        private RadMenuItem radMenuItem5;
        private RadMenuItem radMenuItem6;
        private RadMenuItem radMenuItem7;
        private RadMenuItem miChangePassword;
        private RadMenuItem mnuHelpTestConnection;
        private RadMenuSeparatorItem mnuHelpSep1;
        private PictureBox picNetworkDisconnected;
        private Label lblOfflineStatus;
        private ContextMenuStrip mnuOfflineContext;
        private ToolStripMenuItem mnuOfflineDetails;
        private ToolStripMenuItem mnuOfflineUpdateNow;
        private ToolStripMenuItem mnuOfflineTestConnection;
        private RadMenuItem mnuHelpOfflineDetails;
        private RadMenuSeparatorItem mnuHelpSep2;
        private System.Windows.Forms.ToolTip ttMain;
        private OfflineNotifyToolTip offlineNotifyBalloon;
        private AutoUpdateControl autoUpdateControl1;
        private RadMenuItem mnuHelpCheckForUpdates;
        private Label lblTrialExpiration;
        private RadMenuItem mnuInventory;
        private RadMenuItem mnuInvCycleFill;
        private RadMenuItem mnuInvReceiveMeds;
        private RadMenuItem mnuInvShiftChange;
        private RadMenuItem mnuShiftChangeHistory;
        private RadMenuItem mnuStockInventory;
        private PictureBox btnHide;
        private System.Windows.Forms.ToolTip ttInfo;
        private RadMenuSeparatorItem mnuHelpSep3;
        private RadMenuItem mnuHelpLaunchSupport;
        private RadMenuItem mnuHelpDiag;
        private RadMenuSeparatorItem mnuAdminSep1;
        private RadMenuItem mnuAdminOptions;
        private Label lblSupportPhone;
        private Label lblCartUserInfo;
        private ToolStripMenuItem mnuOfflineCancelUpdate;
        private RadGridView dummy_GridView;
        private ToolStripMenuItem pauseSyncingToolStripMenuItem;
        private ToolStripMenuItem mnuPauseSync5min;
        private ToolStripMenuItem mnuPauseSync15min;
        private ToolStripMenuItem mnuPauseSync30min;
        private RadMenuItem mnuHelpEmergencyMARs;
        private RadMenuItem mnuHelpOnlineSupport;
        private RadMenuItem mnuAdminRoles;
        private RadMenuItem mnuUserPreferences;
        private RadMenuItem radMenuItem1;
        private RadMenuItem radMenuItem2;
        private RadMenuItem miSettings;
        private RadMenuItem miFacilitySettings;
        private RadMenuItem miOrdersLibrary;
        private RadMenuItem miInfoOrdersLibrary;
        private RadMenuItem miDropDownMenus;
        private RadMenuItem miFaceSheetDesign;
        private RadMenuItem miADLLibrary;
        private RadMenuItem mnuAdminNotification;
        private RadMenuItem mnuAdminUtil;
        private RadMenuItem mnuAdminDocuments;
        private RadMenuItem mnuFacilityTasks;
        private RadMenuItem mnuDeploymentManager;
        private RadMenuSeparatorItem mnuAdminSep2;
        private RadMenuItem mnuUtilityExportRXpertise;
        private ToolStripMenuItem mnuGoOffline;
        private FeatureGUI featureGUI1;
        private GalsaNex_Theme galsaNex_Default1;
        private RadMenuItem mnuHelpLoadTheme;
        private RadMenuItem mnuUtilExportToFile;
        private RadMenuItem mnuPatientCycleChangeover;
        private NotificationDropDownButton btnNotification;
        private FacilityTasksDropDownButton btnFacilityTasks;
        private TableLayoutPanel tlpMenu;
        private PictureBoxWithTextBubble picMessageIcon;
        private PictureBoxWithTextBubble btnMedAlerts;
        private PictureBox picUniversity;
        private System.Timers.Timer tmrAutoCloseNotification;
        private RadCollapsiblePanel pnlNotification;
        private Label lblNotificationMsg;
        private Label icoNotificationMsg;
        private SearchDropDownTextBox txtSearchBox;

        /// <summary>
        /// Raised before the content screen is replaced; a handler sets Cancel to keep the current
        /// screen. The whole invocation list is cleared after every accepted switch, so screens
        /// must subscribe again each time they are shown.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler ChangeTab;

        private bool TryChangeMedPass(MedPassTimeSlot slot, PatientInfo patientInfo)
        {
            // Starts as "same". It stays so when there is no earlier request to compare with, and
            // then only the content panel check below can mark the request as new.
            var areParamsDifferent = false;
            _medPassChangeCancelled = false;
            var parametersToCheck = new object[] { slot, patientInfo };
            if (_lastConstructorParams != null && parametersToCheck != null && _lastConstructorParams.Length == parametersToCheck.Length)
            {
                for (var i = 0; i < _lastConstructorParams.Length; i++)
                {
                    // Uses object.Equals, so the slot and patient are compared with their own
                    // equality, and a null pair counts as equal.
                    if (!Equals(_lastConstructorParams[i], parametersToCheck[i]))
                    {
                        areParamsDifferent = true;
                        break;
                    }
                }
            }

            // Even if the parameters match, the request counts as new unless every control in the
            // content panel is a med pass; any other screen there forces a real switch.
            if (!areParamsDifferent)
            {
                foreach (var control in ContentPanel.Controls)
                {
                    var medPass = control as UserControls.MedPass;
                    if (medPass == null)
                    {
                        areParamsDifferent = true;
                        break;
                    }

                    // Returns early only when the shown pass has the same patient and slot and the
                    // slot is known not to span midnight. A null slot (PRN) makes
                    // IsSpanningMidnightSlot compare as null, not false, so PRN requests and
                    // midnight-spanning slots always go on to the ChangeTab check.
                    if (medPass.SelectedPatient?.PatientGUID == patientInfo?.PatientGUID
                        && medPass.SelectedTimeSlot?.GUID == slot?.GUID
                        && slot?.IsSpanningMidnightSlot == false)
                    {
                        // No event is raised and _lastConstructorParams is left alone; ShowMedPass
                        // may still rebuild if the mode differs.
                        return false;
                    }
                }
            }

            // With no subscribers, Cancel stays false and the switch is accepted.
            var cancelEventArgs = new CancelEventArgs(false);
            if (ChangeTab != null)
            {
                ChangeTab(this, cancelEventArgs);
            }

            if (!cancelEventArgs.Cancel)
            {
                // Dropping every handler means the next switch is not confirmed until the new
                // screen subscribes again.
                ChangeTab = null;
                _lastConstructorParams = parametersToCheck;
            }

            _medPassChangeCancelled = cancelEventArgs.Cancel;
            return !cancelEventArgs.Cancel;
        }

        /// <summary>
        /// Same flow as TryChangeMedPass but keyed only on the control's exact type: if a control
        /// of that type is already shown, the switch is skipped without asking anyone.
        /// </summary>
        private bool TryChangeTab(Type newControlType)
        {
            foreach (var control in ContentPanel.Controls)
            {
                if (control.GetType().Equals(newControlType))
                    return false;
            }

            var cancelEventArgs = new CancelEventArgs(false);
            if (ChangeTab != null)
            {
                ChangeTab(this, cancelEventArgs);
            }

            if (!cancelEventArgs.Cancel)
            {
                ChangeTab = null;
            }
            return !cancelEventArgs.Cancel;
        }

        public void ShowChangeTabConfirmationDlg(object sender, CancelEventArgs e)
        {
            // Cancel is set only when the user picks Cancel; the Yes result lets the screen close
            // and its unsaved changes are dropped.
            e.Cancel = MessageBoxOKCancel.ShowMessageBox("Close Confirmation",
                    "Are you sure you want to exit this screen without saving changes?",
                    this,
                    DialogResult.Yes,
                    DialogResult.Cancel,
                    MessageBoxIcon.Question) == DialogResult.Cancel;
        }

        private void SubscribeOnChangeTabConfirmation()
        {
            // Each call adds another subscription; they all stay until ChangeTab is cleared by an
            // accepted switch.
            ChangeTab += ShowChangeTabConfirmationDlg;
        }

        #region Custom MainForm data members and properties

        private Panel _curtainPanel = new Panel
        {
            BackColor = Color.White
        };

        private string barCodeString = string.Empty;

        private DeviceStatus _deviceStatus = DeviceStatus.Unknown;
        #endregion Custom MainForm data members and properties

        public MainForm()
        {
            InitializeComponent();

            Focus();
        }

        public MainForm(string[] args)
        {
            _args = args;
            InitializeComponent();

            var parsedArgs = ParseWorkspaceArgs(args);
            if (parsedArgs.Any())
            {
                string useWorkspaceLogin, env;
                // Any value other than "false" (any case) turns workspace login on. For example,
                // "UseWorkspaceLogin=FALSE" gives false, while "UseWorkspaceLogin" with no '='
                // yields a null value and so gives true.
                if (parsedArgs.TryGetValue("UseWorkspaceLogin", out useWorkspaceLogin))
                    UseWorkspaceLogin = !string.Equals("false", useWorkspaceLogin, StringComparison.InvariantCultureIgnoreCase);
                if (parsedArgs.TryGetValue("Environment", out env))
                    WorkspaceEnvironment = env;
            }

            Size = new Size(1100, 730);
            // Logging out from the privacy screen is routed to this form's logout handler.
            PrivacyScreen.Instance.OnLogoutClick += OnLogoutClick;

            Thread.CurrentThread.Name = "MAIN THREAD";
            _barcodeHelper = new BarCodeHelper(3, 50);
            // Completed scans from the barcode helper are raised through this form, which acts as
            // IItemScannedEventReceiver.
            _barcodeHelper.ScanCompleted += _barcodeHelper_ScanCompleted;

            ApplyTheme();
            // Both events share one handler so the ping timeout follows the window whether it is
            // minimized, hidden or shown again.
            VisibleChanged += OnWindowStateSizeChanged;
            SizeChanged += OnWindowStateSizeChanged;
        }

        /// <summary>
        /// Handler invoked if the window state, visibility or size changes.  Uses the long ping timeout
        /// of the active offline proxy while the window is minimized or hidden.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The args of the event.</param>
        private void OnWindowStateSizeChanged(object sender, EventArgs e)
        {
            // Without an active offline proxy there is no ping timeout to adjust.
            if (OfflineProxy.ActiveProxy == null) return;
            OfflineProxy.ActiveProxy.UseLongPingTimeout = WindowState == FormWindowState.Minimized || !Visible;
        }

        /// <summary>
        /// Applies the theme or branding defined on facility configuration.
        /// </summary>
        private void ApplyTheme()
        {
            try
            {
                // All steps sit in one try with an empty catch, so a failure in any of them
                // silently skips the remaining theming steps.
                Icon = EnvironmentInfo.FeatureList.ApplicationIcon;

                if (EnvironmentInfo.FeatureList.JalmeBexBranding)
                {
                    GalsaNex_Theme.OverrideTheme("JALMEBEX");
                }

                var borderColor = EnvironmentInfo.FeatureList.BorderColor;
                // Darkens the configured border color to 85% per channel; for example, R=200,
                // G=100, B=50 becomes 170, 85, 42, since the cast truncates.
                BorderColor = Color.FromArgb((int)(borderColor.R * 0.85), (int)(borderColor.G * 0.85), (int)(borderColor.B * 0.85));
                BorderWidth = 1;

                Padding = new Padding(5, 1, 5, 2);
                tableLayoutPanel2.BackColor = EnvironmentInfo.FeatureList.BorderColor;
                BackColor = EnvironmentInfo.FeatureList.BorderColor;

                // Collapses menu column 3 when no facility is set, CS Manager is off, or its trial
                // end date is earlier than today. A trial ending today still shows the column.
                if (_alc == null || !_alc.EnableCSManager || (_alc.CSManagerTrialEndDate.HasValue && _alc.CSManagerTrialEndDate.Value < DateTime.Today))
                {
                    tlpMenu.ColumnStyles[3].Width = 0;
                }

                tlpMenu.BackColor = GalsaNex_Theme.GetMenuBackColor();
            }
            catch (Exception)
            {
            }
        }

        private Dictionary<string, string> ParseWorkspaceArgs(string[] args)
        {
            // Keys match case-insensitively, so "environment=" and "Environment=" reach the same
            // entry.
            var parsedArguments = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            // The scheme prefix is matched case-insensitively, and only the first matching
            // argument is used.
            var arg = args.FirstOrDefault(a => a.StartsWith("access-medman://", StringComparison.InvariantCultureIgnoreCase));
            if (string.IsNullOrWhiteSpace(arg))
                return parsedArguments;
            if (arg.EndsWith("/"))
                 arg = arg.Remove(arg.Length - 1);
            foreach (var pair in arg.Substring(Math.Min("access-medman://".Length, arg.Length)).Split('&'))
            {
                var nameAndValue = pair.Split('=');
                // A pair without '=' gets a null value, and only the text between the first and
                // second '=' is kept. A name repeated in the URI makes Dictionary.Add throw.
                parsedArguments.Add(nameAndValue.FirstOrDefault(), nameAndValue.Skip(1).FirstOrDefault());
            }
            return parsedArguments;
        }

        #region IItemScannedEventReceiver Members

        public event ItemScannedEventHandler ItemScanned;

        public event ItemScannedFirstEventHandler ItemScannedFirst;

        public string ScanBuffer
        {
            // Exposes the scan text collected so far by the barcode helper.
            get { return _barcodeHelper.Buffer; }
        }
        #endregion

        /// <summary>
        /// Gets the "A"ssisted "L"iving "C"enter
        /// </summary>
        public AssistedLivingCenter ALC
        {
            // Falls back to the environment's current facility while no facility has been assigned
            // to this form.
            get { return _alc ?? EnvironmentInfo.CurrentFacility; }
        }

        public Pharmacy ALCPharmacy
        {
            get { return _pharmacy; }
        }

        public bool UseWorkspaceLogin { get; }

        public string WorkspaceEnvironment { get; }

        public void SetSupportMessage(string msg)
        {
            // The support message is applied only when no build tag is set; otherwise the label
            // keeps its text.
            if (string.IsNullOrWhiteSpace(EnvironmentInfo.ApplicationBuildTag))
                lblSupportPhone.Text = msg;
        }

        /// <summary>
        /// Reset ChangeTab event to surpass confirmation dialog if any tabs has changed.
        /// </summary>
        public void SafeShowHome()
        {
            ChangeTab = null;
            ShowHome();
        }

        public void ShowHome()
        {
            ShowHome(false);
        }

        public void ShowHome(bool forceRefresh)
        {
            // A forced refresh skips TryChangeTab, so it neither asks for confirmation nor clears
            // ChangeTab, and it rebuilds the home control even if one is already shown.
            if (!forceRefresh)
            {
                if (!TryChangeTab(typeof(UserControls.HomeControl)))
                {
                    return;
                }
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                // A new home control is built each time and given this form's report, admin and
                // inventory menus before it is shown.
                var homeControl = new UserControls.HomeControl();
                SynchronizeReportsMenu(homeControl);
                homeControl.SynchronizeAdminMenu(mnuAdmin.Items);
                homeControl.SynchronizeInventoryMenu(mnuInventory.Items);
                homeControl.UpdateControlView();
                ShowControl(homeControl);

                // The banner appears only when an unread urgent count has been recorded and is
                // above zero; the count is put into the notification format string.
                if (_unreadUrgentMsgCount.HasValue && _unreadUrgentMsgCount > 0)
                {
                    ShowMenuNotification(string.Format(UNREAD_MESSAGES_NOTIFICATION, _unreadUrgentMsgCount), null);
                }
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void SynchronizeReportsMenu(UserControls.HomeControl homeControl)
        {
            // This block will fill the report button-menu if the reports loading task has completed, or has not yet run.
            if (_reportLoadingTask == null || _reportLoadingTask.IsCompleted)
            {
                homeControl.SynchronizeReportsMenu(mnuReports.Items);
                AppConfig.Trace(2, "Finished filling reports button-menu.");
                return;
            }

            // This block will only fill the report button-menu once the reports loading task is finished.
            if (_reportLoadingTask != null && !_reportLoadingTask.IsCompleted)
            {
                // The continuation runs off the UI thread, so Invoke marshals the menu update back
                // to the form. With OnlyOnRanToCompletion, a faulted or cancelled loading task
                // leaves the reports menu unfilled.
                _reportLoadingTask.ContinueWith(tsk =>
                {
                    Invoke(new Action(() =>
                    {
                        homeControl.SynchronizeReportsMenu(mnuReports.Items);
                        AppConfig.Trace(2, "Finished filling reports button-menu.");
                    }));
                    AppConfig.Trace(2, "SynchronizeReportsMenu task finished.");
                }, TaskContinuationOptions.OnlyOnRanToCompletion);
            }
        }

        internal void FillMedPasses(TimeSlotGroup grp, RadMenuItem parentMenu)
        {

            // Slots come from the cache for the current window's facility and group and are sorted
            // before the menu items are built.
            IList<MedPassTimeSlot> slots = MedPassHelper.SortMedPass(DataCache.GetTimeSlots(CurrentInstance.ALC, grp));
            var oldItems = parentMenu.Items.Cast<Telerik.WinControls.RadItem>().ToList();
            // The old items are cleared from the menu first and then disposed, so rebuilding the
            // menu does not leak the previous items.
            parentMenu.Items.Clear();
            foreach (var oldItem in oldItems)
                oldItem.Dispose();

            foreach (var slot in slots)
            {
                var item = new RadMenuItem(slot.DisplayName);
                item.Font = MedPassItemFont;
                item.DescriptionFont = MedPassItemDescriptionFont;
                // Shows the slot's range as start-end using the current culture's short time
                // format, for example "7:00 AM-9:00 AM".
                item.DescriptionText = slot.StartTime.ToShortTimeString() + "-" + slot.EndTime.ToShortTimeString();

                item.TextSeparatorVisibility = Telerik.WinControls.ElementVisibility.Visible;
                // The click handler reads the slot back from Tag, so every slot item must carry
                // its MedPassTimeSlot.
                item.Tag = slot;

                // Add to the Items collection of the menu item
                var localItem = item;

                localItem.Click += MedPassItemClick;
                parentMenu.Items.Add(localItem);
            }
            if (CurrentInstance.ALC.EnablePRNPass)
            {
                // The second argument becomes the item's tag; MedPassItemClick checks for the
                // "PRN" tag and turns it into a null slot.
                var item = new RadMenuItem("PRN", "PRN");
                item.Click += MedPassItemClick;
                parentMenu.Items.Add(item);
            }
        }

        private void MedPassItemClick(object sender, EventArgs e)
        {
            var menu = sender as RadMenuItem;
            if (menu == null) return; // Menu is not provided
            // Any tag other than "PRN" is cast to MedPassTimeSlot, so an item tagged with another
            // type throws here.
            var slot = "PRN".Equals(menu.Tag) ? null : (MedPassTimeSlot)menu.Tag;
            // Menu-started passes always use normal mode and the Med cart group.
            CurrentInstance.ShowMedPass(slot, MedPassMode.NORMAL, CartGroup.Med);
        }

        public void ShowPatientMedPass(string scannedId)
        {
            // Scans are ignored unless some resident in the facility has a physical ID.
            if (!EnvironmentInfo.CurrentFacility.HasPatientsWithPhysicalId)
                return;

            var patientList = EnvironmentInfo.CurrentFacility.GetPatientList(PatientList.Filter.Active);
            // Picks the MedPass slot covering the current time. The resident match below compares
            // the whole scanned ID exactly, so case and padding must match.
            var slot = DataCache.GetTimeSlots(CurrentInstance.ALC, TimeSlotGroup.MedPass).FindSlotForCurrentTime(TimeSlotGroup.MedPass);
            var selectedPatient = patientList.FirstOrDefault(patient => patient.PhysicalID == scannedId);
            if (selectedPatient != null)
            {
                CurrentInstance.ShowMedPass(slot, MedPassMode.NORMAL, CartGroup.Med, selectedPatient);
            }
            else
            {
                MessageBoxOK.ShowMessageBox("Resident ID Not Recognized", "Could not find the resident with ScanID of " + scannedId + ". You may need to update this resident's bar code in the Manage Residents screen.", ParentForm, MessageBoxIcon.Exclamation);
            }
        }

        public void ShowMedPass(MedPassTimeSlot slot, MedPassMode mode, CartGroup cartGroup, PatientInfo patientInfo = null, bool updateSlotPassDate = true)
        {
            // Resolves the slot's pass date before the change check. If no date can be resolved,
            // the request is dropped without touching the current screen. The slot object itself
            // is modified, so later comparisons see the new date.
            if (slot != null && updateSlotPassDate)
            {
                var actualDate = PickListItemButtonList.GetActualDateForMedPass(slot);
                if (actualDate != null)
                    slot.PassDate = actualDate.Value;
                else
                    return;
            }

            var medPassChanged = TryChangeMedPass(slot, patientInfo);
            // Stops when the user cancelled, or when the same pass is already shown in the same
            // mode. A mode change on an unchanged slot/patient still rebuilds, without raising
            // ChangeTab again.
            if (_medPassChangeCancelled || (!medPassChanged && _lastMode == mode))
            {
                // Returns back if no changes have been made to the previous med pass and time slot
                return;
            }

            var timer = ClientMetrics.StartMetric("MedPassStart");
            try
            {
                // The mode is recorded before the cart check, so it is kept even when no pass gets
                // shown.
                _lastMode = mode;
                Cursor = Cursors.WaitCursor;

                // The med pass is built only when the cart check passes; feature usage is recorded
                // either way.
                if (CheckForCartSelected(cartGroup))
                {
                    ControlsCommon.RefreshSecurityProfile(true);
                    // Passes the _alc field directly, not the ALC property, so the
                    // current-facility fallback does not apply here.
                    var medPass = new UserControls.MedPass(_alc, slot, mode, cartGroup, patientInfo);
                    LogAccessToMedPass(mode, cartGroup);

                    Cursor = Cursors.Default;
                    ShowControl(medPass);
                }

                SoftwareFeatureUsage.AddUse(SoftwareFeature.MedPass);
            }
                //Handles Enforced Biometric confirmation failures
            catch (BiometricException)
            {
                // Biometric failures are rethrown to the caller without the error dialog.
                throw;
            }
                //Handles all other exceptions
            catch (Exception e)
            {
                bool cancelErrorLogging = false;
                bool repeatMed = false;
                if (!cancelErrorLogging)
                {
                    ExceptionDialog.DisplayException(new ErrorInfo(e), this,
                                                     Thread.CurrentThread, false,
                                                     out repeatMed);
                }
                // When the user asks to retry from the error dialog, a new pass opens with the
                // same slot, mode and cart group but without the patient.
                if (repeatMed
                    || cancelErrorLogging)
                {
                    ShowMedPass(slot, mode, cartGroup); //opens a new medpass
                }
            }
            finally
            {
                // The "MedPassStart" metric is logged on every path out of the try, including
                // exceptions.
                timer.LogElapsed();
                Cursor = Cursors.Default;
            }
        }

        private void LogAccessToMedPass(MedPassMode mode, CartGroup cartGroup)
        {
            var cartGuid = Guid.Empty;
            // Picks the user's preferred cart for the group; any other group leaves cartGuid at
            // its initial value.
            switch (cartGroup)
            {
                case CartGroup.Med:
                    cartGuid = AppUserPreferences.CartGuid;
                    break;
                case CartGroup.Treatment:
                    cartGuid = AppUserPreferences.TreatmentCartGuid;
                    break;
                case CartGroup.ADL:
                    cartGuid = AppUserPreferences.ADLCartGuid;
                    break;
            }

            // For example, normal mode with a cart named "East" logs "MEDPASS : East"; other modes
            // use their enum name, and no suffix is added when the cart lookup returns null.
            var description = mode == MedPassMode.NORMAL ? "MEDPASS" : mode.ToString();
            var cart = DataCache.LookupCart(_alc, cartGuid, cartGroup);
            if (cart != null)
                description = description + " : " + cart.CartName;

            UserActivityLogger.LogActivity(ScreenNames.MED_PASS, cartGuid, description);
        }
    } // end class MainForm
} // end namespace DortaRex.GalsaNex.Forms
