/*
 * A Windows Forms user control that edits one contact record in several dialog modes (personal
 * contact, care provider or physician, company, and an offline physician view). It does this by
 * showing, hiding and binding one shared set of fields for each mode. A caller first calls Init,
 * InitNewCareProvider or InitNewCompany; these store the mode, patient, contact and the patient's
 * current primary contact in fields, then run InitControls to set visibility, mandatory labels and
 * lookup lists. ValidateData and HaveUnsavedChanges read the controls back and compare them with
 * the stored contact. Save copies the controls into that contact, sends it to ContactsProvider,
 * turns an Add mode into its ViewEdit mode and calls Reinit to rebuild the form from the returned
 * contact. Any edit raises PropertyChanged, and several handlers are detached while lists are
 * refilled.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.ReadOnly.Contacts;
using DortaRex.GalsaNex.Objects.Utils;
using GalsaNex.CSMIntegration.Poviders.Contacts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple.Contacts
{
    public partial class EditContactControl : UserControl
    {
        /// <summary>
        /// Chooses which fields InitControls shows, which phones GetPhoneControls and UpdatePhones
        /// use, which comparison HaveUnsavedChanges runs and which provider call Save makes.
        /// Reset(true) sets it to Undefined, which matches none of the cases in those switches.
        /// </summary>
        private ContactDialogMode _dialogMode;

        /// <summary>
        /// Name passed to InitNewCareProvider or InitNewCompany; it is kept so that Reinit can call
        /// SetName with it again after a soft reset.
        /// </summary>
        private string _originalName;
        /// <summary>
        /// Patient the contact is edited for. AddPersonalContact needs it (Reinit and
        /// SavePersonalContact read .Value). When it is null, SetPrimary does nothing and the PCP
        /// check box stays hidden.
        /// </summary>
        private Guid? _patientId;
        /// <summary>
        /// Contact being edited; it is null in Add modes until the first Save, which replaces it
        /// with the object returned by ContactsProvider.
        /// </summary>
        private ContactNS _contact;
        /// <summary>
        /// The patient's current primary contact (or PCP). It drives the warning in
        /// ChkPrimaryContact_CheckStateChanged and is updated by UpdatePrimaryContact after Save or
        /// SetPrimary.
        /// </summary>
        private ContactInfoNS _primaryContactInfo;

        /// <summary>
        /// Set when the display name text differs from "First Last", meaning the user typed a
        /// custom display name that the name fields must not overwrite.
        /// </summary>
        private bool _displayNameChanged;
        /// <summary>
        /// Set by any first-name edit and cleared by the FirstName setter, so only user typing, not
        /// code, makes the Leave handler rebuild the display name.
        /// </summary>
        private bool _firstNameChanged;
        private bool _lastNameChanged;

        /// <summary>
        /// Lazy cache for the physician contact type id read from DataCache. A null result is not
        /// cached, so the lookup runs again on the next access.
        /// </summary>
        private Guid? _physicianContactTypeId;
        /// <summary>
        /// Backing list for FullPhoneControlsList; it is created on first use because the controls
        /// exist only after InitializeComponent.
        /// </summary>
        private List<RadMaskedEditBox> _fullPhoneControlsList;

        // To improve performance
        private static readonly ContactPhoneEqualityComparer _contactPhoneComparer = new ContactPhoneEqualityComparer();

        /// <summary>
        /// Raised with this control as sender whenever an editable field changes and after the
        /// primary company list is rebuilt, so a host can refresh its own state, such as the
        /// enabled state of a Save button.
        /// </summary>
        public event EventHandler PropertyChanged;

        /// <summary>
        /// The order matters here: InitializeComponent must create the controls before the phone
        /// list, name binding and change subscriptions can reach them.
        /// </summary>
        public EditContactControl()
        {
            InitializeComponent();

            // The localized mask replaces the mask set in the designer. The second argument is the
            // fallback used when no string is found.
            var mask = Strings.Get("PhoneNumbersMask", "000-000-0000");
            // Only the four full phone boxes get this mask; the extension box keeps its five-digit
            // mask.
            FullPhoneControlsList.ForEach(x => x.Mask = mask);

            // These handlers are attached before the PropertyChanged handlers, so for each name
            // box the flag update runs before the host is notified.
            BindDisplayNameWithFirstAndLastNames();

            SubscribeToChangesOfAllEditableControls();

            // The specialties label checks the list through ValidateDropDownList. The contact type
            // and work phone labels get their callbacks later, in InitControls, because their
            // rules depend on the mode.
            lblSpecialties.ValidationCallback = () => ValidateDropDownList(cboSpecialties);
        }

        /// <summary>
        /// Runs the list's own Validate and then reports success only when at least one item is
        /// checked; an empty or unbound list fails.
        /// </summary>
        private bool ValidateDropDownList(CustomCheckedDropDownList ddList)
        {
            ddList.Validate();

            return ddList.CheckedItems.Any();
        }


        #region Utils

        #region Private

        /// <summary>
        /// Lazily builds the list of the four full phone boxes (mobile, home, work, fax) on first
        /// access. The extension box is left out because it has a different mask and is not a phone
        /// number on its own.
        /// </summary>
        private IEnumerable<RadMaskedEditBox> FullPhoneControlsList => _fullPhoneControlsList ?? (_fullPhoneControlsList = new List<RadMaskedEditBox>
                                                                           {
                                                                               edtMobilePhone,
                                                                               edtHomePhone,
                                                                               edtWorkPhone,
                                                                               edtFaxPhone
                                                                           });

        /// <summary>
        /// Routes change events from all editable controls to one local function that raises
        /// PropertyChanged. A new editable control must be added here, or edits to it will not
        /// notify the host.
        /// </summary>
        private void SubscribeToChangesOfAllEditableControls()
        {
            // The local function always sends a new EventArgs with this control as sender,
            // whatever control actually changed.
            void propertyChanged(object sender, EventArgs e) { PropertyChanged?.Invoke(this, new EventArgs()); }

            // Personal Info
            txtFirstName.TextChanged += propertyChanged;
            txtLastName.TextChanged += propertyChanged;
            txtDisplayName.TextChanged += propertyChanged;
            cboContactType.SelectedValueChanged += propertyChanged;
            cboDuties.ItemCheckedChanged += propertyChanged;
            cboSpecialties.ItemCheckedChanged += propertyChanged;
            chkPrimaryContact.CheckStateChanged += propertyChanged;
            cboRelationship.SelectedValueChanged += propertyChanged;
            txtNPI.TextChanged += propertyChanged;
            txtDEA.TextChanged += propertyChanged;
            txtNotes.TextChanged += propertyChanged;

            // Company Info
            cboCompanies.ItemCheckedChanged += propertyChanged;
            cboPrimaryCompany.SelectedValueChanged += propertyChanged;

            // Address
            ctlAddress.AddressChanged += propertyChanged;
            ctlBillingAddress.AddressChanged += propertyChanged;

            // Phone
            cboPrimaryPhone.SelectedValueChanged += propertyChanged;
            edtMobilePhone.TextChanged += propertyChanged;
            edtHomePhone.TextChanged += propertyChanged;
            edtWorkPhone.TextChanged += propertyChanged;
            edtWorkPhoneExt.TextChanged += propertyChanged;
            edtFaxPhone.TextChanged += propertyChanged;

            // Email
            txtEmail.TextChanged += propertyChanged;
        }

        /// <summary>
        /// Keeps the display name equal to "First Last" until the user customizes it. Example:
        /// first name "A" and last name "B" give "A B" when either box loses focus. If the user
        /// then types "Dr. B" into the display name box, later name edits leave it unchanged,
        /// unless the display name is cleared.
        /// </summary>
        private void BindDisplayNameWithFirstAndLastNames()
        {
            // Any text change sets the flag, including changes made in code, but the FirstName
            // setter clears it straight after assigning, so only user edits remain marked.
            txtFirstName.TextChanged += (s, e) => { _firstNameChanged = true; };
            // The rebuild waits for focus to leave the box, so the display name is not rewritten
            // on every keystroke.
            txtFirstName.Leave += (s, e) =>
            {
                if (_firstNameChanged)
                {
                    // A blank display name is always refilled, even when the user had customized
                    // it earlier.
                    if (string.IsNullOrWhiteSpace(DisplayName) || !_displayNameChanged)
                    {
                        // Going through the DisplayName setter clears _displayNameChanged, because
                        // the new text is the composed default.
                        DisplayName = $"{FirstName} {LastName}";
                    }
                }
            };

            // This mirrors the first-name handlers, so leaving either name box can rebuild the
            // display name.
            txtLastName.TextChanged += (s, e) => { _lastNameChanged = true; };
            txtLastName.Leave += (s, e) =>
            {
                if (_lastNameChanged)
                {
                    if (string.IsNullOrWhiteSpace(DisplayName) || !_displayNameChanged)
                    {
                        DisplayName = $"{FirstName} {LastName}";
                    }
                }
            };

            // The flag is computed from the text rather than set to true, so typing a display name
            // that equals "First Last" counts as not customized.
            txtDisplayName.TextChanged += (s, e) => { _displayNameChanged = (DisplayName != $"{FirstName} {LastName}"); };
        }

        #endregion

        /// <summary>
        /// Clears errors and all field values. With hardReest false (a soft reset), the mode,
        /// contact, patient, original name and primary contact info are kept so that Reinit can
        /// rebuild the same view.
        /// </summary>
        public void Reset(bool hardReest = true)
        {
            // Error marks from a previous ValidateData would otherwise stay beside fields that are
            // about to be cleared.
            errorProvider.Clear();

            if (hardReest)
            {
                _dialogMode = ContactDialogMode.Undefined;
                _contact = null;
                _patientId = null;
                _originalName = string.Empty;
                _primaryContactInfo = null;
            }

            // These assignments go through the property setters, so the name change flags are
            // cleared as well as the text.
            FirstName = string.Empty;
            LastName = string.Empty;
            DisplayName = string.Empty;
            // Lookup lists are emptied here; InitControls refills only the ones the next mode
            // needs.
            cboContactType.Items.Clear();
            cboSpecialties.Reset();
            cboDuties.Reset();
            cboRelationship.Items.Clear();
            NPI = string.Empty;
            DEA = string.Empty;
            IsPrimary = false;
            Notes = string.Empty;
            cboCompanies.Reset();
            txtCompanyInfo.Text = string.Empty;
            PrimaryCompanyId = null;
            ctlAddress.Reset();
            ctlBillingAddress.Reset();
            ClearPhones();
            Email = string.Empty;
        }

        

        /// <summary>
        /// Blanks every phone box and the primary phone list. Phone_TextChanged is detached while
        /// this runs, so clearing four boxes does not rebuild the primary phone drop-down four
        /// times; PropertyChanged still fires for each box.
        /// </summary>
        private void ClearPhones()
        {
            try
            {
                // Removal first keeps the handler attached once: the finally block adds it back
                // even when a setter throws.
                FullPhoneControlsList.ForEach(x=>x.TextChanged -= Phone_TextChanged);

                MobilePhone = string.Empty;
                HomePhone = string.Empty;
                WorkPhone = string.Empty;
                WorkPhoneExt = string.Empty;
                FaxPhone = string.Empty;

                cboPrimaryPhone.Items.Clear();
            }
            finally
            {
                // Reattached before callers such as BindPhoneControls fill the boxes, so their
                // assignments do update the primary phone list.
                FullPhoneControlsList.ForEach(x => x.TextChanged += Phone_TextChanged);
            }
        }

        /// <summary>
        /// Rebuilds the form for the current mode after a soft reset. In ViewEdit modes,
        /// newContact, when given, replaces the stored contact. AddPhysician and OfflinePhysician
        /// only have their fields cleared, because no case re-initialises them.
        /// </summary>
        public void Reinit(ContactNS newContact = null)
        {
            // A soft reset keeps _dialogMode and the other stored fields; the switch below depends
            // on them.
            Reset(false);  // soft reset
            switch (_dialogMode)
            {
                // This uses _patientId.Value, so the personal-contact mode cannot be rebuilt
                // without a patient.
                case ContactDialogMode.AddPersonalContact:
                    Init(_dialogMode, _patientId.Value, _primaryContactInfo);
                    break;
                case ContactDialogMode.AddCompany:
                    InitNewCompany(_dialogMode, _patientId, _originalName);
                    break;
                case ContactDialogMode.AddCareProvider:
                    InitNewCareProvider(_dialogMode, _patientId, _primaryContactInfo, _originalName);
                    break;
                case ContactDialogMode.ViewEditPersonalContact:
                case ContactDialogMode.ViewEditCareProvider:
                case ContactDialogMode.ViewEditPhysician:
                case ContactDialogMode.ViewEditCompany:
                    Init(_dialogMode, newContact ?? _contact, _patientId, _primaryContactInfo);
                    break;
                case ContactDialogMode.AddPhysician:
                case ContactDialogMode.OfflinePhysician:
                    break;
            }
        }

        /// <summary>
        /// Starts a new personal contact for a patient: it stores the mode and context, clears any
        /// previous contact and configures the controls.
        /// </summary>
        public void Init(ContactDialogMode dialogMode, Guid patientId, ContactInfoNS primaryContactInfo = null)
        {
            _dialogMode = dialogMode;
            _originalName = string.Empty;
            _patientId = patientId;
            _contact = null;
            _primaryContactInfo = primaryContactInfo;
            InitControls();
        }

        /// <summary>
        /// Starts a new care provider. The optional name is split into first and last names by
        /// SetName before InitControls binds the lookup lists.
        /// </summary>
        public void InitNewCareProvider(ContactDialogMode dialogMode, Guid? patientId = null,
                                        ContactInfoNS primaryContactInfo = null, string name = null)
        {
            _dialogMode = dialogMode;
            _originalName = name;
            _patientId = patientId;
            _contact = null;
            _primaryContactInfo = primaryContactInfo;

            SetName(name);

            InitControls();
        }

        /// <summary>
        /// Starts a new company. Companies have no primary contact warning, so the stored primary
        /// contact info is cleared.
        /// </summary>
        public void InitNewCompany(ContactDialogMode dialogMode, Guid? patientId = null, string name = null)
        {
            _dialogMode = dialogMode;
            _originalName = name;
            _patientId = patientId;
            _contact = null;
            _primaryContactInfo = null;

            SetName(name);

            InitControls();
        }

        /// <summary>
        /// Fills the name boxes from one free-text name. A blank name leaves them as they are.
        /// </summary>
        private void SetName(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return;
            }

            // Commas and spaces both separate parts, and empty parts are dropped. Example: "Alpha,
            // Beta" gives ["Alpha", "Beta"], so FirstName is "Alpha" and LastName is "Beta", in
            // the order written.
            var parts = name.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // Only a name of exactly two parts is split. One part or three or more parts, such as
            // "North Side Clinic", go unchanged into DisplayName, and the first and last names
            // stay empty.
            if (parts.Length == 2)
            {
                FirstName = parts[0];
                LastName = parts[1];
                DisplayName = $"{FirstName} {LastName}";
            }
            else
            {
                DisplayName = name;
            }
        }

        /// <summary>
        /// Loads an existing contact into the controls. The contact must not be null, because its
        /// fields are read directly; the mode-specific fields are then bound by InitControls.
        /// </summary>
        public void Init(ContactDialogMode dialogMode, ContactNS contact, Guid? patientId = null, ContactInfoNS primaryContactInfo = null)
        {
            _dialogMode = dialogMode;
            _originalName = string.Empty;
            _patientId = patientId;
            _contact = contact;
            _primaryContactInfo = primaryContactInfo;

            FirstName = _contact.FirstName;
            LastName = _contact.LastName;
            DisplayName = _contact.DisplayName;
            Notes = _contact.Notes;
            Email = _contact.Email?.EmailAddress;
            // The primary flag is only loaded when editing for a patient. Without a patient the
            // check box keeps its previous state.
            if (patientId != null)
            {
                IsPrimary = _contact.IsPrimary;
            }

            InitControls();
        }

        /// <summary>
        /// Lists the phone boxes that the current mode shows, for ValidateData to check. The
        /// extension box is never included, and Undefined or OfflinePhysician give an empty list.
        /// </summary>
        private IEnumerable<RadMaskedEditBox> GetPhoneControls()
        {
            var result = new List<RadMaskedEditBox>();

            switch (_dialogMode)
            {
                case ContactDialogMode.AddPersonalContact:
                case ContactDialogMode.ViewEditPersonalContact:
                    result.Add(edtMobilePhone);
                    result.Add(edtHomePhone);
                    result.Add(edtWorkPhone);
                    break;
                case ContactDialogMode.AddCareProvider:
                case ContactDialogMode.ViewEditCareProvider:
                case ContactDialogMode.AddPhysician:
                case ContactDialogMode.ViewEditPhysician:
                    result.Add(edtMobilePhone);
                    result.Add(edtWorkPhone);
                    result.Add(edtFaxPhone);
                    break;
                case ContactDialogMode.AddCompany:
                case ContactDialogMode.ViewEditCompany:
                    result.Add(edtWorkPhone);
                    result.Add(edtFaxPhone);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Caches the physician contact type id. NPI, DEA, IsPrimary, IsPhysician and
        /// UpdateVisibilityPhysicianFields all compare against it.
        /// </summary>
        private Guid? PhysicianContactTypeId => _physicianContactTypeId ?? (_physicianContactTypeId = Util.DataCache.GetPhysicianContactTypeId());

        /// <summary>
        /// Configures visibility, mandatory labels, validation callbacks and data binding for
        /// _dialogMode, reading values from _contact where one exists. Each branch sets both what
        /// to hide and what to show, because controls keep the visibility left by the previous
        /// mode.
        /// </summary>
        private void InitControls()
        {
            switch (_dialogMode)
            {
                // Personal contacts have no contact type, specialties, NPI/DEA, companies, billing
                // address or fax. Setting RelatedControl to null for hidden mandatory labels keeps
                // them out of mandatory checks.
                case ContactDialogMode.AddPersonalContact:
                case ContactDialogMode.ViewEditPersonalContact:
                    lblContactType.RelatedControl = null;
                    lblContactType.Visible = cboContactType.Visible = false;
                    lblNPI.Visible = txtNPI.Visible = false;
                    lblDEA.Visible = txtDEA.Visible = false;
                    lblSpecialties.RelatedControl = null;
                    lblSpecialties.Visible = cboSpecialties.Visible = false;
                    chkSameBillingAddress.Visible = false;
                    lblBillingAddress.Visible = ctlBillingAddress.Visible = false;
                    lblCompanies.Visible = cboCompanies.Visible = false;
                    lblPrimaryCompany.Visible = cboPrimaryCompany.Visible = false;
                    lblCompanyInfo.Visible = txtCompanyInfo.Visible = false;
                    lblFaxPhone.Visible = edtFaxPhone.Visible = false;
                    lblPrimaryPhone.RelatedControl = null;
                    lblPrimaryPhone.Visible = cboPrimaryPhone.Visible = false;

                    lblFirstName.RelatedControl = txtFirstName;
                    lblFirstName.Visible = txtFirstName.Visible = true;
                    lblLastName.RelatedControl = txtLastName;
                    lblLastName.Visible = txtLastName.Visible = true;

                    lblDisplayName.Text = "Display Name:";
                    chkPrimaryContact.Text = "Primary Contact";

                    lblDuties.Visible = cboDuties.Visible = true;
                    chkPrimaryContact.Visible = true;
                    lblRelationship.Visible = cboRelationship.Visible = true;
                    lblAddress.Visible = true;
                    lblAddress.Text = "Address:";
                    ctlAddress.Visible = true;
                    lblHomePhone.Visible = edtHomePhone.Visible = true;
                    lblMobilePhone.Visible = edtMobilePhone.Visible = true;
                    lblWorkPhone.RelatedControl = null;
                    lblWorkPhone.ShowAsterisk = false;
                    lblWorkPhone.Visible = true;
                    lblWorkPhone.Text = "Work Phone:";

                    // The relationship list must be bound before Relationship is assigned;
                    // otherwise the selected value would have no matching item.
                    BindRelationshipControl();
                    Relationship = _contact?.Relationship;
                    BindPhoneControls(_contact?.Phones);
                    ctlAddress.Init(ContactAddressType.Home, _contact?.Address);
                    BindDutiesControl(_contact?.Duties);
                    break;
                // The care provider branch also covers physicians and the offline physician view.
                // Home phone, duties, relationship and billing address are hidden here.
                case ContactDialogMode.AddCareProvider:
                case ContactDialogMode.ViewEditCareProvider:
                case ContactDialogMode.AddPhysician:
                case ContactDialogMode.ViewEditPhysician:
                case ContactDialogMode.OfflinePhysician:
                    lblDuties.Visible = cboDuties.Visible = false;
                    lblRelationship.Visible = cboRelationship.Visible = false;
                    lblHomePhone.Visible = edtHomePhone.Visible = false;
                    chkSameBillingAddress.Visible = false;
                    lblBillingAddress.Visible = ctlBillingAddress.Visible = false;
                    lblPrimaryPhone.RelatedControl = null;
                    lblPrimaryPhone.Visible = cboPrimaryPhone.Visible = false;

                    lblFirstName.RelatedControl = txtFirstName;
                    lblFirstName.Visible = txtFirstName.Visible = true;
                    lblLastName.RelatedControl = txtLastName;
                    lblLastName.Visible = txtLastName.Visible = true;

                    lblDisplayName.Text = "Display Name:";

                    lblContactType.RelatedControl = cboContactType;
                    // The contact type is mandatory here. The "--Select--" item has no Tag, so
                    // ContactTypeId is null and this check fails until a real type is picked.
                    lblContactType.ValidationCallback = () => ContactTypeId != null;
                    lblContactType.Visible = cboContactType.Visible = true;

                    lblSpecialties.RelatedControl = cboSpecialties;
                    lblSpecialties.Visible = cboSpecialties.Visible = true;

                    chkPrimaryContact.Text = "PCP";

                    // The offline view always shows NPI and DEA and hides the PCP box. The other
                    // modes decide from the contact's stored type.
                    if (_dialogMode == ContactDialogMode.OfflinePhysician) // Offline mode for Editing Contact Address Dialog
                    {
                        UpdateVisibilityPhysicianFieldsForOffline();
                    }
                    else
                    {
                        UpdateVisibilityPhysicianFields(_contact?.ContactTypeId);
                    }

                    lblCompanies.Visible = cboCompanies.Visible = true;
                    lblPrimaryPhone.RelatedControl = null;
                    lblFaxPhone.Visible = edtFaxPhone.Visible = true;
                    lblAddress.Visible = true;
                    lblAddress.Text = "Care Provider's Address:";
                    ctlAddress.Visible = true;
                    lblMobilePhone.Visible = edtMobilePhone.Visible = true;
                    lblWorkPhone.RelatedControl = edtWorkPhone;
                    lblWorkPhone.Text = "Work Phone:";
                    lblWorkPhone.ShowAsterisk = true;
                    // The work phone is mandatory for care providers. It must be non-blank and
                    // contain a run of ten digits.
                    lblWorkPhone.ValidationCallback = () => !string.IsNullOrWhiteSpace(WorkPhone) && IsValidPhoneNumber(WorkPhone);

                    NPI = _contact?.NPI;
                    DEA = _contact?.DEA;
                    // The type list can only be changed for generic care providers. In physician
                    // and offline modes the type stays fixed.
                    cboContactType.Enabled = (_dialogMode == ContactDialogMode.AddCareProvider ||
                        _dialogMode == ContactDialogMode.ViewEditCareProvider); // Offline Contact or Physician shouldn't allow to change Contact Type
                    BindPhoneControls(_contact?.Phones);
                    ctlAddress.Init(ContactAddressType.Work, _contact?.Address);
                    // The offline view skips loading contact types, specialties and companies, so
                    // those lists stay as they were.
                    if (_dialogMode != ContactDialogMode.OfflinePhysician) // Offline Contact or Physician shouldn't allow to change Contact Type
                    {
                        BindContactTypeForCareProvider();
                        // In AddPhysician the type is preset to the physician type by name, since
                        // list items use the name as value. The id on the next line drives the
                        // specialties list.
                        ContactType = _dialogMode == ContactDialogMode.AddPhysician ? Util.DataCache.GetPhysicianContactTypeName() : _contact?.ContactTypeName;
                        var contactTypeId = _dialogMode == ContactDialogMode.AddPhysician ? PhysicianContactTypeId : _contact?.ContactTypeId;
                        BindSpecialtiesByContactType(contactTypeId, _contact?.Specialties);
                        BindCompaniesControl(_contact?.ParentContacts);
                        PrimaryCompanyId = _contact?.PrimaryContactId;
                    }
                    break;
                // Companies have no personal names, specialties, duties, NPI/DEA, PCP flag,
                // relationship, company links, mobile or home phone. The display name box is
                // relabelled "Name:".
                case ContactDialogMode.AddCompany:
                case ContactDialogMode.ViewEditCompany:
                    lblFirstName.RelatedControl = null;
                    lblFirstName.Visible = txtFirstName.Visible = false;
                    lblLastName.RelatedControl = null;
                    lblLastName.Visible = txtLastName.Visible = false;

                    lblSpecialties.RelatedControl = null;
                    lblSpecialties.Visible = cboSpecialties.Visible = false;
                    lblDuties.Visible = cboDuties.Visible = false;
                    lblNPI.Visible = txtNPI.Visible = false;
                    lblDEA.Visible = txtDEA.Visible = false;
                    chkPrimaryContact.Visible = false;
                    lblRelationship.Visible = cboRelationship.Visible = false;

                    lblCompanies.Visible = cboCompanies.Visible = false;
                    lblPrimaryCompany.Visible = cboPrimaryCompany.Visible = false;
                    lblCompanyInfo.Visible = txtCompanyInfo.Visible = false;
                    lblMobilePhone.Visible = edtMobilePhone.Visible = false;
                    lblHomePhone.Visible = edtHomePhone.Visible = false;
                    lblPrimaryPhone.RelatedControl = null;
                    lblPrimaryPhone.Visible = cboPrimaryPhone.Visible = false;

                    // Only the label changes; the same txtDisplayName box holds the company name.
                    lblDisplayName.Text = "Name:";

                    lblContactType.RelatedControl = cboContactType;
                    lblContactType.ValidationCallback = () => ContactTypeId != null;
                    lblContactType.Visible = cboContactType.Visible = true;

                    lblAddress.Visible = true;
                    lblAddress.Text = "Address:";
                    ctlAddress.Visible = true;
                    lblWorkPhone.RelatedControl = edtWorkPhone;
                    lblWorkPhone.Text = "Phone:";
                    lblWorkPhone.ShowAsterisk = true;
                    lblWorkPhone.ValidationCallback = () => !string.IsNullOrWhiteSpace(WorkPhone) && IsValidPhoneNumber(WorkPhone);
                    lblWorkPhone.Visible = true;
                    lblFaxPhone.Visible = edtFaxPhone.Visible = true;
                    BindPhoneControls(_contact?.Phones);
                    ctlAddress.Init(ContactAddressType.Work, _contact?.Address);

                    chkSameBillingAddress.Visible = true;
                    // The main address must already be bound to ctlAddress, because the "same as"
                    // case initialises the billing control against ctlAddress.
                    var isTheSame = ContactAddress.IsTheSame(_contact?.Address, _contact?.BillingAddress);
                    UpdateBillingAddress(isBillingAddressTheSame: isTheSame);
                    // Setting Checked raises ChkSameBillingAddress_CheckStateChanged when the
                    // state changes, which runs UpdateBillingAddress again with the same value and
                    // refreshes the parent.
                    chkSameBillingAddress.Checked = isTheSame;

                    BindContactTypeForCompany();
                    ContactType = _contact?.ContactTypeName;
                    break;
            }
        }

        /// <summary>
        /// Checks format rules for the addresses, email, NPI and the mode's phone boxes. It reports
        /// every failure on errorProvider instead of stopping at the first, and returns false if
        /// any check failed. Blank optional fields pass.
        /// </summary>
        public bool ValidateData()
        {
            var allDataIsValid = true;
            errorProvider.Clear();

            // ctlBillingAddress is validated below even when it is hidden, whatever its own
            // ValidateData does with a hidden state.
            if (!ctlAddress.ValidateData(errorProvider))
            {
                allDataIsValid = false;
            }

            if (!ctlBillingAddress.ValidateData(errorProvider))
            {
                allDataIsValid = false;
            }

            // Email is optional; only non-blank text is checked against
            // DataValidators.EmailPattern.
            if (!string.IsNullOrWhiteSpace(txtEmail.Text) && !DataValidators.BasicEMailsValidation(txtEmail.Text, DataValidators.EmailPattern))
            {
                allDataIsValid = false;
                errorProvider.SetError(txtEmail, $"Field EMail requires a valid E-Mail address.");
            }

            // The trimmed NPI must be exactly ten digits. Example: "123456789" (nine digits)
            // fails, and " 1234567890 " passes.
            if (!string.IsNullOrWhiteSpace(txtNPI.Text) && !Regex.IsMatch(txtNPI.Text.Trim(), "^[0-9]{10}$"))
            {
                allDataIsValid = false;
                errorProvider.SetError(txtNPI, "NPI number is invalid. Valid NPI numbers have 10 digits.");
            }

            // Only the phone boxes the mode shows are checked, so a hidden fax or home value never
            // blocks validation.
            GetPhoneControls().ForEach(phone =>
            {
                var stringValue = phone.Value as string;
                if (!string.IsNullOrWhiteSpace(stringValue) && !IsValidPhoneNumber(stringValue))
                {
                    allDataIsValid = false;
                    errorProvider.SetError(phone, "Phone number must include area code and contain only numbers (example: 2013456789 )");
                }
            });

            return allDataIsValid;
        }

        /// <summary>
        /// Passes when the text contains any run of ten consecutive digits; the pattern has no
        /// anchors, so surrounding characters do not make it fail.
        /// </summary>
        private bool IsValidPhoneNumber(string phone)
        {
            return Regex.IsMatch(phone, "[0-9]{10}");
        }

        /// <summary>
        /// Sets or clears the PCP flag on the server right away, without a full Save. This only
        /// happens for a saved physician contact with a patient; other modes and unsaved contacts
        /// are ignored.
        /// </summary>
        public void SetPrimary(bool isPrimary)
        {
            // _contact?.Id is null both when no contact is loaded and when the contact has not
            // been saved yet, and the provider calls need an id.
            if (_contact?.Id == null || !_patientId.HasValue)
            {
                return;
            }

            switch (_dialogMode)
            {
                case ContactDialogMode.AddPhysician:
                case ContactDialogMode.ViewEditPhysician:
                    if (isPrimary)
                    {
                        ContactsProvider.SetCareProviderContactAsPrimary(_contact.Id.Value, _patientId.Value);
                    }
                    else
                    {
                        ContactsProvider.UnsetCareProviderContactAsPrimary(_contact.Id.Value, _patientId.Value);
                    }

                    _contact.IsPrimary = isPrimary;
                    _primaryContactInfo = UpdatePrimaryContact(_contact, _primaryContactInfo);
                    IsPrimary = isPrimary;
                    break;
            }
        }

        /// <summary>
        /// Saves the mode's data through the provider and switches an Add mode to its ViewEdit
        /// mode, so that Reinit reloads the saved contact for further editing. OfflinePhysician and
        /// Undefined save nothing, but the primary contact update and Reinit below still run.
        /// </summary>
        public void Save()
        {
            switch (_dialogMode)
            {
                case ContactDialogMode.AddPersonalContact:
                case ContactDialogMode.ViewEditPersonalContact:
                    SavePersonalContact();
                    _dialogMode = ContactDialogMode.ViewEditPersonalContact;
                    break;

                case ContactDialogMode.AddCompany:
                case ContactDialogMode.ViewEditCompany:
                    SaveCompany();
                    _dialogMode = ContactDialogMode.ViewEditCompany;
                    break;
                case ContactDialogMode.AddPhysician:
                case ContactDialogMode.ViewEditPhysician:
                    SaveCareProvider();
                    _dialogMode = ContactDialogMode.ViewEditPhysician;
                    break;
                case ContactDialogMode.AddCareProvider:
                case ContactDialogMode.ViewEditCareProvider:
                    SaveCareProvider();
                    _dialogMode = ContactDialogMode.ViewEditCareProvider;
                    break;
            }

            // Must run after the save and before Reinit, because Reinit passes _primaryContactInfo
            // to Init again.
            _primaryContactInfo = UpdatePrimaryContact(_contact, _primaryContactInfo); // update Primary Contact

            Reinit();
        }

        /// <summary>
        /// Returns the primary contact info that holds after the contact's change. Example: the
        /// stored primary is contact X and the saved contact Y is now primary, so the result is
        /// null because X is no longer primary. If Y is X, or Y is not primary, the current value
        /// is kept; a null argument also returns it unchanged.
        /// </summary>
        private ContactInfoNS UpdatePrimaryContact(ContactNS contact, ContactInfoNS currPrimaryContact)
        {
            if (contact == null || currPrimaryContact == null)
            {
                return currPrimaryContact;
            }

            if (contact.IsPrimary)
            {
                return contact.Id == currPrimaryContact?.Id ? currPrimaryContact : null;
            }

            return currPrimaryContact;
        }

        /// <summary>
        /// Compares what the controls show with the stored contact, or an empty contact in Add
        /// modes, for the current mode. Strings are trimmed and null counts as empty. The first
        /// difference found returns true, and Undefined or OfflinePhysician report no changes.
        /// </summary>
        public bool HaveUnsavedChanges()
        {
            bool haveUnsavedChangesInPersonalContact()
            {
                // ContactNS.EmptyContact stands in for an unsaved contact, so a fresh Add form
                // with empty fields compares as unchanged.
                var initialContact = _contact ?? ContactNS.EmptyContact;
                var phones = initialContact.Phones?
                                 .Where(p => !p.IsDeleted && !string.IsNullOrWhiteSpace(p.Phone))
                                 .Select(x => new ContactPhone(x)) // To prevent changing the value in reference object
                                 .ToList();
                // The original phones are copies with their primary flag recomputed by
                // SetPrimaryPhone from the current primary phone selection. A contact stored
                // without a primary phone then matches what UpdatePhones(null) would produce.
                if (phones?.Any(x => x.IsPrimary) == false) // to fix the bug when 'Dialog' was opened fist time and warning about unsaved data was appeared
                {
                    SetPrimaryPhone(phones);
                }

                if (!(initialContact.FirstName?.Trim() ?? string.Empty).Equals(FirstName.Trim()))
                {
                    return true;
                }

                if (!(initialContact.LastName?.Trim() ?? string.Empty).Equals(LastName.Trim()))
                {
                    return true;
                }

                if (!(initialContact.DisplayName?.Trim() ?? string.Empty).Equals(DisplayName.Trim()))
                {
                    return true;
                }

                if (!equalsGuids(initialContact.Duties?.Where(x => !x.IsDeleted).Select(x => x.ContactDutyId), Duties))
                {
                    return true;
                }

                if (!(initialContact.Notes?.Trim() ?? string.Empty).Equals(Notes.Trim()))
                {
                    return true;
                }

                if (!ctlAddress.IsEquals(initialContact.Address))
                {
                    return true;
                }

                // Both sides are normalized, because the "--None--" item makes Relationship return
                // null.
                if (!(initialContact.Relationship?.Trim() ?? string.Empty).Equals(Relationship?.Trim() ?? string.Empty))
                {
                    return true;
                }

                if (initialContact.IsPrimary != IsPrimary)
                {
                    return true;
                }

                // UpdatePhones(null) builds a fresh list from the controls without touching
                // _contact, including primary flags set by SetPrimaryPhone.
                if (!equalsPhones(phones, UpdatePhones(null)))
                {
                    return true;
                }

                if (!(initialContact.Email?.EmailAddress?.Trim() ?? string.Empty).Equals(Email.Trim()))
                {
                    return true;
                }

                return false;
            }

            // Companies have no personal names, duties, relationship or primary flag. They do have
            // a contact type and a billing address.
            bool haveUnsavedChangesInCompany()
            {
                var initialContact = _contact ?? ContactNS.EmptyContact;

                if (!(initialContact.DisplayName?.Trim() ?? string.Empty).Equals(DisplayName.Trim()))
                {
                    return true;
                }

                // An unselected type (the "--Select--" item) counts as Guid.Empty here, the same
                // as a contact with no type.
                if (initialContact.ContactTypeId != (ContactTypeId ?? Guid.Empty))
                {
                    return true;
                }

                if (!(initialContact.Notes?.Trim() ?? string.Empty).Equals(Notes.Trim()))
                {
                    return true;
                }

                if (!ctlAddress.IsEquals(initialContact.Address))
                {
                    return true;
                }

                if (!ctlBillingAddress.IsEquals(initialContact.BillingAddress))
                {
                    return true;
                }

                // For companies, blank stored phones are not filtered out and primary flags are
                // not recomputed before the comparison.
                if (!equalsPhones(initialContact.Phones?.Where(x => !x.IsDeleted), UpdatePhones(null)))
                {
                    return true;
                }

                if (!(initialContact.Email?.EmailAddress?.Trim() ?? string.Empty).Equals(Email.Trim()))
                {
                    return true;
                }

                return false;
            }

            // Covers generic care providers and physicians, including specialties, NPI/DEA, linked
            // companies and the primary company.
            bool haveUnsavedChangesInCareProvider()
            {
                var initialContact = _contact ?? ContactNS.EmptyContact;
                // True when the stored contact's type appears in the loaded type list. The type
                // comparison below is only made in that case.
                var isConactTypePhysician = cboContactType.Items.Any(x => x.Tag != null && (Guid)x.Tag == initialContact.ContactTypeId);
                var phones = initialContact.Phones?
                                 .Where(p => !p.IsDeleted && !string.IsNullOrWhiteSpace(p.Phone))
                                 .Select(x => new ContactPhone(x)) // To prevent changing the value in reference object
                                 .ToList();
                if (phones?.Any(x => x.IsPrimary) == false) // to fix the bug when 'Dialog' was opened fist time and warning about unsaved data was appeared
                {
                    SetPrimaryPhone(phones);
                }

                if (!(initialContact.FirstName?.Trim() ?? string.Empty).Equals(FirstName.Trim()))
                {
                    return true;
                }

                if (!(initialContact.LastName?.Trim() ?? string.Empty).Equals(LastName.Trim()))
                {
                    return true;
                }

                if (!(initialContact.DisplayName?.Trim() ?? string.Empty).Equals(DisplayName.Trim()))
                {
                    return true;
                }

                // A type missing from the list, for example because the list was not loaded, is
                // not counted as a change.
                if (isConactTypePhysician && initialContact.ContactTypeId != (ContactTypeId ?? Guid.Empty))
                {
                    return true;
                }

                if (!equalsGuids(initialContact.Specialties?.Where(x => !x.IsDeleted).Select(x => x.SpecialtyId), Specialties))
                {
                    return true;
                }

                if (!(initialContact.NPI?.Trim() ?? string.Empty).Equals(NPI?.Trim() ?? string.Empty))
                {
                    return true;
                }

                if (!(initialContact.DEA?.Trim() ?? string.Empty).Equals(DEA?.Trim() ?? string.Empty))
                {
                    return true;
                }

                if (!(initialContact.Notes?.Trim() ?? string.Empty).Equals(Notes.Trim()))
                {
                    return true;
                }

                // Compares the ids of the stored non-deleted company links with the ids of the
                // companies now checked.
                if (!equalsGuids(initialContact.ParentContacts?.Where(x => !x.IsDeleted).Select(x => x.ParentContactId), Companies.Select(x => x.Id)))
                {
                    return true;
                }

                // Null and Guid.Empty are treated as the same "no primary company".
                if ((initialContact.PrimaryContactId ?? Guid.Empty) != (PrimaryCompanyId ?? Guid.Empty))
                {
                    return true;
                }

                if (!ctlAddress.IsEquals(initialContact.Address))
                {
                    return true;
                }

                if (initialContact.IsPrimary != IsPrimary)
                {
                    return true;
                }

                if (!equalsPhones(phones, UpdatePhones(null)))
                {
                    return true;
                }

                if (!(initialContact.Email?.EmailAddress?.Trim() ?? string.Empty).Equals(Email.Trim()))
                {
                    return true;
                }

                return false;
            }

            // Set equality for ids: duplicates are ignored and null counts as empty. Example: {a,
            // a, b} and {b, a} both have two distinct ids, and after sorting both read a, b, so
            // the result is true.
            bool equalsGuids(IEnumerable<Guid> a, IEnumerable<Guid> b)
            {
                var aCollection = a?.Distinct();
                var bCollection = b?.Distinct();
                var cntA = aCollection?.Count() ?? 0;
                if (cntA != (bCollection?.Count() ?? 0))
                {
                    return false;
                }

                // When both sides are empty the sequences are not touched, so null collections are
                // never enumerated.
                return cntA == 0 ? true : aCollection.OrderBy(x => x).SequenceEqual(bCollection.OrderBy(x => x));
            }

            // Like equalsGuids but for phones, using ContactPhoneEqualityComparer for both
            // de-duplication and matching. Sorting by PhoneType lines up the entries of the two
            // lists.
            bool equalsPhones(IEnumerable<ContactPhone> a, IEnumerable<ContactPhone> b)
            {
                var aCollection = a?.Distinct(_contactPhoneComparer);
                var bCollection = b?.Distinct(_contactPhoneComparer);
                var cntA = aCollection?.Count() ?? 0;
                if (cntA != (bCollection?.Count() ?? 0))
                {
                    return false;
                }

                // Two phones of the same type that differ are kept apart by Distinct, and their
                // order within one type follows the input order.
                return cntA == 0 ? true : aCollection.OrderBy(cp => cp.PhoneType).SequenceEqual(bCollection.OrderBy(t => t.PhoneType), _contactPhoneComparer);
            }

            // Add and ViewEdit modes of one kind share a comparison, because an Add form compares
            // against the empty contact.
            switch (_dialogMode)
            {
                case ContactDialogMode.AddPersonalContact:
                case ContactDialogMode.ViewEditPersonalContact:
                    return haveUnsavedChangesInPersonalContact();
                case ContactDialogMode.AddCompany:
                case ContactDialogMode.ViewEditCompany:
                    return haveUnsavedChangesInCompany();
                case ContactDialogMode.AddCareProvider:
                case ContactDialogMode.ViewEditCareProvider:
                case ContactDialogMode.AddPhysician:
                case ContactDialogMode.ViewEditPhysician:
                    return haveUnsavedChangesInCareProvider();
                default:
                    return false;
            }
        }

        /// <summary>
        /// Phone equality for change detection: the same type, the same primary flag and the same
        /// trimmed number, with null counting as empty. The extension only matters for Work phones.
        /// Example: two Mobile entries with number "2013456789" but extensions "12" and "" are
        /// equal.
        /// </summary>
        private class ContactPhoneEqualityComparer : IEqualityComparer<ContactPhone>
        {
            public bool Equals(ContactPhone x, ContactPhone y)
            {
                if (x.PhoneType == y.PhoneType &&
                    x.IsPrimary == y.IsPrimary &&
                    (x.Phone?.Trim() ?? string.Empty) == (y.Phone?.Trim() ?? string.Empty))
                {
                    // Extensions are ignored for every type except Work, because only the work
                    // phone has an extension box.
                    if (x.PhoneType != ContactPhoneType.Work)
                    {
                        return true;
                    }
                    else
                    {
                        return (x.Extension?.Trim() ?? string.Empty) == (y.Extension?.Trim() ?? string.Empty);
                    }
                }

                return false;
            }

            /// <summary>
            /// The hash uses only PhoneType. Equal phones always share a type, so they always share
            /// a hash.
            /// </summary>
            public int GetHashCode(ContactPhone obj)
            {
                return (int)obj.PhoneType;
            }
        }

        /// <summary>
        /// Copies the personal contact fields into _contact, creating it when absent, and replaces
        /// _contact with the provider's result. _patientId must have a value.
        /// </summary>
        private void SavePersonalContact()
        {
            _contact = _contact ?? new ContactNS();
            _contact.FirstName = FirstName;
            _contact.LastName = LastName;
            _contact.DisplayName = DisplayName;
            _contact.Notes = Notes;
            _contact.Phones = UpdatePhones(_contact.Phones);
            _contact.Address = ctlAddress.ApplyEdit();
            _contact.Email = UpdateEmail(_contact.Email);
            _contact.Relationship = Relationship;
            _contact.IsPrimary = IsPrimary;
            _contact.Duties = UpdateDuties(_contact.Duties);

            // An id marks a contact that already exists, so it is updated; without one a new
            // contact is created for the patient.
            _contact = _contact.Id != null ? ContactsProvider.UpdatePersonalContact(_contact, _patientId.Value) : ContactsProvider.CreatePersonalContact(_contact, _patientId.Value);
        }

        /// <summary>
        /// Copies care provider fields into _contact and saves it. NPI and DEA are null unless the
        /// selected type is the physician type, and IsPrimary is false for non-physician types, so
        /// those values are stored as well.
        /// </summary>
        private void SaveCareProvider()
        {
            _contact = _contact ?? new ContactNS();
            _contact.FirstName = FirstName;
            _contact.LastName = LastName;
            _contact.DisplayName = DisplayName;
            // ContactTypeId.Value throws if no type is selected; the mandatory contact type label
            // exists to prevent this.
            _contact.ContactTypeId = ContactTypeId.Value;
            _contact.NPI = NPI;
            _contact.DEA = DEA;
            _contact.Notes = Notes;
            _contact.Specialties = UpdateSpecialties(_contact.Specialties);
            _contact.ParentContacts = UpdateRelatedContacts(_contact.ParentContacts);
            _contact.PrimaryContactId = PrimaryCompanyId;
            _contact.Phones = UpdatePhones(_contact.Phones);
            _contact.Address = ctlAddress.ApplyEdit();
            _contact.Email = UpdateEmail(_contact.Email);
            _contact.IsPrimary = IsPrimary;

            // The patient id may be null here, so a care provider can be saved without a patient
            // link.
            _contact = _contact.Id != null ? ContactsProvider.UpdateCareProviderContact(_contact, _patientId) : ContactsProvider.CreateCareProviderContact(_contact, _patientId);
        }

        /// <summary>
        /// Returns the edited basic fields and address city and state without saving anything or
        /// changing _contact.
        /// </summary>
        public ContactBasicInfo SaveBasicInfo()
        {
            return new ContactBasicInfo // only one use case - editing Contacts Address, no need for cleaning
            {
                DisplayName = DisplayName,
                FirstName = FirstName,
                LastName = LastName,
                Email = Email,
                WorkPhone = WorkPhone,
                City = ctlAddress.City,
                State = ctlAddress.State,
                Fax = FaxPhone
            };
        }

        /// <summary>
        /// Saves a company. Its single name is split into first and last names, and its billing
        /// address is copied from the main address when the same-address box is checked.
        /// </summary>
        private void SaveCompany()
        {
            _contact = _contact ?? new ContactNS();
            _contact.DisplayName = DisplayName;
            // Example: "North Side Clinic" splits into three parts, giving FirstName "North" and
            // LastName "Side". A one-word name such as "Clinic" fills both with "Clinic".
            var nameParts = DisplayName.Split(' ');
            _contact.FirstName = nameParts.Length > 1 ? nameParts[0] : DisplayName;
            _contact.LastName = nameParts.Length > 1 ? nameParts[1] : DisplayName;
            _contact.ContactTypeId = ContactTypeId.Value;
            _contact.Notes = Notes;
            var address = ctlAddress.ApplyEdit();
            _contact.Address = address;
            // The billing control is re-initialised from ctlAddress just before ApplyEdit, so
            // edits made to the main address after the box was checked are carried over.
            if (IsBillingAddressTheSame)
            {
                ctlBillingAddress.Init(ContactAddressType.Billing, ctlAddress, _contact?.BillingAddress);
            }

            var billingAddress = ctlBillingAddress.ApplyEdit();
            _contact.BillingAddress = billingAddress;
            _contact.Email = UpdateEmail(_contact.Email);
            _contact.Phones = UpdatePhones(_contact.Phones);
            _contact = _contact.Id != null ? ContactsProvider.UpdateCompanyContact(_contact) : ContactsProvider.CreateCompanyContact(_contact, _patientId);
        }

        /// <summary>
        /// Switches every editable control between read-only and editable. Labels and visibility
        /// are not changed.
        /// </summary>
        public void SetReadOnly(bool readOnly)
        {
            txtFirstName.ReadOnly = readOnly;
            txtLastName.ReadOnly = readOnly;
            txtDisplayName.ReadOnly = readOnly;
            cboContactType.ReadOnly = readOnly;
            cboDuties.ReadOnly = readOnly;
            cboSpecialties.ReadOnly = readOnly;
            chkPrimaryContact.ReadOnly = readOnly;
            cboRelationship.ReadOnly = readOnly;
            txtNPI.ReadOnly = readOnly;
            txtDEA.ReadOnly = readOnly;
            txtNotes.ReadOnly = readOnly;
            cboCompanies.ReadOnly = readOnly;
            cboPrimaryCompany.ReadOnly = readOnly;
            ctlAddress.ReadOnly = readOnly;
            chkSameBillingAddress.ReadOnly = readOnly;
            ctlBillingAddress.ReadOnly = readOnly;
            edtMobilePhone.ReadOnly = readOnly;
            edtHomePhone.ReadOnly = readOnly;
            edtWorkPhone.ReadOnly = readOnly;
            edtWorkPhoneExt.ReadOnly = readOnly;
            edtFaxPhone.ReadOnly = readOnly;
            cboPrimaryPhone.ReadOnly = readOnly;
            txtEmail.ReadOnly = readOnly;
        }

        #endregion

        #region Properties
        /// <summary>
        /// After Save this is the object returned by ContactsProvider, so it includes any id
        /// assigned by the server.
        /// </summary>
        public ContactNS Contact => _contact;

        /// <summary>
        /// The setter clears _firstNameChanged after assigning, so text set in code does not make
        /// the Leave handler rebuild the display name.
        /// </summary>
        public string FirstName
        {
            get => txtFirstName.Text;
            set
            {
                txtFirstName.Text = value;
                // This runs after the TextChanged handler, which has just set the flag to true.
                _firstNameChanged = false;
            }
        }

        public string LastName
        {
            get => txtLastName.Text;
            set
            {
                txtLastName.Text = value;
                _lastNameChanged = false;
            }
        }

        /// <summary>
        /// Assigning also clears _displayNameChanged, so the assigned text counts as the default
        /// that the name boxes may overwrite later.
        /// </summary>
        public string DisplayName
        {
            get => txtDisplayName.Text;
            set
            {
                txtDisplayName.Text = value;
                _displayNameChanged = false;
            }
        }

        /// <summary>
        /// Returns null unless the selected contact type is the physician type, so text left in a
        /// hidden NPI box is neither saved nor compared.
        /// </summary>
        public string NPI
        {
            get => PhysicianContactTypeId == null || PhysicianContactTypeId != ContactTypeId ? null : txtNPI.Text;
            set => txtNPI.Text = value;
        }

        public string DEA
        {
            get => PhysicianContactTypeId == null || PhysicianContactTypeId != ContactTypeId ? null : txtDEA.Text;
            set => txtDEA.Text = value;
        }

        /// <summary>
        /// The "--None--" item has no value, so it reads back as null; blank text assigned to the
        /// setter also selects nothing.
        /// </summary>
        public string Relationship
        {
            get => cboRelationship.SelectedValue as string;
            set => cboRelationship.SelectedValue = string.IsNullOrWhiteSpace(value) ? null : value;
        }

        /// <summary>
        /// Contact type items store the type id in Tag and the name as value, so the id is read
        /// from the selected item's Tag.
        /// </summary>
        public Guid? ContactTypeId => cboContactType.SelectedItem?.Tag as Guid?;

        /// <summary>
        /// Selection is by name, because the items use the type name as their value.
        /// </summary>
        public string ContactType
        {
            get => cboContactType.SelectedValue as string;
            set => cboContactType.SelectedValue = string.IsNullOrWhiteSpace(value) ? null : value;
        }

        /// <summary>
        /// Compares the selected type id with the cached physician id; both sides are nullable.
        /// </summary>
        public bool IsPhysician => ContactTypeId == PhysicianContactTypeId;

        /// <summary>
        /// The check box value counts only in personal modes or when the selected type is the
        /// physician type; in every other case the getter returns false.
        /// </summary>
        public bool IsPrimary
        {
            get => _dialogMode == ContactDialogMode.AddPersonalContact ||
                   _dialogMode == ContactDialogMode.ViewEditPersonalContact ||
                   PhysicianContactTypeId != null && PhysicianContactTypeId == ContactTypeId
                ? chkPrimaryContact.Checked : false;
            set => chkPrimaryContact.Checked = value;
        }

        public ContactDialogMode DialogMode => _dialogMode;

        /// <summary>
        /// Checked duty items carry the duty id as their value, set in BindDutiesControl.
        /// </summary>
        public IEnumerable<Guid> Duties => cboDuties.CheckedItems.Select(x => (Guid)x.Value);

        public IEnumerable<string> DutyNames => cboDuties.CheckedItems.Select(x => x.Text);

        public IEnumerable<Guid> Specialties => cboSpecialties.CheckedItems.Select(x => (Guid)x.Value);

        /// <summary>
        /// Each company item keeps its ContactInfoNS in Tag, set in BindCompaniesControl.
        /// </summary>
        public IEnumerable<ContactInfoNS> Companies => cboCompanies.CheckedItems.Select(x => (ContactInfoNS)x.Tag);

        /// <summary>
        /// Primary company items use the company id as their value.
        /// </summary>
        public Guid? PrimaryCompanyId
        {
            get => cboPrimaryCompany.SelectedValue as Guid?;
            set => cboPrimaryCompany.SelectedValue = value;
        }

        public ContactInfoNS PrimaryCompany => cboPrimaryCompany.SelectedItem?.Tag as ContactInfoNS;
        
        public string Notes
        {
            get => txtNotes.Text;
            set => txtNotes.Text = value;
        }

        /// <summary>
        /// The four phone properties read and write the masked box's Value, not its displayed text
        /// with the mask characters.
        /// </summary>
        public string MobilePhone
        {
            get => (string)edtMobilePhone.Value;
            set => edtMobilePhone.Value = value;
        }

        public string HomePhone
        {
            get => (string)edtHomePhone.Value;
            set => edtHomePhone.Value = value;
        }

        public string FaxPhone
        {
            get => (string)edtFaxPhone.Value;
            set => edtFaxPhone.Value = value;
        }

        public string WorkPhone
        {
            get => (string)edtWorkPhone.Value;
            set => edtWorkPhone.Value = value;
        }

        public string WorkPhoneExt
        {
            get => (string)edtWorkPhoneExt.Value;
            set => edtWorkPhoneExt.Value = value;
        }

        public string Email
        {
            get => txtEmail.Text;
            set => txtEmail.Text = value;
        }

        /// <summary>
        /// True when more than one of mobile, home and work is non-blank; fax is not counted.
        /// Example: mobile and work filled gives 1 + 0 + 1 = 2, which is more than 1, so the user's
        /// choice from cboPrimaryPhone decides the primary phone.
        /// </summary>
        public bool IsPrimaryPhoneAccessible =>
            (string.IsNullOrWhiteSpace(MobilePhone) ? 0 : 1) +
            (string.IsNullOrWhiteSpace(HomePhone) ? 0 : 1) +
            (string.IsNullOrWhiteSpace(WorkPhone) ? 0 : 1) > 1;

        /// <summary>
        /// Null when nothing is selected or the drop-down is empty.
        /// </summary>
        public ContactPhoneType? PrimaryPhoneType => cboPrimaryPhone.SelectedValue as ContactPhoneType?;

        /// <summary>
        /// A new dictionary of display values is built on each access. The keys come from enum
        /// member names, such as "Home Phone"; duty names are joined with ", ".
        /// </summary>
        public IDictionary<string, string> PropertyValues =>
            new Dictionary<string, string>
            {
                { "Duties", string.Join(", ", DutyNames) },
                { $"{ContactPhoneType.Home} Phone", HomePhone },
                { $"{ContactPhoneType.Mobile} Phone", MobilePhone },
                { $"{ContactPhoneType.Work} Phone", WorkPhone },
                { $"{ContactPhoneType.Fax} Phone", FaxPhone }
            };
        #endregion

        #region Event Handlers

        /// <summary>
        /// Company modes have no primary phone selector. In other modes the drop-down is rebuilt
        /// and the current choice is kept where possible.
        /// </summary>
        private void Phone_TextChanged(object sender, EventArgs e)
        {
            if (_dialogMode == ContactDialogMode.ViewEditCompany
                || _dialogMode == ContactDialogMode.AddCompany) { return; }
            UpdatePrimaryPhoneControls(PrimaryPhoneType);
        }

        /// <summary>
        /// Lists the mobile, home and work numbers that pass IsValidPhoneNumber. The primary phone
        /// drop-down is shown and made mandatory only when there is more than one, and
        /// primaryPhoneType is preselected.
        /// </summary>
        private void UpdatePrimaryPhoneControls(ContactPhoneType? primaryPhoneType = null)
        {
            var allowedPhoneTypes = new List<Enum>();

            if (!string.IsNullOrWhiteSpace(MobilePhone) && IsValidPhoneNumber(MobilePhone))
            {
                allowedPhoneTypes.Add(ContactPhoneType.Mobile);
            }

            if (!string.IsNullOrWhiteSpace(HomePhone) && IsValidPhoneNumber(HomePhone))
            {
                allowedPhoneTypes.Add(ContactPhoneType.Home);
            }

            if (!string.IsNullOrWhiteSpace(WorkPhone) && IsValidPhoneNumber(WorkPhone))
            {
                allowedPhoneTypes.Add(ContactPhoneType.Work);
            }

            // With one valid number or none, there is nothing to choose, so the selector is
            // hidden.
            lblPrimaryPhone.Visible = cboPrimaryPhone.Visible = allowedPhoneTypes.Count > 1;
            lblPrimaryPhone.RelatedControl = allowedPhoneTypes.Count > 1 ? cboPrimaryPhone : null;
            // When no type is given, (ContactPhoneType)(-1) is passed as the value to select.
            cboPrimaryPhone.BindEnum<ContactPhoneType>(allowedPhoneTypes, primaryPhoneType ?? (ContactPhoneType)(-1));
        }

        /// <summary>
        /// Clears the phone boxes and fills them from the stored phones, then rebuilds the primary
        /// selector with the stored primary type. A null list leaves everything blank.
        /// </summary>
        private void BindPhoneControls(IEnumerable<ContactPhone> phones = null)
        {
            ClearPhones();
            if (phones == null)
            {
                return;
            }

            // Read before filling the boxes: each assignment raises Phone_TextChanged, which
            // rebuilds the drop-down with whatever is selected at that moment.
            var primaryPhoneType = phones.FirstOrDefault(p => p.IsPrimary)?.PhoneType;
            phones.ForEach(p =>
            {
                switch (p.PhoneType)
                {
                    case ContactPhoneType.Mobile:
                        MobilePhone = p.Phone;
                        break;
                    case ContactPhoneType.Work:
                        WorkPhone = p.Phone;
                        WorkPhoneExt = p.Extension;
                        break;
                    case ContactPhoneType.Home:
                        HomePhone = p.Phone;
                        break;
                    case ContactPhoneType.Fax:
                        FaxPhone = p.Phone;
                        break;
                }
            });

            // The final rebuild restores the stored primary type once all boxes are filled.
            UpdatePrimaryPhoneControls(primaryPhoneType);
        }

        /// <summary>
        /// Refills the duties list from DataCache and checks the contact's non-deleted duties. The
        /// refresh handler is detached while items are added.
        /// </summary>
        private void BindDutiesControl(IEnumerable<ContactReferenceDuty> currentDuties = null)
        {
            // Removing a handler that is not attached has no effect, so detaching before adding
            // keeps at most one subscription.
            cboDuties.ItemCheckedChanged -= CheckedDropDownList_ItemCheckedChanged;
            cboDuties.Items.Clear();
            var currentDutyIds = currentDuties?.Where(x => !x.IsDeleted).Select(x => x.ContactDutyId);

            var dutiesList = Util.DataCache.GetContactDuties();
            // Duties no longer in DataCache are not shown, so they read as unchecked.
            cboDuties.Items.AddRange(dutiesList.Select(x => new RadCheckedListDataItem(x.Name) { Value = x.Id, Checked = currentDutyIds?.Contains(x.Id) == true }));
            cboDuties.SelectedIndex = 0;
            cboDuties.ItemCheckedChanged += CheckedDropDownList_ItemCheckedChanged;
        }

        /// <summary>
        /// Loads active companies plus any inactive company the contact is already linked to, and
        /// labels duplicates and inactive ones. It then forces one run of the checked-change
        /// handler to set up the primary company controls.
        /// </summary>
        private void BindCompaniesControl(IEnumerable<ContactContact> currentCompanies)
        {
            cboCompanies.ItemCheckedChanged -= CboCompanies_ItemCheckedChanged;
            cboCompanies.Items.Clear();
            // Counts how often each base label has been seen, so later duplicates get a number
            // suffix.
            var duplicateNames = new System.Collections.Concurrent.ConcurrentDictionary<string, int>();
            var currentCompanyIds = currentCompanies?.Where(x => !x.IsDeleted).Select(x => x.ParentContactId);
            // Inactive companies stay in the list only when already linked, so an existing link
            // can still be seen and removed.
            var companies = Util.DataCache.GetOrganizationCompanies().Where(x => x.IsActive ||
                currentCompanyIds?.Contains(x.Id) == true);
            var listItems = companies?.Select(x =>
            {
                var itemText = $"{x.DisplayName} ({x.ContactType})";
                int count;
                if (!duplicateNames.ContainsKey(itemText))
                    duplicateNames[itemText] = count = 1;
                else
                    duplicateNames[itemText] = count = duplicateNames[itemText] + 1;

                // Example: two companies labelled "Lab (Clinic)" become "Lab (Clinic)" and "Lab
                // (Clinic) #2", and an inactive one also gets " INACTIVE".
                return new RadCheckedListDataItem($"{itemText}{(count > 1 ? $" #{count}" : string.Empty)}{(!x.IsActive ? " INACTIVE" : string.Empty)}")
                { Value = x.Id, Checked = currentCompanyIds?.Contains(x.Id) == true, Tag = x };
            })
                .ToList();

            cboCompanies.Items.AddRange(listItems);

            cboCompanies.ItemCheckedChanged += CboCompanies_ItemCheckedChanged;

            // Called directly with null arguments so the visibility and the primary company list
            // match the initial checks.
            CboCompanies_ItemCheckedChanged(null, null); // First call forced
        }

        /// <summary>
        /// Parent is used without a null check, so this assumes the control is hosted in a
        /// container when a check changes.
        /// </summary>
        private void CheckedDropDownList_ItemCheckedChanged(object sender, EventArgs e)
        {
            Parent.Refresh();
        }

        /// <summary>
        /// The primary company choice appears only when more than one company is checked. The
        /// company info label appears when at least one is checked. The primary list is then
        /// rebuilt from the checked companies.
        /// </summary>
        private void CboCompanies_ItemCheckedChanged(object sender, EventArgs e)
        {
            lblPrimaryCompany.Visible = cboPrimaryCompany.Visible = Companies.Count() > 1;
            lblCompanyInfo.Visible = txtCompanyInfo.Visible = Companies.Any();

            BindPrimaryCompanyControl();

            Parent.Refresh();
        }

        /// <summary>
        /// Rebuilds the primary company drop-down from the checked companies, sorted by display
        /// name, and keeps the previous choice if it is still checked; otherwise it selects the
        /// first item.
        /// </summary>
        private void BindPrimaryCompanyControl()
        {
            // Read before the items are cleared, since clearing loses the selection.
            var companyId = PrimaryCompanyId; // save PrimaryCompanyId

            cboPrimaryCompany.SelectedValueChanged -= CboPrimaryCompany_SelectedValueChanged; // Unsubscribe before filling controls
            cboPrimaryCompany.Items.Clear();
            var rbd = Companies.OrderBy(x => x.DisplayName).Select(x => new RadListDataItem(x.DisplayName, x.Id) { Tag = x }); // Sorted by Display Name
            cboPrimaryCompany.Items.AddRange(rbd);

            cboPrimaryCompany.SelectedValueChanged += CboPrimaryCompany_SelectedValueChanged; // Subscribe after filling controls
            // Reattaching the handler before selecting means the info text below the list is
            // updated for the restored or first company.
            cboPrimaryCompany.SelectedValue = companyId ?? null;
            if (cboPrimaryCompany.SelectedValue == null)
            {
                cboPrimaryCompany.SelectedIndex = 0;
            }

            // Raised directly, because the primary company may change here without the user
            // touching the drop-down.
            PropertyChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Shows the primary company's address and phone on two lines and repeats them in a
        /// tooltip, since the label may be too narrow.
        /// </summary>
        private void CboPrimaryCompany_SelectedValueChanged(object sender, EventArgs e)
        {
            txtCompanyInfo.Text = PrimaryCompany == null ? string.Empty : $"{PrimaryCompany.FullAddress}{Environment.NewLine}{PrimaryCompany.Phone}";
            ttInfo.SetToolTip(txtCompanyInfo, txtCompanyInfo.Text);
        }

        private void BindContactTypeForCareProvider()
        {
            BindContactTypeByCategory(Util.DataCache.GetCareProviderCategoryId());
        }

        private void BindContactTypeForCompany()
        {
            BindContactTypeByCategory(Util.DataCache.GetCompanyCategoryId());
        }

        /// <summary>
        /// Fills the contact type list with a "--Select--" placeholder and the category's types
        /// sorted by name, and selects the placeholder. The change handler is detached while
        /// filling, so specialties are not reloaded.
        /// </summary>
        private void BindContactTypeByCategory(Guid? categoryId)
        {
            cboContactType.SelectedValueChanged -= CboContactType_SelectedValueChanged; // Unsubscribe before filling controls
            cboContactType.Items.Clear();
            var contactTypes = Util.DataCache.GetContactTypes();
            // The placeholder has no Tag, so while it is selected ContactTypeId is null.
            cboContactType.Items.Add(new RadListDataItem("--Select--"));
            cboContactType.Items.AddRange(
                contactTypes
                    .Where(ct => ct.ContactCategoryId == categoryId)
                    .OrderBy(x => x.Name)
                    .Select(x => new RadListDataItem(x.Name, x.Name) { Tag = x.Id }));
            cboContactType.SelectedIndex = 0;
            cboContactType.SelectedValueChanged += CboContactType_SelectedValueChanged; // Subscribe after filling controls
        }

        /// <summary>
        /// A new type shows or hides NPI/DEA and the PCP box, and reloads specialties for that type
        /// with none checked.
        /// </summary>
        private void CboContactType_SelectedValueChanged(object sender, EventArgs e)
        {
            var contactTypeId = cboContactType.SelectedItem?.Tag as Guid?;

            UpdateVisibilityPhysicianFields(contactTypeId);

            BindSpecialtiesByContactType(contactTypeId, currentSpecialties: null);
        }

        /// <summary>
        /// Used for the offline physician view, where there is no type list to decide from.
        /// </summary>
        private void UpdateVisibilityPhysicianFieldsForOffline()
        {
            lblNPI.Visible = txtNPI.Visible = lblDEA.Visible = txtDEA.Visible = true;
            chkPrimaryContact.Visible = false;
        }

        /// <summary>
        /// NPI, DEA and the PCP box follow the given type. PCP also needs a patient, because it is
        /// a per-patient flag.
        /// </summary>
        private void UpdateVisibilityPhysicianFields(Guid? contactTypeId)
        {
            var isPhysician = PhysicianContactTypeId != null && contactTypeId != null &&
                              PhysicianContactTypeId == contactTypeId;

            lblNPI.Visible = txtNPI.Visible = lblDEA.Visible = txtDEA.Visible = isPhysician;
            chkPrimaryContact.Visible = isPhysician && _patientId != null;
        }


        /// <summary>
        /// Refills the specialties for a type, checking the non-deleted current ones. For a null or
        /// empty type id the list is left empty.
        /// </summary>
        private void BindSpecialtiesByContactType(Guid? contactTypeId, IEnumerable<ContactSpecialty> currentSpecialties)
        {
            cboSpecialties.ItemCheckedChanged -= CheckedDropDownList_ItemCheckedChanged;
            cboSpecialties.Items.Clear();
            // This early return also leaves the refresh handler detached until a later call binds
            // a real type.
            if (contactTypeId == null || contactTypeId == Guid.Empty)
                return;
            var specialties = Util.DataCache.GetSpecialties()?.Where(s => s.ContactTypeId == contactTypeId);
            var currentSpecialtyIds = currentSpecialties?.Where(x => !x.IsDeleted).Select(x => x.SpecialtyId);
            cboSpecialties.Items.AddRange(specialties.Select(x => new RadCheckedListDataItem(x.Name) { Value = x.Id, Checked = currentSpecialtyIds?.Contains(x.Id) == true }));
            cboSpecialties.ItemCheckedChanged += CheckedDropDownList_ItemCheckedChanged;
        }

        #endregion

        #region Binding value to controls from objects and back
        /// <summary>
        /// Merges the mode's phone boxes into the given list, or a new one when null. Filled types
        /// update the existing entry or add a new one, and emptied types are marked IsDeleted
        /// instead of being removed, then the primary flag is recomputed. Example: the list has
        /// Mobile; the user clears mobile and enters home, so Mobile is marked deleted and a new
        /// Home entry is added.
        /// </summary>
        private IList<ContactPhone> UpdatePhones(IList<ContactPhone> phones)
        {
            phones = phones ?? new List<ContactPhone>();
            // This query runs again on each Contains call, so it reflects entries added earlier in
            // the loop. Each type appears once in updatedPhones, so the results do not change.
            var typesToDelete = phones.Select(x => x.PhoneType).Distinct();
            Dictionary<ContactPhoneType, Tuple<string, string>> updatedPhones = new Dictionary<ContactPhoneType, Tuple<string, string>>();

            switch (_dialogMode)
            {
                case ContactDialogMode.AddCareProvider:
                case ContactDialogMode.ViewEditCareProvider:
                case ContactDialogMode.AddPhysician:
                case ContactDialogMode.ViewEditPhysician:
                    updatedPhones.Add(ContactPhoneType.Work, new Tuple<string, string>(WorkPhone, WorkPhoneExt));
                    updatedPhones.Add(ContactPhoneType.Mobile, new Tuple<string, string>(MobilePhone, string.Empty));
                    updatedPhones.Add(ContactPhoneType.Fax, new Tuple<string, string>(FaxPhone, string.Empty));
                    break;
                case ContactDialogMode.AddPersonalContact:
                case ContactDialogMode.ViewEditPersonalContact:
                    updatedPhones.Add(ContactPhoneType.Mobile, new Tuple<string, string>(MobilePhone, string.Empty));
                    updatedPhones.Add(ContactPhoneType.Home, new Tuple<string, string>(HomePhone, string.Empty));
                    updatedPhones.Add(ContactPhoneType.Work, new Tuple<string, string>(WorkPhone, WorkPhoneExt));
                    break;
                case ContactDialogMode.AddCompany:
                case ContactDialogMode.ViewEditCompany:
                    updatedPhones.Add(ContactPhoneType.Work, new Tuple<string, string>(WorkPhone, WorkPhoneExt));
                    updatedPhones.Add(ContactPhoneType.Fax, new Tuple<string, string>(FaxPhone, string.Empty));
                    break;
            }

            // Only the phone types the mode shows are touched; other entries in the list are left
            // as they are.
            foreach (var pair in updatedPhones)
            {
                var phoneType = pair.Key;
                var phoneStr = pair.Value.Item1;
                var extension = pair.Value.Item2;
                // A work extension without a number still creates or keeps a Work entry.
                if (!string.IsNullOrWhiteSpace(phoneStr) || !string.IsNullOrWhiteSpace(extension))
                {
                    ContactPhone phone;
                    if (!typesToDelete.Contains(phoneType))
                    {
                        phone = new ContactPhone { PhoneType = phoneType };
                        phones.Add(phone);
                    }
                    else
                    {
                        phone = phones.First(x => x.PhoneType == phoneType);
                    }

                    phone.Phone = phoneStr;
                    phone.Extension = extension;
                }
                else if (string.IsNullOrWhiteSpace(phoneStr) && typesToDelete.Contains(phoneType))
                {
                    // A blank number with a blank extension marks every stored entry of that type
                    // as deleted.
                    phones
                        .Where(x => x.PhoneType == phoneType)
                        .ForEach(x => x.IsDeleted = true);
                }
            }

            // The primary flag is recomputed on the merged list, so a deleted entry cannot remain
            // primary.
            SetPrimaryPhone(phones);
            return phones;
        }

        /// <summary>
        /// Clears all primary flags and then marks one non-deleted phone as primary, which is also
        /// returned. When more than one of mobile, home and work is filled, the selected primary
        /// type is used; otherwise the phone with the lowest ContactPhoneType value is chosen. An
        /// empty list returns null.
        /// </summary>
        private ContactPhone SetPrimaryPhone(IEnumerable<ContactPhone> phones)
        {
            if (phones == null || !phones.Any())
            {
                return null;
            }

            // Every flag is reset first, so at most one phone ends up primary.
            phones.ForEach(x => x.IsPrimary = false);
            // If the selected type is not in the list, or nothing is selected, no phone is marked
            // primary in the first case.
            var primaryPhone = IsPrimaryPhoneAccessible
                ? phones
                    .Where(x => !x.IsDeleted && x.PhoneType == PrimaryPhoneType)
                    .OrderBy(x => x.PhoneType)
                    .FirstOrDefault()
                : phones
                    .Where(x => !x.IsDeleted)
                    .OrderBy(x => x.PhoneType)
                    .FirstOrDefault();

            if (primaryPhone != null)
            {
                primaryPhone.IsPrimary = true;
            }

            return primaryPhone;
        }

        /// <summary>
        /// Creates an email entry when none exists, using the Personal type in personal modes and
        /// Work otherwise. It always marks the entry primary and stores the current text, even when
        /// blank.
        /// </summary>
        private ContactEmail UpdateEmail(ContactEmail currentEmail)
        {
            currentEmail = currentEmail ?? new ContactEmail
            {
                EmailType = _dialogMode == ContactDialogMode.AddPersonalContact ||
                            _dialogMode == ContactDialogMode.ViewEditPersonalContact
                    ? ContactEmailType.Personal
                    : ContactEmailType.Work
            };
            currentEmail.IsPrimary = true;
            currentEmail.EmailAddress = Email;
            return currentEmail;
        }

        /// <summary>
        /// Turns the checked duties into the contact's duty list. Entries not checked are marked
        /// deleted, entries checked again are reactivated, and new ids are added. Example: stored
        /// {A, B} with {B, C} checked gives A deleted, B kept and C added.
        /// </summary>
        private IList<ContactReferenceDuty> UpdateDuties(IList<ContactReferenceDuty> currentDuties)
        {
            currentDuties = currentDuties ?? new List<ContactReferenceDuty>();

            var selectedDuties = Duties;
            // The assignment also sets IsDeleted to false, so a duty that was deleted earlier and
            // is checked again becomes active.
            currentDuties.ForEach(x =>
            {
                x.IsDeleted = !selectedDuties.Contains(x.ContactDutyId);
            });

            var currentDutyIds = currentDuties.Where(x => !x.IsDeleted).Select(x => x.ContactDutyId);
            // currentDutyIds is re-evaluated on each call, so ids added in this loop are seen and
            // not added twice.
            selectedDuties.ForEach(id =>
            {
                if (!currentDutyIds.Contains(id))
                {
                    var duty = new ContactReferenceDuty { ContactDutyId = id };
                    currentDuties.Add(duty);
                }
            });
            return currentDuties;
        }

        /// <summary>
        /// Applies the same soft-delete merge as UpdateDuties to the checked specialties.
        /// </summary>
        private IList<ContactSpecialty> UpdateSpecialties(IList<ContactSpecialty> currentSpecialties)
        {
            currentSpecialties = currentSpecialties ?? new List<ContactSpecialty>();

            var selectedSpecialties = Specialties;
            currentSpecialties.ForEach(x =>
            {
                x.IsDeleted = !selectedSpecialties.Contains(x.SpecialtyId);
            });

            var currentSpecialtyIds = currentSpecialties.Where(x => !x.IsDeleted).Select(x => x.SpecialtyId);
            selectedSpecialties.ForEach(id =>
            {
                if (!currentSpecialtyIds.Contains(id))
                {
                    var specialty = new ContactSpecialty { SpecialtyId = id };
                    currentSpecialties.Add(specialty);
                }
            });
            return currentSpecialties;
        }

        /// <summary>
        /// Applies the same soft-delete merge to the links to the checked companies, keyed by
        /// ParentContactId.
        /// </summary>
        private IList<ContactContact> UpdateRelatedContacts(IList<ContactContact> currentContacts)
        {
            currentContacts = currentContacts ?? new List<ContactContact>();

            var companies = Companies;
            var selectedCompanies = companies.Select(x => x.Id);
            currentContacts.ForEach(x =>
            {
                x.IsDeleted = !selectedCompanies.Contains(x.ParentContactId);
            });

            var currentCompanyIds = currentContacts.Where(x => !x.IsDeleted).Select(x => x.ParentContactId);
            selectedCompanies.ForEach(id =>
            {
                if (!currentCompanyIds.Contains(id))
                {
                    var relatedContact = new ContactContact { ParentContactId = id };
                    currentContacts.Add(relatedContact);
                }
            });
            return currentContacts;
        }

        /// <summary>
        /// Fills the relationship list sorted by name, after a "--None--" item without a value, and
        /// selects that item, so Relationship starts as null.
        /// </summary>
        private void BindRelationshipControl()
        {
            cboRelationship.Items.Clear();
            var items = Util.DataCache.GetContactRelationships();
            cboRelationship.Items.Add(new RadListDataItem("--None--"));
            cboRelationship.Items.AddRange(items.OrderBy(r => r.Name).Select(x => new RadListDataItem(x.Name, x.Name)));
            cboRelationship.SelectedIndex = 0;
        }
        #endregion

        #region Company Address Control Region
        /// <summary>
        /// Read by SaveCompany to decide whether the billing address is copied from the main
        /// address.
        /// </summary>
        private bool IsBillingAddressTheSame => chkSameBillingAddress.Checked;

        /// <summary>
        /// The sender's state decides; a sender that is not a RadCheckBox counts as unchecked. The
        /// parent is refreshed after the billing controls are shown or hidden.
        /// </summary>
        private void ChkSameBillingAddress_CheckStateChanged(object sender, EventArgs e)
        {
            var isBillingAddressTheSame = (sender as RadCheckBox)?.Checked ?? false;
            UpdateBillingAddress(isBillingAddressTheSame);
            Parent.Refresh();
        }

        /// <summary>
        /// Hides the billing address controls when it matches the main address and initialises the
        /// billing control against ctlAddress. Otherwise the billing control is shown with the
        /// stored billing address.
        /// </summary>
        private void UpdateBillingAddress(bool isBillingAddressTheSame)
        {
            lblBillingAddress.Visible = ctlBillingAddress.Visible = !isBillingAddressTheSame;
            if (isBillingAddressTheSame)
            {
                ctlBillingAddress.Init(ContactAddressType.Billing, ctlAddress, _contact?.BillingAddress);
            }
            else
            {
                ctlBillingAddress.Init(ContactAddressType.Billing, _contact?.BillingAddress);
            }
        }
        #endregion

        #region Private Click on Check Box for Primary Contact
        /// <summary>
        /// Shows a warning when the primary box is checked for a contact other than the patient's
        /// current primary contact. The text differs between personal and care provider modes, and
        /// other modes show no warning; unchecking clears and hides it.
        /// </summary>
        private void ChkPrimaryContact_CheckStateChanged(object sender, EventArgs e)
        {
            var message = string.Empty;
            var isVisible = false;

            // The IsPrimary getter is used here instead of the box itself, so in care provider
            // modes the warning appears only for the physician type.
            if (IsPrimary && _primaryContactInfo != null && _primaryContactInfo.Id != _contact?.Id)
            {
                var displayName = string.IsNullOrWhiteSpace(DisplayName) ? "<Display Name>" : DisplayName;
                if (_dialogMode == ContactDialogMode.AddPersonalContact || _dialogMode == ContactDialogMode.ViewEditPersonalContact)
                {
                    message = $"When you click Save, '{displayName}' will become the Primary Contact.";
                    isVisible = true;
                }
                else if (_dialogMode == ContactDialogMode.AddCareProvider || _dialogMode == ContactDialogMode.ViewEditCareProvider)
                {
                    message = $"'{_primaryContactInfo?.DisplayName}' is currently the PCP. When you click 'Save', '{displayName}' becomes the PCP.";
                    isVisible = true;
                }
            }

            lblPrimaryWarning.Visible = isVisible;
            lblPrimaryWarning.Text = message;
        }
        #endregion
    }
}
