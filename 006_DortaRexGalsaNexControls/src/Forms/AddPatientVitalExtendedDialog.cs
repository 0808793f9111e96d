/*
 * Dialog for entering or correcting one vital-sign result: callers open it through one of four
 * ShowDialog variants, each of which stores the patient and vital, fills the value panel and sets
 * an InnerState before showing the form modally. SetControlsState turns that state into which
 * rows, inputs and buttons are shown or enabled, and the Edit and Insert buttons change the state
 * and call it again. Save runs CheckCanBeSaved, which validates the entry and copies the raw
 * value, parsed numbers and note into fields. After the dialog closes, the caller reads those
 * through the public properties together with the DeleteResult, InsertResult and Reason flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Controls.Simple;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
	public partial class AddPatientVitalExtendedDialog : SkinnedFormBase
	{
		/// <summary>
		/// How the dialog was opened or what the user switched to: View shows an existing result
		/// read-only, Edit and Insert unlock it, InsertEx picks the vital from a list, and
		/// SimpleAdding shows only the value panel.
		/// </summary>
		enum InnerState
		{
			View,
			Edit,
			Insert,
			InsertEx,
			SimpleAdding

		}

		InnerState _state;
		private string _vitalCode;
		private string _vitalName;
		private string _rawValue;
		/// <summary>
		/// Both stay -1 unless the vital's entry type is Number; a failed parse inside that branch
		/// leaves 0, as decimal.TryParse does.
		/// </summary>
		private decimal _numeric1;
		private decimal _numeric2;
		private string _note;
		private Guid _patientId;
		private bool _pccReadOnlyRecord;

		public string RawValue { get { return _rawValue; } }
		public decimal Numeric1 { get { return _numeric1; } }
		public decimal Numeric2 { get { return _numeric2; } }
		public string Note { get { return _note; } }
		public bool DeleteResult { get; internal set; }
		public bool InsertResult { get; internal set; }
		public string Reason { get; internal set; }
		/// <summary>
		/// Guid.Empty when no caregiver is picked, which is also what CheckCanBeSaved rejects
		/// outside SimpleAdding.
		/// </summary>
		public Guid SelectedCaregiver
		{
			get
			{
				if (cbCareGiver.SelectedItem != null)
					return (Guid)cbCareGiver.SelectedItem.Value;
				else
					return Guid.Empty;
			}
		}

		public DateTime ActualDateTime
		{
			get
			{
				return this.dtpActual.Value;
			}
		}

		public Guid PatientGuid
		{
			get
			{
				return (Guid)cbResident.SelectedValue;
			}
		}

		public string VitalCode
		{
			get
			{
				return (string)cbVitals.SelectedValue;
			}
		}

		#region Initialization
		public AddPatientVitalExtendedDialog()
		{
			InitializeComponent();

			dtpActual.MaxDate = DateTime.Now.RoundUpToHour();

			this.DeleteResult = false;
			this.InsertResult = false;

			ctlVitalsPanel.EditorLeft = 105;
			ctlVitalsPanel.LabelLeftMargin = 0;
		}


		/// <summary>
		/// Opens an existing or new result for a fixed vital; with editMode the form starts
		/// read-only in View, otherwise in Insert with the caregiver cleared so one has to be
		/// picked.
		/// </summary>
		public DialogResult ShowDialog(Form parent, Patient patient, 
			string vitalCode, string vitalName, Guid caregiverGuid, DateTime? actualDate, bool editMode = false, 
			string rawValue = null, decimal? numeric1 = null, decimal? numeric2 = null, string note = null, bool pccReadOnlyRecord = false)
		{
			this._patientId = patient.GUID;
			this._vitalName = vitalName;
			this._vitalCode = vitalCode;

			this.Caption = string.Format("Edit Pass - {0} for {1}", vitalName, patient.FullName);
			ctlVitalsPanel.DisplayVitalResultsData(new[] { vitalName }, new[] { rawValue },
				null, LayoutOrientation.Horizontal);

			BindCaregiver(caregiverGuid);
			// The designer sets MaxDate to the moment of construction, so it is moved forward
			// again before Value is set to the current time.
			dtpActual.MaxDate = DateTime.Now.RoundUpToHour();
			// A null actualDate falls back to the current time.
			dtpActual.Value = actualDate != null ? actualDate.GetValueOrDefault() : DateTime.Now;
			_vitalCode = vitalCode;
			 
			// The caregiver passed in was selected by BindCaregiver; a new entry discards that
			// choice.
			if (!editMode)
			{
				cbCareGiver.SelectedValue = null;
			}

			edtNote.Text = note;

			_pccReadOnlyRecord = pccReadOnlyRecord;
			lblPccNotification.Visible = pccReadOnlyRecord;

			_state = (editMode) ? InnerState.View : InnerState.Insert;
			SetControlsState();

			return this.ShowDialog(parent);
		}


		/// <summary>
		/// Only the value panel with Save and Cancel is shown; no caregiver, time or reason is
		/// asked, so the caller supplies those itself.
		/// </summary>
		public DialogResult ShowDialog(Form parent, Patient patient, string vitalName, string vitalCode)
		{
			this._patientId = patient.GUID;
			this._vitalName = vitalName;
			this._vitalCode = vitalCode;

			this.Caption = string.Format("Add Vital Sign for {0}", patient.FullName);
			ctlVitalsPanel.DisplayVitalResultsData(new[] { vitalName },
				null, null, LayoutOrientation.Horizontal);
			this.lblPccNotification.Visible = false;

			this._state = InnerState.SimpleAdding;
			SetControlsState();

			return this.ShowDialog(parent);
		}


		/// <summary>
		/// Vital and resident are both chosen in the form; the caregiver is fixed to the logged-in
		/// user because its row is hidden in InsertEx, and the caregiver check in CheckCanBeSaved
		/// depends on that selection.
		/// </summary>
		public DialogResult ShowDialogForAnyPatient(Form parent)
		{
			this._patientId = Guid.Empty;

			this.Caption = "Resident Vital Sign";
			this._vitalCode = this._vitalName = "";
			ctlVitalsPanel.DisplayVitalResultsData(new[] { "Value" },
				null, null, LayoutOrientation.Horizontal);
			BindCaregiver(UserIdentity.LoggedInUser.ContactGUID);
			this.cbCareGiver.Enabled = false;
			this.dtpActual.MaxDate = DateTime.Now.RoundUpToHour();
			this.dtpActual.Value = DateTime.Now;

			this._state = InnerState.InsertEx;
			SetControlsState();
			// Called after SetControlsState so the resident row, which stays visible because
			// _patientId is Guid.Empty, gets its items; LoadVitals then selects the first vital,
			// which raises cbVitals_SelectedIndexChanged and sets _vitalCode.
			LoadResidents();
			LoadVitals();

		   return this.ShowDialog(parent);
		}

		/// <summary>
		/// Same as ShowDialogForAnyPatient, but the patient is given, so SetControlsState hides the
		/// resident row and no residents are loaded.
		/// </summary>
		public DialogResult ShowDialogForInserting(Form parent, Guid patientId, string patientName)
		{
			this._patientId = patientId;

			this.Caption = string.Format("Insert Vital Sign for {0}", patientName); ;
			this._vitalCode = this._vitalName = "";
			ctlVitalsPanel.DisplayVitalResultsData(new[] { "Value" },
				null, null, LayoutOrientation.Horizontal);
			BindCaregiver(UserIdentity.LoggedInUser.ContactGUID);
			this.cbCareGiver.Enabled = false;
			this.dtpActual.MaxDate = DateTime.Now.RoundUpToHour();
			this.dtpActual.Value = DateTime.Now;

			this._state = InnerState.InsertEx;
			SetControlsState();
			LoadVitals();

			return this.ShowDialog(parent);
		}


		private void SetControlsState()
		{
			bool pccReadOnlyRecord = _pccReadOnlyRecord;
			// True in View or for a read-only record. Traced: View gives true, so the inputs and
			// Save are disabled and Edit, Insert and Delete are enabled; Edit or Insert gives
			// false, which reverses both; a read-only record disables all of them, leaving only
			// Cancel.
			bool canEditing = (_state == InnerState.View) | pccReadOnlyRecord;

			this.edtNote.Enabled = this.btnSave.Enabled =
				ctlVitalsPanel.Enabled = !canEditing;

			this.cbCareGiver.Enabled = this.dtpActual.Enabled = !canEditing;

			this.btnInsert.Enabled = this.btnDelete.Enabled =
				this.btnEdit.Enabled = !pccReadOnlyRecord & canEditing;

            if (_state == InnerState.InsertEx)
			{
				this.btnInsert.Visible = this.btnDelete.Visible =
					this.btnEdit.Visible = false;

				this.lblCaregiver.Visible = this.cbCareGiver.Visible = false;
				// Setting an absolute row's height to 0 collapses it, so the rows below move up;
				// rows 1 to 4 and 6 hold resident, vital, actual time, caregiver and note.
				this.tlpBase.RowStyles[4].Height = 0;

				if (_patientId != Guid.Empty)
				{
					this.lblResident.Visible = this.cbResident.Visible = false;
					this.tlpBase.RowStyles[1].Height = 0;
				}
			}
            else if(_state == InnerState.SimpleAdding)
            {
				this.btnInsert.Visible = this.btnDelete.Visible =
					this.btnEdit.Visible = false;

				this.lblCaregiver.Visible = this.cbCareGiver.Visible = false; this.tlpBase.RowStyles[4].Height = 0;
				this.lblResident.Visible = this.cbResident.Visible = false; this.tlpBase.RowStyles[1].Height = 0;
				this.lblActual.Visible = this.dtpActual.Visible = false; this.tlpBase.RowStyles[3].Height = 0;
				this.lblVital.Visible = this.cbVitals.Visible = false; this.tlpBase.RowStyles[2].Height = 0;
				this.lblNote.Visible = this.edtNote.Visible = false; this.tlpBase.RowStyles[6].Height = 0;
				// Only the value panel and the Save and Cancel buttons remain, so the form is
				// shrunk to fit them (the table's fixed columns take 510 pixels).
				this.Size = new Size(530, 160);
			}
			else
			{
				// View, Edit and Insert work on a vital and patient given by the caller, so their
				// pickers are hidden.
				this.lblResident.Visible =
				this.cbResident.Visible =
				this.lblVital.Visible =
				this.cbVitals.Visible = false;

				this.tlpBase.RowStyles[1].Height =
				this.tlpBase.RowStyles[2].Height = 0;
			}
		}

		private void BindCaregiver(Guid caregiverGuid)
		{
			this.cbCareGiver.DataBindings.Clear();

			// Items are never cleared, so calling this again keeps earlier entries and the All
			// check skips users already listed.
			UserInfo_Name[] users = Util.DataCache.GetOrganizationUsers(EnvironmentInfo.CurrentFacility.OrganizationId,
				EnvironmentInfo.CurrentFacility.CorporateOrganizationId, false);
			// Prefixing "0" or "1" sorts active users first and inactive ones after, each group by
			// name: an active "B" gets key "0B" and an inactive "A" gets "1A", so "B" is listed
			// first.
			foreach (UserInfo_Name caregiver in (from x in users
												 orderby (x.IsActive ? "0" : "1") + x.FullName
												 select x))
			{
				if (
					this.cbCareGiver.Items.All(
						i => (Guid)i.Value != caregiver.UserId))
				{
					this.cbCareGiver.Items.Add(new RadListDataItem()
					{
						Text = caregiver.FullName,
						Value = caregiver.UserId,
						ForeColor = caregiver.IsActive ? Color.Black : Color.Gray
					});
				}
			}

			if (caregiverGuid != Guid.Empty)
				this.cbCareGiver.SelectedValue = caregiverGuid;
		}

		void LoadVitals()
		{
			var vitalList = ClientVitalSignsProvider.Instance.GetVitalsDescription();
			foreach (var p in vitalList)
			{
				this.cbVitals.Items.Add(new RadListDataItem(p.Value, p.Key));
			}
			cbVitals.SelectedIndex = 0;
		}

		private void LoadResidents()
		{
			const int HIDE_DISCHARGED_PATIENTS_AFTER_DATE = -14; // days

			// A patient discharged 10 days ago is still listed and one discharged 20 days ago is
			// not; active patients are always kept.
			DateTime showDischergedPatientsUntil = DateTime.Today.AddDays(HIDE_DISCHARGED_PATIENTS_AFTER_DATE);
			var residents = EnvironmentInfo.CurrentFacility.GetPatientList(PatientList.Filter.All)
				.Where(p => UserIdentity.LoggedInUser.IsAllowed(p.PatientGUID))
				.Where(p => p.IsActive || (p.DepartureDate >= showDischergedPatientsUntil)) // don't show patients that was discharged more than 14 days ago
				.ToDictionary(p => p.PatientGUID);

			this.cbResident.ItemsSortComparer = new PatientComparer(residents);

			this.cbResident.Items.Clear();
			// The Guid.Empty placeholder at index 0 is what CheckCanBeSaved treats as "no resident
			// chosen".
			this.cbResident.Items.Add(new RadListDataItem("-Pick a Resident-", Guid.Empty));
			foreach (var resident in residents.Values)
			{
				this.cbResident.Items.Add(new RadListDataItem(resident.PatientFullName, resident.PatientGUID));
			}

			this.cbResident.SelectedIndex = 0;
		}
		#endregion
		#region Event Handlers
		private void btnEdit_Click(object sender, EventArgs e)
		{
			this._state = InnerState.Edit;
			SetControlsState();

		}
		/// <summary>
		/// InsertResult tells the caller to add a new result instead of changing the one shown;
		/// time and caregiver are reset for the new entry.
		/// </summary>
		private void btnInsert_Click(object sender, EventArgs e)
		{
			this._state = InnerState.Insert;
			this.InsertResult = true;

			this.cbCareGiver.SelectedValue = null;
			this.dtpActual.MaxDate = DateTime.Now.RoundUpToHour();
			this.dtpActual.Value = DateTime.Now;
			SetControlsState();
		}

		/// <summary>
		/// Either prompt can be cancelled, leaving the dialog open and the flags unchanged;
		/// otherwise the reason is stored and setting DialogResult closes the modal form.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (MessageBoxYesNo.ShowMessageBox("Confirmation", 
				"This will permanently delete this vital result. Are you sure you want to do this?",
				ParentForm) != DialogResult.Yes)
				return;

			string reasonDlgRes = null;
			if (GetInputDialog.ShowMessageBox("Enter Reason",
					"Please enter the reason for the deleting the record", ParentForm, ref reasonDlgRes) != DialogResult.OK)
				return;

			this.Reason = reasonDlgRes;
			this.DeleteResult = true;

			this.DialogResult = DialogResult.OK;
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			if (CheckCanBeSaved())
			{
				// A reason is asked only when an existing result is shown or replaced; cancelling
				// it aborts the save and keeps the dialog open.
				if (this._state != InnerState.InsertEx && this._state != InnerState.SimpleAdding)
				{
					// ask user for the reason of changes
					string reasonDlgRes = null;
					if (GetInputDialog.ShowMessageBox("Enter Reason",
							"Please enter the reason for the editing the record", ParentForm, ref reasonDlgRes) != DialogResult.OK)
						return;

					this.Reason = reasonDlgRes;
				}

				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}


		private bool CheckCanBeSaved()
		{
			try
			{
				Cursor = Cursors.WaitCursor;

				// The resident is checked only when the form had to pick one, that is InsertEx
				// opened without a patient.
				if (_state == InnerState.InsertEx && _patientId == Guid.Empty &&
					(Guid)this.cbResident.SelectedValue == Guid.Empty)
				{
					MessageBoxOK.ShowMessageBox("Error", "Please, select the Resident.", this);
					this.cbResident.Focus();
					return false;
				}

				if (_state != InnerState.SimpleAdding && this.cbCareGiver.SelectedItem == null)
				{
					MessageBoxOK.ShowMessageBox("Error", "Please, select the Caregiver.", this);
					this.cbCareGiver.Focus();
					return false;
				}

				string invalidControlName;
				if (!ctlVitalsPanel.ValidateAll(out invalidControlName))
				{
					MessageBoxOK.ShowMessageBox("Invalid Entry", "Incorrect entry for " + invalidControlName, this.ParentForm,
						MessageBoxIcon.Exclamation);
					return false;
				}

				// The raw text is stored before the range check, so RawValue is already set when
				// that check reads it.
				_rawValue = ctlVitalsPanel.VitalSign1;

				string message;
				// By its code: the provider knows a vital by its code and other names, not by every title
				// (O2 Saturation %, a facility's own vital), and checks no range for a vital it does not know.
				if (!ClientVitalSignsProvider.Instance.ValidateVitalSigns(_vitalCode, RawValue, out message))
				{
					MessageBoxOK.ShowMessageBox("Invalid Entry", message, this);
					this.ctlVitalsPanel.Focus();
					return false;
				}

				this._numeric1 = -1;
				this._numeric2 = -1;
				VitalSign.VitalEntryType EntryType = VitalSign.VitalEntryType.Text;

				var vitalSignDecorator = ClientVitalSignsProvider.Instance.LookupVitalSign(_vitalCode);
				if (vitalSignDecorator != null)
				{
					VitalSign rec = vitalSignDecorator.Vital;

					// Entry type comes from Vital, then VitalBuiltIn, else Text; an unknown
					// code also ends as Text.
					EntryType = rec != null ? rec.EntryType :
						vitalSignDecorator.VitalBuiltIn != null ? vitalSignDecorator.VitalBuiltIn.EntryType : VitalSign.VitalEntryType.Text;
				}


				// The decorator is non-null here, because a Number entry type is only reached
				// through the lookup above.
				if (EntryType == VitalSign.VitalEntryType.Number)
				{
					if (vitalSignDecorator.RequireTwo)
					{
						// Vitals that need two numbers split the raw text into two parts through
						// the provider, each parsed into its own field.
						var vals = ClientVitalSignsProvider.Instance.ParseValueForVitalIn2Control(RawValue);
						decimal.TryParse(vals.Item1, out this._numeric1);
						decimal.TryParse(vals.Item2, out this._numeric2);
					}
					else
					{
						decimal.TryParse(RawValue, out this._numeric1);
					}

				}

				this._note = edtNote.Text;

				return true;
			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, this);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			return false;
		}
		#endregion

		/// <summary>
		/// Keeps _vitalName and _vitalCode in step with the chosen vital and redraws the value
		/// panel for it, clearing any value typed before.
		/// </summary>
		private void cbVitals_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
		{
			this._vitalName = this.cbVitals.Items[e.Position].Text;
			ctlVitalsPanel.DisplayVitalResultsData(new[] { _vitalName }
				, null, null, LayoutOrientation.Horizontal);

			this._vitalCode = this.cbVitals.Items[e.Position].Value as string;
		}
	}
}
