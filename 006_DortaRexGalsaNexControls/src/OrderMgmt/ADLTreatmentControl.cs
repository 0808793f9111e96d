/*
 * Edits one ADL treatment through two binding sources: bsADLTreatment carries the treatment's
 * fields and bsADLCategories the category choices. Assigning Treatment wires the review control,
 * date pickers, vitals control and bindings, with RaiseDataChangedEvents off during binding and
 * _loading set until the setter ends. Each CurrentItemChanged from the treatment binding
 * recomputes Save and Cancel enablement. Review-control events call back into Save, end-date focus
 * and review-status handling, while PRN status and the follow-up checkbox together decide whether
 * the follow-up time is shown.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Simple.Classes;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.FuncRoles;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    /// <summary>
    /// Special treatment for ADL type
    /// </summary>
    public partial class ADLTreatmentControl : PatientTreatmentBase
    {
        #region Public Properties

        public ADLTreatment Treatment
        {
            // A direct cast: null passes through, but a non-ADL treatment held by the base would
            // throw InvalidCastException.
            get { return (ADLTreatment) this.BaseTreatment; }
            set
            {
                try
                {
                    // BaseTreatment is assigned first so the Treatment getter used below returns
                    // the new value; the finally clears _loading even for null or if a step
                    // throws.
                    this.BaseTreatment = value;
                    this._loading = true;
                    if (this.BaseTreatment != null)
                    {
                        this.Enabled = true;
                        // prevent from raising data changed record when setting up controls                
                        this.RaiseDataChangedEvents = false;
                        // The review control gets the ALC, the treatment and
                        // CheckTreatmentValidToSave as its validity callback.
                        this.reviewOrderControl.SelectedALC = this._alc;
                        this.reviewOrderControl.Treatment = this.Treatment;
                        this.reviewOrderControl.CheckTreatment = this.CheckTreatmentValidToSave;
                        // Categories are loaded only while the category panel is visible;
                        // otherwise a null source leaves the service combo empty.
                        this.bsADLCategories.DataSource = (this.ShowCategory
                            ? DataCache.GetTemplateCategories(this.SelectedALC,
                                OrderTemplateCategoryGroup.ADL)
                            : null);
                        this.bsADLTreatment.DataSource = this.Treatment;
                        // The error provider reads validation errors from the same binding source
                        // the field controls use.
                        this.errorProvider.DataSource = this.bsADLTreatment;
                        this.TreatmentSchedules = this.Treatment.TreatmentSchedule;
                        // Both pickers share one wrapper instance, so CardGuidWasChanged updating
                        // the end picker's wrapper also updates the start picker's.
                        this.dtoStart.ObjectWrapper = this.dtoEndDate.ObjectWrapper =
                            new TreatmentDatesWrapper(this.Treatment, this.CartGuid);
                        this.RaiseDataChangedEvents = true;

                        this.dtoEndDate.Enabled = this.CanEditEndDate;
                        // Template orders have no dates, so both pickers are hidden.
                        this.dtoStart.Visible = this.dtoEndDate.Visible = !this.IsTemplateOrder;
                        this.vitalDataToCollectControl.VitalsToObject = this.Treatment;
                        this.vitalDataToCollectControl.ChartingToObject = this.Treatment;
                        // The role restriction shows when roles are already restricted or the
                        // treatment is not self-administered; a self-administered treatment with
                        // an empty list hides it.
                        this.performedByControl.Visible =
                            !string.IsNullOrEmpty(this.Treatment.RestrictedRoleList) ||
                            !this.Treatment.SelfAdminister;
                    }
                    else
                    {
                        this.Enabled = false;
                    }
                }
                finally
                {
                    this._loading = false;
                }
            }
        }

        protected override void CardGuidWasChanged()
        {
            // The wrapper stays null until a non-null Treatment has been assigned.
            if (this.dtoEndDate.ObjectWrapper != null)
            {
                this.dtoEndDate.ObjectWrapper.CartGuid = this.CartGuid;
            }
        }

        #endregion

        #region Constructors

        public ADLTreatmentControl()
        {
            this.InitializeComponent();

            // set default for main roles types
            this.performedByControl.Init(FuncRoleType.All, SecurityRight.RecordADLs,
                new OrganizationInfoForRoles(this.SelectedALC));
            this.pnlLayoutTopExtra.Visible = false; // Hide wide extra panel

            // Hide and clear min,max dosage
            this.HideDosageTotally();

            // Fills the duration drop-down once; the KeyDown handler limits typed input to digits.
            this.FillTheAverageTime();
        }

        /// <summary>
        /// Fixed minute choices, from 0 to 5 one by one, then 10 to 30 in steps of five, then 45
        /// and 60.
        /// </summary>
        private void FillTheAverageTime()
        {
            this.tbAveDuraion.Items.Add("0");
            this.tbAveDuraion.Items.Add("1");
            this.tbAveDuraion.Items.Add("2");
            this.tbAveDuraion.Items.Add("3");
            this.tbAveDuraion.Items.Add("4");
            this.tbAveDuraion.Items.Add("5");
            this.tbAveDuraion.Items.Add("10");
            this.tbAveDuraion.Items.Add("15");
            this.tbAveDuraion.Items.Add("20");
            this.tbAveDuraion.Items.Add("25");
            this.tbAveDuraion.Items.Add("30");
            this.tbAveDuraion.Items.Add("45");
            this.tbAveDuraion.Items.Add("60");
        }

        #endregion

        #region Private Events

        private void ADLTreatmentCurrentItemChanged(object sender, EventArgs e)
        {
            if (this.Treatment != null)
            {
                // Save and Cancel share one rule: a dirty treatment, online and editable, enables
                // both; any false term, or no treatment, disables both.
                this.SaveEnabled = this.Treatment.IsDirty && !this._offline && this.CanEdit;
                this.CancelEnabled = this.Treatment.IsDirty && !this._offline && this.CanEdit;
            }
            else
            {
                this.SaveEnabled = false;
                this.CancelEnabled = false;
            }
        }

        #endregion
        
        #region Protected methods

        protected override Label TitleLabel { get { return this.lblDescription; } }
        protected override Control TitleControl { get { return this.tbDescription; } }
        /// <summary>
        /// The offset becomes left padding on the top row, shifting the description label and box
        /// right.
        /// </summary>
        protected override int NameOffset { set { this.tlpTopControls.Padding = new Padding(value, 0, 0, 0);} }
        public bool ShowCategory
        {
            get { return this.pnlCategory.Visible; }
            set { this.pnlCategory.Visible = value; }
        }

        protected override void OnTreatmentSaved(Treatment newValue)
        {
            // set current item to be able to continue without saving/canceling...
            this.Treatment = (ADLTreatment) newValue;
        }

        protected override void OnPRNStatusChanged()
        {
            // PRN treatments hide the follow-up checkbox, and the call below then hides the
            // follow-up label and time too.
            this.chkRequireFollowUpResult.Visible = !Treatment.PRN;
            this.SetFolloUpVisibility();
        }

        private void SetFolloUpVisibility()
        {
            // Follow-up time shows only when the checkbox is both visible and checked; a checked
            // box hidden by PRN still hides it.
            this._lblFollowup.Visible = this.chkRequireFollowUpResult.Visible && this.chkRequireFollowUpResult.Checked;
            this.cboFollowUpTime.Visible = this._lblFollowup.Visible;
        }

        #endregion

        #region Private events

        private void OnReviewOrderControlEnableEditMode(object sender, EventArgs e)
        {
        }

        private void OnReviewOrderControlFocusEndDateOverride(object sender, EventArgs e)
        {
            this.dtoEndDate.Focus();
        }

        private void OnReviewOrderControlTreatmentNeedToSave(ref Treatment treat)
        {
            // This event will happen once cancel event happen. The cancel event will update the current item for control. We should bind current item now.
            // Save the current Treatment. when user try to cancel the end date, the orig End Date will be used. 
            // So we need save the orig end date first.
            this.Save();
            // After Save, the caller's ref argument is replaced with the current base treatment.
            treat = this.BaseTreatment;
        }

        private void OnTreatmentReviewStatusChanged(Treatment treatment)
        {
            this.OnTreatmentReviewChanged(treatment);
        }

        private void chkRequireFollowUpResult_CheckedChanged(object sender, EventArgs e)
        {
            this.SetFolloUpVisibility();
        }

        private void OnGivenByCheckboxStateChanged(object sender, EventArgs e)
        {
            // Layout is suspended so hiding the role control and clearing its checkbox reflow the
            // column only once.
            this.tlpGeneralLeftColumn.SuspendLayout();
            bool isAdminister = this.ctlGivenBy.IsSelfAdminister;
            this.performedByControl.Visible = !isAdminister; //hide "performed role" if it is self administrary or done by home health.
            // The role checkbox is cleared on every toggle, whether the role control is being
            // shown or hidden.
            this.performedByControl.Checked = false;
            this.tlpGeneralLeftColumn.ResumeLayout(true);
        }

        private void tbAveDuraion_KeyDown(object sender, KeyEventArgs e)
        {
            // the keyboard values for 0-9 in string Enum value
            // if the value is not in the range, then cancel 
            if (e.KeyValue < ((int)'0') || e.KeyValue > ((int)'9'))
            {
                // KeyValue must fall within the key codes of '0' to '9' (48 to 57); anything else,
                // Backspace (8) included, is swallowed before reaching the drop-down.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }
        #endregion

    }
}
