/*
 * Builds and runs the home screen, a panel of launch buttons. Each button's enabled state comes
 * from the logged-in user's security rights and feature flags, its visibility and position from
 * facility settings, and the pass buttons' drop-downs list time slots. The constructor works in a
 * fixed order: rights, control view, pass menus, reminders, system message, middle-column layout,
 * remote home-screen config, then side-column layout. It finishes by recording each button's top
 * so the resize handler can centre them vertically. Reminder-hub, remote-config and scanner events
 * refresh badge counts and the system message, or hand a scan to the main form, and Dispose
 * detaches those handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.MedPass.Configuration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Properties;
using DortaRex.GalsaNex.Controls.Simple;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.UserControls
{
    /// <summary>
    /// Home screen control; it overrides SetOfflineState from BaseControl to re-derive which
    /// buttons stay usable while offline.
    /// </summary>
    public class HomeControl : BaseControl
    {
        /// <summary>
        /// Set in the constructor when the dashboard feature or right is unavailable; the Dashboard
        /// button then acts as a Residents button, and both the click handler and SetOfflineState
        /// branch on it.
        /// </summary>
        private readonly bool _useDashboardButtonForPatients;
        /// <summary>
        /// Text of the system message the user last closed; static, so the dismissal holds across
        /// HomeControl instances until the remote message text changes.
        /// </summary>
        private static string _hideSystemMessage;
        /// <summary>
        /// Shared remote home-screen configuration; when it is non-null, the constructor fills the
        /// extra buttons and the alert from it.
        /// </summary>
        private static GetHomeScreenConfigCommand _homeConfig;
        private static Image _homeImage;

        /// <summary>
        /// The six configurable buttons, in the order remote config entries are mapped onto them
        /// and in the order ArrangeSideButtons takes them to pad the columns.
        /// </summary>
        private HomeScreenButton[] _extraButtons;
        private HomeScreenButton[] _rightColumnButtons;
        private HomeScreenButton[] _leftColumnButtons;
        /// <summary>
        /// Buttons that ArrangeSideButtons may leave out of the columns when more than ten side
        /// buttons are visible, taken in this array order.
        /// </summary>
        private HomeScreenButton[] _buttonsToLose;

        /// <summary>
        /// Each top-panel button's top as recorded after layout; the resize handler adds a vertical
        /// margin to these values instead of to the current tops, so repeated resizes do not
        /// accumulate.
        /// </summary>
        private Dictionary<Control, int> _buttonTops;
        /// <summary>
        /// Largest button bottom seen; FillButtonTops only ever raises it, and the resize handler
        /// uses it to centre the buttons and to place the system message.
        /// </summary>
        private int _lowestButtonBottom;

        private IContainer components;

        /// <summary>
        /// The call order matters. Rights and feature flags set Enabled first, and
        /// UpdateControlView sets visibility before the pass menus are filled. ArrangeMiddleButtons
        /// runs before ArrangeSideButtons because it decides whether shift change and admin are
        /// visible. FillButtonTops comes last so it records final positions.
        /// </summary>
        public HomeControl()
        {
            InitializeComponent();

            DefineButtonLists();
            ApplyAuthorizationRules();

            // The pharmacy logo is shown only when a main form, its pharmacy and a logo all exist
            // and the alternate branding flag is off; otherwise the logo column is collapsed so
            // the other cell takes the row.
            if (MainForm.CurrentInstance != null
                && MainForm.CurrentInstance.ALCPharmacy != null
                && MainForm.CurrentInstance.ALCPharmacy.CompanyLogo != null
                && !EnvironmentInfo.FeatureList.JalmeBexBranding)
            {
                picPharmacyLogo.BackgroundImage = MainForm.CurrentInstance.ALCPharmacy.CompanyLogo;
                // The hand cursor appears only when a website URL exists, matching
                // PicPharmacyLogoClick, which opens the site only in that case.
                picPharmacyLogo.Cursor = string.IsNullOrEmpty(MainForm.CurrentInstance.ALCPharmacy.WebSiteURL) ? Cursors.Default : Cursors.Hand;
            }
            else
            {
                picPharmacyLogo.BackgroundImage = null;
                picPharmacyLogo.Cursor = Cursors.Default;
                layoutImages.ColumnStyles[0].Width = 0; //make pharmacy logo column zero width
            }

            picDortaRexLogo.BackgroundImage = Resources.jalmeBexHealth;

            btnRecordMeds.Enabled = IsAllowed(global::GalsaNex.Security.SecurityRight.ViewMedPass);
            btnShiftChange.Enabled = IsAllowed(global::GalsaNex.Security.SecurityRight.RecordShiftChange);
            btnDestroyMeds.Enabled = IsAllowed(global::GalsaNex.Security.SecurityRight.RecordDisposition);

            btnRecordTreatments.Enabled = IsAllowed(global::GalsaNex.Security.SecurityRight.ViewTreatPass);
            btnRecordADLs.Enabled = IsAllowed(global::GalsaNex.Security.SecurityRight.ViewADLPass);
            // Receiving meds needs both the Inventory feature flag and the ReceiveMeds right.
            btnReceiveMeds.Enabled = EnvironmentInfo.FeatureList.Inventory && IsAllowed(global::GalsaNex.Security.SecurityRight.ReceiveMeds);

            btnRecordBehaviors.Enabled = IsAllowed(global::GalsaNex.Security.SecurityRight.ViewBehPass);

            // Cycle fill needs the feature flag and the ReceiveMeds right, and is never enabled
            // for a restricted user.
            btnCycleFill.Enabled = EnvironmentInfo.FeatureList.CycleFill
            && IsAllowed(global::GalsaNex.Security.SecurityRight.ReceiveMeds)
            && !UserIdentity.LoggedInUser.IsRestrictedUser;

            // Charting is enabled if the user holds any one of these five recording rights.
            btnCharting.Enabled = IsAllowed(global::GalsaNex.Security.SecurityRight.RecordChartNotes)
            || IsAllowed(global::GalsaNex.Security.SecurityRight.RecordBehaviors)
            || IsAllowed(global::GalsaNex.Security.SecurityRight.RecordObservation)
            || IsAllowed(global::GalsaNex.Security.SecurityRight.RecordBowelHealthAndIntakeOutput)
            || IsAllowed(global::GalsaNex.Security.SecurityRight.RecordVitals)
            ;
            // Admin options open for any right in either the FacilityAdmin or the Other security
            // group.
            btnAdminDropDown.Enabled = IsAllowedAny(global::GalsaNex.Security.SecurityGroup.FacilityAdmin)
                || IsAllowedAny(global::GalsaNex.Security.SecurityGroup.Other);

            btnCycleChangeover.Enabled = EnvironmentInfo.FeatureList.CycleSettings && IsAllowed(global::GalsaNex.Security.SecurityRight.EditOrders);

            // If the dashboard feature is off, the user lacks ViewDashboard, or the user is
            // restricted, the Dashboard button is repurposed as Residents (ViewResidents right)
            // and the orders button is renamed to plain Orders.
            if (!EnvironmentInfo.FeatureList.Dashboard
                || !IsAllowed(global::GalsaNex.Security.SecurityRight.ViewDashboard)
                || UserIdentity.LoggedInUser.IsRestrictedUser)
            {
                btnManageOrders.Text = "Orders";
                btnManageOrders.Enabled = IsAllowed(global::GalsaNex.Security.SecurityRight.ViewOrders);
                
                btnDashboard.Text = "Residents";
                btnDashboard.Image = Resources.fa_users;
                _useDashboardButtonForPatients = true;
                btnDashboard.Enabled = IsAllowed(global::GalsaNex.Security.SecurityRight.ViewResidents);
            }
            else
            {
                // With the dashboard available, the orders button covers both resident and order
                // management, so a right in either group enables it.
                btnManageOrders.Enabled = IsAllowedAny(global::GalsaNex.Security.SecurityGroup.ResidentManagement) || IsAllowedAny(global::GalsaNex.Security.SecurityGroup.OrderManagement);
            }

            // Runs before the Fill calls below, because those calls test the Visible values that
            // UpdateControlView sets from the facility settings.
            UpdateControlView();

            // Scanned items reach ItemScanned only while this subscription exists; Dispose removes
            // it.
            MainForm.CurrentInstance.ItemScanned += ItemScanned;

            // All four reminder-hub handlers marshal to the UI thread before touching buttons;
            // Dispose unsubscribes them.
            ReminderEventHub.ReminderTriggered += ReminderEventHubReminderTriggered;
            ReminderEventHub.RemindersCleared += ReminderEventHubRemindersCleared;
            ReminderEventHub.ReminderCleared += ReminderEventHubReminderCleared;
            ReminderEventHub.RemindersRefreshed += ReminderEventHubRemindersRefreshed;

            // The med pass menu is always filled; the other pass menus are filled only when their
            // buttons are currently visible.
            FillMedPasses();

            if (btnRecordTreatments.Visible)
            {
                FillTreatmentPasses();
            }

            if (btnRecordBehaviors.Visible)
            {
                FillBehaviorPasses();
            }

            if (btnRecordADLs.Visible)
            {
                FillADLPasses();
            }

            // Sets the initial badge counts on the pass buttons from the current reminders.
            DisplayReminders(false);

            DisplaySystemMessage();
            // Subscribes after the first display so later remote config changes re-evaluate the
            // system message.
            RemoteSystemConfig.ConfigUpdated += RemoteSystemConfigConfigUpdated;

            //make button arrangement requests
            ArrangeMiddleButtons(
                MainForm.CurrentInstance.ALC.SepTreatments && EnvironmentInfo.FeatureList.PassSelection,
                EnvironmentInfo.CurrentFacility.BehaviorEnabled && EnvironmentInfo.FeatureList.Behavior,
                EnvironmentInfo.CurrentFacility.TrackADL && EnvironmentInfo.FeatureList.PassSelection,
                MainForm.CurrentInstance.ALC.TrackInventory && EnvironmentInfo.FeatureList.Inventory,
                !EnvironmentInfo.FeatureList.UKOperatingMode && (MainForm.CurrentInstance.ALC.ChartingNotesEnabled || MainForm.CurrentInstance.ALC.EnableBowelHealthMonitoring || MainForm.CurrentInstance.ALC.EnableWoundManagement),
                EnvironmentInfo.FeatureList.CycleSettings);

            // Registers cycle fill and receive meds with the feature GUI helper under their
            // feature items.
            ApplyFeatureList();

            // The alert and extra buttons come from the shared static config; with no config, the
            // extra buttons keep their designer state, which is hidden.
            if (_homeConfig != null)
            {
                DisplayHomeScreenButtons(_homeConfig);
                DisplayHomeScreenAlert(_homeConfig);
            }

            // Must follow ArrangeMiddleButtons and DisplayHomeScreenButtons, because the column
            // counts depend on the visibility those two set.
            ArrangeSideButtons();
            FillButtonTops();
        }

        /// <summary>
        /// Builds the fixed button arrays that ArrangeSideButtons and DisplayHomeScreenButtons work
        /// from; it must run after InitializeComponent so the button fields exist.
        /// </summary>
        private void DefineButtonLists()
        {
            _extraButtons = new[] { btnExtra1, btnExtra2, btnExtra3, btnExtra4, btnExtra5, btnExtra6 };
            _rightColumnButtons = new[] { btnReportsDropDown, btnShiftChange, btnDestroyMeds, btnReceiveMeds };
            _leftColumnButtons = new[] { btnDashboard, btnManageOrders, btnCycleFill, btnAdminDropDown };
            _buttonsToLose = new[] { btnAdminDropDown, btnReportsDropDown, btnCycleFill, btnReceiveMeds };
        }

        /// <summary>
        /// Lays out the two side columns with an equal number of buttons each. A column short of
        /// its quota is padded with extra buttons moved to that column's x position, and unused
        /// extras are hidden. Rows start at the Dashboard top and are 70 pixels apart, for example
        /// 42, 112, 182, 252, 322.
        /// </summary>
        private void ArrangeSideButtons()
        {
            int rSideButtonCnt = _rightColumnButtons.Count(x => x.Visible);
            int lSideButtonCnt = _leftColumnButtons.Count(x => x.Visible);
            int extraButtonCount = _extraButtons.Count(x => x.Visible);
            int totalButtons = rSideButtonCnt + lSideButtonCnt + extraButtonCount;
            var toLose = _buttonsToLose.Where(x => x.Visible).ToArray();
            var buttonsToRemove = new List<HomeScreenButton>();
            if (totalButtons > 10)
            {
                // 20 / 2 is evaluated first, so this is totalButtons minus 10, capped by how many
                // droppable buttons are visible. For example, 13 visible buttons with 3 droppable
                // ones leaves out admin, reports and cycle fill.
                var toRemove = Math.Min(totalButtons - 20 / 2, toLose.Length);
                for (int i = 0; i < toRemove; i++)
                {
                    buttonsToRemove.Add(toLose[i]);
                }
                // The surviving buttons are then treated as exactly ten, five per side.
                totalButtons = 10;
            }
            // Integer division, so with an odd total one button's slot is lost. For example, 3
            // right, 4 left and 2 visible extras give 9 and four per side; the right column gets
            // one extra and the second extra is hidden.
            var maxButtonsPerSide = totalButtons / 2;

            // Left-out buttons are excluded here, so the loops below do not reposition them.
            var rColButtons = _rightColumnButtons.Where(x => x.Visible && !buttonsToRemove.Contains(x)).ToList();
            var lColButtons = _leftColumnButtons.Where(x => x.Visible && !buttonsToRemove.Contains(x)).ToList();

            var meCount = 0;

            // Extras are taken in array order whether or not they were visible; meCount carries on
            // from the right column into the left.
            while (rColButtons.Count < maxButtonsPerSide)
            {
                rColButtons.Add(_extraButtons[meCount]);
                // Each added extra takes the x position of the first button already in that
                // column.
                _extraButtons[meCount].Left = rColButtons[0].Left; //position to right side
                meCount++;
            }
            while (lColButtons.Count < maxButtonsPerSide)
            {
                lColButtons.Add(_extraButtons[meCount]);
                _extraButtons[meCount].Left = lColButtons[0].Left; //position to left side
                meCount++;
            }

            //now hide all the left over buttons
            _extraButtons.Skip(meCount).ForEach(b => b.Visible = false);

            int firstShortButtonTop = btnDashboard.Top;

            int buttonHieght70 = 70;

            // Only the first maxButtonsPerSide entries of each list are moved; BringToFront keeps
            // them above any overlapping control.
            for (int x = 0; x < maxButtonsPerSide; x++)
            {
                rColButtons[x].Top = firstShortButtonTop + x * buttonHieght70;
                rColButtons[x].BringToFront();
                lColButtons[x].Top = firstShortButtonTop + x * buttonHieght70;
                lColButtons[x].BringToFront();
            }

        }

        /// <summary>
        /// Forwards the text to the main form's support message and does nothing when there is no
        /// main form.
        /// </summary>
        private void DisplayNewSupportMessage(string msg)
        {
            if (MainForm.CurrentInstance != null)
            {
                MainForm.CurrentInstance.SetSupportMessage(msg);
            }
        }

        /// <summary>
        /// Static, so the remote alert is added at most once for the process, even if later home
        /// controls are created.
        /// </summary>
        private static bool _alertShown;
        /// <summary>
        /// Adds a HomeScreenAlert built from the config's alert, centred horizontally 30 pixels
        /// from the top and anchored to the top; the VisibleChanged hook removes it once it hides
        /// itself.
        /// </summary>
        private void DisplayHomeScreenAlert(GetHomeScreenConfigCommand cmd)
        {
            if (cmd.Alert != null && !_alertShown)
            {
                var alertCtl = new HomeScreenAlert();
                alertCtl.Headline = cmd.Alert.Headline;
                alertCtl.BodyText = cmd.Alert.BodyText;
                alertCtl.AlertId = cmd.Alert.Id;
                alertCtl.BackColor = EnvironmentInfo.FeatureList.BorderColorDark;
                alertCtl.LaunchUrl = cmd.Alert.MoreInfoUrl;

                Controls.Add(alertCtl);
                // Example: a control 1048 wide with a 600-wide alert gives x = 224.
                alertCtl.Location = new Point((Width - alertCtl.Width) / 2, 30);
                alertCtl.Anchor = AnchorStyles.Top;
                alertCtl.BringToFront();

                alertCtl.VisibleChanged += alertCtl_VisibleChanged;

                _alertShown = true;
            }
        }

        void alertCtl_VisibleChanged(object sender, EventArgs e)
        {
            if (!((UserControl)sender).Visible)
            {
                //  the HomeScreenAlert has closed itself
                Controls.Remove((UserControl)sender);
            }
        }

        /// <summary>
        /// Maps config button i onto extra button i, copying text, tooltip, status, icon and SSO or
        /// launch settings. Extras with no config entry are hidden and disabled, and config entries
        /// beyond the six extras are ignored. A re-layout happens only if some extra's visibility
        /// changed.
        /// </summary>
        private void DisplayHomeScreenButtons(GetHomeScreenConfigCommand cmd)
        {
            bool buttonCountChanged = false; //track if we need to rearrange
            for (int i = 0; i < _extraButtons.Length; i++)
            {
                if (cmd.Buttons != null && cmd.Buttons.Count > i)
                {
                    HomeScreenButton btn = _extraButtons[i];
                    btn.Text = cmd.Buttons[i].Title;
                    btn.SubText = cmd.Buttons[i].SubTitle;
                    ttMain.SetToolTip(btn, cmd.Buttons[i].ToolTip);
                    btn.Status = cmd.Buttons[i].ButtonStatus;
                    btn.Image = cmd.Buttons[i].GetIconImage();
                    btn.UseSSO = cmd.Buttons[i].UseSSO;
                    btn.LaunchUrl = cmd.Buttons[i].LaunchUrl;
                    btn.SSOProvider = cmd.Buttons[i].SSOProvider;
                    if (!btn.Visible)
                    {
                        btn.Visible = true;
                        buttonCountChanged = true;
                    }
                }
                else if (_extraButtons[i].Visible)
                {
                    _extraButtons[i].Visible = false;
                    _extraButtons[i].Enabled = false;
                    buttonCountChanged = true;
                }

            }

            if (buttonCountChanged)
            {
                ArrangeSideButtons();
                FillButtonTops();
            }

        }

        /// <summary>
        /// Shows the treatment and ADL buttons according to the facility ALC flags and initialises
        /// the charting menu. Charting is shown only if the feature flag allows it and the menu
        /// itself ended up visible. With no main form or ALC, nothing changes.
        /// </summary>
        public void UpdateControlView()
        {
            if (MainForm.CurrentInstance != null
                && MainForm.CurrentInstance.ALC != null)
            {
                var alc = MainForm.CurrentInstance.ALC;
                btnRecordTreatments.Visible = alc.SepTreatments;
                btnRecordADLs.Visible = alc.TrackADL;
                mnuCharting.Init(this, alc);
                btnCharting.Visible = EnvironmentInfo.FeatureList.DisplayChartingButton && mnuCharting.Visible;
            }
        }

        /// <summary>
        /// Rebuilds the top map from the current positions of pnlTop's RadControl and
        /// HomeScreenButton children. It runs after every layout pass so resizing offsets from
        /// fresh positions. Any exception during collection is swallowed, leaving whatever was
        /// added so far.
        /// </summary>
        private void FillButtonTops()
        {
            try
            {
                _buttonTops = new Dictionary<Control, int>();

                foreach (Control ctl in pnlTop.Controls)
                {
                    if (ctl is RadControl || ctl is HomeScreenButton)
                    {
                        _buttonTops.Add(ctl, ctl.Top);
                        _lowestButtonBottom = Math.Max(_lowestButtonBottom, ctl.Bottom);
                    }
                }
            }
            catch (Exception ex)
            {
                //do nothing
            }
        }

        /// <summary>
        /// Half of the panel height left over after the buttons and an 80-pixel reserve, never
        /// negative. Example: panel 621, lowest bottom 508 gives (621 - 508 - 80) / 2 = 16.
        /// </summary>
        private int CalculateButtonOffset()
        {
            int buttonHeights = _lowestButtonBottom;
            int result = (pnlTop.Height - buttonHeights - 80) / 2;
            return Math.Max(0, result);
        }

        private void FillBehaviorPasses()
        {
            FillPasses(TimeSlotGroup.Shift, btnRecordBehaviors.Items);
        }

        private void FillMedPasses()
        {
            FillPasses(TimeSlotGroup.MedPass, btnRecordMeds.Items);
        }

        private void FillTreatmentPasses()
        {
            FillPasses(TimeSlotGroup.TreatmentPass, btnRecordTreatments.Items);
        }

        private void FillADLPasses()
        {
            FillPasses(TimeSlotGroup.ADL, btnRecordADLs.Items);
        }

        /// <summary>
        /// Rebuilds a pass drop-down. Each time slot from the cache becomes a bold item showing
        /// start-end times and tagged with the slot. When the ALC enables PRN passes, a final PRN
        /// item is added, tagged with the group itself, which PassItemClick uses to tell it apart.
        /// </summary>
        internal void FillPasses(TimeSlotGroup grp, RadItemOwnerCollection menuItems)
        {
            MedPassTimeSlots pTimeSlots;

            // ADL passes borrow the slots of the finest enabled level: ADL if tracked, else
            // treatments if separate, else meds. The cloned slots are relabelled ADL so clicks
            // route to the ADL screen.
            if (grp == TimeSlotGroup.ADL)
            {
                //set the return group to the next level
                var pGroup = MainForm.CurrentInstance.ALC.TrackADL
                    ? TimeSlotGroup.ADL
                    : MainForm.CurrentInstance.ALC.SepTreatments
                        ? TimeSlotGroup.TreatmentPass
                        : TimeSlotGroup.MedPass;

                pTimeSlots = DataCache.GetTimeSlots(MainForm.CurrentInstance.ALC, pGroup).Clone();
                foreach (var pSlot in pTimeSlots) { pSlot.PassGroup = TimeSlotGroup.ADL; }
            }
            else
            {
                pTimeSlots = DataCache.GetTimeSlots(MainForm.CurrentInstance.ALC, grp);
            }

            // Items follow the order returned by MedPassHelper.SortMedPass, not the cache order.
            var timeSlots = MedPassHelper.SortMedPass(pTimeSlots);

            // Clearing first lets the method be called again without duplicating items.
            menuItems.Clear();
            foreach (MedPassTimeSlot timeSlot in timeSlots)
            {
                var menuItem = new RadMenuItem(timeSlot.DisplayName)
                {
                    TextSeparatorVisibility = ElementVisibility.Visible,
                    DescriptionFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Italic),
                    Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold),
                    Tag = timeSlot,
                    DescriptionText =
                        timeSlot.StartTime.ToShortTimeString() + @"-" + timeSlot.EndTime.ToShortTimeString()
                };
                menuItem.Click += PassItemClick;
                menuItems.Add(menuItem);
            }

            if (MainForm.CurrentInstance.ALC.EnablePRNPass)
            {
                var prnMenu = new RadMenuItem("PRN")
                {
                    TextSeparatorVisibility = ElementVisibility.Visible,
                    DescriptionFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Italic),
                    Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold),
                    Tag = grp
                };
                prnMenu.Click += PassItemClick;
                menuItems.Add(prnMenu);
            }
        }

        private void PassItemClick(object sender, EventArgs e)
        {
            var radItem = sender as RadMenuItem;
            if (radItem != null)
            {
                var timeSlot = radItem.Tag as MedPassTimeSlot;
                // A slot tag gives its PassGroup; otherwise the tag is the PRN item's group and
                // timeSlot stays null, which the Show methods receive for a PRN pass.
                var group = timeSlot == null ? (TimeSlotGroup)radItem.Tag : timeSlot.PassGroup;

                // Groups outside these four cases fall through with no screen opened.
                switch (group)
                {
                    case TimeSlotGroup.MedPass:
                        MainForm.CurrentInstance.ShowMedPass(timeSlot, DortaRex.GalsaNex.Controls.MedPass.MedPassMode.NORMAL, CartGroup.Med);
                        break;

                    case TimeSlotGroup.TreatmentPass:
                        MainForm.CurrentInstance.ShowRecordTreatments(timeSlot);
                        break;

                    case TimeSlotGroup.Shift:
                        MainForm.CurrentInstance.ShowRecordBehaviors(timeSlot);
                        break;

                    case TimeSlotGroup.ADL:
                        MainForm.CurrentInstance.ShowRecordADLs(timeSlot);
                        break;
                }
            }
        }

        private void RemoteSystemConfigConfigUpdated(object sender, EventArgs e)
        {
            DisplaySystemMessage();
        }

        /// <summary>
        /// Stacks the pass buttons (meds always first, then treatments, behaviors and ADLs when
        /// requested) in the middle column, aligned to the side buttons. It then sets which middle
        /// buttons are visible and places charting and cycle changeover below the last pass button,
        /// 15 pixels apart.
        /// </summary>
        private void ArrangeMiddleButtons(bool displayTreatmentPass, bool displayBehavoirPass, bool displayADLsPass, bool displayInventory, bool showNotes, bool displayCycleChangeover)
        {
            const int equalPaddingPix = 15;
            var orderList = new List<Control>
            {
                btnRecordMeds,
            };

            if (displayTreatmentPass)
            {
                orderList.Add(btnRecordTreatments);
            }

            if (displayBehavoirPass)
            {
                orderList.Add(btnRecordBehaviors);
            }

            if (displayADLsPass)
            {
                orderList.Add(btnRecordADLs);
            }

            btnRecordMeds.Image = Resources.pass_meds2;

            // With one pass button, it either starts at the Dashboard top (when charting needs
            // room below) or at the Dashboard's vertical midpoint, 69 with designer positions. It
            // is stretched to end at the orders button's bottom: 167 - 42 = 125 tall.
            if (orderList.Count == 1)
            {
                //if we're only displaying one button, position it in the middle (or in the middle-ish)
                orderList[0].Top = showNotes ? btnDashboard.Top : (btnDashboard.Bottom + btnDashboard.Top) / 2;

                //we want the resulting control to be embiggened so stretch it to fit
                //this means we're forcing the height to stretch exactly between these two buttons
                orderList[0].Height = btnManageOrders.Bottom - btnDashboard.Top;
            }
            else
            {
                // With several pass buttons, med pass is reset to its standard 90-pixel height in
                // case an earlier single-button layout stretched it.
                btnRecordMeds.Height = 90;

                if (orderList.Count == 2) //if there's two buttons, stack one on top of the other
                {
                    orderList[0].Top = btnDashboard.Top;
                    // Bottom-aligns the second button with the cycle fill button: 237 - 90 = 147
                    // with designer positions.
                    orderList[1].Top = btnCycleFill.Bottom - orderList[1].Height;
                }
                else if (orderList.Count == 3) //if there's three buttons, stack two on top of one
                {
                    // With three buttons and designer positions, this gives tops 97 - 90 = 7, 112
                    // and 307 - 90 = 217.
                    orderList[0].Top = btnDashboard.Bottom - btnRecordMeds.Height;
                    orderList[1].Top = btnManageOrders.Top;
                    orderList[2].Top = btnAdminDropDown.Bottom - orderList[2].Height;
                }
                else if (orderList.Count == 4) //if not stack three on top of one
                {
                    orderList[0].Top = btnDashboard.Bottom - btnRecordMeds.Height;
                    orderList[1].Top = btnManageOrders.Top;
                    orderList[2].Top = btnAdminDropDown.Bottom - orderList[2].Height;
                    // The fourth button sits 15 pixels under the third: 307 + 15 = 322.
                    orderList[3].Top = orderList[2].Bottom + equalPaddingPix;
                }
            }


            // Visibility is applied after positioning, so buttons not requested are hidden even
            // though UpdateControlView may have shown them.
            btnRecordTreatments.Visible = displayTreatmentPass;
            btnRecordBehaviors.Visible = displayBehavoirPass;
            btnRecordADLs.Visible = displayADLsPass;

            // The panel is sized to whichever is lower: the ADL button's bottom when visible and
            // below charting, otherwise the charting bottom plus 60.
            pnlTop.Height = btnRecordADLs.Visible && btnRecordADLs.Bottom > btnCharting.Bottom ? btnRecordADLs.Bottom : btnCharting.Bottom + 60;

            // Shift change and admin options are shown only with inventory tracking, which in turn
            // changes the side-column counts in ArrangeSideButtons.
            btnShiftChange.Visible = displayInventory;
            btnAdminDropDown.Visible = displayInventory;

            btnCharting.Visible = showNotes;
            btnCycleChangeover.Visible = displayCycleChangeover;

            //position notes below the last middle button
            var newTop = new Point(orderList[orderList.Count - 1].Left, orderList[orderList.Count - 1].Bottom);
            if (showNotes)
            {
                btnCharting.Location = new Point(newTop.X, newTop.Y + equalPaddingPix);
                newTop.Y = btnCharting.Bottom;
            }
            // Cycle changeover goes 15 pixels below charting when charting is shown, otherwise
            // below the last pass button.
            if (displayCycleChangeover)
            {
                btnCycleChangeover.Location = new Point(newTop.X, newTop.Y + equalPaddingPix);
            }
        }

        /// <summary>
        /// Passes only the first scanned string to the main form's patient med pass, and only while
        /// this control is visible and not disposed. Errors are shown in a dialog, and the wait
        /// cursor is always reset.
        /// </summary>
        public void ItemScanned(object sender, ScannedItemEventArgs args)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (args.ScannedStrings.Length > 0 && Visible && !IsDisposed)
                {
                    MainForm.CurrentInstance.ShowPatientMedPass(args.ScannedStrings[0]);
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void TreatmentReminderReminderSnoozed(object sender, EventArgs e)
        {
            // BeginInvoke reposts the call onto the UI thread, where InvokeRequired is false and
            // the badges are refreshed.
            if (InvokeRequired) BeginInvoke(new EventHandler(TreatmentReminderReminderSnoozed), sender, e);
            else
            {
                DisplayReminders(false);
            }
        }

        /// <summary>
        /// Like the other hub handlers below, it marshals onto the UI thread before refreshing
        /// badges.
        /// </summary>
        private void ReminderEventHubReminderCleared(object sender, EventArgs e)
        {
            if (InvokeRequired) BeginInvoke(new EventHandler(ReminderEventHubReminderCleared), sender, e);
            else
            {
                DisplayReminders(false);
            }
        }

        private void ReminderEventHubRemindersCleared(object sender, EventArgs e)
        {
            if (InvokeRequired) BeginInvoke(new EventHandler(ReminderEventHubReminderTriggered), sender, e);
            else
            {
                DisplayReminders(true);
            }
        }

        private void ReminderEventHubReminderTriggered(object sender, EventArgs e)
        {
            if (InvokeRequired) BeginInvoke(new EventHandler(ReminderEventHubReminderTriggered), sender, e);
            else
            {
                DisplayReminders(false);
            }
        }

        /// <summary>
        /// Reuses the timer tick so the refresh gets the same exception swallowing.
        /// </summary>
        private void ReminderEventHubRemindersRefreshed(object sender, EventArgs e)
        {
            if (InvokeRequired) BeginInvoke(new EventHandler(ReminderEventHubRemindersRefreshed), sender, e);
            else
            {
                TmrDisplayRefreshTick(null, null);
            }
        }

        /// <summary>
        /// Sets each pass button's badge to its reminder count, or to empty text when the count is
        /// zero. Nothing changes when there is no current reminder set or when med alert bubbles
        /// are disabled globally.
        /// </summary>
        private void DisplayReminders(bool clear)
        {
            if(ReminderMonitor.CurrentReminders != null)
            {
                int alertsCount = ReminderMonitor.CurrentReminders.TriggeredRemindersCount;
                int medsCount = ReminderMonitor.CurrentReminders.GetReminderCountByType(TreatmentReminder.ReminderGroup.Meds);
                int treatmentsCount = ReminderMonitor.CurrentReminders.GetReminderCountByType(TreatmentReminder.ReminderGroup.Treatments);
                int adlTrackingCount = ReminderMonitor.CurrentReminders.GetReminderCountByType(TreatmentReminder.ReminderGroup.ADLs);
                int behaviorCount = ReminderMonitor.CurrentReminders.GetReminderCountByType(TreatmentReminder.ReminderGroup.Behaviors);

                if(!ControlsCommon.DisableMedAlertBubbles)
                {
                    btnRecordMeds.BubbleText = medsCount > 0 ? medsCount.ToString() : "";
                    btnRecordTreatments.BubbleText = treatmentsCount > 0 ? treatmentsCount.ToString() : "";
                    btnRecordADLs.BubbleText = adlTrackingCount > 0 ? adlTrackingCount.ToString() : "";
                    btnRecordBehaviors.BubbleText = behaviorCount > 0 ? behaviorCount.ToString() : "";
                }
            }
        }

        private void ApplyFeatureList()
        {
            featureGUI1.AddControl(btnCycleFill, FeatureItemEnum.CycleFill);
            featureGUI1.AddControl(btnReceiveMeds, FeatureItemEnum.Inventory);
        }

        /// <summary>
        /// Remembers the closed text so DisplaySystemMessage hides it, until the remote message
        /// changes to different text.
        /// </summary>
        void SysMsgClosedByUser(object sender, EventArgs e)
        {
            _hideSystemMessage = sysMsg.Message;
            DisplaySystemMessage();
        }

        /// <summary>
        /// Shows the remote system message in place of the logo row when it is non-empty and not
        /// the one the user closed; otherwise it hides the message and shows the logos. With no
        /// remote config, neither changes. Calls from other threads are reposted with BeginInvoke.
        /// </summary>
        private void DisplaySystemMessage()
        {
            if (InvokeRequired) BeginInvoke(new MethodInvoker(DisplaySystemMessage));
            else
            {
                if (RemoteSystemConfig.CurrentConfig != null)
                {
                    if (!string.IsNullOrEmpty(RemoteSystemConfig.CurrentConfig.SystemMessage)
                        && RemoteSystemConfig.CurrentConfig.SystemMessage != _hideSystemMessage)
                    {
                        sysMsg.DisplayMessage(
                            RemoteSystemConfig.CurrentConfig.SystemMessage
                            , RemoteSystemConfig.CurrentConfig.SystemMessageIsWarning
                            , RemoteSystemConfig.CurrentConfig.MessageURL
                            , RemoteSystemConfig.CurrentConfig.PostedDateTime);
                        sysMsg.Visible = true;
                        layoutImages.Visible = false;
                    }
                    else
                    {
                        sysMsg.Visible = false;
                        layoutImages.Visible = true;
                    }
                }
            }
        }

        private void ApplyAuthorizationRules()
        {
        }

        /// <summary>
        /// Copies the given menu into the admin drop-down; clicks on the copies run the original
        /// items.
        /// </summary>
        public void SynchronizeAdminMenu(RadItemOwnerCollection menuCol)
        {
            SynchrnizeChildMenu(menuCol, btnAdminDropDown.Items);
        }

        public void SynchronizeReportsMenu(RadItemOwnerCollection menuCol)
        {
            SynchrnizeChildMenu(menuCol, btnReportsDropDown.Items);
        }

        public void SynchronizeInventoryMenu(RadItemOwnerCollection menuCol)
        {
        }

        /// <summary>
        /// Copies one level of submenu: each item with children becomes a header holding copies of
        /// its children, and separators stay separators. Only leaf copies forward clicks, through
        /// their Tag. Items are appended, so repeated calls add duplicates.
        /// </summary>
        private void SynchrnizeChildMenu(IEnumerable<RadItem> menuCol, RadItemOwnerCollection items)
        {
            foreach (var i in menuCol)
            {
                var ri = (RadMenuItemBase)i;
                if (ri is RadMenuItem)
                {
                    var rmi = (RadMenuItem)ri;
                    if (rmi.Items.Count > 0)
                    {
                        // add a header with children
                        var menuItem = CreateNewChildMenu(rmi, false);
                        items.Add(menuItem);
                        foreach (var ci in rmi.Items)
                        {
                            // Every non-separator child is cast to RadMenuItem, so another
                            // RadMenuItemBase type here would throw InvalidCastException.
                            var cri = (RadMenuItemBase)ci;
                            if (cri is RadMenuSeparatorItem)
                            {
                                menuItem.Items.Add(new RadMenuSeparatorItem());
                            }
                            else
                            {
                                menuItem.Items.Add(CreateNewChildMenu((RadMenuItem)cri, true));
                            }
                        }
                    }
                    else
                    {
                        // else it's a clickable item itself
                        items.Add(CreateNewChildMenu(rmi, true));
                    }
                }
                else if (ri is RadMenuSeparatorItem)
                {
                    items.Add(new RadMenuSeparatorItem());
                }
            }

        }

        /// <summary>
        /// Makes a fresh menu item mirroring the text, description, tooltip, visibility and enabled
        /// state of baseMenu. When handleEvents is true, it stores baseMenu in Tag and wires
        /// ChildMenu_Click.
        /// </summary>
        private RadMenuItem CreateNewChildMenu(RadMenuItem baseMenu, bool handleEvents)
        {
            var returnVal = new Telerik.WinControls.UI.RadMenuItem();
            returnVal.BorderThickness = new System.Windows.Forms.Padding(1);
            returnVal.Class = "RadMenuItem";
            returnVal.DescriptionText = baseMenu.DescriptionText;
            returnVal.IsMainMenuItem = false;
            returnVal.Text = baseMenu.Text;
            returnVal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            returnVal.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            returnVal.Visibility = baseMenu.Visibility;
            returnVal.ToolTipText = baseMenu.ToolTipText;
            returnVal.Enabled = baseMenu.Enabled;

            if (handleEvents)
            {
                returnVal.Tag = baseMenu;
                returnVal.Click += ChildMenu_Click;
            }

            return returnVal;
        }

        /// <summary>
        /// PerformClick on the original item runs whatever handlers the source menu has, so the
        /// copy needs no handlers of its own.
        /// </summary>
        private void ChildMenu_Click(object sender, EventArgs e)
        {
            var childMenu = (RadMenuItem)sender;
            var baseMenu = (RadMenuItem)childMenu.Tag;
            baseMenu.PerformClick();
        }

        private void ReportMenuClick(object sender, EventArgs e)
        {
            var reportMenu = (RadMenuItem)sender;
            // Items whose Tag is not a ReportInfo are ignored.
            if (reportMenu.Tag is ReportInfo)
            {
                MainForm.CurrentInstance.ShowReport((ReportInfo)reportMenu.Tag);
            }
        }

        private void ManageOrdersButtonClick(object sender, EventArgs e)
        {
            MainForm.CurrentInstance.ShowTreatmentManagement();
        }

        private void CycleChangeoverButtonClick(object sender, EventArgs e)
        {
            MainForm.CurrentInstance.ShowPatientCycleChangeover();
        }

        /// <summary>
        /// Opens patient management when the button was repurposed as Residents in the constructor,
        /// otherwise the facility dashboard.
        /// </summary>
        private void ManageResidentsButtonClick(object sender, EventArgs e)
        {
            if (_useDashboardButtonForPatients)
            {
                MainForm.CurrentInstance.ShowPatientManagement();
            }
            else
            {
                MainForm.CurrentInstance.ShowFacilityDashboard();
            }
        }

        private void UnitsOfMeasureMenuItemClick(object sender, EventArgs e)
        {
            MainForm.CurrentInstance.ShowUnitsOfMeasureManagement();
        }

        private void CartsMenuItemClick(object sender, EventArgs e)
        {
            MainForm.CurrentInstance.ShowCartManagement();
        }

        private void ExceptionsMenuItemClick(object sender, EventArgs e)
        {
            MainForm.CurrentInstance.ShowCustomExceptionsManagement();
        }

        private void MedSourcesMenuItemClick(object sender, EventArgs e)
        {
            MainForm.CurrentInstance.ShowMedicationSupplierManagement();
        }

        private void MessageCenterButtonClick(object sender, EventArgs e)
        {
            MainForm.CurrentInstance.ShowMessageManager();
        }

        private void AlertsButtonClick(object sender, EventArgs e)
        {
            MainForm.CurrentInstance.ShowReminders();
        }

        private void DestroyMedsButtonClick(object sender, EventArgs e)
        {
            MainForm.CurrentInstance.ShowMedDestruction();
        }

        private void LogOffButtonClick(object sender, EventArgs e)
        {
            MainForm.CurrentInstance.LogOut();
        }

        /// <summary>
        /// Opens the pharmacy website in the default handler only when the pharmacy and a URL
        /// exist; failures go to the exception dialog.
        /// </summary>
        private void PicPharmacyLogoClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (MainForm.CurrentInstance.ALCPharmacy != null && !String.IsNullOrEmpty(MainForm.CurrentInstance.ALCPharmacy.WebSiteURL))
                {
                    System.Diagnostics.Process.Start(MainForm.CurrentInstance.ALCPharmacy.WebSiteURL);
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Does nothing while OfflineChecker reports offline; otherwise it launches the feature
        /// list's contact URL.
        /// </summary>
        private void PicDortaRexLogoClick(object sender, EventArgs e)
        {
            if (OfflineChecker.AreWeOffline())
                return;
            try
            {
                Cursor = Cursors.WaitCursor;
                System.Diagnostics.Process.Start(EnvironmentInfo.FeatureList.ContactUrl);
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Recomputes Enabled for each button from rights and feature flags, adding the offline
        /// condition only where a button needs the server. Shift change, behaviors and charting
        /// ignore offline here. Every extra button simply follows the offline state, and the
        /// charting menu gets the same flag.
        /// </summary>
        public override void SetOfflineState(bool offline)
        {
            btnReportsDropDown.Enabled = !offline;

            btnDestroyMeds.Enabled = !offline && IsAllowed(global::GalsaNex.Security.SecurityRight.RecordDisposition);
            btnShiftChange.Enabled = IsAllowed(global::GalsaNex.Security.SecurityRight.RecordShiftChange);
            btnCycleFill.Enabled = !offline
                && EnvironmentInfo.FeatureList.CycleFill
                && IsAllowed(global::GalsaNex.Security.SecurityRight.ReceiveMeds)
                && !UserIdentity.LoggedInUser.IsRestrictedUser;
            btnReceiveMeds.Enabled = !offline && EnvironmentInfo.FeatureList.Inventory && IsAllowed(global::GalsaNex.Security.SecurityRight.ReceiveMeds);

            btnRecordBehaviors.Enabled = IsAllowed(global::GalsaNex.Security.SecurityRight.ViewBehPass);

            btnCharting.Enabled = IsAllowed(global::GalsaNex.Security.SecurityRight.RecordChartNotes)
            || IsAllowed(global::GalsaNex.Security.SecurityRight.RecordBehaviors)
            || IsAllowed(global::GalsaNex.Security.SecurityRight.RecordObservation)
            || IsAllowed(global::GalsaNex.Security.SecurityRight.RecordBowelHealthAndIntakeOutput)
            || IsAllowed(global::GalsaNex.Security.SecurityRight.RecordVitals)
            ;

            btnCycleChangeover.Enabled = !offline && IsAllowed(global::GalsaNex.Security.SecurityRight.EditOrders);

            // The Dashboard button still needs ViewResidents when it serves as Residents; in
            // dashboard mode, only the offline state matters here.
            btnDashboard.Enabled = !offline && (!_useDashboardButtonForPatients || IsAllowed(global::GalsaNex.Security.SecurityRight.ViewResidents));

            mnuCharting.SetOfflineState(offline);

            foreach (HomeScreenButton btn in _extraButtons)
            {
                btn.Enabled = !offline;
            }

            base.SetOfflineState(offline);
        }

        private void ReceiveMedsButtonClick(object sender, EventArgs e)
        {
            MainForm.CurrentInstance.ShowReceiveMeds();
        }

        private void CycleFillButtonClick(object sender, EventArgs e)
        {
            MainForm.CurrentInstance.ShowCycleFill();
        }

        private void RadButton1Click(object sender, EventArgs e)
        {
            MainForm.CurrentInstance.ShowShiftChange();
        }

        /// <summary>
        /// Opens behaviors with the clicked item's Tag as a time slot, or null when the Tag is not
        /// a MedPassTimeSlot.
        /// </summary>
        private void RecordBehaviorButtonClick(object sender, EventArgs e)
        {
            
            var menuItem = sender as RadMenuItem;
            if (menuItem != null)
            {
                MainForm.CurrentInstance.ShowRecordBehaviors(menuItem.Tag as MedPassTimeSlot);
            }
        }

        void LblLogOutLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MainForm.CurrentInstance.LogOut();
        }

        /// <summary>
        /// The link text goes through Glossary.ApplyGlossary before it is launched.
        /// </summary>
        private void LblQmUniversityLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                System.Diagnostics.Process.Start(Glossary.ApplyGlossary("$(http://www.medpass-training.example/training)"));
            }
            catch(Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Fired by tmrDisplayRefresh every 5000 ms; exceptions are swallowed so a failed refresh
        /// does not raise an error on each tick.
        /// </summary>
        private void TmrDisplayRefreshTick(object sender, EventArgs e)
        {
            try
            {
                DisplayReminders(false);
            }
            catch
            {
                // do nothing
            }
        }


        /// <summary>
        /// Shifts every recorded button down by the centring margin and puts the system message 5
        /// pixels below the lowest button. Its height is kept between 40 and 151 pixels: with
        /// Height 717 and top 529, 717 - 529 - 3 = 185 is capped at 151. Errors are swallowed.
        /// </summary>
        private void HomeControl_Resize(object sender, EventArgs e)
        {
            try
            {
                sysMsg.BringToFront();
                sysMsg.ParentControl(this);

                if (_buttonTops != null)
                {
                    //resize buttons (vertical changes)
                    int margin = CalculateButtonOffset();

                    foreach (var buttonTop in _buttonTops)
                    {
                        //both the current offset & get the original offset
                        var ctl = buttonTop.Key;
                        var originalTop = buttonTop.Value;
                        ctl.Top = originalTop + margin;
                    }

                    //Resize System Message
                    sysMsg.Top = _lowestButtonBottom + margin + 5;
                    sysMsg.Height = Math.Min(151, Math.Max(40, this.Height - sysMsg.Top - 3));
                }

            }
            catch (Exception ex)
            {
                //do nothing
            }
        }


        /// <summary>
        /// After the base disposal, detaches report item clicks and disposes those items. It also
        /// unsubscribes from the main form and the static ReminderEventHub and RemoteSystemConfig
        /// events, so those publishers no longer hold references to this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);

            //clear out events 
            foreach (var i in btnReportsDropDown.Items)
            {
                if (i is RadMenuItem)
                {
                    var mi = (RadMenuItem)i;
                    mi.Click -= ReportMenuClick;
                    mi.Dispose();
                }
            }

            MainForm.CurrentInstance.ItemScanned -= ItemScanned;

            MainForm.CurrentInstance.ItemScanned -= ItemScanned;

            ReminderEventHub.ReminderTriggered -= ReminderEventHubReminderTriggered;
            ReminderEventHub.RemindersCleared -= ReminderEventHubRemindersCleared;
            ReminderEventHub.ReminderCleared -= ReminderEventHubReminderCleared;
            ReminderEventHub.RemindersRefreshed -= ReminderEventHubRemindersRefreshed;

            RemoteSystemConfig.ConfigUpdated -= RemoteSystemConfigConfigUpdated;
        }

        ~HomeControl()
        {
        }

        #region Designer generated code

        /// <summary>
        /// Designer-built layout. The pass buttons sit in the middle column and the short buttons
        /// in two side columns from y 42 at 70-pixel steps. The six extra buttons start hidden, and
        /// the refresh timer starts enabled at 5000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.ThemeSource themeSource40 = new Telerik.WinControls.ThemeSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeControl));
            this.radMenuSeparatorItem2 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radMenuSeparatorItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radThemeManager1 = new Telerik.WinControls.RadThemeManager();
            this.scheduleDefaultsMenuItem = new Telerik.WinControls.UI.RadMenuItem();
            this.unitsOfMeasureMenuItem = new Telerik.WinControls.UI.RadMenuItem();
            this.cartsMenuItem = new Telerik.WinControls.UI.RadMenuItem();
            this.ExceptionsMenuItem = new Telerik.WinControls.UI.RadMenuItem();
            this.medSourcesMenuItem = new Telerik.WinControls.UI.RadMenuItem();
            this.layoutImages = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSystemMsg = new System.Windows.Forms.Panel();
            this.picDortaRexLogo = new System.Windows.Forms.PictureBox();
            this.picPharmacyLogo = new System.Windows.Forms.PictureBox();
            this.sysMsg = new DortaRex.GalsaNex.UserControls.SystemMessage();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnExtra6 = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButton();
            this.btnExtra5 = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButton();
            this.btnExtra3 = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButton();
            this.btnExtra4 = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButton();
            this.btnCharting = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButtonDropDown();
            this.mnuCharting = new DortaRex.GalsaNex.Controls.ChartingMenus();
            this.btnRecordADLs = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButtonDropDown();
            this.btnRecordMeds = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButtonDropDown();
            this.btnRecordBehaviors = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButtonDropDown();
            this.btnRecordTreatments = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButtonDropDown();
            this.btnCycleFill = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButton();
            this.btnExtra1 = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButton();
            this.btnExtra2 = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButton();
            this.btnShiftChange = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButton();
            this.btnReceiveMeds = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButton();
            this.btnDashboard = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButton();
            this.btnReportsDropDown = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButtonDropDown();
            this.btnManageOrders = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButton();
            this.btnAdminDropDown = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButtonDropDown();
            this.btnDestroyMeds = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButton();
            this.btnCycleChangeover = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButton();
            this.tmrDisplayRefresh = new System.Windows.Forms.Timer(this.components);
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.featureGUI1 = new DortaRex.GalsaNex.Controls.Util.FeatureGUI(this.components);
            this.galsaNex_Theme1 = new DortaRex.GalsaNex.Controls.Themes.GalsaNex_Theme();
            this.amBehaviorButton = new Telerik.WinControls.UI.RadMenuItem();
            this.pmBehaviorButton = new Telerik.WinControls.UI.RadMenuItem();
            this.nightBehaviorButton = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuMedPassPRN = new Telerik.WinControls.UI.RadMenuItem();
            this.radPanel1.SuspendLayout();
            this.layoutImages.SuspendLayout();
            this.pnlSystemMsg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDortaRexLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPharmacyLogo)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.BackColor = System.Drawing.Color.Transparent;
            this.radPanel1.Controls.Add(this.pnlTop);
            this.radPanel1.Controls.Add(this.layoutImages);
            this.radPanel1.Size = new System.Drawing.Size(1048, 717);
            // 
            // radMenuSeparatorItem2
            // 
            this.radMenuSeparatorItem2.AutoSize = false;
            this.radMenuSeparatorItem2.Bounds = new System.Drawing.Rectangle(0, 0, 0, 1);
            this.radMenuSeparatorItem2.Name = "radMenuSeparatorItem2";
            this.radMenuSeparatorItem2.PositionOffset = new System.Drawing.SizeF(26F, 0F);
            this.radMenuSeparatorItem2.SweepAngle = 0;
            this.radMenuSeparatorItem2.Text = "New item";
            this.radMenuSeparatorItem2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radMenuSeparatorItem1
            // 
            this.radMenuSeparatorItem1.AutoSize = false;
            this.radMenuSeparatorItem1.Bounds = new System.Drawing.Rectangle(0, 0, 0, 1);
            this.radMenuSeparatorItem1.Name = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.PositionOffset = new System.Drawing.SizeF(26F, 0F);
            this.radMenuSeparatorItem1.SweepAngle = 0;
            this.radMenuSeparatorItem1.Text = "New item";
            this.radMenuSeparatorItem1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radThemeManager1
            // 
            this.radThemeManager1.LoadedThemes.AddRange(new Telerik.WinControls.ThemeSource[] {
            themeSource40});
            // 
            // scheduleDefaultsMenuItem
            // 
            this.scheduleDefaultsMenuItem.Name = "scheduleDefaultsMenuItem";
            this.scheduleDefaultsMenuItem.Text = "";
            this.scheduleDefaultsMenuItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // unitsOfMeasureMenuItem
            // 
            this.unitsOfMeasureMenuItem.Name = "unitsOfMeasureMenuItem";
            this.unitsOfMeasureMenuItem.Text = "Drug Forms List";
            this.unitsOfMeasureMenuItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.unitsOfMeasureMenuItem.Click += new System.EventHandler(this.UnitsOfMeasureMenuItemClick);
            // 
            // cartsMenuItem
            // 
            this.cartsMenuItem.Name = "cartsMenuItem";
            this.cartsMenuItem.Text = "$(Carts)";
            this.cartsMenuItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cartsMenuItem.Click += new System.EventHandler(this.CartsMenuItemClick);
            // 
            // ExceptionsMenuItem
            // 
            this.ExceptionsMenuItem.Name = "ExceptionsMenuItem";
            this.ExceptionsMenuItem.Text = "Exceptions";
            this.ExceptionsMenuItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ExceptionsMenuItem.Click += new System.EventHandler(this.ExceptionsMenuItemClick);
            // 
            // medSourcesMenuItem
            // 
            this.medSourcesMenuItem.Name = "medSourcesMenuItem";
            this.medSourcesMenuItem.Text = "Medication Sources";
            this.medSourcesMenuItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.medSourcesMenuItem.Click += new System.EventHandler(this.MedSourcesMenuItemClick);
            // 
            // layoutImages
            // 
            this.layoutImages.ColumnCount = 2;
            this.layoutImages.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutImages.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutImages.Controls.Add(this.pnlSystemMsg, 1, 0);
            this.layoutImages.Controls.Add(this.picPharmacyLogo, 0, 0);
            this.layoutImages.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.layoutImages.Location = new System.Drawing.Point(2, 623);
            this.layoutImages.Name = "layoutImages";
            this.layoutImages.RowCount = 1;
            this.layoutImages.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutImages.Size = new System.Drawing.Size(1044, 92);
            this.layoutImages.TabIndex = 25;
            // 
            // pnlSystemMsg
            // 
            this.pnlSystemMsg.Controls.Add(this.picDortaRexLogo);
            this.pnlSystemMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSystemMsg.Location = new System.Drawing.Point(525, 3);
            this.pnlSystemMsg.Name = "pnlSystemMsg";
            this.pnlSystemMsg.Size = new System.Drawing.Size(516, 86);
            this.pnlSystemMsg.TabIndex = 34;
            // 
            // picDortaRexLogo
            // 
            this.picDortaRexLogo.BackgroundImage = global::DortaRex.GalsaNex.Properties.Resources.LorveRenLogo;
            this.picDortaRexLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picDortaRexLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picDortaRexLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picDortaRexLogo.Location = new System.Drawing.Point(0, 0);
            this.picDortaRexLogo.Name = "picDortaRexLogo";
            this.picDortaRexLogo.Size = new System.Drawing.Size(516, 86);
            this.picDortaRexLogo.TabIndex = 4;
            this.picDortaRexLogo.TabStop = false;
            this.picDortaRexLogo.Click += new System.EventHandler(this.PicDortaRexLogoClick);
            // 
            // picPharmacyLogo
            // 
            this.picPharmacyLogo.BackColor = System.Drawing.Color.Transparent;
            this.picPharmacyLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picPharmacyLogo.BackgroundImage")));
            this.picPharmacyLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picPharmacyLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picPharmacyLogo.Location = new System.Drawing.Point(3, 3);
            this.picPharmacyLogo.Name = "picPharmacyLogo";
            this.picPharmacyLogo.Size = new System.Drawing.Size(516, 86);
            this.picPharmacyLogo.TabIndex = 1;
            this.picPharmacyLogo.TabStop = false;
            this.picPharmacyLogo.Click += new System.EventHandler(this.PicPharmacyLogoClick);
            // 
            // sysMsg
            // 
            this.sysMsg.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sysMsg.Location = new System.Drawing.Point(227, 486);
            this.sysMsg.Message = "label1";
            this.sysMsg.Name = "sysMsg";
            this.sysMsg.Size = new System.Drawing.Size(581, 127);
            this.sysMsg.TabIndex = 52;
            this.sysMsg.Visible = false;
            this.sysMsg.ClosedByUser += new System.EventHandler(this.SysMsgClosedByUser);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnExtra6);
            this.pnlTop.Controls.Add(this.btnExtra5);
            this.pnlTop.Controls.Add(this.btnExtra3);
            this.pnlTop.Controls.Add(this.btnExtra4);
            this.pnlTop.Controls.Add(this.btnCharting);
            this.pnlTop.Controls.Add(this.btnRecordADLs);
            this.pnlTop.Controls.Add(this.btnRecordMeds);
            this.pnlTop.Controls.Add(this.btnRecordBehaviors);
            this.pnlTop.Controls.Add(this.btnRecordTreatments);
            this.pnlTop.Controls.Add(this.btnCycleFill);
            this.pnlTop.Controls.Add(this.btnExtra1);
            this.pnlTop.Controls.Add(this.btnExtra2);
            this.pnlTop.Controls.Add(this.btnShiftChange);
            this.pnlTop.Controls.Add(this.btnReceiveMeds);
            this.pnlTop.Controls.Add(this.btnDashboard);
            this.pnlTop.Controls.Add(this.btnReportsDropDown);
            this.pnlTop.Controls.Add(this.btnManageOrders);
            this.pnlTop.Controls.Add(this.btnAdminDropDown);
            this.pnlTop.Controls.Add(this.btnDestroyMeds);
            this.pnlTop.Controls.Add(this.sysMsg);
            this.pnlTop.Controls.Add(this.btnCycleChangeover);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(2, 2);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1044, 621);
            this.pnlTop.TabIndex = 26;
            // 
            // btnExtra6
            // 
            this.btnExtra6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnExtra6.BackColor = System.Drawing.Color.White;
            this.btnExtra6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExtra6.BackgroundImage")));
            this.btnExtra6.BorderWidth = 1;
            this.btnExtra6.BubbleText = null;
            this.btnExtra6.ButtonTitle = "Extra 6";
            this.btnExtra6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExtra6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExtra6.Image = global::DortaRex.GalsaNex.Properties.Resources.fa_clock_o;
            this.btnExtra6.LaunchUrl = null;
            this.btnExtra6.Location = new System.Drawing.Point(672, 453);
            this.btnExtra6.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.btnExtra6.Name = "btnExtra6";
            this.btnExtra6.Padding = new System.Windows.Forms.Padding(6);
            this.btnExtra6.Size = new System.Drawing.Size(230, 55);
            this.btnExtra6.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnExtra6.SubText = "";
            this.btnExtra6.TabIndex = 57;
            this.btnExtra6.UseSSO = false;
            this.btnExtra6.Visible = false;
            // 
            // btnExtra5
            // 
            this.btnExtra5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnExtra5.BackColor = System.Drawing.Color.White;
            this.btnExtra5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExtra5.BackgroundImage")));
            this.btnExtra5.BorderWidth = 1;
            this.btnExtra5.BubbleText = null;
            this.btnExtra5.ButtonTitle = "Extra 5";
            this.btnExtra5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExtra5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExtra5.Image = global::DortaRex.GalsaNex.Properties.Resources.fa_clock_o;
            this.btnExtra5.LaunchUrl = null;
            this.btnExtra5.Location = new System.Drawing.Point(177, 453);
            this.btnExtra5.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.btnExtra5.Name = "btnExtra5";
            this.btnExtra5.Padding = new System.Windows.Forms.Padding(6);
            this.btnExtra5.Size = new System.Drawing.Size(230, 55);
            this.btnExtra5.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnExtra5.SubText = "";
            this.btnExtra5.TabIndex = 56;
            this.btnExtra5.UseSSO = false;
            this.btnExtra5.Visible = false;
            // 
            // btnExtra3
            // 
            this.btnExtra3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnExtra3.BackColor = System.Drawing.Color.White;
            this.btnExtra3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExtra3.BackgroundImage")));
            this.btnExtra3.BorderWidth = 1;
            this.btnExtra3.BubbleText = null;
            this.btnExtra3.ButtonTitle = "Extra 3";
            this.btnExtra3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExtra3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExtra3.Image = global::DortaRex.GalsaNex.Properties.Resources.fa_clock_o;
            this.btnExtra3.LaunchUrl = null;
            this.btnExtra3.Location = new System.Drawing.Point(177, 392);
            this.btnExtra3.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.btnExtra3.Name = "btnExtra3";
            this.btnExtra3.Padding = new System.Windows.Forms.Padding(6);
            this.btnExtra3.Size = new System.Drawing.Size(230, 55);
            this.btnExtra3.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnExtra3.SubText = "";
            this.btnExtra3.TabIndex = 55;
            this.btnExtra3.UseSSO = false;
            this.btnExtra3.Visible = false;
            // 
            // btnExtra4
            // 
            this.btnExtra4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnExtra4.BackColor = System.Drawing.Color.White;
            this.btnExtra4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExtra4.BackgroundImage")));
            this.btnExtra4.BorderWidth = 1;
            this.btnExtra4.BubbleText = null;
            this.btnExtra4.ButtonTitle = "Extra 4";
            this.btnExtra4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExtra4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExtra4.Image = global::DortaRex.GalsaNex.Properties.Resources.fa_clock_o;
            this.btnExtra4.LaunchUrl = null;
            this.btnExtra4.Location = new System.Drawing.Point(672, 392);
            this.btnExtra4.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.btnExtra4.Name = "btnExtra4";
            this.btnExtra4.Padding = new System.Windows.Forms.Padding(6);
            this.btnExtra4.Size = new System.Drawing.Size(230, 55);
            this.btnExtra4.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnExtra4.SubText = "";
            this.btnExtra4.TabIndex = 54;
            this.btnExtra4.UseSSO = false;
            this.btnExtra4.Visible = false;
            // 
            // btnCharting
            // 
            this.btnCharting.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCharting.BackColor = System.Drawing.Color.White;
            this.btnCharting.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCharting.BackgroundImage")));
            this.btnCharting.BorderWidth = 1;
            this.btnCharting.BubbleText = null;
            this.btnCharting.ButtonTitle = "Charting";
            this.btnCharting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCharting.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCharting.Image = global::DortaRex.GalsaNex.Properties.Resources.fa_clipboard;
            this.btnCharting.Items.AddRange(this.mnuCharting);
            this.btnCharting.LaunchUrl = null;
            this.btnCharting.Location = new System.Drawing.Point(422, 426);
            this.btnCharting.Margin = new System.Windows.Forms.Padding(0);
            this.btnCharting.Name = "btnCharting";
            this.btnCharting.Size = new System.Drawing.Size(230, 55);
            this.btnCharting.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnCharting.SubText = "";
            this.btnCharting.TabIndex = 53;
            this.btnCharting.UseSSO = false;
            // 
            // btnRecordADLs
            // 
            this.btnRecordADLs.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRecordADLs.BackColor = System.Drawing.Color.White;
            this.btnRecordADLs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRecordADLs.BackgroundImage")));
            this.btnRecordADLs.BorderWidth = 1;
            this.btnRecordADLs.BubbleText = null;
            this.btnRecordADLs.ButtonTitle = "Record ADLs";
            this.btnRecordADLs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRecordADLs.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecordADLs.Image = global::DortaRex.GalsaNex.Properties.Resources.fa_bath;
            this.btnRecordADLs.LaunchUrl = null;
            this.btnRecordADLs.Location = new System.Drawing.Point(422, 325);
            this.btnRecordADLs.Margin = new System.Windows.Forms.Padding(0);
            this.btnRecordADLs.Name = "btnRecordADLs";
            this.btnRecordADLs.Size = new System.Drawing.Size(230, 90);
            this.btnRecordADLs.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnRecordADLs.SubText = "";
            this.btnRecordADLs.TabIndex = 23;
            this.btnRecordADLs.UseSSO = false;
            // 
            // btnRecordMeds
            // 
            this.btnRecordMeds.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRecordMeds.BackColor = System.Drawing.Color.White;
            this.btnRecordMeds.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRecordMeds.BackgroundImage")));
            this.btnRecordMeds.BorderWidth = 1;
            this.btnRecordMeds.BubbleText = null;
            this.btnRecordMeds.ButtonTitle = "$(Pass Meds)";
            this.btnRecordMeds.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRecordMeds.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecordMeds.ForeColor = System.Drawing.Color.Black;
            this.btnRecordMeds.Image = global::DortaRex.GalsaNex.Properties.Resources.pass_meds2;
            this.btnRecordMeds.LaunchUrl = null;
            this.btnRecordMeds.Location = new System.Drawing.Point(422, 7);
            this.btnRecordMeds.Margin = new System.Windows.Forms.Padding(3, 0, 3, 15);
            this.btnRecordMeds.Name = "btnRecordMeds";
            this.btnRecordMeds.Size = new System.Drawing.Size(230, 90);
            this.btnRecordMeds.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnRecordMeds.SubText = "";
            this.btnRecordMeds.TabIndex = 20;
            this.btnRecordMeds.UseSSO = false;
            // 
            // btnRecordBehaviors
            // 
            this.btnRecordBehaviors.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRecordBehaviors.BackColor = System.Drawing.Color.White;
            this.btnRecordBehaviors.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRecordBehaviors.BackgroundImage")));
            this.btnRecordBehaviors.BorderWidth = 1;
            this.btnRecordBehaviors.BubbleText = null;
            this.btnRecordBehaviors.ButtonTitle = "Record Behaviors";
            this.btnRecordBehaviors.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRecordBehaviors.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecordBehaviors.Image = global::DortaRex.GalsaNex.Properties.Resources.Record_Behaviors;
            this.btnRecordBehaviors.LaunchUrl = null;
            this.btnRecordBehaviors.Location = new System.Drawing.Point(422, 112);
            this.btnRecordBehaviors.Margin = new System.Windows.Forms.Padding(3, 0, 3, 15);
            this.btnRecordBehaviors.Name = "btnRecordBehaviors";
            this.btnRecordBehaviors.Size = new System.Drawing.Size(230, 90);
            this.btnRecordBehaviors.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnRecordBehaviors.SubText = "";
            this.btnRecordBehaviors.TabIndex = 21;
            this.btnRecordBehaviors.UseSSO = false;
            // 
            // btnRecordTreatments
            // 
            this.btnRecordTreatments.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRecordTreatments.BackColor = System.Drawing.Color.White;
            this.btnRecordTreatments.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRecordTreatments.BackgroundImage")));
            this.btnRecordTreatments.BorderWidth = 1;
            this.btnRecordTreatments.BubbleText = null;
            this.btnRecordTreatments.ButtonTitle = "Record Treatments";
            this.btnRecordTreatments.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRecordTreatments.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecordTreatments.Image = global::DortaRex.GalsaNex.Properties.Resources.treatments_icon;
            this.btnRecordTreatments.LaunchUrl = null;
            this.btnRecordTreatments.Location = new System.Drawing.Point(422, 217);
            this.btnRecordTreatments.Margin = new System.Windows.Forms.Padding(3, 0, 3, 15);
            this.btnRecordTreatments.Name = "btnRecordTreatments";
            this.btnRecordTreatments.Size = new System.Drawing.Size(230, 90);
            this.btnRecordTreatments.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnRecordTreatments.SubText = "";
            this.btnRecordTreatments.TabIndex = 22;
            this.btnRecordTreatments.UseSSO = false;
            // 
            // btnCycleFill
            // 
            this.btnCycleFill.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCycleFill.BackColor = System.Drawing.Color.White;
            this.btnCycleFill.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCycleFill.BackgroundImage")));
            this.btnCycleFill.BorderWidth = 1;
            this.btnCycleFill.BubbleText = null;
            this.btnCycleFill.ButtonTitle = "$(Cycle Fill)";
            this.btnCycleFill.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCycleFill.Image = global::DortaRex.GalsaNex.Properties.Resources.fa_cubes;
            this.btnCycleFill.LaunchUrl = null;
            this.btnCycleFill.Location = new System.Drawing.Point(177, 182);
            this.btnCycleFill.Name = "btnCycleFill";
            this.btnCycleFill.Padding = new System.Windows.Forms.Padding(6);
            this.btnCycleFill.Size = new System.Drawing.Size(230, 55);
            this.btnCycleFill.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnCycleFill.SubText = "";
            this.btnCycleFill.TabIndex = 13;
            this.btnCycleFill.UseSSO = false;
            this.btnCycleFill.Click += new System.EventHandler(this.CycleFillButtonClick);
            // 
            // btnExtra1
            // 
            this.btnExtra1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnExtra1.BackColor = System.Drawing.Color.White;
            this.btnExtra1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExtra1.BackgroundImage")));
            this.btnExtra1.BorderWidth = 1;
            this.btnExtra1.BubbleText = null;
            this.btnExtra1.ButtonTitle = "Extra 1";
            this.btnExtra1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExtra1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExtra1.Image = global::DortaRex.GalsaNex.Properties.Resources.fa_area_chart;
            this.btnExtra1.LaunchUrl = null;
            this.btnExtra1.Location = new System.Drawing.Point(177, 322);
            this.btnExtra1.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.btnExtra1.Name = "btnExtra1";
            this.btnExtra1.Padding = new System.Windows.Forms.Padding(6);
            this.btnExtra1.Size = new System.Drawing.Size(230, 55);
            this.btnExtra1.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnExtra1.SubText = "Learn more...";
            this.btnExtra1.TabIndex = 15;
            this.btnExtra1.UseSSO = false;
            this.btnExtra1.Visible = false;
            // 
            // btnExtra2
            // 
            this.btnExtra2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnExtra2.BackColor = System.Drawing.Color.White;
            this.btnExtra2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExtra2.BackgroundImage")));
            this.btnExtra2.BorderWidth = 1;
            this.btnExtra2.BubbleText = null;
            this.btnExtra2.ButtonTitle = "Extra 2";
            this.btnExtra2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExtra2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExtra2.Image = global::DortaRex.GalsaNex.Properties.Resources.fa_clock_o;
            this.btnExtra2.LaunchUrl = null;
            this.btnExtra2.Location = new System.Drawing.Point(672, 322);
            this.btnExtra2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.btnExtra2.Name = "btnExtra2";
            this.btnExtra2.Padding = new System.Windows.Forms.Padding(6);
            this.btnExtra2.Size = new System.Drawing.Size(230, 55);
            this.btnExtra2.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnExtra2.SubText = "";
            this.btnExtra2.TabIndex = 34;
            this.btnExtra2.UseSSO = false;
            this.btnExtra2.Visible = false;
            // 
            // btnShiftChange
            // 
            this.btnShiftChange.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnShiftChange.BackColor = System.Drawing.Color.White;
            this.btnShiftChange.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnShiftChange.BackgroundImage")));
            this.btnShiftChange.BorderWidth = 1;
            this.btnShiftChange.BubbleText = null;
            this.btnShiftChange.ButtonTitle = "$(Shift Change)";
            this.btnShiftChange.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnShiftChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShiftChange.Image = global::DortaRex.GalsaNex.Properties.Resources.fa_users;
            this.btnShiftChange.LaunchUrl = null;
            this.btnShiftChange.Location = new System.Drawing.Point(672, 252);
            this.btnShiftChange.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnShiftChange.Name = "btnShiftChange";
            this.btnShiftChange.Padding = new System.Windows.Forms.Padding(6);
            this.btnShiftChange.Size = new System.Drawing.Size(230, 55);
            this.btnShiftChange.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnShiftChange.SubText = "";
            this.btnShiftChange.TabIndex = 33;
            this.btnShiftChange.UseSSO = false;
            this.btnShiftChange.Click += new System.EventHandler(this.RadButton1Click);
            // 
            // btnReceiveMeds
            // 
            this.btnReceiveMeds.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnReceiveMeds.BackColor = System.Drawing.Color.White;
            this.btnReceiveMeds.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnReceiveMeds.BackgroundImage")));
            this.btnReceiveMeds.BorderWidth = 1;
            this.btnReceiveMeds.BubbleText = null;
            this.btnReceiveMeds.ButtonTitle = "$(Receive Meds)";
            this.btnReceiveMeds.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReceiveMeds.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReceiveMeds.Image = global::DortaRex.GalsaNex.Properties.Resources.Receive_Meds;
            this.btnReceiveMeds.LaunchUrl = null;
            this.btnReceiveMeds.Location = new System.Drawing.Point(672, 182);
            this.btnReceiveMeds.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnReceiveMeds.Name = "btnReceiveMeds";
            this.btnReceiveMeds.Padding = new System.Windows.Forms.Padding(6);
            this.btnReceiveMeds.Size = new System.Drawing.Size(230, 55);
            this.btnReceiveMeds.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnReceiveMeds.SubText = "";
            this.btnReceiveMeds.TabIndex = 32;
            this.btnReceiveMeds.UseSSO = false;
            this.btnReceiveMeds.Click += new System.EventHandler(this.ReceiveMedsButtonClick);
            // 
            // btnDashboard
            // 
            this.btnDashboard.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnDashboard.BackColor = System.Drawing.Color.White;
            this.btnDashboard.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDashboard.BackgroundImage")));
            this.btnDashboard.BorderWidth = 1;
            this.btnDashboard.BubbleText = null;
            this.btnDashboard.ButtonTitle = "Dashboard";
            this.btnDashboard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDashboard.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDashboard.Image = global::DortaRex.GalsaNex.Properties.Resources.fa_tachometer;
            this.btnDashboard.LaunchUrl = null;
            this.btnDashboard.Location = new System.Drawing.Point(177, 42);
            this.btnDashboard.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnDashboard.Name = "btnDashboard";
            this.btnDashboard.Padding = new System.Windows.Forms.Padding(6);
            this.btnDashboard.Size = new System.Drawing.Size(230, 55);
            this.btnDashboard.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnDashboard.SubText = "";
            this.btnDashboard.TabIndex = 11;
            this.btnDashboard.UseSSO = false;
            this.btnDashboard.Click += new System.EventHandler(this.ManageResidentsButtonClick);
            // 
            // btnReportsDropDown
            // 
            this.btnReportsDropDown.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnReportsDropDown.BackColor = System.Drawing.Color.White;
            this.btnReportsDropDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnReportsDropDown.BackgroundImage")));
            this.btnReportsDropDown.BorderWidth = 1;
            this.btnReportsDropDown.BubbleText = null;
            this.btnReportsDropDown.ButtonTitle = "Reports";
            this.btnReportsDropDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReportsDropDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReportsDropDown.ForeColor = System.Drawing.Color.Black;
            this.btnReportsDropDown.Image = global::DortaRex.GalsaNex.Properties.Resources.fa_file_text_o;
            this.btnReportsDropDown.LaunchUrl = null;
            this.btnReportsDropDown.Location = new System.Drawing.Point(672, 42);
            this.btnReportsDropDown.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnReportsDropDown.Name = "btnReportsDropDown";
            this.btnReportsDropDown.Size = new System.Drawing.Size(230, 55);
            this.btnReportsDropDown.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnReportsDropDown.SubText = "";
            this.btnReportsDropDown.TabIndex = 30;
            this.btnReportsDropDown.UseSSO = false;
            // 
            // btnManageOrders
            // 
            this.btnManageOrders.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnManageOrders.BackColor = System.Drawing.Color.White;
            this.btnManageOrders.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnManageOrders.BackgroundImage")));
            this.btnManageOrders.BorderWidth = 1;
            this.btnManageOrders.BubbleText = null;
            this.btnManageOrders.ButtonTitle = "Residents/Orders";
            this.btnManageOrders.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnManageOrders.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnManageOrders.Image = global::DortaRex.GalsaNex.Properties.Resources.Resident_Orders;
            this.btnManageOrders.LaunchUrl = null;
            this.btnManageOrders.Location = new System.Drawing.Point(177, 112);
            this.btnManageOrders.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnManageOrders.Name = "btnManageOrders";
            this.btnManageOrders.Padding = new System.Windows.Forms.Padding(6);
            this.btnManageOrders.Size = new System.Drawing.Size(230, 55);
            this.btnManageOrders.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnManageOrders.SubText = "";
            this.btnManageOrders.TabIndex = 12;
            this.btnManageOrders.UseSSO = false;
            this.btnManageOrders.Click += new System.EventHandler(this.ManageOrdersButtonClick);
            // 
            // btnAdminDropDown
            // 
            this.btnAdminDropDown.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnAdminDropDown.BackColor = System.Drawing.Color.White;
            this.btnAdminDropDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAdminDropDown.BackgroundImage")));
            this.btnAdminDropDown.BorderWidth = 1;
            this.btnAdminDropDown.BubbleText = null;
            this.btnAdminDropDown.ButtonTitle = "Admin Options";
            this.btnAdminDropDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdminDropDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdminDropDown.ForeColor = System.Drawing.Color.Black;
            this.btnAdminDropDown.Image = global::DortaRex.GalsaNex.Properties.Resources.fa_cogs;
            this.btnAdminDropDown.LaunchUrl = null;
            this.btnAdminDropDown.Location = new System.Drawing.Point(177, 252);
            this.btnAdminDropDown.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnAdminDropDown.Name = "btnAdminDropDown";
            this.btnAdminDropDown.Size = new System.Drawing.Size(230, 55);
            this.btnAdminDropDown.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnAdminDropDown.SubText = "";
            this.btnAdminDropDown.TabIndex = 14;
            this.btnAdminDropDown.UseSSO = false;
            // 
            // btnDestroyMeds
            // 
            this.btnDestroyMeds.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnDestroyMeds.BackColor = System.Drawing.Color.White;
            this.btnDestroyMeds.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDestroyMeds.BackgroundImage")));
            this.btnDestroyMeds.BorderWidth = 1;
            this.btnDestroyMeds.BubbleText = null;
            this.btnDestroyMeds.ButtonTitle = "$(Med Disposition)";
            this.btnDestroyMeds.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDestroyMeds.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDestroyMeds.Image = global::DortaRex.GalsaNex.Properties.Resources.fa_trash_o;
            this.btnDestroyMeds.LaunchUrl = null;
            this.btnDestroyMeds.Location = new System.Drawing.Point(672, 112);
            this.btnDestroyMeds.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnDestroyMeds.Name = "btnDestroyMeds";
            this.btnDestroyMeds.Padding = new System.Windows.Forms.Padding(6);
            this.btnDestroyMeds.Size = new System.Drawing.Size(230, 55);
            this.btnDestroyMeds.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnDestroyMeds.SubText = "";
            this.btnDestroyMeds.TabIndex = 31;
            this.btnDestroyMeds.UseSSO = false;
            this.btnDestroyMeds.Click += new System.EventHandler(this.DestroyMedsButtonClick);
            // 
            // btnCycleChangeover
            // 
            this.btnCycleChangeover.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCycleChangeover.BackColor = System.Drawing.Color.White;
            this.btnCycleChangeover.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCycleChangeover.BackgroundImage")));
            this.btnCycleChangeover.BorderWidth = 1;
            this.btnCycleChangeover.BubbleText = null;
            this.btnCycleChangeover.ButtonTitle = "Cycle Changeover";
            this.btnCycleChangeover.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCycleChangeover.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCycleChangeover.Image = global::DortaRex.GalsaNex.Properties.Resources.fa_calendar;
            this.btnCycleChangeover.LaunchUrl = null;
            this.btnCycleChangeover.Location = new System.Drawing.Point(422, 485);
            this.btnCycleChangeover.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnCycleChangeover.Name = "btnCycleChangeover";
            this.btnCycleChangeover.Padding = new System.Windows.Forms.Padding(6);
            this.btnCycleChangeover.Size = new System.Drawing.Size(230, 55);
            this.btnCycleChangeover.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Success;
            this.btnCycleChangeover.SubText = "";
            this.btnCycleChangeover.TabIndex = 13;
            this.btnCycleChangeover.UseSSO = false;
            this.btnCycleChangeover.Click += new System.EventHandler(this.CycleChangeoverButtonClick);
            // 
            // tmrDisplayRefresh
            // 
            this.tmrDisplayRefresh.Enabled = true;
            this.tmrDisplayRefresh.Interval = 5000;
            this.tmrDisplayRefresh.Tick += new System.EventHandler(this.TmrDisplayRefreshTick);
            // 
            // amBehaviorButton
            // 
            this.amBehaviorButton.AccessibleName = "AM";
            this.amBehaviorButton.Image = ((System.Drawing.Image)(resources.GetObject("amBehaviorButton.Image")));
            this.amBehaviorButton.Name = "amBehaviorButton";
            this.amBehaviorButton.Text = "Day Shift";
            this.amBehaviorButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.amBehaviorButton.Click += new System.EventHandler(this.RecordBehaviorButtonClick);
            // 
            // pmBehaviorButton
            // 
            this.pmBehaviorButton.AccessibleName = "PM";
            this.pmBehaviorButton.Image = ((System.Drawing.Image)(resources.GetObject("pmBehaviorButton.Image")));
            this.pmBehaviorButton.Name = "pmBehaviorButton";
            this.pmBehaviorButton.Text = "Evening Shift";
            this.pmBehaviorButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.pmBehaviorButton.Click += new System.EventHandler(this.RecordBehaviorButtonClick);
            // 
            // nightBehaviorButton
            // 
            this.nightBehaviorButton.AccessibleName = "Night";
            this.nightBehaviorButton.Image = ((System.Drawing.Image)(resources.GetObject("nightBehaviorButton.Image")));
            this.nightBehaviorButton.Name = "nightBehaviorButton";
            this.nightBehaviorButton.Text = "Night Shift";
            this.nightBehaviorButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.nightBehaviorButton.Click += new System.EventHandler(this.RecordBehaviorButtonClick);
            // 
            // mnuMedPassPRN
            // 
            this.mnuMedPassPRN.Name = "mnuMedPassPRN";
            this.mnuMedPassPRN.Text = "PRN Med";
            this.mnuMedPassPRN.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuMedPassPRN.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // HomeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.MinimumSize = new System.Drawing.Size(690, 580);
            this.Name = "HomeControl";
            this.Size = new System.Drawing.Size(1048, 717);
            this.Resize += new System.EventHandler(this.HomeControl_Resize);
            this.radPanel1.ResumeLayout(false);
            this.layoutImages.ResumeLayout(false);
            this.pnlSystemMsg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picDortaRexLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPharmacyLogo)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private PictureBox picPharmacyLogo;
        private PictureBox picDortaRexLogo;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem2;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem1;
        private Telerik.WinControls.RadThemeManager radThemeManager1;
        private Telerik.WinControls.UI.RadMenuItem scheduleDefaultsMenuItem;
        private Telerik.WinControls.UI.RadMenuItem unitsOfMeasureMenuItem;
        private Telerik.WinControls.UI.RadMenuItem cartsMenuItem;
        private Telerik.WinControls.UI.RadMenuItem ExceptionsMenuItem;
        private Telerik.WinControls.UI.RadMenuItem medSourcesMenuItem;
        private HomeScreenButton btnDestroyMeds;
        private HomeScreenButton btnExtra2;
        private HomeScreenButton btnExtra1;
        private HomeScreenButton btnDashboard;
        private HomeScreenButtonDropDown btnAdminDropDown;
        private HomeScreenButtonDropDown btnRecordMeds;
        private Telerik.WinControls.UI.RadMenuItem mnuMedPassPRN;
        private HomeScreenButtonDropDown btnReportsDropDown;
        private TableLayoutPanel layoutImages;
        private Panel pnlTop;
        private HomeScreenButton btnReceiveMeds;
        private HomeScreenButton btnShiftChange;
        private HomeScreenButtonDropDown btnRecordBehaviors;
        private Telerik.WinControls.UI.RadMenuItem amBehaviorButton;
        private Telerik.WinControls.UI.RadMenuItem pmBehaviorButton;
        private Telerik.WinControls.UI.RadMenuItem nightBehaviorButton;
        private HomeScreenButtonDropDown btnRecordTreatments;
        /// <summary>
        /// Drives TmrDisplayRefreshTick, which keeps the reminder badges current between hub
        /// events.
        /// </summary>
        private Timer tmrDisplayRefresh;
        private HomeScreenButton btnCycleFill;
        private Panel pnlSystemMsg;
        /// <summary>
        /// Shares the space above the logo row; DisplaySystemMessage toggles it against
        /// layoutImages, and the resize handler repositions it.
        /// </summary>
        private SystemMessage sysMsg;
        private HomeScreenButton btnManageOrders;
        private HomeScreenButtonDropDown btnRecordADLs;
        /// <summary>
        /// Receives the cycle fill and receive meds buttons in ApplyFeatureList.
        /// </summary>
        private DortaRex.GalsaNex.Controls.Util.FeatureGUI featureGUI1;
        private HomeScreenButtonDropDown btnCharting;
        private global::DortaRex.GalsaNex.Controls.ChartingMenus mnuCharting;
        private global::DortaRex.GalsaNex.Controls.Themes.GalsaNex_Theme galsaNex_Theme1;
        /// <summary>
        /// Holds the tooltips that DisplayHomeScreenButtons assigns to the extra buttons from
        /// remote config.
        /// </summary>
        private ToolTip ttMain;
        private HomeScreenButton btnExtra3;
        private HomeScreenButton btnExtra4;
        private HomeScreenButton btnExtra6;
        private HomeScreenButton btnExtra5;
        private HomeScreenButton btnCycleChangeover;


        #endregion
        delegate void DisplayHomeScreenLogoDelegate(GetHomeScreenConfigCommand cmd, string imageFileName);
    }
}
