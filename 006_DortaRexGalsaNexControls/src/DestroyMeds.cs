/*
 * Lets a user record the disposal of a patient's medications. Setting SelectedPatient fills the
 * grid and enables the control. Choosing a row passes that treatment's details to the embedded
 * dispose control and enables its panel. When that control reports a save, the row's info is
 * updated, OnMedDisposed is raised with a DisposedMed summary, and the grid selection is cleared.
 * A cancel only clears the selection. _currentInfo and _patientForCurrentInfo carry the chosen row
 * and its patient from selection to save.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;

using Telerik.WinControls.UI;
using System.Drawing;
using DortaRex.GalsaNex.Objects;
using System.Data.SqlTypes;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Controls.BaseControls;

namespace DortaRex.GalsaNex.Controls
{
    public partial class DestroyMeds
        : Base
    {
        private Patient _patient = null;
        private DortaRex.GalsaNex.Objects.Business.Security.UserIdentity _witness = null;

        /// <summary>
        /// The treatment row last passed to the dispose control; the save handler applies the
        /// destroyed quantity to it.
        /// </summary>
        private MedTreatmentInfo _currentInfo = null;
        /// <summary>
        /// Captured together with _currentInfo so the event's patient name comes from the patient
        /// whose list the row belonged to, not from whatever SelectedPatient holds at save time.
        /// </summary>
        private Patient _patientForCurrentInfo = null;

        public event Action<DisposedMed> OnMedDisposed;

        public DestroyMeds()
        {
            InitializeComponent();
            // _patient is always null here, so a new control starts disabled until SelectedPatient
            // is set.
            if (_patient == null)
            {
                this.Enabled = false;
            }

            ControlsCommon.FixGridDateFormats(fridMedTreatmentList, DortaRex.GalsaNex.Controls.Localization.DateFormat.ShortDateFormat);

			// The Count column is hidden in the designer and shown only when the current facility
			// tracks inventory.
			if (EnvironmentInfo.CurrentFacility != null && EnvironmentInfo.CurrentFacility.TrackInventory)
			{
				fridMedTreatmentList.MasterTemplate.Columns["Count"].IsVisible = true;
			}

            ctlDisposeMed.SavedMedDisposition += CtlDisposeMed_SavedMedDisposition;
            ctlDisposeMed.CanceledMedDisposition += CtlDisposeMed_CanceledMedDisposition;
        }

        /// <summary>
        /// Uses the item's position in the bound list as the grid row index, so it relies on grid
        /// rows being in list order. If the data source is not a MedTreatmentList or no GUID
        /// matches, the selection is left unchanged.
        /// </summary>
        public void SelectTreatment(Guid treatmentGuid)
        {
            MedTreatmentList list = fridMedTreatmentList.DataSource as MedTreatmentList;
            if (list != null)
            {
                Int32 i = 0;
                foreach (MedTreatmentInfo item in list)
                {
                    if (item.GUID == treatmentGuid)
                    {
                        fridMedTreatmentList.CurrentRow = fridMedTreatmentList.Rows[i];
                        return;
                    }
                    i++;
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DortaRex.GalsaNex.Objects.Business.Security.UserIdentity Witness
        {
            set { _witness = value; }
        }


        [System.ComponentModel.Browsable(false)]
        public Patient SelectedPatient
        {
            get
            {
                return _patient;
            }
            set
            {
                _patient = value;

                if (_patient == null)
                {
                    this.Enabled = false;
                }
                else
                {
                    this.Enabled = true;
                    // The facility's ShowDispositionMedsDays setting is negated before being
                    // passed to the patient's list query, and the result replaces the grid's data
                    // source.
                    fridMedTreatmentList.DataSource = _patient.GetMedTreatmentListExcludeDCd(-EnvironmentInfo.CurrentFacility.ShowDispositionMedsDays);
                }
            }
        }

        private void MedTreatmentListGridCurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            ToggleInputPanel();
        }

        /// <summary>
        /// Runs on every grid row change and after each save or cancel. If the dispose control
        /// holds a changed, non-zero quantity and the user answers Yes, it saves that entry and
        /// leaves the panel state alone. Otherwise, a valid row starts a new disposition and
        /// enables the panel, and anything else disables it.
        /// </summary>
        private void ToggleInputPanel()
        {
            try
            {
                if (ctlDisposeMed.DestroyedQuantity > 0 && ctlDisposeMed.DestroyedQuantityWasChanged
                    && MessageBoxOKCancel.ShowMessageBox("Save?", "The Medication Desctruction has not been saved. Would you like to save it now?", ParentForm,
                        System.Windows.Forms.DialogResult.Yes, System.Windows.Forms.DialogResult.No, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ctlDisposeMed.SaveCurrentDisposition();
                }
                else if ((fridMedTreatmentList.CurrentRow != null) && (fridMedTreatmentList.CurrentRow.DataBoundItem != null) && (fridMedTreatmentList.CurrentRow.DataBoundItem is MedTreatmentInfo))
                {
                    _currentInfo = (MedTreatmentInfo)fridMedTreatmentList.CurrentRow.DataBoundItem;
                    _patientForCurrentInfo = this._patient;
                    // The row's stored Count is passed as the available quantity. The witness is
                    // whatever was last set through Witness, which may still be null.
                    ctlDisposeMed.InitNewMedDisposition(_currentInfo.GUID, _currentInfo.PatientGuid, _currentInfo.TrackInventory, _currentInfo.IsControlled, _currentInfo.GiveUnits, this._witness, _currentInfo.Count, null, null, null);
                    medDestructionPanel.Enabled = true;
                }
                else
                {
                    medDestructionPanel.Enabled = false;
                }
            }
            finally
            {
                // Resets the cursor that the save and cancel handlers set to a wait cursor before
                // calling this method.
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the payload only when there are subscribers. The quantity is the one from the
        /// saved disposition, not a value read back from medInfo.
        /// </summary>
        private void RaiseMedDisposedEvent(MedTreatmentInfo medInfo, decimal destroyedQuantity)
        {
            if (this.OnMedDisposed != null)
            {
                DisposedMed dispMed = new DisposedMed();
                dispMed.Guid = medInfo.GUID;
                dispMed.MedDescription = medInfo.Description;
                dispMed.RxCode = medInfo.PharmacyRXCode;
                dispMed.PatientName = _patientForCurrentInfo.FullName;
                dispMed.DestroyedQuantity = destroyedQuantity;
                dispMed.GiveUnits = medInfo.GiveUnits;
                this.OnMedDisposed(dispMed);
            }
        }

        private void CtlDisposeMed_SavedMedDisposition(MedDisposition medDisposition)
        {
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                if (_currentInfo != null)
                {
                    UpdateMedInfo(_currentInfo, medDisposition.DestroyedQuantity);
                    RaiseMedDisposedEvent(_currentInfo, medDisposition.DestroyedQuantity);
                  
                }
				// Clearing CurrentRow inside BeginUpdate/EndUpdate batches the grid refresh.
				// ToggleInputPanel is then called directly so the panel is re-evaluated with no
				// current row.
				fridMedTreatmentList.TableElement.BeginUpdate();
                fridMedTreatmentList.CurrentRow = null;
				fridMedTreatmentList.TableElement.EndUpdate();
				ToggleInputPanel();
            }
            catch (Exception exc)
            {
                // Any failure in updating, raising the event or resetting the grid is shown in a
                // dialog instead of escaping the event handler.
                ExceptionDialog.DisplayException(exc, this.ParentForm);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        private void CtlDisposeMed_CanceledMedDisposition()
        {
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				fridMedTreatmentList.TableElement.BeginUpdate();
                fridMedTreatmentList.CurrentRow = null;
				fridMedTreatmentList.TableElement.EndUpdate();
				ToggleInputPanel();
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, this.ParentForm);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        private void UpdateMedInfo(MedTreatmentInfo medInfo, decimal destroyedQuantity)
        {
            medInfo.DestroyMeds(destroyedQuantity);
        }

        private void OnDestroyedMedsCellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Colours every data cell of a controlled medication red and all other rows black.
            // Header and non-data cells are left alone.
            if ((e.CellElement is GridDataCellElement) && (e.CellElement.RowElement.RowInfo.DataBoundItem is MedTreatmentInfo))
            {
                e.CellElement.ForeColor = ((MedTreatmentInfo)e.CellElement.RowElement.RowInfo.DataBoundItem).IsControlled ? System.Drawing.Color.Red : System.Drawing.Color.Black;
            }
        }

        public System.Windows.Forms.Control[] DisabledBarcodeControls
        {
            get
            {
                // Returns a new one-element array on each call, holding only the dispose control.
                return new System.Windows.Forms.Control[] { this.ctlDisposeMed };
            }
        }

        /// <summary>
        /// Event payload for OnMedDisposed. PatientName comes from the patient captured when the
        /// row was selected.
        /// </summary>
        public class DisposedMed
        {
            public Guid Guid { get; set; }
            public string MedDescription { get; set; }
            public string RxCode { get; set; }
            public string PatientName { get; set; }
            public decimal DestroyedQuantity { get; set; }
            public string GiveUnits { get; set; }
        }
    }
}
