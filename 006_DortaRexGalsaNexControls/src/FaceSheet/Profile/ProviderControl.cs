/*
 * Edits one provider contact: name, business phone and fax, address, city, state and zip. The
 * field constructor sets the caption, and Initialize binds a PatientContact and fills the boxes
 * from it. UpdateContactData writes the boxes back and sets the contact type to Provider.
 * Emptiness and validation both turn on whether any of the seven boxes holds non-whitespace text,
 * and a filled entry must have a name.
 */
using System;
using System.Windows.Forms;

using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.FaceSheet.Classes;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Profile
{
    public partial class ProviderControl : BaseControls.Base, IFaceSheetControl<PatientContact>
    {
        private FaceSheetField _field;
        private PatientContact _provider;

        public ProviderControl() : base()
        {
            InitializeComponent();
        }

        public ProviderControl(FaceSheetField field) : this()
        {
            if (field == null) throw new ArgumentNullException("field");

            _field = field;
            lblCaption.Text = _field.Title;
        }

        /// <summary>
        /// A null provider throws. This must run before UpdateContactData, which writes into the
        /// entity without checking it.
        /// </summary>
        public void Initialize(PatientContact provider)
        {
            if (provider == null) throw new ArgumentNullException("provider");

            _provider = provider;
            RefreshControlsValues();
        }

        public bool CheckDataCorrectness()
        {
            return ValidateData();
        }

        public void UpdateContactData()
        {
            _provider.Name = tbName.Text;
            // Sets the type on every update, so the entity is marked a provider whatever type it
            // had before.
            _provider.ContactType = ContactType.Provider;
            _provider.PhoneNumber1 = tbBusinessPhone.Text;
            _provider.FaxNumber = tbBusinessFAX.Text;
            _provider.Address1 = tbAddress.Text;
            _provider.City = tbCity.Text;
            _provider.State = tbState.Text;
            _provider.Zip = tbZip.Text;
        }

        public PatientContact Entity { get { return _provider; } }

        public bool IsOneControlAtRow
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// True only when all seven boxes are null, empty or whitespace only.
        /// </summary>
        public bool IsEmpty()
        {
            return !IsAnyFieldsFilled();
        }

        #region private
        private void RefreshControlsValues()
        {
            tbName.Text = _provider.Name;
            tbBusinessPhone.Text = _provider.PhoneNumber1;
            tbBusinessFAX.Text = _provider.FaxNumber;
            tbAddress.Text = _provider.Address1;
            tbCity.Text = _provider.City;
            tbState.Text = _provider.State;
            tbZip.Text = _provider.Zip;
        }

        /// <summary>
        /// Stops at the first box with non-whitespace text. For example, only a zip of "12345"
        /// gives true, while boxes holding just spaces give false.
        /// </summary>
        private bool IsAnyFieldsFilled()
        {
            string[] inputs = new string[] 
            {   
                tbName.Text, 
                tbBusinessPhone.Text, 
                tbBusinessFAX.Text,
                tbAddress.Text,
                tbCity.Text,
                tbState.Text,
                tbZip.Text
            };

            foreach (string input in inputs)
            {
                if (!String.IsNullOrWhiteSpace(input))
                {
                    return true;
                }
            }

            return false;
        }

        private bool ValidateData()
        {
            bool validated = true;
            // Old error marks are cleared first, so a name that has since been filled no longer
            // shows the previous error.
            errProvider.Clear();

            // An entirely blank control passes, so an unused row needs no name. Text in any box,
            // say only a city, with a blank name fails and flags tbName.
            if (IsAnyFieldsFilled() && String.IsNullOrWhiteSpace(tbName.Text))
            {
                validated = false;
                errProvider.SetError(tbName, "Field Name shouldn't be empty.");
            }

            return validated;
        }
        #endregion

    }
}
