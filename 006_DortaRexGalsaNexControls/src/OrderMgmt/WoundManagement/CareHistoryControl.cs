/*
 * Shows a wound's care history in a grid and lets the user add, view/edit, print or export wound
 * observations for it. Setting PatientWound runs GetPatientCareHistoryCommand for that wound and
 * binds the result to the grid. UpdateStateOfControls then sets which buttons are enabled. It runs
 * after either property is set and on every grid selection change. The Add and Edit handlers open
 * AddWoundObservationDialog, save the observation, and reload the grid. Print and CSV export title
 * their output with the patient name and the wound description.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement
{
    public partial class CareHistoryControl : Base
    {
        #region variables and properties

        private PatientInfo _patient;

        /// <summary>
        /// Every assignment reloads the grid and recomputes the buttons, even if the same patient
        /// is set again. The history query uses only the wound, so the patient mainly gates Add and
        /// supplies the print and export titles.
        /// </summary>
        public PatientInfo Patient
        {
            get => _patient;
            set
            {
                _patient = value;
                LoadWoundObservations();
                UpdateStateOfControls();
            }
        }

        private PatientWound _patientWound;

        public PatientWound PatientWound
        {
            get => _patientWound;
            set
            {
                // Assigning the wound already shown does nothing, so the history is not queried
                // again for the same wound.
                if (_patientWound == value)
                    return;
                _patientWound = value;
                LoadWoundObservations();
                UpdateStateOfControls();
            }
        }

        /// <summary>
        /// Reflects whatever rows are currently bound, so it reads true after a null wound has been
        /// set or when the query returned nothing.
        /// </summary>
        public bool IsHistoryEmpty => grdHistory.RowCount == 0;
        #endregion
 
        #region constructors
        public CareHistoryControl()
        {
            InitializeComponent();
            // Keeps Print and View/Edit in step with the highlighted row, since both depend on the
            // current selection.
            grdHistory.SelectionChanged += (s, e) => UpdateStateOfControls();
        }
        #endregion

        #region methods

        private void LoadWoundObservations()
        {
            // With no wound, the grid's data bindings are cleared and no query runs.
            if (_patientWound == null)
            {
                grdHistory.DataBindings.Clear();
                return;
            }

            // The history is limited to the span between the wound's creation and resolution
            // timestamps.
            grdHistory.DataSource = GetPatientCareHistoryCommand.Execute(_patientWound.Id, _patientWound.CreatedDateTime, _patientWound.ResolvedDateTime);
        }

        private void UpdateStateOfControls()
        {
            btnAdd.Enabled = _patient != null && _patientWound != null;
            btnPrint.Enabled = grdHistory.SelectedRows.Count > 0;
            // Only rows whose bound item is a CareHistoryItem flagged as an observation can be
            // edited, so any other history row leaves View/Edit disabled.
            btnViewEdit.Enabled = grdHistory.SelectedRows.Count > 0 && (grdHistory.SelectedRows[0].DataBoundItem as CareHistoryItem)?.IsObservation == true;
        }
        /// <summary>
        /// Builds "&lt;type description&gt; : &lt;full location&gt;", or an empty string when no
        /// wound is set.
        /// </summary>
        private string WoundDescription => _patientWound != null ? _patientWound.Type.Description() + " : " + _patientWound.FullLocation : string.Empty;
        private void AddWoundObservation(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() =>
            {
                // Uses _patient and _patientWound without null checks; the Add button is enabled
                // only when both are set.
                using (var dialog = new AddWoundObservationDialog(
                    _patient.PatientGUID,
                    _patient.PatientFullName,
                    _patientWound.Id,
                    WoundDescription))
                {
                    if (dialog.ShowDialog(this.ParentForm) == DialogResult.OK)
                    {
                        // The record is created for the wound id that the dialog returns. The
                        // entered time is stamped from the local clock, while the observed time
                        // comes from the user.
                        var newItem = PatientWoundObservation.Create(dialog.WoundId);
                        newItem.Code = dialog.ObservationCode;
                        newItem.EnteredDateTime = DateTime.Now;
                        newItem.ObservedDateTime = dialog.ObservedTime;
                        newItem.Notes = dialog.Notes;
                        newItem.Save();
                        LoadWoundObservations();
                    }
                }
            });
        }

        private void EditWoundObservation(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() =>
            {
                // Re-checks the selection inside the handler, so a click with no editable row
                // selected does nothing.
                if (grdHistory.SelectedRows.Count <= 0) return;
                if (!(grdHistory.SelectedRows[0].DataBoundItem is CareHistoryItem item) ||
                    !item.IsObservation) return;

                using (var dialog = new AddWoundObservationDialog(
                    _patient.PatientGUID,
                    _patient.PatientFullName,
                    item.Id,
                    _patientWound.Id,
                    WoundDescription))
                {
                    dialog.ObservedTime = item.Administered;
                    dialog.ObservationCode = item.ObservationCode;
                    dialog.Notes = item.ObservationNotes;
                    if (dialog.ShowDialog(this.ParentForm) == DialogResult.OK)
                    {
                        // The observation is fetched fresh by id instead of being edited from the
                        // grid row. If the result is not savable, the edits are dropped without a
                        // message and the grid is not reloaded.
                        var existing = PatientWoundObservation.Get(item.Id);
                        existing.Code = dialog.ObservationCode;
                        existing.ObservedDateTime = dialog.ObservedTime;
                        existing.Notes = dialog.Notes;
                        if (existing.IsSavable)
                        {
                            existing.Save();
                            LoadWoundObservations();
                        }
                    }
                }
            });
        }

        private void PrintWoundObservations(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() => {
            // The print title joins the patient name and the wound description with ", ",
            // left-aligned.
            RadGridViewHelper.PrintGrid(ParentForm, grdHistory, _patient.PatientFullName + ", " + WoundDescription, ReportPrinter.TitleAlign.Left);
            });
        }

        private void ExportCSVWoundObservations(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() => {
                // The export uses the same "name, wound" text that the print title uses.
                grdHistory.ExportToCSV(_patient.PatientFullName + ", " + WoundDescription);
            });
        }
        #endregion
    }
}
