/*
 * Edits one insurer entry of a patient: the provider name and the resident's insurance number. The
 * field constructor puts the field title in the caption, and Initialize binds an entity and fills
 * the text boxes from it. UpdateContactData copies the boxes back into that same entity.
 */
using System;
using System.Windows.Forms;

using DortaRex.GalsaNex.Controls.FaceSheet.Classes;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Profile
{
    public partial class InsurerControl : UserControl, IFaceSheetControl<PatientInsurer>
    {
        private FaceSheetField _field;
        private PatientInsurer _insurer;

        public InsurerControl() : base()
        {
            InitializeComponent();
        }

        public InsurerControl(FaceSheetField field) : this()
        {
            if (field == null) throw new ArgumentNullException("field");

            _field = field;
            lblCaption.Text = _field.Title;
        }

        /// <summary>
        /// A null insurer throws. Initialize must run before UpdateContactData, which writes into
        /// the entity without checking it.
        /// </summary>
        public void Initialize(PatientInsurer insurer)
        {
            if (insurer == null) throw new ArgumentNullException("insurer");

            _insurer = insurer;
            RefreshControlsValues();
        }

        /// <summary>
        /// Accepts any input, since no check is made on either box.
        /// </summary>
        public bool CheckDataCorrectness()
        {
            return true;
        }

        public void UpdateContactData()
        {
            _insurer.Name = tbName.Text;
            _insurer.AcctNo = tbInsuredsIDNo.Text;
        }

        public PatientInsurer Entity { get { return _insurer; } }

        /// <summary>
        /// True places this control alone on its row.
        /// </summary>
        public bool IsOneControlAtRow
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Reports non-empty whatever the boxes hold.
        /// </summary>
        public bool IsEmpty()
        {
            return false;
        }

        #region private

        private void RefreshControlsValues()
        {
            tbName.Text = _insurer.Name;
            tbInsuredsIDNo.Text = _insurer.AcctNo;
        }

        #endregion
    }
}
