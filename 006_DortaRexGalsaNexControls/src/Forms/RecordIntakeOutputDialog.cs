/*
 * Creates or edits one patient intake/output record. The constructors fill the dropdowns, either
 * fix the patient or fill a resident picker, and wire groups of toggle buttons to behave like
 * radio buttons; UpdateStateOfControls then shows the intake or output panel and enables the
 * fields that depend on the choices. The editing constructor chains to the main one and then Init
 * copies the record into the controls through the private properties. Save, attached to the Save
 * button, reads those properties back, resets the fields that belong to the other event type and
 * saves. The _isSelectionHandling flag is shared by every piece of code that sets toggle states
 * directly.
 */
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System;
using System.Linq;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class RecordIntakeOutputDialog : SkinnedFormBase
    {
        /// <summary>
        /// When set, PatientGuid returns this id ahead of whatever the resident picker holds.
        /// </summary>
        private readonly Guid? _patientId;
        /// <summary>
        /// Used only to build the change log title; it is null when no name was passed.
        /// </summary>
        private readonly string _patientName;
        /// <summary>
        /// Null for a new record until Save creates it; Init sets it when editing, and Record
        /// exposes it.
        /// </summary>
        private PatientIntakeOutput _intakeOutputDocument;
        /// <summary>
        /// True while code is changing toggle states itself, so the group handlers from
        /// SetupOptCheckedChanged skip those changes instead of cascading.
        /// </summary>
        private bool _isSelectionHandling = false;

        /// <summary>
        /// For editing only
        /// </summary>
        public RecordIntakeOutputDialog(PatientIntakeOutput intakeOutputEvent, string patientFullName = null)
            : this(intakeOutputEvent.PatientId, patientFullName)
        {
            // Runs after the chained constructor, so the dropdowns are bound and the toggle
            // handlers exist before the record's values are applied.
            Init(intakeOutputEvent);
            const string editText = "Edit";
            // Example: "Record Intake/Output for Ann" becomes "Edit Intake/Output for Ann".
            this.Caption = this.Caption.Replace("Record", editText);
        }


        /// <param name="patientId">The prefered patient id.</param>
        public RecordIntakeOutputDialog(Guid? patientId = null, string patientFullName = null)
        {
            InitializeComponent();
            _patientId = patientId;
            _patientName = patientFullName;
            // The route list defaults to PO with no placeholder text; the two output lists get a
            // "-Select-" entry.
            ComboBoxHelper.BindEnum<IntakeRoute>(cboIntakeRoute, IntakeRoute.PO, null);
            ComboBoxHelper.BindEnum<OutputMethod>(cboOutputActivityType, default(OutputMethod), "-Select-");
            ComboBoxHelper.BindEnum<OutputType>(cboOutputType, default(OutputType), "-Select-");
            // The patient is fixed only when a name and a non-empty id are both given; otherwise
            // the picker is filled and preselects patientId if it is in the list.
            if (patientFullName != null && patientId != null && patientId != Guid.Empty)
            {
                SetPredefinedPatient(patientFullName, patientId.Value);
            }
            else
            {
                BindResidentControl(patientId);
                // Mono's table keeps the hidden name's cell (1, 0) for it and moves the picker on to the narrow next column.
                if (cboResident.SelectedIndex <= 0) pnlMain.Controls.Remove(lblResidentFullName);
            }

            // A change of output type can enable or disable the activity type field.
            cboOutputType.SelectedValueChanged += (s, e) => UpdateStateOfControls();
            // A two-button group: unchecking one button checks the other, so exactly one document
            // type stays selected.
            SetupOptCheckedChanged(new ToggleButton[] { optOutput, optIntake });
            // Groups larger than two react only to checking: checking 50 % unchecks the others,
            // while unchecking leaves none selected.
            SetupOptCheckedChanged(new ToggleButton[] { optConsumed0, optConsumed25, optConsumed50, optConsumed75, optConsumed100 });
            var intakeOptions = new ToggleButton[] { optIntakeFluids, optIntakeMeal, optIntakeSnack};
            SetupOptCheckedChanged(intakeOptions);
            foreach (var btn in intakeOptions)
            {
                btn.IsCheckedChanged += (s, e) => UpdateStateOfControls();
            }
            optIntake.IsCheckedChanged += (s, e) => UpdateStateOfControls();
            optOutput.IsCheckedChanged += (s, e) => UpdateStateOfControls();

            // Both boxes bind to the one FluidVolume property, which Save stores as VolumeInML for
            // either event type.
            txtIntakeFluidVolume.DataBindings.Add("Value", this, "FluidVolume", false, DataSourceUpdateMode.OnPropertyChanged);
            txtOutputFluidVolume.DataBindings.Add("Value", this, "FluidVolume", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Each handler looks at the other buttons in the same array; the flag is set around each
        /// change so that button's own handler does nothing.
        /// </summary>
        private void SetupOptCheckedChanged(ToggleButton[] buttons)
        {
            foreach (var button in buttons)
            {
                button.IsCheckedChanged += (s, e) =>
                {
                    if (!_isSelectionHandling && (button.IsChecked || buttons.Length == 2))
                    {
                        foreach (var other in buttons)
                        {
                            // Only buttons in the same state as the changed one are flipped, e.g.
                            // checking Meal unchecks Fluids when Fluids is checked.
                            if (other != button && other.IsChecked == button.IsChecked && !_isSelectionHandling)
                            {
                                _isSelectionHandling = true;
                                other.IsChecked = !button.IsChecked;
                                _isSelectionHandling = false;
                            }
                        }
                    }
                };
            }
        }

        #region UI fields

        private Guid PatientGuid
        {
            get
            {
                // A fixed id wins, then the picker's value if it is a Guid, else Guid.Empty (also
                // the placeholder's value).
                return _patientId ?? cboResident.SelectedValue as Guid? ?? Guid.Empty;
            }
            set { cboResident.SelectedValue = value; }
        }

        private DateTime EventDateTime
        {
            get
            {
                return dtpApproxTimeOfEvent.Value;
            }
            set { dtpApproxTimeOfEvent.Value = value; }
        }
        private IntakeOutputType EventType
        {
            get { return optIntake.IsChecked ? IntakeOutputType.Intake : IntakeOutputType.Output;  }
            set
            {
                // Sets only optIntake; the two-button group handler then flips optOutput to match.
                optIntake.IsChecked = value == IntakeOutputType.Intake;
            }
        }
        private IntakeRoute IntakeRoute
        {
            // A null selection is read as the enum's default value.
            get { return (IntakeRoute)(cboIntakeRoute.SelectedValue ?? default(IntakeRoute)); }
            set { cboIntakeRoute.SelectedValue = value; }
        }
        private IntakeType IntakeType
        {
            get
            {
                // Falls back to Snack whenever neither Fluids nor Meal is checked, including when
                // no button is.
                return optIntakeFluids.IsChecked ? IntakeType.Fluids :
                       optIntakeMeal.IsChecked ? IntakeType.Meal :
                           IntakeType.Snack;
            }
            set
            {
                // The flag stops the group handler from reacting while all three states are set
                // explicitly.
                _isSelectionHandling = true;
                optIntakeFluids.IsChecked = value == IntakeType.Fluids;
                optIntakeMeal.IsChecked = value == IntakeType.Meal;
                optIntakeSnack.IsChecked = value == IntakeType.Snack;
                _isSelectionHandling = false;
            }
        }
        public int FluidVolume { get; set; }
        private int? IntakeConsumedOptions
        {
            get
            {
                // Returns the Tag of the first checked button, e.g. 75 for "75 %", or null when
                // none is checked.
                foreach (var b in pnlIntakeConsumed.Controls.OfType<ToggleButton>())
                {
                    if (b.IsChecked)
                        return (int)b.Tag;
                }
                return null;
            }
            set
            {
                _isSelectionHandling = true;                
                foreach (var b in pnlIntakeConsumed.Controls.OfType<ToggleButton>())
                {
                    // A null value unchecks every button; otherwise only the button whose Tag
                    // equals the value is checked.
                    b.IsChecked = value.HasValue && ((int)b.Tag) == value;
                }
                _isSelectionHandling = false;
            }
        }
        private OutputType OutputType
        {
            get { return (OutputType)(cboOutputType.SelectedValue ?? default(OutputType)); }
            set { cboOutputType.SelectedValue = value; }
        }
        private OutputMethod OutputMethod
        {
            get { return (OutputMethod)(cboOutputActivityType.SelectedValue ?? default(OutputMethod)); }
            set { cboOutputActivityType.SelectedValue = value; }
        }

        private string Notes
        {
            get { return txtNotes.Text; }
            set { txtNotes.Text = value; }
        }

        /// <summary>
        /// The newly created or edited record.
        /// </summary>
        public PatientIntakeOutput Record
        {
            get { return _intakeOutputDocument; }
        }
        #endregion

        private void Init(PatientIntakeOutput document)
        {
            _intakeOutputDocument = document;
            // Shown only for an existing record, because ShowChangeLog reads the record's Id.
            this.btnChangeLog.Visible = true;

            PatientGuid = document.PatientId;
            EventDateTime = document.EventDateTime;
            EventType = document.EventType;
            // A missing volume shows as 0.
            FluidVolume = document.VolumeInML.GetValueOrDefault();
            IntakeRoute = document.IntakeRoute;
            IntakeType = document.IntakeType;
            IntakeConsumedOptions = document.ConsumedPct;
            OutputType = document.OutputType;
            OutputMethod = document.OutputMethod;
            Notes = document.Note;
        }

        private void Save(object sender, EventArgs e)
        {
            // A new record is created for the current patient only on the first save; an edit
            // reuses the loaded one.
            if (_intakeOutputDocument == null)
            {
                _intakeOutputDocument = PatientIntakeOutput.Create(PatientGuid);
            }

            _intakeOutputDocument.EventDateTime = EventDateTime;
            _intakeOutputDocument.EventType = EventType;
            _intakeOutputDocument.VolumeInML = FluidVolume;
            _intakeOutputDocument.Note = Notes;
            // The fields of the type not chosen are reset to 0 or null so the record does not keep
            // values from the other type.
            if (EventType == IntakeOutputType.Intake)
            {
                _intakeOutputDocument.IntakeRoute = IntakeRoute;
                _intakeOutputDocument.IntakeType = IntakeType;
                _intakeOutputDocument.ConsumedPct = IntakeConsumedOptions;

                // clear any output fields
                _intakeOutputDocument.OutputType = 0;
                _intakeOutputDocument.OutputMethod = 0;
            }
            else
            {
                _intakeOutputDocument.OutputType = OutputType;
                _intakeOutputDocument.OutputMethod = OutputMethod;

                _intakeOutputDocument.IntakeRoute = 0;
                _intakeOutputDocument.IntakeType = 0;
                _intakeOutputDocument.ConsumedPct = null;
            }

            _intakeOutputDocument.ApplyEdit();
            // The object returned by Save replaces the field, so Record gives the saved instance.
            _intakeOutputDocument = _intakeOutputDocument.Save();
        }

        private void BindResidentControl(Guid? patientId = null)
        {
            // Active patients the logged-in user may access, keyed by GUID; ToDictionary throws if
            // a GUID appears twice.
            var patients = EnvironmentInfo.CurrentFacility.GetPatientList(PatientList.Filter.Active)
                .Where(p => UserIdentity.LoggedInUser.IsAllowed(p.PatientGUID))
                .ToDictionary(p => p.PatientGUID, p => p);
            cboResident.Items.Clear();
            cboResident.ItemsSortComparer = new PatientComparer(patients);
            // Placeholder at index 0 with Guid.Empty; the handler below disables Save while it is
            // selected.
            cboResident.Items.Add(new Telerik.WinControls.UI.RadListDataItem("-Pick a Resident-", Guid.Empty));
            foreach (var rec in patients.Values)
            {
                cboResident.Items.Add(new Telerik.WinControls.UI.RadListDataItem(rec.PatientFullName, rec.PatientGUID));
            }
            cboResident.SelectedValueChanged += (s, e) =>btnSave.Enabled = cboResident.SelectedIndex != 0;
            // The Save-button handler is attached before this selection, so the initial selection
            // also sets the button's state.
            cboResident.SelectedValue = patientId ?? Guid.Empty;
            // A preselected patient is fixed like one given by the caller; otherwise each later
            // pick looks up that patient's default route and refreshes the controls.
            if (cboResident.SelectedIndex > 0)
            {
                SetPredefinedPatient(cboResident.SelectedItem.Text, (Guid)cboResident.SelectedValue);
            }
            else
                cboResident.SelectedValueChanged += (s, e) =>
                {
                    // update in the case of an update
                    if (cboResident.SelectedIndex != 0) SetDefaultIntakeRoute((Guid)cboResident.SelectedValue);
                    UpdateStateOfControls();
                };
        }

        private void SetPredefinedPatient(string patientName, Guid patientId)
        {
            PatientGuid = patientId;
            Caption += " for " + patientName;
            cboResident.Visible = false;
            lblResidentFullName.Text = patientName;
            lblResidentFullName.Visible = true;
            pnlMain.SetColumnSpan(lblResidentFullName, 2);
            SetDefaultIntakeRoute(patientId);
        }

        private void SetDefaultIntakeRoute(Guid? patientId)
        {
            // When offline, or with no patient, the route is not looked up and defaults to PO (oral).
            if(!OfflineMonitor.CurrentlyOffline && patientId != null && patientId.HasValue)
            {
                // Looks back seven days; the route of the most recent intake there becomes the
                // default.
                var values = PatientIntakeOutputList.Get(patientId.Value, DateTime.Now.AddDays(-7), DateTime.Now, IntakeOutputFilter.Intake);
                if(values.Count > 0)
                {
                    cboIntakeRoute.SelectedValue = values.OrderByDescending(x => x.EventDateTime).First().IntakeRoute;
                    return;
                }
            }
            
            cboIntakeRoute.SelectedValue = IntakeRoute.PO;
        }

        private void UpdateStateOfControls()
        {
            // Panels are swapped only when visibility disagrees with the Output toggle, with
            // layout suspended during the swap.
            if(optOutput.IsChecked != pnlOutput.Visible)
            {
                this.pnlMain.SuspendLayout();
                pnlIntake.Visible = optIntake.IsChecked;
                pnlOutput.Visible = optOutput.IsChecked;
                this.pnlMain.ResumeLayout();
            }

            if(pnlIntake.Visible)
            {
                // Consumed is enabled exactly when Fluids is unchecked, so this test is true only
                // when that is about to change; switching between Fluids and Meal or Snack clears
                // the percentage either way.
                if(lblConsumed.Enabled == optIntakeFluids.IsChecked)
                {
                    UncheckOptConsumed();                    
                }
                lblConsumed.Enabled = pnlIntakeConsumed.Enabled = !optIntakeFluids.IsChecked;

            }
            else
            {
                // Both checks read the selected output type and treat a null selection as the
                // default value.
                bool hasOutputType = ((OutputType)(cboOutputType.SelectedValue ?? default(OutputType))) != default(OutputType);
                bool outputAsMethod = ((OutputType)(cboOutputType.SelectedValue ?? default(OutputType))) == OutputType.Urine;
                // Activity type (how it was voided) is enabled only when the output type is Urine.
                lblOutputActivityType.Enabled = cboOutputActivityType.Enabled = outputAsMethod && hasOutputType;
            }
        }

        /// <summary>
        /// Sets the Consumed field to no selection
        /// - happens when a new nonfluid intake type is selected so, the adjustment of fluid consumption is not appropriate
        /// </summary>
        private void UncheckOptConsumed()
        {
            _isSelectionHandling = true;            
            // Casts every child to ToggleButton; the panel holds only the five percentage buttons.
            foreach (ToggleButton b in pnlIntakeConsumed.Controls)
            {
                b.IsChecked = false;
            }
            _isSelectionHandling = false;
        }

        private void ShowChangeLog(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() =>
            {
                // The title is built from _patientName, so with no name passed it is just "
                // Intake/Output".
                ChangeHistoryDialog.ShowHistory(this.ParentForm, _patientName + " Intake/Output", "PatientIntakeOutput", _intakeOutputDocument.Id, false);
            });
        }
    }
}
