/*
 * Records a bowel movement result through a WinForms panel: a prompt row of No, Yes and Skip
 * choices decides whether the detail fields for activity type, witness, consistency, size, time
 * and notes are shown. The constructor hands the detail groups to the flexible column base layout
 * in a fixed order, with breakers between them, before converting to flow layout. Assigning
 * AdminResult resets the result to canceled, hides the details and binds every field two-way to
 * the result, so edits write straight back to it. Each choice handler resets the result, sets its
 * activity, marks the chosen button and re-runs the layout.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Enums;
using DortaRex.GalsaNex.Controls.SpellChecker;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using static DortaRex.GalsaNex.Objects.Business.BowelMovement;
using DortaRex.GalsaNex.Objects.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Properties;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    public class BowelMovementPanel : FlexibleColumnLayout, IPanelExtention
    {
        #region Fields (1)

        /// <summary>
        /// Height kept for the prompt row. AdjustOptimalHeight returns only this value (60) when
        /// there is nothing to record.
        /// </summary>
        private const int MIN_PANEL_HEIGTH = 60;
        /// <summary>
        /// Filled by an `as` cast, so assigning any other BaseAdminResult subtype leaves it null.
        /// </summary>
        private BowelMovementResult _adminResult;

        #endregion Fields

        #region Constructors (1)

        public BowelMovementPanel()
        {
            InitializeComponent();

            // The order of RegisterCommonCtl and AddBreaker calls is the order in which the groups
            // reach the base layout; moving a call moves where that group falls relative to the
            // breakers.
            RegisterCommonCtl(tlpActivityType);
            RegisterCommonCtl(tlpWitness);

            AddBreaker(LayoutStyle.ThreeColumn);

            RegisterCommonCtl(tlpConsistency);
            AddBreaker(LayoutStyle.TwoColumn);

            RegisterCommonCtl(tlpSizeAmount);
            AddBreaker(LayoutStyle.ThreeColumn);

            RegisterCommonCtl(tlpTime);

            RegisterCommonCtl(tlpNotes);

            // tlpMain is docked Top; sending it to the back of the z-order makes it dock first, so
            // the prompt row stays above the flow content.
            ConvertPanelToFlowLayout();
            tlpMain.SendToBack();

            // Drop-down lists get their enum items here, before any AdminResult binding sets
            // SelectedValue on them.
            PrepareControls();

            IsHiddenFromView = false;
        }

        #endregion Constructors

        #region Properties (1)

        /// <summary>
        /// Gets and sets AdminResult assigned to this UserControl
        /// </summary>
        public BaseAdminResult AdminResult
        {
            get { return _adminResult; }
            internal set
            {
                // UpdateControls runs before BindControls, so the result is already reset to
                // canceled when the bindings first copy its values into the controls.
                _adminResult = value as BowelMovementResult;
                UpdateControls();
                BindControls();
            }
        }

        #endregion Properties

        #region Methods (12)

        // Private Methods (10) 

        private void PrepareControls()
        {
            SpellCheckHelper.SetupSpellChecker(txtNotes);

            // Size and consistency get a "--SELECT--" entry for None. The two no-BM activity types
            // set by the No menu items are passed to the activity list separately, and
            // Witness.None is passed the same way for witness.
            ComboBoxHelper.BindEnum(cboSizeAmount, BowelMovement.SizeType.None, "--SELECT--");
            ComboBoxHelper.BindEnum(cboActivityType, ActivityType.InToilet, new List<Enum>() { ActivityType.NoBMInquired, ActivityType.NoBMToileted });
            ComboBoxHelper.BindEnum(cboConsistency, ConsistencyType.None, "--SELECT--");
            ComboBoxHelper.BindEnum(cboWitness, Witness.Witnessed, new List<Enum>() { Witness.None });

            // Gives the No drop-down's inner element the same 4,3,3,3 padding that the designer
            // sets on the Yes and Skip buttons.
            btnNo.DropDownButtonElement.Layout.Children[1].Padding = new Padding(4, 3, 3, 3);
        }

        /// <summary>
        /// Each control's bindings are cleared first because AdminResult can be set again, and
        /// WinForms rejects a second binding to the same control property. OnPropertyChanged pushes
        /// every edit to the result immediately, not only on validation.
        /// </summary>
        private void BindControls()
        {
            txtNotes.DataBindings.Clear();
            txtNotes.DataBindings.Add(new Binding("Text", _adminResult, "Notes", true, DataSourceUpdateMode.OnPropertyChanged));

            cboSizeAmount.DataBindings.Clear();
            cboSizeAmount.DataBindings.Add(new Binding("SelectedValue", _adminResult, "SizeCode", true, DataSourceUpdateMode.OnPropertyChanged));

            cboActivityType.DataBindings.Clear();
            cboActivityType.DataBindings.Add(new Binding("SelectedValue", _adminResult, "ActivityType", true, DataSourceUpdateMode.OnPropertyChanged));

            cboConsistency.DataBindings.Clear();
            cboConsistency.DataBindings.Add(new Binding("SelectedValue", _adminResult, "ConsistencyCode", true, DataSourceUpdateMode.OnPropertyChanged));

            cboWitness.DataBindings.Clear();
            cboWitness.DataBindings.Add(new Binding("SelectedValue", _adminResult, "WitnessCode", true, DataSourceUpdateMode.OnPropertyChanged));

            dtpTime.DataBindings.Clear();
            // MaxDate is set before the binding copies EventDateTime into the picker, so the value
            // is checked against a limit taken now rather than the designer's construction-time
            // DateTime.Now.
            dtpTime.MaxDate = DateTime.Now.RoundUpToHour();
            dtpTime.DataBindings.Add(new Binding("Value", _adminResult, "EventDateTime", true, DataSourceUpdateMode.OnPropertyChanged));
        }

        /// <summary>
        /// Adds three entries, each pairing a missed field with the control it concerns and an
        /// action that turns that field's label to Warning. IDictionary.Add rejects a key that is
        /// already present, so a dictionary can take this panel's entries only once.
        /// </summary>
        public void RegisterTheControls(IDictionary<MissedField, KeyValuePair<Control, Action>> typeToControl)
        {
            typeToControl.Add(MissedField.BM_Size, new KeyValuePair<Control, Action>(cboSizeAmount, () => lblSizeAmount.Status = MandatoryFieldLabel.StatusType.Warning));
            typeToControl.Add(MissedField.BM_Consistency, new KeyValuePair<Control, Action>(cboConsistency, () => lblConsistency.Status = MandatoryFieldLabel.StatusType.Warning));
            typeToControl.Add(MissedField.BM_Prompt, new KeyValuePair<Control, Action>(tlpPromptButtons, () => lblDidResidentHaveBM.Status = MandatoryFieldLabel.StatusType.Warning));
        }

        /// <summary>
        /// Undoes the Warning actions registered above by returning all three labels to Normal.
        /// </summary>
        public void ResetControls()
        {
            lblSizeAmount.Status = MandatoryFieldLabel.StatusType.Normal;
            lblConsistency.Status = MandatoryFieldLabel.StatusType.Normal;
            lblDidResidentHaveBM.Status = MandatoryFieldLabel.StatusType.Normal;
        }

        public Control GetControl()
        {
            return this;
        }

        #region Flow layout

        /// <summary>
        /// Collapses to the prompt row when the result is canceled or either no-BM activity is
        /// chosen. For example, after Inquired-No BM it returns 60 + 0 = 60. Otherwise it returns
        /// 60 plus the base layout's height.
        /// </summary>
        protected override int AdjustOptimalHeight(int optimaHeight)
        {
            return MIN_PANEL_HEIGTH + ((_adminResult.Cancelled || _adminResult.ActivityType == ActivityType.NoBMToileted || _adminResult.ActivityType == ActivityType.NoBMInquired)
                ? 0 : base.AdjustOptimalHeight(optimaHeight));
        }

        #endregion Flow layout

        /// <summary>
        /// hide, adjust visible, add breakers, ""unbreak"" ...
        /// </summary>
        private void UpdateControls()
        {
            // With no result assigned, the null-conditional leaves the label text null.
            lblLastRecordActivity.Text = _adminResult?.PreviousResults.LastActivityString();

            // Skip is shown only when the result is skippable; a null result counts as not
            // skippable.
            this.btnSkip.Visible = _adminResult?.IsSkipable ?? false;

            // Canceled is the starting state: nothing is answered yet. Skip returns the result to
            // this same state.
            _adminResult.Reset(canceled: true);

            HideColumns();
            AdoptLayoutToCurrentWidth();
        }

        /// <summary>
        /// Removes the check image from all five choices, so that after each handler exactly one
        /// choice, plus the No button for a No item, shows as checked.
        /// </summary>
        private void ClearBowelActivityItems()
        {
            btnNo.Image = null;
            btnYes.Image = null;
            btnSkip.Image = null;
            miInquiredNoBM.Image = null;
            miToiletSitNoBM.Image = null;
        }

        private void btnSkip_Click(object sender, EventArgs e)
        {
            ClearBowelActivityItems();
            btnSkip.Image = Resources.smallCheck;
            // Skip resets as initial loading does (not answered yet, so nothing is saved), while the
            // other choices pass canceled: false.
            _adminResult.Reset(canceled: true);
            HideColumns();
            AdoptLayoutToCurrentWidth();
        }

        /// <summary>
        /// Yes is the only choice that shows the detail columns, and it defaults the witness to
        /// Witnessed. AdoptLayoutToCurrentWidth runs after the show or hide so the flow is
        /// recomputed for the new set of visible columns.
        /// </summary>
        private void btnYes_Click(object sender, EventArgs e)
        {
            ClearBowelActivityItems();
            btnYes.Image = Resources.smallCheck;
            _adminResult.Reset(canceled: false);
            _adminResult.WitnessCode = Witness.Witnessed;

            ShowColumns();
            AdoptLayoutToCurrentWidth();
        }

        /// <summary>
        /// The No button and its menu item both get the check, so the closed drop-down still shows
        /// a No answer. ActivityType is set after Reset, so the reset cannot overwrite it.
        /// </summary>
        private void miInquiredNoBM_Click(object sender, EventArgs e)
        {
            ClearBowelActivityItems();
            btnNo.Image = Resources.smallCheck;
            miInquiredNoBM.Image = Resources.smallCheck;
            _adminResult.Reset(canceled: false);
            _adminResult.ActivityType = ActivityType.NoBMInquired;
            HideColumns();
            AdoptLayoutToCurrentWidth();
        }

        /// <summary>
        /// Same flow as Inquired-No BM, but it records NoBMToileted.
        /// </summary>
        private void miToiletSitNoBM_Click(object sender, EventArgs e)
        {
            ClearBowelActivityItems();
            btnNo.Image = Resources.smallCheck;
            miToiletSitNoBM.Image = Resources.smallCheck;
            _adminResult.Reset(canceled: false);
            _adminResult.ActivityType = ActivityType.NoBMToileted;
            HideColumns();
            AdoptLayoutToCurrentWidth();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblConsistency = new MandatoryFieldLabel();
            this.lblSizeAmount = new MandatoryFieldLabel();
            this.lblActivityType = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblNotes = new System.Windows.Forms.Label();
            this.cboSizeAmount = new Telerik.WinControls.UI.RadDropDownList();
            this.cboActivityType = new Telerik.WinControls.UI.RadDropDownList();
            this.cboConsistency = new Telerik.WinControls.UI.RadDropDownList();
            this.txtNotes = new Telerik.WinControls.UI.RadTextBox();
            this.dtpTime = new Simple.DateTimePickerWithBounds();
            this.lblWitness = new System.Windows.Forms.Label();
            this.tlpActivityType = new System.Windows.Forms.TableLayoutPanel();
            this.tlpTime = new System.Windows.Forms.TableLayoutPanel();
            this.tlpWitness = new System.Windows.Forms.TableLayoutPanel();
            this.cboWitness = new Telerik.WinControls.UI.RadDropDownList();
            this.tlpConsistency = new System.Windows.Forms.TableLayoutPanel();
            this.tlpSizeAmount = new System.Windows.Forms.TableLayoutPanel();
            this.tlpNotes = new System.Windows.Forms.TableLayoutPanel();
            this.pnlForReplacingOnTheFlowLayaout.SuspendLayout();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpPromptButtons = new System.Windows.Forms.TableLayoutPanel();
            this.lblLastRecordActivity = new System.Windows.Forms.Label();
            this.lblDidResidentHaveBM = new MandatoryFieldLabel();
            this.lblLastRecord = new System.Windows.Forms.Label();
            this.btnYes = new Telerik.WinControls.UI.RadButton();
            this.btnSkip = new Telerik.WinControls.UI.RadButton();
            this.btnNo = new Telerik.WinControls.UI.RadDropDownButton();
            this.miInquiredNoBM = new Telerik.WinControls.UI.RadMenuItem();
            this.miToiletSitNoBM = new Telerik.WinControls.UI.RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.cboSizeAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboActivityType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboConsistency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSkip)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.tlpPromptButtons.SuspendLayout();
            this.tlpActivityType.SuspendLayout();
            this.tlpTime.SuspendLayout();
            this.tlpWitness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboWitness)).BeginInit();
            this.tlpConsistency.SuspendLayout();
            this.tlpSizeAmount.SuspendLayout();
            this.tlpNotes.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlForReplacingOnTheFlowLayaout
            // 
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpActivityType);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpSizeAmount);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpTime);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpWitness);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpConsistency);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpNotes);
            this.pnlForReplacingOnTheFlowLayaout.Size = new System.Drawing.Size(724, 589);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpNotes, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpConsistency, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpWitness, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpTime, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpSizeAmount, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpActivityType, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.pnlStarter, 0);
            // 
            // lblConsistency
            // 
            this.lblConsistency.AutoSize = true;
            this.lblConsistency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConsistency.Location = new System.Drawing.Point(3, 0);
            this.lblConsistency.Name = "lblConsistency";
            this.lblConsistency.Size = new System.Drawing.Size(74, 30);
            this.lblConsistency.TabIndex = 0;
            this.lblConsistency.Text = "Consistency:";
            this.lblConsistency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblConsistency.RelatedControl = this.cboConsistency;
            // 
            // lblSizeAmount
            // 
            this.lblSizeAmount.AutoSize = true;
            this.lblSizeAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSizeAmount.Location = new System.Drawing.Point(3, 0);
            this.lblSizeAmount.Name = "lblSizeAmount";
            this.lblSizeAmount.Size = new System.Drawing.Size(74, 30);
            this.lblSizeAmount.TabIndex = 0;
            this.lblSizeAmount.Text = "Size/Amount:";
            this.lblSizeAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSizeAmount.RelatedControl = this.cboSizeAmount;
            // 
            // lblActivityType
            // 
            this.lblActivityType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblActivityType.Location = new System.Drawing.Point(3, 0);
            this.lblActivityType.Name = "lblActivityType";
            this.lblActivityType.Size = new System.Drawing.Size(74, 30);
            this.lblActivityType.TabIndex = 0;
            this.lblActivityType.Text = "Activity Type:";
            this.lblActivityType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTime.Location = new System.Drawing.Point(3, 0);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(74, 30);
            this.lblTime.TabIndex = 1;
            this.lblTime.Text = "Time:";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNotes.Location = new System.Drawing.Point(3, 0);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(74, 20);
            this.lblNotes.TabIndex = 0;
            this.lblNotes.Text = "Note:";
            this.lblNotes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboSizeAmount
            // 
            this.cboSizeAmount.BackColor = System.Drawing.Color.White;
            this.cboSizeAmount.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cboSizeAmount.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
            this.cboSizeAmount.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboSizeAmount.Location = new System.Drawing.Point(83, 19);
            this.cboSizeAmount.Name = "cboSizeAmount";
            this.cboSizeAmount.Size = new System.Drawing.Size(12, 8);
            this.cboSizeAmount.TabIndex = 0;
            // 
            // cboActivityType
            // 
            this.cboActivityType.BackColor = System.Drawing.Color.White;
            this.cboActivityType.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cboActivityType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
            this.cboActivityType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboActivityType.Location = new System.Drawing.Point(83, 19);
            this.cboActivityType.Name = "cboActivityType";
            this.cboActivityType.Size = new System.Drawing.Size(12, 8);
            this.cboActivityType.TabIndex = 0;
            // 
            // cboConsistency
            // 
            this.cboConsistency.BackColor = System.Drawing.Color.White;
            this.cboConsistency.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cboConsistency.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
            this.cboConsistency.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboConsistency.Location = new System.Drawing.Point(83, 19);
            this.cboConsistency.Name = "cboConsistency";
            this.cboConsistency.Size = new System.Drawing.Size(12, 8);
            this.cboConsistency.TabIndex = 0;
            // 
            // txtNotes
            // 
            this.txtNotes.AcceptsReturn = true;
            this.txtNotes.AcceptsTab = true;
            this.txtNotes.AutoScroll = true;
            this.txtNotes.AutoSize = false;
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes.Location = new System.Drawing.Point(83, 3);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.tlpNotes.SetRowSpan(this.txtNotes, 2);
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(102, 54);
            this.txtNotes.TabIndex = 2;
            // 
            // dtpTime
            // 
            this.dtpTime.CustomFormat = "g";
            this.dtpTime.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpTime.Location = new System.Drawing.Point(83, 19);
            this.dtpTime.MaxDate = System.DateTime.Now;
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.Size = new System.Drawing.Size(12, 8);
            this.dtpTime.TabIndex = 1;
            this.dtpTime.TabStop = false;
            // 
            // lblWitness
            // 
            this.lblWitness.AutoSize = true;
            this.lblWitness.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWitness.Location = new System.Drawing.Point(3, 0);
            this.lblWitness.Name = "lblWitness";
            this.lblWitness.Size = new System.Drawing.Size(74, 30);
            this.lblWitness.TabIndex = 0;
            this.lblWitness.Text = "Witness:";
            this.lblWitness.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tlpActivityType
            // 
            this.tlpActivityType.ColumnCount = 2;
            this.tlpActivityType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpActivityType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpActivityType.Controls.Add(this.lblActivityType, 0, 0);
            this.tlpActivityType.Controls.Add(this.cboActivityType, 1, 0);
            this.tlpActivityType.Location = new System.Drawing.Point(80, 26);
            this.tlpActivityType.Margin = new System.Windows.Forms.Padding(0);
            this.tlpActivityType.Name = "tlpActivityType";
            this.tlpActivityType.RowCount = 1;
            this.tlpActivityType.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpActivityType.Size = new System.Drawing.Size(255, 30);
            this.tlpActivityType.TabIndex = 0;
            // 
            // tlpTime
            // 
            this.tlpTime.ColumnCount = 2;
            this.tlpTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTime.Controls.Add(this.lblTime, 0, 0);
            this.tlpTime.Controls.Add(this.dtpTime, 1, 0);
            this.tlpTime.Location = new System.Drawing.Point(80, 143);
            this.tlpTime.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTime.Name = "tlpTime";
            this.tlpTime.RowCount = 1;
            this.tlpTime.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTime.Size = new System.Drawing.Size(255, 30);
            this.tlpTime.TabIndex = 1;
            // 
            // tlpWitness
            // 
            this.tlpWitness.ColumnCount = 2;
            this.tlpWitness.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpWitness.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpWitness.Controls.Add(this.lblWitness, 0, 0);
            this.tlpWitness.Controls.Add(this.cboWitness, 1, 0);
            this.tlpWitness.Location = new System.Drawing.Point(80, 235);
            this.tlpWitness.Margin = new System.Windows.Forms.Padding(0);
            this.tlpWitness.Name = "tlpWitness";
            this.tlpWitness.RowCount = 1;
            this.tlpWitness.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpWitness.Size = new System.Drawing.Size(255, 30);
            this.tlpWitness.TabIndex = 1;
            // 
            // cboWitness
            // 
            this.cboWitness.BackColor = System.Drawing.Color.White;
            this.cboWitness.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cboWitness.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
            this.cboWitness.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboWitness.Location = new System.Drawing.Point(83, 19);
            this.cboWitness.Name = "cboWitness";
            this.cboWitness.Size = new System.Drawing.Size(12, 8);
            this.cboWitness.TabIndex = 0;
            // 
            // tlpConsistency
            // 
            this.tlpConsistency.ColumnCount = 2;
            this.tlpConsistency.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpConsistency.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpConsistency.Controls.Add(this.lblConsistency, 0, 0);
            this.tlpConsistency.Controls.Add(this.cboConsistency, 1, 0);
            this.tlpConsistency.Location = new System.Drawing.Point(80, 351);
            this.tlpConsistency.Margin = new System.Windows.Forms.Padding(0);
            this.tlpConsistency.Name = "tlpConsistency";
            this.tlpConsistency.RowCount = 1;
            this.tlpConsistency.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpConsistency.Size = new System.Drawing.Size(255, 30);
            this.tlpConsistency.TabIndex = 1;
            // 
            // tlpSizeAmount
            // 
            this.tlpSizeAmount.ColumnCount = 2;
            this.tlpSizeAmount.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpSizeAmount.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSizeAmount.Controls.Add(this.lblSizeAmount, 0, 0);
            this.tlpSizeAmount.Controls.Add(this.cboSizeAmount, 1, 0);
            this.tlpSizeAmount.Location = new System.Drawing.Point(80, 62);
            this.tlpSizeAmount.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSizeAmount.Name = "tlpSizeAmount";
            this.tlpSizeAmount.RowCount = 1;
            this.tlpSizeAmount.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSizeAmount.Size = new System.Drawing.Size(255, 30);
            this.tlpSizeAmount.TabIndex = 1;
            // 
            // tlpNotes
            // 
            this.tlpNotes.ColumnCount = 2;
            this.tlpNotes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpNotes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNotes.Controls.Add(this.lblNotes, 0, 0);
            this.tlpNotes.Controls.Add(this.txtNotes, 1, 0);
            this.tlpNotes.Location = new System.Drawing.Point(80, 406);
            this.tlpNotes.Margin = new System.Windows.Forms.Padding(0);
            this.tlpNotes.Name = "tlpNotes";
            this.tlpNotes.RowCount = 2;
            this.tlpNotes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpNotes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpNotes.Size = new System.Drawing.Size(255, 60);
            this.tlpNotes.TabIndex = 1;
            // 
            // tlpMain
            // 
            this.tlpMain.AutoSize = false;
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());

            this.tlpMain.Controls.Add(this.lblDidResidentHaveBM, 0, 0);
            this.tlpMain.Controls.Add(this.tlpPromptButtons, 1, 0);
            this.tlpMain.Controls.Add(this.lblLastRecord, 0, 1);
            this.tlpMain.Controls.Add(this.lblLastRecordActivity, 1, 1);

            this.tlpMain.Location = new System.Drawing.Point(80, 143);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(100, 60);
            this.tlpMain.TabIndex = 1;

            // 
            // tlpPromptButtons
            // 
            this.tlpPromptButtons.AutoSize = true;
            this.tlpPromptButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPromptButtons.ColumnCount = 4;

            this.tlpPromptButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpPromptButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpPromptButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpPromptButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());

            this.tlpPromptButtons.Controls.Add(this.btnNo, 0, 0);
            this.tlpPromptButtons.Controls.Add(this.btnYes, 1, 0);
            this.tlpPromptButtons.Controls.Add(this.btnSkip, 2, 0);

            this.tlpPromptButtons.Name = "tlpPromptButtons";
            this.tlpPromptButtons.RowCount = 1;
            this.tlpPromptButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPromptButtons.TabIndex = 1;

            // 
            // btnSkip
            // 
            this.btnSkip.Location = new System.Drawing.Point(383, 14);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new System.Drawing.Size(75, 22);
            this.btnSkip.TabIndex = 4;
            this.btnSkip.Text = "Skip";
            this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
            this.btnSkip.Padding = new System.Windows.Forms.Padding(4, 3, 3, 3);
            // 
            // btnYes
            // 
            this.btnYes.Location = new System.Drawing.Point(280, 14);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(75, 22);
            this.btnYes.TabIndex = 3;
            this.btnYes.Text = "Yes...";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            this.btnYes.Padding = new System.Windows.Forms.Padding(4, 3, 3, 3);
            // 
            // btnNo
            // 
            this.btnNo.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.miInquiredNoBM,
            this.miToiletSitNoBM});
            this.btnNo.Location = new System.Drawing.Point(177, 14);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(75, 22);
            this.btnNo.TabIndex = 1;
            this.btnNo.Text = "No";
            // 
            // miInquiredNoBM
            // 
            this.miInquiredNoBM.Name = "miInquiredNoBM";
            this.miInquiredNoBM.Text = "Inquired-No BM";
            this.miInquiredNoBM.Click += new System.EventHandler(this.miInquiredNoBM_Click);
            // 
            // miToiletSitNoBM
            // 
            this.miToiletSitNoBM.Name = "miToiletSitNoBM";
            this.miToiletSitNoBM.Text = "Toilet Sit-No BM";
            this.miToiletSitNoBM.Click += new System.EventHandler(this.miToiletSitNoBM_Click);
            // 
            // lblLastRecord
            // 
            this.lblLastRecord.AutoSize = true;
            this.lblLastRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLastRecord.Location = new System.Drawing.Point(3, 3);
            this.lblLastRecord.Name = "lblLastRecord";
            this.lblLastRecord.Size = new System.Drawing.Size(140, 26);
            this.lblLastRecord.TabIndex = 0;
            this.lblLastRecord.Text = "Last Recorded Activity:";
            this.lblLastRecord.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // lblLastRecordActivity
            // 
            this.lblLastRecordActivity.AutoSize = true;
            this.lblLastRecordActivity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLastRecordActivity.Location = new System.Drawing.Point(3, 3);
            this.lblLastRecordActivity.Name = "lblLastRecordActivity";
            this.lblLastRecordActivity.Size = new System.Drawing.Size(200, 26);
            this.lblLastRecordActivity.TabIndex = 0;
            this.lblLastRecordActivity.Text = "Never";
            this.lblLastRecordActivity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.tlpMain.SetColumnSpan(this.lblLastRecordActivity, 2);

            // 
            // lblDidResidentHaveBM
            // 
            this.lblDidResidentHaveBM.AutoSize = false;
            this.lblDidResidentHaveBM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDidResidentHaveBM.Location = new System.Drawing.Point(45, 19);
            this.lblDidResidentHaveBM.Name = "lblDidResidentHaveBM";
            this.lblDidResidentHaveBM.Size = new System.Drawing.Size(122, 13);
            this.lblDidResidentHaveBM.TabIndex = 2;
            this.lblDidResidentHaveBM.Text = "Did resident have BM?";
            this.lblDidResidentHaveBM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDidResidentHaveBM.RelatedControl = this.tlpPromptButtons;
            // 
            // BowelMovementPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BowelMovementPanel";
            this.Size = new System.Drawing.Size(724, 589);
            this.Controls.Add(this.tlpMain);
            this.pnlForReplacingOnTheFlowLayaout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboSizeAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboActivityType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboConsistency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSkip)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.tlpPromptButtons.ResumeLayout(false);
            this.tlpPromptButtons.PerformLayout();
            this.tlpActivityType.ResumeLayout(false);
            this.tlpActivityType.PerformLayout();
            this.tlpTime.ResumeLayout(false);
            this.tlpTime.PerformLayout();
            this.tlpWitness.ResumeLayout(false);
            this.tlpWitness.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboWitness)).EndInit();
            this.tlpConsistency.ResumeLayout(false);
            this.tlpConsistency.PerformLayout();
            this.tlpSizeAmount.ResumeLayout(false);
            this.tlpSizeAmount.PerformLayout();
            this.tlpNotes.ResumeLayout(false);
            this.tlpNotes.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The components container is disposed only on an explicit dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Methods

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblActivityType;
        private System.Windows.Forms.Label lblWitness;
        private MandatoryFieldLabel lblConsistency;
        private MandatoryFieldLabel lblSizeAmount;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.TableLayoutPanel tlpTime;
        private System.Windows.Forms.TableLayoutPanel tlpActivityType;
        private System.Windows.Forms.TableLayoutPanel tlpWitness;
        private System.Windows.Forms.TableLayoutPanel tlpConsistency;
        private System.Windows.Forms.TableLayoutPanel tlpSizeAmount;
        private System.Windows.Forms.TableLayoutPanel tlpNotes;
        private Telerik.WinControls.UI.RadDropDownList cboSizeAmount;
        private Telerik.WinControls.UI.RadDropDownList cboActivityType;
        private Telerik.WinControls.UI.RadDropDownList cboWitness;
        private Telerik.WinControls.UI.RadDropDownList cboConsistency;
        private Simple.DateTimePickerWithBounds dtpTime;
        private Telerik.WinControls.UI.RadTextBox txtNotes;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lblLastRecord;
        private System.Windows.Forms.Label lblLastRecordActivity;
        private Telerik.WinControls.UI.RadDropDownButton btnNo;
        private Telerik.WinControls.UI.RadMenuItem miInquiredNoBM;
        private Telerik.WinControls.UI.RadMenuItem miToiletSitNoBM;
        private MandatoryFieldLabel lblDidResidentHaveBM;
        private Telerik.WinControls.UI.RadButton btnSkip;
        private Telerik.WinControls.UI.RadButton btnYes;
        private System.Windows.Forms.TableLayoutPanel tlpPromptButtons;
    }
}
