/*
 * A user control for merging a contact with its duplicates into one record. Show appends a copy of
 * the current contact to the duplicate list, counts how many records hold each distinct value of
 * every field, fills one dropdown per field in order of frequency, and shows all candidate values
 * in a single grid row. GetNewContactInfo then builds a new ContactNS from the selected items,
 * plus the notes and companies gathered from every record. The steps share the private
 * dictionaries, so Show must run with reloadData true before GetNewContactInfo is called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Telerik.WinControls.UI;

using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly.Contacts;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Controls.Util.TypeConverters;

namespace DortaRex.GalsaNex.Controls.Contacts
{
    public partial class DuplicateContactsInfoFrm : UserControl
    {
        /// <summary>
        /// Lookup tables filled by PrepareSharedData; specialties and companies are keyed by Id,
        /// and contact types by Name, because the type dropdown returns a name.
        /// </summary>
        private IDictionary<Guid, Specialty> _specialties = null;
        private IDictionary<Guid, ContactInfoNS> _companies = null;
        private IDictionary<string, ContactTypeObject> _contactTypes = null;
        /// <summary>
        /// Maps a field name (or phone type name, "Extension", "Specialties") to a dictionary of
        /// trimmed value to the number of records holding it.
        /// </summary>
        private IDictionary<string, IDictionary<string, int>> _uniqueContactValues = null;
        /// <summary>
        /// Fields whose dropdowns get no placeholder item, so a value from one of the records must
        /// stay selected.
        /// </summary>
        private HashSet<string> _requiredFieldNames = null;
        /// <summary>
        /// Placeholder text for optional dropdowns; GetSelectedItemValue turns it into an empty
        /// string.
        /// </summary>
        private const string SELECT_ITEM_TEXT = "--Select--";

        public DuplicateContactsInfoFrm()
        {
            InitializeComponent();
            // The grid columns can only be added after InitializeComponent has created
            // lstDuplicateContacts.
            InitListContactsControl();
        }

        public ContactNS Contact { get; set; }

        /// <summary>
        /// After Show, this list also holds the copy of Contact appended by
        /// MergeCurrentContactWithDuplicates.
        /// </summary>
        public IList<DuplicateContactNS> DuplicateContacts { get; set; }

        #region Initialize Controls

        /// <summary>
        /// Adds one text column per field; each field name must match a property of
        /// DummyUniqueContactValues, because the designer turns AutoGenerateColumns off.
        /// </summary>
        private void InitListContactsControl()
        {
            // Top alignment keeps the first value of each multi-line cell level across columns
            // when rows grow through AutoSizeRows.
            var colFirstName = (GridViewDataColumn)lstDuplicateContacts.AddGridTextColumn("FirstNames", "First Name", 120, ContentAlignment.MiddleLeft);
            colFirstName.MinWidth = 100;
            colFirstName.TextAlignment = ContentAlignment.TopLeft;

            var colLastName = (GridViewDataColumn)lstDuplicateContacts.AddGridTextColumn("LastNames", "Last Name", 120, ContentAlignment.MiddleLeft);
            colLastName.MinWidth = 100;
            colLastName.TextAlignment = ContentAlignment.TopLeft;

            var colTypes = (GridViewDataColumn)lstDuplicateContacts.AddGridTextColumn("ContactTypes", "Type", 120, ContentAlignment.MiddleLeft);
            colTypes.MinWidth = 100;
            colTypes.TextAlignment = ContentAlignment.TopLeft;

            var colSpecialties = (GridViewDataColumn)lstDuplicateContacts.AddGridTextColumn("Specialties", "Specialties", 120, ContentAlignment.MiddleLeft);
            colSpecialties.MinWidth = 150;
            colSpecialties.TextAlignment = ContentAlignment.TopLeft;

            var colNPI = (GridViewDataColumn)lstDuplicateContacts.AddGridTextColumn("NPIs", "NPI", 120, ContentAlignment.MiddleLeft);
            colNPI.MinWidth = 100;
            colNPI.TextAlignment = ContentAlignment.TopLeft;

            var colDEA = (GridViewDataColumn)lstDuplicateContacts.AddGridTextColumn("DEAs", "DEA", 120, ContentAlignment.MiddleLeft);
            colDEA.MinWidth = 100;
            colDEA.TextAlignment = ContentAlignment.TopLeft;

            var colCompany = (GridViewDataColumn)lstDuplicateContacts.AddGridTextColumn("Companies", "Primary Company", 120, ContentAlignment.MiddleLeft);
            colCompany.MinWidth = 200;
            colCompany.TextAlignment = ContentAlignment.TopLeft;

            var colAddress1 = (GridViewDataColumn)lstDuplicateContacts.AddGridTextColumn("Address1", "Address1", 120, ContentAlignment.MiddleLeft);
            colAddress1.MinWidth = 100;
            colAddress1.TextAlignment = ContentAlignment.TopLeft;

            var colAddress2 = (GridViewDataColumn)lstDuplicateContacts.AddGridTextColumn("Address2", "Address2", 120, ContentAlignment.MiddleLeft);
            colAddress2.MinWidth = 100;
            colAddress2.TextAlignment = ContentAlignment.TopLeft;

            var colCity = (GridViewDataColumn)lstDuplicateContacts.AddGridTextColumn("Cities", "City", 120, ContentAlignment.MiddleLeft);
            colCity.MinWidth = 100;
            colCity.TextAlignment = ContentAlignment.TopLeft;

            var colState = (GridViewDataColumn)lstDuplicateContacts.AddGridTextColumn("States", "State", 120, ContentAlignment.MiddleLeft);
            colState.MinWidth = 50;
            colState.TextAlignment = ContentAlignment.TopLeft;

            var colPostalCode = (GridViewDataColumn)lstDuplicateContacts.AddGridTextColumn("PostalCodes", "Postal Code", 120, ContentAlignment.MiddleLeft);
            colPostalCode.MinWidth = 75;
            colPostalCode.TextAlignment = ContentAlignment.TopLeft;
            
            var colPhoneMobile = (GridViewDataColumn)lstDuplicateContacts.AddGridTextColumn("MobilePhones", "Mobile", 120, ContentAlignment.MiddleLeft);
            colPhoneMobile.MinWidth = 100;
            colPhoneMobile.TextAlignment = ContentAlignment.TopLeft;

            var colPhoneWork = (GridViewDataColumn)lstDuplicateContacts.AddGridTextColumn("WorkPhones", "Work", 120, ContentAlignment.MiddleLeft);
            colPhoneWork.MinWidth = 100;
            colPhoneWork.TextAlignment = ContentAlignment.TopLeft;

            var colPhoneExt = (GridViewDataColumn)lstDuplicateContacts.AddGridTextColumn("WorkPhoneExtensions", "Ext", 120, ContentAlignment.MiddleLeft);
            colPhoneExt.MinWidth = 100;
            colPhoneExt.TextAlignment = ContentAlignment.TopLeft;

            var colPhoneFax = (GridViewDataColumn)lstDuplicateContacts.AddGridTextColumn("Faxes", "Fax", 120, ContentAlignment.MiddleLeft);
            colPhoneFax.MinWidth = 100;
            colPhoneFax.TextAlignment = ContentAlignment.TopLeft;

            var colEmail = (GridViewDataColumn)lstDuplicateContacts.AddGridTextColumn("Emails", "Email", 120, ContentAlignment.MiddleLeft);
            colEmail.MinWidth = 100;
            colEmail.TextAlignment = ContentAlignment.TopLeft;

            // Cell formatting sets minimum heights and copies each data cell's text into its
            // tooltip.
            lstDuplicateContacts.ViewCellFormatting += GridView_CellFormatting;
            lstDuplicateContacts.ToolTipTextNeeded += LstRecords_ToolTipTextNeeded;
        }

        private void LstRecords_ToolTipTextNeeded(object sender, Telerik.WinControls.ToolTipTextNeededEventArgs e)
        {
            // Shifts the tooltip 10 pixels up from its default position.
            e.Offset = new System.Drawing.Size(0, -10);
        }

        private void GridView_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Header cells raise the header row's minimum height to 30 pixels; data cells get a
            // minimum height of 24.
            if (e.CellElement is GridHeaderCellElement)
            {
                ((GridViewTableHeaderRowInfo)e.CellElement.RowInfo).MinHeight = 30;
            }
            else
            {
                e.CellElement.MinSize = new System.Drawing.Size(0, 24);
            }

            if (e.Row is GridViewDataRowInfo)
            {
                // The tooltip repeats the whole cell text, so a long multi-line list can still be
                // read when the column is narrow.
                e.CellElement.ToolTipText = e.CellElement.Text;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Rebuilds all state only when reloadData is true; with false the control keeps the values
        /// and selections from the last load.
        /// </summary>
        public void Show(ContactNS contact, IEnumerable<DuplicateContactNS> duplicateContacts, bool reloadData)
        {
            if (reloadData)
            {
                this.Contact = contact;
                // ToList gives the control its own list, so appending the current contact does not
                // change the caller's collection; null stays null here and becomes an empty list
                // during the merge.
                this.DuplicateContacts = duplicateContacts?.ToList();

                // Order matters: the lookups and required names must exist before the controls
                // load, and the current contact must be in the list before values are counted.
                PrepareSharedData();
                MergeCurrentContactWithDuplicates();
                PrepareUniqueValues();
                PopulateControls();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads each dropdown's selected text, so it depends on Show having filled them; Country
        /// and CategoryId come from the original Contact because there is no dropdown for them.
        /// </summary>
        public ContactNS GetNewContactInfo()
        {
            ContactNS newContact = new ContactNS()
            {
                FirstName = GetSelectedItemValue(cboFirstName),
                LastName = GetSelectedItemValue(cboLastName),
                ContactTypeName = GetSelectedItemValue(cboContactType),
                ContactTypeId = GetSelectedContactType(),
                NPI = GetSelectedItemValue(cboNPI),
                DEA = GetSelectedItemValue(cboDEA),
                Address = new ContactAddress()
                {
                    IsPrimary = true,
                    Address1 = GetSelectedItemValue(cboAddress1),
                    Address2 = GetSelectedItemValue(cboAddress2),
                    City = GetSelectedItemValue(cboCity),
                    StateProvince = GetSelectedItemValue(cboState),
                    PostalCode = GetSelectedItemValue(cboPostalCode),
                    Country = Contact.Address?.Country
                },
                Phones = GetSelectedPhones(),
                Email = new ContactEmail()
                {
                    EmailAddress = GetSelectedItemValue(cboEmail),
                    EmailType = ContactEmailType.Work,
                    IsPrimary = true
                },
                Specialties = GetSelectedSpecialties(),
                Notes = GetNotesOfAllDuplicates(),
                ParentContacts = GetCompaniesOfAllDuplicates(),
                CategoryId = Contact.CategoryId,
                IsShared = true,
                IsActive = true,
                IsDeleted = false
            };
            // For example, "Ann" and "Lee" give the display name "Ann Lee"; an empty first name
            // leaves a leading space.
            newContact.DisplayName = newContact.FirstName + " " + newContact.LastName;

            // The company dropdown's value is the company Guid as a string; the placeholder's
            // value is null, so choosing it leaves PrimaryContactId unset.
            string selectedCompanyId = (cboCompany.SelectedValue?.ToString());
            if (!string.IsNullOrEmpty(selectedCompanyId))
            {
                newContact.PrimaryContactId = new Guid(selectedCompanyId);
            }
            return newContact;
        }

        /// <summary>
        /// Returns the shown text of the selected item, an empty string for the placeholder, and
        /// null when nothing is selected.
        /// </summary>
        private string GetSelectedItemValue(RadDropDownList cbo)
        {
            string value = cbo.SelectedItem?.Text;
            if (value == SELECT_ITEM_TEXT)
            {
                value = string.Empty;
            }
            return value;
        }

        /// <summary>
        /// Adds a phone only for a dropdown with a real selection, and keeps only the digits of the
        /// shown text, so formatting added by the phone converter is removed.
        /// </summary>
        private IList<ContactPhone> GetSelectedPhones()
        {
            List<ContactPhone> phones = new List<ContactPhone>();
            bool isWorkPhone = false;
            bool isMobilePhone = false;
            if (!string.IsNullOrEmpty(GetSelectedItemValue(cboMobilePhone)))
            {
                phones.Add(new ContactPhone()
                {
                    Phone = new string(GetSelectedItemValue(cboMobilePhone).Where(c => char.IsDigit(c)).ToArray()),
                    PhoneType = ContactPhoneType.Mobile,
                    Extension = string.Empty
                });
                // Flags record which types were added so the primary phone can be chosen
                // afterwards.
                isMobilePhone = true;
            }
            if (!string.IsNullOrEmpty(GetSelectedItemValue(cboFax)))
            {
                phones.Add(new ContactPhone()
                {
                    Phone = new string(GetSelectedItemValue(cboFax).Where(c => char.IsDigit(c)).ToArray()),
                    PhoneType = ContactPhoneType.Fax,
                    Extension = string.Empty
                });
            }
            if (!string.IsNullOrEmpty(GetSelectedItemValue(cboWorkPhone)))
            {
                phones.Add(new ContactPhone()
                {
                    Phone = new string(GetSelectedItemValue(cboWorkPhone).Where(c => char.IsDigit(c)).ToArray()),
                    PhoneType = ContactPhoneType.Work,
                    Extension = GetSelectedItemValue(cboWorkPhoneExt)
                });
                isWorkPhone = true;
            }

            // A work phone becomes primary when present, otherwise a mobile phone; a fax is never
            // marked primary, and with no work or mobile phone no entry is primary.
            if (isWorkPhone)
            {
                phones.Where(p => p.PhoneType == ContactPhoneType.Work).First().IsPrimary = true;
            }
            else if (isMobilePhone)
            {
                phones.Where(p => p.PhoneType == ContactPhoneType.Mobile).First().IsPrimary = true;
            }

            return phones;
        }

        /// <summary>
        /// Each checked item's Value holds the specialty Guid set in PopulateControls, so the cast
        /// holds for items added there.
        /// </summary>
        private IList<ContactSpecialty> GetSelectedSpecialties()
        {
            return cboSpecialties.CheckedItems.Select(x => new ContactSpecialty()
            {
                SpecialtyId = (Guid)x.Value
            }).ToList();
        }

        private Guid GetSelectedContactType()
        {
            var contactTypeText = GetSelectedItemValue(cboContactType);
            // The selected text must be a name in _contactTypes, which holds only care-provider
            // types; a name missing from it makes the indexer throw.
            return _contactTypes[contactTypeText].Id;
        }

        /// <summary>
        /// Joins every non-empty note, the current contact's included, each followed by a newline
        /// and a dashed separator; for notes "A" and "B" the result is
        /// "A\n-----------------------B\n-----------------------".
        /// </summary>
        private string GetNotesOfAllDuplicates()
        {
            StringBuilder notes = new StringBuilder();
            DuplicateContacts.Where(dc => !string.IsNullOrEmpty(dc.Notes)).ToList().ForEach(dc => { notes.AppendFormat("{0}\n-----------------------", dc.Notes); });
            return notes.ToString();
        }

        private IList<ContactContact> GetCompaniesOfAllDuplicates()
        {
            // Flattens the parent links of all records and keeps each company id once, so a
            // company shared by two duplicates appears a single time.
            return DuplicateContacts.SelectMany(dc => dc.ParentContacts).Select(pc => pc.ParentContactId).Distinct().Select(pcId => new ContactContact()
            {
                ParentContactId = pcId
            }).ToList();
        }

        #endregion

        #region Private Methods

        private void PrepareSharedData()
        {
            _specialties = DataCache.GetSpecialties()?.ToDictionary(x => x.Id, x => x);
            _companies = DataCache.GetOrganizationCompanies()?.ToDictionary(x => x.Id, x => x);
            // Only contact types in the care-provider category are kept; if the cache returns
            // null, the dictionary stays null.
            _contactTypes = DataCache.GetContactTypes()?.Where(x => x.ContactCategoryId == DataCache.GetCareProviderCategoryId())?.ToDictionary(x => x.Name, x => x);
            _requiredFieldNames = new HashSet<string>(new string[] { "FirstName", "LastName", "ContactType" }); ;
        }

        /// <summary>
        /// Appends the current contact as one more record, so its values are counted and shown with
        /// those of the duplicates.
        /// </summary>
        private void MergeCurrentContactWithDuplicates()
        {
            if (DuplicateContacts == null)
            {
                DuplicateContacts = new List<DuplicateContactNS>();
            }

            DuplicateContactNS currentContact = new DuplicateContactNS();
            currentContact.CopyFrom(this.Contact);
            DuplicateContacts.Add(currentContact);
        }

        /// <summary>
        /// Builds one count dictionary per field; the keys used here must match those read later by
        /// PopulateControls and the Load methods.
        /// </summary>
        private void PrepareUniqueValues()
        {
            _uniqueContactValues = new Dictionary<string, IDictionary<string, int>>();
            PopulateValueDictionary("FirstName");
            PopulateValueDictionary("LastName");
            PopulateValueDictionary("ContactType");
            PopulateValueDictionary("NPI");
            PopulateValueDictionary("DEA");
            PopulateValueDictionary("EmailAddress");
            PopulateValueDictionary("PrimaryContactId");

            PopulatePhoneValueDictionary(ContactPhoneType.Mobile);
            PopulatePhoneValueDictionary(ContactPhoneType.Work);
            PopulatePhoneValueDictionary(ContactPhoneType.Fax);

            PopulateAddressValueDictionary("Address1");
            PopulateAddressValueDictionary("Address2");
            PopulateAddressValueDictionary("City");
            PopulateAddressValueDictionary("StateProvince");
            PopulateAddressValueDictionary("PostalCode");

            _uniqueContactValues.Add("Extension", new Dictionary<string, int>());
            // A record without a work phone, or with a null extension, counts under the empty key,
            // which GetOrderedValues later drops.
            DuplicateContacts.GroupBy(dc => 
                dc.Phones.Where(p => p.PhoneType == ContactPhoneType.Work).Any() ? dc.Phones.Where(p => p.PhoneType == ContactPhoneType.Work).First().Extension ?? "" : ""
            ).ToList().ForEach(c => 
                _uniqueContactValues["Extension"].Add(c.Key, c.Count())
            );

            // Specialties are stored as a set of distinct ids with count 0; only key membership is
            // used, to pre-check items.
            List<Guid> specialtyIds = new List<Guid>();
            this.DuplicateContacts.ToList().ForEach(dc =>
            {
                var specialties = dc.Specialties;
                if (specialties == null)
                {
                    return;
                }
                specialties.ToList().ForEach(s => { specialtyIds.Add(s.SpecialtyId); });
            });
            _uniqueContactValues.Add("Specialties", new Dictionary<string, int>());
            specialtyIds.Distinct().ToList().ForEach(s => _uniqueContactValues["Specialties"].Add(s.ToString(), 0));
        }

        private void PopulateValueDictionary(string fieldName)
        {
            _uniqueContactValues.Add(fieldName, new Dictionary<string, int>());
            // Reads the property by name through reflection, skips nulls, trims, and groups
            // case-insensitively, so "John", "john " and "Jane" give {"John": 2, "Jane": 1},
            // keeping the first spelling met as the key.
            DuplicateContacts.Select(dc => dc.GetType().GetProperty(fieldName).GetValue(dc)).Where(val => val != null).Select(val => val.ToString().Trim()).GroupBy(val => val, StringComparer.InvariantCultureIgnoreCase).ToList().ForEach(c => _uniqueContactValues[fieldName].Add(c.Key.ToString(), c.Count()));
        }

        private void PopulateAddressValueDictionary(string fieldName)
        {
            _uniqueContactValues.Add(fieldName, new Dictionary<string, int>());
            // A record with no primary address or a null field counts under the empty string;
            // grouping is case-insensitive like the plain fields.
            DuplicateContacts.GroupBy(dc => dc.PrimaryAddress?.GetType().GetProperty(fieldName).GetValue(dc.PrimaryAddress)?.ToString().Trim() ?? string.Empty, StringComparer.InvariantCultureIgnoreCase).ToList().ForEach(c => _uniqueContactValues[fieldName].Add(c.Key, c.Count()));
        }

        private void PopulatePhoneValueDictionary(ContactPhoneType phoneType)
        {
            _uniqueContactValues.Add(phoneType.ToString(), new Dictionary<string, int>());
            // Uses only the first phone of the given type on each record; a record without one
            // counts under the empty string. Phone values are neither trimmed nor grouped
            // case-insensitively.
            DuplicateContacts.GroupBy(dc =>
                    dc.Phones.Where(p => p.PhoneType == phoneType).Any() ? dc.Phones.Where(p => p.PhoneType == phoneType).First().Phone : ""
            ).ToList().ForEach(c => 
                _uniqueContactValues[phoneType.ToString()].Add(c.Key, c.Count())
            );
        }

        /// <summary>
        /// Loads every dropdown from the counted values, then the specialties list and the summary
        /// grid, and finally falls back to all contact types if no record had one.
        /// </summary>
        private void PopulateControls()
        {
            LoadDropDown(cboFirstName, "FirstName");
            LoadDropDown(cboLastName, "LastName");
            LoadDropDown(cboContactType, "ContactType");
            LoadDropDown(cboNPI, "NPI");
            LoadDropDown(cboDEA, "DEA");

            LoadDropDown(cboAddress1, "Address1");
            LoadDropDown(cboAddress2, "Address2");
            LoadDropDown(cboCity, "City");
            LoadDropDown(cboState, "StateProvince");
            LoadDropDown(cboPostalCode, "PostalCode");

            LoadDropDown(cboEmail, "EmailAddress");

            LoadPhoneDropDown(cboMobilePhone, ContactPhoneType.Mobile);
            LoadPhoneDropDown(cboWorkPhone, ContactPhoneType.Work);
            LoadPhoneDropDown(cboFax, ContactPhoneType.Fax);
            LoadPhoneExtDropDown(cboWorkPhoneExt, "Extension");

            LoadCompanyDropDown(cboCompany, "PrimaryContactId");

            // Every known specialty is listed, and the ones found on any record start checked.
            cboSpecialties.Items.Clear();
            cboSpecialties.Items.AddRange(_specialties.Values.Select(x => new RadCheckedListDataItem(x.Name)
            {
                Value = x.Id,
                Checked = _uniqueContactValues["Specialties"].ContainsKey(x.Id.ToString())
            }).ToList());

            // The grid is filled before the contact-type fallback below, so its Type cell shows
            // only the records' own types.
            LoadUniqueValuesTable();

            // When no record has a non-blank type, every care-provider type is offered with count
            // 1, so the list falls back to alphabetical order.
            if (!_uniqueContactValues["ContactType"].Where(ct => ct.Key.Length > 0).Any())
            {
                _uniqueContactValues["ContactType"] = _contactTypes.Values.ToDictionary(ct => ct.Name, ct => 1);
                LoadDropDown(cboContactType, "ContactType");
            }
        }

        private IOrderedEnumerable<KeyValuePair<string, int>> GetOrderedValues(IDictionary<string, int> values)
        {
            // Drops blank keys, then sorts by count, highest first, and by key for ties; {"Smith":
            // 2, "Smyth": 1, "": 1} yields Smith, then Smyth.
            return values.Where(fn => fn.Key.Trim().Length > 0).OrderByDescending(fn => fn.Value).ThenBy(fn => fn.Key);
        }

        /// <summary>
        /// Each item's text and value are both the field value.
        /// </summary>
        private void LoadDropDown(RadDropDownList cbo, string fieldName)
        {
            cbo.Items.Clear();
            cbo.Items.AddRange(GetOrderedValues(_uniqueContactValues[fieldName]).Select(fn => new RadListDataItem(fn.Key, fn.Key)).ToList());
            if (!_requiredFieldNames.Contains(fieldName))
            {
                // Optional fields get the placeholder at index 0 and preselect index 1, the most
                // frequent value.
                cbo.Items.Insert(0, new RadListDataItem(SELECT_ITEM_TEXT, null));
                cbo.SelectedIndex = 1;
            }
            else
            {
                // Required fields have no placeholder, so index 0 is already the most frequent
                // value.
                cbo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Shows the number formatted by StringToPhoneConverter but keeps the stored number as the
        /// item value.
        /// </summary>
        private void LoadPhoneDropDown(RadDropDownList cbo, ContactPhoneType phoneType)
        {
            cbo.Items.Clear();
            cbo.Items.AddRange(GetOrderedValues(_uniqueContactValues[phoneType.ToString()]).Select(fn => new RadListDataItem(Util.TypeConverters.StringToPhoneConverter.PhoneNumber(fn.Key), fn.Key)).ToList());
            cbo.Items.Insert(0, new RadListDataItem(SELECT_ITEM_TEXT, null));
            cbo.SelectedIndex = 1;
        }

        /// <summary>
        /// Same layout as the phone list, without formatting the extension text.
        /// </summary>
        private void LoadPhoneExtDropDown(RadDropDownList cbo, string fieldName)
        {
            cbo.Items.Clear();
            cbo.Items.AddRange(GetOrderedValues(_uniqueContactValues[fieldName]).Select(fn => new RadListDataItem(string.Format("{0}", fn.Key), fn.Key)).ToList());
            cbo.Items.Insert(0, new RadListDataItem(SELECT_ITEM_TEXT, null));
            cbo.SelectedIndex = 1;
        }

        /// <summary>
        /// Shows the company name while the item value keeps the id string that GetNewContactInfo
        /// parses back into a Guid.
        /// </summary>
        private void LoadCompanyDropDown(RadDropDownList cbo, string fieldName)
        {
            cbo.Items.Clear();
            cbo.Items.AddRange(GetOrderedValues(_uniqueContactValues[fieldName]).Select(fn => new RadListDataItem(GetCompanyName(fn.Key), fn.Key)).ToList());
            cbo.Items.Insert(0, new RadListDataItem(SELECT_ITEM_TEXT, null));
            cbo.SelectedIndex = 1;
        }

        /// <summary>
        /// The id must parse as a Guid, which holds for the non-blank keys from PrimaryContactId;
        /// an id missing from the company lookup shows as empty text.
        /// </summary>
        private string GetCompanyName(string id)
        {
            Guid idGuid = new Guid(id);
            if (!_companies.ContainsKey(idGuid))
            {
                return string.Empty;
            }
            return _companies[idGuid].DisplayName;
        }

        /// <summary>
        /// Builds a single grid row in which each cell lists one field's candidate values, one per
        /// line, taken from the loaded dropdowns.
        /// </summary>
        private void LoadUniqueValuesTable()
        {
            DummyUniqueContactValues dummyValues = new DummyUniqueContactValues()
            {
                FirstNames = GetDummyValueForTable(cboFirstName),
                LastNames = GetDummyValueForTable(cboLastName),
                ContactTypes = GetDummyValueForTable(cboContactType),
                NPIs = GetDummyValueForTable(cboNPI),
                DEAs = GetDummyValueForTable(cboDEA),

                Address1 = GetDummyValueForTable(cboAddress1),
                Address2 = GetDummyValueForTable(cboAddress2),
                Cities = GetDummyValueForTable(cboCity),
                States = GetDummyValueForTable(cboState),
                PostalCodes = GetDummyValueForTable(cboPostalCode),

                MobilePhones = GetDummyValueForTable(cboMobilePhone),
                WorkPhones = GetDummyValueForTable(cboWorkPhone),
                WorkPhoneExtensions = GetDummyValueForTable(cboWorkPhoneExt),
                Faxes = GetDummyValueForTable(cboFax),

                Emails = GetDummyValueForTable(cboEmail),

                Companies = GetDummyValueForTable(cboCompany),

                Specialties = string.Join("\n", this.cboSpecialties.CheckedItems.Select(ci => ci.Text))
            };


            lstDuplicateContacts.DataSource = new List<DummyUniqueContactValues>() { dummyValues };
            // Clearing the current row leaves the single summary row unselected.
            lstDuplicateContacts.CurrentRow = null;

        }

        private string GetDummyValueForTable(RadDropDownList cbo)
        {
            // The named combos are the required fields, which have no placeholder; the others skip
            // index 0 so "--Select--" is not listed. This relies on the designer's control names.
            if (cbo.Name != "cboFirstName" && cbo.Name != "cboLastName" && cbo.Name != "cboContactType")
            {
                return string.Join("\n", cbo.Items.Where(i => i.Index > 0).Select(i => i.Text));
            }
            return string.Join("\n", cbo.Items.Select(i => i.Text));
        }

        #endregion

        #region Nested Class

        /// <summary>
        /// One row of summary text bound to the grid; the property names are the column field names
        /// set in InitListContactsControl.
        /// </summary>
        private class DummyUniqueContactValues
        {
            public string FirstNames { get; set; }
            public string LastNames { get; set; }
            public string ContactTypes { get; set; }
            public string NPIs { get; set; }
            public string DEAs { get; set; }

            public string Specialties { get; set; }

            public string Companies { get; set; }

            public string Address1 { get; set; }
            public string Address2 { get; set; }
            public string Cities { get; set; }
            public string States { get; set; }
            public string PostalCodes { get; set; }

            public string MobilePhones { get; set; }
            public string WorkPhones { get; set; }
            public string WorkPhoneExtensions { get; set; }
            public string Faxes { get; set; }

            public string Emails { get; set; }
        }

        #endregion
    }
}
