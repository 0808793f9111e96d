/*
 * Edits one postal address as five fields: two address lines, city, a state picked from a
 * selector, and a zip code. Init loads values from a ContactAddress or from another
 * AddressControl, and keeps the ContactAddress for later. ApplyEdit writes the current field
 * values back to that object and returns it. Any edit to a field raises the single AddressChanged
 * event. IsEquals and IsEmpty compare fields after trimming, and ValidateData checks only the zip
 * code.
 */
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly.Contacts;
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple.Contacts
{
    public partial class AddressControl : UserControl
    {
        /// <summary>
        /// Stamped onto a ContactAddress only when ApplyEdit has to create a new one.
        /// </summary>
        private ContactAddressType _addressType;
        private bool _isPrimary;
        private ContactAddress _contactAddress;
        private bool _readOnly;
        /// <summary>
        /// Raised with this control as sender after a change in any of the five editable fields,
        /// including changes made through the property setters.
        /// </summary>
        public event EventHandler AddressChanged;

        public AddressControl()
        {
            InitializeComponent();
            SubscribeToChangesOfAllEditableControls();
        }

        private void SubscribeToChangesOfAllEditableControls()
        {
            // One shared handler re-raises each field's change as AddressChanged, so subscribers
            // need not know which field changed.
            EventHandler propertyChanged = (sender, e) => { AddressChanged?.Invoke(this, new EventArgs()); };

            txtAddress1.TextChanged += propertyChanged;
            txtAddress2.TextChanged += propertyChanged;
            txtCity.TextChanged += propertyChanged;
            txtZipCode.TextChanged += propertyChanged;
            popState.StateChanged += propertyChanged;
        }


        /// <summary>
        /// With no address, only the type and the primary flag are stored, and the fields keep
        /// their current text.
        /// </summary>
        public void Init(ContactAddressType addressType, ContactAddress contactAddress = null, bool? isPrimary = null)
        {
            _addressType = addressType;
            _isPrimary = isPrimary ?? false;
            _contactAddress = contactAddress;
            if (contactAddress == null)
                return;
            // An explicit isPrimary wins over the address's own flag; for example, (type, addr
            // with IsPrimary true, false) stores false.
            _isPrimary = isPrimary ?? contactAddress.IsPrimary;
            this.Address1 = contactAddress.Address1;
            this.Address2 = contactAddress.Address2;
            this.City = contactAddress.City;
            this.State = contactAddress.StateProvince;
            this.ZipCode = contactAddress.PostalCode;
        }

        /// <summary>
        /// Copies the field values from another control, but binds to contactAddress, which can be
        /// null, so ApplyEdit updates that object or creates a new one.
        /// </summary>
        public void Init(ContactAddressType addressType, AddressControl addressControl, ContactAddress contactAddress = null, bool? isPrimary = null)
        {
            _addressType = addressType;
            _isPrimary = isPrimary ?? contactAddress?.IsPrimary ?? false;
            _contactAddress = contactAddress;
            this.Address1 = addressControl.Address1;
            this.Address2 = addressControl.Address2;
            this.City = addressControl.City;
            this.State = addressControl.State;
            this.ZipCode = addressControl.ZipCode;
        }

        public bool ReadOnly
        {
            get => _readOnly;
            set
            {
                _readOnly = value;
                // Every input is locked or unlocked together with the flag.
                this.txtAddress1.ReadOnly = this.txtAddress2.ReadOnly = this.txtCity.ReadOnly = this.popState.ReadOnly = this.txtZipCode.ReadOnly = _readOnly;
            }
        }

        public string Address1 { get => txtAddress1.Text; set => txtAddress1.Text = value; }

        public string Address2 { get => txtAddress2.Text; set => txtAddress2.Text = value; }

        public string City { get => txtCity.Text; set => txtCity.Text = value; }

        public string ZipCode { get => txtZipCode.Text; set => txtZipCode.Text = value; }

        /// <summary>
        /// Null from the selector becomes empty, so IsEquals and IsEmpty can call Trim on it.
        /// </summary>
        public string State { get => popState.StateCode ?? string.Empty; set => popState.StateCode = value; }

        /// <summary>
        /// Comes from the state selector, so the country follows the chosen state.
        /// </summary>
        public string Country => popState.Country ?? String.Empty;


        /// <summary>
        /// After this, ApplyEdit creates a new ContactAddress instead of changing the old one.
        /// </summary>
        public void Reset()
        {
            this.Address1 = string.Empty;
            this.Address2 = string.Empty;
            this.City = string.Empty;
            this.ZipCode = string.Empty;
            this.State = string.Empty;
            this._addressType = (ContactAddressType)(-1);
            _contactAddress = null;
        }


        /// <summary>
        /// A null source counts as equal only when every field is blank.
        /// </summary>
        public bool IsEquals(ContactAddress src)
        {
            if (src == null)
                return this.IsEmpty();
            // Both sides are trimmed and null source fields count as empty, so "Main St " matches
            // "Main St" and an empty box matches null.
            return
                  (this.Address1.Trim() == (src.Address1?.Trim() ?? string.Empty)) &&
                  (this.Address2.Trim() == (src.Address2?.Trim() ?? string.Empty)) &&
                  (this.City.Trim() == (src.City?.Trim() ?? string.Empty)) &&
                  (this.ZipCode.Trim() == (src.PostalCode?.Trim() ?? string.Empty)) &&
                  (this.State.Trim() == (src.StateProvince?.Trim() ?? string.Empty));
        }

        public bool IsEmpty()
        {
            return
                string.IsNullOrWhiteSpace(this.Address1) &&
                string.IsNullOrWhiteSpace(this.Address2) &&
                string.IsNullOrWhiteSpace(this.City) &&
                string.IsNullOrWhiteSpace(this.ZipCode) &&
                string.IsNullOrWhiteSpace(this.State);
        }

        /// <summary>
        /// The object passed to Init is changed in place and returned; a new one is made only when
        /// none was given.
        /// </summary>
        public ContactAddress ApplyEdit()
        {
            if (_contactAddress == null)
            {
                _contactAddress = new ContactAddress();
                // The type is set only on creation, so an existing address keeps its type.
                _contactAddress.AddressType = _addressType;
            }
            _contactAddress.IsPrimary = _isPrimary;
            _contactAddress.Address1 = Address1;
            _contactAddress.Address2 = Address2;
            _contactAddress.City = City;
            _contactAddress.StateProvince = State;
            _contactAddress.PostalCode = ZipCode;
            // Country is not an editable field here; it is derived from the state.
            _contactAddress.Country = Country;
            return _contactAddress;
        }

        public bool ValidateData(ErrorProvider errorProvider)
        {
            bool result = true;
            // Blank zip codes pass; only a non-empty value is checked.
            var zipCode = this.ZipCode?.Trim(); //US or Canadian
            // A match is needed for one of "12345", "12345-6789" or "K1A 0B1"; matching is
            // case-sensitive, so "k1a 0b1" fails and sets an error on the zip box.
            if (!string.IsNullOrEmpty(zipCode) && !Regex.IsMatch(zipCode, "^[0-9]{5}$") && !Regex.IsMatch(zipCode, "^[0-9]{5}-[0-9]{4}$") && !Regex.IsMatch(zipCode, "^[A-Z][0-9][A-Z] [0-9][A-Z][0-9]$"))
            {
                result = false;
                errorProvider.SetError(this.txtZipCode, "Zip code is invalid. " + Environment.NewLine + "Valid USA Zip code have 5 digits or 9 digits in 'XXXXX-YYYY' format." + Environment.NewLine + "Canadian Zip code have 'A1A 1A1' format, where A is a letter and 1 is a digit.");
            }
            return result;
        }
    }
}
