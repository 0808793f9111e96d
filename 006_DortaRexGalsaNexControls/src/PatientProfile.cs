/*
 * Edits one resident in a data-bound user control. The Patient setter binds the business object
 * and opens an edit on it, then fills the cart combos, the import flag, the pharmacy panel, the
 * presence fields and the stock-check controls from it. Save checks the entries and may walk
 * through leave or discharge dialogs that queue a leave command on the resident, then calls
 * ApplyEdit and Save and rebinds the returned object through the same setter. Cancel rolls the
 * edit back and opens a new one. While the setter fills controls, _loading stops handlers from
 * writing back, and UpdateButtonState works out which buttons are available. Results reach the
 * host through events such as Saved, Cancelled, NeededReload, Merged and DCAllOrders.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Core.Windows;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Themes;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Commands;
using Telerik.WinControls;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Objects.Business.Enums;
using System.Diagnostics.CodeAnalysis;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;
using static DortaRex.GalsaNex.Objects.Business.ImportSettings;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Biometrics;
using DortaRex.GalsaNex.Controls.Biometrics;
using DortaRex.GalsaNex.Controls.Properties;
using NHibernate;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Controls
{
	public partial class PatientProfile : DortaRex.GalsaNex.Controls.BaseControls.Base //UserControl
	{
		private FaceSheetConfig _config;
		/// <summary>
		/// True only while the Patient setter fills controls. The stock-check handlers return early
		/// and PatientProfileDataChanged does not force Save on, so these fills are not taken as
		/// user edits.
		/// </summary>
		private bool _loading;
		/// <summary>
		/// Cached answer for the EditResidents right. Null means it has not been asked yet. CanEdit
		/// fills it on first read.
		/// </summary>
		private bool? _canEdit = null;
		/// <summary>
		/// Maps each control of an importable field to the party that owns that field.
		/// ApplyFieldsOwnership fills it once and then uses it on every load to lock fields owned
		/// by the pharmacy.
		/// </summary>
		private Dictionary<System.Windows.Forms.Control, FieldOwnership> _controlsOwnership;
		/// <summary>
		/// Read once in the constructor, and only outside design mode, so it stays false in the
		/// designer. UpdateButtonState requires it before the 911 quick print can be enabled.
		/// </summary>
		private readonly bool _quickPrintEnabled;
		/// <summary>
		/// Public delegate field, called with the bowel-monitoring checkbox state each time it
		/// changes. It may be null when no host has attached one.
		/// </summary>
		public Action<bool> BowelHealthSettingsChanged;

		public Patient Patient
		{
			// Returns the binding source's current item. When the null branch of the setter has
			// reset the source to the Patient type, there is no current resident.
			get
			{
				if (this.patientBindingSource.DataSource != null)
					return (Patient)this.patientBindingSource.Current;
				else
					return null;
			}
			// Binding a resident runs the whole refresh of the screen. Binding null disables the
			// control and leaves the bindings with their schema but no data.
			set
			{
				// The type is kept as DataSource so the designer bindings still resolve their
				// property names while nothing is shown.
				if (value == null)
				{
					_loading = false;
					this.Enabled = false;
					lblUploadedDateTimeLegend.Enabled = lblTakenDateTimeLegend.Enabled = false;
					this.patientBindingSource.DataSource = typeof(Patient);
				}
				else
				{
					// The finally block clears _loading and recomputes the buttons even if one of
					// the filling steps throws.
					try
					{
						_loading = true;
						this.Enabled = true;
						this.patientBindingSource.DataSource = value;
						// .NET's binding begins an edit on each resident the binding source is given, Mono's only on the first:
						// Cancel (CancelEdit) undid nothing on a resident bound after another, or after her save.
						value.BeginEdit();
						// A leave update that Expected Return queued on an edit left for another resident is not sent by her next save.
						value.CommandToExecute = null;
						// Reads back through the binding source, so this branch runs only when the
						// new value really became Current.
						if (Patient != null)
						{
							// The right is checked against this resident. Without it, every part
							// of the screen except the 911 quick print button is disabled.
							DisableAllExcept911(IsAllowed(SecurityRight.EditResidents, Patient));
							cbMedCart.SelectedValue = Patient.CartGuid;
							if (pnlEnableAltMedCart.Visible)
							{
								// A null alternate cart maps to Guid.Empty, so the combo selects
								// nothing instead of keeping the previous resident's cart.
								cbAltMedCart.SelectedValue = Patient.AltCartGuid ?? Guid.Empty;
							}
							cbTreatmentCart.SelectedValue = Patient.TreatmentCartGuid;
							cbADLCart.SelectedValue = Patient.ADLCartGuid;
							// The leading spaces keep the start of the notes clear of the 16-pixel
							// flag image, which sits over the top-left corner of this box.
							txtImportNotes.Text = "      " + Patient.ImportNotes;
							// The flag, the notes and the clear button appear together, and only
							// while the resident still needs review.
							btnMarkReviewed.Visible = picFlag.Visible = txtImportNotes.Visible = Patient.NeedsReview;
							
							// Unlike DisableAllExcept911 above, this checks the logged-in user's
							// general EditResidents right, not the right for this resident.
							btnMarkReviewed.Enabled = DortaRex.GalsaNex.Objects.Business.Security.UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditResidents);

							DisplayIsActive();
							
							// The panel shows when either the pharmacy code or the facility code
							// has text.
							pnlPharmacyDetails.Visible = !string.IsNullOrEmpty(Patient.PharmacyPatientCode) || !string.IsNullOrWhiteSpace(Patient.FacilityPatientCode);
							lblPharmStatus.Visible = _lblPharmStatus.Visible = Patient.IsActiveAtPharmacy != null;
							lblPharmacyId.Text = Patient.PharmacyPatientCode;
							// The null case reads "Unknown", but the status labels were already
							// hidden for null on the line above, so only Active or Discharged is
							// ever seen.
							lblPharmStatus.Text = Patient.IsActiveAtPharmacy == null ? "Unknown" : Patient.IsActiveAtPharmacy.Value ? "Active" : "Discharged";
							lblFacilId.Text = Patient.FacilityPatientCode;
							// The box ends 4 px below its last used row. The status label spans y
							// 20 to 33, so with no facility code the height is 37. The secondary
							// ID label ends at 50, which gives 54.
							pnlPharmacyDetails.Height = string.IsNullOrEmpty(Patient.FacilityPatientCode) ? lblPharmStatus.Bottom + 4 : lblFacilId.Bottom + 4;

							if (btnEnrollFingerprint.Visible)
							{
								// The caption tells the user whether a fingerprint is already
								// stored for this resident.
								btnEnrollFingerprint.Text = string.IsNullOrEmpty(Patient.Fingerprint) ? "Enroll Fingerprint" : "Re-enroll Fingerprint";
							}

							// A departure date in year 9999 (the DateTime.MaxValue year) is not
							// copied, so the picker keeps a usable date.
							if (this.Patient.DepartureDate != null && this.Patient.DepartureDate.Value.Year < 9999)
								this.dtpDepartureDate.Value = this.Patient.DepartureDate.Value;
							// Called directly so the date, discharge and expected-return fields
							// match the new resident's presence code.
							this.cboPresenceCode_SelectedIndexChanged(this, EventArgs.Empty);

							// Auto select MedCart:
							if (Patient.IsNew)
							{
								// Only a new resident gets carts picked from its room number. A
								// saved resident keeps its stored carts.
								this.AutoSelectCarts(Patient.RoomNumber);
							}

							// PictureTakenTime and UploadedTime
							this.lblTakenDateTimeLegend.Enabled = Patient.PictureTakenTime.HasValue;
							this.lblUploadedDateTimeLegend.Enabled = Patient.PictureUploadedTime.HasValue;

							// stock check
							this.chkbEnableStockCheck.Checked = Patient.StockCheckDaysCount.HasValue;
							pnlEnableStockCheck.Enabled = Patient.StockCheckDaysCount.HasValue;
							this.udStockCheckDaysCount.Value = Patient.StockCheckDaysCount.GetValueOrDefault(28);
							this.dtpStockCheckStartDate.Value = Patient.StockCheckStartDate ?? DateTime.Today.AddHours(8);

							// Charting
							mnuCharting.Init(this, EnvironmentInfo.CurrentFacility, Patient?.GUID, Patient?.FullName, Patient?.TrackBowelHealth ?? true);
							// The Charting button needs both the facility feature flag and the
							// menu's own visibility after Init.
							btnCharting.Visible = EnvironmentInfo.FeatureList.DisplayChartingButton && mnuCharting.Visible;
						}

						// Applied to all four multi-line boxes after binding, so each one reflects
						// the text just loaded.
						SetupTextBoxScrollBar(txtAllergies);
						SetupTextBoxScrollBar(txtDiagnoses);
						SetupTextBoxScrollBar(txtDiet);
						SetupTextBoxScrollBar(txtMedicalHistory);
						SetupBtnDCAllOrders();
						// Runs after binding because the lock state depends on this resident's
						// pharmacy code.
						ApplyFieldsOwnership();
					}
					finally
					{
						_loading = false;
						UpdateButtonState(false);
					}
				}
			}
		}

		public PatientProfile()
		{
			// Designer setup runs first, because everything below uses the controls it creates.
			InitializeComponent();

			// Mono's binding writes each box into the resident as it is bound (.NET's writes only a box edited): her empty
			// preferred name, physical ID, record number and medical history went from no value to "", stored and logged as
			// changes by her next save (with no edit); so did an allergies, diagnoses or diet edit emptied again by Cancel.
			// An empty box is no value.
			ControlExtensions.TakeEmptyAsNoValue(nickNameTextBox, physicalIDTextBox, tbMedicalRecordNo, txtMedicalHistory, txtAllergies, txtDiagnoses, txtDiet);

			// Kept out of design mode so the designer never evaluates the runtime report setting.
			if (!InDesignMode(this))
				_quickPrintEnabled = ReportsUsedFor911.Enabled;
			
			// Each valid presence code is paired with the text of its DescriptionAttribute and
			// sorted by enum value. Every code from GetValidCodes must carry that attribute, or
			// the cast yields null and reading Description throws.
			cboPresenceCode.DataSource = DortaRex.GalsaNex.Objects.Business.Enums.PresenceStatusCodeHelper.GetValidCodes()
				.Select(value => new
				{
					Description = ((Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()),
						typeof(DescriptionAttribute)) as DescriptionAttribute).Description), value
				})
				.OrderBy(item => item.value)
				.ToList();
			// These strings must match the anonymous type's member names, Description and value,
			// exactly.
			cboPresenceCode.DisplayMember = "Description";
			cboPresenceCode.ValueMember = "value";
			
			// No resident is bound yet at construction, so the control starts disabled until the
			// Patient setter receives a value.
			this.Enabled = (this.Patient != null);
			
			_controlsOwnership = new Dictionary<System.Windows.Forms.Control, FieldOwnership>();

			// Ties the merge button to the MergePatients feature through featureGUI1.
			featureGUI1.AddControl(btnMerge, FeatureItemEnum.MergePatients, false);
			AssistedLivingCenter facility = EnvironmentInfo.CurrentFacility;
			// With no current facility, the optional rows keep their designer visibility and the
			// scroll size stays at the designer's 500 x 543.
			if (facility != null)
			{
				pnlEnableAltMedCart.Visible = facility.EnableAltMedCart;
				pnlTreatmentCart.Visible = lblTreatmentCart.Visible = facility.SepTreatmentCart;
				pnADLCart.Visible = facility.ADLCartsEnabled;
				btnMarkReAssess.Visible = facility.EnableAssessmentFlag;
				cbEnableBowelMonitoring.Visible = facility.EnableBowelHealthMonitoring;
				this.dtpStockCheckStartDate.CustomFormat = DateFormat.ShortDateTimeFormat;
				this.pnlStockCheck.Visible = EnvironmentInfo.FeatureList.UKOperatingMode;
				// Overrides the assignment a few statements earlier. Bowel monitoring now also
				// needs the BowelHealth feature.
				this.cbEnableBowelMonitoring.Visible = facility.EnableBowelHealthMonitoring && EnvironmentInfo.FeatureList.BowelHealth;
                

                // Auto calc min scroll size (based on previous assumptions of what height is needed)
                int autoSizeScrollMinSize = 0;
				// Adds up the heights of the visible rows. All rows together give 115 + 12 × 28 +
				// 4 × 54 = 667. Hiding the alt med, treatment and ADL rows (28 each) gives 583,
				// which becomes the scroll height.
				foreach (Control c in tlpnlPersonControls.Controls)
				{
					autoSizeScrollMinSize += c.Visible ? c.Height : 0;
				}
				// Only the height is recomputed. The width stays at the designer's 500.
				tlpRight.AutoScrollMinSize = new Size(tlpRight.AutoScrollMinSize.Width, autoSizeScrollMinSize);
			}
		}

		protected bool CanEdit
		{
			// The right is read once and reused for the control's whole lifetime.
			get
			{
				if (_canEdit == null)
					_canEdit = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditResidents);
				return _canEdit.Value;
			}
		}

		private void ApplyFieldsOwnership()
		{
			// The map is built only while it is empty; the enable/read-only pass below runs on
			// every patient load. If no import settings are found, the map stays empty and the
			// lookup runs again on the next load.
			if (_controlsOwnership.Count == 0)
			{
				if (EnvironmentInfo.CurrentFacility != null && EnvironmentInfo.CurrentPharmacy != null)
				{
					// The settings are looked up by the pharmacy and facility organization GUIDs
					// plus the facility id.
					ImportSettings importSettings = DataCache.GetImportSettings(EnvironmentInfo.CurrentPharmacy.OrganizationGUID, EnvironmentInfo.CurrentFacility.OrganizationGUID, EnvironmentInfo.CurrentFacility.OrganizationId);
					if (importSettings != null)
					{
						_controlsOwnership.Add(firstNameTextBox, importSettings.GetPatientFieldOwnership(PatientFields.FirstName));
						_controlsOwnership.Add(lastNameTextBox, importSettings.GetPatientFieldOwnership(PatientFields.LastName));
						_controlsOwnership.Add(nickNameTextBox, importSettings.GetPatientFieldOwnership(PatientFields.Nickname));
						_controlsOwnership.Add(ctlPrescriberName, importSettings.GetPatientFieldOwnership(PatientFields.Physician));
						_controlsOwnership.Add(roomNumberTextBox, importSettings.GetPatientFieldOwnership(PatientFields.Room));
						_controlsOwnership.Add(txtAllergies, importSettings.GetPatientFieldOwnership(PatientFields.Allergies));
						_controlsOwnership.Add(dateOfBirthDateTimePicker, importSettings.GetPatientFieldOwnership(PatientFields.DOB));
						_controlsOwnership.Add(genderComboBox, importSettings.GetPatientFieldOwnership(PatientFields.Gender));
						_controlsOwnership.Add(txtDiet, importSettings.GetPatientFieldOwnership(PatientFields.Diet));
					}
				}
				
			}

			// A resident with no pharmacy code gets every mapped control editable. With a code,
			// only fields not owned by the pharmacy stay editable. For example, with a code set
			// and FirstName owned by the pharmacy, the first-name box is disabled.
			bool enabled = Patient != null && string.IsNullOrEmpty(Patient.PharmacyPatientCode);
			foreach (KeyValuePair<System.Windows.Forms.Control, FieldOwnership> item in _controlsOwnership)
			{
				bool readOnly = enabled || item.Value != FieldOwnership.Pharmacy;
				// Multi-line boxes are switched through ReadOnly rather than Enabled. The flag is
				// inverted here because readOnly actually holds "editable".
				if (item.Key is MultiLineTextBox)
					((MultiLineTextBox)item.Key).ReadOnly = !readOnly;
				else
					item.Key.Enabled = readOnly;
			}
		}

		private void UpdateButtonState(bool enableSaveAlways)
		{
			// Save, Cancel, Merge and Re-Assess need a bound resident, no fill in progress and the
			// edit right. Otherwise all four go off.
			if (Patient != null && !_loading && CanEdit)
			{
				// When enableSaveAlways is true (it comes from a DataChanged event), Save lights
				// even while IsSavable is false. Save() then shows why the object cannot be saved.
				SaveButton.Enabled = !_offline && (Patient.IsSavable | enableSaveAlways);
				// Cancel follows IsDirty, so it lights as soon as any bound value differs from the
				// opened edit.
				UndoButton.Enabled = !_offline && Patient.IsDirty;
                btnMerge.Enabled = !Patient.IsNew;
				btnMarkReAssess.Enabled = !Patient.IsNew;
			}
			else
			{
                SaveButton.Enabled = false;
				UndoButton.Enabled = false;
                btnMerge.Enabled = false;
				btnMarkReAssess.Enabled = false;
			}
			// Quick print does not depend on the edit right. It needs the feature, a saved
			// resident, and an online session.
			btnQuickPrint911.Enabled = _quickPrintEnabled && Patient != null && !Patient.IsNew && !_offline;
			cbEnableBowelMonitoring.Enabled = Patient != null && !Patient.IsNew;

			btnChangeLog.Enabled = Patient != null && !Patient.IsNew;
			btnSuspendOrders.Enabled = Patient != null && !Patient.IsNew;
			// Remove lights only for a real photo. The placeholder image that OnRemoveButtonClick
			// writes counts as no photo.
			btnRemove.Enabled = Patient != null && Patient.Picture != null && 
			                    !Patient.IsPictureEqualsTo(Resources.nophoto2);
		}

		private void SaveButtonClick(object sender, EventArgs e)
		{
			this.Save();
		}

		public void Save()
		{
			try
			{
				// The wait cursor is restored in the finally block, whichever path below returns
				// or throws.
				this.Cursor = Cursors.WaitCursor;

				// A resident that is not savable goes to the else-if at the end, which lists why
				// it cannot be saved.
				if (this.Patient != null && this.Patient.IsSavable)
				{
					// The checks run in order. The first failure shows its message and returns,
					// with nothing changed on the resident.
					if (string.IsNullOrWhiteSpace(Patient.FirstName) ||
					    string.IsNullOrWhiteSpace(Patient.LastName))
					{
						MessageBoxOK.ShowMessageBox("Invalid Entry",
							"You must enter a 'First Name' and 'Last Name' for the patient",
							this.ParentForm);
						return;
					}
					// DateTime.MinValue counts as no birth date.
					if (Patient.DateOfBirth == DateTime.MinValue)
					{
						MessageBoxOK.ShowMessageBox("Invalid Entry",
							"You must enter a 'Birth date' for the patient",
							this.ParentForm);
						return;
					}

					// Checks the fields the facility marks as required. The method shows its own
					// message when one is missing.
					if (!CheckRequiredFields())
					{
						return;
					}

					// The order slot starts empty on each save; CommandToExecute holds the leave that
					// Expected Return's button changed (emptied after each save). The branches below
					// assign it rather than append to it, so the last branch that runs decides what
					// is sent.
					Patient.CommandToUpdateOrders = null;
					// The duplicate prompt runs only for new residents. Answering No skips the
					// rest of the save, silently and without closing the edit.
					if (!Patient.IsNew || this.CheckNotDuplicate())
					{
						// Cart, code-status and presence checks apply only to active residents.
						if (Patient.IsActive)
						{
							// Show warning message if not assigned to a $(Cart)
							string incompleteInfoMessage = string.Empty;

							// The warnings are collected into one text. For example, no med cart
							// plus an Unknown code status gives two paragraphs followed by
							// "Continue anyway?".
							if (Patient.CartGuid == System.Guid.Empty)
							{
								incompleteInfoMessage += "No $(Cart) is selected for this resident.  This resident will not appear in any $(Med Pass) until they are assigned to a $(Cart).\r\n\r\n";
							}

							if (EnvironmentInfo.CurrentFacility.SepTreatmentCart && Patient.TreatmentCartGuid == System.Guid.Empty)
							{
								incompleteInfoMessage += "No Treatment $(Cart) is selected for this resident.  This resident will not appear in any Treatment $(Pass) until they are assigned to a $(Cart).\r\n\r\n";
							}

							if (EnvironmentInfo.CurrentFacility.ADLCartsEnabled && Patient.ADLCartGuid == System.Guid.Empty)
							{
								incompleteInfoMessage += "No ADLs Cart is selected for this resident. This resident will not appear in any ADLs Pass until they are assigned to a cart.\r\n\r\n";
							}

							incompleteInfoMessage += Patient.CodeStatus == CodeStatus.Unknown
								                         ? "The Code Status for this resident is set to 'Unknown'. This value needs to be updated to a valid Code Status\r\n\r\n"
								                         : string.Empty;

							// Any warning needs a Yes to go on. No returns with the edit left
							// open.
							if (incompleteInfoMessage.Length > 0)
							{
								if (MessageBoxOKCancel.ShowMessageBox("Incomplete Information", incompleteInfoMessage + "Continue anyway?",
									this.ParentForm, DialogResult.Yes, DialogResult.No,
									MessageBoxIcon.Question) == DialogResult.No)
								{
									return;
								}
							}

							string message = null;

							// Breaking the presence invariant is a hard stop. The warnings checked
							// next can be overridden by answering Yes.
							if (!Patient.CheckPresenceInvariant(ref message))
							{
								MessageBoxOK.ShowMessageBox("Invalid Entry", message, this.ParentForm);
								return;
							}

							// The message variable is reused. Only a Yes lets the save continue.
							if (!Patient.CheckPresenceWarnings(ref message) &&
								MessageBoxOKCancel.ShowMessageBox("Presence status", message + "\r\n\r\nContinue anyway?", this.ParentForm,
								DialogResult.Yes, DialogResult.No, MessageBoxIcon.Question) != DialogResult.Yes)
							{
								return;
							}

							// Enable user to select dates and enter a reason if Patient is re-admitted
							if (Patient.HasBeenReAdmitted)
							{
								// A readmission closes the resident's leave. An existing leave id
								// leads to an update, none leads to a new leave. CurrentLeaveId is
								// cleared because no leave stays open.
								using (EndLeaveDialog endLeaveDlg = new EndLeaveDialog())
								{
									if (endLeaveDlg.ShowDialog(Patient, this.ParentForm) !=
									    DialogResult.OK)
										return;
									// Guid.Empty marks "no open leave" and selects the create
									// command below.
									Guid leaveId = Patient.CurrentLeaveId ?? Guid.Empty;
									PatientLeaveInfo patientLeave = new PatientLeaveInfo(leaveId, Patient.GUID, PresenceStatusCode.OutOfFacility.ToString(),
										endLeaveDlg.PeriodStart, endLeaveDlg.PeriodEnd, Patient.StatusDetail);
									ManagePatientLeaveCommand cmd = leaveId == Guid.Empty ? ManagePatientLeaveCommand.CreatePatientLeave(patientLeave) : ManagePatientLeaveCommand.UpdatePatientLeave(patientLeave);
									var cmdList = new SessionCommandList();
									cmdList.Add(cmd);
									Patient.CommandToExecute = cmdList;
									Patient.CurrentLeaveId = null;
									Patient.LeaveDate = patientLeave.StartDateTime;
									Patient.ReturnDate = patientLeave.EndDateTime;
									Patient.StatusDetail = "";
								}
							}

							// Enable user to select dates and enter a reason if Patient is moved out of facility
							if (Patient.HasBeenMovedOutOfFacility)
							{
								// Moving out opens a new leave. Its Id is kept in CurrentLeaveId
								// so a later readmission or discharge updates this same leave.
								using (StartLeaveDialog startLeaveDlg = new StartLeaveDialog())
								{
									if (startLeaveDlg.ShowDialog(Patient, this.ParentForm) !=
									    DialogResult.OK)
										return;
									PatientLeaveInfo patientLeave = new PatientLeaveInfo(Guid.Empty, Patient.GUID, PresenceStatusCode.OutOfFacility.ToString(),
										startLeaveDlg.PeriodStart, startLeaveDlg.PeriodEnd, startLeaveDlg.Reason);
									ManagePatientLeaveCommand cmd =
										ManagePatientLeaveCommand.CreatePatientLeave(patientLeave);
									var cmdList = new SessionCommandList();
									cmdList.Add(cmd);
									Patient.CommandToExecute = cmdList;
									Patient.CurrentLeaveId = patientLeave.Id;
									Patient.LeaveDate = patientLeave.StartDateTime;
									Patient.ReturnDate = patientLeave.EndDateTime;
									Patient.StatusDetail = patientLeave.CommentText;
								}
							}


							// If status is Planned now, create a 'Patient Leave" from when the status is
							// entered to the Arrival Date, so the cycle of Admitted - Out of Facility - Admitted
							// can be executed when doing the first admittance from the Planned status
							if (PresenceStatusCodeHelper.IsPlanned(Patient.PresenceCode))
							{
								// While the status is planned, the departure picker shows the
								// move-in date (see cboPresenceCode_SelectedIndexChanged). The
								// leave runs from now until that date.
								Patient.MoveInDate = this.dtpDepartureDate.Value;
								PatientLeaveInfo patientLeave = new PatientLeaveInfo(Guid.Empty, Patient.GUID, 
									default(PresenceStatusCode).ToString(), DateTime.Now, Patient.MoveInDate, "");
								ManagePatientLeaveCommand cmd =
									ManagePatientLeaveCommand.CreatePatientLeave(patientLeave);
								var cmdList = new SessionCommandList();
								cmdList.Add(cmd);
								Patient.CommandToExecute = cmdList;
								Patient.CurrentLeaveId = patientLeave.Id;
								Patient.LeaveDate = patientLeave.StartDateTime;
								Patient.ReturnDate = patientLeave.EndDateTime;
								Patient.StatusDetail = patientLeave.CommentText;
							}

							// A first admission from planned closes the leave opened while
							// planned, ending it now. Without an open leave id nothing is queued.
							if (Patient.HasBeenAdmittedAsPlanned)
							{
								if (Patient.CurrentLeaveId != null)
								{
									var periodStart = Patient.LeaveDate ?? DateTime.Today;
									var periodEnd = DateTime.Now;
									var patientLeave = new PatientLeaveInfo(Patient.CurrentLeaveId.Value, Patient.GUID,
										default(PresenceStatusCode).ToString(), periodStart, periodEnd, "");
									var cmd =
										ManagePatientLeaveCommand.UpdatePatientLeave(patientLeave);
									var cmdList = new SessionCommandList();
									cmdList.Add(cmd);
									Patient.CommandToExecute = cmdList;
									Patient.CurrentLeaveId = null;
									Patient.LeaveDate = patientLeave.StartDateTime;
									Patient.ReturnDate = patientLeave.EndDateTime;
									Patient.StatusDetail = patientLeave.CommentText;
								}
							}

						}

						// The discharge path runs whether or not the active branch above ran.
						if (PresenceStatusCodeHelper.IsDischarged(Patient.PresenceCode))
						{
							// Check for duplicate records - only if presence code = Discharged
							if (EnvironmentInfo.FeatureList.IsSupported(FeatureItemEnum.MergePatients))
							{
								// The duplicate check on discharge runs only with
								// MergePatients. Choosing to merge returns without saving
								// this edit.
								var similarActivePatientsInDb = FindSimilarPatients();
								// Choosing to merge with a similar active resident hands over to
								// Merge and returns without saving this edit.
								if (similarActivePatientsInDb != null && similarActivePatientsInDb.Length > 0 && PromptToMergeWith(similarActivePatientsInDb))
								{
									Merge(similarActivePatientsInDb);
									return;
								}
							}
							// A new resident skips the discharge dialog and takes the date shown
							// in the picker.
							DateTime dischargeDatetime = this.dtpDepartureDate.Value;
							if (!this.Patient.IsNew)
							{
								using (DischargeResidentDialog dlg = new DischargeResidentDialog(dischargeDatetime))
								{
									if (dlg.ShowDialog(Patient, this.ParentForm) !=
									    DialogResult.OK)
										return;
									dischargeDatetime = dlg.DischargedDate;
								}
							}
							Patient.PermanentDischargeDate = dischargeDatetime;
							Patient.DepartureDate = dischargeDatetime;
							// An open leave is closed at the discharge time. The command is
							// assigned on its own, replacing any list queued earlier in this save.
							if (Patient.CurrentLeaveId != null)
							{
								var periodStart = Patient.LeaveDate ?? DateTime.Today;
								var periodEnd = Patient.PermanentDischargeDate ?? DateTime.Now;
								string reason = Patient.StatusDetail;
								var patientLeave = new PatientLeaveInfo(Patient.CurrentLeaveId.Value, Patient.GUID,
									"", periodStart, periodEnd, reason);
								var cmd =
									ManagePatientLeaveCommand.UpdatePatientLeave(patientLeave);
								Patient.CommandToExecute = cmd;
								Patient.CurrentLeaveId = null;
								Patient.LeaveDate = patientLeave.StartDateTime;
								Patient.ReturnDate = patientLeave.EndDateTime;
								Patient.StatusDetail = "";
							}

						}

						MetricValue mv = ClientMetrics.StartMetric("SavePatient", true);
						// Captured before saving, because the object returned by Save is no longer
						// new.
						bool isNew = this.Patient.IsNew;
						// ApplyEdit commits the edit the setter opened. Save returns a new
						// instance, which goes back through the setter, opening a new edit and
						// refreshing every control.
						this.Patient.ApplyEdit();
						this.Patient = this.Patient.Save();
						// Clears the queued leave command on the rebound resident so a later save
						// does not send it again.
						Patient.CommandToExecute = null;

						// This was set to null before saving, so a value here came back on the
						// saved resident. DCAllOrders listeners are then told.
						if (Patient.CommandToUpdateOrders != null)
						{
							DCAllOrders?.Invoke(this, EventArgs.Empty);
						}

						// Clears the cached resident list before raising Saved, so listeners read
						// fresh data.
						OnSaved();
						if (isNew)
						{
							// A new resident triggers a reload so hosts can pick up the record
							// that now exists.
							OnNeededReload();
						}
						mv.LogElapsed();

                        SetupBtnDCAllOrders();
					}
				}
				else if (Patient != null)
				{
					MessageBoxOK.ShowObjectCannotBeSaved(this.Patient, "Resident", this.ParentForm);
				}
			}
			catch (Exception ex)
			{
				// A stale-object error means another user saved first. OK asks the host to reload,
				// dropping these edits. Cancel keeps them on screen.
				if (ex.GetBaseException().GetType() == typeof(StaleObjectStateException))
				{
					string s = "This has already been edited by another user and the copy you are viewing is outdated. Click OK to refresh your copy with the latest changes. Your changes will be lost so you will have to re-enter the information.";
                    
					if (MessageBoxOKCancel.ShowMessageBox("Warning", s, this.ParentForm,
						MessageBoxIcon.Exclamation) == DialogResult.OK)
					{
						OnNeededReload();
					}
				}
				else
				{
					ExceptionDialog.DisplayException(ex, this.ParentForm);
				}
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private bool CheckRequiredFields()
		{
			// The facility's required-field setting is a set of flags.
			RequiredFieldsForPatient fieldsSetting = ControlsCommon.ALC.RequiredFieldsForPatient;
			string message = string.Empty;
			bool isErrorRaised = false;

			// Each flag maps to a check on the bound resident. Every flag GetListOfOptions can
			// return needs an entry here, or the lookup throws.
			var fields = new Dictionary<RequiredFieldsForPatient, Func<bool>> { {RequiredFieldsForPatient.Allergies, () => !string.IsNullOrWhiteSpace(Patient.Allergies) },
																				{RequiredFieldsForPatient.Diagnoses, () => !string.IsNullOrWhiteSpace(Patient.Diagnoses) },
																				{RequiredFieldsForPatient.Diet, () => !string.IsNullOrWhiteSpace(Patient.Diet) },
																				{RequiredFieldsForPatient.MedicalRecordNumber, () => !string.IsNullOrWhiteSpace(Patient.MedicalRecordNo) },
																				{RequiredFieldsForPatient.PrimarySupplierGuid, () => !string.IsNullOrWhiteSpace(Patient.PrimarySupplierGUID.ToString()) },
																				{RequiredFieldsForPatient.Physician, () => !string.IsNullOrWhiteSpace(Patient.PrescriberIdentity.Name) },
																				{RequiredFieldsForPatient.CodeStatus, () => !string.IsNullOrWhiteSpace(CodeStatusHelper.ToString(Patient.CodeStatus)) }};
			// Each set flag whose check fails adds one line. With Allergies and Diet required and
			// allergies blank, only the allergies line is listed.
			foreach (RequiredFieldsForPatient fieldToValidate in FlagsHelper.GetListOfOptions(fieldsSetting))
			{
				if (!fields[fieldToValidate]())
				{
					message += string.Format("\r\n\t-{0} must be entered.", fieldToValidate.Description());
					isErrorRaised = true;
				}
			}

			if (!isErrorRaised) return true; // All required fields entered
			MessageBoxOK.ShowMessageBox("Cannot save", "Patient cannot be saved for the following reason(s):\r\n" + message, this.ParentForm, MessageBoxIcon.Hand);
			return false; // Fields are missing
		}

		public void DisableAllExcept911(bool state)
		{
			// Children of the left button table are disabled one by one rather than through the
			// table. EnableControl can then light the 911 button and its parents while its sibling
			// buttons stay off.
			pnlBottom.Enabled =
				pnlLeftTop.Enabled =
					tlpnlPersonControls.Enabled = state;
			ChangeControlsState(tlpLeftButtons, state);
			// Enabling the 911 button also re-enables every container above it, up to the top.
			EnableControl(btnQuickPrint911);
			// DC All Orders, lit again with the others, keeps its own rule (some order still running).
			if (state) SetupBtnDCAllOrders();
		}

		private void ChangeControlsState(Control control, bool state)
		{
			// Works depth-first. Each child's own children are set before the child itself.
			if (control == null) return;

			foreach (Control containedControl in control.Controls)
			{
				ChangeControlsState(containedControl, state);		
				containedControl.Enabled = state;
			}

		}
		private void EnableControl(Control control)
		{
			if (control == null) return;

			control.Enabled = true;
			// Climbs the parent chain until there is no parent.
			EnableControl(control.Parent);
		}

		public void RefreshButtonsState()
		{
			this.SetupBtnDCAllOrders();
		}

		private void SetupBtnDCAllOrders()
		{
			// The button shows only for inactive residents. For an active resident it is hidden,
			// and its Enabled state is left as it was.
			if (Patient != null)
			{
				btnDCAllOrders.Visible = !Patient.IsActive;
				if (!Patient.IsActive)
				{
					// Enabled when any treatment or standing order still runs after today.
					btnDCAllOrders.Enabled = HasActiveOrders(Patient);
				}
			}
		}

		private static bool HasActiveOrders(Patient patient)
		{
			if (patient != null)
			{
				// Facility rows are included in the treatment query only when the facility has
				// behaviors enabled.
				bool includeFacilities = EnvironmentInfo.CurrentFacility != null ? EnvironmentInfo.CurrentFacility.BehaviorEnabled : false;
			
				//Treatments
				foreach (TreatmentInfo treatment in TreatmentList.Get(patient.GUID,  true, true, false, includeFacilities))
				{
					// The comparison is strict: an order ending today no longer counts, one ending
					// tomorrow does. The first match returns.
					if (treatment.EndDateActual > DateTime.Today)
						return true;
				}
				//Standing orders
				foreach (var standingOrder in StandingOrders.Get(patient.GUID))
				{
					if (standingOrder.EndDateActual > DateTime.Today)
						return true;
				}
			}

			return false;
		}

		private bool PromptToMergeWith(PatientInfo[] similar)
		{
			if (similar.Length == 0)
				return false;
			List<string> items = new List<string>();
			// Only active residents are listed, although the prompt is still shown if none of them
			// is active.
			foreach (PatientInfo patient in similar.Where(p => p.IsActive))
			{
				items.Add(
					string.Format("Active Resident '{0}' in Room {1} [DOB: {2}]\r\n",
						patient.PatientFirstLast, patient.RoomNumber, patient.DateOfBirth.ToShortDateString()));
			}
			string s = "The following residents are similar to this one.\r\n\r\n" + string.Join("\r\n", items.ToArray()) + "\r\n\r\nDo you want to merge the residents instead?";
			return
				MessageBoxOKCancel.ShowMessageBox("Possible Duplicate Found", s, this.ParentForm, DialogResult.None, DialogResult.Yes, DialogResult.No, MessageBoxIcon.Exclamation, 500) ==
				DialogResult.Yes;
		}

		private bool CheckNotDuplicate()
		{
            var similar = FindSimilarPatients();
			// No similar residents means the save goes ahead without a prompt.
			if (similar.Length == 0)
				return true;
            List<string> items = new List<string>();

            foreach (PatientInfo patient in similar)
            {
                items.Add(
                    string.Format("{0} Resident '{1}' in Room {2} [DOB: {3}]\r\n",
                                  patient.IsActive ? "Active" : "Discharged",
                        patient.PatientFirstLast, patient.RoomNumber, patient.DateOfBirth.ToShortDateString()));
            }
            string s = "The following residents are similar to this new one.  Please double-check to make sure this isn't a duplicate.\r\n\r\n" + string.Join("\r\n", items.ToArray()) + "\r\n\r\nAre you sure you want to save this new resident?";
            // Only Yes lets the new resident be saved.
            return MessageBoxOKCancel.ShowMessageBox("Possible Duplicate Found", s, this.ParentForm, DialogResult.None, DialogResult.Yes, DialogResult.No, MessageBoxIcon.Exclamation, 500) == DialogResult.Yes;
		}
        
        private PatientInfo[] FindSimilarPatients()
        {
            List<PatientInfo> similar = new List<PatientInfo>();
            // Only active residents of the current facility are compared, and the resident itself
            // is skipped by GUID.
            PatientList resultset = EnvironmentInfo.CurrentFacility.GetPatientList(PatientList.Filter.Active);
            foreach (PatientInfo patient in resultset)
            {
                if (this.Patient.GUID == patient.PatientGUID)
                    continue;
                // Same last name plus the same first name, or the same first initial, counts as
                // similar. "Anna" matches "Ann" by initial. Different last names match only on the
                // same birth date.
                if (patient.LastName.Equals(this.Patient.LastName, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (patient.FirstName.Equals(this.Patient.FirstName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        similar.Add(patient);
                        continue;
                    }
                    else if (!string.IsNullOrEmpty(Patient.FirstName) && patient.FirstName.StartsWith(Patient.FirstName.Substring(0, 1), StringComparison.CurrentCultureIgnoreCase))
                    {
                        similar.Add(patient);
                        continue;
                    }
                }
                else if (patient.DateOfBirth.Date == this.Patient.DateOfBirth.Value.Date)
                {
                    similar.Add(patient);
                    continue;
                }
            }
            return similar.ToArray();
        }


        private void PatientBindingSourceCurrentItemChanged(object sender, EventArgs e)
		{
			// Recomputes the buttons whenever a bound value of the resident changes.
			UpdateButtonState(false);
		}

		private void UndoButtonClick(object sender, EventArgs e)
		{
			if(Patient != null)
			{
				Patient.CancelEdit();
				// .NET's binding begins an edit again with the next value typed, Mono's not: a second Cancel undid nothing.
				Patient.BeginEdit();
				// Nor one that Expected Return queued on the edit cancelled (CancelEdit keeps no command).
				Patient.CommandToExecute = null;
				// The combos are set again from the restored GUIDs so the displayed carts match
				// the rolled-back values.
				cbMedCart.SelectedValue = Patient.CartGuid;
				cbAltMedCart.SelectedValue = Patient.AltCartGuid ?? Guid.Empty;
				cbTreatmentCart.SelectedValue = Patient.TreatmentCartGuid;
				cbADLCart.SelectedValue = Patient.ADLCartGuid;
				// Re-runs the presence layout, because Cancel may have restored a different
				// status.
				cboPresenceCode_SelectedIndexChanged(this, EventArgs.Empty);
				OnCancelled();
			}
		}

		private void PatientProfileLoad(object sender, EventArgs e)
		{
			if (!DesignMode)
			{
				// The lookup lists are filled here rather than in the constructor, and only at run
				// time, so the designer does not query data.
				this.bsCodeStatusList.DataSource = CodeStatusHelper.GetListOfCodes().ToList();
				this.bsPPERequiredList.DataSource = PPERequiredHelper.GetListOfCodes().ToList();
				// The med and alternate med combos share one cart list object.
				this.bsMedCartList.DataSource = this.bsMedCartList2.DataSource = DataCache.GetCartList(ControlsCommon.ALC, CartGroup.Med);
				this.bsTreatmentCart.DataSource = DataCache.GetCartList(ControlsCommon.ALC, CartGroup.Treatment);
				this.bsADLCart.DataSource = DataCache.GetCartList(ControlsCommon.ALC, CartGroup.ADL);
				
				if (Patient != null)
				{
					// Only non-empty GUIDs are applied. A null alternate cart passes the check and
					// maps to Guid.Empty.
					if (Patient.CartGuid != Guid.Empty)
						this.cbMedCart.SelectedValue = Patient.CartGuid;
					if (Patient.AltCartGuid != Guid.Empty)
						this.cbAltMedCart.SelectedValue = Patient.AltCartGuid ?? Guid.Empty;
					if (Patient.TreatmentCartGuid != Guid.Empty)
						this.cbTreatmentCart.SelectedValue = Patient.TreatmentCartGuid;
					if (Patient.ADLCartGuid != Guid.Empty)
						this.cbADLCart.SelectedValue = Patient.ADLCartGuid;
				}

				// Biometrics
				btnEnrollFingerprint.Visible = SignaturePadConfigList.HasFingerprintOptionEnabled;
				if (Patient != null)
				{
					btnEnrollFingerprint.Text = string.IsNullOrEmpty(Patient.Fingerprint) ? "Enroll Fingerprint" : "Re-enroll Fingerprint";
				}
				UpdateButtonState(false);

				// Right-aligns the label 4 px left of its box. With the box at 350 and a label
				// width of 137, the label moves to x = 209.
				var x = tbMedicalRecordNo.Left - lblMEdRecordNum.Width - 4;
				lblMEdRecordNum.Location = new Point(x, lblMEdRecordNum.Top);
			}
		}

		private void cboPresenceCode_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

				if (Patient == null) return;

				var presenceCode = Patient.PresenceCode;
				
				// Everything presence-dependent is hidden first, and then only the rows for the
				// current code are shown.
				this.departureDateLabel.Visible = this.dtpDepartureDate.Visible = false;
				this.lblExpectedReturn.Visible = this.edtExpectedReturn.Visible = this.btnExpectedReturn.Visible = false;

				if (PresenceStatusCodeHelper.IsPlanned(presenceCode))
				{
					this.departureDateLabel.Visible = this.dtpDepartureDate.Visible = true;
					this.departureDateLabel.Text = "Move In Date:";
					// A planned move-in may lie in the future, so the picker's upper bound is
					// raised well beyond today.
					this.dtpDepartureDate.MaxDate = new DateTime(2199,1,1);
					this.dtpDepartureDate.Value = Patient.MoveInDate ?? DateTime.Today;
				}
				else if (PresenceStatusCodeHelper.IsDischarged(presenceCode))
				{
					this.departureDateLabel.Visible = this.dtpDepartureDate.Visible = true;
					this.departureDateLabel.Text = "Discharge Date:";

					//When loading a patient that was already discharged permanently from the system, control goes here again and the DepartureDate value sets to today, date and time.
					//So to avoid this use the PermanentDischargeDate
					DateTime ddate = (!this.Patient.IsActiveOriginal) ? (this.Patient.PermanentDischargeDate ?? DateTime.Today) : DateTime.Today;

					// The bound is never earlier than now, so a recorded discharge date later than
					// now still fits inside the picker's range.
					dtpDepartureDate.MaxDate = ddate > DateTime.Now ? ddate : DateTime.Now;
					dtpDepartureDate.Value = ddate;
				}
				else if (PresenceStatusCodeHelper.IsOutOfFacility(presenceCode))
				{
					// The expected-return row shows only for an open leave that has a return date.
					if (Patient.CurrentLeaveId != null)
					{
						if (Patient.ReturnDate != null)
						{
							lblExpectedReturn.Visible = this.edtExpectedReturn.Visible = this.btnExpectedReturn.Visible = true;
							edtExpectedReturn.Text = Patient.ReturnDate.Value.ToString(DateFormat.ShortDateTimeFormat);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, this.ParentForm);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void dtpDepartureDate_ValueChanged(object sender, EventArgs e)
		{
			// The picker is not data-bound, so marking the resident dirty is how a date change
			// enables Save and Cancel.
			if (!_loading && Patient != null)
			{
				Patient.MarkDirty();
			}
		}

		private void SuspendAllOrders(DateTime periodStart, DateTime periodEnd, string reason)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// The resident object performs the suspension. AllOrdersSuspended has an empty
				// default handler, so it can be invoked without a null check.
				Patient.SuspendAllOrders(periodStart, periodEnd, reason);
				AllOrdersSuspended.Invoke(this, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, this.ParentForm);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void DisplayIsActive()
		{
			if (Patient != null)
			{
				// The caption offers the opposite of the current state. A new resident cannot
				// toggle it.
				btnAdmitDischarge.Text = Patient.IsActive ? "Discharge" : "Re-Admit";
				btnAdmitDischarge.Enabled = !Patient.IsNew;
			}
		}

		private void PatientBindingSourceCurrentChanged(object sender, EventArgs e)
		{
			UpdateButtonState(false);
		}

		private void PatientProfileDataChanged(object sender, EventArgs e)
		{
			// Any data change outside loading forces Save on, even before IsSavable agrees.
			if (!_loading) UpdateButtonState(true);
		}

		private void BtnMarkReviewedClick(object sender, EventArgs e)
		{
			// Clears the review flag on the resident and hides the notes. The change is stored
			// only when the resident is saved.
			this.btnMarkReviewed.Visible = this.txtImportNotes.Visible = this.picFlag.Visible = Patient.NeedsReview = false;
		}

		private void btnSuspendOrdersClick(object sender, EventArgs e)
		{
			SupendMedicationDialog dlg = new SupendMedicationDialog();
			var suspendMode = OrderMgmt.SuspendMedControl.SuspendMode.Patient;
			// The dialog edits a patient-wide order suspension. On OK, the selected treatment
			// GUIDs and the suspension go to subscribers.
			var suspension = TreatmentSuspension.Create(Patient, SuspensionType.Order);
			dlg.SetValues(suspendMode, Patient, suspension);
			if (dlg.ShowDialog(this.ParentForm) == DialogResult.OK)
			{
				try
				{
					OrdersWereSuspendedEventHandler(dlg.SelectedTreatments, suspension);
				}
				catch (Exception ex)
				{
					ExceptionDialog.DisplayException(ex, this.ParentForm);
				}
			}
		}

		private void BtnChangeLogClick(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

				// Opens the change history for this resident's GUID under the "Patient" type.
				ChangeHistoryDialog.ShowHistory(this.ParentForm, Patient.FullName, "Patient", Patient.GUID, false, null);

			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, this.ParentForm);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void OnAddButtonClick(object sender, EventArgs e)
		{
			if (Patient == null) return;
			// Pushes every pending control value into the resident so the photo dialog sees the
			// latest entries. Clicking the picture also lands here.
			foreach (Binding binding in patientBindingSource.CurrencyManager.Bindings)
			{
				binding.WriteValue();
			}
			var dlg = new AddResidentPhotoDialog(Patient);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// After a new photo, both timestamp legends are lit.
				this.lblTakenDateTimeLegend.Enabled = true;
				this.lblUploadedDateTimeLegend.Enabled = true;
			}
		}

		private void OnRemoveButtonClick(object sender, EventArgs e)
		{
			if (Patient == null)
				return;
            
            // The placeholder image written here is the one UpdateButtonState compares against to
            // disable Remove. Both photo timestamps are cleared with it.
            Patient.ImportPictureFromImage(Resources.nophoto2);
            this.lblUploadedDateTimeLegend.Enabled = this.lblTakenDateTimeLegend.Enabled = false;
			Patient.PictureUploadedTime = Patient.PictureTakenTime = null;
		}

		#region Events
		public event EventHandler Saved;

		protected virtual void OnSaved()
		{
			// The cached resident list is cleared first, so Saved listeners read fresh data.
			DataCache.ClearType<PatientInfo>();
			if (Saved != null)
				Saved(this, new EventArgs());
		}

        public event EventHandler Merged;

		public event EventHandler Cancelled;

		protected virtual void OnCancelled()
		{
			if (Cancelled != null)
				Cancelled(this, new EventArgs());
		}

		public event EventHandler NeededReload;

		protected virtual void OnNeededReload()
		{
			// The resident, not this control, is passed as the sender.
			if (NeededReload != null)
				NeededReload(Patient, new EventArgs());
		}

		

		/// <summary>
		/// Starts with an empty handler, so it can be raised with no subscribers.
		/// </summary>
		public event OrderMgmt.TreatmentEditControl.OrdersWereSuspendedDelegate OrdersWereSuspendedEventHandler =
			delegate(List<Guid> guids, TreatmentSuspension suspendInfo)
			{
			};

		/// <summary>
		/// Starts with an empty handler, so it is raised directly without a null check.
		/// </summary>
		public event EventHandler DCAllOrders = delegate(object sender, EventArgs e) { };
    	public event System.EventHandler AllOrdersSuspended = (a, b) => { };
        public event System.EventHandler NeedToShowAttachments;

		#endregion


        public override void SetOfflineState(bool offline)
		{
			base.SetOfflineState(offline);
			
			// Sets these buttons straight from the offline flag. The next UpdateButtonState
			// applies the full rules again.
			SaveButton.Enabled = btnMarkReviewed.Enabled = UndoButton.Enabled = !offline;
			mnuCharting.SetOfflineState(offline);
		}

		private void btnAdmitDischarge_Click(object sender, EventArgs e)
		{
			// Flips the status in memory only. Discharging sets today as the departure date, and
			// readmitting clears it. Nothing is stored until Save.
			Patient.IsActive = !Patient.IsActive;
			if (!Patient.IsActive)
			{
				Patient.DepartureDate = DateTime.Today;
			}
			else
			{
				Patient.DepartureDate = null;
			}
			DisplayIsActive();
		}

		private void btnMerge_Click(object sender, EventArgs e)
		{
			Merge();
		}

		private void Merge(IEnumerable<PatientInfo> candidatesToMerge = null)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

				MergePatientDialog dlg = new MergePatientDialog();
				// With no candidates, the dialog offers its own choices. On OK the cache is
				// cleared and Merged is raised with the resulting resident as sender.
				if (dlg.ShowDialog(Patient, this.ParentForm, candidatesToMerge) == DialogResult.OK)
				{
					OnSaved();
					Merged?.Invoke(dlg.NewPatient, new EventArgs());
				}
			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, this.ParentForm);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		#region EventHandlers

		private void MedCartListComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			// No selected cart for a bound resident turns the label bold dark red and shows the
			// alert text. Otherwise the normal style returns.
			if (Patient != null && cbMedCart.SelectedIndex < 0)
			{
				lblMedCart.Font = new Font(lblMedCart.Font, FontStyle.Bold);
				lblMedCart.ForeColor = Color.DarkRed;
				lblMedCartAlert.Visible = true;
			}
			else
			{
				lblMedCart.Font = new Font(lblMedCart.Font, FontStyle.Regular);
				lblMedCart.ForeColor = Color.Black;
				lblMedCartAlert.Visible = false;
			}

		}

		private void TreatmentCartListComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			// Same alert rule as the med cart, for the treatment cart combo.
			if (Patient != null && cbTreatmentCart.SelectedIndex < 0)
			{
				lblTreatmentCart.Font = new Font(lblTreatmentCart.Font, FontStyle.Bold);
				lblTreatmentCart.ForeColor = Color.DarkRed;
				lblTreatmentCartAlert.Visible = true;
			}
			else
			{
				lblTreatmentCart.Font = new Font(lblTreatmentCart.Font, FontStyle.Regular);
				lblTreatmentCart.ForeColor = Color.Black;
				lblTreatmentCartAlert.Visible = false;
			}
		}

		private void ADLCartListComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			// Same alert rule as the med cart, for the ADL cart combo.
			if (Patient != null && cbADLCart.SelectedIndex < 0)
			{
				lblADLCart.Font = new Font(lblADLCart.Font, FontStyle.Bold);
				lblADLCart.ForeColor = Color.DarkRed;
				lblADLCartAlert.Visible = true;
			}
			else
			{
				lblADLCart.Font = new Font(lblADLCart.Font, FontStyle.Regular);
				lblADLCart.ForeColor = Color.Black;
				lblADLCartAlert.Visible = false;
			}
		}

		#endregion

		private void BtnDCAllOrdersClick(object sender, EventArgs e)
		{
			DCAllOrdersDialog dlg = new DCAllOrdersDialog();
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					this.Cursor = Cursors.WaitCursor;
					// Any broken rules returned are shown, and the button and listeners are left
					// unchanged. Success refreshes the button and raises DCAllOrders.
					BrokenRulesCollection brc = Patient.DCAllOrders(dlg.DCDateTime, dlg.IsMesChecked, 
						dlg.IsTreatmentsChecked, dlg.IsVitalsChecked, dlg.IsInfoOrdersChecked, 
						dlg.IsBehaviorsChecked, dlg.IsADLsChecked);

					if (brc != null)
					{
						MessageBoxOK.ShowObjectCannotBeSaved(brc, "Object", this.ParentForm);
					}
					else
					{
						SetupBtnDCAllOrders();
						DCAllOrders(this, EventArgs.Empty);
					}
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
			}
		}

		private bool TryToFindCartForEnteredRoomNumber(string roomNumber, CartList cartList, ComboBox comboBox)
		{
			bool result = false;
			// The current choice is kept if that cart serves the room. The method then returns
			// false, because nothing changed.
			if (comboBox.SelectedValue != null)
			{
				CartInfo selectedCart = cartList.FindCartByGuid((Guid)comboBox.SelectedValue);
				if (selectedCart != null)
				{
					result = selectedCart.IsAppliedForRoom(roomNumber);
				}
			}

			if (!result)
			{
				// Otherwise it takes the cart that serves the room, or failing that the default
				// cart. It returns true only when it changed the selection.
				CartInfo cart = cartList.FindCartAppliedForRoom(roomNumber) ??
				                cartList.FirstOrDefault(x => x.IsDefault);
				if (cart != null)
				{
					comboBox.SelectedValue = cart.CartGuid;
					return true;
				}
			}
			return false;
		}

		private void roomNumberTextBox_TextChanged(object sender, EventArgs e)
		{
		}

		private void btnMarkReAssess_Click(object sender, EventArgs e)
		{
			MarkPatientAssessDialog dlg = new MarkPatientAssessDialog();
			string note;
			// Marking for re-assessment is sent at once when the dialog returns OK, not on Save.
			if (dlg.ShowDialog(this.ParentForm, Patient.FullName, out note) == DialogResult.OK)
			{
				LogPatientNeedsAssessmentCommand.MarkForAssessment(Patient.GUID, UserIdentity.LoggedInUser.ContactGUID, note);
			}
		}

		private void btnDocuments_Click(object sender, EventArgs e)
		{
			// Raises NeedToShowAttachments only when a host has subscribed.
			if (NeedToShowAttachments != null)
			{
				NeedToShowAttachments(this, new EventArgs());
			}
		}

		private void roomNumberTextBox_Validating(object sender, CancelEventArgs e)
		{
            // Only a new resident has carts picked from the room. The room text is written to the
            // resident before the carts are chosen.
            if (Patient != null && Patient.IsNew)
			{
				var roomNumber = roomNumberTextBox.Text;
				Patient.RoomNumber = roomNumber;
				AutoSelectCarts(roomNumber);
			}
		}

		public bool IsDirty
		{
			// False when no resident is bound.
			get { return Patient != null && Patient.IsDirty; }
		}

		private void AutoSelectCarts(string roomNumber)
		{
			try
			{
				SuspendLayout();
				// The cart lists must be CartList instances loaded in PatientProfileLoad before
				// this runs.
				CartList medCartList = bsMedCartList.DataSource as CartList;
				if (TryToFindCartForEnteredRoomNumber(roomNumber, medCartList, cbMedCart))
				{
					// Selecting in the combo is not enough, so the chosen GUID is written to the
					// resident explicitly.
					Patient.CartGuid = (Guid)cbMedCart.SelectedValue;
				}

				// Treatment and ADL carts are picked only when their combos are visible, meaning
				// the facility enables them.
				if (cbTreatmentCart.Visible)
				{
					CartList treatmentCartList = bsTreatmentCart.DataSource as CartList;
					if (TryToFindCartForEnteredRoomNumber(roomNumber, treatmentCartList, cbTreatmentCart))
					{
						Patient.TreatmentCartGuid = (Guid)cbTreatmentCart.SelectedValue;
					}
				}

				if (cbADLCart.Visible)
				{
					CartList adlCartList = bsADLCart.DataSource as CartList;
					if (TryToFindCartForEnteredRoomNumber(roomNumber, adlCartList, cbADLCart))
					{
						Patient.ADLCartGuid = (Guid)cbADLCart.SelectedValue;
					}
				}
			}
			finally
			{
				ResumeLayout();
			}
		}

		private void btnQuickPrint911_Click(object sender, EventArgs e)
		{
			// Prints the 911 reports for this resident's med and treatment carts.
			QuickPrint911Dlg.PrintReportsForPatient(Patient.GUID, Patient.FullName, Patient.CartGuid, Patient.TreatmentCartGuid, this.ParentForm);
		}

		private void btnEnrollFingerprint_Click(object sender, EventArgs e)
		{
			// An enrolled fingerprint is replaced only after the user confirms with Yes.
			if (!string.IsNullOrEmpty(Patient.Fingerprint))
			{
				var result = MessageBoxYesNo.ShowMessageBox("Enroll Fingerprint", "Fingerprint is already enrolled, do you wish to re-enroll ?",
					this.ParentForm, MessageBoxIcon.Question);
				if (result != DialogResult.Yes)
				{
					return;
				}
			}

			if (SignaturePadConfigList.HasFingerprintOptionEnabled)
			{
				SignaturePadConfig config = SignaturePadConfigList.FingerprintEnrollment;
				try
				{
					Cursor = Cursors.WaitCursor;
					using (SignaturePadDialog signaturePadDialog = new SignaturePadDialog(config, "GALSANEX", true))
					{
						IFingerPrint fingerPrintEditor = (signaturePadDialog.Editor as IFingerPrint);
						if (fingerPrintEditor != null)
						{
							// Both cancel events are refused, so the operator cannot back out of
							// enrollment once it has started.
							signaturePadDialog.Editor.CancelClicked += BiometricEditor_CancelClicked;
							fingerPrintEditor.CancelEnrollment += BiometricEditor_CancelEnrollment;
							fingerPrintEditor.IsAllowSignatureOverride = false;
							signaturePadDialog.TitleBar.Text = String.Format("Enroll Fingerprint for {0} {1}",
																		Patient.FirstName, Patient.LastName);
							fingerPrintEditor.IsInFingerprintMode = true;
							fingerPrintEditor.EnrollOnStartup = true;
							if (signaturePadDialog.ShowDialog() == DialogResult.OK)
							{
								// The fingerprint is saved straight away through its own command,
								// not through Save, and only when one was just enrolled.
								if (fingerPrintEditor.IsFingerprintJustEnrolled)
								{
									Patient.Fingerprint = fingerPrintEditor.FingerPrint;
									new BiometricUpdatePatientFingerprint(Patient.GUID, Patient.Fingerprint).Execute();
									btnEnrollFingerprint.Text = "Re-enroll Fingerprint";
								}
							}
							signaturePadDialog.Editor.Dispose();
						}
						else
						{
							MessageBoxOK.ShowMessageBox("Biometric Device not valid",
														"Fingerprint collection Device not detected\r\n" +
														"or not supported on this device.\r\n" +
														"Registered Model: " + SignaturePadConfigList.RegisteredDeviceModel + "\r\n" +
														"Supported Fingerprint Devices: Topaz TF-LBK464-HSB-R",
														this.ParentForm);
							
						}
					}
				}
				catch (Exception ex)
				{
					Cursor = Cursors.Default;
					// A missing device library offers to stop the warnings. No turns biometrics
					// off and hides the button. Other errors are rethrown after the cursor is
					// reset.
					if (ex.Message.Contains("Unable to load DLL"))
					{
						if (MessageBoxYesNo.ShowMessageBox("Biometric Device Not Installed",
							"Your facility is setup to use a Biometric device, \r\n" +
							"however the device is not installed properly." +
							"\r\n\r\nContinue to notify you of this condition?", this.ParentForm) == DialogResult.No)
						{
							SignaturePadConfigList.BiometricsEnabled = false;
							btnEnrollFingerprint.Visible = false;
						}
					}
					else
					{
						throw;
					}
				}
				finally
				{
					Cursor = Cursors.Default;
				}
			}
		}

		private void BiometricEditor_CancelEnrollment(object sender, CancelEventArgs e)
		{
			//Do not allow operator to continue: 
			e.Cancel = true;
		}

		private void BiometricEditor_CancelClicked(object sender, CancelEventArgs e)
		{
			//Do not allow operator to continue: 
			e.Cancel = true;
		}

		private void cbEnableBowelMonitoring_CheckedChanged(object sender, EventArgs e)
		{
			if (BowelHealthSettingsChanged != null)
			{
				// Hands the new checkbox state to the host's delegate, if one is attached.
				BowelHealthSettingsChanged(cbEnableBowelMonitoring.Checked);
			}
		}

		private void btnExpectedReturn_Click(object sender, EventArgs e)
		{
			SupendTreatmentsDialog dlg = new SupendTreatmentsDialog(Patient.FirstName + " " + Patient.LastName, Patient.GUID);
			dlg.PeriodStart = Patient.LeaveDate ?? DateTime.Today;
			dlg.PeriodEnd = Patient.ReturnDate ?? DateTime.Today;
			dlg.Reason = Patient.StatusDetail;
			dlg.RequireEndDate = true;
			dlg.HideReason = false;
			if (dlg.ShowDialog(this.ParentForm) != DialogResult.OK)
				return;
			// Creates a leave when none is open and updates the open one otherwise. The command is
			// queued on the resident and sent by the next Save.
			Guid leaveId = Patient.CurrentLeaveId ?? Guid.Empty;
			PatientLeaveInfo patientLeave = new PatientLeaveInfo(leaveId, Patient.GUID, PresenceStatusCode.OutOfFacility.ToString(),
				dlg.PeriodStart, dlg.PeriodEnd, dlg.Reason);
			ManagePatientLeaveCommand cmd = leaveId == Guid.Empty ? ManagePatientLeaveCommand.CreatePatientLeave(patientLeave) : ManagePatientLeaveCommand.UpdatePatientLeave(patientLeave);
			var cmdList = new SessionCommandList();
			cmdList.Add(cmd);
			Patient.CommandToExecute = cmdList;
			Patient.CurrentLeaveId = patientLeave.Id;
			Patient.LeaveDate = patientLeave.StartDateTime;
			Patient.ReturnDate = patientLeave.EndDateTime;
			Patient.StatusDetail = patientLeave.CommentText;
			// Shows the new return date, or clears the box when the leave has no end.
			edtExpectedReturn.Text = patientLeave.EndDateTime?.ToString(DateFormat.ShortDateTimeFormat) ?? "";
		}

		private void OnEnableStockCheckedChanged(object sender, EventArgs e)
		{
			if (_loading)
				return;
			// Unchecking clears both values on the resident. Checking writes the days and start
			// date currently shown.
			this.pnlEnableStockCheck.Enabled = chkbEnableStockCheck.Checked;
			this.Patient.StockCheckDaysCount = chkbEnableStockCheck.Checked ? (int)this.udStockCheckDaysCount.Value : (int?)null;
			this.Patient.StockCheckStartDate = chkbEnableStockCheck.Checked ? this.dtpStockCheckStartDate.Value : (DateTime?)null;
		}

		private void OnStockCheckDaysCountValueChanged(object sender, EventArgs e)
		{
			if (_loading)
				return;
			// The count is written only while stock check is enabled. Otherwise the value stays
			// null.
			this.Patient.StockCheckDaysCount = this.chkbEnableStockCheck.Checked ? (int)this.udStockCheckDaysCount.Value : (int?)null;
		}

		private void OnStockCheckStartDatechanged(object sender, EventArgs e)
		{
			if (_loading)
				return;
			// The start date is written only while stock check is enabled. Otherwise the value
			// stays null.
			this.Patient.StockCheckStartDate = this.chkbEnableStockCheck.Checked ? this.dtpStockCheckStartDate.Value : (DateTime?)null;
		}
	}
}
