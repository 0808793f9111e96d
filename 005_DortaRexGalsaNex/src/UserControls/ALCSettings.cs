/*
 * Runs a facility settings screen: a tab view whose tab controls and pass-time grids all load from
 * and save into one AssistedLivingCenter held in _alc. LoadSettings clears DataCache, fetches the
 * facility again by the current organization id, hands it to every tab, then applies the feature
 * list and localizes the control. Saving comes from the editor's save button: SaveSettings runs
 * every check before any write, then copies each tab into _alc, saves it, and passes the saved
 * object to the main form and the idle-screen timer before raising SettingsSaved. Cancel reloads
 * from the store, and leaving the control clears DataCache.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.UserControls.SettingTabs;
using DortaRex.GalsaNex.Forms;

namespace DortaRex.GalsaNex.UserControls
{
    public class ALCSettings : BaseControl
    {
        #region Fields
        /// <summary>
        /// The facility every tab reads and writes; after a save it is replaced by the object Save
        /// returns, so later saves and the change log use that copy.
        /// </summary>
        private AssistedLivingCenter _alc;

        #endregion

        #region Constructors

        /// <summary>
        /// Links tabs to each other: the inventory tab's shift-change state turns the med pass
        /// tab's second signature on or off, and the med pass tab turns the ADL grid's visibility
        /// on or off. The vitals picker takes its options from PatientVitalsToShow.
        /// </summary>
        public ALCSettings()
        {
            InitializeComponent();

            radTabStrip1.SelectedPage = tabItemGeneral;

            ctlManageVitals.SetProvider(new PatientVitalsToShow());
            ctlMedPassCustomization.AdlPassTSCVisibilityChanged += CtlMedPassCustomization_AdlPassTSCVisibilityChanged;
            ctlInventory.CustomizeShiftChangeStateChanged += CtlInventory_CustomizeShiftChangeStateChanged;
        }

        private void CtlInventory_CustomizeShiftChangeStateChanged(object sender, bool show)
        {
            ctlMedPassCustomization.SetSecondSignatureVisibility(show);
        }

        private void CtlMedPassCustomization_AdlPassTSCVisibilityChanged(object sender, bool show)
        {
            adlPassTSC.Visible = show;
        }

        /// <summary>
        /// Clears DataCache so values cached while this screen was open are not reused once the
        /// user moves away.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            DataCache.ClearAll();
            base.OnLeave(e);
        }

        #endregion
        #region Events

        /// <summary>
        /// Raised only after a facility has passed every check and been saved.
        /// </summary>
        public event EventHandler SettingsSaved;

        #endregion Events

        #region Methods

        /// <summary>
        /// The argument is stored, then replaced by a fresh fetch for
        /// ControlsCommon.ALC.OrganizationId; the cache is cleared first so that fetch does not
        /// come from it. If no facility is found, the save/cancel editor is hidden and inventory is
        /// marked not supported; the feature list is applied in both cases.
        /// </summary>
        public void LoadSettings(AssistedLivingCenter alc)
        {
            _alc = alc;
            DataCache.ClearAll();
            alc = _alc = OrganizationBase.Get<AssistedLivingCenter>(ControlsCommon.ALC.OrganizationId);
            if (_alc != null)
            {
                ctlGeneralSettings.LoadSettings(alc);
                ctlOrderManagement.LoadSettings(alc);
                ctlMedPassCustomization.LoadSettings(alc);
                ctlInventory.LoadSettings(alc);
                ctlContactInfo.LoadSettings(alc);
                ctlReportsConfig.LoadSettings(alc);
                medPassTSC.LoadPasses();
                treatmentPassTSC.LoadPasses();
                // The ADL grid is loaded only when the ADL feature is supported, matching the save
                // path.
                if(EnvironmentInfo.FeatureList.IsSupported(FeatureItemEnum.ADL))
                {
                    adlPassTSC.LoadPasses();
                }
                medPassTSC.LoadPasses();
                // The vitals selection lives on the facility in PatientVitalsShown and is written
                // back from the same property in SaveSettings.
                ctlManageVitals.SelectedObjects = _alc.PatientVitalsShown;
            }
            else
            {
                editorControl.Visible = false;
                ctlInventory.SetNotSupported();
            }
            ApplyFeatureList();
        }

        /// <summary>
        /// Four tabs get featureGUI1 to adjust to the feature set; the upgrade notice panel shows
        /// only when the Dashboard flag is off. Localization runs last, after the tabs have
        /// adjusted.
        /// </summary>
        private void ApplyFeatureList()
        {
            ctlGeneralSettings.ApplyFeatureList(featureGUI1);
            ctlOrderManagement.ApplyFeatureList(featureGUI1);
            ctlMedPassCustomization.ApplyFeatureList(featureGUI1);
            ctlInventory.ApplyFeatureList(featureGUI1);
            pnlProFeatures.Visible = !EnvironmentInfo.FeatureList.Dashboard;

            Base.LocalizeControl(this);
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure ends the method: general times, order
        /// hours, med pass, treatment and ADL schedules, general readiness, contact email, then
        /// expire pre-select. Since all writes come after every check, a failed check leaves _alc
        /// unchanged.
        /// </summary>
        private void SaveSettings()
        {
            if (ctlGeneralSettings.ValidTimes())
            {
                if (!ctlOrderManagement.ValidHours())
                {
                    MessageBoxOK.ShowMessageBox("Error","Hours value must be greater than 1.", ParentForm);
                    return;
                }

                if (!medPassTSC.Check())
                {
                    MessageBoxOK.ShowMessageBox("Error", $"Medication Time Schedule is not correct.", ParentForm);
                    return;
                }

                // The grids report hidden while another tab is selected, so the ADL schedule is checked
                // where the Pass Times tab shows it (feature and tracking on): a hidden one cannot block the save.
                if (!treatmentPassTSC.Check())
                {
                    MessageBoxOK.ShowMessageBox("Error", $"Treatment Time Schedule is not correct.", ParentForm);
                    return;
                }

                // The ADL schedule is checked only when the feature is supported and the facility
                // tracks ADL, so an unused ADL grid cannot block the save.
                if (EnvironmentInfo.FeatureList.IsSupported(FeatureItemEnum.ADL) && _alc.TrackADL && !adlPassTSC.Check())
                {
                    MessageBoxOK.ShowMessageBox("Error", $"ADL Time Schedule is not correct.", ParentForm);
                    return;
                }

                // These two checks return with no message from this method.
                if (!ctlGeneralSettings.IsReadyToSave(_alc)) 
                    return;

                if (!ctlContactInfo.ValidEmail()) 
                    return;

                // This switches to the tab that holds the invalid expire pre-select or early/late value, so the
                // user sees where the problem is.
                if (!ctlMedPassCustomization.ValidExpirePreSelect())
                {
                    radTabStrip1.SelectedPage = tabItemMedPassCustomization;
                    return;
                }

                // Each tab writes into the same _alc before the single Save call, so all tabs are
                // stored together.
                if (_alc != null)
                {
                    ctlGeneralSettings.SaveSettings(_alc);
                    ctlOrderManagement.SaveSettings(_alc);
                    ctlMedPassCustomization.SaveSettings(_alc);
                    ctlInventory.SaveSettings(_alc);
                    ctlContactInfo.SaveSettings(_alc);
                    ctlReportsConfig.SaveSettings(_alc);
                    medPassTSC.SavePasses();
                    treatmentPassTSC.SavePasses();
                    if (EnvironmentInfo.FeatureList.IsSupported(FeatureItemEnum.ADL))
                    {
                        adlPassTSC.SavePasses();
                    }
                    _alc.PatientVitalsShown = ctlManageVitals.SelectedObjects;
                    // Save returns the stored object; keeping it means the next save and the
                    // change log work from that copy.
                    _alc = (AssistedLivingCenter)_alc.Save();

                    MainForm.CurrentInstance.InitAlc(_alc);
                    MainForm.CurrentInstance.UpdateMedPassesMenu();
                    // The timeout is set only when auto-hide is on and the logged-in user is a
                    // facility user, otherwise it is null. Example: AutoHideScreen true,
                    // AutoHideIntervalInMin 15, facility user gives 15 minutes; a user who is not
                    // a facility user gives null.
                    IdleScreenMonitor.Instance.HideScreenTimeout = (_alc.AutoHideScreen && UserIdentity.LoggedInUser.IsFacilityUser) ? TimeSpan.FromMinutes(_alc.AutoHideIntervalInMin) : (TimeSpan?) null;
                    OnSettingsSaved();
                }

                // Runs whenever the checks pass, even if there is no facility to save.
                DataCache.ClearAll();
            }
            else
            {
                MessageBoxOK.ShowMessageBox("Error", "The end time cannot be prior to the start time.", ParentForm);
            }
        }

        /// <summary>
        /// Reads the event once into a local so the null check and the call use the same list of
        /// handlers.
        /// </summary>
        private void OnSettingsSaved()
        {
            var handler = SettingsSaved;
            handler?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Event Handlers Events
        /// <summary>
        /// Shows a wait cursor during the save; any exception goes to the exception dialog, and the
        /// finally block always restores the cursor.
        /// </summary>
        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                SaveSettings();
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
        /// Reloading fetches the facility again, so edits that have not been saved are discarded.
        /// </summary>
        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                LoadSettings(_alc);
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
        /// Opens the change history for the AssistedLivingCenter entity with the facility's
        /// OrganizationGUID and name.
        /// </summary>
        private void BtnChangeLogClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                ChangeHistoryDialog.ShowHistory(ParentForm, _alc.Name, "AssistedLivingCenter", _alc.OrganizationGUID, true, null);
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

        private void radTabStrip1_SelectedPageChanged(object sender, EventArgs e)
        {
            // The inventory tab recalculates the height of its tracking controls each time it is
            // opened.
            if (radTabStrip1.SelectedPage == tabItemInventory)
            {
                ctlInventory.RecalculateHeigthForInventoryTrackingControls();
            }
            if (radTabStrip1.SelectedPage == tabItemPassTimes)
            {
                // ADL visibility is worked out again each time the pass times tab opens, from the
                // feature flag and the facility's TrackADL setting (hidden with no facility loaded).
                adlPassTSC.Visible = EnvironmentInfo.FeatureList.IsSupported(FeatureItemEnum.ADL) && _alc != null && _alc.TrackADL;
            }
        }

        #endregion

        /// <summary>
        /// Selects the Contact Info tab.
        /// </summary>
        internal void SetContactsTabVisible()
        {
            radTabStrip1.SelectedPage = tabItemContactInfo;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ALCSettings));
            this.mainPanel = new Telerik.WinControls.UI.RadPanel();
            this.pnlProFeatures = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label11 = new System.Windows.Forms.Label();
            this.editorControl = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
            this.radTabStrip1 = new Telerik.WinControls.UI.RadPageView();
            this.tabItemGeneral = new Telerik.WinControls.UI.RadPageViewPage();
            this.ctlGeneralSettings = new DortaRex.GalsaNex.UserControls.SettingTabs.GeneralSettingsTabControl();
            this.tabItemOrders = new Telerik.WinControls.UI.RadPageViewPage();
            this.ctlOrderManagement = new DortaRex.GalsaNex.UserControls.SettingTabs.OrderManagementTabControl();
            this.tabItemMedPassCustomization = new Telerik.WinControls.UI.RadPageViewPage();
            this.ctlMedPassCustomization = new DortaRex.GalsaNex.UserControls.SettingTabs.MedPassCustomizationTabControl();
            this.tabItemPassTimes = new Telerik.WinControls.UI.RadPageViewPage();
            this.treatmentPassTSC = new DortaRex.GalsaNex.Controls.MedPass.Configuration.MedPassTimeSlotsConfig();
            this.medPassTSC = new DortaRex.GalsaNex.Controls.MedPass.Configuration.MedPassTimeSlotsConfig();
            this.adlPassTSC = new DortaRex.GalsaNex.Controls.MedPass.Configuration.MedPassTimeSlotsConfig();
            this.tabItemContactInfo = new Telerik.WinControls.UI.RadPageViewPage();
            this.ctlContactInfo = new DortaRex.GalsaNex.UserControls.SettingTabs.ContactInfoTabControl();
            this.tabItemReportsConfig = new Telerik.WinControls.UI.RadPageViewPage();
            this.ctlReportsConfig = new DortaRex.GalsaNex.UserControls.SettingTabs.ReportsConfigTabControl();
            this.tabItemInventory = new Telerik.WinControls.UI.RadPageViewPage();
            this.ctlInventory = new DortaRex.GalsaNex.UserControls.SettingTabs.InventoryTabControl();
            this.tabItemVitalsToShow = new Telerik.WinControls.UI.RadPageViewPage();
            this.gbVitalsForShown = new System.Windows.Forms.GroupBox();
            this.ctlManageVitals = new DortaRex.GalsaNex.Controls.Simple.ManageKeyValueOptionsControl();
            this.btnChangeLog = new Telerik.WinControls.UI.RadButton();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblContactInfoDisclaimer = new System.Windows.Forms.Label();
            this.lblContactEmails = new System.Windows.Forms.Label();
            this.tbContactEmails = new Telerik.WinControls.UI.RadTextBox();
            this.featureGUI1 = new DortaRex.GalsaNex.Controls.Util.FeatureGUI(this.components);
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.lblcontactEmailsHint1 = new System.Windows.Forms.Label();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            this.pnlProFeatures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTabStrip1)).BeginInit();
            this.radTabStrip1.SuspendLayout();
            this.tabItemGeneral.SuspendLayout();
            this.tabItemOrders.SuspendLayout();
            this.tabItemMedPassCustomization.SuspendLayout();
            this.tabItemPassTimes.SuspendLayout();
            this.tabItemContactInfo.SuspendLayout();
            this.tabItemReportsConfig.SuspendLayout();
            this.tabItemInventory.SuspendLayout();
            this.tabItemVitalsToShow.SuspendLayout();
            this.gbVitalsForShown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbContactEmails)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.mainPanel);
            this.radPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.radPanel1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radPanel1.Size = new System.Drawing.Size(800, 720);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.mainPanel.Controls.Add(this.pnlProFeatures);
            this.mainPanel.Controls.Add(this.editorControl);
            this.mainPanel.Controls.Add(this.radTabStrip1);
            this.mainPanel.Controls.Add(this.btnChangeLog);
            this.mainPanel.Controls.Add(this.lblTitle);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.ForeColor = System.Drawing.Color.Black;
            this.mainPanel.Location = new System.Drawing.Point(3, 2);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Padding = new System.Windows.Forms.Padding(0, 30, 0, 60);
            // 
            // mainPanel.RootElement
            // 
            this.mainPanel.RootElement.ControlBounds = new System.Drawing.Rectangle(3, 2, 200, 100);
            this.mainPanel.Size = new System.Drawing.Size(794, 716);
            this.mainPanel.TabIndex = 0;
            // 
            // pnlProFeatures
            // 
            this.pnlProFeatures.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlProFeatures.Controls.Add(this.pictureBox1);
            this.pnlProFeatures.Controls.Add(this.label11);
            this.pnlProFeatures.Location = new System.Drawing.Point(165, 1362);
            this.pnlProFeatures.Name = "pnlProFeatures";
            this.pnlProFeatures.Size = new System.Drawing.Size(430, 50);
            this.pnlProFeatures.TabIndex = 25;
            this.pnlProFeatures.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(1, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 20);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(32, 6);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(380, 40);
            this.label11.TabIndex = 0;
            this.label11.Text = "Some features listed are not available for this version of GalsaNex.  \r\nYou can t" +
    "ake advantage of these features by upgrading to GalsaNex Pro.";
            // 
            // editorControl
            // 
            this.editorControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.editorControl.AutoScroll = true;
            this.editorControl.DeleteButtonVisible = false;
            this.editorControl.EditButtonVisible = false;
            this.editorControl.Location = new System.Drawing.Point(694, 674);
            this.editorControl.Margin = new System.Windows.Forms.Padding(4);
            this.editorControl.Name = "editorControl";
            this.editorControl.NewButtonVisible = false;
            this.editorControl.RaiseDataChangedEvents = false;
            this.editorControl.Size = new System.Drawing.Size(90, 40);
            this.editorControl.TabIndex = 2;
            this.editorControl.SaveButtonClicked += new System.EventHandler(this.OnSaveButtonClick);
            this.editorControl.CancelButtonClicked += new System.EventHandler(this.OnCancelButtonClick);
            // 
            // radTabStrip1
            // 
            this.radTabStrip1.BackColor = System.Drawing.Color.FromArgb(191, 219, 254);
            this.radTabStrip1.Controls.Add(this.tabItemGeneral);
            this.radTabStrip1.Controls.Add(this.tabItemOrders);
            this.radTabStrip1.Controls.Add(this.tabItemMedPassCustomization);
            this.radTabStrip1.Controls.Add(this.tabItemPassTimes);
            this.radTabStrip1.Controls.Add(this.tabItemContactInfo);
            this.radTabStrip1.Controls.Add(this.tabItemReportsConfig);
            this.radTabStrip1.Controls.Add(this.tabItemInventory);
            this.radTabStrip1.Controls.Add(this.tabItemVitalsToShow);
            this.radTabStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radTabStrip1.ForeColor = System.Drawing.Color.Black;
            this.radTabStrip1.Location = new System.Drawing.Point(0, 30);
            this.radTabStrip1.Name = "radTabStrip1";
            this.radTabStrip1.SelectedPage = this.tabItemGeneral;
            this.radTabStrip1.Size = new System.Drawing.Size(794, 626);
            this.radTabStrip1.TabIndex = 24;
            this.radTabStrip1.SelectedPageChanged += new System.EventHandler(this.radTabStrip1_SelectedPageChanged);
            // 
            // tabItemGeneral
            // 
            this.tabItemGeneral.AutoScroll = true;
            this.tabItemGeneral.BackColor = System.Drawing.Color.White;
            this.tabItemGeneral.Controls.Add(this.ctlGeneralSettings);
            this.tabItemGeneral.ItemSize = new System.Drawing.SizeF(55F, 28F);
            this.tabItemGeneral.Location = new System.Drawing.Point(10, 37);
            this.tabItemGeneral.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tabItemGeneral.Name = "tabItemGeneral";
            this.tabItemGeneral.Size = new System.Drawing.Size(773, 578);
            this.tabItemGeneral.Text = "General";
            // 
            // ctlGeneralSettings
            // 
            this.ctlGeneralSettings.BackColor = System.Drawing.Color.White;
            this.ctlGeneralSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlGeneralSettings.ForeColor = System.Drawing.Color.Black;
            this.ctlGeneralSettings.Location = new System.Drawing.Point(0, 0);
            this.ctlGeneralSettings.Name = "ctlGeneralSettings";
            this.ctlGeneralSettings.Size = new System.Drawing.Size(773, 578);
            this.ctlGeneralSettings.TabIndex = 0;
            // 
            // tabItemOrders
            // 
            this.tabItemOrders.AutoScroll = true;
            this.tabItemOrders.BackColor = System.Drawing.Color.White;
            this.tabItemOrders.Controls.Add(this.ctlOrderManagement);
            this.tabItemOrders.ItemSize = new System.Drawing.SizeF(115F, 28F);
            this.tabItemOrders.Location = new System.Drawing.Point(10, 37);
            this.tabItemOrders.Name = "tabItemOrders";
            this.tabItemOrders.Size = new System.Drawing.Size(773, 578);
            this.tabItemOrders.Text = "Order Management";
            // 
            // ctlOrderManagement
            // 
            this.ctlOrderManagement.BackColor = System.Drawing.Color.White;
            this.ctlOrderManagement.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlOrderManagement.ForeColor = System.Drawing.Color.Black;
            this.ctlOrderManagement.Location = new System.Drawing.Point(0, 0);
            this.ctlOrderManagement.Name = "ctlOrderManagement";
            this.ctlOrderManagement.Size = new System.Drawing.Size(773, 578);
            this.ctlOrderManagement.TabIndex = 0;
            // 
            // tabItemMedPassCustomization
            // 
            this.tabItemMedPassCustomization.AutoScroll = true;
            this.tabItemMedPassCustomization.BackColor = System.Drawing.Color.White;
            this.tabItemMedPassCustomization.Controls.Add(this.ctlMedPassCustomization);
            this.tabItemMedPassCustomization.ForeColor = System.Drawing.Color.Black;
            this.tabItemMedPassCustomization.ItemSize = new System.Drawing.SizeF(152F, 28F);
            this.tabItemMedPassCustomization.Location = new System.Drawing.Point(10, 37);
            this.tabItemMedPassCustomization.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tabItemMedPassCustomization.Name = "tabItemMedPassCustomization";
            this.tabItemMedPassCustomization.Size = new System.Drawing.Size(773, 578);
            this.tabItemMedPassCustomization.Text = "$(Med Pass) Customization";
            // 
            // ctlMedPassCustomization
            // 
            this.ctlMedPassCustomization.BackColor = System.Drawing.Color.White;
            this.ctlMedPassCustomization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlMedPassCustomization.ForeColor = System.Drawing.Color.Black;
            this.ctlMedPassCustomization.Location = new System.Drawing.Point(0, 0);
            this.ctlMedPassCustomization.Name = "ctlMedPassCustomization";
            this.ctlMedPassCustomization.Size = new System.Drawing.Size(773, 578);
            this.ctlMedPassCustomization.TabIndex = 0;
            // 
            // tabItemPassTimes
            // 
            this.tabItemPassTimes.AutoScroll = true;
            this.tabItemPassTimes.BackColor = System.Drawing.Color.White;
            this.tabItemPassTimes.Controls.Add(this.treatmentPassTSC);
            this.tabItemPassTimes.Controls.Add(this.medPassTSC);
            this.tabItemPassTimes.Controls.Add(this.adlPassTSC);
            this.tabItemPassTimes.ItemSize = new System.Drawing.SizeF(83F, 28F);
            this.tabItemPassTimes.Location = new System.Drawing.Point(10, 37);
            this.tabItemPassTimes.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tabItemPassTimes.Name = "tabItemPassTimes";
            this.tabItemPassTimes.Size = new System.Drawing.Size(773, 578);
            this.tabItemPassTimes.Text = "$(Pass) Times";
            // 
            // treatmentPassTSC
            // 
            this.treatmentPassTSC.Caption = "Treatment $(Pass) Times";
            this.treatmentPassTSC.Group = DortaRex.GalsaNex.Objects.TimeSlotGroup.TreatmentPass;
            this.treatmentPassTSC.Location = new System.Drawing.Point(330, 13);
            this.treatmentPassTSC.Margin = new System.Windows.Forms.Padding(4);
            this.treatmentPassTSC.Name = "treatmentPassTSC";
            this.treatmentPassTSC.Size = new System.Drawing.Size(320, 400);
            this.treatmentPassTSC.TabIndex = 7;
            // 
            // medPassTSC
            // 
            this.medPassTSC.Caption = "$(Med Pass) Times";
            this.medPassTSC.Group = DortaRex.GalsaNex.Objects.TimeSlotGroup.MedPass;
            this.medPassTSC.Location = new System.Drawing.Point(5, 13);
            this.medPassTSC.Margin = new System.Windows.Forms.Padding(4);
            this.medPassTSC.Name = "medPassTSC";
            this.medPassTSC.Size = new System.Drawing.Size(320, 400);
            this.medPassTSC.TabIndex = 6;
            // 
            // adlPassTSC
            // 
            this.adlPassTSC.Caption = "ADL $(Pass) Times";
            this.adlPassTSC.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.adlPassTSC.Group = DortaRex.GalsaNex.Objects.TimeSlotGroup.ADL;
            this.adlPassTSC.Location = new System.Drawing.Point(655, 13);
            this.adlPassTSC.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.adlPassTSC.Name = "adlPassTSC";
            this.adlPassTSC.Size = new System.Drawing.Size(320, 400);
            this.adlPassTSC.TabIndex = 9;
            // 
            // tabItemContactInfo
            // 
            this.tabItemContactInfo.AutoScroll = true;
            this.tabItemContactInfo.BackColor = System.Drawing.Color.White;
            this.tabItemContactInfo.Controls.Add(this.ctlContactInfo);
            this.tabItemContactInfo.ItemSize = new System.Drawing.SizeF(78F, 28F);
            this.tabItemContactInfo.Location = new System.Drawing.Point(10, 37);
            this.tabItemContactInfo.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tabItemContactInfo.Name = "tabItemContactInfo";
            this.tabItemContactInfo.Size = new System.Drawing.Size(773, 578);
            this.tabItemContactInfo.Text = "Contact Info";
            // 
            // ctlContactInfo
            // 
            this.ctlContactInfo.BackColor = System.Drawing.Color.White;
            this.ctlContactInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlContactInfo.ForeColor = System.Drawing.Color.Black;
            this.ctlContactInfo.Location = new System.Drawing.Point(0, 0);
            this.ctlContactInfo.Name = "ctlContactInfo";
            this.ctlContactInfo.Size = new System.Drawing.Size(773, 578);
            this.ctlContactInfo.TabIndex = 0;
            // 
            // tabItemReportsConfig
            // 
            this.tabItemReportsConfig.AutoScroll = true;
            this.tabItemReportsConfig.BackColor = System.Drawing.Color.White;
            this.tabItemReportsConfig.Controls.Add(this.ctlReportsConfig);
            this.tabItemReportsConfig.ItemSize = new System.Drawing.SizeF(91F, 28F);
            this.tabItemReportsConfig.Location = new System.Drawing.Point(10, 37);
            this.tabItemReportsConfig.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tabItemReportsConfig.Name = "tabItemReportsConfig";
            this.tabItemReportsConfig.Size = new System.Drawing.Size(773, 578);
            this.tabItemReportsConfig.Text = "Reports Config";
            // 
            // ctlReportsConfig
            // 
            this.ctlReportsConfig.AutoScroll = true;
            this.ctlReportsConfig.AutoSize = true;
            this.ctlReportsConfig.BackColor = System.Drawing.Color.White;
            this.ctlReportsConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlReportsConfig.ForeColor = System.Drawing.Color.Black;
            this.ctlReportsConfig.Location = new System.Drawing.Point(0, 0);
            this.ctlReportsConfig.Name = "ctlReportsConfig";
            this.ctlReportsConfig.Size = new System.Drawing.Size(756, 788);
            this.ctlReportsConfig.TabIndex = 0;
            // 
            // tabItemInventory
            // 
            this.tabItemInventory.AutoScroll = true;
            this.tabItemInventory.BackColor = System.Drawing.Color.White;
            this.tabItemInventory.Controls.Add(this.ctlInventory);
            this.tabItemInventory.ItemSize = new System.Drawing.SizeF(63F, 28F);
            this.tabItemInventory.Location = new System.Drawing.Point(10, 37);
            this.tabItemInventory.Name = "tabItemInventory";
            this.tabItemInventory.Size = new System.Drawing.Size(773, 578);
            this.tabItemInventory.Text = "Inventory";
            // 
            // ctlInventory
            // 
            this.ctlInventory.BackColor = System.Drawing.Color.White;
            this.ctlInventory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlInventory.ForeColor = System.Drawing.Color.Black;
            this.ctlInventory.Location = new System.Drawing.Point(0, 0);
            this.ctlInventory.Name = "ctlInventory";
            this.ctlInventory.Size = new System.Drawing.Size(434, 578);
            this.ctlInventory.TabIndex = 0;
            // 
            // tabItemVitalsToShow
            // 
            this.tabItemVitalsToShow.BackColor = System.Drawing.Color.White;
            this.tabItemVitalsToShow.Controls.Add(this.gbVitalsForShown);
            this.tabItemVitalsToShow.ItemSize = new System.Drawing.SizeF(43F, 28F);
            this.tabItemVitalsToShow.Location = new System.Drawing.Point(10, 37);
            this.tabItemVitalsToShow.Name = "tabItemVitalsToShow";
            this.tabItemVitalsToShow.Size = new System.Drawing.Size(800, 553);
            this.tabItemVitalsToShow.Text = "Vitals";
            // 
            // gbVitalsForShown
            // 
            this.gbVitalsForShown.Controls.Add(this.ctlManageVitals);
            this.gbVitalsForShown.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbVitalsForShown.Location = new System.Drawing.Point(0, 0);
            this.gbVitalsForShown.Name = "gbVitalsForShown";
            this.gbVitalsForShown.Size = new System.Drawing.Size(312, 553);
            this.gbVitalsForShown.TabIndex = 0;
            this.gbVitalsForShown.TabStop = false;
            this.gbVitalsForShown.Text = " Vitals For Showing in the Patient\'s Info ";
            // 
            // ctlManageVitals
            // 
            this.ctlManageVitals.AutoScroll = true;
            this.ctlManageVitals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlManageVitals.Location = new System.Drawing.Point(3, 18);
            this.ctlManageVitals.Margin = new System.Windows.Forms.Padding(5);
            this.ctlManageVitals.Name = "ctlManageVitals";
            this.ctlManageVitals.RaiseDataChangedEvents = false;
            this.ctlManageVitals.SelectedObjects = "";
            this.ctlManageVitals.Size = new System.Drawing.Size(306, 532);
            this.ctlManageVitals.TabIndex = 0;
            // 
            // btnChangeLog
            // 
            this.btnChangeLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnChangeLog.ForeColor = System.Drawing.Color.Black;
            this.btnChangeLog.Location = new System.Drawing.Point(10, 686);
            this.btnChangeLog.Name = "btnChangeLog";
            // 
            // btnChangeLog.RootElement
            // 
            this.btnChangeLog.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 686, 110, 24);
            this.btnChangeLog.Size = new System.Drawing.Size(88, 26);
            this.btnChangeLog.TabIndex = 1;
            this.btnChangeLog.Text = "Change Log...";
            this.btnChangeLog.Click += new System.EventHandler(this.BtnChangeLogClick);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(7, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(180, 24);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = "$(Facility) Settings";
            // 
            // lblContactInfoDisclaimer
            // 
            this.lblContactInfoDisclaimer.Location = new System.Drawing.Point(0, 0);
            this.lblContactInfoDisclaimer.Name = "lblContactInfoDisclaimer";
            this.lblContactInfoDisclaimer.Size = new System.Drawing.Size(349, 17);
            this.lblContactInfoDisclaimer.TabIndex = 0;
            this.lblContactInfoDisclaimer.Text = "This information is used strictly for customer support purposes";
            this.lblContactInfoDisclaimer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblContactEmails
            // 
            this.lblContactEmails.ForeColor = System.Drawing.Color.Black;
            this.lblContactEmails.Location = new System.Drawing.Point(12, 144);
            this.lblContactEmails.Name = "lblContactEmails";
            this.lblContactEmails.Size = new System.Drawing.Size(132, 18);
            this.lblContactEmails.TabIndex = 0;
            this.lblContactEmails.Text = "Contact Email(s):";
            this.lblContactEmails.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbContactEmails
            // 
            this.tbContactEmails.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tbContactEmails.ForeColor = System.Drawing.Color.Black;
            this.tbContactEmails.Location = new System.Drawing.Point(150, 142);
            this.tbContactEmails.MaxLength = 100;
            this.tbContactEmails.Name = "tbContactEmails";
            this.tbContactEmails.RootElement.ControlBounds = new System.Drawing.Rectangle(150, 142, 100, 20);
            this.tbContactEmails.RootElement.StretchVertically = true;
            this.tbContactEmails.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.tbContactEmails.Size = new System.Drawing.Size(382, 22);
            this.tbContactEmails.TabIndex = 8;
            this.tbContactEmails.TabStop = false;
            // 
            // lblcontactEmailsHint1
            // 
            this.lblcontactEmailsHint1.ForeColor = System.Drawing.Color.Black;
            this.lblcontactEmailsHint1.Location = new System.Drawing.Point(150, 168);
            this.lblcontactEmailsHint1.Name = "lblcontactEmailsHint1";
            this.lblcontactEmailsHint1.Size = new System.Drawing.Size(282, 18);
            this.lblcontactEmailsHint1.TabIndex = 0;
            this.lblcontactEmailsHint1.Text = "Enter multiple e-mail addresses by using a semi-colon (";
            this.lblcontactEmailsHint1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ALCSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ALCSettings";
            this.Size = new System.Drawing.Size(800, 720);
            this.radPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.pnlProFeatures.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTabStrip1)).EndInit();
            this.radTabStrip1.ResumeLayout(false);
            this.tabItemGeneral.ResumeLayout(false);
            this.tabItemOrders.ResumeLayout(false);
            this.tabItemMedPassCustomization.ResumeLayout(false);
            this.tabItemPassTimes.ResumeLayout(false);
            this.tabItemContactInfo.ResumeLayout(false);
            this.tabItemReportsConfig.ResumeLayout(false);
            this.tabItemReportsConfig.PerformLayout();
            this.tabItemInventory.ResumeLayout(false);
            this.tabItemVitalsToShow.ResumeLayout(false);
            this.gbVitalsForShown.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbContactEmails)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Component Designer generated fields

        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadPanel mainPanel;
        private System.Windows.Forms.Label lblTitle;
        private Telerik.WinControls.UI.RadButton btnChangeLog;
        /// <summary>
        /// Holds one page per settings area; changing the page triggers the inventory resize and
        /// the ADL visibility update.
        /// </summary>
        private Telerik.WinControls.UI.RadPageView radTabStrip1;
        private Telerik.WinControls.UI.RadPageViewPage tabItemGeneral;
        private Telerik.WinControls.UI.RadPageViewPage tabItemMedPassCustomization;
        private EditorControl editorControl;
        private Telerik.WinControls.UI.RadPageViewPage tabItemContactInfo;
        private Telerik.WinControls.UI.RadPageViewPage tabItemReportsConfig;
        private Telerik.WinControls.UI.RadPageViewPage tabItemPassTimes;
        private DortaRex.GalsaNex.Controls.MedPass.Configuration.MedPassTimeSlotsConfig treatmentPassTSC;
        private DortaRex.GalsaNex.Controls.MedPass.Configuration.MedPassTimeSlotsConfig medPassTSC;
        private DortaRex.GalsaNex.Controls.Util.FeatureGUI featureGUI1;
        private System.Windows.Forms.Panel pnlProFeatures;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolTip ttMain;
        private Telerik.WinControls.UI.RadPageViewPage tabItemInventory;
        private System.Windows.Forms.Label lblcontactEmailsHint1;
        private Telerik.WinControls.UI.RadTextBox tbContactEmails;
        private System.Windows.Forms.Label lblContactInfoDisclaimer;
        private System.Windows.Forms.Label lblContactEmails;
        /// <summary>
        /// Its visibility is set both by the med pass tab's event and each time the Pass Times tab
        /// opens.
        /// </summary>
        private DortaRex.GalsaNex.Controls.MedPass.Configuration.MedPassTimeSlotsConfig adlPassTSC;
        private Telerik.WinControls.UI.RadPageViewPage tabItemOrders;
        private Telerik.WinControls.UI.RadPageViewPage tabItemVitalsToShow;
        private System.Windows.Forms.GroupBox gbVitalsForShown;
        private DortaRex.GalsaNex.Controls.Simple.ManageKeyValueOptionsControl ctlManageVitals;
        private GeneralSettingsTabControl ctlGeneralSettings;
        private OrderManagementTabControl ctlOrderManagement;
        private MedPassCustomizationTabControl ctlMedPassCustomization;
        private InventoryTabControl ctlInventory;
        private ContactInfoTabControl ctlContactInfo;
        private ReportsConfigTabControl ctlReportsConfig;
        #endregion
    }
}
