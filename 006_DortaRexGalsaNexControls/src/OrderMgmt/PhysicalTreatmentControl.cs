/*
 * Edits a PhysicalTreatment order. Assigning Treatment binds the object to
 * PhysicalTreatmentBindingSource, hands it to the review, barcode, date-override and vitals
 * controls, and fills the nullable date pickers, with _loading and RaiseDataChangedEvents held off
 * during setup. Before a save, OnBeforeTreatmentSaved copies picker and checkbox state back onto
 * the treatment. The handler registered in the constructor may also show a suspend dialog when
 * self-administration was turned off. After a save, OnTreatmentSaved reassigns Treatment, which
 * resets the SelfAdminister baseline that SaveSelfAdministered compares against; the checkbox
 * handlers show or hide the inputs that depend on them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using static DortaRex.GalsaNex.Objects.EnvironmentInfo;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business.FuncRoles;

using Resources = DortaRex.GalsaNex.Controls.Properties.Resources;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;

using Telerik.WinControls.UI;
using GalsaNex.Security;
using DortaRex.GalsaNex.Controls.Assessments;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
	public partial class PhysicalTreatmentControl : PatientTreatmentBase
	{
		#region Constructors

		/// <summary>
		/// Holds SelfAdminister as it was when loaded or last saved; SaveSelfAdministered compares
		/// against it to see whether the flag changed.
		/// </summary>
		bool _prevSelfAdministerValue;
		public PhysicalTreatmentControl()
		{
			InitializeComponent();
			performedByControl.Init(FuncRoleType.All, SecurityRight.RecordTreatments, new OrganizationInfoForRoles(SelectedALC));

			// No treatment is assigned yet, so the control starts disabled; the Treatment setter
			// enables it.
			this.Enabled = (Treatment != null);
			// A false result from SaveSelfAdministered, such as a cancelled suspend dialog,
			// cancels the save.
			this.BeforeTreatmentSaved += (sender, args) => { args.Cancel = !SaveSelfAdministered(); };
            chkbxRequireSecondSignature.Visible = ShowSecondSigCheckbox;

            UpdateExtraPanelHeight();

            // The lambdas read Treatment only when they are invoked, so a treatment must be
            // assigned by then. Source passes only for a non-null, non-empty GUID.
            _requiredFieldsValidating[RequiredFieldsForOrder.Diagnosis] = () => !string.IsNullOrWhiteSpace(Treatment.Diagnosis);
            _requiredFieldsValidating[RequiredFieldsForOrder.Prescriber] = () => !string.IsNullOrWhiteSpace(Treatment.PrescriberName);
            _requiredFieldsValidating[RequiredFieldsForOrder.Source] = () => Treatment.SupplierGUID.HasValue && Treatment.SupplierGUID.Value != Guid.Empty;
        }

		/// <summary>
		/// Returns true at once for a new treatment or an unchanged flag. If the flag went from
		/// true to false, it loads suspend info and shows the dialog, and anything but OK returns
		/// false.
		/// </summary>
		private bool SaveSelfAdministered()
		{
			if (Treatment.IsNew)
			{
				return true;
			}

			if (_prevSelfAdministerValue == Treatment.SelfAdminister)
				return true;

			bool saved = true;

			if (!Treatment.SelfAdminister)
			{
				Treatment.LoadSelfAdministerSuspendInfo(Treatment.SelfAdminister);

				using (var supendMedicationDialog = new Controls.Forms.SupendMedicationDialog())
				{
					supendMedicationDialog.SetValues(SuspendMedControl.SuspendMode.Simple, Treatment, Treatment.SelfAdministerSuspendInfo);
					if (supendMedicationDialog.ShowDialog(this.ParentForm) != DialogResult.OK)
					{
						saved = false;
					}
				}
			}

			// This also runs when the flag went from false to true, as long as existing suspend
			// info is savable.
			if (saved && Treatment.SelfAdministerSuspendInfo != null && Treatment.SelfAdministerSuspendInfo.IsSavable)
			{
				Treatment.SelfAdministerSuspendInfo.ApplyEdit();
				// Save returns the saved instance, which replaces the held reference.
				Treatment.SelfAdministerSuspendInfo = Treatment.SelfAdministerSuspendInfo.Save();
			}

			return saved;
		}

		public PhysicalTreatmentControl(PhysicalTreatment treatment)
            : this()
		{
            this.Treatment = treatment;
		}

		protected override void OnTreatmentSaved(Treatment newValue)
		{
			// Reassigning runs the full setter again, which rebinds every control to the saved
			// instance.
			this.Treatment = (PhysicalTreatment)newValue; 
			if (Treatment != null)
				_prevSelfAdministerValue = Treatment.SelfAdminister;
		}

		#endregion

		#region Properties

		protected override Label TitleLabel
		{
			get { return descriptionLabel; }
		}

		protected override Control TitleControl
		{
			get { return descriptionTextBox; }
		}

		public PhysicalTreatment Treatment
		{
			get { return (PhysicalTreatment)this.BaseTreatment; }
			set
			{
				// The finally block resumes layout and clears _loading even if binding throws part
				// way through.
				try
				{
                this.SuspendLayout();
                this.BaseTreatment = value;
				this._loading = true;
				if (this.BaseTreatment != null)
				{
					this.Enabled = true;
					_prevSelfAdministerValue = Treatment.SelfAdminister;

					// Data-change events stay off while binding, wrapper setup and description
					// enabling run, and are turned back on before the visibility steps.
					this.RaiseDataChangedEvents = false;

					// The refill (cycle type) combo box and its label are always hidden for this
					// order type.
					cycleTypeComboBox1.Visible = _lblCycleType.Visible = false;

					PhysicalTreatmentBindingSource.DataSource = Treatment;
					
					TreatmentSchedules = Treatment.TreatmentSchedule;
					// Both pickers share one wrapper, so CardGuidWasChanged updates the cart GUID
					// for both through dtoEndDate.
					dtoStart.ObjectWrapper = dtoEndDate.ObjectWrapper = new Simple.Classes.TreatmentDatesWrapper(Treatment, CartGuid);

					_lblAdminister.Visible = medPassSelectionComboBox1.Visible = SelectedALC.SepTreatments;

					this.reviewOrderControl.SelectedALC = _alc;
					reviewOrderControl.Treatment = Treatment;
					reviewOrderControl.CheckTreatment = this.CheckTreatmentValidToSave;

					// The title stays editable for manual orders, for orders with an empty
					// description, or when IsTitleEditable is set.
					this.SetTextBoxEnabled(this.descriptionTextBox, this.BaseTreatment.IsManual || string.IsNullOrEmpty(this.BaseTreatment.Description) || this.BaseTreatment.IsTitleEditable);
					
					this.RaiseDataChangedEvents = true;

					barcodeListControl1.Treatment = this.BaseTreatment;
					barcodeListControl1.Visible = !this.IsTemplateOrder;
					barcodeListControl1.Enabled = CanEdit;
					dtoEndDate.Enabled = CanEditEndDate;
					dtoStart.Visible = dtoEndDate.Visible = !IsTemplateOrder;
					ctlPrescriberName.Visible = _lblPrescriber.Visible = !IsTemplateOrder;
					this.SetTextBoxEnabled(this.txtEquivalent, this.CanEdit);

					// The third argument is the value used when the stored date is null: today for
					// origin and last prescribed, and one year ahead for expiration.
					this.SetupNullableDateBox(dtOriginDate, Treatment.OriginDate, DateTime.Today);
					this.SetupNullableDateBox(dtExpireDate, Treatment.ExpirationDate, DateTime.Today.AddYears(1));
					this.SetupNullableDateBox(dtLastPrescribed, Treatment.LastPrescribedDate, DateTime.Today);

					// Changing Checked here fires chkLimitAdmin_CheckedChanged, which shows or
					// hides the hours box.
					chkLimitAdmin.Checked = Treatment.MinimumWaitHours != null;
					
					if (EnvironmentInfo.FeatureList.VitalsWithMed)
						vitalDataToCollectControl.VitalsToObject = Treatment;
					vitalDataToCollectControl.ChartingToObject = Treatment;
					chkAlertTime.Checked = Treatment.ShowAlertMinutes != null;
					// Example: ShowAlertMinutes is null and DefaultReminderMinutes is 30, so the
					// box shows "30" while the checkbox stays unchecked and the box disabled.
					this.txtAlertMinutes.Text = (this.BaseTreatment.ShowAlertMinutes ?? SelectedALC.DefaultReminderMinutes).ToString();
					this.ttMain.SetToolTip(picSiteLocation, BodyLocationHelper.GetTooltipFor(Treatment.SiteRotationPattern));

					// Shown when a role restriction exists or the treatment is not
					// self-administered.
					performedByControl.Visible = !string.IsNullOrEmpty(Treatment.RestrictedRoleList) || !Treatment.SelfAdminister;
				}
				else
				{
					this.Clear();
					this.Enabled = false;
				}
				}
				finally
				{
                this.ResumeLayout();

				_loading = false;
				}
			}
		}

		protected override void CardGuidWasChanged()
		{
			// The wrapper stays null until the first treatment is assigned.
			if (this.dtoEndDate.ObjectWrapper != null)
				this.dtoEndDate.ObjectWrapper.CartGuid = CartGuid;
		}

		#endregion

		#region Public Methods

		public void Clear()
		{
			this.PhysicalTreatmentBindingSource.DataSource = null;
		}

		#endregion

		#region Event Handling

		protected override void OnPRNStatusChanged()
		{
			// With PRN splits, the alert controls are hidden. For a PRN treatment, the follow-up
			// checkbox is hidden. Treatment must be non-null here.
			chkAlertTime.Visible = !HasPRNSplits;
			txtAlertMinutes.Visible = !HasPRNSplits;
			lblMinutes.Visible = chkAlertTime.Visible;
			chkRequireFollowUpResult.Visible = !Treatment.PRN;
			SetFolloUpVisibility();
		}

		private void SetFolloUpVisibility()
		{
			// The follow-up time is shown only while the follow-up checkbox is both visible and
			// checked.
			_lblFollowup.Visible = chkRequireFollowUpResult.Visible && chkRequireFollowUpResult.Checked;
			cboFollowUpTime.Visible = _lblFollowup.Visible;
		}

		protected override void OnBeforeTreatmentSaved(ref bool cancel)
		{
			// An unchecked picker stores null.
			Treatment.OriginDate = (dtOriginDate.Checked ? dtOriginDate.Value : (DateTime?)null);
			Treatment.ExpirationDate = (dtExpireDate.Checked ? dtExpireDate.Value : (DateTime?)null);
			Treatment.LastPrescribedDate = (dtLastPrescribed.Checked ? dtLastPrescribed.Value : (DateTime?)null);

			Treatment.ShowAlertMinutes = (chkAlertTime.Checked ? Treatment.ShowAlertMinutes : (int?)null);

			// Non-numeric or empty text in the alert box cancels the save with a warning.
			int alertMinutes = 0;
			// Example: checked with "45" stores 45. Checked with "" or "4.5" cancels the save, but
			// the dates written above remain on the treatment.
			if (chkAlertTime.Checked && !int.TryParse(txtAlertMinutes.Text, out alertMinutes))
			{
				MessageBoxOK.ShowMessageBox("Warning", "Please, enter the reminder minutes as a whole number.", ParentForm, MessageBoxIcon.Warning);
				cancel = true;
				return;
			}
			Treatment.ShowAlertMinutes = (chkAlertTime.Checked ? (int?)alertMinutes : (int?)null);

			// A site pattern is kept only while body location recording is on.
			if (!Treatment.RecordBodyLocation)
				Treatment.SiteRotationPattern = string.Empty;

			if (!chkLimitAdmin.Checked)
				Treatment.MinimumWaitHours = null;

			// The base runs last, so it sees the values written above.
			base.OnBeforeTreatmentSaved(ref cancel);
		}

		/// <summary>
		/// This parameterless overload only raises TreatmentSaved. It is separate from the override
		/// taking the saved Treatment.
		/// </summary>
		protected virtual void OnTreatmentSaved()
		{
			if (this.TreatmentSaved != null)
				this.TreatmentSaved(this, new EventArgs());
		}

		#endregion

        public override void TryRejectOrder()
        {
            reviewOrderControl.TryRejectOrder();
        }

        public override void TryApproveOrder()
        {
            reviewOrderControl.TryApproveOrder();
        }

        #region Event Handling

        private void PhysicalTreatmentBindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
            if (Treatment != null)
            {
                // Save and Cancel are enabled only for a dirty treatment while online.
                SaveEnabled = Treatment.IsDirty && !_offline;
                CancelEnabled = Treatment.IsDirty && !_offline;
            }
            else
            {
                SaveEnabled = false;
                CancelEnabled = false;
            }
        }
        #endregion

		public event EventHandler SupplierChanged;

		private void PatientPhysicalTreatmentControl_Load(object sender, EventArgs e)
		{
		}

		private void OnReviewOrderControlEnableEditMode(object sender, EventArgs e)
		{
		}

		private void OnReviewOrderControlFocusEndDateOverride(object sender, EventArgs e)
		{
			this.dtoEndDate.Focus();
		}

		private void OnReviewOrderControlTreatmentNeedToSave(ref Treatment treat)
		{
			// BaseTreatment is read after Save, so the review control gets whichever instance this
			// control holds once saving finishes.
			this.Save();
			treat = this.BaseTreatment;
		}

        private void OnTreatmentReviewStatusChanged(Treatment treatment)
		{
			OnTreatmentReviewChanged(treatment);
		}

		private void chkAlertTime_CheckedChanged(object sender, EventArgs e)
		{
			txtAlertMinutes.Enabled = chkAlertTime.Checked;
		}

		private void dtNullableDate_ValueChanged(object sender, EventArgs e)
		{
			var dt = (DateTimePicker)sender;
			// Also each picker's MouseUp (and Space, NullableDateBox_KeyUp): Mono's raises no ValueChanged as its tick box is toggled (the native one does).
			// Re-applies the nullable display, using the picker's current value as the fallback.
			SetupNullableDateBox(dt, dt.Checked ? dt.Value : (DateTime?)null, dt.Value);
		}

		private void OnSupplierChanged(object sender, EventArgs e)
		{
			// The selection is copied onto the treatment, and the event raised, only when
			// SupplierChanged has a subscriber.
			if (SupplierChanged != null)
			{
				this.Treatment.SupplierGUID = supplierComboBox1.SelectedGUID;
				SupplierChanged(sender, e);
			}
		}

		private void chkRequireFollowUpResult_CheckedChanged(object sender, EventArgs e)
		{
            SetFolloUpVisibility();
		}

		private void picSiteLocation_Click(object sender, EventArgs e)
		{
			// The stored pattern is parsed into the dialog. Only OK writes it back and refreshes
			// the tooltip, so cancelling leaves the pattern unchanged.
			using (var dlg = new SiteRotationDlg())
			{
				dlg.SelectedSitesLocation = BodyLocationHelper.ParseSitesLocation(Treatment.SiteRotationPattern);
				if (dlg.ShowDialog(this.ParentForm) == DialogResult.OK)
				{
					Treatment.SiteRotationPattern = BodyLocationHelper.ConvertSitesLocation(dlg.SelectedSitesLocation);
	                ttMain.SetToolTip(picSiteLocation, BodyLocationHelper.GetTooltipFor(Treatment.SiteRotationPattern));
	            }
			}
		}

		private void chkRecordBodyLocation_CheckedChanged(object sender, EventArgs e)
		{
            // The site-rotation icon is usable only while body location recording is checked.
            picSiteLocation.Visible = chkRecordBodyLocation.Checked;
		}

        protected override void OnSiteRotationPatternUpdated()
        {
            ttMain.SetToolTip(picSiteLocation, BodyLocationHelper.GetTooltipFor(Treatment.SiteRotationPattern));
        }

		private void chkLimitAdmin_CheckedChanged(object sender, EventArgs e)
		{
			txtMinTime.Visible = _lblHours.Visible = chkLimitAdmin.Checked;
			// Unchecking clears the wait hours immediately, and OnBeforeTreatmentSaved clears them
			// again at save.
			if (!chkLimitAdmin.Checked)
				Treatment.MinimumWaitHours = null;
		}

		private void OnGivenByCheckboxStateChanged(object sender, EventArgs e)
		{
			// Layout is suspended so the left column is laid out once after the visibility change.
			tlpAdvancedLeftColumn.SuspendLayout();

			bool givenByVisible = !ctlGivenBy.IsSelfAdminister;
			performedByControl.Visible = givenByVisible;
			// Every toggle resets the performed-by selection, whether the control is being shown
			// or hidden.
			performedByControl.Checked = false;
			tlpAdvancedLeftColumn.ResumeLayout(true);
		}
	}
}
