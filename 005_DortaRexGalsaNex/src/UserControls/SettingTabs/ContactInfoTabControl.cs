/*
 * Settings tab that copies an AssistedLivingCenter's name, address, phone, timezone, facility
 * type, primary contacts, daily-report options and partner software into controls, and copies them
 * back. LoadSettings fills the controls from the object it is given, and SaveSettings writes them
 * back onto an object without persisting it. The one exception is primary contacts:
 * SaveContactsInfo fetches the center again by ControlsCommon.ALC.OrganizationId and saves the
 * contact list straight away. ValidEmail checks the typed addresses and warns the user, but it is
 * a separate call from SaveSettings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Controls.Util;
using DataCache = DortaRex.GalsaNex.Controls.Util.DataCache;

namespace DortaRex.GalsaNex.UserControls.SettingTabs
{
    public partial class ContactInfoTabControl : BaseControl
    {
        public ContactInfoTabControl()
        {
            InitializeComponent();
            // The reports picker gets its option provider before any LoadSettings call sets
            // SelectedObjects on it.
            ctlReportsForDailyManagement.SetProvider(new ReportsUsedForDailyManagement());
            // Fills the facility-type binding source here, so cboFacilityType already has items
            // when LoadSettings selects one.
            InitContactInfo();
        }

        public bool ValidEmail()
        {
            Func<string, string, bool> checkField = (email, fieldName) =>
            {
                if (!DataValidators.BasicEMailsValidation(email.Replace(",", ";").Replace(" ", ""), DataValidators.EmailPattern))
                {
                    MessageBoxOK.ShowMessageBox("Error", $"Field {fieldName} requires a valid E-Mail address.", ParentForm, System.Windows.Forms.MessageBoxIcon.Warning);
                    return false;
                }
                return true;
            };

            if (!checkField(mcbPrimaryContacts.ManuallyEnteredValues, "Primary Contacts"))
                return false;

            // The daily report address is checked only when the checkbox is ticked, because
            // SaveSettings stores an empty address otherwise.
            if (cbSendDailyReportToEmail.Checked && !checkField(txtDailyReportEmailAddress.Text, "Send Daily Management Summary report to email"))
                return false;
            return true;
        }

        public void LoadSettings(AssistedLivingCenter alc)
        {
            // The partner software label and dropdown are shown only to users with the
            // SetupCorporation right.
            cboPartnerSoftware.Visible = lblPartnerSoftware.Visible =
                Objects.Business.Security.UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.SetupCorporation);

            tbFacilityName.Text = alc.Name;
            tbAddress1.Text = alc.Address1;
            tbFacilityName.Text = alc.Name;
            tbAddress2.Text = alc.Address2;
            tbCity.Text = alc.City;
            tbState.Text = alc.State;
            tbZipCode.Text = alc.ZipCode;
            tbPhone.Text = alc.PhoneNumber;
            cboTimeZone.SelectedCode = alc.TimezoneCode;
            cboTimeZone.SelectedCode = alc.TimezoneCode;
            cboFacilityType.SelectedItem = alc.FacilityType;

            // For a facility under a corporate organization (an id that is non-null and non-zero),
            // pharmacy users without SetupCorporation get a disabled contacts group. SaveSettings
            // then leaves the contacts and ContactEmail untouched.
            if (alc.CorporateOrganizationId != null && alc.CorporateOrganizationId != 0 &&
                Objects.Business.Security.UserIdentity.LoggedInUser.IsPharmacyUser &&
                !Objects.Business.Security.UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.SetupCorporation))
                gbFacilityContacts.Enabled = false;
            else
            {
                List<UserRoleDetails> users = GenerateContactsList(alc);

                LoadContactsInfo(alc, OrganizationContactType.PrimaryContact, mcbPrimaryContacts, users);
                // Null becomes "", so the Replace calls in ValidEmail and SaveSettings always have
                // a string to work on.
                mcbPrimaryContacts.ManuallyEnteredValues = alc.ContactEmail ?? "";

                gbFacilityContacts.Enabled = true;
            }
            // Sets the checkbox state and the textbox's enabled state from the same flag. The
            // CheckedChanged handler keeps the two in step afterwards.
            cbSendDailyReportToEmail.Checked = txtDailyReportEmailAddress.Enabled = alc.SendDailyReportEmail;
            txtDailyReportEmailAddress.Text = alc.DailyReportEmailAddress;
            ctlReportsForDailyManagement.SelectedObjects = alc.ReportsForDailyManagement;

            LoadPartnerSoftware(alc);
        }

        public void SaveSettings(AssistedLivingCenter _alc)
        {
            _alc.Name = tbFacilityName.Text;
            _alc.Address1 = tbAddress1.Text;
            _alc.Address2 = tbAddress2.Text;
            _alc.City = tbCity.Text;
            _alc.State = tbState.Text;
            _alc.ZipCode = tbZipCode.Text;
            _alc.PhoneNumber = tbPhone.Text;
            _alc.TimezoneCode = cboTimeZone.SelectedCode;

            // The type test skips the assignment when nothing usable is selected, which keeps the
            // center's existing facility type.
            if (cboFacilityType.SelectedItem is FacilityType)
            {
                _alc.FacilityType = (FacilityType)cboFacilityType.SelectedItem;
            }
            if (gbFacilityContacts.Enabled)
            {
                SaveContactsInfo(OrganizationContactType.PrimaryContact, mcbPrimaryContacts);
                // Stored with the same comma-to-semicolon and space stripping that ValidEmail
                // checked.
                _alc.ContactEmail = mcbPrimaryContacts.ManuallyEnteredValues.Replace(",", ";").Replace(" ", "");
            }

            _alc.DailyReportEmailAddress = cbSendDailyReportToEmail.Checked ? txtDailyReportEmailAddress.Text : "";
            _alc.ReportsForDailyManagement = ctlReportsForDailyManagement.SelectedObjects;
            // Stores Guid.Empty when no partner software is selected.
            _alc.PartnerSoftwareId = cboPartnerSoftware.SelectedValue != null ? (Guid)cboPartnerSoftware.SelectedValue : Guid.Empty;
        }

        private void InitContactInfo()
        {
            bsOrganizationTypeList.DataSource = FacilityTypes.Get();
        }

        private void LoadContactsInfo(AssistedLivingCenter alc, OrganizationContactType contactType,
            MultyCheckedComboBox comboBox, List<UserRoleDetails> users)
        {
            // Clears the old binding before the new users list is bound.
            comboBox.DataSource = null;
            comboBox.DataSource = users;
            comboBox.DataMember = "UserId";
            comboBox.DisplayMember = "LastNameAndFirst";
            if (!(alc is null))
            {
                // Preselects the center's existing contacts of this type by their ContactGUID
                // values, boxed as objects to fit SelectedValues.
                List<object> contactGuids = alc.GetOrganizationContacts(contactType)
                    .Select((contact) => contact.ContactGUID).Cast<object>().ToList<object>();
                comboBox.SelectedValues = contactGuids;
            }

        }

        private void LoadPartnerSoftware(AssistedLivingCenter alc)
        {
            PartnerSoftwareList partsft = DataCache.GetPartnerSoftware();
            cboPartnerSoftware.DataSource = null;
            cboPartnerSoftware.DataSource = partsft;
            cboPartnerSoftware.DisplayMember = "Title";
            cboPartnerSoftware.ValueMember = "Id";
            // Selects the center's saved partner software by its Id value.
            cboPartnerSoftware.SelectedValue = alc.PartnerSoftwareId;

        }

        /// <summary>
        /// Merges the facility's users with its corporate organization's users, if there is one. It
        /// then keeps only users whose email address passes the same pattern check, and sorts them
        /// by LastNameAndFirst. Returns null when alc is null.
        /// </summary>
        private static List<UserRoleDetails> GenerateContactsList(AssistedLivingCenter alc)
        {
            List<UserRoleDetails> users = null;
            if (!(alc is null))
            {
                users = UserRoleDetailsList.GetForAlc(alc.OrganizationId, true).ToList();
                if (alc.CorporateOrganizationId != null)
                {
                    List<UserRoleDetails> corporateUsers = UserRoleDetailsList
                        .GetForAlc(alc.CorporateOrganizationId.Value, true).ToList();
                    users.AddRange(corporateUsers);
                }
                // remove users without an email addresss
                users = users.FindAll(userInfo => !string.IsNullOrWhiteSpace(userInfo.EmailAddress) &&
                        DataValidators.BasicEMailsValidation(userInfo.EmailAddress, DataValidators.EmailPattern));
                users = new List<UserRoleDetails>(users.OrderBy(x => x.LastNameAndFirst));
            }
            return users;
        }

        private void SaveContactsInfo(OrganizationContactType contactType, MultyCheckedComboBox comboBox)
        {
            // Works on a freshly fetched center rather than the object passed to SaveSettings. The
            // contact list is cleared and rebuilt from the checked GUIDs, saved immediately, and
            // then notification preferences are updated with the saved GUIDs.
            AssistedLivingCenter alc = AssistedLivingCenter.Get<AssistedLivingCenter>(ControlsCommon.ALC.OrganizationId);
            if (!(alc is null))
            {
                IEnumerable<Guid> contactsToSave = ((List<object>)comboBox.SelectedValues).Cast<Guid>();
                OrganizationContacts orgContacts = alc.GetOrganizationContacts(contactType);
                orgContacts.Clear();
                foreach (Guid contact in contactsToSave)
                {
                    orgContacts.AddNew(contact, contactType);
                }
                orgContacts.ApplyEdit();
                orgContacts.Save();
                IEnumerable<Guid> guids = orgContacts.Select(x => x.ContactGUID);
                UserContactPreferencesList.UpdateNotificationPreferences(contactType, alc.OrganizationGUID, guids);
            }
        }

        private void cbSendDailyReportToEmail_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the address box usable only while sending is enabled.
            txtDailyReportEmailAddress.Enabled = cbSendDailyReportToEmail.Checked;
        }
    }
}
