/*
 * One row of an exceptions pick list, showing an item's description, a drop-down of exceptions
 * that item accepts, a dose box and an Apply To All button. Setting Item fills the label and
 * units, then filters the full exception list through the item's GetCompatibleExceptions and binds
 * the result. Picking an exception writes it back through TreatmentException, which cancels or
 * un-cancels the item's treatment, then resets the dose box and note icon and raises
 * ExceptionChanged. The dose box is checked on every text change and on Validating, and its error
 * message decides IsValid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using DortaRex.GalsaNex.Controls.MedPass;
using DortaRex.GalsaNex.Controls.BaseControls;

namespace DortaRex.GalsaNex.Controls.MedPass
{
    public partial class MedPassPickExceptionsDlgItem : PickListResultsBase
    {
        #region Private Members

        /// <summary>
        /// _exceptions is the full list filtered per item; _commonExceptions decides when Apply To
        /// All is enabled. Only the two-argument constructor sets them.
        /// </summary>
        private readonly IEnumerable<TreatmentExceptionInfo> _exceptions;
        private readonly IEnumerable<TreatmentExceptionInfo> _commonExceptions;

        // Short cuts.
        PickListItem _pickListItem = null;

        #endregion

        public MedPassPickExceptionsDlgItem()
            : base()
        {
            InitializeComponent();
        }

        public MedPassPickExceptionsDlgItem(IEnumerable<TreatmentExceptionInfo> exceptionList, IEnumerable<TreatmentExceptionInfo> commonExceptions)
            : this()
        {
            _exceptions = exceptionList;
            _commonExceptions = commonExceptions;
        }

        /// <summary>
        /// Runs after each Item assignment. With no compatible exception the drop-down is hidden;
        /// otherwise the button is enabled only if some compatible exception is also common, and
        /// the drop-down width is recomputed for the new list.
        /// </summary>
        private void InitExceptionsControl()
        {
            if (Item == null) return;
            var exceptionsList = Item.GetCompatibleExceptions(_exceptions, true);

            if (!exceptionsList.Any())
            {
                cboException.Visible = false;
                return;
            }

            this.btnApplyToAll.Enabled = exceptionsList.Intersect(_commonExceptions).Any();
            this.srcTreatmentExceptionList.DataSource = exceptionsList.ToList();
            this.cboException.DropDownListElement.DropDownWidth = PickListResultsBase.ComputeDropDownWidth(this.cboException);
        }

        public override PickListItem Item
        {
            get
            {
                return _pickListItem;
            }
            set
            {
                // The label joins description, extended description and time with single spaces.
                // The dosage panel shows only when the item tracks inventory and the current
                // selection affects inventory; base.Item is set before InitExceptionsControl reads
                // Item.
                _pickListItem = value;
                this.lblTreatementDescription.Text = _pickListItem.Description + " " + _pickListItem.ExtendedDescription + " " + _pickListItem.Time;
                this.lblUnits.Text = (_pickListItem?.GiveUnits) ?? String.Empty;
                this.pnlDosage.Visible = (_pickListItem.TrackInventory && (TreatmentException?.AffectsInventory ?? false));
                base.Item = value;
                InitExceptionsControl();
            }
        }

        /// <summary>
        /// Valid when the error provider holds no message for the dose box; GivenDosesValidating
        /// clears and sets that message.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return String.IsNullOrEmpty(this.errorProvider1.GetError(this.txtDosesGiven));
            }
        }

        private TreatmentExceptionInfo GetSelectedException()
        {
            // Each drop-down entry wraps its bound object in DataBoundItem, so this yields null
            // when nothing is selected or the bound object isn't a TreatmentExceptionInfo.
            return (this.cboException.SelectedItem == null) ? null : this.cboException.SelectedItem.DataBoundItem as TreatmentExceptionInfo;
        }

        public TreatmentExceptionInfo TreatmentException
        {
            get
            {
                return GetSelectedException();
            }

            // A null or dummy value un-cancels the item's treatment; any other value cancels it
            // with that exception.
            set
            {
                // Short cut.
                if (value == null || value.IsDummyItem)
                {
                    _pickListItem.UnCancelTreatment();
                }
                else
                    _pickListItem.CancelTreatment(value);

                // The drop-down moves only when the value differs from its current selection, so
                // assigning from cboException_Changed doesn't re-select. Null picks the first
                // entry; otherwise the entry is matched by ExceptionDescription, the ValueMember.
                if (value != TreatmentException)
                {
                    // Find the exception in the list to select it.
                    if (value == null)
                        this.cboException.SelectedIndex = 0;
                    else
                        this.cboException.SelectedValue = value.ExceptionDescription;

                    cboException.Refresh();
                }
            }
        }

        #region Overridden Base Methods and Events
        protected override void PickListResultsBaseLoad(object sender, EventArgs e)
        {
            base.PickListResultsBaseLoad(sender, e);
            // A percentage row height becomes pixels; for a 50-pixel-high control and the 40
            // percent row, 50 * 40 / 100 = 20, so the note icon sits 20 pixels down.
            RowStyle style = tblPanel.RowStyles[0];
            int style_height = (int)style.Height;
            if(style.SizeType == SizeType.Percent)
            {
                style_height = (this.Height * style_height) / 100;
            }
            // The icons keep their own place: the name starts past the info icon and the table ends before the note icon.
            this.lblTreatementDescription.Margin = new Padding(picInfo.Right + 3, 6, 0, 0);
            this.Padding = new Padding(0, 0, picNote.Width, 0);
            this.picNote.Location = new Point(this.Width - picNote.Width, style_height);
            // The edit-note icon shares the note icon's left edge and starts halfway down it.
            this.picEditNote.Location = new Point(picNote.Left, picNote.Location.Y + picNote.Height / 2);
        }

        private void cboException_Changed(object sender, EventArgs e)
        {
            if (Item == null) return;

            var exception = GetSelectedException();

            TreatmentException = exception;

            // Apply To All needs a real, non-dummy selection that is also in the common list; no
            // selection counts as dummy. For a non-task item with a result, the additional
            // comments are cleared on each change.
            this.btnApplyToAll.Enabled = !(exception?.IsDummyItem ?? true) && _commonExceptions.Contains(exception);
            if (!_pickListItem.IsTask && _pickListItem.Result != null)
                _pickListItem.Result.AdditionalComments = String.Empty;

            this.pnlDosage.Visible = (_pickListItem.TrackInventory && (TreatmentException?.AffectsInventory ?? false));
            // The dose box is emptied unless the new exception affects tracked inventory, in which
            // case it starts from the scheduled dose; the text change re-runs
            // GivenDosesValidating.
            this.txtDosesGiven.Text = ((!(_pickListItem.TrackInventory && (TreatmentException?.AffectsInventory ?? false))) ? string.Empty : _pickListItem.DoseScheduled);

            UpdateNoteIcon();
            OnExceptionChanged();
        }

        public override void UpdateNoteIcon()
        {
            // The note icon is enabled only for a real selected exception; no selection or a dummy
            // disables it before the base class updates it.
            this.picNote.Enabled = !(TreatmentException?.IsDummyItem ?? true);
            base.UpdateNoteIcon();
        }

        public event System.EventHandler ApplyToAllClicked;

        private void OnApplyToAllClicked()
        {
            if (ApplyToAllClicked != null)
                ApplyToAllClicked(this, new EventArgs());
        }

        private void ApplyToAllButton_Click(object sender, EventArgs e)
        {
            OnApplyToAllClicked();
        }

        public event System.EventHandler ExceptionChanged;

        private void OnExceptionChanged()
        {
            if (ExceptionChanged != null)
                ExceptionChanged(this, new EventArgs());
        }

        public event System.EventHandler ValidationChanged;

        private void OnValidationChanged()
        {
            // Validate all entered medications.
            if (ValidationChanged != null)
                ValidationChanged(this, new EventArgs());
        }

        /// <summary>
        /// Errors are cleared first, and the text is parsed only when the item tracks inventory and
        /// the exception affects it. For example, "2.5" stores 2.5 in Result.DosesGiven, "0" or
        /// "-1" sets the greater-than-zero error, and "abc" sets the invalid-value error. Bad input
        /// leaves DosesGiven unchanged, and ValidationChanged is raised in every case.
        /// </summary>
        private void GivenDosesValidating(object sender, EventArgs e)
        {
            this.errorProvider1.Clear();

            // Short cut.
            if (_pickListItem.TrackInventory)
            {
                if (TreatmentException?.AffectsInventory ?? false)
                {
                    decimal result;
                    if (Decimal.TryParse(txtDosesGiven.Text, out result))
                    {
                        if (result <= 0)
                        {
                            this.errorProvider1.SetError(txtDosesGiven, "Amount must be greather than zero.");
                        }
                        else
                            Item.Result.DosesGiven = result;
                    }
                    else
                    {
                        this.errorProvider1.SetError(txtDosesGiven, "Invalid value of amount.");
                    }
                }
            }

            OnValidationChanged();
        }
        #endregion


    }
}
