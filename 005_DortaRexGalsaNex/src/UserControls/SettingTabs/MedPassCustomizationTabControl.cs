/*
 * Binds the med pass settings of an AssistedLivingCenter to the controls of one settings tab and
 * writes them back. LoadSettings copies the center's values into the controls and rebuilds one
 * checkbox per biometric signature pad option. SaveSettings copies the controls back and
 * serializes the pad options; it parses text boxes that ValidExpirePreSelect checks, so that check
 * has to pass first. Change handlers keep dependent controls enabled or visible while the user
 * edits. ApplyFeatureList ties group boxes to feature flags. The pad options pass through the
 * static SignaturePadConfigList, and both load and save leave a name=state log on the center.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Biometrics;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Properties;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;

using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.UserControls.SettingTabs
{
	public class MedPassCustomizationTabControl : BaseControl
	{
		#region cTor
		/// <summary>
		/// Raised with the ADL tracking box's state each time that box toggles, and also when the
		/// separate ADL cart box toggles, because both boxes share one handler.
		/// </summary>
		public event EventHandler<bool> AdlPassTSCVisibilityChanged;

		/// <summary>
		/// InitializeComponent has to run first, because the tooltips and the combo binding below
		/// target the controls it creates. The combo is bound here, before any LoadSettings call
		/// sets its SelectedValue.
		/// </summary>
		public MedPassCustomizationTabControl()
		{
			InitializeComponent();

			ttMain.SetToolTip(picHelpHover, "This allows you to schedule an item using a roughly defined time\n" +
				" such as \"UPON RISING\" and have all documentation reflect that,\n rather than specific med pass times.\n\n See Help File for details.");
			ttMain.SetToolTip(picStockItemsHover, "This feature lets you record items that are not on the list of current orders for a resident. \n" +
				"Often used for common OTC PRN meds found in House Stock.");
			ttMain.SetToolTip(picSignaturePadInfo, "Enable the Biometric Device to collect Fingerprint validation or Signatures\n" +
				"(contact GalsaNex support for additional information)");

			InitPRNFolowUps();
		}
		#endregion cTor

		public void SetSecondSignatureVisibility(bool show)
		{
			chkbxEnableSecondSignature.Visible = show;
		}

		/// <summary>
		/// Stops at the first failing box. It shows a warning, moves focus to that box and returns
		/// false. The reminder box is checked every time; the other two are checked only while
		/// their checkbox is on.
		/// </summary>
		public bool ValidExpirePreSelect()
		{
			int val;
			// Only checks that the values parse (the expiry and early/late ones when they are on).
			// SaveSettings calls int.Parse on the same text.
			if (chkExpirePreSelect.IsChecked && !int.TryParse(txtPreSelectTimeout.Text, out val))
			{
				MessageBoxOK.ShowMessageBox("Error", "Please, enter the time for the expiration of med pick lists.", ParentForm, MessageBoxIcon.Warning);
				txtPreSelectTimeout.Focus();
				return false;
			}
			if (chkPromptEarlyLate.IsChecked && !int.TryParse(txtEarlyLateThreshold.Text, out val))
			{
				MessageBoxOK.ShowMessageBox("Invalid Value", "Early/Late threshold must be a valid whole number.", ParentForm, MessageBoxIcon.Exclamation);
				txtEarlyLateThreshold.Focus();
				return false;
			}
			if (!int.TryParse(txtReminderMinutes.Text, out val))
			{
				MessageBoxOK.ShowMessageBox("Invalid Value", "Missed items alert minutes must be a valid whole number.", ParentForm, MessageBoxIcon.Exclamation);
				txtReminderMinutes.Focus();
				return false;
			}
			return true;
		}

		public void LoadSettings(AssistedLivingCenter alc)
		{
			// The text is set before the checkbox on purpose. Ticking the box runs
			// chkPromptEarlyLate_ToggleStateChanged, which writes "60" only into an empty box, so
			// a stored threshold survives. With no stored value, the box is blank and unticked.
			txtEarlyLateThreshold.Text = alc.PromptEarlyLateThreshold.HasValue ? alc.PromptEarlyLateThreshold.ToString() : "";
			chkPromptEarlyLate.IsChecked = alc.PromptEarlyLateThreshold.HasValue;
			chkPromptExceedParams.IsChecked = alc.RequireNoteForExceedParams;

			medSeparate.Checked = alc.SepTreatments;
			// Unticking Separate ticks nothing (Cancel loads again after Separate was picked).
			medTogether.Checked = !alc.SepTreatments;
			chckbSeparateTreatmentCartDefinition.IsChecked = alc.SepTreatmentCart;
			chckbEnableAltMedCart.IsChecked = alc.EnableAltMedCart;
			// A null PrintAllOnMAR loads as unticked.
			chckbPrintAllOnMAR.IsChecked = alc.PrintAllOnMAR.HasValue ? alc.PrintAllOnMAR.Value : false;
			// The print-all box applies only when treatments and meds are recorded together;
			// medSeparate_CheckedChanged keeps this in step afterwards.
			chckbPrintAllOnMAR.Enabled = !alc.SepTreatments;

			// Without the ADL feature, these boxes keep whatever state they had, and SaveSettings
			// skips them as well.
			if (EnvironmentInfo.FeatureList.IsSupported(FeatureItemEnum.ADL))
			{
				chckbxEnableADLTracking.IsChecked = alc.TrackADL;
				chckbxSeparateADLCartDefinition.Enabled = alc.TrackADL;
				chckbxSeparateADLCartDefinition.IsChecked = alc.SepADLCart;
				chkRecordDurationADL.IsChecked = alc.RecordDurationADL;
			}

			txtReminderMinutes.Text = alc.DefaultReminderMinutes.ToString();

			rbtnSelfAdminCanBeRecorded.Checked = alc.RecordSelfAdmin;
			rbtnSelfAdminCannotBeRecorded.Checked = !alc.RecordSelfAdmin;

			chkPreSelectEnable.IsChecked = alc.PreSelectEnabled;
			chkPreSelectSameUser.IsChecked = alc.PreSelectSameUser;
			// A timeout of 0 means pick lists never expire. The box then shows 120 as a starting
			// value, so 0 loads as unticked with "120", and 45 loads as ticked with "45". On save,
			// an unticked box writes 0 again.
			chkExpirePreSelect.IsChecked = alc.PreSelectTimeout > 0 ? true : false;
			txtPreSelectTimeout.Text = (alc.PreSelectTimeout == 0 ? 120 : alc.PreSelectTimeout).ToString();
			chkRequireInfoOrderAcknowledgement.IsChecked = alc.RequireInfoOrderAcknowledgement;
			chkEnableDrugHazard.IsChecked = alc.EnableDrugHazard;
			grpTreatmentMedPasses.Enabled = EnvironmentInfo.FeatureList.PassSelection;
			cbEnablePtCenteredCare.IsChecked = alc.EnablePtCenteredCare;
			chkStockItems.IsChecked = alc.StockItemsEnabled;

			chkAlwaysShowPRN.IsChecked = alc.AlwaysShowPRN;
			chkExcludePRNFollowUpFromAlerts.Checked = alc.ExcludePRNFollowUpFromAlerts;
			// Matched against the Period member of the bound follow-up list (see InitPRNFolowUps).
			cbDefualPRNFollowUp.SelectedValue = alc.PRNFollowUpMinutes;

			tbNewOrdersTag.Value = alc.ShowNewFlagDays;
			tbDCdOrdersTag.Value = alc.ShowDCdFlagDays;
			tbExpiringOrdersTag.Value = alc.ShowExpiringFlagDays;

			chkbxEnableSecondSignature.IsChecked = alc.EnableSecondSignatureForMedPass;
			// Any other type falls back to All Meds and clears the other two radios.
			switch (alc.SecondSignatureForMedPassType)
			{
				case SecondSignatureType.AllMeds:
					rbtnAllMeds.Checked = true;
					break;

				case SecondSignatureType.ForControlledMedsOnly:
					rbtnForControlledMeds.Checked = true;
					break;

				case SecondSignatureType.OnlyAtOrdersScreen:
					rbtnOnlyAtOrdersScreen.Checked = true;
					break;

				default:
					rbtnAllMeds.Checked = true;
					rbtnForControlledMeds.Checked = rbtnOnlyAtOrdersScreen.Checked = false;
					break;
			}

			// A non-empty role string means the second signature is limited to those roles. Null
			// or empty selects "all users" and disables the role picker.
			bool specificUserRoles = !string.IsNullOrEmpty(alc.SecondSignatureForUserRoles);
			rbtnSecondSignatureForAllUsers.Checked = !specificUserRoles;
			rbtnSecondSignatureForSpecificUserRoles.Checked = specificUserRoles;
			ctlRolesTeams.Init(DortaRex.GalsaNex.Objects.Business.FuncRoles.FuncRoleType.Role, new SecurityRight[0], new OrganizationInfoForRoles[] { new OrganizationInfoForRoles(alc) },
				DortaRex.GalsaNex.Controls.Simple.FuncRoles.FuncRoleColumns.Name, false);
			ctlRolesTeams.Enabled = specificUserRoles;
			ctlRolesTeams.RestrictedRoleList = alc.SecondSignatureForUserRoles;

			// The same enable chain as in chkbxEnableSecondSignature_ToggleStateChanged, applied
			// here from the stored value.
			pnlSecondSignatureRoles.Enabled = rbtnForControlledMeds.Enabled = rbtnOnlyAtOrdersScreen.Enabled = rbtnAllMeds.Enabled =
				alc.EnableSecondSignatureForMedPass;

			chbEnablePRNPass.Checked = alc.EnablePRNPass;
			chkAllowExceptionForPrn.Checked = alc.AllowExceptionForPRN;
			chkPromtAmountForDifferentDosages.Checked = alc.PromtAmountForDifferentDosages;
			chkPPERequirements.Checked = alc.IsPPERequired;

			LoadBiometricOptions(alc);
		}

		/// <summary>
		/// Registers each group box with its feature. CustomAlertTimes gates both the tags group
		/// and the alerts group. In UK operating mode, the hazardous drug and biometric groups are
		/// hidden outright.
		/// </summary>
		public void ApplyFeatureList(FeatureGUI featureGUI1)
		{
			featureGUI1.AddControl(grpTreatmentMedPasses, FeatureItemEnum.SeperateTreatments);
			featureGUI1.AddControl(grpbxTagsConfiguration, FeatureItemEnum.CustomAlertTimes);
			featureGUI1.AddControl(grpPreSelection, FeatureItemEnum.PreSelection);
			featureGUI1.AddControl(grpAlerts, FeatureItemEnum.CustomAlertTimes);
			featureGUI1.AddControl(grpADLs, FeatureItemEnum.ADL);
			featureGUI1.AddControl(grpPatientCenteredCare, FeatureItemEnum.PatientCentered);
			featureGUI1.AddControl(grpSecondSignature, FeatureItemEnum.SecondSignature);
			featureGUI1.AddControl(grpStockItems, FeatureItemEnum.StockItems);

			gbHazardousDrugs.Visible = !EnvironmentInfo.FeatureList.UKOperatingMode;
			gbSignaturePad.Visible = !EnvironmentInfo.FeatureList.UKOperatingMode;
		}

		public void SaveSettings(AssistedLivingCenter alc)
		{
			alc.SepTreatments = medSeparate.Checked;
			alc.SepTreatmentCart = chckbSeparateTreatmentCartDefinition.IsChecked;
			alc.EnableAltMedCart = chckbEnableAltMedCart.IsChecked;
			// PrintAllOnMAR is stored only in the "together" mode. In separate mode it is saved as
			// null, whatever the disabled box shows.
			alc.PrintAllOnMAR = medTogether.Checked ? chckbPrintAllOnMAR.IsChecked : (bool?)null;
		
			if (EnvironmentInfo.FeatureList.IsSupported(FeatureItemEnum.ADL))
			{
				alc.TrackADL = chckbxEnableADLTracking.IsChecked;
				// With tracking off, SepADLCart keeps its previous value instead of taking the
				// disabled box's state.
				if (alc.TrackADL)
				{
					alc.SepADLCart = chckbxSeparateADLCartDefinition.IsChecked;
				}

				alc.RecordDurationADL = chkRecordDurationADL.IsChecked;
			}

			alc.RecordSelfAdmin = rbtnSelfAdminCanBeRecorded.Checked;

			// ValidExpirePreSelect has refused empty or non-numeric text in the reminder box.
			alc.DefaultReminderMinutes = int.Parse(txtReminderMinutes.Text);

			alc.ShowNewFlagDays = tbNewOrdersTag.Value;
			alc.ShowDCdFlagDays = tbDCdOrdersTag.Value;
			alc.ShowExpiringFlagDays = tbExpiringOrdersTag.Value;

			alc.PreSelectEnabled = chkPreSelectEnable.IsChecked;
			alc.PreSelectSameUser = chkPreSelectSameUser.IsChecked;
			// Unticked writes 0, which LoadSettings reads back as "no expiry".
			alc.PreSelectTimeout = chkExpirePreSelect.IsChecked ? int.Parse(txtPreSelectTimeout.Text) : 0;
			alc.RequireInfoOrderAcknowledgement = this.chkRequireInfoOrderAcknowledgement.IsChecked;
			alc.EnableDrugHazard = this.chkEnableDrugHazard.IsChecked;
			alc.PromptEarlyLateThreshold = this.chkPromptEarlyLate.IsChecked ? int.Parse(txtEarlyLateThreshold.Text) : (int?)null;
			alc.RequireNoteForExceedParams = chkPromptExceedParams.IsChecked;
			alc.EnablePtCenteredCare = cbEnablePtCenteredCare.IsChecked;
			alc.StockItemsEnabled = chkStockItems.IsChecked;
			alc.AlwaysShowPRN = chkAlwaysShowPRN.IsChecked;
			// The cast unboxes, so the bound Period values must be shorts and an item must be
			// selected.
			alc.PRNFollowUpMinutes = (short)cbDefualPRNFollowUp.SelectedValue;
			alc.ExcludePRNFollowUpFromAlerts = chkExcludePRNFollowUpFromAlerts.Checked;

			alc.EnableSecondSignatureForMedPass = chkbxEnableSecondSignature.IsChecked;
			// When the second signature is off, the stored type is left unchanged, so it comes
			// back when the option is switched on again.
			if (alc.EnableSecondSignatureForMedPass)
			{
				if (rbtnAllMeds.Checked)
				{
					alc.SecondSignatureForMedPassType = SecondSignatureType.AllMeds;
				}
				else if (rbtnForControlledMeds.Checked)
				{
					alc.SecondSignatureForMedPassType = SecondSignatureType.ForControlledMedsOnly;
				}
				else if (rbtnOnlyAtOrdersScreen.Checked)
				{
					alc.SecondSignatureForMedPassType = SecondSignatureType.OnlyAtOrdersScreen;
				}
			}

			// The roles string is kept only for the specific-roles choice; otherwise null, which
			// LoadSettings reads as "all users".
			alc.SecondSignatureForUserRoles = rbtnSecondSignatureForSpecificUserRoles.Checked ? ctlRolesTeams.RestrictedRoleList : null;

			alc.EnablePRNPass = chbEnablePRNPass.IsChecked; 
			alc.AllowExceptionForPRN = chkAllowExceptionForPrn.IsChecked;
			alc.PromtAmountForDifferentDosages = chkPromtAmountForDifferentDosages.IsChecked;
			alc.IsPPERequired = chkPPERequirements.IsChecked;

			SaveBiometricOptions(alc);
		}

		/// <summary>
		/// Creates one checkbox per signature pad option inside gbSignaturePad. Each box is named
		/// signaturePad_1, signaturePad_2 and so on, and its Tag holds the config row.
		/// SaveBiometricOptions and a later reload find the boxes by that prefix. Old boxes are
		/// collected with ToList before disposal, because disposing a control removes it from the
		/// collection being enumerated.
		/// </summary>
		private void LoadBiometricOptions(AssistedLivingCenter alc)
		{
			alc.BiometricPreChangeLog = string.Empty;

			// nPos numbers the box names from 1. x and y place the first box, and each later box
			// sits 0x18 lower.
			int nPos = 0x1;
			int y = 0x15;
			int x = 0x12;

			if (!string.IsNullOrEmpty(alc.BiometricsConfig))
			{
				// Only a non-empty stored config is deserialized into the static list; otherwise
				// GetSignaturePadOptions returns whatever that list already holds.
				SignaturePadConfigList.Deserialize(alc.BiometricsConfig);
			}

			SignaturePadConfigList signaturePadOptions = SignaturePadConfigList.GetSignaturePadOptions();

			// The height leaves room for the caption plus one row per option. For example, two
			// options give 0x19 + 2 × 0x18 = 25 + 48 = 73, with the boxes at y = 21 and 45.
			gbSignaturePad.Height = 0x19 + (signaturePadOptions.Count * 0x18);

			// A load again (Cancel) replaces the boxes of the previous load.
			foreach (Control old in gbSignaturePad.Controls.OfType<Control>().Where(c => c.Name.StartsWith("signaturePad_")).ToList())
				old.Dispose();

			foreach (SignaturePadConfig rowSig in signaturePadOptions)
			{
				var chk = new RadCheckBox
				{
					Name = string.Format("signaturePad_{0}", nPos++),
					Text = rowSig.Name,
					Location = new Point(x, y),
					Checked = rowSig.Enabled,
					Tag = rowSig
				};

				// Each entry is prefixed with a comma so the Substring(1) below can drop the first
				// one. Options A (on) and B (off) give ",A=True ,B=False ", which becomes "A=True
				// ,B=False ".
				alc.BiometricPreChangeLog += string.Format(",{0}={1} ", rowSig.Name, rowSig.Enabled);

				gbSignaturePad.Controls.Add(chk);

				y += 0x18;
			}

			// Assumes at least one option. With none, the log is still empty and Substring(1)
			// throws ArgumentOutOfRangeException.
			alc.BiometricPreChangeLog = alc.BiometricPreChangeLog.Substring(1);
		}

		/// <summary>
		/// Copies each pad checkbox's state into both its Tag row and the static list, keyed by
		/// SigPadUsageId. It then builds the post-change log in the same format as the pre-change
		/// log. Serialize runs last, so it picks up every SetEnabled call.
		/// </summary>
		private void SaveBiometricOptions(AssistedLivingCenter alc)
		{
			alc.BiometricPostChangeLog = string.Empty;

			var signaturePadControls = gbSignaturePad.Controls.OfType<Control>().Where(c => c.Name.StartsWith("signaturePad_"));
			foreach (Control ctrl in signaturePadControls)
			{
				RadCheckBox chk = ctrl as RadCheckBox;

				SignaturePadConfig rowSigPadConfig = chk.Tag as SignaturePadConfig;
				if (rowSigPadConfig != null)
				{
					rowSigPadConfig.Enabled = chk.Checked;
					SignaturePadConfigList.SetEnabled(rowSigPadConfig.SigPadUsageId, chk.Checked);
				}

				// Keyed by the option's name (the box's text), as the pre-change log is.
				alc.BiometricPostChangeLog += string.Format(",{0}={1} ", chk.Text, chk.Checked);
			}

			alc.BiometricPostChangeLog = alc.BiometricPostChangeLog.Substring(1);

			alc.BiometricsConfig = SignaturePadConfigList.Serialize();
		}

		/// <summary>
		/// DataSource is set before DisplayMember and ValueMember. Each item shows its Title, and
		/// SelectedValue is its Period.
		/// </summary>
		private void InitPRNFolowUps()
		{
			List<PRNFollowUp> aLstPrnFollowUps = AvailablePRNFollowUps.GetConfigPRNFollowUps(false);
			cbDefualPRNFollowUp.DataSource = aLstPrnFollowUps;
			cbDefualPRNFollowUp.DataBindings.Clear();
			cbDefualPRNFollowUp.DisplayMember = "Title";
			cbDefualPRNFollowUp.ValueMember = "Period";
		}
		/// <summary>
		/// Mirrors the pair in both directions, because this runs on uncheck as well as on check.
		/// </summary>
		private void medTogether_CheckedChanged(object sender, EventArgs e)
		{
			medSeparate.Checked = !medTogether.Checked;
		}

		/// <summary>
		/// Separate cart definition applies only to separate passes, and print-all only to combined
		/// ones.
		/// </summary>
		private void medSeparate_CheckedChanged(object sender, EventArgs e)
		{
			chckbSeparateTreatmentCartDefinition.Enabled = medSeparate.Checked;
			chckbPrintAllOnMAR.Enabled = medTogether.Checked;
		}

		private void chckbxEnableADLTracking_ToggleStateChanged(object sender, StateChangedEventArgs args)
		{
			chckbxSeparateADLCartDefinition.Enabled = chckbxEnableADLTracking.IsChecked;
			AdlPassTSCVisibilityChanged?.Invoke(this, chckbxEnableADLTracking.IsChecked);
		}
		/// <summary>
		/// The label's text leaves a gap where the box sits, and the label is wide enough to cover
		/// it. BringToFront keeps the box above the label. Ticking with an empty box fills in 60
		/// minutes.
		/// </summary>
		private void chkPromptEarlyLate_ToggleStateChanged(object sender, StateChangedEventArgs args)
		{
			txtEarlyLateThreshold.Visible = _lblMinutes.Visible = this.chkPromptEarlyLate.IsChecked;

			if (chkPromptEarlyLate.IsChecked && string.IsNullOrEmpty(txtEarlyLateThreshold.Text))
			{
				txtEarlyLateThreshold.Text = "60";
			}
			txtEarlyLateThreshold.BringToFront();
		}

		/// <summary>
		/// The two sub-options only make sense while pick list saving is on. Unticking disables
		/// them but keeps their checked state.
		/// </summary>
		private void chkPreSelectEnable_ToggleStateChanged(object sender, StateChangedEventArgs args)
		{
			chkPreSelectSameUser.Enabled = chkExpirePreSelect.Enabled = chkPreSelectEnable.IsChecked;
		}

		private void chkExpirePreSelect_ToggleStateChanged(object sender, StateChangedEventArgs args)
		{
			txtPreSelectTimeout.Enabled = chkExpirePreSelect.IsChecked;
		}

		private void chkbxEnableSecondSignature_ToggleStateChanged(object sender, StateChangedEventArgs args)
		{
			pnlSecondSignatureRoles.Enabled = rbtnForControlledMeds.Enabled = rbtnOnlyAtOrdersScreen.Enabled = rbtnAllMeds.Enabled =
				chkbxEnableSecondSignature.IsChecked;
		}

		/// <summary>
		/// Non-numeric text warns the user. Focus is held only when text is present: "abc" keeps
		/// focus, while an empty box warns but lets focus leave. ValidExpirePreSelect then rejects
		/// the empty box on save if the prompt is on.
		/// </summary>
		private void TxtEarlyLateThresholdValidating(object sender, CancelEventArgs e)
		{
			int val;
			if (!int.TryParse(txtEarlyLateThreshold.Text, out val))
			{
				MessageBoxOK.ShowMessageBox("Invalid Value", "Early/Late threshold must be a valid whole number.", ParentForm, MessageBoxIcon.Exclamation);
				e.Cancel = !string.IsNullOrEmpty(txtEarlyLateThreshold.Text);
			}
		}

		/// <summary>
		/// The role picker is editable only while "specific user roles" is chosen.
		/// </summary>
		private void rbtnSecondSignatureForSpecificUserRolesCheckedChanged(object sender, EventArgs e)
		{
			ctlRolesTeams.Enabled = rbtnSecondSignatureForSpecificUserRoles.Checked;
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
			components = new System.ComponentModel.Container();
			tlpMedPass = new TableLayoutPanel();
			pnlMedPassLeft = new Panel();
			gbSignaturePad = new GroupBox();
			picSignaturePadInfo = new PictureBox();
			gbHazardousDrugs = new GroupBox();
			chkEnableDrugHazard = new RadCheckBox();
			gbInfoOrders = new GroupBox();
			chkRequireInfoOrderAcknowledgement = new RadCheckBox();
			grpPreSelection = new GroupBox();
			txtPreSelectTimeout = new TextBox();
			chkPreSelectSameUser = new RadCheckBox();
			chkExpirePreSelect = new RadCheckBox();
			chkPreSelectEnable = new RadCheckBox();
			grpBxSelfAdminBehavior = new GroupBox();
			rbtnSelfAdminCannotBeRecorded = new RadioButton();
			rbtnSelfAdminCanBeRecorded = new RadioButton();
			grpPromptEarlyLate = new GroupBox();
			txtEarlyLateThreshold = new TextBox();
			_lblMinutes = new Label();
			chkPromptEarlyLate = new RadCheckBox();
			chkPromptExceedParams = new RadCheckBox();
			grpADLs = new GroupBox();
			chckbxSeparateADLCartDefinition = new RadCheckBox();
			chckbxEnableADLTracking = new RadCheckBox();
			chkRecordDurationADL = new RadCheckBox();
			grpTreatmentMedPasses = new GroupBox();
			chckbEnableAltMedCart = new RadCheckBox();
			chckbSeparateTreatmentCartDefinition = new RadCheckBox();
			chckbPrintAllOnMAR = new RadCheckBox();
			medSeparate = new RadioButton();
			medTogether = new RadioButton();
			pnlMedPassRight = new Panel();
			gbPPERequirements = new System.Windows.Forms.GroupBox();
			chkPPERequirements = new Telerik.WinControls.UI.RadCheckBox();
			gbCheckDosage = new System.Windows.Forms.GroupBox();
			chkPromtAmountForDifferentDosages = new Telerik.WinControls.UI.RadCheckBox();
			gbShowPRN = new GroupBox();
			chkAllowExceptionForPrn = new RadCheckBox();
			chbEnablePRNPass = new RadCheckBox();
			chkExcludePRNFollowUpFromAlerts = new RadCheckBox();
			chkAlwaysShowPRN = new RadCheckBox();
			lblDefualPRNFollowUp = new Label();
			cbDefualPRNFollowUp = new ComboBox();
			grpStockItems = new GroupBox();
			picStockItemsHover = new PictureBox();
			chkStockItems = new RadCheckBox();
			grpSecondSignature = new GroupBox();
			pnlSecondSignatureRoles = new Panel();
			chkbxEnableSecondSignature = new RadCheckBox();
			rbtnOnlyAtOrdersScreen = new RadioButton();
			rbtnAllMeds = new RadioButton();
			rbtnForControlledMeds = new RadioButton();
			rbtnSecondSignatureForAllUsers = new System.Windows.Forms.RadioButton();
			rbtnSecondSignatureForSpecificUserRoles = new System.Windows.Forms.RadioButton();
			ctlRolesTeams = new global::DortaRex.GalsaNex.Controls.Simple.PerformedByControl();
			grpPatientCenteredCare = new GroupBox();
			picHelpHover = new System.Windows.Forms.PictureBox();
			cbEnablePtCenteredCare = new RadCheckBox();
			grpAlerts = new GroupBox();
			txtReminderMinutes = new TextBox();
			label5 = new Label();
			grpbxTagsConfiguration = new GroupBox();
			lblExpiringOrdersDaysBefore = new Label();
			lblDCdOrdersDaysAfter = new Label();
			lblNewOrdersDaysAfter = new Label();
			tbExpiringOrdersTag = new global::DortaRex.GalsaNex.Controls.Simple.NumericTextBox();
			tbDCdOrdersTag = new global::DortaRex.GalsaNex.Controls.Simple.NumericTextBox();
			tbNewOrdersTag = new global::DortaRex.GalsaNex.Controls.Simple.NumericTextBox();
			lblExpiringOrders = new Label();
			lblDCdOrders = new Label();
			lblNewOrders = new Label();
			lblTagsConfigurationCaption = new Label();
			ttMain = new ToolTip(components);
			radPanel1.SuspendLayout();
			tlpMedPass.SuspendLayout();
			pnlMedPassLeft.SuspendLayout();
			gbSignaturePad.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(picSignaturePadInfo)).BeginInit();
			gbHazardousDrugs.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(chkEnableDrugHazard)).BeginInit();
			gbInfoOrders.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(chkRequireInfoOrderAcknowledgement)).BeginInit();
			grpPreSelection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(chkPreSelectSameUser)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(chkExpirePreSelect)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(chkPreSelectEnable)).BeginInit();
			grpBxSelfAdminBehavior.SuspendLayout();
			grpPromptEarlyLate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(chkPromptEarlyLate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(chkPromptExceedParams)).BeginInit();
			grpADLs.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(chckbxSeparateADLCartDefinition)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(chckbxEnableADLTracking)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(chkRecordDurationADL)).BeginInit();
			grpTreatmentMedPasses.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(chckbEnableAltMedCart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(chckbSeparateTreatmentCartDefinition)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(chckbPrintAllOnMAR)).BeginInit();
			pnlMedPassRight.SuspendLayout();
			gbCheckDosage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(chkPromtAmountForDifferentDosages)).BeginInit();
			gbShowPRN.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(chkAllowExceptionForPrn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(chbEnablePRNPass)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(chkExcludePRNFollowUpFromAlerts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(chkAlwaysShowPRN)).BeginInit();
			grpStockItems.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(picStockItemsHover)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(chkStockItems)).BeginInit();
			pnlSecondSignatureRoles.SuspendLayout();
			grpSecondSignature.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(chkbxEnableSecondSignature)).BeginInit();
			grpPatientCenteredCare.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(picHelpHover)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(cbEnablePtCenteredCare)).BeginInit();
			grpAlerts.SuspendLayout();
			grpbxTagsConfiguration.SuspendLayout();
			SuspendLayout();
			// 
			// radPanel1
			// 
			radPanel1.Controls.Add(tlpMedPass);
			radPanel1.Margin = new Padding(0);
			radPanel1.Padding = new Padding(0);
			radPanel1.Size = new Size(773, 578);
			// 
			// tlpMedPass
			// 
			tlpMedPass.AutoScroll = true;
			tlpMedPass.AutoSize = true;
			tlpMedPass.ColumnCount = 5;
			tlpMedPass.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 446F));
			tlpMedPass.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tlpMedPass.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 306F));
			tlpMedPass.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tlpMedPass.ColumnStyles.Add(new ColumnStyle());
			tlpMedPass.Controls.Add(pnlMedPassLeft, 0, 0);
			tlpMedPass.Controls.Add(pnlMedPassRight, 2, 0);
			tlpMedPass.Dock = DockStyle.Fill;
			tlpMedPass.Location = new Point(0, 0);
			tlpMedPass.Margin = new Padding(0);
			tlpMedPass.MinimumSize = new Size(752, 0);
			tlpMedPass.Name = "tlpMedPass";
			tlpMedPass.RowCount = 1;
			tlpMedPass.RowStyles.Add(new RowStyle());
			tlpMedPass.Size = new Size(773, 578);
			tlpMedPass.TabIndex = 1;
			// 
			// pnlMedPassLeft
			// 
			pnlMedPassLeft.AutoSize = true;
			tlpMedPass.SetColumnSpan(pnlMedPassLeft, 2);
			pnlMedPassLeft.Controls.Add(gbSignaturePad);
			pnlMedPassLeft.Controls.Add(gbHazardousDrugs);
			pnlMedPassLeft.Controls.Add(gbInfoOrders);
			pnlMedPassLeft.Controls.Add(grpPreSelection);
			pnlMedPassLeft.Controls.Add(grpBxSelfAdminBehavior);
			pnlMedPassLeft.Controls.Add(grpPromptEarlyLate);
			pnlMedPassLeft.Controls.Add(grpADLs);
			pnlMedPassLeft.Controls.Add(grpTreatmentMedPasses);
			// Top, not Fill, in their cells (both columns): Mono's scrolling measures no Fill-docked child, so the table never
			// scrolled to the lower settings.
			pnlMedPassLeft.Dock = DockStyle.Top;
			pnlMedPassLeft.Location = new Point(0, 0);
			pnlMedPassLeft.Margin = new Padding(0);
			pnlMedPassLeft.MinimumSize = new Size(446, 0);
			pnlMedPassLeft.Name = "pnlMedPassLeft";
			pnlMedPassLeft.Padding = new Padding(4);
			pnlMedPassLeft.Size = new Size(456, 607);
			pnlMedPassLeft.TabIndex = 0;
			// 
			// gbSignaturePad
			// 
			gbSignaturePad.Controls.Add(picSignaturePadInfo);
			gbSignaturePad.Dock = DockStyle.Top;
			gbSignaturePad.Location = new Point(4, 530);
			gbSignaturePad.Margin = new Padding(4);
			gbSignaturePad.Name = "gbSignaturePad";
			gbSignaturePad.Size = new Size(448, 73);
			gbSignaturePad.TabIndex = 7;
			gbSignaturePad.TabStop = false;
			gbSignaturePad.Text = "Biometric Options";
			// 
			// picSignaturePadInfo
			// 
			picSignaturePadInfo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			picSignaturePadInfo.Image = Resources.info_small;
			picSignaturePadInfo.Location = new Point(408, 11);
			picSignaturePadInfo.Name = "picSignaturePadInfo";
			picSignaturePadInfo.Size = new Size(16, 16);
			picSignaturePadInfo.SizeMode = PictureBoxSizeMode.StretchImage;
			picSignaturePadInfo.TabIndex = 12;
			picSignaturePadInfo.TabStop = false;
			// 
			// gbHazardousDrugs
			// 
			gbHazardousDrugs.Controls.Add(chkEnableDrugHazard);
			gbHazardousDrugs.Dock = DockStyle.Top;
			gbHazardousDrugs.Location = new Point(4, 485);
			gbHazardousDrugs.Margin = new Padding(4);
			gbHazardousDrugs.Name = "gbHazardousDrugs";
			gbHazardousDrugs.Size = new Size(448, 45);
			gbHazardousDrugs.TabIndex = 6;
			gbHazardousDrugs.TabStop = false;
			gbHazardousDrugs.Text = " Hazardous Drugs ";
			// 
			// chkEnableDrugHazard
			// 
			chkEnableDrugHazard.BackColor = SystemColors.ControlLightLight;
			chkEnableDrugHazard.ForeColor = Color.Black;
			chkEnableDrugHazard.Location = new Point(18, 21);
			chkEnableDrugHazard.Name = "chkEnableDrugHazard";
			chkEnableDrugHazard.RootElement.ControlBounds = new Rectangle(18, 21, 100, 18);
			chkEnableDrugHazard.RootElement.StretchHorizontally = true;
			chkEnableDrugHazard.RootElement.StretchVertically = true;
			chkEnableDrugHazard.Size = new Size(350, 18);
			chkEnableDrugHazard.TabIndex = 1;
			chkEnableDrugHazard.Text = "Show Hazardous Drug special handling information in $(Med Pass)";
			// 
			// gbInfoOrders
			// 
			gbInfoOrders.Controls.Add(chkRequireInfoOrderAcknowledgement);
			gbInfoOrders.Dock = DockStyle.Top;
			gbInfoOrders.Location = new Point(4, 440);
			gbInfoOrders.Margin = new Padding(4);
			gbInfoOrders.Name = "gbInfoOrders";
			gbInfoOrders.Size = new Size(448, 45);
			gbInfoOrders.TabIndex = 5;
			gbInfoOrders.TabStop = false;
			gbInfoOrders.Text = " Informational Orders ";
			// 
			// chkRequireInfoOrderAcknowledgement
			// 
			chkRequireInfoOrderAcknowledgement.BackColor = SystemColors.ControlLightLight;
			chkRequireInfoOrderAcknowledgement.ForeColor = Color.Black;
			chkRequireInfoOrderAcknowledgement.Location = new Point(18, 21);
			chkRequireInfoOrderAcknowledgement.Name = "chkRequireInfoOrderAcknowledgement";
			chkRequireInfoOrderAcknowledgement.RootElement.ControlBounds = new Rectangle(18, 21, 100, 18);
			chkRequireInfoOrderAcknowledgement.RootElement.StretchHorizontally = true;
			chkRequireInfoOrderAcknowledgement.RootElement.StretchVertically = true;
			chkRequireInfoOrderAcknowledgement.Size = new Size(381, 18);
			chkRequireInfoOrderAcknowledgement.TabIndex = 1;
			chkRequireInfoOrderAcknowledgement.Text = "Require acknowledgement of Information orders for each resident";
			// 
			// grpPreSelection
			// 
			grpPreSelection.Controls.Add(txtPreSelectTimeout);
			grpPreSelection.Controls.Add(chkPreSelectSameUser);
			grpPreSelection.Controls.Add(chkExpirePreSelect);
			grpPreSelection.Controls.Add(chkPreSelectEnable);
			grpPreSelection.Dock = DockStyle.Top;
			grpPreSelection.Location = new Point(4, 357);
			grpPreSelection.Margin = new Padding(4);
			grpPreSelection.Name = "grpPreSelection";
			grpPreSelection.Size = new Size(448, 83);
			grpPreSelection.TabIndex = 4;
			grpPreSelection.TabStop = false;
			grpPreSelection.Text = "Pre-selection";
			// 
			// txtPreSelectTimeout
			//  
			txtPreSelectTimeout.Enabled = false;
			txtPreSelectTimeout.Location = new Point(226, 57);
			txtPreSelectTimeout.Name = "txtPreSelectTimeout";
			txtPreSelectTimeout.Size = new Size(30, 20);
			txtPreSelectTimeout.TabIndex = 3;
			// 
			// chkPreSelectSameUser
			// 
			chkPreSelectSameUser.BackColor = SystemColors.ControlLightLight;
			chkPreSelectSameUser.Enabled = false;
			chkPreSelectSameUser.ForeColor = Color.Black;
			chkPreSelectSameUser.Location = new Point(39, 37);
			chkPreSelectSameUser.Name = "chkPreSelectSameUser";
			chkPreSelectSameUser.RootElement.ControlBounds = new Rectangle(39, 37, 100, 18);
			chkPreSelectSameUser.RootElement.Enabled = false;
			chkPreSelectSameUser.RootElement.StretchHorizontally = true;
			chkPreSelectSameUser.RootElement.StretchVertically = true;
			chkPreSelectSameUser.Size = new Size(360, 18);
			chkPreSelectSameUser.TabIndex = 1;
			chkPreSelectSameUser.Text = "Person who saves pick list is the ONLY one who can retrieve them.";
			// 
			// chkExpirePreSelect
			// 
			chkExpirePreSelect.BackColor = SystemColors.ControlLightLight;
			chkExpirePreSelect.Enabled = false;
			chkExpirePreSelect.ForeColor = Color.Black;
			chkExpirePreSelect.Location = new Point(39, 58);
			chkExpirePreSelect.Name = "chkExpirePreSelect";
			chkExpirePreSelect.RootElement.ControlBounds = new Rectangle(39, 58, 100, 18);
			chkExpirePreSelect.RootElement.Enabled = false;
			chkExpirePreSelect.RootElement.StretchHorizontally = true;
			chkExpirePreSelect.RootElement.StretchVertically = true;
			chkExpirePreSelect.Size = new Size(275, 18);
			chkExpirePreSelect.TabIndex = 2;
			chkExpirePreSelect.Text = "Saved med pick lists expire after              minutes.";
			chkExpirePreSelect.ToggleStateChanged += chkExpirePreSelect_ToggleStateChanged;
			// 
			// chkPreSelectEnable
			// 
			chkPreSelectEnable.BackColor = SystemColors.ControlLightLight;
			chkPreSelectEnable.ForeColor = Color.Black;
			chkPreSelectEnable.Location = new Point(18, 17);
			chkPreSelectEnable.Name = "chkPreSelectEnable";
			chkPreSelectEnable.RootElement.ControlBounds = new Rectangle(18, 17, 100, 18);
			chkPreSelectEnable.RootElement.StretchHorizontally = true;
			chkPreSelectEnable.RootElement.StretchVertically = true;
			chkPreSelectEnable.Size = new Size(296, 18);
			chkPreSelectEnable.TabIndex = 0;
			chkPreSelectEnable.Text = "Enable saving med pick list (check if you pre-pour)";
			chkPreSelectEnable.ToggleStateChanged += chkPreSelectEnable_ToggleStateChanged;
			// 
			// grpBxSelfAdminBehavior
			// 
			grpBxSelfAdminBehavior.Controls.Add(rbtnSelfAdminCannotBeRecorded);
			grpBxSelfAdminBehavior.Controls.Add(rbtnSelfAdminCanBeRecorded);
			grpBxSelfAdminBehavior.Dock = DockStyle.Top;
			grpBxSelfAdminBehavior.Location = new Point(4, 294);
			grpBxSelfAdminBehavior.Margin = new Padding(4);
			grpBxSelfAdminBehavior.Name = "grpBxSelfAdminBehavior";
			grpBxSelfAdminBehavior.Size = new Size(448, 63);
			grpBxSelfAdminBehavior.TabIndex = 3;
			grpBxSelfAdminBehavior.TabStop = false;
			grpBxSelfAdminBehavior.Text = "Behavior of Self-admin/Home-Health";
			// 
			// rbtnSelfAdminCannotBeRecorded
			// 
			rbtnSelfAdminCannotBeRecorded.AutoSize = true;
			rbtnSelfAdminCannotBeRecorded.Location = new Point(17, 38);
			rbtnSelfAdminCannotBeRecorded.Name = "rbtnSelfAdminCannotBeRecorded";
			rbtnSelfAdminCannotBeRecorded.Size = new Size(258, 17);
			rbtnSelfAdminCannotBeRecorded.TabIndex = 1;
			rbtnSelfAdminCannotBeRecorded.Text = "Shows in $(Med Pass), but can NOT be recorded";
			rbtnSelfAdminCannotBeRecorded.UseVisualStyleBackColor = true;
			// 
			// rbtnSelfAdminCanBeRecorded
			// 
			rbtnSelfAdminCanBeRecorded.AutoSize = true;
			rbtnSelfAdminCanBeRecorded.Checked = true;
			rbtnSelfAdminCanBeRecorded.Location = new Point(17, 19);
			rbtnSelfAdminCanBeRecorded.Name = "rbtnSelfAdminCanBeRecorded";
			rbtnSelfAdminCanBeRecorded.Size = new Size(327, 17);
			rbtnSelfAdminCanBeRecorded.TabIndex = 0;
			rbtnSelfAdminCanBeRecorded.TabStop = true;
			rbtnSelfAdminCanBeRecorded.Text = "Shows in $(Med Pass), and CAN be recorded, but NOT required";
			rbtnSelfAdminCanBeRecorded.UseVisualStyleBackColor = true;
			// 
			// grpPromptEarlyLate
			// 
			grpPromptEarlyLate.Controls.Add(txtEarlyLateThreshold);
			grpPromptEarlyLate.Controls.Add(_lblMinutes);
			grpPromptEarlyLate.Controls.Add(chkPromptEarlyLate);
			grpPromptEarlyLate.Controls.Add(chkPromptExceedParams);
			grpPromptEarlyLate.Dock = DockStyle.Top;
			grpPromptEarlyLate.Location = new Point(4, 214);
			grpPromptEarlyLate.Margin = new Padding(4);
			grpPromptEarlyLate.Name = "grpPromptEarlyLate";
			grpPromptEarlyLate.Size = new Size(448, 80);
			grpPromptEarlyLate.TabIndex = 2;
			grpPromptEarlyLate.TabStop = false;
			grpPromptEarlyLate.Text = "$(Med Pass) Prompts";
			// 
			// txtEarlyLateThreshold
			// 
			txtEarlyLateThreshold.Location = new Point(357, 21);
			txtEarlyLateThreshold.Name = "txtEarlyLateThreshold";
			txtEarlyLateThreshold.Size = new Size(30, 20);
			txtEarlyLateThreshold.TabIndex = 1;
			txtEarlyLateThreshold.Visible = false;
			txtEarlyLateThreshold.Validating += TxtEarlyLateThresholdValidating;
			// 
			// _lblMinutes
			// 
			_lblMinutes.AutoSize = true;
			_lblMinutes.Location = new Point(299, 24);
			_lblMinutes.Name = "_lblMinutes";
			_lblMinutes.Size = new Size(135, 13);
			_lblMinutes.TabIndex = 0;
			_lblMinutes.Text = "Threshold:             minutes.";
			_lblMinutes.Visible = false;
			// 
			// chkPromptEarlyLate
			// 
			chkPromptEarlyLate.BackColor = SystemColors.ControlLightLight;
			chkPromptEarlyLate.ForeColor = Color.Black;
			chkPromptEarlyLate.Location = new Point(18, 23);
			chkPromptEarlyLate.Name = "chkPromptEarlyLate";
			chkPromptEarlyLate.RootElement.ControlBounds = new Rectangle(18, 23, 100, 18);
			chkPromptEarlyLate.RootElement.StretchHorizontally = true;
			chkPromptEarlyLate.RootElement.StretchVertically = true;
			chkPromptEarlyLate.Size = new Size(287, 18);
			chkPromptEarlyLate.TabIndex = 0;
			chkPromptEarlyLate.Text = "Prompt for Reason when items given too early/late.";
			chkPromptEarlyLate.ToggleStateChanged += chkPromptEarlyLate_ToggleStateChanged;
			// 
			// chkPromptExceedParams
			// 
			chkPromptExceedParams.BackColor = SystemColors.ControlLightLight;
			chkPromptExceedParams.ForeColor = Color.Black;
			chkPromptExceedParams.Location = new Point(18, 50);
			chkPromptExceedParams.Name = "chkPromptExceedParams";
			chkPromptExceedParams.RootElement.ControlBounds = new Rectangle(18, 50, 100, 18);
			chkPromptExceedParams.RootElement.StretchHorizontally = true;
			chkPromptExceedParams.RootElement.StretchVertically = true;
			chkPromptExceedParams.Size = new Size(287, 18);
			chkPromptExceedParams.TabIndex = 0;
			chkPromptExceedParams.Text = "Prompt for Reason when exceeding parameters.";
			// 
			// grpADLs
			// 
			grpADLs.Controls.Add(chckbxSeparateADLCartDefinition);
			grpADLs.Controls.Add(chckbxEnableADLTracking);
			grpADLs.Controls.Add(chkRecordDurationADL);
			grpADLs.Dock = DockStyle.Top;
			grpADLs.Location = new Point(4, 132);
			grpADLs.Margin = new Padding(4);
			grpADLs.Name = "grpADLs";
			grpADLs.Size = new Size(448, 82);
			grpADLs.TabIndex = 1;
			grpADLs.TabStop = false;
			grpADLs.Text = "ADLs";
			// 
			// chckbxSeparateADLCartDefinition
			// 
			chckbxSeparateADLCartDefinition.BackColor = SystemColors.ControlLightLight;
			chckbxSeparateADLCartDefinition.ForeColor = Color.Black;
			chckbxSeparateADLCartDefinition.Location = new Point(39, 35);
			chckbxSeparateADLCartDefinition.Name = "chckbxSeparateADLCartDefinition";
			chckbxSeparateADLCartDefinition.RootElement.ControlBounds = new Rectangle(39, 35, 100, 18);
			chckbxSeparateADLCartDefinition.RootElement.StretchHorizontally = true;
			chckbxSeparateADLCartDefinition.RootElement.StretchVertically = true;
			chckbxSeparateADLCartDefinition.Size = new Size(207, 18);
			chckbxSeparateADLCartDefinition.TabIndex = 1;
			chckbxSeparateADLCartDefinition.Text = "Separate ADL $(Cart) definition";
			chckbxSeparateADLCartDefinition.ToggleStateChanged += chckbxEnableADLTracking_ToggleStateChanged;
			// 
			// chckbxEnableADLTracking
			// 
			chckbxEnableADLTracking.BackColor = SystemColors.ControlLightLight;
			chckbxEnableADLTracking.ForeColor = Color.Black;
			chckbxEnableADLTracking.Location = new Point(17, 16);
			chckbxEnableADLTracking.Name = "chckbxEnableADLTracking";
			chckbxEnableADLTracking.RootElement.ControlBounds = new Rectangle(17, 16, 100, 18);
			chckbxEnableADLTracking.RootElement.StretchHorizontally = true;
			chckbxEnableADLTracking.RootElement.StretchVertically = true;
			chckbxEnableADLTracking.Size = new Size(154, 18);
			chckbxEnableADLTracking.TabIndex = 0;
			chckbxEnableADLTracking.Text = "Enable ADL Tracking";
			chckbxEnableADLTracking.ToggleStateChanged += chckbxEnableADLTracking_ToggleStateChanged;
			// 
			// chkRecordDurationADL
			// 
			chkRecordDurationADL.BackColor = SystemColors.ControlLightLight;
			chkRecordDurationADL.ForeColor = Color.Black;
			chkRecordDurationADL.Location = new Point(17, 54);
			chkRecordDurationADL.Name = "chkRecordDurationADL";
			chkRecordDurationADL.RootElement.ControlBounds = new Rectangle(17, 54, 100, 18);
			chkRecordDurationADL.RootElement.StretchHorizontally = true;
			chkRecordDurationADL.RootElement.StretchVertically = true;
			chkRecordDurationADL.Size = new Size(154, 18);
			chkRecordDurationADL.TabIndex = 0;
			chkRecordDurationADL.Text = "Record Duration";
			// 
			// grpTreatmentMedPasses
			// 
			grpTreatmentMedPasses.Controls.Add(chckbEnableAltMedCart);
			grpTreatmentMedPasses.Controls.Add(chckbSeparateTreatmentCartDefinition);
			grpTreatmentMedPasses.Controls.Add(chckbPrintAllOnMAR);
			grpTreatmentMedPasses.Controls.Add(medSeparate);
			grpTreatmentMedPasses.Controls.Add(medTogether);
			grpTreatmentMedPasses.Dock = DockStyle.Top;
			grpTreatmentMedPasses.Location = new Point(4, 4);
			grpTreatmentMedPasses.Margin = new Padding(4);
			grpTreatmentMedPasses.Name = "grpTreatmentMedPasses";
			grpTreatmentMedPasses.Size = new Size(448, 128);
			grpTreatmentMedPasses.TabIndex = 0;
			grpTreatmentMedPasses.TabStop = false;
			grpTreatmentMedPasses.Text = "Treatments and Meds";
			// 
			// chckbEnableAltMedCart
			// 
			chckbEnableAltMedCart.BackColor = SystemColors.ControlLightLight;
			chckbEnableAltMedCart.ForeColor = Color.Black;
			chckbEnableAltMedCart.Location = new Point(17, 105);
			chckbEnableAltMedCart.Name = "chckbEnableAltMedCart";
			chckbEnableAltMedCart.RootElement.ControlBounds = new Rectangle(17, 105, 100, 18);
			chckbEnableAltMedCart.Size = new Size(239, 18);
			chckbEnableAltMedCart.TabIndex = 4;
			chckbEnableAltMedCart.Text = "Enable Alternate Med $(Cart) for all Patients";
			// 
			// chckbSeparateTreatmentCartDefinition
			// 
			chckbSeparateTreatmentCartDefinition.BackColor = SystemColors.ControlLightLight;
			chckbSeparateTreatmentCartDefinition.Enabled = false;
			chckbSeparateTreatmentCartDefinition.ForeColor = Color.Black;
			chckbSeparateTreatmentCartDefinition.Location = new Point(39, 75);
			chckbSeparateTreatmentCartDefinition.Name = "chckbSeparateTreatmentCartDefinition";
			chckbSeparateTreatmentCartDefinition.RootElement.ControlBounds = new Rectangle(39, 75, 100, 18);
			chckbSeparateTreatmentCartDefinition.RootElement.Enabled = false;
			chckbSeparateTreatmentCartDefinition.RootElement.StretchHorizontally = true;
			chckbSeparateTreatmentCartDefinition.RootElement.StretchVertically = true;
			chckbSeparateTreatmentCartDefinition.Size = new Size(248, 18);
			chckbSeparateTreatmentCartDefinition.TabIndex = 3;
			chckbSeparateTreatmentCartDefinition.Text = "Separate Treatment $(Cart) Definition";
			// 
			// chckbPrintAllOnMAR
			// 
			chckbPrintAllOnMAR.BackColor = SystemColors.ControlLightLight;
			chckbPrintAllOnMAR.Enabled = false;
			chckbPrintAllOnMAR.ForeColor = Color.Black;
			chckbPrintAllOnMAR.Location = new Point(39, 35);
			chckbPrintAllOnMAR.Name = "chckbPrintAllOnMAR";
			chckbPrintAllOnMAR.RootElement.ControlBounds = new Rectangle(39, 35, 100, 18);
			chckbPrintAllOnMAR.RootElement.Enabled = false;
			chckbPrintAllOnMAR.RootElement.StretchHorizontally = true;
			chckbPrintAllOnMAR.RootElement.StretchVertically = true;
			chckbPrintAllOnMAR.Size = new Size(207, 18);
			chckbPrintAllOnMAR.TabIndex = 1;
			chckbPrintAllOnMAR.Text = "Always Print Treatments on MAR";
			// 
			// medSeparate
			// 
			medSeparate.AutoSize = true;
			medSeparate.Location = new Point(17, 56);
			medSeparate.Name = "medSeparate";
			medSeparate.Size = new Size(288, 17);
			medSeparate.TabIndex = 2;
			medSeparate.Text = "Record Treatments in a different $(Pass) from the Meds.\r\n";
			medSeparate.UseVisualStyleBackColor = true;
			medSeparate.CheckedChanged += medSeparate_CheckedChanged;
			// 
			// medTogether
			// 
			medTogether.AutoSize = true;
			medTogether.Checked = true;
			medTogether.Location = new Point(17, 16);
			medTogether.Name = "medTogether";
			medTogether.Size = new Size(208, 17);
			medTogether.TabIndex = 0;
			medTogether.TabStop = true;
			medTogether.Text = "Record Treatments and Meds together";
			medTogether.UseVisualStyleBackColor = true;
			medTogether.CheckedChanged += medTogether_CheckedChanged;
			// 
			// pnlMedPassRight
			// 
			pnlMedPassRight.AutoSize = true;
			tlpMedPass.SetColumnSpan(pnlMedPassRight, 2);
			pnlMedPassRight.Controls.Add(gbPPERequirements);
			pnlMedPassRight.Controls.Add(gbCheckDosage);
			pnlMedPassRight.Controls.Add(gbShowPRN);
			pnlMedPassRight.Controls.Add(grpStockItems);
			pnlMedPassRight.Controls.Add(grpSecondSignature);
			pnlMedPassRight.Controls.Add(grpPatientCenteredCare);
			pnlMedPassRight.Controls.Add(grpAlerts);
			pnlMedPassRight.Controls.Add(grpbxTagsConfiguration);
			pnlMedPassRight.Dock = DockStyle.Top;
			pnlMedPassRight.Location = new Point(456, 0);
			pnlMedPassRight.Margin = new Padding(0);
			pnlMedPassRight.MinimumSize = new Size(306, 0);
			pnlMedPassRight.Name = "pnlMedPassRight";
			pnlMedPassRight.Padding = new Padding(4);
			pnlMedPassRight.Size = new Size(316, 678);
			pnlMedPassRight.TabIndex = 1;
			// 
			// gbPPERequirements
			// 
			this.gbPPERequirements.Controls.Add(this.chkPPERequirements);
			this.gbPPERequirements.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbPPERequirements.Location = new System.Drawing.Point(4, 533);
			this.gbPPERequirements.Name = "gbPPERequirements";
			this.gbPPERequirements.Size = new System.Drawing.Size(308, 71);
			this.gbPPERequirements.TabIndex = 7;
			this.gbPPERequirements.TabStop = false;
			this.gbPPERequirements.Text = "PPE Requirements";
			// 
			// chkPPERequirements
			// 
			this.chkPPERequirements.AutoSize = false;
			this.chkPPERequirements.Location = new System.Drawing.Point(10, 21);
			this.chkPPERequirements.Name = "chkPPERequirements";
			this.chkPPERequirements.Size = new System.Drawing.Size(292, 32);
			this.chkPPERequirements.TabIndex = 0;
			this.chkPPERequirements.Text = "Show resident Personal Protective Equipment requirements within $(Med Pass)";
			this.chkPPERequirements.TextWrap = true;
			// 
			// gbCheckDosage
			// 
			this.gbCheckDosage.Controls.Add(this.chkPromtAmountForDifferentDosages);
			this.gbCheckDosage.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbCheckDosage.Location = new System.Drawing.Point(4, 513);
			this.gbCheckDosage.Name = "gbCheckDosage";
			this.gbCheckDosage.Size = new System.Drawing.Size(308, 71);
			this.gbCheckDosage.TabIndex = 6;
			this.gbCheckDosage.TabStop = false;
			this.gbCheckDosage.Text = " Check Dosage ";
			// 
			// chkPromtAmountForDifferentDosages
			// 
			this.chkPromtAmountForDifferentDosages.AutoSize = false;
			this.chkPromtAmountForDifferentDosages.Location = new System.Drawing.Point(10, 21);
			this.chkPromtAmountForDifferentDosages.Name = "chkPromtAmountForDifferentDosages";
			this.chkPromtAmountForDifferentDosages.Size = new System.Drawing.Size(292, 32);
			this.chkPromtAmountForDifferentDosages.TabIndex = 0;
			this.chkPromtAmountForDifferentDosages.Text = "Prompt for amount when HOAs have different dosages (e.g. 1 tab at 8AM, 2 tabs 5PM)" +
    "";
			this.chkPromtAmountForDifferentDosages.TextWrap = true;
			// 
			// gbShowPRN
			// 
			gbShowPRN.Controls.Add(chkAllowExceptionForPrn);
			gbShowPRN.Controls.Add(chbEnablePRNPass);
			gbShowPRN.Controls.Add(chkExcludePRNFollowUpFromAlerts);
			gbShowPRN.Controls.Add(chkAlwaysShowPRN);
			gbShowPRN.Controls.Add(lblDefualPRNFollowUp);
			gbShowPRN.Controls.Add(cbDefualPRNFollowUp);
			gbShowPRN.Dock = DockStyle.Top;
			gbShowPRN.Location = new Point(4, 368);
			gbShowPRN.Margin = new Padding(4);
			gbShowPRN.Name = "gbShowPRN";
			gbShowPRN.Size = new Size(308, 145);
			gbShowPRN.TabIndex = 3;
			gbShowPRN.TabStop = false;
			gbShowPRN.Text = "PRN";
			// 
			// chkAllowExceptionForPrn
			// 
			chkAllowExceptionForPrn.Location = new Point(10, 117);
			chkAllowExceptionForPrn.Margin = new Padding(2);
			chkAllowExceptionForPrn.Name = "chkAllowExceptionForPrn";
			chkAllowExceptionForPrn.Size = new Size(239, 18);
			chkAllowExceptionForPrn.TabIndex = 3;
			chkAllowExceptionForPrn.Text = "Allow user to record an Exception for a PRN";
			// 
			// chbEnablePRNPass
			// 
			chbEnablePRNPass.Location = new Point(10, 91);
			chbEnablePRNPass.Name = "chbEnablePRNPass";
			chbEnablePRNPass.Size = new Size(103, 18);
			chbEnablePRNPass.TabIndex = 2;
			chbEnablePRNPass.Text = "Enable PRN $(Pass)";
			// 
			// chkExcludePRNFollowUpFromAlerts
			// 
			chkExcludePRNFollowUpFromAlerts.BackColor = SystemColors.ControlLightLight;
			chkExcludePRNFollowUpFromAlerts.ForeColor = Color.Black;
			chkExcludePRNFollowUpFromAlerts.Location = new Point(10, 65);
			chkExcludePRNFollowUpFromAlerts.Name = "chkExcludePRNFollowUpFromAlerts";
			chkExcludePRNFollowUpFromAlerts.RootElement.ControlBounds = new Rectangle(10, 65, 100, 18);
			chkExcludePRNFollowUpFromAlerts.RootElement.StretchHorizontally = true;
			chkExcludePRNFollowUpFromAlerts.RootElement.StretchVertically = true;
			chkExcludePRNFollowUpFromAlerts.Size = new Size(267, 18);
			chkExcludePRNFollowUpFromAlerts.TabIndex = 1;
			chkExcludePRNFollowUpFromAlerts.Text = "Exclude PRN Follow-ups from the Alerts window";
			// 
			// chkAlwaysShowPRN
			// 
			chkAlwaysShowPRN.BackColor = SystemColors.ControlLightLight;
			chkAlwaysShowPRN.ForeColor = Color.Black;
			chkAlwaysShowPRN.Location = new Point(10, 19);
			chkAlwaysShowPRN.Name = "chkAlwaysShowPRN";
			chkAlwaysShowPRN.RootElement.ControlBounds = new Rectangle(10, 19, 100, 18);
			chkAlwaysShowPRN.RootElement.StretchHorizontally = true;
			chkAlwaysShowPRN.RootElement.StretchVertically = true;
			chkAlwaysShowPRN.Size = new Size(267, 18);
			chkAlwaysShowPRN.TabIndex = 0;
			chkAlwaysShowPRN.Text = "Always Show PRN";
			// 
			// lblDefualPRNFollowUp
			// 
			lblDefualPRNFollowUp.ForeColor = Color.Black;
			lblDefualPRNFollowUp.Location = new Point(10, 42);
			lblDefualPRNFollowUp.Name = "lblDefualPRNFollowUp";
			lblDefualPRNFollowUp.Size = new Size(143, 18);
			lblDefualPRNFollowUp.TabIndex = 1;
			lblDefualPRNFollowUp.Text = "Default PRN Follow-up:";
			// 
			// cbDefualPRNFollowUp
			// 
			cbDefualPRNFollowUp.DropDownStyle = ComboBoxStyle.DropDownList;
			cbDefualPRNFollowUp.FormattingEnabled = true;
			cbDefualPRNFollowUp.Location = new Point(162, 39);
			cbDefualPRNFollowUp.Name = "cbDefualPRNFollowUp";
			cbDefualPRNFollowUp.Size = new Size(125, 21);
			cbDefualPRNFollowUp.TabIndex = 1;
			// 
			// grpStockItems
			// 
			grpStockItems.Controls.Add(picStockItemsHover);
			grpStockItems.Controls.Add(chkStockItems);
			grpStockItems.Dock = DockStyle.Top;
			grpStockItems.Location = new Point(4, 319);
			grpStockItems.Margin = new Padding(4);
			grpStockItems.Name = "grpStockItems";
			grpStockItems.Size = new Size(308, 49);
			grpStockItems.TabIndex = 1;
			grpStockItems.TabStop = false;
			grpStockItems.Text = "$(Stock Items)";
			// 
			// picStockItemsHover
			// 
			picStockItemsHover.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			picStockItemsHover.Image = Resources.info_small;
			picStockItemsHover.Location = new Point(286, 19);
			picStockItemsHover.Name = "picStockItemsHover";
			picStockItemsHover.Size = new Size(16, 16);
			picStockItemsHover.SizeMode = PictureBoxSizeMode.StretchImage;
			picStockItemsHover.TabIndex = 11;
			picStockItemsHover.TabStop = false;
			// 
			// chkStockItems
			// 
			chkStockItems.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			chkStockItems.AutoSize = false;
			chkStockItems.BackColor = SystemColors.ControlLightLight;
			chkStockItems.CheckAlignment = ContentAlignment.TopLeft;
			chkStockItems.ForeColor = Color.Black;
			chkStockItems.Location = new Point(10, 19);
			chkStockItems.Name = "chkStockItems";
			chkStockItems.Size = new Size(259, 21);
			chkStockItems.TabIndex = 10;
			chkStockItems.Text = "Enable recording of $(Stock Items)/Unprofiled meds";
			chkStockItems.TextAlignment = ContentAlignment.TopLeft;
			chkStockItems.TextWrap = true;
			// 
			// grpSecondSignature
			// 
			grpSecondSignature.Controls.Add(chkbxEnableSecondSignature);
			grpSecondSignature.Controls.Add(pnlSecondSignatureRoles);
			grpSecondSignature.Controls.Add(rbtnOnlyAtOrdersScreen);
			grpSecondSignature.Controls.Add(rbtnAllMeds);
			grpSecondSignature.Controls.Add(rbtnForControlledMeds);
			grpSecondSignature.Dock = DockStyle.Top;
			grpSecondSignature.Location = new Point(4, 222);
			grpSecondSignature.Margin = new Padding(4);
			grpSecondSignature.Name = "grpSecondSignature";
			grpSecondSignature.Size = new Size(308, 140);
			grpSecondSignature.TabIndex = 0;
			grpSecondSignature.TabStop = false;
			grpSecondSignature.Text = "Second Signature";
			// 
			// pnlSecondSignatureRoles
			// 
			pnlSecondSignatureRoles.Controls.Add(rbtnSecondSignatureForAllUsers);
			pnlSecondSignatureRoles.Controls.Add(rbtnSecondSignatureForSpecificUserRoles);
			pnlSecondSignatureRoles.Controls.Add(ctlRolesTeams);
			// Above the radio beside it: Mono sizes the radio past the box's left end, which hid "(none)".
			ctlRolesTeams.BringToFront();
			pnlSecondSignatureRoles.Location = new Point(30, 34);
			pnlSecondSignatureRoles.Margin = new Padding(4);
			pnlSecondSignatureRoles.Name = "grpSecondSignature";
			pnlSecondSignatureRoles.Size = new Size(400, 46);
			pnlSecondSignatureRoles.TabIndex = 0;
			pnlSecondSignatureRoles.TabStop = false;
			// 
			// chkbxEnableSecondSignature
			// 
			chkbxEnableSecondSignature.BackColor = SystemColors.ControlLightLight;
			chkbxEnableSecondSignature.ForeColor = Color.Black;
			chkbxEnableSecondSignature.Location = new Point(10, 18);
			chkbxEnableSecondSignature.Name = "chkbxEnableSecondSignature";
			chkbxEnableSecondSignature.Size = new Size(241, 18);
			chkbxEnableSecondSignature.TabIndex = 11;
			chkbxEnableSecondSignature.Text = "Enable second signature during $(Med Pass)";
			chkbxEnableSecondSignature.ToggleStateChanged += chkbxEnableSecondSignature_ToggleStateChanged;
			// 
			// ctlRolesTeams
			// 
			ctlRolesTeams.AutoSize = true;
			ctlRolesTeams.Name = "ctlRolesTeams";
			ctlRolesTeams.Location = new Point(134, 22);
			ctlRolesTeams.PreferedControls = DortaRex.GalsaNex.Controls.Simple.Base.MultiSelectEntry.ControlsType.ListBox;
			ctlRolesTeams.EmptyListText = "(none)";
			ctlRolesTeams.Size = new Size(178, 21);
			ctlRolesTeams.TabIndex = 1;
			// 
			// rbtnOnlyAtOrdersScreen
			// 
			rbtnOnlyAtOrdersScreen.AutoSize = true;
			rbtnOnlyAtOrdersScreen.Location = new Point(71, 116);
			rbtnOnlyAtOrdersScreen.Name = "rbtnOnlyAtOrdersScreen";
			rbtnOnlyAtOrdersScreen.Size = new Size(219, 17);
			rbtnOnlyAtOrdersScreen.TabIndex = 14;
			rbtnOnlyAtOrdersScreen.Text = "Only when specified at the Orders screen";
			rbtnOnlyAtOrdersScreen.UseVisualStyleBackColor = true;
			// 
			// rbtnAllMeds
			// 
			rbtnAllMeds.AutoSize = true;
			rbtnAllMeds.Location = new Point(71, 98);
			rbtnAllMeds.Name = "rbtnAllMeds";
			rbtnAllMeds.Size = new Size(65, 17);
			rbtnAllMeds.TabIndex = 13;
			rbtnAllMeds.Text = "All Meds";
			rbtnAllMeds.UseVisualStyleBackColor = true;
			// 
			// rbtnForControlledMeds
			// 
			rbtnForControlledMeds.AutoSize = true;
			rbtnForControlledMeds.Location = new Point(71, 81);
			rbtnForControlledMeds.Name = "rbtnForControlledMeds";
			rbtnForControlledMeds.Size = new Size(141, 17);
			rbtnForControlledMeds.TabIndex = 12;
			rbtnForControlledMeds.Text = "For Controlled Meds only";
			rbtnForControlledMeds.UseVisualStyleBackColor = true;
			// 
			// rbtnSecondSignatureForAllUsers
			// 
			rbtnSecondSignatureForAllUsers.AutoSize = true;
			rbtnSecondSignatureForAllUsers.Location = new Point(4, 4);
			rbtnSecondSignatureForAllUsers.Name = "rbtnSecondSignatureForAllUsers";
			rbtnSecondSignatureForAllUsers.Size = new Size(100, 17);
			rbtnSecondSignatureForAllUsers.TabIndex = 13;
			rbtnSecondSignatureForAllUsers.Text = "For all users";
			rbtnSecondSignatureForAllUsers.UseVisualStyleBackColor = true;
			// 
			// rbtnSecondSignatureForSpecificUserRoles
			// 
			rbtnSecondSignatureForSpecificUserRoles.AutoSize = true;
			rbtnSecondSignatureForSpecificUserRoles.Location = new Point(4, 24);
			rbtnSecondSignatureForSpecificUserRoles.Name = "rbtnSecondSignatureForSpecificUserRoles";
			rbtnSecondSignatureForSpecificUserRoles.Size = new Size(100, 17);
			rbtnSecondSignatureForSpecificUserRoles.TabIndex = 13;
			rbtnSecondSignatureForSpecificUserRoles.Text = "For specific user roles:";
			rbtnSecondSignatureForSpecificUserRoles.UseVisualStyleBackColor = true;
			rbtnSecondSignatureForSpecificUserRoles.CheckedChanged += rbtnSecondSignatureForSpecificUserRolesCheckedChanged;
			// 
			// grpPatientCenteredCare
			// 
			grpPatientCenteredCare.Controls.Add(picHelpHover);
			grpPatientCenteredCare.Controls.Add(cbEnablePtCenteredCare);
			grpPatientCenteredCare.Dock = DockStyle.Top;
			grpPatientCenteredCare.Location = new Point(4, 173);
			grpPatientCenteredCare.Margin = new Padding(4);
			grpPatientCenteredCare.Name = "grpPatientCenteredCare";
			grpPatientCenteredCare.Size = new Size(308, 49);
			grpPatientCenteredCare.TabIndex = 2;
			grpPatientCenteredCare.TabStop = false;
			grpPatientCenteredCare.Text = "Patient-centered care";
			// 
			// picHelpHover
			// 
			picHelpHover.Image = Resources.info_small;
			picHelpHover.Location = new Point(188, 19);
			picHelpHover.Name = "picHelpHover";
			picHelpHover.Size = new Size(16, 16);
			picHelpHover.SizeMode = PictureBoxSizeMode.StretchImage;
			picHelpHover.TabIndex = 11;
			picHelpHover.TabStop = false;
			// 
			// cbEnablePtCenteredCare
			// 
			cbEnablePtCenteredCare.BackColor = SystemColors.ControlLightLight;
			cbEnablePtCenteredCare.ForeColor = Color.Black;
			cbEnablePtCenteredCare.Location = new Point(10, 19);
			cbEnablePtCenteredCare.Name = "cbEnablePtCenteredCare";
			cbEnablePtCenteredCare.RootElement.ControlBounds = new Rectangle(10, 19, 100, 18);
			cbEnablePtCenteredCare.RootElement.StretchHorizontally = true;
			cbEnablePtCenteredCare.RootElement.StretchVertically = true;
			cbEnablePtCenteredCare.Size = new Size(187, 18);
			cbEnablePtCenteredCare.TabIndex = 10;
			cbEnablePtCenteredCare.Text = "Enable Patient-centered care";
			cbEnablePtCenteredCare.TextAlignment = ContentAlignment.MiddleCenter;
			// 
			// grpAlerts
			// 
			grpAlerts.Controls.Add(txtReminderMinutes);
			grpAlerts.Controls.Add(label5);
			grpAlerts.Dock = DockStyle.Top;
			grpAlerts.Location = new Point(4, 129);
			grpAlerts.Margin = new Padding(4);
			grpAlerts.Name = "grpAlerts";
			grpAlerts.Size = new Size(308, 44);
			grpAlerts.TabIndex = 5;
			grpAlerts.TabStop = false;
			grpAlerts.Text = "Alerts";
			// 
			// txtReminderMinutes
			// 
			txtReminderMinutes.Location = new Point(183, 16);
			txtReminderMinutes.Name = "txtReminderMinutes";
			txtReminderMinutes.Size = new Size(30, 20);
			txtReminderMinutes.TabIndex = 1;
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new Point(15, 19);
			label5.Name = "label5";
			label5.Size = new Size(245, 13);
			label5.TabIndex = 0;
			label5.Text = "Show Alerts for missed items after              minutes.";
			// 
			// grpbxTagsConfiguration
			// 
			grpbxTagsConfiguration.Controls.Add(lblExpiringOrdersDaysBefore);
			grpbxTagsConfiguration.Controls.Add(lblDCdOrdersDaysAfter);
			grpbxTagsConfiguration.Controls.Add(lblNewOrdersDaysAfter);
			grpbxTagsConfiguration.Controls.Add(tbExpiringOrdersTag);
			grpbxTagsConfiguration.Controls.Add(tbDCdOrdersTag);
			grpbxTagsConfiguration.Controls.Add(tbNewOrdersTag);
			grpbxTagsConfiguration.Controls.Add(lblExpiringOrders);
			grpbxTagsConfiguration.Controls.Add(lblDCdOrders);
			grpbxTagsConfiguration.Controls.Add(lblNewOrders);
			grpbxTagsConfiguration.Controls.Add(lblTagsConfigurationCaption);
			grpbxTagsConfiguration.Dock = DockStyle.Top;
			grpbxTagsConfiguration.Location = new Point(4, 4);
			grpbxTagsConfiguration.Margin = new Padding(4);
			grpbxTagsConfiguration.Name = "grpbxTagsConfiguration";
			grpbxTagsConfiguration.Size = new Size(308, 125);
			grpbxTagsConfiguration.TabIndex = 4;
			grpbxTagsConfiguration.TabStop = false;
			grpbxTagsConfiguration.Text = "Tags Configuration";
			// 
			// lblExpiringOrdersDaysBefore
			// 
			lblExpiringOrdersDaysBefore.AutoSize = true;
			lblExpiringOrdersDaysBefore.Location = new Point(159, 101);
			lblExpiringOrdersDaysBefore.Name = "lblExpiringOrdersDaysBefore";
			lblExpiringOrdersDaysBefore.Size = new Size(65, 13);
			lblExpiringOrdersDaysBefore.TabIndex = 0;
			lblExpiringOrdersDaysBefore.Text = "Days Before";
			// 
			// lblDCdOrdersDaysAfter
			// 
			lblDCdOrdersDaysAfter.AutoSize = true;
			lblDCdOrdersDaysAfter.Location = new Point(159, 77);
			lblDCdOrdersDaysAfter.Name = "lblDCdOrdersDaysAfter";
			lblDCdOrdersDaysAfter.Size = new Size(56, 13);
			lblDCdOrdersDaysAfter.TabIndex = 0;
			lblDCdOrdersDaysAfter.Text = "Days After";
			// 
			// lblNewOrdersDaysAfter
			// 
			lblNewOrdersDaysAfter.AutoSize = true;
			lblNewOrdersDaysAfter.Location = new Point(159, 53);
			lblNewOrdersDaysAfter.Name = "lblNewOrdersDaysAfter";
			lblNewOrdersDaysAfter.Size = new Size(56, 13);
			lblNewOrdersDaysAfter.TabIndex = 0;
			lblNewOrdersDaysAfter.Text = "Days After";
			// 
			// tbExpiringOrdersTag
			// 
			tbExpiringOrdersTag.Location = new Point(120, 98);
			tbExpiringOrdersTag.Name = "tbExpiringOrdersTag";
			tbExpiringOrdersTag.Size = new Size(33, 20);
			tbExpiringOrdersTag.TabIndex = 3;
			tbExpiringOrdersTag.Text = "0";
			tbExpiringOrdersTag.Value = 0;
			// 
			// tbDCdOrdersTag
			// 
			tbDCdOrdersTag.Location = new Point(120, 74);
			tbDCdOrdersTag.Name = "tbDCdOrdersTag";
			tbDCdOrdersTag.Size = new Size(33, 20);
			tbDCdOrdersTag.TabIndex = 2;
			tbDCdOrdersTag.Text = "0";
			tbDCdOrdersTag.Value = 0;
			// 
			// tbNewOrdersTag
			// 
			tbNewOrdersTag.Location = new Point(120, 50);
			tbNewOrdersTag.Name = "tbNewOrdersTag";
			tbNewOrdersTag.Size = new Size(33, 20);
			tbNewOrdersTag.TabIndex = 1;
			tbNewOrdersTag.Text = "0";
			tbNewOrdersTag.Value = 0;
			// 
			// lblExpiringOrders
			// 
			lblExpiringOrders.AutoSize = true;
			lblExpiringOrders.Location = new Point(36, 101);
			lblExpiringOrders.Name = "lblExpiringOrders";
			lblExpiringOrders.Size = new Size(78, 13);
			lblExpiringOrders.TabIndex = 0;
			lblExpiringOrders.Text = "Expiring Orders";
			// 
			// lblDCdOrders
			// 
			lblDCdOrders.AutoSize = true;
			lblDCdOrders.Location = new Point(36, 77);
			lblDCdOrders.Name = "lblDCdOrders";
			lblDCdOrders.Size = new Size(64, 13);
			lblDCdOrders.TabIndex = 0;
			lblDCdOrders.Text = "DC'd Orders";
			// 
			// lblNewOrders
			// 
			lblNewOrders.AutoSize = true;
			lblNewOrders.Location = new Point(36, 53);
			lblNewOrders.Name = "lblNewOrders";
			lblNewOrders.Size = new Size(63, 13);
			lblNewOrders.TabIndex = 0;
			lblNewOrders.Text = "New Orders";
			// 
			// lblTagsConfigurationCaption
			// 
			lblTagsConfigurationCaption.Location = new Point(7, 20);
			lblTagsConfigurationCaption.Name = "lblTagsConfigurationCaption";
			lblTagsConfigurationCaption.Size = new Size(243, 33);
			lblTagsConfigurationCaption.TabIndex = 0;
			lblTagsConfigurationCaption.Text = "Indicate how long you want each type of tag to appear in the $(Med Pass) and at the orders screen.";
			// 
			// MedPassCustomization
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Name = "MedPassCustomization";
			Size = new Size(773, 578);
			radPanel1.ResumeLayout(false);
			radPanel1.PerformLayout();
			tlpMedPass.ResumeLayout(false);
			tlpMedPass.PerformLayout();
			pnlMedPassLeft.ResumeLayout(false);
			gbSignaturePad.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(picSignaturePadInfo)).EndInit();
			gbHazardousDrugs.ResumeLayout(false);
			gbHazardousDrugs.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(chkEnableDrugHazard)).EndInit();
			gbInfoOrders.ResumeLayout(false);
			gbInfoOrders.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(chkRequireInfoOrderAcknowledgement)).EndInit();
			grpPreSelection.ResumeLayout(false);
			grpPreSelection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(chkPreSelectSameUser)).EndInit();
			((System.ComponentModel.ISupportInitialize)(chkExpirePreSelect)).EndInit();
			((System.ComponentModel.ISupportInitialize)(chkPreSelectEnable)).EndInit();
			grpBxSelfAdminBehavior.ResumeLayout(false);
			grpBxSelfAdminBehavior.PerformLayout();
			grpPromptEarlyLate.ResumeLayout(false);
			grpPromptEarlyLate.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(chkPromptEarlyLate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(chkPromptExceedParams)).EndInit();
			grpADLs.ResumeLayout(false);
			grpADLs.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(chckbxSeparateADLCartDefinition)).EndInit();
			((System.ComponentModel.ISupportInitialize)(chckbxEnableADLTracking)).EndInit();
			((System.ComponentModel.ISupportInitialize)(chkRecordDurationADL)).EndInit();
			grpTreatmentMedPasses.ResumeLayout(false);
			grpTreatmentMedPasses.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(chckbEnableAltMedCart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(chckbSeparateTreatmentCartDefinition)).EndInit();
			((System.ComponentModel.ISupportInitialize)(chckbPrintAllOnMAR)).EndInit();
			pnlMedPassRight.ResumeLayout(false);
			gbCheckDosage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkPromtAmountForDifferentDosages)).EndInit();
			gbShowPRN.ResumeLayout(false);
			gbShowPRN.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(chkAllowExceptionForPrn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(chbEnablePRNPass)).EndInit();
			((System.ComponentModel.ISupportInitialize)(chkExcludePRNFollowUpFromAlerts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(chkAlwaysShowPRN)).EndInit();
			grpStockItems.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(picStockItemsHover)).EndInit();
			((System.ComponentModel.ISupportInitialize)(chkStockItems)).EndInit();
			pnlSecondSignatureRoles.ResumeLayout(false);
			pnlSecondSignatureRoles.PerformLayout();
			grpSecondSignature.ResumeLayout(false);
			grpSecondSignature.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(chkbxEnableSecondSignature)).EndInit();
			grpPatientCenteredCare.ResumeLayout(false);
			grpPatientCenteredCare.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(picHelpHover)).EndInit();
			((System.ComponentModel.ISupportInitialize)(cbEnablePtCenteredCare)).EndInit();
			grpAlerts.ResumeLayout(false);
			grpAlerts.PerformLayout();
			grpbxTagsConfiguration.ResumeLayout(false);
			grpbxTagsConfiguration.PerformLayout();
			ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Owns ttMain and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tlpMedPass;
		private Panel pnlMedPassLeft;
		/// <summary>
		/// Holds the info icon and the runtime signaturePad_ checkboxes; LoadBiometricOptions
		/// resets its height on every load.
		/// </summary>
		private GroupBox gbSignaturePad;
		private GroupBox grpPreSelection;
		private TextBox txtPreSelectTimeout;
		private RadCheckBox chkPreSelectSameUser;
		private RadCheckBox chkExpirePreSelect;
		private RadCheckBox chkPreSelectEnable;
		private GroupBox grpBxSelfAdminBehavior;
		private RadioButton rbtnSelfAdminCannotBeRecorded;
		private RadioButton rbtnSelfAdminCanBeRecorded;
		private GroupBox grpPromptEarlyLate;
		private TextBox txtEarlyLateThreshold;
		/// <summary>
		/// Shown and hidden together with txtEarlyLateThreshold, which sits over the gap in its
		/// text.
		/// </summary>
		private Label _lblMinutes;
		private RadCheckBox chkPromptEarlyLate;
		private RadCheckBox chkPromptExceedParams;
		private GroupBox grpADLs;
		private RadCheckBox chckbxSeparateADLCartDefinition;
		private RadCheckBox chckbxEnableADLTracking;
		private RadCheckBox chkRecordDurationADL;
		private GroupBox grpTreatmentMedPasses;
		private RadCheckBox chckbEnableAltMedCart;
		private RadCheckBox chckbSeparateTreatmentCartDefinition;
		private RadCheckBox chckbPrintAllOnMAR;
		private RadioButton medSeparate;
		private RadioButton medTogether;
		private Panel pnlMedPassRight;
		private GroupBox gbShowPRN;
		private RadCheckBox chbEnablePRNPass;
		private RadCheckBox chkAlwaysShowPRN;
		private Label lblDefualPRNFollowUp;
		/// <summary>
		/// Bound to PRNFollowUp items: it shows each Title, and its value is the Period.
		/// </summary>
		private ComboBox cbDefualPRNFollowUp;
		private RadCheckBox chkExcludePRNFollowUpFromAlerts;
		private GroupBox grpStockItems;
		private RadCheckBox chkStockItems;
		private GroupBox grpSecondSignature;
		private RadCheckBox chkbxEnableSecondSignature;
		private RadioButton rbtnOnlyAtOrdersScreen;
		private RadioButton rbtnAllMeds;
		private RadioButton rbtnForControlledMeds;
		private Panel pnlSecondSignatureRoles;
		private RadioButton rbtnSecondSignatureForAllUsers;
		private RadioButton rbtnSecondSignatureForSpecificUserRoles;
		private global::DortaRex.GalsaNex.Controls.Simple.PerformedByControl ctlRolesTeams;
		private GroupBox grpPatientCenteredCare;
		private PictureBox picHelpHover;
		private RadCheckBox cbEnablePtCenteredCare;
		private GroupBox grpAlerts;
		private TextBox txtReminderMinutes;
		private Label label5;
		private GroupBox grpbxTagsConfiguration;
		private Label lblExpiringOrdersDaysBefore;
		private Label lblDCdOrdersDaysAfter;
		private Label lblNewOrdersDaysAfter;
		private global::DortaRex.GalsaNex.Controls.Simple.NumericTextBox tbExpiringOrdersTag;
		private global::DortaRex.GalsaNex.Controls.Simple.NumericTextBox tbDCdOrdersTag;
		private global::DortaRex.GalsaNex.Controls.Simple.NumericTextBox tbNewOrdersTag;
		private Label lblExpiringOrders;
		private Label lblDCdOrders;
		private Label lblNewOrders;
		private Label lblTagsConfigurationCaption;
		private PictureBox picStockItemsHover;
		private ToolTip ttMain;
		private RadCheckBox chkRequireInfoOrderAcknowledgement;
		private PictureBox picSignaturePadInfo;
		private RadCheckBox chkAllowExceptionForPrn;
		private GroupBox gbHazardousDrugs;
		private RadCheckBox chkEnableDrugHazard;
		private GroupBox gbInfoOrders;
		private GroupBox gbCheckDosage;
		private RadCheckBox chkPromtAmountForDifferentDosages;
		private GroupBox gbPPERequirements;
		private RadCheckBox chkPPERequirements;
  }
}
