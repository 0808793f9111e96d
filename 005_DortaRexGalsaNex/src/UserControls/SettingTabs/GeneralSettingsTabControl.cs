/*
 * Copies one AssistedLivingCenter's general settings into this tab's controls and writes them back
 * onto the same kind of object. LoadSettings runs first: it fills every control and fetches the
 * shift time slots into _shifts. IsReadyToSave and ValidTimes act as pre-save checks. SaveSettings
 * then copies control state onto the center and saves the shift slots when behavior tracking is
 * enabled. The toggle and click handlers only enable or show the panels that depend on a checkbox
 * or shift-count choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.UserControls.SettingTabs
{
	public partial class GeneralSettingsTabControl : BaseControl
	{
		/// <summary>
		/// Shift slots fetched in LoadSettings and reused by SaveSettings; null when GetShifts
		/// returned nothing.
		/// </summary>
		private MedPassTimeSlots _shifts;
		private IEnumerable<RadioButton> _obfuscationOptions;

		#region Constructor

		public GeneralSettingsTabControl()
		{
			InitializeComponent();

			// Built after InitializeComponent because the radio button fields are null until the
			// designer code creates them.
			_obfuscationOptions = new [] {optObfuscationLevel1, optObfuscationLevel2, optObfuscationLevel3, optObfuscationLevel4};
		}
		#endregion

		#region Load

		/// <summary>
		/// Must run before SaveSettings, because BindShifts creates the three shift slots that
		/// FillShiftList later reads with GetSlot.
		/// </summary>
		public void LoadSettings(AssistedLivingCenter alc)
		{
			// behaviors shift times
			SetEveningVisibility(alc.ShiftsCount);

			// The shifts may be null. BindShifts is then skipped, and so is the shift save in
			// SaveSettings.
			_shifts = MedPassTimeSlots.GetShifts(alc.GetALCGuid(), false);
			if (_shifts != null)
				BindShifts();

			AutoHideScreenCheckbox.IsChecked = alc.AutoHideScreen;
			// The picker's Minimum is 1, so a stored 0 is shown as 1 instead of being assigned
			// below the range.
			AutoHideIntervalNumericUpDown.Value = Math.Max(1, alc.AutoHideIntervalInMin);

			RequirePasswordCheckbox.IsChecked = alc.RequirePasswordWhenUnhiding;

			txtMARPassword.Text = alc.EmergencyMARPassword;

			chkBehaviorsEnabled.IsChecked = alc.BehaviorEnabled;
			chkEnableAssessFlag.IsChecked = alc.EnableAssessmentFlag;

			// The enable box is derived from the password itself: a null or empty stored password
			// loads as unchecked. Setting IsChecked raises ToggleStateChanged when the state
			// changes, which shows or hides the password field.
			chkEnableEmergencyMARs.IsChecked = !string.IsNullOrEmpty(alc.EmergencyMARPassword);

			chckbPasswordsExpire.IsChecked = alc.UsePasswordExpiration;
			udPasswordsExpireDays.Value = alc.PasswordExpirationDays;
			chckbRequireStrongPassword.IsChecked = alc.UseStrongPassword;
			udStrongPasswordLength.Value = alc.StrongPasswordLength;
			udStrongPasswordNonAlphaCount.Value = alc.StrongPasswordNonAlphaCount;

			chkForbidEditingChartNote.Checked = alc.ForbidEditingChartNote;

			// Replaces the designer's midnight-span note with a charge notice only when the
			// current organization is a center and behavior tracking is off.
			if (EnvironmentInfo.CurrentOrganization is AssistedLivingCenter && !alc.BehaviorEnabled)
				txtShiftMessage.Text = "Enabling Behavior Management may incur an additional charge.\r\nPlease contact your pharmacy or GalsaNex Support for more information.";

			checkBoxEnableChartingNotes.IsChecked = alc.ChartingNotesEnabled;
			chkEnableBowelHealthMonitoring.Checked = alc.EnableBowelHealthMonitoring;
			udBowelAlarms.Value = alc.BowelAlertPeriod;

			chkEnableLabMgt.Checked = alc.EnableLabManagement;
			// Exactly the button whose Tag equals the stored level is checked; every other button
			// is explicitly cleared.
			foreach (RadioButton optObfuscationLevel in _obfuscationOptions)
				optObfuscationLevel.Checked = ((ObfuscationLevelType)optObfuscationLevel.Tag == alc.ObfuscationLevel);
			chkEnableWoundMgt.Checked = alc.EnableWoundManagement;
			chkEnableIntakeOutput.Checked = alc.EnableIntakeOutput;

			chkRequireDeviceActivation.Checked = alc.RequireDeviceActivation;

			groupShiftTime.Enabled = EnvironmentInfo.FeatureList.Behavior;
			LoadRequiredFieldsSettings(alc);
		}

		/// <summary>
		/// Tests each flag of the bitmask separately. For example, a stored Allergies|Diet checks
		/// only the Allergies and Diet boxes.
		/// </summary>
		private void LoadRequiredFieldsSettings(AssistedLivingCenter alc)
		{
			RequiredFieldsForPatient requiredPatientFields = alc.RequiredFieldsForPatient;

			chkAllergiesRequired.Checked = (requiredPatientFields & RequiredFieldsForPatient.Allergies) == RequiredFieldsForPatient.Allergies;
			chkDiagnosesRequired.Checked = (requiredPatientFields & RequiredFieldsForPatient.Diagnoses) == RequiredFieldsForPatient.Diagnoses;
			chkDietRequired.Checked = (requiredPatientFields & RequiredFieldsForPatient.Diet) == RequiredFieldsForPatient.Diet;
			chkMedicalRecordNumber.Checked = (requiredPatientFields & RequiredFieldsForPatient.MedicalRecordNumber) == RequiredFieldsForPatient.MedicalRecordNumber;
			chkPrimaryPharmacy.Checked = (requiredPatientFields & RequiredFieldsForPatient.PrimarySupplierGuid) == RequiredFieldsForPatient.PrimarySupplierGuid;
			chkPhysicianRequired.Checked = (requiredPatientFields & RequiredFieldsForPatient.Physician) == RequiredFieldsForPatient.Physician;
			chkCodeStatusRequired.Checked = (requiredPatientFields & RequiredFieldsForPatient.CodeStatus) == RequiredFieldsForPatient.CodeStatus;
		}

		/// <summary>
		/// Hands three groups to featureGUI1 under their feature items, then hides the other groups
		/// directly from the current feature flags.
		/// </summary>
		internal void ApplyFeatureList(FeatureGUI featureGUI1)
		{
			featureGUI1.AddControl(grpEmergencyMAR, FeatureItemEnum.EmergencyMAR);
			featureGUI1.AddControl(groupShiftTime, FeatureItemEnum.Behavior);
			featureGUI1.AddControl(grpChartNotes, FeatureItemEnum.ChartingNotes);

			gbBowelHealth.Visible = !EnvironmentInfo.FeatureList.JalmeBexBranding;
			gbIntakeOutput.Visible =  !EnvironmentInfo.FeatureList.UKOperatingMode;
			grpLabMgt.Visible = !EnvironmentInfo.FeatureList.UKOperatingMode;
			grpWoundMgt.Visible = !EnvironmentInfo.FeatureList.UKOperatingMode;
		}
		#endregion

		/// <summary>
		/// Call before SaveSettings. The device-activation prompt compares the checkbox with alc's
		/// stored value, and SaveSettings overwrites that value.
		/// </summary>
		public bool IsReadyToSave(AssistedLivingCenter alc)
		{
			if (chkEnableEmergencyMARs.IsChecked && string.IsNullOrEmpty(txtMARPassword.Text))
			{
				MessageBoxOK.ShowMessageBox("Error", "You must specify a password for the Emergency MARs", this.ParentForm, MessageBoxIcon.Warning);
				return false;
			}

			// Asks for confirmation only when activation is being turned on. A center that already
			// requires it, or one turning it off, passes without a prompt.
			if (chkRequireDeviceActivation.Checked && !alc.RequireDeviceActivation)
			{
				var message =
					"By requiring device activation, users will no longer have access to TeltaLor until their computers are activated.  " +
					"You can activate them by granting them permission at login or by activating the device on the System Status tab in the Dashboard." +
					"\r\n\r\nClick OK to continue saving, or click Cancel to continue editing settings.";
				if (MessageBoxOKCancel.ShowMessageBox("Attention", message, this.ParentForm, MessageBoxIcon.Warning) != DialogResult.OK)
					return false;
			}
			return true;
		}

		#region Save, Validation

		/// <summary>
		/// Writes every control back onto alc. Shift slots are saved here as well, but only when
		/// behavior tracking is on and shifts were loaded.
		/// </summary>
		public void SaveSettings(AssistedLivingCenter alc)
		{
			// Any state other than rad2Shift checked is stored as 3 shifts.
			alc.ShiftsCount = rad2Shift.Checked ? 2 : 3;
			alc.AutoHideScreen = AutoHideScreenCheckbox.IsChecked;
			alc.AutoHideIntervalInMin = Convert.ToInt32(AutoHideIntervalNumericUpDown.Value);

			alc.RequirePasswordWhenUnhiding = RequirePasswordCheckbox.IsChecked;
			// Unchecking the box stores null. On the next LoadSettings the box therefore reloads
			// as unchecked and the password field is empty.
			alc.EmergencyMARPassword = chkEnableEmergencyMARs.IsChecked
			                           	? txtMARPassword.Text
			                           	: null;

			alc.BehaviorEnabled = chkBehaviorsEnabled.IsChecked;
			alc.EnableAssessmentFlag = chkEnableAssessFlag.IsChecked;

			alc.UsePasswordExpiration = chckbPasswordsExpire.IsChecked;
			// When expiration is off, the day count is left at its previous stored value rather
			// than overwritten.
			if (alc.UsePasswordExpiration)
				alc.PasswordExpirationDays = Convert.ToInt32(udPasswordsExpireDays.Value);

			alc.UseStrongPassword = chckbRequireStrongPassword.IsChecked;
			if (alc.UseStrongPassword)
			{
				alc.StrongPasswordLength = Convert.ToInt32(udStrongPasswordLength.Value);
				alc.StrongPasswordNonAlphaCount = Convert.ToInt32(udStrongPasswordNonAlphaCount.Value);
			}

			alc.ForbidEditingChartNote = chkForbidEditingChartNote.Checked;
			alc.ChartingNotesEnabled = checkBoxEnableChartingNotes.IsChecked;
			alc.EnableBowelHealthMonitoring = chkEnableBowelHealthMonitoring.Checked;
			alc.BowelAlertPeriod = (int)udBowelAlarms.Value;
			alc.EnableLabManagement = chkEnableLabMgt.Checked;
			alc.RequireDeviceActivation = chkRequireDeviceActivation.Checked;
			alc.EnableWoundManagement = chkEnableWoundMgt.Checked;
			alc.EnableIntakeOutput = chkEnableIntakeOutput.Checked;
			// If no button is checked, FirstOrDefault yields the enum's default value.
			alc.ObfuscationLevel = _obfuscationOptions.Where(opt => opt.Checked).Select(opt => (ObfuscationLevelType) opt.Tag).FirstOrDefault();

			if (alc.BehaviorEnabled && _shifts != null)
			{
				FillShiftList();
			
				// Save returns the instance to keep, so it replaces _shifts and later saves work
				// on the returned object. A slot set that is dirty but not savable only produces a
				// message, and the other settings are still written.
				if (_shifts.IsSavable)
				{
					_shifts.ApplyEdit();
					_shifts = _shifts.Save();
				}
				else if (_shifts.IsDirty)
				{
					MessageBoxOK.ShowObjectCannotBeSaved("Shift time definition", ParentForm);
				}
			}
			SaveRequiredFieldsSettings(alc);
		}


		#endregion

		#region Handlers

		/// <summary>
		/// Counts other than 2 or 3 change nothing, leaving the designer default: 3 shifts with the
		/// evening panel shown.
		/// </summary>
		private void SetEveningVisibility(int shiftsCount)
		{
			if (shiftsCount == 2)
			{
				rad2Shift.Checked = true;
				pnlEvening.Hide();
			}
			if (shiftsCount == 3)
			{
				rad3Shift.Checked = true;
				pnlEvening.Show();
			}
		}

		/// <summary>
		/// The TimeSpan pairs are used only when a slot is missing. Day is 07:00–14:59, evening
		/// 15:00–23:00 and night 00:00–06:59.
		/// </summary>
		private void BindShifts()
		{
			var day = _shifts.GetOrCreateSlot(TimeSlotType.SHIFT_AM, TimeSlotGroup.Shift, new TimeSpan(7, 0, 0), new TimeSpan(14, 59, 0));
			var evening = _shifts.GetOrCreateSlot(TimeSlotType.SHIFT_PM, TimeSlotGroup.Shift, new TimeSpan(15, 0, 0), new TimeSpan(23, 00, 0));
			var night = _shifts.GetOrCreateSlot(TimeSlotType.SHIFT_NOC, TimeSlotGroup.Shift, new TimeSpan(00, 0, 0), new TimeSpan(6, 59, 0));

			dayFrom.Value = day.StartTime;
			dayTo.Value = day.EndTime;
			eveningFrom.Value = evening.StartTime;
			eveningTo.Value = evening.EndTime;
			nightFrom.Value = night.StartTime;
			nightTo.Value = night.EndTime;
		}

		/// <summary>
		/// Starts from Nothing and ORs in one flag per checked box, so unchecked fields are cleared
		/// rather than kept.
		/// </summary>
		private void SaveRequiredFieldsSettings(AssistedLivingCenter alc)
		{
			var requiredPatientFields = RequiredFieldsForPatient.Nothing;

			if (chkAllergiesRequired.Checked)
			{
				requiredPatientFields |= RequiredFieldsForPatient.Allergies;
			}
			if (chkDiagnosesRequired.Checked)
			{
				requiredPatientFields |= RequiredFieldsForPatient.Diagnoses;
			}
			if (chkDietRequired.Checked)
			{
				requiredPatientFields |= RequiredFieldsForPatient.Diet;
			}
			if (chkMedicalRecordNumber.Checked)
			{
				requiredPatientFields |= RequiredFieldsForPatient.MedicalRecordNumber;
			}
			if (chkPrimaryPharmacy.Checked)
			{
				requiredPatientFields |= RequiredFieldsForPatient.PrimarySupplierGuid;
			}
			if (chkPhysicianRequired.Checked)
			{
				requiredPatientFields |= RequiredFieldsForPatient.Physician;
			}
			if (chkCodeStatusRequired.Checked)
			{
				requiredPatientFields |= RequiredFieldsForPatient.CodeStatus;
			}
			alc.RequiredFieldsForPatient = requiredPatientFields;
		}

		/// <summary>
		/// Each enabled shift must start strictly before it ends. A day shift of 07:00–14:59
		/// passes, while 15:00–07:00 or equal times fail. Evening is only checked while its panel
		/// is visible, and all times pass when behavior tracking is off.
		/// </summary>
		internal bool ValidTimes()
		{
			if (chkBehaviorsEnabled.IsChecked)
			{
				if (dayFrom.Value >= dayTo.Value)
					return false;
				if (eveningFrom.Value >= eveningTo.Value && pnlEvening.Visible)
					return false;
				if (nightFrom.Value >= nightTo.Value)
					return false;
				return true;
			}
			return true;
		}

		/// <summary>
		/// Relies on BindShifts having created all three slots. In 2-shift mode the evening slot
		/// gets the same start and end, 1900-01-01 00:00, instead of the picker values.
		/// </summary>
		private void FillShiftList()
		{
			var day = _shifts.GetSlot(TimeSlotType.SHIFT_AM);
			var evening = _shifts.GetSlot(TimeSlotType.SHIFT_PM);
			var night = _shifts.GetSlot(TimeSlotType.SHIFT_NOC);

			day.StartTime = dayFrom.Value;
			day.EndTime = dayTo.Value;
			night.StartTime = nightFrom.Value;
			night.EndTime = nightTo.Value;

			if (!rad2Shift.Checked)
			{
				evening.StartTime = eveningFrom.Value;
				evening.EndTime = eveningTo.Value;
			}
			else
				evening.StartTime = evening.EndTime = new DateTime(1900, 1, 1);
		}

		#endregion

		#region UI event handlers

		private void chkEnableEmergencyMARs_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
		{
			txtMARPassword.Visible = lblEmergencyMAR.Visible = chkEnableEmergencyMARs.IsChecked;
		}

		private void chckbPasswordsExpire_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
		{
			pnlPasswordsExpireDays.Enabled = chckbPasswordsExpire.IsChecked;
		}

		private void chckbRequireStrongPassword_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
		{
			pnlStrongPasswordParams.Enabled = chckbRequireStrongPassword.IsChecked;
		}

		#endregion

		/// <summary>
		/// Shift pickers can be edited only while behavior tracking is checked.
		/// </summary>
		private void chkBehaviorsEnabled_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
		{
			pnlBehShifts.Enabled = chkBehaviorsEnabled.IsChecked;
		}

		/// <summary>
		/// Hides the evening pickers, which also removes them from the evening check in ValidTimes.
		/// </summary>
		private void rad2Shift_Click(object sender, EventArgs e)
		{
			pnlEvening.Hide();
		}

		private void rad3Shift_Click(object sender, EventArgs e)
		{
			pnlEvening.Show();
		}
	}
}
