/*
 * Supplies five charting menu items that a host adds to its menu. Init stores the owning control
 * and an optional patient, and shows each item only when the facility enables that feature and the
 * logged-in user holds the matching right. Each click runs inside the owner's ExecuteLongOperation
 * and opens a dialog, either for the given patient or for any resident when no patient guid was
 * given. Most handlers save the entered data when the dialog returns OK. Init must run before any
 * click, because every handler uses _owner.
 */
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using GalsaNex.Security;
using System;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls
{
	public class ChartingMenus : RadItemCollection
	{
		/// <summary>
		/// These three fields are set only by Init and are read by the click handlers.
		/// </summary>
		private UserControl _owner;
		private Guid? _patientGuid;
		private string _patientFullName;

		private RadMenuItem miChartingNote;
		private RadMenuItem miBowelHealthEntry;
		private RadMenuItem miResidentVitalSign;
		private RadMenuItem miWoundObservation;
		private RadMenuItem miIntakeOutput;

		public ChartingMenus() : base() 
		{
			InitializeComponent();
			// The items are created in InitializeComponent and then added to this collection, so
			// the host gets all five by adding the collection.
			AddRange(new RadItem[] { miChartingNote, miBowelHealthEntry, miResidentVitalSign, miWoundObservation, miIntakeOutput });
		}

		/// <summary>
		/// patientTrackBowelHealth defaults to true, so unless a caller passes false, bowel health
		/// visibility depends only on the facility flag and the user's right.
		/// </summary>
		public void Init(UserControl owner, AssistedLivingCenter alc, Guid? patientGuid = null, string patientFullName = null, bool patientTrackBowelHealth = true)
		{
			_owner = owner;
			_patientGuid = patientGuid;
			_patientFullName = patientFullName;

			// Allow user with a SecurityRight to access charting notes from resident list.
			miChartingNote.SetVisible(alc.ChartingNotesEnabled && IsAllowed(SecurityRight.RecordChartNotes));
			miBowelHealthEntry.SetVisible(patientTrackBowelHealth && alc.EnableBowelHealthMonitoring && IsAllowed(SecurityRight.RecordBowelHealthAndIntakeOutput));
			miWoundObservation.SetVisible(alc.EnableWoundManagement && IsAllowed(SecurityRight.RecordObservation));
			miResidentVitalSign.SetVisible(IsAllowed(SecurityRight.RecordVitals));
			// Add Intake Output Menu Item to Resident Page
			miIntakeOutput.SetVisible(alc.EnableIntakeOutput && IsAllowed(SecurityRight.RecordBowelHealthAndIntakeOutput));

		}

		public void SetOfflineState(bool offline)
		{
		}

		/// <summary>
		/// True when at least one of the five items is visible, so a host can hide an empty parent
		/// menu.
		/// </summary>
		public bool Visible
		{
			get { return this.miChartingNote.Visibility == ElementVisibility.Visible
					|| this.miBowelHealthEntry.Visibility == ElementVisibility.Visible
					|| this.miWoundObservation.Visibility == ElementVisibility.Visible
					|| this.miResidentVitalSign.Visibility == ElementVisibility.Visible
					|| this.miIntakeOutput.Visibility == ElementVisibility.Visible;
			}
		}

		private static bool IsAllowed(SecurityRight right)
		{
			// The right is checked against the current logged-in user each time Init runs.
			return UserIdentity.LoggedInUser.IsAllowed(right);
		}

		private void miChartingNote_Click(object sender, EventArgs e)
		{
			_owner.ExecuteLongOperation(() =>
			{
				using (var dialog = new AddChartingNoteDialog())
				{
					// Guid.Empty stands for "no patient" when none was given; on OK, the note is
					// saved for the patient the dialog reports as selected.
					dialog.Init(_patientGuid ?? Guid.Empty, Guid.Empty, UserIdentity.LoggedInUser.ContactGUID, DateTime.Now, null, true);
					if (dialog.ShowDialog(_owner.ParentForm) == DialogResult.OK)
					{
						PatientChartNotes.Add(dialog.SelectedPatient, dialog.SelectedCategory, dialog.EventDateTime, dialog.Details);
					}
				}
			});
		}

		private void miBowelHealthEntry_Click(object sender, EventArgs e)
		{
			_owner.ExecuteLongOperation(() =>
			{
				using (var dialog = new EditBowelItemDialog())
				{
					// A null patient guid selects the any-resident form of the dialog.
					var result = _patientGuid == null ? dialog.ShowDialogForInsertingForAnyResident(_owner.ParentForm) : dialog.ShowDialogForInserting(_owner.ParentForm, _patientGuid.Value, _patientFullName);
					if (result == DialogResult.OK)
					{
						dialog.Result.Save();
					}
				}
			});
		}

		private void miResidentVitalSign_Click(object sender, EventArgs e)
		{
			_owner.ExecuteLongOperation(() =>
			{
				var dialog = new AddPatientVitalExtendedDialog();
				var result = _patientGuid == null ? dialog.ShowDialogForAnyPatient(_owner.ParentForm) : dialog.ShowDialogForInserting(_owner.ParentForm, _patientGuid.Value, _patientFullName);
				if (result == DialogResult.OK)
				{
					// PatientGuid falls back to the patient picked in the dialog. A negative
					// numeric result is stored as null, so a Numeric2 of -1 saves no second value.
					var data = new PatientVitalUpdateData()
					{
						PatientGuid = _patientGuid ?? dialog.PatientGuid,
						VitalCode = dialog.VitalCode,
						CaregiverGuid = dialog.SelectedCaregiver,
						ContactGuid = UserIdentity.LoggedInUser.ContactGUID,
						RecordedDateTime = dialog.ActualDateTime,
						RawResult = dialog.RawValue,
						NumericResult1 = dialog.Numeric1 < 0 ? null : (decimal?)dialog.Numeric1,
						NumericResult2 = dialog.Numeric2 < 0 ? null : (decimal?)dialog.Numeric2,
						Note = dialog.Note,
						IsModified = false
					};
					PatientVitalUpdateCommand.Insert(data, null);
				}
			});
		}

		private void miWoundObservation_Click(object sender, EventArgs e)
		{
			_owner.ExecuteLongOperation(() =>
			{
				// Without a patient, all four constructor arguments are null.
				var dialog = _patientGuid != null ? new AddWoundObservationDialog(_patientGuid.Value, _patientFullName, null, null) : new AddWoundObservationDialog(null, null, null, null);
				if (dialog.ShowDialog(_owner.ParentForm) == DialogResult.OK)
				{
					var item = PatientWoundObservation.Create(dialog.WoundId);
					item.Code = dialog.ObservationCode;
					// EnteredDateTime records when the entry was made, while ObservedDateTime
					// comes from the dialog.
					item.EnteredDateTime = DateTime.Now;
					item.ObservedDateTime = dialog.ObservedTime;
					item.Notes = dialog.Notes;
					item.Save();
				}
			});
		}


		// Add Intake Output Menu Item to Resident Page
		private void miIntakeOutput_Click(object sender, EventArgs e)
		{
			_owner.ExecuteLongOperation(() =>
			{
				// The dialog's result is not checked here; this handler only shows the dialog.
				var dialog = _patientGuid != null ? new RecordIntakeOutputDialog(_patientGuid.Value, _patientFullName) : new RecordIntakeOutputDialog((Guid?)null, null);
				dialog.ShowDialog(_owner.ParentForm);
			});
		}

		/// <summary>
		/// Only names, captions and click handlers are set here; visibility is decided later in
		/// Init.
		/// </summary>
		private void InitializeComponent()
		{
			this.miChartingNote = new Telerik.WinControls.UI.RadMenuItem();
			this.miBowelHealthEntry = new Telerik.WinControls.UI.RadMenuItem();
			this.miResidentVitalSign = new Telerik.WinControls.UI.RadMenuItem();
			this.miWoundObservation = new Telerik.WinControls.UI.RadMenuItem();
			this.miIntakeOutput = new Telerik.WinControls.UI.RadMenuItem();
			// 
			// miChartingNote
			// 
			this.miChartingNote.Name = "miChartingNote";
			this.miChartingNote.Text = "Charting Note";
			this.miChartingNote.Click += new System.EventHandler(this.miChartingNote_Click);
			// 
			// miBowelHealthEntry
			// 
			this.miBowelHealthEntry.Name = "miBowelHealthEntry";
			this.miBowelHealthEntry.Text = "Bowel Health Entry";
			this.miBowelHealthEntry.Click += new System.EventHandler(this.miBowelHealthEntry_Click);
			// 
			// miResidentVitalSign
			// 
			this.miResidentVitalSign.Name = "miResidentVitalSign";
			this.miResidentVitalSign.Text = "Resident Vital Sign";
			this.miResidentVitalSign.Click += new System.EventHandler(this.miResidentVitalSign_Click);
			// 
			// miWoundObservation
			// 
			this.miWoundObservation.Name = "miWoundObservation";
			this.miWoundObservation.Text = "Wound Observation";
			this.miWoundObservation.Click += new System.EventHandler(this.miWoundObservation_Click);
			// 
			// miIntakeOutput
			// 
			this.miIntakeOutput.Name = "miIntakeOutput";
			this.miIntakeOutput.Text = "Intake/Output";
			this.miIntakeOutput.Click += new System.EventHandler(this.miIntakeOutput_Click);
		}
	}
}
