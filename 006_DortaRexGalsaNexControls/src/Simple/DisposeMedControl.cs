/*
 * Edits one MedDisposition at a time. InitNewMedDisposition binds the lookup lists once, then
 * creates and binds a new disposition prefilled from the last save. Saving runs CheckCanSaveItem,
 * records the chosen method, reason and quantity in the _lastSaved fields, saves, and raises
 * SavedMedDisposition. Cancel writes the _lastSaved values back and raises CanceledMedDisposition.
 * Those fields carry choices from one disposition to the next. InitNewMedDisposition must run
 * before Save or Cancel, since both use _medDisposition.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;

#endregion Using Directives

namespace DortaRex.GalsaNex.Controls.Simple
{
    public partial class DisposeMedControl : UserControl
    {
        /// <summary>
        /// Raised after a successful save, with the saved object.
        /// </summary>
        public event Action<MedDisposition> SavedMedDisposition;

        /// <summary>
        /// Raised by the cancel button after the last saved values are written back to the
        /// disposition.
        /// </summary>
        public event Action CanceledMedDisposition;

        /// <summary>
        /// Quantity given to a new disposition when nothing has been saved yet and no quantity is
        /// passed in.
        /// </summary>
        private const decimal DefaultDestroyedQuantity = 1.0m;

        private DispositionReasonList _medDestReasonList;
        private DispositionMethodList _medDestMethodList;

        private MedDisposition _medDisposition;
        private bool _isAlreadySaved;
        /// <summary>
        /// Last saved values prefill the next disposition and are restored on cancel.
        /// </summary>
        private string _lastSavedReason;
        private string _lastSavedMethod;
        private decimal _lastSavedDestroyedQuantity = DefaultDestroyedQuantity;
        private decimal? _currentQuantity;
        /// <summary>
        /// When null, CheckCanSaveItem asks for a witness login at save time.
        /// </summary>
        private UserIdentity _witness;
        /// <summary>
        /// Set by BindMedData; the combo TextChanged handlers do nothing until it is true.
        /// </summary>
        private bool _alreadyLoaded;

        #region Constructor

        public DisposeMedControl()
        {
            this.InitializeComponent();

            // Name labels stay hidden until SetMedicationName or SetPatientName gets a non-blank
            // value.
            this.lblGiveUnits.Text = string.Empty;
            this.lblMedicationName.Text = string.Empty;
            this.lblMedication.Visible = false;
            this.lblMedicationName.Visible = false;
            this.lblResident.Visible = false;
            this.lblResidentName.Visible = false;

            this.dtpMedDestructionDate.CustomFormat = Localization.DateFormat.ShortDateTimeFormat;
        }

        #endregion Constructor

        #region Properties

        public decimal DestroyedQuantity
        {
            get => this.nudMedDestroyedQuantity.Value;
        }

        public bool DestroyedQuantityWasChanged
        {
            // Before any save the baseline is 1.0, so a value of 2 returns true.
            get => this.nudMedDestroyedQuantity.Value != _lastSavedDestroyedQuantity;
        }

        public string SelectedDestructionMethod
        {
            // Uses the list value when an item is selected, otherwise the typed text, so free text
            // still reaches the disposition.
            get => this.cbMedDestructionMethodList.SelectedValue?.ToString() ?? this.cbMedDestructionMethodList.Text;
        }

        public string SelectedDestructionReason
        {
            get => this.cbMedDestructionReasonList.SelectedValue?.ToString() ?? this.cbMedDestructionReasonList.Text;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// A first call with destroyedQuantity null sets 1.0. After a save of 2.5, a later call
        /// passing 5 still sets 2.5, because the saved quantity wins.
        /// </summary>
        internal void InitNewMedDisposition(Guid treatmentGuid, Guid patientGuid, bool trackInventory, bool isControlled, string givenUnits, UserIdentity witness, decimal? currentQuantity, string medName = null, string patientName = null, decimal? destroyedQuantity = null)
        {
            // The first call loads the lists and sets the saved reason and method to empty
            // strings.
            this.BindMedData();

            var medDest = MedDisposition.Create(treatmentGuid, patientGuid, trackInventory, isControlled);
            medDest.SetWitness(witness);
            medDest.Method = _lastSavedMethod;
            medDest.Reason = _lastSavedReason;
            if (_isAlreadySaved)
            {
                medDest.DestroyedQuantity = _lastSavedDestroyedQuantity;
            }
            else
            {
                medDest.DestroyedQuantity = destroyedQuantity ?? DefaultDestroyedQuantity;
            }

            _witness = witness;

            this.SetGivenUnits(givenUnits);

            // The field is set before the binding source changes, so TextChanged handlers raised
            // by rebinding write into the new object.
            _medDisposition = medDest;
            _currentQuantity = currentQuantity;
            this.medDestructionBindingSource.DataSource = _medDisposition;

            // With no saved value, the combo is cleared so it shows neither an item nor text.
            if (string.IsNullOrWhiteSpace(_lastSavedReason))
            {
                this.cbMedDestructionReasonList.SelectedIndex = -1;
                this.cbMedDestructionReasonList.ResetText();
            }
            if (string.IsNullOrWhiteSpace(_lastSavedMethod))
            {
                this.cbMedDestructionMethodList.SelectedIndex = -1;
                this.cbMedDestructionMethodList.ResetText();
            }

            this.SetMedicationName(medName);
            this.SetPatientName(patientName);
        }

        /// <summary>
        /// Returns without saving when a check fails. Any exception is shown in a dialog, and the
        /// cursor is restored in every case.
        /// </summary>
        internal void SaveCurrentDisposition()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (!this.CheckCanSaveItem(_medDisposition))
                {
                    return;
                }

                // The saved choices are recorded before Save is called, so they stay in place even
                // if Save throws.
                _isAlreadySaved = true;
                _lastSavedMethod = this.SelectedDestructionMethod;
                _lastSavedReason = this.SelectedDestructionReason;
                _lastSavedDestroyedQuantity = DestroyedQuantity;

                _medDisposition.ApplyEdit();
                _medDisposition.Save();

                this.SavedMedDisposition?.Invoke(_medDisposition);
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

        #region Private Functions

        private void DisposeMedControl_Load(object sender, EventArgs e)
        { }

        private void BindMedData()
        {
            // Lists are fetched and bound only once for each control instance.
            if (_alreadyLoaded)
            {
                return;
            }

            if (_medDestReasonList == null)
            {
                _medDestReasonList = ControlsCommon.ALC.GetMedDestructionReasonList();
            }
            this.medDestructionReasonListBindingSource.DataSource = _medDestReasonList;
            _lastSavedReason = string.Empty;
            this.cbMedDestructionReasonList.SelectedIndex = -1;

            if (_medDestMethodList == null)
            {
                _medDestMethodList = ControlsCommon.ALC.GetMedDestructionMethodList();
            }
            this.medDestructionMethodListBindingSource.DataSource = _medDestMethodList;
            _lastSavedMethod = string.Empty;
            this.cbMedDestructionMethodList.SelectedIndex = -1;

            _alreadyLoaded = true;
        }

        private void SetGivenUnits(string givenUnits)
        {
            this.lblGiveUnits.Text = givenUnits;
        }

        private void SetMedicationName(string medName)
        {
            var any = !string.IsNullOrWhiteSpace(medName);
            this.lblMedication.Visible = any;
            this.lblMedicationName.Visible = any;
            this.lblMedicationName.Text = medName;
        }

        private void SetPatientName(string patientName)
        {
            var any = !string.IsNullOrWhiteSpace(patientName);
            this.lblResident.Visible = any;
            this.lblResidentName.Visible = any;
            this.lblResidentName.Text = patientName;
            // The button reads "Skip" when a resident name is shown and "Cancel" otherwise.
            this.btnCancel.Text = any ? "Skip" : "Cancel";
        }

        private void nudMedDestroyedQuantity_Enter(object sender, EventArgs e)
        {
            // Selects the text on entry so typing replaces the current value.
            this.nudMedDestroyedQuantity.Select(0, 10);
        }

        #region CheckCanSaveItem - saving with permissions and broken rules

        /// <summary>
        /// Checks run in order, and any refusal returns false. These are broken rules, witness
        /// login, negative inventory confirmation, then physical ID.
        /// </summary>
        private bool CheckCanSaveItem(MedDisposition dest)
        {
            if (!dest.IsValid)
            {
                MessageBoxOK.ShowObjectCannotBeSaved(dest.BrokenRulesCollection, "$(Med Disposition)", this.ParentForm);
                return false;
            }

            var witness = _witness;
            if (witness == null)
            {
                // Logging in supplies the witness. Closing the dialog without OK refuses the save.
                using (var login = new AccessLoginDialog(true, true))
                {
                    if (login.ShowDialog() == DialogResult.OK)
                    {
                        witness = login.LoggedInUser;
                        _medDisposition.SetWitness(witness);
                    }
                    else
                    {
                        MessageBoxOK.ShowObjectCannotBeSaved(dest.BrokenRulesCollection, "$(Med Disposition)", this.ParentForm);
                        return false;
                    }
                }
            }

            // A null current quantity skips this check. A current quantity of 0.5 with 1.0
            // destroyed asks for confirmation.
            if (_currentQuantity != null && _currentQuantity < dest.DestroyedQuantity)
            {
                const string message = "The completion of this $(Med Disposition) will " + "result in a negative inventory for this medication.\r\n\r\nAre you sure you " + "want to proceed?";
                if (MessageBoxYesNo.ShowMessageBox("Warning", message, this.ParentForm) != DialogResult.Yes)
                {
                    return false;
                }
            }

            // Physical ID is checked only for controlled dispositions at facilities that require
            // it. The current user is checked first, then the witness; if the first check fails,
            // the second is not run.
            return (!_medDisposition.IsControlled || !EnvironmentInfo.CurrentFacility.RequirePhysicalID || (ConfirmPhysicalLoginDialog.CheckID(this.ParentForm) && ConfirmPhysicalLoginDialog.CheckID(this.ParentForm, "Witness", witness.ContactGUID)));
        }

        #endregion CheckCanSaveItem - saving with permissions and broken rules

        #endregion Private Functions

        #region Events

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.SaveCurrentDisposition();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Puts back the values from the last save, or the empty method and reason and 1.0 if
            // nothing has been saved.
            _medDisposition.DestroyedQuantity = _lastSavedDestroyedQuantity;
            _medDisposition.Reason = _lastSavedReason;
            _medDisposition.Method = _lastSavedMethod;
            this.CanceledMedDisposition?.Invoke();
        }

        private void MedDestructionBindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
            // Save is enabled when the object is savable or dirty.
            this.btnSave.Enabled = _medDisposition != null && (_medDisposition.IsSavable || _medDisposition.IsDirty);
            this.btnCancel.Enabled = _medDisposition != null;
        }

        private void cbDestructionReason_TextChanged(object sender, EventArgs e)
        {
            // Ignores text changes raised during initial binding or before any disposition exists.
            if (!_alreadyLoaded || _medDisposition == null)
            {
                return;
            }

            _medDisposition.Reason = this.SelectedDestructionReason;
        }

        private void cbDestructionMethod_TextChanged(object sender, EventArgs e)
        {
            if (!_alreadyLoaded || _medDisposition == null)
            {
                return;
            }

            // Keeps Method in step with typed text as well as list picks.
            _medDisposition.Method = this.SelectedDestructionMethod;
        }

        #endregion Events

        #endregion Methods
    }
}
