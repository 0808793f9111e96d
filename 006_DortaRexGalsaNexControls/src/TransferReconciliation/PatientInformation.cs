/*
 * Shows one patient's name, date of birth and room, either read-only or, in edit mode, through a
 * searchable drop-down of candidate patients. BindData stores the source patient, the candidates,
 * the ids already matched and an optional preselected patient, then BindDataToView fills either
 * the labels or the drop-down. In edit mode a best candidate is preselected by FindMatchPatient,
 * which ranks candidates with GetPatientsSimilarity. OnSelectPatient refreshes the date of birth
 * and room from SelectedPatient and then raises OnPatientSelected. IsEditMode should be set before
 * BindData, because BindDataToView reads it only while binding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.ReadOnly.Transfer;

namespace DortaRex.GalsaNex.Controls.TransferReconciliation
{
    public partial class PatientInformation : UserControl
    {
        /// <summary>
        /// Match ranks; FindMatchPatient tries them from the last member upward, and NotSimiliar
        /// keeps a candidate out.
        /// </summary>
        private enum PatientsSimilarity
        {
            NotSimiliar,
            TheSameDOB,
            TheSameLastNameAndFirstLetter,
            TheSameLastAndFirstNames,
        }

        /// <summary>
        /// Shown in read-only mode, and used in edit mode as the patient the candidates are
        /// compared with.
        /// </summary>
        private BasePatientInfo _fromPatient;
        private bool _isEditMode;
        /// <summary>
        /// Bound as the drop-down's data source; SelectedPatient looks the selected Id up here.
        /// </summary>
        private IList<BasePatientInfo> _patients;
        private BasePatientInfo _toPatient;
        /// <summary>
        /// Ids whose drop-down items get disabled; BindData replaces null with an empty list.
        /// </summary>
        private IList<Guid> _allMatchedPatients;

        /// <summary>
        /// Ctr
        /// </summary>
        public PatientInformation()
        {
            InitializeComponent();
            // Applies the column widths for the default read-only mode to the columns
            // InitializeComponent has just created.
            InitializeView();

            // Typed text matches anywhere in the display name, not just at its start.
            ddlPatients.DropDownListElement.AutoCompleteSuggest.SuggestMode = Telerik.WinControls.UI.SuggestMode.Contains;
		}

        public event EventHandler OnPatientSelected;

        [System.ComponentModel.Browsable(false)]
        public string DateOfBirth 
        {
            get { return lblDateOfBirth.Text; }
            set { lblDateOfBirth.Text = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public bool IsEditMode
        {
            get { return _isEditMode; }
            set
            {
                _isEditMode = value;
                // Only changes the layout; labels and drop-down keep their contents until BindData
                // runs again.
                InitializeView();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string PatientName 
        {
            get { return lblCurrentPatient.Text; }
            set { lblCurrentPatient.Text = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public string Room 
        {
            get { return lblRoom.Text; }
            set { lblRoom.Text = value; }
        }

        protected internal BasePatientInfo SelectedPatient 
        {
            get 
            {
                // In read-only mode the bound patient is returned whatever the drop-down holds.
                if (!_isEditMode) 
                {
                    return _fromPatient;
                }

                if (ddlPatients.SelectedValue == null)
                {
                    return null;
                }

                // The cast needs the selected value to be the Guid Id set as ValueMember; yields
                // null when no candidate has that Id.
                return _patients
                    .FirstOrDefault(p => p.Id == (Guid)ddlPatients.SelectedValue);
            }
        }

        /// <summary>
        /// Binds data to the user control
        /// </summary>
        /// <param name="fromPatient">Item of great interest</param>
        /// <param name="patients">Items that needs to be bound to DDL for possible changes</param>
        /// <param name="allMatchedPatients">Ids of patients that are already matched</param>
        /// <param name="toPatient">Patient to preselect</param>
        public void BindData(BasePatientInfo fromPatient, IList<BasePatientInfo> patients, IList<Guid> allMatchedPatients = null, BasePatientInfo toPatient = null)
        {
            _fromPatient = fromPatient;
            _patients = patients;
            _toPatient = toPatient;
            // Lets BindDataToView read Count without a null check.
            _allMatchedPatients = allMatchedPatients ?? new List<Guid>();
            BindDataToView();
        }

        /// <summary>
        /// Binds data to View
        /// </summary>
        private void BindDataToView()
        {
            // A preselected _toPatient takes priority over searching for a match.
            if (_isEditMode)
            {
                // search for the most sutiable items here

	            IList<BasePatientInfo> matchedPatients =
		            _toPatient == null 
						? FindMatchPatient(_patients, _fromPatient) 
						: new List<BasePatientInfo> { _toPatient };
                lblPatientCaption.Text = @"New Resident:";
	            lblDateOfBirthCaption.Visible = lblDateOfBirth.Visible = matchedPatients != null && matchedPatients.Count > 0;

	            // Detached so that setting DataSource and SelectedValue does not fire
	            // OnSelectPatient and OnPatientSelected; a single explicit call follows below
	            // instead.
	            ddlPatients.SelectedValueChanged -= OnSelectPatient;
                ddlPatients.Enabled = _patients != null;
                ddlPatients.DataSource = _patients;
                // Selects the first match, or clears the selection when FindMatchPatient found
                // nothing.
                ddlPatients.SelectedValue = matchedPatients.Count > 0 ? matchedPatients[0].Id : (Guid?)null;
                ddlPatients.SelectedValueChanged += OnSelectPatient;

                // Disables candidates already matched elsewhere, leaving the preselected match
                // enabled even when its id is in that list.
                if (_allMatchedPatients.Count > 0)
                {
                    foreach (var item in ddlPatients.Items)
                    {
                        // An item with no BasePatientInfo behind it is checked as Guid.Empty.
                        Guid id = (item.DataBoundItem as BasePatientInfo)?.Id ?? Guid.Empty;
						if ((matchedPatients.Count <= 0) || id != matchedPatients[0].Id)
						{
                            item.Enabled = !_allMatchedPatients.Contains(id);
                        }
                    }
                }

				// Syncs the date of birth and room labels with the new selection and notifies
				// listeners once.
				OnSelectPatient(this, EventArgs.Empty);
			}
            else
            {
                lblPatientCaption.Text = @"Current Resident:";
                if (_fromPatient == null)
                {
                    // With no source patient all three labels are cleared.
                    lblCurrentPatient.Text = lblDateOfBirth.Text = lblRoom.Text = null;
                }
                else
                {
                    lblCurrentPatient.Text = _fromPatient.PatientFullName;
                    // Formatted with the current culture's short date pattern.
                    lblDateOfBirth.Text = _fromPatient.DateOfBirth.ToShortDateString();
                    lblRoom.Text = _fromPatient.RoomNumber;
                }

            }
        }

        /// <summary>
        /// Finds the most suitable patients for the selected one
        /// </summary>
        /// <param name="patients"></param>
        /// <param name="selectedPatient"></param>
        /// <returns></returns>
        private static IList<BasePatientInfo> FindMatchPatient(IList<BasePatientInfo> patients, BasePatientInfo selectedPatient)
        {
            // Collects every other patient (by Id) with any similarity, then returns only the
            // first in list order of the best rank present.
            var allMatchedPaients = new List<BasePatientInfo>();
            if (patients != null && selectedPatient != null)
            {
                foreach (BasePatientInfo pat in patients)
                {
                    // Skipping the same Id keeps a patient from matching itself.
                    if (!selectedPatient.Id.Equals(pat.Id) &&
                        (GetPatientsSimilarity(selectedPatient, pat) != PatientsSimilarity.NotSimiliar))
                    {
                        allMatchedPaients.Add(pat);
                    }
                }
            }

            var matchedPatient = allMatchedPaients.FirstOrDefault(x => (GetPatientsSimilarity(selectedPatient, x) == PatientsSimilarity.TheSameLastAndFirstNames));
            if (matchedPatient != null)
            {
                return new List<BasePatientInfo>() { matchedPatient };
            }

            matchedPatient = allMatchedPaients.FirstOrDefault(x => (GetPatientsSimilarity(selectedPatient, x) == PatientsSimilarity.TheSameLastNameAndFirstLetter));
            if (matchedPatient != null)
            {
                return new List<BasePatientInfo>() { matchedPatient };
            }

            matchedPatient = allMatchedPaients.FirstOrDefault(x => (GetPatientsSimilarity(selectedPatient, x) == PatientsSimilarity.TheSameDOB));
            if (matchedPatient != null)
            {
                return new List<BasePatientInfo>() { matchedPatient };
            }

            // Every collected entry has one of the three ranks above, so reaching here means the
            // list is empty.
            return allMatchedPaients;
        }

        private static PatientsSimilarity GetPatientsSimilarity(BasePatientInfo from, BasePatientInfo to)
        {
            // Last names are compared ignoring case under the current culture.
            if (to.LastName.Equals(from.LastName, StringComparison.CurrentCultureIgnoreCase))
            {
                // With equal last names the date of birth is never checked; for example "Ann Lee"
                // and "Bob Lee" born on the same day rate NotSimiliar, while "Ann Lee" and "Amy
                // Lee" rate TheSameLastNameAndFirstLetter.
                return to.FirstName.Equals(from.FirstName, StringComparison.CurrentCultureIgnoreCase)
                    ? PatientsSimilarity.TheSameLastAndFirstNames
                    : (!string.IsNullOrEmpty(from.FirstName) && to.FirstName.StartsWith(from.FirstName.Substring(0, 1), StringComparison.CurrentCultureIgnoreCase))
                        ? PatientsSimilarity.TheSameLastNameAndFirstLetter
                        : PatientsSimilarity.NotSimiliar;
            }

            // Reached only for different last names; times are dropped so only calendar days are
            // compared.
            return (to.DateOfBirth.Date == from.DateOfBirth.Date)
                ? PatientsSimilarity.TheSameDOB
                : PatientsSimilarity.NotSimiliar;
        }

        /// <summary>
        /// Applied view depencing on IsEditMode property
        /// </summary>
        private void InitializeView()
        {
            // Edit mode collapses column 1 (name label) to zero width and gives column 2
            // (drop-down) all the percent space; read-only mode swaps them, while the other
            // columns size to their content.
            if (_isEditMode)
            {
                tlpInfo.ColumnStyles[1].SizeType = SizeType.Absolute;
                tlpInfo.ColumnStyles[1].Width = 0;

                tlpInfo.ColumnStyles[2].SizeType = SizeType.Percent;
                tlpInfo.ColumnStyles[2].Width = 100;
            }
            else
            {
                tlpInfo.ColumnStyles[1].SizeType = SizeType.Percent;
                tlpInfo.ColumnStyles[1].Width = 100;

                tlpInfo.ColumnStyles[2].SizeType = SizeType.Absolute;
                tlpInfo.ColumnStyles[2].Width = 0;
            }
        }

        /// <summary>
        /// Updates the details when a patient is selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectPatient(object sender, EventArgs e)
        {
            // Read once so the visibility and both labels come from the same lookup.
            BasePatientInfo selectedPatient = SelectedPatient;
            lblDateOfBirthCaption.Visible = lblDateOfBirth.Visible = selectedPatient != null;

            lblDateOfBirth.Text = selectedPatient?.DateOfBirth.ToShortDateString();
            lblRoom.Text = selectedPatient?.RoomNumber;
            // Raised after the labels change, so handlers read the new date of birth and room.
            OnPatientSelected?.Invoke(this, EventArgs.Empty);
        }
    }
}
