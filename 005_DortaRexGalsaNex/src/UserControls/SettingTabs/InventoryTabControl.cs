/*
 * Binds the inventory, shift-change and medication-disposition settings of an AssistedLivingCenter
 * to a settings tab. LoadSettings copies the center's values into the controls, and SaveSettings
 * writes the controls back onto a center object. Between those calls, toggle handlers enable, hide
 * or reset the controls that depend on them. The shift-change customize toggle also raises
 * CustomizeShiftChangeStateChanged and recomputes this control's height from its visible children.
 * The only state kept across calls is the disposition-days default captured at load, which the
 * disposition toggle restores when customizing is switched off.
 */
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.UserControls.SettingTabs
{
    public class InventoryTabControl : BaseControl
    {
        /// <summary>
        /// Default disposition window read in LoadSettings. It is compared with the stored value to
        /// decide whether disposition counts as customized, and it is written back into the spinner
        /// when customizing is unticked.
        /// </summary>
        private int _showDispositionMedsDaysDefault;

        /// <summary>
        /// Raised with the new checked state each time the customize shift-change box toggles,
        /// before the height is recalculated.
        /// </summary>
        public event EventHandler<bool> CustomizeShiftChangeStateChanged;

        public InventoryTabControl()
        {
            InitializeComponent();
            ttMain.SetToolTip(picAdvShiftChange, "Lets you 1) include/exclude certain residents and 2) include/exclude non-controlled drugs.");
        }

        public void SetNotSupported()
        {
            // Hides the whole inventory group and shows the not-supported label in its place;
            // nothing is reloaded or saved here.
            grpInventoryTracking.Visible = false;
            lbNotSupport.Visible = true;
        }

        public void ApplyFeatureList(FeatureGUI featureGUI1)
        {
            // Hands the inventory group to featureGUI1 under the Inventory feature item.
            featureGUI1.AddControl(grpInventoryTracking, FeatureItemEnum.Inventory);
        }

        public void LoadSettings(AssistedLivingCenter alc)
        {
            // Captured before the disposition checkbox is set below, because its toggle handler
            // reads this field.
            _showDispositionMedsDaysDefault = alc.ShowDispositionMedsDaysDefault;
            rbRequireWitnessForCtlMeds.Checked = alc.RequireWitnessOnReceiveCtl;
            rbRequireWitnessForAllMeds.Checked = alc.RequireWitnessOnReceiveAll;
            // Set after the two radio buttons on purpose. Ticking this box fires
            // OnRequireWitnessCheckChanged, which enables the radios and picks controlled-only
            // only if neither radio is already checked, so the loaded choice survives.
            chckbxRequireWitness.IsChecked = alc.RequireWitnessOnReceiveCtl || alc.RequireWitnessOnReceiveAll;
            rbTurnOn.Checked = alc.TrackInventory;
            EmergencySupplyCheckbox.IsChecked = alc.TrackEmergencySupply;
            chkEnableReceiveMedsWhenApproving.IsChecked = alc.EnableReceiveMedsWhenApproving;
            // True when the logged-in organization is not itself a facility.
            bool availableForLoginUserOrganization = !(EnvironmentInfo.CurrentOrganization is AssistedLivingCenter);
            // The lock only bites at facility level. For example, LockShiftCountConfig true with a
            // facility login disables all three controls, but the same lock with any other
            // organization logged in leaves them enabled.
            chkCustomizeShiftChange.Enabled = txtShiftChangeFailedCount.Enabled = lstHideCountRoles.Enabled = !alc.LockShiftCountConfig || availableForLoginUserOrganization;
            // A null try count means shift change is not customized.
            chkCustomizeShiftChange.IsChecked = alc.ShiftChangeTryCount != null ? true : false;
            // The spinner shows 1 when nothing is stored, so it never starts empty.
            txtShiftChangeFailedCount.Text = (alc.ShiftChangeTryCount != null ? alc.ShiftChangeTryCount : 1).ToString();
            LoadRoles(alc);
            chkInventoryPromptCtrlOnly.IsChecked = alc.InventoryPromptCtrlOnly;
            chkInventoryIncludeAllScope.IsChecked = alc.InventoryIncludeAllScope;
            chkShiftChangeMode.IsChecked = alc.ShiftChangeMode == AssistedLivingCenter.ShiftChangeModeEnum.ShiftChangeAdvanced;
            chkRequireNoteForQuickAdjust.Checked = alc.RequireNoteForQuickAdjust;
            grpInventoryTracking.Enabled = EnvironmentInfo.FeatureList.Inventory;
            chkIncludeDcMeds.IsChecked = alc.IncludeDcMedsInShiftChange;
            chkStopShowingAfter.IsChecked = alc.StopShowingDcMeds;
            // As the disposition days below: the spinner's minimum is 1, and a facility added in 038 stores 0,
            // which a NumericUpDown refuses, so it loads as 1.
            udStopShowingDCMedsDaysCount.Value = Math.Max(1, alc.StopShowingDcMedsDaysCount);

            chkEnableStockInventory.Checked = alc.EnableStockInventory;
            pnlStockInventory.Visible = EnvironmentInfo.FeatureList.StockInventory; //Only show if stock inventory feature enabled

            chkShowCurrentStock.Checked = alc.ShowCurrentStock;

            //medication disposition
            chkPromptMedDispOnMedDisc.Checked = alc.MedDispositionOnDC;
            // Customizing counts as on only when the stored days differ from the default; equal
            // values load it unticked.
            chkCustomizeMedDisposition.Checked = !(alc.ShowDispositionMedsDaysDefault == alc.ShowDispositionMedsDays);
            udShowingPastDCMedsDaysCount.Value = Math.Max(1, alc.ShowDispositionMedsDays);

            edtShowDischargedResidentInShiftChangeForDays.Value = alc.ShowDischargedResidentInShiftChangeForDays;

        }

        public void SaveSettings(AssistedLivingCenter alc)
        {
            alc.TrackInventory = rbTurnOn.Checked;
            // Both radios are honoured only while the witness box is ticked.
            alc.RequireWitnessOnReceiveAll = chckbxRequireWitness.IsChecked && rbRequireWitnessForAllMeds.Checked;
            // Requiring a witness for all meds also forces the controlled flag on. With All Meds
            // chosen, both flags save as true; with Controlled Meds Only, just this one is true.
            alc.RequireWitnessOnReceiveCtl = (chckbxRequireWitness.IsChecked && rbRequireWitnessForCtlMeds.Checked) ||
                                             alc.RequireWitnessOnReceiveAll;
            alc.TrackEmergencySupply = EmergencySupplyCheckbox.IsChecked;
            alc.EnableReceiveMedsWhenApproving = chkEnableReceiveMedsWhenApproving.IsChecked;
            // Parses the spinner's displayed text. When not customized, the count is cleared to
            // null, which LoadSettings reads as not customized.
            alc.ShiftChangeTryCount = chkCustomizeShiftChange.IsChecked ? int.Parse(txtShiftChangeFailedCount.Text) : (int?)null;

            // Hidden roles are collected only while customizing. Otherwise an empty array is
            // saved, which clears any roles hidden before.
            var checkedRoles = new List<string>();
            if (chkCustomizeShiftChange.IsChecked)
            {
                foreach (RoleInfo ri in lstHideCountRoles.CheckedItems)
                    checkedRoles.Add(ri.Role);
            }

            alc.HideInventoryFromRoles = checkedRoles.ToArray();
            alc.InventoryPromptCtrlOnly = chkInventoryPromptCtrlOnly.IsChecked;
            alc.InventoryIncludeAllScope = chkInventoryIncludeAllScope.IsChecked;
            alc.ShiftChangeMode = chkShiftChangeMode.IsChecked ? AssistedLivingCenter.ShiftChangeModeEnum.ShiftChangeAdvanced : AssistedLivingCenter.ShiftChangeModeEnum.ShiftChangeDefault;
            alc.MedDispositionOnDC = chkPromptMedDispOnMedDisc.Checked;
            alc.IncludeDcMedsInShiftChange = chkIncludeDcMeds.IsChecked;
            alc.StopShowingDcMeds = chkStopShowingAfter.IsChecked;
            // When the box is unticked, the stored day count is left as it was rather than reset.
            if (alc.StopShowingDcMeds)
            {
                alc.StopShowingDcMedsDaysCount = Convert.ToInt32(udStopShowingDCMedsDaysCount.Value);
            }

            alc.EnableStockInventory = chkEnableStockInventory.Checked;
            // Always written. When customizing is off, this is the default that the toggle handler
            // put back into the spinner.
            alc.ShowDispositionMedsDays = Convert.ToInt32(udShowingPastDCMedsDaysCount.Value);
            alc.ShowCurrentStock = chkShowCurrentStock.Checked;

            alc.ShowDischargedResidentInShiftChangeForDays = (int)edtShowDischargedResidentInShiftChangeForDays.Value;

            alc.RequireNoteForQuickAdjust = chkRequireNoteForQuickAdjust.Checked;
        }

        public void RecalculateHeigthForInventoryTrackingControls()
        {
            // The role list grows to fit its items, capped at 12 rows, plus 4 pixels. With an item
            // height of 13, five roles give 69 pixels, and twenty roles give 12 × 13 + 4 = 160.
            if (chkCustomizeShiftChange.IsChecked)
            {
                int checkBoxLimit = lstHideCountRoles.Items.Count > 12 ? 12 : lstHideCountRoles.Items.Count;
                lstHideCountRoles.Height = lstHideCountRoles.ItemHeight * checkBoxLimit + 4;
                // Filled while 4 pixels high (customizing is ticked before the roles load), Mono's list keeps its scroll past
                // the first rows once grown; the grown list shows its roles from the first.
                lstHideCountRoles.TopIndex = 0;
                // Adding the checkbox's top offset leaves the same gap below the list as above the
                // first row.
                pnlInventoryOptions.Height = lstHideCountRoles.Bottom + chkCustomizeShiftChange.Top;
            }
            else
            {
                // Collapsed to 22 pixels, which leaves room for the top row only.
                pnlInventoryOptions.Height = 22;
            }

            // The control's height is a 22-pixel base plus the heights of the visible children of
            // the inventory and shift-change groups. Hidden panels add nothing.
            var newHeight = 22;
            foreach (var obj in grpInventoryTracking.Controls.Cast<Control>().Concat(gbShiftChange.Controls.Cast<Control>()))
            {
                var ctrl = obj as Control;
                if (ctrl != null && ctrl.Visible)
                {
                    newHeight += ctrl.Height;
                }
            }

            // The margins are added once after the sum. For example, children of 44, 62 and 22
            // pixels with no others visible give 22 + 128 = 150 before the margins.
            Height = newHeight + Margin.Bottom + Margin.Top;
        }


        private void LoadRoles(AssistedLivingCenter alc)
        {
            var roles = alc.GetSupportedRoles();
            // The three list properties are set before the checks are applied, so Items already
            // holds RoleInfo objects when the loop casts them.
            lstHideCountRoles.ValueMember = "Role";
            lstHideCountRoles.DataSource = roles;
            lstHideCountRoles.DisplayMember = "Title";
            for (var i = 0; i < lstHideCountRoles.Items.Count; i++)
            {
                var ri = (RoleInfo)lstHideCountRoles.Items[i];
                // A role is checked when it appears in the stored hidden roles. Matching is on
                // Role, not on the displayed Title.
                lstHideCountRoles.SetItemChecked(i, Array.IndexOf(alc.HideInventoryFromRoles, ri.Role) >= 0);
            }
        }

        private void rbTurnOn_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the off button opposite to the on button and enables the dependent panels only
            // while tracking is on.
            rbTurnOff.Checked = !rbTurnOn.Checked;
            pnlInventoryOptions.Enabled = rbTurnOn.Checked;
            pnlInventorySignatures.Enabled = rbTurnOn.Checked;
            pnlInventoryTrackingControls.Enabled = rbTurnOn.Checked;
            pnlInventoryIncludeDcMeds.Enabled = rbTurnOn.Checked;
            pnlShowCurrentStock.Enabled = rbTurnOn.Checked;
        }

        private void chkCustomizeShiftChange_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // The count label, count spinner, hide label and role list show and hide together with
            // the checkbox.
            _lblShowSystemCount.Visible = txtShiftChangeFailedCount.Visible = _lblHideInventory.Visible = lstHideCountRoles.Visible = chkCustomizeShiftChange.IsChecked;
            CustomizeShiftChangeStateChanged?.Invoke(this, chkCustomizeShiftChange.IsChecked);
            RecalculateHeigthForInventoryTrackingControls();
        }

        private void chkIncludeDcMeds_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // The stop-after box is usable only while DC meds are included. Its day spinner needs
            // both boxes ticked.
            chkStopShowingAfter.Enabled = chkIncludeDcMeds.IsChecked;
            udStopShowingDCMedsDaysCount.Enabled = chkIncludeDcMeds.IsChecked && chkStopShowingAfter.IsChecked;
        }

        private void chkStopShowingAfter_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // Same rule as in chkIncludeDcMeds_ToggleStateChanged, re-evaluated from the other
            // box.
            udStopShowingDCMedsDaysCount.Enabled = chkIncludeDcMeds.IsChecked && chkStopShowingAfter.IsChecked;
        }


        private void chkCustomizeMedDisposition_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            bool isChecked = chkCustomizeMedDisposition.Checked;
            lblShowingPastDCMeds.Enabled = isChecked;
            udShowingPastDCMedsDaysCount.Enabled = isChecked;
            // Unticking throws away any edit and puts the loaded default back, so saving then
            // stores the default.
            if (!isChecked)
            {
                udShowingPastDCMedsDaysCount.Value = _showDispositionMedsDaysDefault;
            }
        }


        private void OnRequireWitnessCheckChanged(object sender, StateChangedEventArgs args)
        {
            // The sender is cast to RadCheckBox, so this handler relies on being wired to the
            // witness checkbox.
            bool isChecked = ((RadCheckBox)sender).Checked;
            rbRequireWitnessForAllMeds.Enabled = rbRequireWitnessForCtlMeds.Enabled = isChecked;
            if (isChecked)
            {
                // Ticking with no choice made defaults to controlled meds only. Unticking clears
                // both, so SaveSettings sees no radio checked.
                if (!rbRequireWitnessForAllMeds.Checked && !rbRequireWitnessForCtlMeds.Checked)
                {
                    rbRequireWitnessForCtlMeds.Checked = true;
                }
            }
            else
            {
                rbRequireWitnessForAllMeds.Checked = rbRequireWitnessForCtlMeds.Checked = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.tlpGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.gbMedDisposition = new System.Windows.Forms.GroupBox();
            this.pnlMedDisposition = new System.Windows.Forms.Panel();
            this.chkCustomizeMedDisposition = new Telerik.WinControls.UI.RadCheckBox();
            this.udShowingPastDCMedsDaysCount = new System.Windows.Forms.NumericUpDown();
            this.lblShowingPastDCMeds = new System.Windows.Forms.Label();
            this.pnlPromptMedDispOnMedDisc = new System.Windows.Forms.Panel();
            this.chkPromptMedDispOnMedDisc = new Telerik.WinControls.UI.RadCheckBox();
            this.gbShiftChange = new System.Windows.Forms.GroupBox();
            this.pnlInventoryOptions = new System.Windows.Forms.Panel();
            this.chkRequireNoteForQuickAdjust = new Telerik.WinControls.UI.RadCheckBox();
            this.txtShiftChangeFailedCount = new System.Windows.Forms.NumericUpDown();
            this._lblHideInventory = new System.Windows.Forms.Label();
            this.lstHideCountRoles = new System.Windows.Forms.CheckedListBox();
            this._lblShowSystemCount = new System.Windows.Forms.Label();
            this.chkCustomizeShiftChange = new Telerik.WinControls.UI.RadCheckBox();
            this.pnlInventoryTrackingControls = new System.Windows.Forms.Panel();
            this.picAdvShiftChange = new System.Windows.Forms.PictureBox();
            this.chkShiftChangeMode = new Telerik.WinControls.UI.RadCheckBox();
            this.chkInventoryIncludeAllScope = new Telerik.WinControls.UI.RadCheckBox();
            this.chkInventoryPromptCtrlOnly = new Telerik.WinControls.UI.RadCheckBox();
            this.pnlInventoryIncludeDcMeds = new System.Windows.Forms.Panel();
            this.udStopShowingDCMedsDaysCount = new System.Windows.Forms.NumericUpDown();
            this.chkIncludeDcMeds = new Telerik.WinControls.UI.RadCheckBox();
            this.chkStopShowingAfter = new Telerik.WinControls.UI.RadCheckBox();
            this.pnlShowInShiftChangeAfterDischarge = new System.Windows.Forms.Panel();
            this.lblPostDischarge = new System.Windows.Forms.Label();
            this.lblDaysForDischargedResidents = new System.Windows.Forms.Label();
            this.edtShowDischargedResidentInShiftChangeForDays = new System.Windows.Forms.NumericUpDown();
            this.lblShowInShiftChangeAfterDischarge = new System.Windows.Forms.Label();
            this.grpInventoryTracking = new System.Windows.Forms.GroupBox();
            this.pnlStockInventory = new System.Windows.Forms.Panel();
            this.chkEnableStockInventory = new Telerik.WinControls.UI.RadCheckBox();
            this.pnlInventorySignatures = new System.Windows.Forms.Panel();
            this.chckbxRequireWitness = new Telerik.WinControls.UI.RadCheckBox();
            this.lbNotSupport = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.EmergencySupplyCheckbox = new Telerik.WinControls.UI.RadCheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rbTurnOn = new System.Windows.Forms.RadioButton();
            this.rbTurnOff = new System.Windows.Forms.RadioButton();
            this.pnlShowCurrentStock = new System.Windows.Forms.Panel();
            this.chkShowCurrentStock = new Telerik.WinControls.UI.RadCheckBox();
            this.rbRequireWitnessForAllMeds = new System.Windows.Forms.RadioButton();
            this.rbRequireWitnessForCtlMeds = new System.Windows.Forms.RadioButton();
            this.pnlReceiveMedsWhenApproving = new System.Windows.Forms.Panel();
            this.chkEnableReceiveMedsWhenApproving = new Telerik.WinControls.UI.RadCheckBox();
            this.radPanel1.SuspendLayout();
            this.tlpGeneral.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.gbMedDisposition.SuspendLayout();
            this.pnlMedDisposition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustomizeMedDisposition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udShowingPastDCMedsDaysCount)).BeginInit();
            this.pnlPromptMedDispOnMedDisc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPromptMedDispOnMedDisc)).BeginInit();
            this.gbShiftChange.SuspendLayout();
            this.pnlInventoryOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkRequireNoteForQuickAdjust)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShiftChangeFailedCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustomizeShiftChange)).BeginInit();
            this.pnlInventoryTrackingControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAdvShiftChange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShiftChangeMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInventoryIncludeAllScope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInventoryPromptCtrlOnly)).BeginInit();
            this.pnlInventoryIncludeDcMeds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udStopShowingDCMedsDaysCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeDcMeds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkStopShowingAfter)).BeginInit();
            this.pnlShowInShiftChangeAfterDischarge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtShowDischargedResidentInShiftChangeForDays)).BeginInit();
            this.grpInventoryTracking.SuspendLayout();
            this.pnlStockInventory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableStockInventory)).BeginInit();
            this.pnlInventorySignatures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxRequireWitness)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EmergencySupplyCheckbox)).BeginInit();
            this.pnlShowCurrentStock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowCurrentStock)).BeginInit();
            this.pnlReceiveMedsWhenApproving.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableReceiveMedsWhenApproving)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.tlpGeneral);
            this.radPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.radPanel1.Padding = new System.Windows.Forms.Padding(0);
            this.radPanel1.Size = new System.Drawing.Size(890, 523);
            // 
            // tlpGeneral
            // 
            this.tlpGeneral.AutoScroll = true;
            this.tlpGeneral.AutoScrollMinSize = new System.Drawing.Size(800, 0);
            this.tlpGeneral.AutoSize = true;
            this.tlpGeneral.BackColor = System.Drawing.Color.White;
            this.tlpGeneral.ColumnCount = 3;
            this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 450F));
            this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 400F));
            this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpGeneral.Controls.Add(this.pnlLeft, 0, 0);
            this.tlpGeneral.Controls.Add(this.pnlRight, 1, 0);
            this.tlpGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpGeneral.Location = new System.Drawing.Point(0, 0);
            this.tlpGeneral.Name = "tlpGeneral";
            this.tlpGeneral.RowCount = 1;
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.Size = new System.Drawing.Size(890, 523);
            this.tlpGeneral.TabIndex = 12;
            // 
            // pnlLeft
            // 
            this.pnlLeft.AutoSize = true;
            this.pnlLeft.Controls.Add(this.gbShiftChange);
            this.pnlLeft.Controls.Add(this.grpInventoryTracking);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Location = new System.Drawing.Point(3, 3);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(444, 517);
            this.pnlLeft.TabIndex = 0;
            // 
            // pnlRight
            // 
            this.pnlRight.AutoSize = true;
            this.pnlRight.Controls.Add(this.gbMedDisposition);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(453, 3);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(394, 517);
            this.pnlRight.TabIndex = 1;
            // 
            // gbMedDisposition
            // 
            this.gbMedDisposition.AutoSize = true;
            this.gbMedDisposition.Controls.Add(this.pnlPromptMedDispOnMedDisc);
            this.gbMedDisposition.Controls.Add(this.pnlMedDisposition);
            this.gbMedDisposition.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbMedDisposition.Location = new System.Drawing.Point(0, 0);
            this.gbMedDisposition.Name = "gbMedDisposition";
            this.gbMedDisposition.Size = new System.Drawing.Size(394, 108);
            this.gbMedDisposition.TabIndex = 0;
            this.gbMedDisposition.TabStop = false;
            this.gbMedDisposition.Text = " $(Med Disposition) ";
            // 
            // pnlMedDisposition
            // 
            this.pnlMedDisposition.Controls.Add(this.chkCustomizeMedDisposition);
            this.pnlMedDisposition.Controls.Add(this.udShowingPastDCMedsDaysCount);
            this.pnlMedDisposition.Controls.Add(this.lblShowingPastDCMeds);
            this.pnlMedDisposition.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMedDisposition.Location = new System.Drawing.Point(3, 16);
            this.pnlMedDisposition.Name = "pnlMedDisposition";
            this.pnlMedDisposition.Size = new System.Drawing.Size(388, 49);
            this.pnlMedDisposition.TabIndex = 7;
            // 
            // chkCustomizeMedDisposition
            // 
            this.chkCustomizeMedDisposition.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkCustomizeMedDisposition.ForeColor = System.Drawing.Color.Black;
            this.chkCustomizeMedDisposition.Location = new System.Drawing.Point(10, 2);
            this.chkCustomizeMedDisposition.Name = "chkCustomizeMedDisposition";
            // 
            // 
            // 
            this.chkCustomizeMedDisposition.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 2, 100, 18);
            this.chkCustomizeMedDisposition.RootElement.StretchHorizontally = true;
            this.chkCustomizeMedDisposition.RootElement.StretchVertically = true;
            this.chkCustomizeMedDisposition.Size = new System.Drawing.Size(187, 18);
            this.chkCustomizeMedDisposition.TabIndex = 0;
            this.chkCustomizeMedDisposition.Text = "Customise medication disposal:";
            this.chkCustomizeMedDisposition.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkCustomizeMedDisposition_ToggleStateChanged);
            // 
            // udShowingPastDCMedsDaysCount
            // 
            this.udShowingPastDCMedsDaysCount.Enabled = false;
            this.udShowingPastDCMedsDaysCount.Location = new System.Drawing.Point(210, 26);
            this.udShowingPastDCMedsDaysCount.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.udShowingPastDCMedsDaysCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udShowingPastDCMedsDaysCount.Name = "udShowingPastDCMedsDaysCount";
            this.udShowingPastDCMedsDaysCount.Size = new System.Drawing.Size(42, 20);
            this.udShowingPastDCMedsDaysCount.TabIndex = 1;
            this.udShowingPastDCMedsDaysCount.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // lblShowingPastDCMeds
            // 
            this.lblShowingPastDCMeds.AutoSize = true;
            this.lblShowingPastDCMeds.Enabled = false;
            this.lblShowingPastDCMeds.Location = new System.Drawing.Point(26, 28);
            this.lblShowingPastDCMeds.Margin = new System.Windows.Forms.Padding(3);
            this.lblShowingPastDCMeds.Name = "lblShowingPastDCMeds";
            this.lblShowingPastDCMeds.Size = new System.Drawing.Size(257, 13);
            this.lblShowingPastDCMeds.TabIndex = 0;
            this.lblShowingPastDCMeds.Text = "Show orders discontinued in the past                  days";
            // 
            // pnlPromptMedDispOnMedDisc
            // 
            this.pnlPromptMedDispOnMedDisc.Controls.Add(this.chkPromptMedDispOnMedDisc);
            this.pnlPromptMedDispOnMedDisc.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPromptMedDispOnMedDisc.Location = new System.Drawing.Point(3, 65);
            this.pnlPromptMedDispOnMedDisc.Margin = new System.Windows.Forms.Padding(4);
            this.pnlPromptMedDispOnMedDisc.Name = "pnlPromptMedDispOnMedDisc";
            this.pnlPromptMedDispOnMedDisc.Size = new System.Drawing.Size(388, 40);
            this.pnlPromptMedDispOnMedDisc.TabIndex = 12;
            // 
            // chkPromptMedDispOnMedDisc
            // 
            this.chkPromptMedDispOnMedDisc.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkPromptMedDispOnMedDisc.ForeColor = System.Drawing.Color.Black;
            this.chkPromptMedDispOnMedDisc.Location = new System.Drawing.Point(10, 10);
            this.chkPromptMedDispOnMedDisc.Margin = new System.Windows.Forms.Padding(4);
            this.chkPromptMedDispOnMedDisc.Name = "chkPromptMedDispOnMedDisc";
            this.chkPromptMedDispOnMedDisc.Size = new System.Drawing.Size(277, 18);
            this.chkPromptMedDispOnMedDisc.TabIndex = 0;
            this.chkPromptMedDispOnMedDisc.Text = "Prompt for $(Med Disposition) on discontinued orders";
            // 
            // gbShiftChange
            // 
            this.gbShiftChange.AutoSize = true;
            this.gbShiftChange.Controls.Add(this.pnlShowInShiftChangeAfterDischarge);
            this.gbShiftChange.Controls.Add(this.pnlInventoryIncludeDcMeds);
            this.gbShiftChange.Controls.Add(this.pnlInventoryTrackingControls);
            this.gbShiftChange.Controls.Add(this.pnlInventoryOptions);
            this.gbShiftChange.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbShiftChange.Location = new System.Drawing.Point(0, 146);
            this.gbShiftChange.Name = "gbShiftChange";
            this.gbShiftChange.Size = new System.Drawing.Size(444, 368);
            this.gbShiftChange.TabIndex = 0;
            this.gbShiftChange.TabStop = false;
            this.gbShiftChange.Text = "$(Shift Change)";
            // 
            // pnlInventoryOptions
            // 
            this.pnlInventoryOptions.Controls.Add(this.chkRequireNoteForQuickAdjust);
            this.pnlInventoryOptions.Controls.Add(this.txtShiftChangeFailedCount);
            this.pnlInventoryOptions.Controls.Add(this._lblHideInventory);
            this.pnlInventoryOptions.Controls.Add(this.lstHideCountRoles);
            this.pnlInventoryOptions.Controls.Add(this._lblShowSystemCount);
            this.pnlInventoryOptions.Controls.Add(this.chkCustomizeShiftChange);
            this.pnlInventoryOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInventoryOptions.Location = new System.Drawing.Point(3, 16);
            this.pnlInventoryOptions.Name = "pnlInventoryOptions";
            this.pnlInventoryOptions.Size = new System.Drawing.Size(438, 164);
            this.pnlInventoryOptions.TabIndex = 4;
            // 
            // chkRequireNoteForQuickAdjust
            // 
            this.chkRequireNoteForQuickAdjust.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkRequireNoteForQuickAdjust.ForeColor = System.Drawing.Color.Black;
            this.chkRequireNoteForQuickAdjust.Location = new System.Drawing.Point(10, 25);
            this.chkRequireNoteForQuickAdjust.Margin = new System.Windows.Forms.Padding(2);
            this.chkRequireNoteForQuickAdjust.Name = "chkRequireNoteForQuickAdjust";
            this.chkRequireNoteForQuickAdjust.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 25, 100, 18);
            this.chkRequireNoteForQuickAdjust.RootElement.StretchHorizontally = true;
            this.chkRequireNoteForQuickAdjust.RootElement.StretchVertically = true;
            this.chkRequireNoteForQuickAdjust.Size = new System.Drawing.Size(182, 15);
            this.chkRequireNoteForQuickAdjust.TabIndex = 2;
            this.chkRequireNoteForQuickAdjust.Text = "Require Note for Quick Adjust";
            // 
            // txtShiftChangeFailedCount
            // 
            this.txtShiftChangeFailedCount.Location = new System.Drawing.Point(291, 2);
            this.txtShiftChangeFailedCount.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.txtShiftChangeFailedCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtShiftChangeFailedCount.Name = "txtShiftChangeFailedCount";
            this.txtShiftChangeFailedCount.Size = new System.Drawing.Size(34, 20);
            this.txtShiftChangeFailedCount.TabIndex = 1;
            this.txtShiftChangeFailedCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtShiftChangeFailedCount.Visible = false;
            // 
            // _lblHideInventory
            // 
            this._lblHideInventory.AutoSize = true;
            this._lblHideInventory.BackColor = System.Drawing.Color.Transparent;
            this._lblHideInventory.Location = new System.Drawing.Point(26, 52);
            this._lblHideInventory.Name = "_lblHideInventory";
            this._lblHideInventory.Size = new System.Drawing.Size(164, 13);
            this._lblHideInventory.TabIndex = 0;
            this._lblHideInventory.Text = "Hide system inventory totals from:";
            this._lblHideInventory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._lblHideInventory.Visible = false;
            // 
            // lstHideCountRoles
            // 
            this.lstHideCountRoles.CheckOnClick = true;
            this.lstHideCountRoles.FormattingEnabled = true;
            this.lstHideCountRoles.Location = new System.Drawing.Point(213, 52);
            this.lstHideCountRoles.Name = "lstHideCountRoles";
            this.lstHideCountRoles.Size = new System.Drawing.Size(194, 94);
            this.lstHideCountRoles.Sorted = true;
            this.lstHideCountRoles.TabIndex = 3;
            this.lstHideCountRoles.Visible = false;
            // 
            // _lblShowSystemCount
            // 
            this._lblShowSystemCount.AutoSize = true;
            this._lblShowSystemCount.Location = new System.Drawing.Point(164, 4);
            this._lblShowSystemCount.Name = "_lblShowSystemCount";
            this._lblShowSystemCount.Size = new System.Drawing.Size(245, 13);
            this._lblShowSystemCount.TabIndex = 0;
            this._lblShowSystemCount.Text = "Show system count after                 failed attempts.";
            this._lblShowSystemCount.Visible = false;
            // 
            // chkCustomizeShiftChange
            // 
            this.chkCustomizeShiftChange.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkCustomizeShiftChange.ForeColor = System.Drawing.Color.Black;
            this.chkCustomizeShiftChange.Location = new System.Drawing.Point(10, 2);
            this.chkCustomizeShiftChange.Name = "chkCustomizeShiftChange";
            // 
            // 
            // 
            this.chkCustomizeShiftChange.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 2, 100, 18);
            this.chkCustomizeShiftChange.RootElement.StretchHorizontally = true;
            this.chkCustomizeShiftChange.RootElement.StretchVertically = true;
            this.chkCustomizeShiftChange.Size = new System.Drawing.Size(172, 18);
            this.chkCustomizeShiftChange.TabIndex = 0;
            this.chkCustomizeShiftChange.Text = "Customize $(Shift Change):";
            this.chkCustomizeShiftChange.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkCustomizeShiftChange_ToggleStateChanged);
            // 
            // pnlInventoryTrackingControls
            // 
            this.pnlInventoryTrackingControls.Controls.Add(this.picAdvShiftChange);
            this.pnlInventoryTrackingControls.Controls.Add(this.chkShiftChangeMode);
            this.pnlInventoryTrackingControls.Controls.Add(this.chkInventoryIncludeAllScope);
            this.pnlInventoryTrackingControls.Controls.Add(this.chkInventoryPromptCtrlOnly);
            this.pnlInventoryTrackingControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInventoryTrackingControls.Location = new System.Drawing.Point(3, 180);
            this.pnlInventoryTrackingControls.Name = "pnlInventoryTrackingControls";
            this.pnlInventoryTrackingControls.Size = new System.Drawing.Size(438, 71);
            this.pnlInventoryTrackingControls.TabIndex = 5;
            // 
            // picAdvShiftChange
            // 
            this.picAdvShiftChange.Image = global::DortaRex.GalsaNex.Properties.Resources.info_small;
            this.picAdvShiftChange.Location = new System.Drawing.Point(160, 50);
            this.picAdvShiftChange.Name = "picAdvShiftChange";
            this.picAdvShiftChange.Size = new System.Drawing.Size(16, 16);
            this.picAdvShiftChange.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAdvShiftChange.TabIndex = 12;
            this.picAdvShiftChange.TabStop = false;
            // 
            // chkShiftChangeMode
            // 
            this.chkShiftChangeMode.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkShiftChangeMode.Location = new System.Drawing.Point(10, 50);
            this.chkShiftChangeMode.Name = "chkShiftChangeMode";
            // 
            // 
            // 
            this.chkShiftChangeMode.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 50, 100, 18);
            this.chkShiftChangeMode.RootElement.StretchHorizontally = true;
            this.chkShiftChangeMode.RootElement.StretchVertically = true;
            this.chkShiftChangeMode.Size = new System.Drawing.Size(149, 18);
            this.chkShiftChangeMode.TabIndex = 5;
            this.chkShiftChangeMode.Text = "Advanced $(Shift Change)";
            // 
            // chkInventoryIncludeAllScope
            // 
            this.chkInventoryIncludeAllScope.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkInventoryIncludeAllScope.ForeColor = System.Drawing.Color.Black;
            this.chkInventoryIncludeAllScope.Location = new System.Drawing.Point(10, 26);
            this.chkInventoryIncludeAllScope.Name = "chkInventoryIncludeAllScope";
            // 
            // 
            // 
            this.chkInventoryIncludeAllScope.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 26, 100, 18);
            this.chkInventoryIncludeAllScope.RootElement.StretchHorizontally = true;
            this.chkInventoryIncludeAllScope.RootElement.StretchVertically = true;
            this.chkInventoryIncludeAllScope.Size = new System.Drawing.Size(412, 18);
            this.chkInventoryIncludeAllScope.TabIndex = 4;
            this.chkInventoryIncludeAllScope.Text = "By default, track inventory on all medication orders(can override at order level" +
    ")";
            // 
            // chkInventoryPromptCtrlOnly
            // 
            this.chkInventoryPromptCtrlOnly.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkInventoryPromptCtrlOnly.ForeColor = System.Drawing.Color.Black;
            this.chkInventoryPromptCtrlOnly.Location = new System.Drawing.Point(10, 2);
            this.chkInventoryPromptCtrlOnly.Name = "chkInventoryPromptCtrlOnly";
            // 
            // 
            // 
            this.chkInventoryPromptCtrlOnly.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 2, 100, 18);
            this.chkInventoryPromptCtrlOnly.RootElement.StretchHorizontally = true;
            this.chkInventoryPromptCtrlOnly.RootElement.StretchVertically = true;
            this.chkInventoryPromptCtrlOnly.Size = new System.Drawing.Size(406, 18);
            this.chkInventoryPromptCtrlOnly.TabIndex = 3;
            this.chkInventoryPromptCtrlOnly.Text = "Exclude non-Controlled items from $(Shift Change) and Confirmation Prompt";
            // 
            // pnlInventoryIncludeDcMeds
            // 
            this.pnlInventoryIncludeDcMeds.Controls.Add(this.udStopShowingDCMedsDaysCount);
            this.pnlInventoryIncludeDcMeds.Controls.Add(this.chkIncludeDcMeds);
            this.pnlInventoryIncludeDcMeds.Controls.Add(this.chkStopShowingAfter);
            this.pnlInventoryIncludeDcMeds.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInventoryIncludeDcMeds.Location = new System.Drawing.Point(3, 251);
            this.pnlInventoryIncludeDcMeds.Name = "pnlInventoryIncludeDcMeds";
            this.pnlInventoryIncludeDcMeds.Size = new System.Drawing.Size(438, 56);
            this.pnlInventoryIncludeDcMeds.TabIndex = 6;
            // 
            // udStopShowingDCMedsDaysCount
            // 
            this.udStopShowingDCMedsDaysCount.Enabled = false;
            this.udStopShowingDCMedsDaysCount.Location = new System.Drawing.Point(144, 29);
            this.udStopShowingDCMedsDaysCount.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.udStopShowingDCMedsDaysCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udStopShowingDCMedsDaysCount.Name = "udStopShowingDCMedsDaysCount";
            this.udStopShowingDCMedsDaysCount.Size = new System.Drawing.Size(34, 20);
            this.udStopShowingDCMedsDaysCount.TabIndex = 2;
            this.udStopShowingDCMedsDaysCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkIncludeDcMeds
            // 
            this.chkIncludeDcMeds.Location = new System.Drawing.Point(11, 6);
            this.chkIncludeDcMeds.Name = "chkIncludeDcMeds";
            this.chkIncludeDcMeds.Size = new System.Drawing.Size(356, 18);
            this.chkIncludeDcMeds.TabIndex = 0;
            this.chkIncludeDcMeds.Text = "Include DC meds in $(Shift Change) if inventory is greater than zero";
            this.chkIncludeDcMeds.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkIncludeDcMeds_ToggleStateChanged);
            // 
            // chkStopShowingAfter
            // 
            this.chkStopShowingAfter.Enabled = false;
            this.chkStopShowingAfter.Location = new System.Drawing.Point(29, 30);
            this.chkStopShowingAfter.Name = "chkStopShowingAfter";
            this.chkStopShowingAfter.Size = new System.Drawing.Size(330, 18);
            this.chkStopShowingAfter.TabIndex = 1;
            this.chkStopShowingAfter.Text = "Stop showing after              days, regardless of inventory value";
            this.chkStopShowingAfter.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkStopShowingAfter_ToggleStateChanged);
            // 
            // pnlShowInShiftChangeAfterDischarge
            // 
            this.pnlShowInShiftChangeAfterDischarge.Controls.Add(this.lblPostDischarge);
            this.pnlShowInShiftChangeAfterDischarge.Controls.Add(this.lblDaysForDischargedResidents);
            this.pnlShowInShiftChangeAfterDischarge.Controls.Add(this.edtShowDischargedResidentInShiftChangeForDays);
            this.pnlShowInShiftChangeAfterDischarge.Controls.Add(this.lblShowInShiftChangeAfterDischarge);
            this.pnlShowInShiftChangeAfterDischarge.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlShowInShiftChangeAfterDischarge.Location = new System.Drawing.Point(3, 307);
            this.pnlShowInShiftChangeAfterDischarge.Name = "pnlShowInShiftChangeAfterDischarge";
            this.pnlShowInShiftChangeAfterDischarge.Size = new System.Drawing.Size(438, 58);
            this.pnlShowInShiftChangeAfterDischarge.TabIndex = 8;
            // 
            // lblPostDischarge
            // 
            this.lblPostDischarge.AutoSize = true;
            this.lblPostDischarge.Location = new System.Drawing.Point(11, 33);
            this.lblPostDischarge.Name = "lblPostDischarge";
            this.lblPostDischarge.Size = new System.Drawing.Size(76, 13);
            this.lblPostDischarge.TabIndex = 3;
            this.lblPostDischarge.Text = "post discharge";
            // 
            // lblDaysForDischargedResidents
            // 
            this.lblDaysForDischargedResidents.AutoSize = true;
            this.lblDaysForDischargedResidents.Location = new System.Drawing.Point(340, 16);
            this.lblDaysForDischargedResidents.Name = "lblDaysForDischargedResidents";
            this.lblDaysForDischargedResidents.Size = new System.Drawing.Size(29, 13);
            this.lblDaysForDischargedResidents.TabIndex = 2;
            this.lblDaysForDischargedResidents.Text = "days";
            // 
            // edtShowDischargedResidentInShiftChangeForDays
            // 
            this.edtShowDischargedResidentInShiftChangeForDays.Location = new System.Drawing.Point(295, 14);
            this.edtShowDischargedResidentInShiftChangeForDays.Name = "edtShowDischargedResidentInShiftChangeForDays";
            this.edtShowDischargedResidentInShiftChangeForDays.Size = new System.Drawing.Size(38, 20);
            this.edtShowDischargedResidentInShiftChangeForDays.TabIndex = 1;
            // 
            // lblShowInShiftChangeAfterDischarge
            // 
            this.lblShowInShiftChangeAfterDischarge.AutoSize = true;
            this.lblShowInShiftChangeAfterDischarge.Location = new System.Drawing.Point(11, 16);
            this.lblShowInShiftChangeAfterDischarge.Name = "lblShowInShiftChangeAfterDischarge";
            this.lblShowInShiftChangeAfterDischarge.Size = new System.Drawing.Size(279, 13);
            this.lblShowInShiftChangeAfterDischarge.TabIndex = 0;
            this.lblShowInShiftChangeAfterDischarge.Text = "Continue to show discharged residents in $(Shift Change) for";
            // 
            // grpInventoryTracking
            // 
            this.grpInventoryTracking.AutoSize = true;
            this.grpInventoryTracking.Controls.Add(this.pnlShowCurrentStock);
            this.grpInventoryTracking.Controls.Add(this.pnlStockInventory);
            this.grpInventoryTracking.Controls.Add(this.pnlReceiveMedsWhenApproving);
            this.grpInventoryTracking.Controls.Add(this.pnlInventorySignatures);
            this.grpInventoryTracking.Controls.Add(this.lbNotSupport);
            this.grpInventoryTracking.Controls.Add(this.panel1);
            this.grpInventoryTracking.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpInventoryTracking.Location = new System.Drawing.Point(0, 0);
            this.grpInventoryTracking.Name = "grpInventoryTracking";
            this.grpInventoryTracking.Size = new System.Drawing.Size(444, 170);
            this.grpInventoryTracking.Padding = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.grpInventoryTracking.TabIndex = 3;
            this.grpInventoryTracking.TabStop = false;
            this.grpInventoryTracking.Text = "Inventory Tracking";
            // 
            // pnlStockInventory
            // 
            this.pnlStockInventory.Controls.Add(this.chkEnableStockInventory);
            this.pnlStockInventory.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlStockInventory.Location = new System.Drawing.Point(3, 115);
            this.pnlStockInventory.Name = "pnlStockInventory";
            this.pnlStockInventory.Size = new System.Drawing.Size(438, 22);
            this.pnlStockInventory.TabIndex = 6;
            // 
            // chkEnableStockInventory
            // 
            this.chkEnableStockInventory.Location = new System.Drawing.Point(10, 3);
            this.chkEnableStockInventory.Name = "chkEnableStockInventory";
            this.chkEnableStockInventory.Size = new System.Drawing.Size(147, 18);
            this.chkEnableStockInventory.TabIndex = 1;
            this.chkEnableStockInventory.Text = "Enable $(Stock Inventory)";
            // 
            // pnlInventorySignatures
            // 
            this.pnlInventorySignatures.Controls.Add(this.chckbxRequireWitness);
            this.pnlInventorySignatures.Controls.Add(this.rbRequireWitnessForCtlMeds);
            this.pnlInventorySignatures.Controls.Add(this.rbRequireWitnessForAllMeds);
            this.pnlInventorySignatures.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInventorySignatures.Location = new System.Drawing.Point(3, 93);
            this.pnlInventorySignatures.Name = "pnlInventorySignatures";
            this.pnlInventorySignatures.Size = new System.Drawing.Size(438, 62);
            this.pnlInventorySignatures.TabIndex = 2;
            // 
            // chckbxRequireWitness
            // 
            this.chckbxRequireWitness.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chckbxRequireWitness.ForeColor = System.Drawing.Color.Black;
            this.chckbxRequireWitness.Location = new System.Drawing.Point(10, 3);
            this.chckbxRequireWitness.Name = "chckbxRequireWitness";
            this.chckbxRequireWitness.Size = new System.Drawing.Size(333, 18);
            this.chckbxRequireWitness.TabIndex = 2;
            this.chckbxRequireWitness.Text = "Require witness when receiving:";
            this.chckbxRequireWitness.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnRequireWitnessCheckChanged);
            // 
            // rbRequireWitnessForAllMeds
            // 
            this.rbRequireWitnessForAllMeds.AutoSize = true;
            this.rbRequireWitnessForAllMeds.Enabled = false;
            this.rbRequireWitnessForAllMeds.Checked = false;
            this.rbRequireWitnessForAllMeds.Location = new System.Drawing.Point(50, 46);
            this.rbRequireWitnessForAllMeds.Name = "rbRequireWitnessForAllMeds";
            this.rbRequireWitnessForAllMeds.Size = new System.Drawing.Size(64, 17);
            this.rbRequireWitnessForAllMeds.TabIndex = 0;
            this.rbRequireWitnessForAllMeds.TabStop = true;
            this.rbRequireWitnessForAllMeds.Text = "All Meds";
            this.rbRequireWitnessForAllMeds.UseVisualStyleBackColor = true;
            // 
            // rbRequireWitnessForCtlMeds
            // 
            this.rbRequireWitnessForCtlMeds.AutoSize = true;
            this.rbRequireWitnessForCtlMeds.Enabled = false;
            this.rbRequireWitnessForCtlMeds.Checked = false;
            this.rbRequireWitnessForCtlMeds.Location = new System.Drawing.Point(50, 26);
            this.rbRequireWitnessForCtlMeds.Name = "rbRequireWitnessForControlledMeds";
            this.rbRequireWitnessForCtlMeds.Size = new System.Drawing.Size(64, 17);
            this.rbRequireWitnessForCtlMeds.TabIndex = 0;
            this.rbRequireWitnessForCtlMeds.TabStop = true;
            this.rbRequireWitnessForCtlMeds.Text = "Controlled Meds Only";
            this.rbRequireWitnessForCtlMeds.UseVisualStyleBackColor = true;
            // 
            // lbNotSupport
            // 
            this.lbNotSupport.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbNotSupport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbNotSupport.Location = new System.Drawing.Point(3, 56);
            this.lbNotSupport.Name = "lbNotSupport";
            this.lbNotSupport.Size = new System.Drawing.Size(438, 37);
            this.lbNotSupport.TabIndex = 0;
            this.lbNotSupport.Text = "Your $(Facility) does not support this function";
            this.lbNotSupport.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.EmergencySupplyCheckbox);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.rbTurnOn);
            this.panel1.Controls.Add(this.rbTurnOff);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(438, 44);
            this.panel1.TabIndex = 0;
            // 
            // EmergencySupplyCheckbox
            // 
            this.EmergencySupplyCheckbox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.EmergencySupplyCheckbox.ForeColor = System.Drawing.Color.Black;
            this.EmergencySupplyCheckbox.Location = new System.Drawing.Point(10, 22);
            this.EmergencySupplyCheckbox.Name = "EmergencySupplyCheckbox";
            // 
            // 
            // 
            this.EmergencySupplyCheckbox.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 22, 100, 18);
            this.EmergencySupplyCheckbox.RootElement.StretchHorizontally = true;
            this.EmergencySupplyCheckbox.RootElement.StretchVertically = true;
            this.EmergencySupplyCheckbox.Size = new System.Drawing.Size(240, 18);
            this.EmergencySupplyCheckbox.TabIndex = 2;
            this.EmergencySupplyCheckbox.Text = "Track meds taken from emergency supply";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(186, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(221, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "Inventory Tracking is an optional feature.";
            // 
            // rbTurnOn
            // 
            this.rbTurnOn.AutoSize = true;
            this.rbTurnOn.Checked = true;
            this.rbTurnOn.Location = new System.Drawing.Point(11, -1);
            this.rbTurnOn.Name = "rbTurnOn";
            this.rbTurnOn.Size = new System.Drawing.Size(64, 17);
            this.rbTurnOn.TabIndex = 0;
            this.rbTurnOn.TabStop = true;
            this.rbTurnOn.Text = "Turn On";
            this.rbTurnOn.UseVisualStyleBackColor = true;
            this.rbTurnOn.CheckedChanged += new System.EventHandler(this.rbTurnOn_CheckedChanged);
            // 
            // rbTurnOff
            // 
            this.rbTurnOff.AutoSize = true;
            this.rbTurnOff.Location = new System.Drawing.Point(90, -1);
            this.rbTurnOff.Name = "rbTurnOff";
            this.rbTurnOff.Size = new System.Drawing.Size(64, 17);
            this.rbTurnOff.TabIndex = 1;
            this.rbTurnOff.TabStop = true;
            this.rbTurnOff.Text = "Turn Off";
            this.rbTurnOff.UseVisualStyleBackColor = true;
            // 
            // pnlShowCurrentStock
            // 
            this.pnlShowCurrentStock.Controls.Add(this.chkShowCurrentStock);
            this.pnlShowCurrentStock.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlShowCurrentStock.Location = new System.Drawing.Point(3, 115);
            this.pnlShowCurrentStock.Name = "pnlShowCurrentStock";
            this.pnlShowCurrentStock.Size = new System.Drawing.Size(438, 22);
            this.pnlShowCurrentStock.TabIndex = 6;
            // 
            // chkShowCurrentStock
            // 
            this.chkShowCurrentStock.Location = new System.Drawing.Point(10, 3);
            this.chkShowCurrentStock.Name = "chkShowCurrentStock";
            this.chkShowCurrentStock.Size = new System.Drawing.Size(200, 18);
            this.chkShowCurrentStock.TabIndex = 1;
            this.chkShowCurrentStock.Text = "Display the current stock for a medication on its med tile";
            // 
            // pnlReceiveMedsWhenApproving
            // 
            this.pnlReceiveMedsWhenApproving.Controls.Add(this.chkEnableReceiveMedsWhenApproving);
            this.pnlReceiveMedsWhenApproving.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReceiveMedsWhenApproving.Location = new System.Drawing.Point(3, 115);
            this.pnlReceiveMedsWhenApproving.Name = "pnlReceiveMedsWhenApproving";
            this.pnlReceiveMedsWhenApproving.Size = new System.Drawing.Size(438, 22);
            this.pnlReceiveMedsWhenApproving.TabIndex = 6;
            // 
            // chkEnableReceiveMedsWhenApproving
            // 
            this.chkEnableReceiveMedsWhenApproving.Location = new System.Drawing.Point(10, 3);
            this.chkEnableReceiveMedsWhenApproving.Name = "chkEnableReceiveMedsWhenApproving";
            this.chkEnableReceiveMedsWhenApproving.Size = new System.Drawing.Size(200, 18);
            this.chkEnableReceiveMedsWhenApproving.TabIndex = 1;
            this.chkEnableReceiveMedsWhenApproving.Text = "Allow users to receive meds during order approval";
            // 
            // InventoryTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "InventoryTabControl";
            this.Size = new System.Drawing.Size(890, 523);
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            this.tlpGeneral.ResumeLayout(false);
            this.tlpGeneral.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            this.gbMedDisposition.ResumeLayout(false);
            this.pnlMedDisposition.ResumeLayout(false);
            this.pnlMedDisposition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustomizeMedDisposition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udShowingPastDCMedsDaysCount)).EndInit();
            this.pnlPromptMedDispOnMedDisc.ResumeLayout(false);
            this.pnlPromptMedDispOnMedDisc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPromptMedDispOnMedDisc)).EndInit();
            this.gbShiftChange.ResumeLayout(false);
            this.pnlInventoryOptions.ResumeLayout(false);
            this.pnlInventoryOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkRequireNoteForQuickAdjust)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShiftChangeFailedCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustomizeShiftChange)).EndInit();
            this.pnlInventoryTrackingControls.ResumeLayout(false);
            this.pnlInventoryTrackingControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAdvShiftChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShiftChangeMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInventoryIncludeAllScope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInventoryPromptCtrlOnly)).EndInit();
            this.pnlInventoryIncludeDcMeds.ResumeLayout(false);
            this.pnlInventoryIncludeDcMeds.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udStopShowingDCMedsDaysCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeDcMeds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkStopShowingAfter)).EndInit();
            this.pnlShowInShiftChangeAfterDischarge.ResumeLayout(false);
            this.pnlShowInShiftChangeAfterDischarge.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtShowDischargedResidentInShiftChangeForDays)).EndInit();
            this.grpInventoryTracking.ResumeLayout(false);
            this.pnlStockInventory.ResumeLayout(false);
            this.pnlStockInventory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableStockInventory)).EndInit();
            this.pnlInventorySignatures.ResumeLayout(false);
            this.pnlInventorySignatures.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxRequireWitness)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EmergencySupplyCheckbox)).EndInit();
            this.pnlShowCurrentStock.ResumeLayout(false);
            this.pnlShowCurrentStock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowCurrentStock)).EndInit();
            this.pnlReceiveMedsWhenApproving.ResumeLayout(false);
            this.pnlReceiveMedsWhenApproving.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableReceiveMedsWhenApproving)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Designer Generated Code

        /// <summary>
        /// Owns the tooltip and is disposed in Dispose when disposing is true.
        /// </summary>
        private IContainer components;
        private ToolTip ttMain;
        private TableLayoutPanel tlpGeneral;
        private Panel pnlLeft;
        private GroupBox grpInventoryTracking;
        private Panel pnlStockInventory;
        private RadCheckBox chkEnableStockInventory;
        private Panel pnlInventorySignatures;
        private RadCheckBox chckbxRequireWitness;
        private RadioButton rbRequireWitnessForCtlMeds;
        private RadioButton rbRequireWitnessForAllMeds;
        private Label lbNotSupport;
        private Panel panel1;
        private RadCheckBox EmergencySupplyCheckbox;
        private Label label2;
        private RadioButton rbTurnOn;
        private RadioButton rbTurnOff;
        private GroupBox gbShiftChange;
        private Panel pnlShowInShiftChangeAfterDischarge;
        private Label lblPostDischarge;
        private Label lblDaysForDischargedResidents;
        private NumericUpDown edtShowDischargedResidentInShiftChangeForDays;
        private Label lblShowInShiftChangeAfterDischarge;
        private Panel pnlInventoryIncludeDcMeds;
        private NumericUpDown udStopShowingDCMedsDaysCount;
        private RadCheckBox chkIncludeDcMeds;
        private RadCheckBox chkStopShowingAfter;
        private Panel pnlInventoryTrackingControls;
        private PictureBox picAdvShiftChange;
        private RadCheckBox chkShiftChangeMode;
        private RadCheckBox chkInventoryIncludeAllScope;
        private RadCheckBox chkInventoryPromptCtrlOnly;
        private Panel pnlInventoryOptions;
        private RadCheckBox chkRequireNoteForQuickAdjust;
        /// <summary>
        /// A NumericUpDown limited to 1 to 120; its Text is what SaveSettings parses.
        /// </summary>
        private NumericUpDown txtShiftChangeFailedCount;
        private Label _lblHideInventory;
        /// <summary>
        /// Holds RoleInfo items bound in LoadRoles; the checked ones become the hidden roles on
        /// save.
        /// </summary>
        private CheckedListBox lstHideCountRoles;
        private Label _lblShowSystemCount;
        private RadCheckBox chkCustomizeShiftChange;
        private Panel pnlRight;
        private GroupBox gbMedDisposition;
        private Panel pnlPromptMedDispOnMedDisc;
        private RadCheckBox chkPromptMedDispOnMedDisc;
        private Panel pnlMedDisposition;
        private RadCheckBox chkCustomizeMedDisposition;
        private NumericUpDown udShowingPastDCMedsDaysCount;
        private Label lblShowingPastDCMeds;
        private Panel pnlShowCurrentStock;
        private RadCheckBox chkShowCurrentStock;
        private Panel pnlReceiveMedsWhenApproving;
        private RadCheckBox chkEnableReceiveMedsWhenApproving;
    }
}
