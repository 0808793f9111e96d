/*
 * Builds the entry panel for recording one administration result. It shows or hides rows for
 * vitals, amount, duration, purpose, site, interventions and follow-up according to the tags in
 * the result's Properties, and binds those rows to the result. Setting AdminResult moves the
 * PropertyChanged subscription to the new result and rebinds through BindControls, which first
 * clears every binding so no row keeps the previous result's data. The flags computed there are
 * shared state: exception changes, follow-up prompts and reason or amount edits read them later to
 * decide which rows show and whether follow-up is enabled. RegisterTheControls and ResetControls
 * let an outer form map missed mandatory fields to a control to focus and a label to mark, and
 * clear those marks again.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Enums;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using DortaRex.GalsaNex.Objects.Business.Facility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    public class InputPanelForOrders : FlexibleColumnLayout, IPanelExtention
    {
        /// <summary>
        /// Current result. While it is null, BindControls clears the bindings and then returns, so
        /// no row is bound.
        /// </summary>
        private TreatmentAdminResult _adminResult;
        private bool _hasVital;
        private bool _hasAmount;
        private bool _hasGivenUnits;
        private bool _hasScaleAmount;
        private bool _hasIntervention;
        private bool _hasSite;
        private bool _allowReasonAndFollowUp;
        /// <summary>
        /// Set by the DontShowReasonAtStart tag: the purpose row stays hidden until the follow-up
        /// control raises its creation prompt.
        /// </summary>
        private bool _dontShowReasonAtStart;
        /// <summary>
        /// Set by the ReasonIsOptional tag. When it is set, the purpose row stays hidden after the
        /// follow-up prompt as well.
        /// </summary>
        private bool _dontShowReasonLaterToo;
        /// <summary>
        /// ToggleFollowUp reads this to decide whether a reason is required, so it must match the
        /// purpose row's current visibility.
        /// </summary>
        private bool _isPurposeVisible;
        private bool _hasFollowUp;
        /// <summary>
        /// Set by the follow-up creation prompt. UpdateControlVisibility reads it to let a purpose
        /// row that was hidden at start appear.
        /// </summary>
        private bool _hasCreatedFollowUp;
        private bool _exceptionWasSet;
        /// <summary>
        /// Facility read in the constructor. Its RecordDurationADL setting decides, together with
        /// the ADL type, whether the duration row is offered.
        /// </summary>
        private AssistedLivingCenter _alc;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpAmount;
        private DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblAmount;
        private System.Windows.Forms.FlowLayoutPanel flpAmount;
        private Telerik.WinControls.UI.RadTextBox edtAmount;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblScaleAmount;
        private System.Windows.Forms.TableLayoutPanel tlpSite;
        private DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblSite;
        private DortaRex.GalsaNex.Controls.Simple.BodyLocationComboBox ctlBodyLocation;
        private System.Windows.Forms.Label lblLastSite;
        private System.Windows.Forms.TableLayoutPanel tlpFollowUp;
        private DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblFollowUp;
        private System.Windows.Forms.TableLayoutPanel tlpPurpose;
        private DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblPurpose;
        private Telerik.WinControls.UI.RadDropDownList cbReason;
        private System.Windows.Forms.TableLayoutPanel tlpInterventions;
        private DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblInterventions;
        private FollowUpControl ctlFollowUp;
        private DortaRex.GalsaNex.Controls.Simple.InterventionEntry ctlIntervention;
        private System.Windows.Forms.TableLayoutPanel tlpMoreOrLessHelp;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tlpSiteComboAndLabel;
        private InputVitalsWithHistory ctlVitals;
        private System.Windows.Forms.FlowLayoutPanel flpActualTime;
        private Telerik.WinControls.UI.RadDropDownList cbMoreOrLessTime;
        private System.Windows.Forms.Label lblMinutes;

        /// <summary>
        /// Each row is registered with the base layout in display order, with AddBreaker calls
        /// between the groups. Vitals and amount get height callbacks because their heights depend
        /// on their content and on the column width.
        /// </summary>
        public InputPanelForOrders()
        {
            InitializeComponent();

            RegisterCommonCtl(ctlVitals, CalculateAndAdjustHeightForVitals);
            RegisterCommonCtl(tlpAmount, CalculateAndAdjustHeightForAmount);
            AddBreaker(LayoutStyle.ThreeColumn);

            RegisterCommonCtl(tlpPurpose);
            RegisterCommonCtl(tlpMoreOrLessHelp);

            AddBreaker(LayoutStyle.TwoColumn);
            RegisterCommonCtl(tlpSite);
            RegisterCommonCtl(tlpInterventions);
            AddBreaker(LayoutStyle.ThreeColumn);

            RegisterCommonCtl(tlpFollowUp);

            ConvertPanelToFlowLayout();

            IsHiddenFromView = false;

            // In the designer the facility is not read, so _alc stays null there.
            if (IsDesignMode)
                return;

            _alc = EnvironmentInfo.CurrentFacility;
        }

        /// <summary>
        /// Applies the row visibility from the current flags once the panel loads. Before any
        /// result is bound, every flag is false, so the follow-up, purpose, intervention, amount
        /// and site rows are hidden.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            UpdateControlVisibility();
        }

        /// <summary>
        /// Maps each missed-field kind to the control to focus and an action that turns its label
        /// to Warning. IDictionary.Add throws when a key is already present, so this must be called
        /// only once for a given dictionary. The vitals control then adds its own entries.
        /// </summary>
        public void RegisterTheControls(IDictionary<MissedField, KeyValuePair<Control, Action>> typeToControl)
        {
            typeToControl.Add(MissedField.Site, 
                new KeyValuePair<Control, Action>(ctlBodyLocation, () => lblSite.Status = MandatoryFieldLabel.StatusType.Warning));

            typeToControl.Add(MissedField.PRNResult, 
                new KeyValuePair<Control, Action>(ctlFollowUp, () => lblFollowUp.Status = MandatoryFieldLabel.StatusType.Warning));

            typeToControl.Add(MissedField.PRNNonPharm,                 
                new KeyValuePair<Control, Action>(ctlIntervention, () => lblInterventions.Status = MandatoryFieldLabel.StatusType.Warning));

            typeToControl.Add(MissedField.DosesGiven, 
                new KeyValuePair<Control, Action>(edtAmount, () => lblAmount.Status = MandatoryFieldLabel.StatusType.Warning));

            typeToControl.Add(MissedField.Reason,                 
                new KeyValuePair<Control, Action>(cbReason, () => lblPurpose.Status = MandatoryFieldLabel.StatusType.Warning));

            // The duration row has a plain label with no status, so its action only moves focus to
            // the minutes list.
            typeToControl.Add(MissedField.ElapsedMinutes,
                new KeyValuePair<Control, Action>(cbMoreOrLessTime, () => cbMoreOrLessTime.Focus()));

            ctlVitals.RegisterTheControls(typeToControl);
        }

        /// <summary>
        /// Returns every mandatory label to Normal and has the vitals control do the same. The
        /// duration row has no status to reset.
        /// </summary>
        public void ResetControls()
        {
            lblSite.Status = MandatoryFieldLabel.StatusType.Normal;
            lblFollowUp.Status = MandatoryFieldLabel.StatusType.Normal;
            lblInterventions.Status = MandatoryFieldLabel.StatusType.Normal;
            lblPurpose.Status = MandatoryFieldLabel.StatusType.Normal;
            lblAmount.Status = MandatoryFieldLabel.StatusType.Normal;

            ctlVitals.ResetControls();
        }

        public Control GetControl() => this;

        public TreatmentAdminResult AdminResult
        {
            set
            {
                // The old result is unhooked before the swap so its later changes no longer reach
                // this panel. Assigning null still runs BindControls and clears every binding.
                if (_adminResult != null)
                    _adminResult.PropertyChanged -= OnAdminResultPropertyChanged;

                _adminResult = value;

                if (_adminResult != null)
                    _adminResult.PropertyChanged += OnAdminResultPropertyChanged;

                BindControls();
            }
            get => _adminResult;
        }

        public bool ExceptionWasSet
        {
            get => _exceptionWasSet;
            // Forwards the flag to the follow-up control, then recomputes which rows show.
            set
            {
                _exceptionWasSet = value;
                ctlFollowUp.Exception = value;

                UpdateControlVisibility();
            }
        }

        /// <summary>
        /// While an exception is set, every row this method controls is hidden except amount, which
        /// stays when the exception affects inventory. The purpose row needs reasons to be allowed
        /// and either a reason shown from the start or a follow-up already created.
        /// </summary>
        private void UpdateControlVisibility()
        {
            tlpFollowUp.Visible = _allowReasonAndFollowUp && !_exceptionWasSet;
            tlpPurpose.Visible = _allowReasonAndFollowUp && (!_dontShowReasonAtStart || _hasCreatedFollowUp) && !_exceptionWasSet;

            tlpInterventions.Visible = _hasIntervention && !_exceptionWasSet;
            // Exception is read only when _exceptionWasSet is true, because && stops early
            // otherwise.
            tlpAmount.Visible = _hasAmount && (!_exceptionWasSet || _adminResult.Exception.AffectsInventory);
            tlpSite.Visible = _hasSite && !_exceptionWasSet;
        }

        /// <summary>
        /// For each row the same sequence runs: test the tag, set Visible, record the availability
        /// with the same flag for the layout, then add the data bindings.
        /// </summary>
        private void BindControls()
        {
            ClearBindings();

            if (_adminResult == null)
                return;

            ctlFollowUp.AdminResult = _adminResult;

            _hasVital = _adminResult.Properties.Contains(AdminResultTags.HasVitals);
            ctlVitals.Visible = _hasVital;
            RememberControlAvailability(ctlVitals, _hasVital);

            if (_hasVital)
            {
                //The Administration Result has Vital property:
                try
                {
                    // If the result names a vital that does not exist, the error is reported in a
                    // message box and binding continues with the remaining rows.
                    ctlVitals.AdminResult = _adminResult;
                }
                catch (InputVitalsWithHistory.NonExistedVitalException exception)
                {
                    string messageText = $"Can't create the list of vitals for the '{_adminResult.Title}'.\n" +
                        $"The Vital with the name '{exception.VitalName}' doesn't exist.";

                    MessageBoxOK.ShowMessageBox("Error", messageText, this.ParentForm);
                }
            }

            _hasAmount = _adminResult.Properties.Contains(AdminResultTags.HasAmount);
            tlpAmount.Visible = _hasAmount;
            RememberControlAvailability(tlpAmount, _hasAmount);

            // Binds the box's Text to DosesGiven. DataBindings.Add throws when a property is
            // already bound, which is why ClearBindings must run before each rebind.
            if (_hasAmount)
                edtAmount.DataBindings.Add("Text", _adminResult, "DosesGiven");

            _hasGivenUnits = _adminResult.Properties.Contains(AdminResultTags.HasGivenUnits);
            lblUnit.Visible = _hasGivenUnits;

            if (_hasGivenUnits)
                lblUnit.DataBindings.Add("Text", _adminResult, "GiveUnits");

            _hasScaleAmount = _adminResult.Properties.Contains(AdminResultTags.HasScaleAmount);
            lblScaleAmount.Visible = _hasScaleAmount;

            if (_hasScaleAmount)
            {
                // The scale label shows only when the text is not blank. A result that is not a
                // MedTreatmentResult yields an empty string, so the label is hidden.
                lblScaleAmount.Visible = _hasScaleAmount && !string.IsNullOrWhiteSpace((_adminResult as MedTreatmentResult)?.ScaleAmmount ?? string.Empty);
                lblScaleAmount.Text = (_adminResult as MedTreatmentResult)?.ScaleAmmount ?? string.Empty;
            }
                
            _hasIntervention = _adminResult.Properties.Contains(AdminResultTags.HasIntervention);
            tlpInterventions.Visible = _hasIntervention;
            RememberControlAvailability(tlpInterventions, _hasIntervention);

            _hasSite = _adminResult.Properties.Contains(AdminResultTags.HasBodyLocation);
            tlpSite.Visible = _hasSite;
            RememberControlAvailability(tlpSite, _hasSite);

            if (_hasSite)
            {
                // The Format handler turns the stored last-site code into a readable "Last:"
                // caption. It does not change the stored value.
                var binding = new Binding("Text", _adminResult, nameof(_adminResult.LastBodyLocationCode));
                binding.Format += SiteBinding_Format;

                lblLastSite.DataBindings.Add(binding);

                ctlBodyLocation.LastSelectedCode = _adminResult.LastBodyLocationCode;
                ctlBodyLocation.Reset(_adminResult.SiteRotationPattern);
            }

            _allowReasonAndFollowUp = _adminResult.Properties.Contains(AdminResultTags.AllowReasonAndFollowUp);
            _dontShowReasonAtStart = _adminResult.Properties.Contains(AdminResultTags.DontShowReasonAtStart);
            _dontShowReasonLaterToo = _adminResult.Properties.Contains(AdminResultTags.ReasonIsOptional);

            // Starting visibility of the purpose row. CtlFollowUp_PromtFollowUpCreation can change
            // it later.
            _isPurposeVisible = _allowReasonAndFollowUp && !_dontShowReasonAtStart;
            tlpPurpose.Visible = _isPurposeVisible;
            RememberControlAvailability(tlpPurpose, _isPurposeVisible);

            // Subscribed only when the reason is hidden at start. ClearBindings removes the
            // handler, so repeated rebinds do not add it more than once.
            if (_dontShowReasonAtStart)
                ctlFollowUp.PromtFollowUpCreation += CtlFollowUp_PromtFollowUpCreation;

            if (_allowReasonAndFollowUp)
            {
                cbReason.DisplayMember = "ReasonCode";
                cbReason.FormattingEnabled = true;
                cbReason.DataSource = DataCache.GetPRNReasons(ControlsCommon.ALC);
                // Index -1 leaves no reason preselected before the binding to ReasonGiven supplies
                // the text.
                cbReason.SelectedIndex = -1;

                cbReason.DataBindings.Add(nameof(TextBox.Text), _adminResult, "ReasonGiven");

                // Sets the starting enabled state of the follow-up control from the freshly bound
                // amount and reason.
                ToggleFollowUp();
            }

            tlpFollowUp.Visible = _allowReasonAndFollowUp;
            RememberControlAvailability(tlpFollowUp, _allowReasonAndFollowUp);

            // The duration row is offered only for ADL-type results in a facility that records ADL
            // duration.
            bool checkTimeVisible = _adminResult.Type.HasFlag(AdminResultTypes.ADL) && _alc.RecordDurationADL;
            tlpMoreOrLessHelp.Visible = checkTimeVisible;
            RememberControlAvailability(tlpMoreOrLessHelp, checkTimeVisible);

            if (checkTimeVisible)
                PrepareAdlTime();
        }

        /// <summary>
        /// Fills the minutes list, starting with a "SELECT" placeholder, and binds its Text to
        /// ElapsedMinutes. The old binding is cleared first so the Add does not collide with it.
        /// Text is set after binding so the placeholder is the starting choice.
        /// </summary>
        private void PrepareAdlTime()
        {
            cbMoreOrLessTime.Items.Clear();
            cbMoreOrLessTime.Items.Add("SELECT");
            cbMoreOrLessTime.Items.Add("0");
            cbMoreOrLessTime.Items.Add("1");
            cbMoreOrLessTime.Items.Add("2");
            cbMoreOrLessTime.Items.Add("3");
            cbMoreOrLessTime.Items.Add("4");
            cbMoreOrLessTime.Items.Add("5");
            cbMoreOrLessTime.Items.Add("10");
            cbMoreOrLessTime.Items.Add("15");
            cbMoreOrLessTime.Items.Add("20");
            cbMoreOrLessTime.Items.Add("25");
            cbMoreOrLessTime.Items.Add("30");
            cbMoreOrLessTime.Items.Add("45");
            cbMoreOrLessTime.Items.Add("60");

            this.cbMoreOrLessTime.DataBindings.Clear();
            this.cbMoreOrLessTime.DataBindings.Add(nameof(ComboBox.Text), this._adminResult, "ElapsedMinutes");
            cbMoreOrLessTime.Text = "SELECT";
        }

        private void cbMoreOrLessTime_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue 48 to 57 are the top-row digit keys 0 to 9. Any other key except Back,
            // Delete and Tab is swallowed.
            if (e.KeyValue < 48 || e.KeyValue > 57)
                if (e.KeyCode != Keys.Back && e.KeyCode != Keys.Delete && e.KeyCode != Keys.Tab)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }

            if (_adminResult.Type.HasFlag(AdminResultTypes.VitalSign) && _hasVital)
            {
                ctlVitals.BringToFront();
                pnlStarter.BringToFront();

                ctlVitals.TabIndex = 0;
                tlpAmount.TabIndex = 1;
            }
        }

        /// <summary>
        /// Looks up the code among the facility's body locations. When a non-blank description is
        /// found, the shown text becomes " Last:" + code + "-" + description; for example, code LA
        /// with description Left arm shows " Last:LA-Left arm". Otherwise the raw code is shown.
        /// </summary>
        private void SiteBinding_Format(object sender, ConvertEventArgs e)
        {
            string value = (string)e.Value;
            var alliedBodyLocations = DataCache.GetBodyLocations(EnvironmentInfo.CurrentFacility);

            BodyLocation bodyLocation = alliedBodyLocations?.FirstOrDefault(x => x.Code == value);

            if (!string.IsNullOrWhiteSpace(bodyLocation?.Description))
                e.Value = " Last:" + value + "-" + bodyLocation.Description;
        }

        /// <summary>
        /// Runs when the follow-up control prompts for creation. It records that a follow-up was
        /// created and shows the purpose row unless an exception is set or the reason is optional.
        /// It then recomputes the follow-up enabled state, since a visible purpose now requires a
        /// reason, and relays the panel because the number of rows changed.
        /// </summary>
        private void CtlFollowUp_PromtFollowUpCreation(object sender, EventArgs e)
        {
            _hasCreatedFollowUp = true;

            _isPurposeVisible = !ExceptionWasSet && !_dontShowReasonLaterToo;
            tlpPurpose.Visible = _isPurposeVisible;
            RememberControlAvailability(tlpPurpose, _isPurposeVisible);

            ToggleFollowUp();

            AdoptLayoutToCurrentWidth();
        }

        /// <summary>
        /// Removes every binding this panel adds and detaches the follow-up control. Removing a
        /// handler that was never added is a no-op in C#, so this is valid on the first bind too.
        /// </summary>
        private void ClearBindings()
        {
            ctlVitals.DataBindings.Clear();

            edtAmount.DataBindings.Clear();
            lblUnit.DataBindings.Clear();
            lblLastSite.DataBindings.Clear();
            ctlBodyLocation.DataBindings.Clear();
            ctlIntervention.DataBindings.Clear();
            cbReason.DataBindings.Clear();

            ctlFollowUp.AdminResult = null;
            ctlFollowUp.PromtFollowUpCreation -= CtlFollowUp_PromtFollowUpCreation;
            cbMoreOrLessTime.DataBindings.Clear();
        }

        private void cbReason_TextChanged(object sender, EventArgs e) => ToggleFollowUp();

        private void edtAmount_TextChanged(object sender, EventArgs e) => ToggleFollowUp();

        /// <summary>
        /// Follow-up is disabled first and enabled only when all required inputs are filled: the
        /// amount when the amount row is bound, and the reason when the purpose row is visible.
        /// Example: amount "1" with the purpose row shown and no reason leaves it disabled.
        /// </summary>
        private void ToggleFollowUp()
        {
            ctlFollowUp.Enabled = false;

            if (_hasAmount && edtAmount.Text.Length == 0)
                return;

            if (_isPurposeVisible && cbReason.Text.Length == 0)
                return;

            ctlFollowUp.Enabled = true;
        }

        private void OnAdminResultPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Ignores notifications from any object other than the current result.
            if (sender != AdminResult)
                return;

            switch (args.PropertyName)
            {
                case nameof(AdminResult.Exception):
                    // A null or dummy exception counts as none: a null Exception gives !(true),
                    // which is false, and IsDummyItem true also gives false.
                    ExceptionWasSet = !(_adminResult.Exception?.IsDummyItem ?? true);
                    return;

                // Refreshes the scale text and shows it in red when ScaleHasError is set. The
                // panel is relaid because the label's wrapped height can change.
                case nameof(MedTreatmentResult.ScaleAmmount):
                    lblScaleAmount.Visible = _hasScaleAmount && !string.IsNullOrWhiteSpace((_adminResult as MedTreatmentResult)?.ScaleAmmount ?? string.Empty);
                    lblScaleAmount.Text = (_adminResult as MedTreatmentResult)?.ScaleAmmount ?? string.Empty;
                    lblScaleAmount.ForeColor = (_adminResult as MedTreatmentResult)?.ScaleHasError ?? false? Color.Red : Color.Black;

                    AdoptLayoutToCurrentWidth();

                    break;
            }
        }

        private void ctlBodyLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selections made while the site row is not in use are not written to the result.
            if (!_hasSite) return;
            _adminResult.BodyLocationCode = ctlBodyLocation.SelectedCode;
        }

        private void ctlIntervention_SelectedInterventionsChanged(object sender, EventArgs e)
        {
            // Selections made while the interventions row is not in use are not written to the
            // result.
            if (!_hasIntervention) return;
            _adminResult.SelectedInterventions = ctlIntervention.SelectedInterventions;
        }

        /// <summary>
        /// Height callback. For any control other than the vitals list it returns the current
        /// height. For the vitals list it applies and returns its OptimalHeight.
        /// </summary>
        private int CalculateAndAdjustHeightForVitals(Control ctl, int newWidth)
        {
            if (ctl != ctlVitals)
                return ctl.Height;

            ctlVitals.Height = ctlVitals.OptimalHeight;

            return ctlVitals.OptimalHeight;
        }

        /// <summary>
        /// Gives the amount row its height for a given width. The base row is 28 px. If the scale
        /// text fits beside the edit box and unit, only extra text lines add height. Otherwise the
        /// text is wrapped to the free width and set under the edit box: the panel's top margin, the
        /// box with its margins, the wrapped height and the label's vertical margin. Example: a
        /// wrapped height of 39 with the designer values gives 3 + 20 + 6 + 39 + 5 = 73.
        /// </summary>
        private int CalculateAndAdjustHeightForAmount(Control ctl, int newWidth)
        {
            if (ctl != tlpAmount)
                return ctl.Height;

            // The row takes its column's width, which the text is wrapped to (Mono's flow layout
            // does not stretch a docked row to its column as .NET's does).
            tlpAmount.Width = newWidth;

            // Right edge, with margin, of whatever stands before the scale text: the edit box, or
            // the unit label when units are shown. With designer values this is 101 + 3 = 104.
            int tmpWidth = edtAmount.Right + edtAmount.Margin.Right;
            if (_hasGivenUnits)
                tmpWidth = lblUnit.Right + lblUnit.Margin.Right;

            if (_hasScaleAmount)
            {
                // Width the scale text may use: the row width less the row padding, the flow
                // panel's left offset, its right margin and its padding. With designer values, 352
                // - 0 - 100 - 0 - 0 = 252.
                int fullLabelWidth = newWidth - tlpAmount.Padding.Horizontal - flpAmount.Left - flpAmount.Margin.Right - flpAmount.Padding.Horizontal;

                var font = new Font(lblScaleAmount.Font.FontFamily, lblScaleAmount.Font.Size, lblScaleAmount.Font.Style);

                var originalSizeOfScaleLabel = TextRenderer.MeasureText(lblScaleAmount.Text, font);
                lblScaleAmount.MaximumSize = new Size(fullLabelWidth, 0);

                // Unwrapped width plus margin plus the space already used must fit the free width.
                // With designer values, 108 + 6 + 104 = 218 < 252, so the text stays beside the
                // box.
                if (originalSizeOfScaleLabel.Width + lblScaleAmount.Margin.Horizontal + tmpWidth < fullLabelWidth)
                {
                    // The height of "A" is one line of this font. Any extra measured height comes
                    // from line breaks in the text and is added to the 28 px row.
                    var reducedLabelSize = TextRenderer.MeasureText("A", font);

                    if (reducedLabelSize.Height >= originalSizeOfScaleLabel.Height)
                        tlpAmount.Height = 28;
                    else
                        tlpAmount.Height = 28 + (originalSizeOfScaleLabel.Height - reducedLabelSize.Height); 
                }
                else
                {
                    // Measures the text wrapped to the free width to get its height as a block
                    // under the edit box.
                    var newLabelSize = TextRenderer.MeasureText(lblScaleAmount.Text, font, new Size(fullLabelWidth, 0), TextFormatFlags.WordBreak);

                    tlpAmount.Height = flpAmount.Margin.Top + edtAmount.Height + edtAmount.Margin.Vertical + newLabelSize.Height + lblScaleAmount.Margin.Vertical;
                }                    
            }
            else
                tlpAmount.Height = 28;

            // A unit too long to stand beside the box (TABLET, CHEWABLE in a narrow column) wraps
            // to its own line under it, the scale text below that: the row takes that line too.
            if (_hasGivenUnits && lblUnit.Top >= edtAmount.Bottom)
                tlpAmount.Height += lblUnit.Margin.Vertical + lblUnit.Height;

            // The returned height is used by the base layout for this row.
            return tlpAmount.Height;
        }

        private void InitializeComponent()
        {
            this.tlpAmount = new System.Windows.Forms.TableLayoutPanel();
            this.lblAmount = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.flpAmount = new System.Windows.Forms.FlowLayoutPanel();
            this.edtAmount = new Telerik.WinControls.UI.RadTextBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblScaleAmount = new System.Windows.Forms.Label();
            this.tlpSite = new System.Windows.Forms.TableLayoutPanel();
            this.lblSite = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.ctlBodyLocation = new DortaRex.GalsaNex.Controls.Simple.BodyLocationComboBox();
            this.tlpSiteComboAndLabel = new System.Windows.Forms.TableLayoutPanel();
            this.lblLastSite = new System.Windows.Forms.Label();
            this.tlpInterventions = new System.Windows.Forms.TableLayoutPanel();
            this.lblInterventions = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.ctlIntervention = new DortaRex.GalsaNex.Controls.Simple.InterventionEntry();
            this.tlpPurpose = new System.Windows.Forms.TableLayoutPanel();
            this.lblPurpose = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.cbReason = new Telerik.WinControls.UI.RadDropDownList();
            this.tlpFollowUp = new System.Windows.Forms.TableLayoutPanel();
            this.lblFollowUp = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.ctlFollowUp = new FollowUpControl();
            this.tlpMoreOrLessHelp = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.ctlVitals = new InputVitalsWithHistory();
            this.flpActualTime = new System.Windows.Forms.FlowLayoutPanel();
            this.cbMoreOrLessTime = new Telerik.WinControls.UI.RadDropDownList();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.pnlForReplacingOnTheFlowLayaout.SuspendLayout();
            this.tlpAmount.SuspendLayout();
            this.flpAmount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtAmount)).BeginInit();
            this.tlpSite.SuspendLayout();
            this.tlpSiteComboAndLabel.SuspendLayout();
            this.tlpInterventions.SuspendLayout();
            this.tlpPurpose.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbReason)).BeginInit();
            this.tlpFollowUp.SuspendLayout();
            this.tlpMoreOrLessHelp.SuspendLayout();
            this.flpActualTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbMoreOrLessTime)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlForReplacingOnTheFlowLayaout
            // 
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.ctlVitals);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpAmount);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpMoreOrLessHelp);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpPurpose);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpSite);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpInterventions);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpFollowUp);
            this.pnlForReplacingOnTheFlowLayaout.Size = new System.Drawing.Size(724, 589);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpFollowUp, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpPurpose, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpInterventions, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpSite, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpMoreOrLessHelp, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpAmount, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.ctlVitals, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.pnlStarter, 0);
            // 
            // tlpAmount
            // 
            this.tlpAmount.ColumnCount = 2;
            this.tlpAmount.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpAmount.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAmount.Controls.Add(this.lblAmount, 0, 0);
            this.tlpAmount.Controls.Add(this.flpAmount, 1, 0);
            this.tlpAmount.Location = new System.Drawing.Point(6, 96);
            this.tlpAmount.Margin = new System.Windows.Forms.Padding(0);
            this.tlpAmount.Name = "tlpAmount";
            this.tlpAmount.RowCount = 1;
            this.tlpAmount.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAmount.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlpAmount.Size = new System.Drawing.Size(352, 70);
            this.tlpAmount.TabIndex = 8;
            // 
            // lblAmount
            // 
            this.lblAmount.AutoSize = true;
            this.lblAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAmount.Location = new System.Drawing.Point(3, 8);
            this.lblAmount.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(94, 62);
            this.lblAmount.TabIndex = 0;
            this.lblAmount.Text = "Amount:";
            this.lblAmount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblAmount.RelatedControl = this.edtAmount;
            this.lblAmount.ShowAsterisk = false;
            this.lblAmount.Status = DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel.StatusType.Normal;
            this.lblAmount.WarningColor = System.Drawing.Color.Red;
            // 
            // flpAmount
            // 
            this.flpAmount.AutoSize = true;
            this.flpAmount.Controls.Add(this.edtAmount);
            this.flpAmount.Controls.Add(this.lblUnit);
            this.flpAmount.Controls.Add(this.lblScaleAmount);
            this.flpAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpAmount.Location = new System.Drawing.Point(100, 3);
            this.flpAmount.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.flpAmount.Name = "flpAmount";
            this.flpAmount.Size = new System.Drawing.Size(252, 67);
            this.flpAmount.TabIndex = 1;
            // 
            // edtAmount
            // 
            this.edtAmount.Location = new System.Drawing.Point(3, 3);
            this.edtAmount.Name = "edtAmount";
            this.edtAmount.Size = new System.Drawing.Size(66, 20);
            this.edtAmount.TabIndex = 0;
            this.edtAmount.TextChanged += new System.EventHandler(this.edtAmount_TextChanged);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(75, 5);
            this.lblUnit.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(26, 13);
            this.lblUnit.TabIndex = 1;
            this.lblUnit.Text = "Unit";
            // 
            // lblScaleAmount
            // 
            this.lblScaleAmount.AutoSize = true;
            this.lblScaleAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblScaleAmount.Location = new System.Drawing.Point(107, 5);
            this.lblScaleAmount.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblScaleAmount.Name = "lblScaleAmount";
            this.lblScaleAmount.Size = new System.Drawing.Size(108, 13);
            this.lblScaleAmount.TabIndex = 2;
            this.lblScaleAmount.Text = "How many to give";
            // 
            // tlpSite
            // 
            this.tlpSite.ColumnCount = 2;
            this.tlpSite.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpSite.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSite.Controls.Add(this.lblSite, 0, 0);
            this.tlpSite.Controls.Add(this.tlpSiteComboAndLabel, 1, 0);
            this.tlpSite.Location = new System.Drawing.Point(6, 293);
            this.tlpSite.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSite.Name = "tlpSite";
            this.tlpSite.RowCount = 1;
            this.tlpSite.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSite.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpSite.Size = new System.Drawing.Size(352, 28);
            this.tlpSite.TabIndex = 9;
            // 
            // lblSite
            // 
            this.lblSite.AutoSize = true;
            this.lblSite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSite.Location = new System.Drawing.Point(3, 0);
            this.lblSite.Name = "lblSite";
            this.lblSite.RelatedControl = this.ctlBodyLocation;
            this.lblSite.ShowAsterisk = false;
            this.lblSite.Size = new System.Drawing.Size(94, 28);
            this.lblSite.Status = DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel.StatusType.Normal;
            this.lblSite.TabIndex = 0;
            this.lblSite.Text = "Site:";
            this.lblSite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSite.WarningColor = System.Drawing.Color.Red;
            // 
            // ctlBodyLocation
            // 
            this.ctlBodyLocation.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlBodyLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctlBodyLocation.DropDownWidth = 200;
            this.ctlBodyLocation.FormattingEnabled = true;
            this.ctlBodyLocation.LastSelectedCode = null;
            this.ctlBodyLocation.Location = new System.Drawing.Point(3, 5);
            this.ctlBodyLocation.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.ctlBodyLocation.MinimumSize = new System.Drawing.Size(40, 0);
            this.ctlBodyLocation.Name = "ctlBodyLocation";
            this.ctlBodyLocation.SelectedCode = null;
            this.ctlBodyLocation.Size = new System.Drawing.Size(120, 21);
            this.ctlBodyLocation.TabIndex = 2;
            this.ctlBodyLocation.SelectedIndexChanged += new System.EventHandler(this.ctlBodyLocation_SelectedIndexChanged);
            // 
            // tlpSiteComboAndLabel
            // 
            this.tlpSiteComboAndLabel.ColumnCount = 2;
            this.tlpSiteComboAndLabel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSiteComboAndLabel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSiteComboAndLabel.Controls.Add(this.ctlBodyLocation, 0, 0);
            this.tlpSiteComboAndLabel.Controls.Add(this.lblLastSite, 1, 0);
            this.tlpSiteComboAndLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSiteComboAndLabel.Location = new System.Drawing.Point(100, 0);
            this.tlpSiteComboAndLabel.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSiteComboAndLabel.Name = "tlpSiteComboAndLabel";
            this.tlpSiteComboAndLabel.RowCount = 1;
            this.tlpSiteComboAndLabel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSiteComboAndLabel.Size = new System.Drawing.Size(252, 28);
            this.tlpSiteComboAndLabel.TabIndex = 1;
            // 
            // lblLastSite
            // 
            this.lblLastSite.AutoEllipsis = true;
            this.lblLastSite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLastSite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblLastSite.Location = new System.Drawing.Point(129, 5);
            this.lblLastSite.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblLastSite.Name = "lblLastSite";
            this.lblLastSite.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblLastSite.Size = new System.Drawing.Size(120, 23);
            this.lblLastSite.TabIndex = 1;
            this.lblLastSite.Text = "Last Site";
            // 
            // tlpInterventions
            // 
            this.tlpInterventions.ColumnCount = 2;
            this.tlpInterventions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpInterventions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInterventions.Controls.Add(this.lblInterventions, 0, 0);
            this.tlpInterventions.Controls.Add(this.ctlIntervention, 1, 0);
            this.tlpInterventions.Location = new System.Drawing.Point(6, 335);
            this.tlpInterventions.Margin = new System.Windows.Forms.Padding(0);
            this.tlpInterventions.Name = "tlpInterventions";
            this.tlpInterventions.RowCount = 1;
            this.tlpInterventions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInterventions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpInterventions.Size = new System.Drawing.Size(352, 28);
            this.tlpInterventions.TabIndex = 10;
            // 
            // lblInterventions
            // 
            this.lblInterventions.AutoSize = true;
            this.lblInterventions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInterventions.Location = new System.Drawing.Point(3, 0);
            this.lblInterventions.Name = "lblInterventions";
            this.lblInterventions.RelatedControl = this.ctlIntervention;
            this.lblInterventions.ShowAsterisk = false;
            this.lblInterventions.Size = new System.Drawing.Size(94, 28);
            this.lblInterventions.Status = DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel.StatusType.Normal;
            this.lblInterventions.TabIndex = 0;
            this.lblInterventions.Text = "Interventions:";
            this.lblInterventions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblInterventions.WarningColor = System.Drawing.Color.Red;
            // 
            // ctlIntervention
            // 
            this.ctlIntervention.BackColor = System.Drawing.Color.DimGray;
            this.ctlIntervention.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlIntervention.EmptyListText = "";
            this.ctlIntervention.Location = new System.Drawing.Point(103, 5);
            this.ctlIntervention.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.ctlIntervention.Name = "ctlIntervention";
            this.ctlIntervention.Padding = new System.Windows.Forms.Padding(1);
            this.ctlIntervention.PreferedControls = DortaRex.GalsaNex.Controls.Simple.Base.MultiSelectEntry.ControlsType.WinForms;
            this.ctlIntervention.Size = new System.Drawing.Size(249, 20);
            this.ctlIntervention.TabIndex = 1;
            this.ctlIntervention.SelectedInterventionsChanged += new System.EventHandler(this.ctlIntervention_SelectedInterventionsChanged);
            // 
            // tlpPurpose
            // 
            this.tlpPurpose.ColumnCount = 2;
            this.tlpPurpose.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpPurpose.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPurpose.Controls.Add(this.lblPurpose, 0, 0);
            this.tlpPurpose.Controls.Add(this.cbReason, 1, 0);
            this.tlpPurpose.Location = new System.Drawing.Point(6, 433);
            this.tlpPurpose.Margin = new System.Windows.Forms.Padding(0);
            this.tlpPurpose.Name = "tlpPurpose";
            this.tlpPurpose.RowCount = 1;
            this.tlpPurpose.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPurpose.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpPurpose.Size = new System.Drawing.Size(352, 28);
            this.tlpPurpose.TabIndex = 11;
            // 
            // lblPurpose
            // 
            this.lblPurpose.AutoSize = true;
            this.lblPurpose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPurpose.Location = new System.Drawing.Point(3, 0);
            this.lblPurpose.Name = "lblPurpose";
            this.lblPurpose.RelatedControl = this.cbReason;
            this.lblPurpose.ShowAsterisk = false;
            this.lblPurpose.Size = new System.Drawing.Size(94, 28);
            this.lblPurpose.Status = DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel.StatusType.Normal;
            this.lblPurpose.TabIndex = 0;
            this.lblPurpose.Text = "Purpose:";
            this.lblPurpose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPurpose.WarningColor = System.Drawing.Color.Red;
            // 
            // cbReason
            // 
            this.cbReason.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbReason.Location = new System.Drawing.Point(103, 6);
            this.cbReason.Margin = new System.Windows.Forms.Padding(3, 6, 0, 3);
            this.cbReason.Name = "cbReason";
            this.cbReason.Size = new System.Drawing.Size(249, 20);
            this.cbReason.TabIndex = 1;
            this.cbReason.Text = "radDropDownList1";
            this.cbReason.TextChanged += new System.EventHandler(this.cbReason_TextChanged);
            // 
            // tlpFollowUp
            // 
            this.tlpFollowUp.ColumnCount = 2;
            this.tlpFollowUp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpFollowUp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFollowUp.Controls.Add(this.lblFollowUp, 0, 0);
            this.tlpFollowUp.Controls.Add(this.ctlFollowUp, 1, 0);
            this.tlpFollowUp.Location = new System.Drawing.Point(6, 482);
            this.tlpFollowUp.Margin = new System.Windows.Forms.Padding(0);
            this.tlpFollowUp.Name = "tlpFollowUp";
            this.tlpFollowUp.RowCount = 1;
            this.tlpFollowUp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFollowUp.Size = new System.Drawing.Size(352, 28);
            this.tlpFollowUp.TabIndex = 12;
            // 
            // lblFollowUp
            // 
            this.lblFollowUp.AutoSize = true;
            this.lblFollowUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFollowUp.Location = new System.Drawing.Point(3, 0);
            this.lblFollowUp.Name = "lblFollowUp";
            this.lblFollowUp.RelatedControl = this.ctlFollowUp;
            this.lblFollowUp.ShowAsterisk = false;
            this.lblFollowUp.Size = new System.Drawing.Size(94, 28);
            this.lblFollowUp.Status = DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel.StatusType.Normal;
            this.lblFollowUp.TabIndex = 0;
            this.lblFollowUp.Text = "Follow-up:";
            this.lblFollowUp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFollowUp.WarningColor = System.Drawing.Color.Red;
            // 
            // ctlFollowUp
            // 
            this.ctlFollowUp.AdminResult = null;
            this.ctlFollowUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlFollowUp.Exception = false;
            this.ctlFollowUp.Location = new System.Drawing.Point(103, 5);
            this.ctlFollowUp.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.ctlFollowUp.Name = "ctlFollowUp";
            this.ctlFollowUp.Size = new System.Drawing.Size(249, 22);
            this.ctlFollowUp.TabIndex = 1;
            // 
            // tlpMoreOrLessHelp
            // 
            this.tlpMoreOrLessHelp.ColumnCount = 2;
            this.tlpMoreOrLessHelp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpMoreOrLessHelp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMoreOrLessHelp.Controls.Add(this.label1, 0, 0);
            this.tlpMoreOrLessHelp.Controls.Add(this.flpActualTime, 1, 0);
            this.tlpMoreOrLessHelp.Location = new System.Drawing.Point(6, 183);
            this.tlpMoreOrLessHelp.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMoreOrLessHelp.Name = "tlpMoreOrLessHelp";
            this.tlpMoreOrLessHelp.RowCount = 1;
            this.tlpMoreOrLessHelp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMoreOrLessHelp.Size = new System.Drawing.Size(352, 28);
            this.tlpMoreOrLessHelp.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 28);
            this.label1.TabIndex = 0;
            this.label1.Text = "Duration:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctlVitals
            // 
            this.ctlVitals.AdminResult = null;
            this.ctlVitals.Location = new System.Drawing.Point(6, 53);
            this.ctlVitals.Margin = new System.Windows.Forms.Padding(0);
            this.ctlVitals.Name = "ctlVitals";
            this.ctlVitals.Size = new System.Drawing.Size(352, 30);
            this.ctlVitals.TabIndex = 14;
            // 
            // flpActualTime
            // 
            this.flpActualTime.Controls.Add(this.cbMoreOrLessTime);
            this.flpActualTime.Controls.Add(this.lblMinutes);
            this.flpActualTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpActualTime.Location = new System.Drawing.Point(100, 0);
            this.flpActualTime.Margin = new System.Windows.Forms.Padding(0);
            this.flpActualTime.Name = "flpActualTime";
            this.flpActualTime.Size = new System.Drawing.Size(252, 28);
            this.flpActualTime.TabIndex = 1;
            // 
            // cbMoreOrLessTime
            // 
            this.cbMoreOrLessTime.AutoSize = false;
            this.cbMoreOrLessTime.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbMoreOrLessTime.Location = new System.Drawing.Point(3, 3);
            this.cbMoreOrLessTime.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.cbMoreOrLessTime.Name = "cbMoreOrLessTime";
            this.cbMoreOrLessTime.Size = new System.Drawing.Size(120, 19);
            this.cbMoreOrLessTime.TabIndex = 2;
            this.cbMoreOrLessTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbMoreOrLessTime_KeyDown);
            // 
            // lblMinutes
            // 
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.Location = new System.Drawing.Point(129, 6);
            this.lblMinutes.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(43, 13);
            this.lblMinutes.TabIndex = 3;
            this.lblMinutes.Text = "minutes";
            // 
            // InputPanelForOrders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "InputPanelForOrders";
            this.Size = new System.Drawing.Size(724, 589);
            this.pnlForReplacingOnTheFlowLayaout.ResumeLayout(false);
            this.tlpAmount.ResumeLayout(false);
            this.tlpAmount.PerformLayout();
            this.flpAmount.ResumeLayout(false);
            this.flpAmount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtAmount)).EndInit();
            this.tlpSite.ResumeLayout(false);
            this.tlpSite.PerformLayout();
            this.tlpSiteComboAndLabel.ResumeLayout(false);
            this.tlpInterventions.ResumeLayout(false);
            this.tlpInterventions.PerformLayout();
            this.tlpPurpose.ResumeLayout(false);
            this.tlpPurpose.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbReason)).EndInit();
            this.tlpFollowUp.ResumeLayout(false);
            this.tlpFollowUp.PerformLayout();
            this.tlpMoreOrLessHelp.ResumeLayout(false);
            this.tlpMoreOrLessHelp.PerformLayout();
            this.flpActualTime.ResumeLayout(false);
            this.flpActualTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbMoreOrLessTime)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Disposes the component container when disposing and it exists, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private class AdlTime
        {
            public AdlTime(short key, string description)
            {
                Key = key;
                Description = description;
            }

            public short Key { get; }
            public string Description { get; }
        }
    }
}
