/*
 * Shows an organization's contacts in a grid for one category (care providers or companies) or for
 * all of them, with search, a show-inactive toggle, add and view/edit dialogs, an
 * activate/deactivate action column, and print and CSV export. Init must run before the control
 * loads, because it stores the center, category, specialty lookup and edit right, and builds the
 * columns. OnLoad then calls ReloadData, which reads every contact from DataCache, builds the
 * company lookup and binds the filtered collection. Typing in the search box sets a grid filter
 * predicate. Edits and activation changes clear the cached contacts and reapply that filter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Controls.Util.TypeConverters;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.ReadOnly.Contacts;
using GalsaNex.Security;
using GalsaNex.CSMIntegration.Poviders.Contacts;
using DortaRex.GalsaNex.Controls.Simple.Contacts;

namespace DortaRex.GalsaNex.Controls.Contacts
{
    /// <summary>
    /// User control built on Base, which supplies IsAllowed, the _offline flag and SetOfflineState
    /// as used here.
    /// </summary>
    public class ContactListControl : Base
    {
        /// <summary>
        /// Center passed to Init; its Name is the second line of the print and export header.
        /// </summary>
        private AssistedLivingCenter _alc;
        /// <summary>
        /// Lookup from specialty Id to Specialty, built in Init. The Specialties column converter
        /// and the search predicate read it, and an Id missing from it yields an empty name.
        /// </summary>
        private IDictionary<Guid, Specialty> _specialties;
        /// <summary>
        /// Columns hidden in the grid that ExportRecords makes visible only while printing or
        /// exporting.
        /// </summary>
        private List<GridViewTextBoxColumn> _reportColumns = new List<GridViewTextBoxColumn> ();
        /// <summary>
        /// Set by Init to the cached category Id for CareProvider or Company; other category types
        /// leave it null.
        /// </summary>
        private Guid? _contactCategoryId;
        /// <summary>
        /// Decides which contacts ReloadData keeps, which columns are built, which add dialog
        /// opens, and which fields the search covers.
        /// </summary>
        private ContactCategoryType _categoryType;
        /// <summary>
        /// Collection bound as the grid's DataSource. New contacts from the add dialog are appended
        /// here so they appear without a reload.
        /// </summary>
        private ObservableCollection<ContactInfoNS> _contacts;
        /// <summary>
        /// Lookup from Id to company contact, rebuilt in every ReloadData from all contacts
        /// whatever the category. This lets the Company column resolve a care provider's
        /// PrimaryContactId even when only care providers are listed.
        /// </summary>
        private IDictionary<Guid, ContactInfoNS> _companies;
        /// <summary>
        /// EditContact right, read once in Init. It decides whether the action column exists,
        /// whether Add is enabled, whether action clicks and the hand cursor apply, and whether
        /// dialogs open read-only.
        /// </summary>
        private bool _editAllowed;
        /// <summary>
        /// Kept for the default sort descriptor and so CellPaint can recognise the name column.
        /// </summary>
        private GridViewTextBoxColumn _nameColumn;
        /// <summary>
        /// Created only when editing is allowed and null otherwise, so every use goes through ?. or
        /// a null check.
        /// </summary>
        private GridViewTextBoxColumn _removeContactColumn;
        /// <summary>
        /// Cursor saved while the pointer is over the action column; a non-null value means the
        /// hand cursor is currently shown.
        /// </summary>
        private Cursor _originalCursor;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkShowInactive;
        private SearchTextBox txtSearchBox;
        private RadButton btnMergeContact;
        private RadButton btnViewEditContact;
        private RadButton btnAddContact;
        private RadButton btnRefresh;
        private System.Windows.Forms.Panel pnlFiltration;
        private RadGridView lstRecords;
        private PrintExportButton btnPrint;
        private System.Windows.Forms.TableLayoutPanel tlpBaseLayout;

        /// <summary>
        /// Builds only the designer layout; no grid columns exist until Init calls
        /// InitListRecordsControl.
        /// </summary>
        public ContactListControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the grid columns in display order and subscribes the grid event handlers. Each call
        /// adds the columns and subscribes the handlers again, so it runs once, from Init.
        /// </summary>
        private void InitListRecordsControl(ContactCategoryType categoryType, bool editAllowed = false)
        {
            // Add and View/Edit apply to a single category, while Merge is shown only in the All
            // view.
            btnAddContact.Visible = categoryType != ContactCategoryType.All;
            btnViewEditContact.Visible = categoryType != ContactCategoryType.All;
            btnMergeContact.Visible = categoryType == ContactCategoryType.All;

            if (categoryType == ContactCategoryType.All)
            {
                // In the All view an extra narrow "#" column bound to the whole item comes first;
                // no converter is set for it here.
                lstRecords.AddGridTextColumn("this", "#", 20, ContentAlignment.MiddleLeft);
            }

            // Columns bound to "this" receive the whole ContactInfoNS. The converter turns it into
            // display text, and UseDataTypeConverterWhenSorting makes sorting compare that text
            // rather than the object.
            _nameColumn = lstRecords.AddGridTextColumn("this", "Name", 120, ContentAlignment.MiddleLeft);
            _nameColumn.MinWidth = 100;
            _nameColumn.DataTypeConverter = new GenericDataTypeConverter<ContactInfoNS, string>(x => x.DisplayName);
            _nameColumn.UseDataTypeConverterWhenSorting = true;

            var statusColumn = lstRecords.AddGridTextColumn("this", "Status", 70, ContentAlignment.MiddleLeft);
            statusColumn.DataTypeConverter = new GenericDataTypeConverter<ContactInfoNS, string>(x => x.IsActive ? "Active" : "Inactive");
            statusColumn.UseDataTypeConverterWhenSorting = true;
            // Hidden on screen and appears only in print and CSV output through _reportColumns.
            statusColumn.IsVisible = false;
            statusColumn.MinWidth = 70;
            statusColumn.MaxWidth = 70;
            // Export only column
            _reportColumns.Add(statusColumn);

            var contactTypeColumn = lstRecords.AddGridTextColumn("ContactType", "Type", 120, ContentAlignment.MiddleLeft);
            contactTypeColumn.MinWidth = 100;
            contactTypeColumn.MaxWidth = 200;

            // Specialties and Company columns are built only for the care provider and All views.
            if (categoryType == ContactCategoryType.CareProvider || categoryType == ContactCategoryType.All)
            {
                var specialtyColumn = lstRecords.AddGridTextColumn("this", "Specialties", 140, ContentAlignment.MiddleLeft);
                specialtyColumn.MinWidth = 100;
                // Joins sorted specialty names. For example, Ids naming "Wound Care" and
                // "Cardiology" give "Cardiology, Wound Care". An unknown Id adds an empty name
                // that sorts first, so a known "Cardiology" plus an unknown Id gives ",
                // Cardiology".
                specialtyColumn.DataTypeConverter = new GenericDataTypeConverter<ContactInfoNS, string>(x => string.Join(", ",
                    x.SpecialtyIds
                        .Select(id => _specialties.ContainsKey(id) ? _specialties[id].Name : string.Empty)
                        .OrderBy(n => n)));
                specialtyColumn.UseDataTypeConverterWhenSorting = true;

                var companyColumn = lstRecords.AddGridTextColumn("this", "Company", 140, ContentAlignment.MiddleLeft);
                companyColumn.MinWidth = 100;
                // Shows the DisplayName of the company whose Id equals PrimaryContactId, or empty
                // text when there is no Id or the company is not in _companies.
                companyColumn.DataTypeConverter = new GenericDataTypeConverter<ContactInfoNS, string>(x =>
                    x.PrimaryContactId.HasValue
                        ? _companies.ContainsKey(x.PrimaryContactId.Value)
                            ? _companies[x.PrimaryContactId.Value].DisplayName
                            : string.Empty
                        : string.Empty);
                companyColumn.UseDataTypeConverterWhenSorting = true;
            }

            var phoneColumn = lstRecords.AddGridTextColumn("Phone", "Phone", 120, ContentAlignment.MiddleLeft);
            // Phone text goes through StringToPhoneConverter for display and sorting, in a fixed
            // 120-pixel column.
            phoneColumn.DataTypeConverter = new StringToPhoneConverter();
            phoneColumn.UseDataTypeConverterWhenSorting = true;
            phoneColumn.MinWidth = 120;
            phoneColumn.MaxWidth = 120;

            var addressColumn = lstRecords.AddGridTextColumn("FullAddress", "Address", 120, ContentAlignment.MiddleLeft);
            addressColumn.MinWidth = 100;

            var emailColumn = lstRecords.AddGridTextColumn("EmailAddress", "Email", 120, ContentAlignment.MiddleLeft);
            emailColumn.MinWidth = 80;
            // Export only column
            emailColumn.IsVisible = false;
            _reportColumns.Add(emailColumn);

            // The action column has blank text. CellPaint draws its icon and GridView_CellClick
            // handles clicks on it.
            if (editAllowed)
            {
                _removeContactColumn = lstRecords.AddGridTextColumn("this", string.Empty, 24, ContentAlignment.MiddleLeft);
                _removeContactColumn.DataTypeConverter = new GenericDataTypeConverter<ContactInfoNS, string>(x => string.Empty);
                _removeContactColumn.MinWidth = 24;
                _removeContactColumn.MaxWidth = 24;
            }

            lstRecords.AutoSizeRows = true;
            // Default ascending sort on the name column. Because sorting uses the converter, rows
            // are ordered by DisplayName.
            lstRecords.MasterTemplate.SortDescriptors.Add(new SortDescriptor(_nameColumn.Name, ListSortDirection.Ascending));

            lstRecords.MouseMove += LstRecords_MouseMove;
            lstRecords.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            // Custom drawing is switched on for the CellPaint handler, which draws the inactive
            // badge and the action icons.
            lstRecords.EnableCustomDrawing = true;
            lstRecords.CellPaint += GridView_CellPaint;
            lstRecords.ViewCellFormatting += GridView_CellFormatting;
            lstRecords.CellClick += GridView_CellClick;
            lstRecords.CellDoubleClick += LstRecords_CellDoubleClick;
            lstRecords.ToolTipTextNeeded += LstRecords_ToolTipTextNeeded;

            lstRecords.SelectionMode = GridViewSelectionMode.FullRowSelect;
            // Filtering is enabled so the FilterPredicate set in FilterItems takes effect. The
            // built-in filter row stays hidden, so the search box is the only filter input.
            lstRecords.EnableFiltering = true;
            lstRecords.ShowFilteringRow = false;

        }

        /// <summary>
        /// Moves grid tooltips 10 pixels up from their default position.
        /// </summary>
        private void LstRecords_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            e.Offset = new Size(0, -10);
        }

        /// <summary>
        /// Stores the context and builds the columns. _contactCategoryId stays null for the All
        /// category. Edit rights come from EditContact and decide whether the action column
        /// exists.
        /// </summary>
        public void Init(AssistedLivingCenter alc, string title, ContactCategoryType categoryType)
        {
            // Everything stored here is read by ReloadData, the converters and
            // UpdateControlsState, so Init has to run before OnLoad.
            _alc = alc;
            _categoryType = categoryType;

            // ToDictionary throws on duplicate Ids. When the cache returns null, the ?. leaves
            // _specialties null.
            _specialties = DataCache.GetSpecialties()?.ToDictionary(x => x.Id, x => x);

            if (categoryType == ContactCategoryType.CareProvider)
            {
                _contactCategoryId = DataCache.GetCareProviderCategoryId();
            }
            else if (categoryType == ContactCategoryType.Company)
            {
                _contactCategoryId = DataCache.GetCompanyCategoryId();
            }

            Title = title;

            // The right is read once, so a later change to it shows only after another Init.
            _editAllowed = IsAllowed(SecurityRight.EditContact);
            InitListRecordsControl(categoryType, _editAllowed);
        }

        /// <summary>
        /// The first load reads the cache as it is (remoteFetch false), without forcing a fresh
        /// fetch.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ReloadData(false);
        }

        /// <summary>
        /// First line of the print and export header; Init sets it.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// A double-click on a data row opens the view/edit dialog. Header rows (RowIndex &lt; 0)
        /// and rows not bound to a ContactInfoNS are ignored.
        /// </summary>
        private void LstRecords_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (e.Row == null)
            {
                return;
            }

            if (e.RowIndex < 0)
            {
                return;
            }

            if (!(e.Row.DataBoundItem is ContactInfoNS contactInfo))
            {
                return;
            }

            ShowContactDialog(contactInfo);
        }

        /// <summary>
        /// Finds the data cell under the pointer. When the hit element is a child inside a cell, it
        /// walks up to the enclosing GridDataCellElement. Over the action column it swaps in the
        /// hand cursor, and elsewhere it restores the saved cursor.
        /// </summary>
        private void LstRecords_MouseMove(object sender, MouseEventArgs e)
        {
            var element = lstRecords.RootElement.ElementTree.GetElementAtPoint(e.Location);

            var cell = element as GridDataCellElement;
            if (cell == null && element != null)
            {
                cell = element.FindAncestor<GridDataCellElement>();
            }
            var columnName = cell?.ColumnInfo?.Name;

            if (_editAllowed)
            {
                if (columnName == _removeContactColumn?.Name)
                {
                    // Saving only while nothing is saved keeps repeated moves over the column from
                    // overwriting the original cursor with the hand.
                    if (_originalCursor == null)
                    {
                        _originalCursor = lstRecords.Cursor;
                        lstRecords.Cursor = Cursors.Hand;
                    }

                    return;
                }
            }

            if (_originalCursor != null)
            {
                lstRecords.Cursor = _originalCursor;
                _originalCursor = null;
            }
        }

        /// <summary>
        /// A click in the action column of a data row toggles that contact's active state; other
        /// cells do nothing here.
        /// </summary>
        private void GridView_CellClick(object sender, GridViewCellEventArgs e)
        {
            if (e.Row == null)
            {
                return;
            }

            if (e.RowIndex < 0)
            {
                return;
            }

            if (_editAllowed)
            {
                if (e.ColumnIndex == _removeContactColumn?.Index)
                {
                    if (!(e.Row.DataBoundItem is ContactInfoNS contactInfo))
                    {
                        return;
                    }

                    RemoveContactDialog(contactInfo);
                }
            }
        }

        #region OnClick Events

        /// <summary>
        /// The button is hidden in the All view, so only the Company or CareProvider view reaches
        /// this. Any category other than CareProvider opens the add-company dialog.
        /// </summary>
        private void btnAddContact_Click(object sender, EventArgs e)
        {
            ShowContactDialog(_categoryType == ContactCategoryType.CareProvider ? ContactDialogMode.AddCareProvider : ContactDialogMode.AddCompany);
        }

        /// <summary>
        /// Opens the current row's contact. UpdateControlsState keeps the button disabled while no
        /// row is current.
        /// </summary>
        private void btnViewEditContact_Click(object sender, System.EventArgs e)
        {
            if (!(lstRecords.CurrentRow.DataBoundItem is ContactInfoNS info))
            {
                return;
            }

            ShowContactDialog(info);
        }

        /// <summary>
        /// Toggles a contact's active state. An active contact is deactivated only after the
        /// Deactivate/Cancel prompt returns OK. An inactive one is reactivated at once by category;
        /// a contact of any other category returns with nothing changed.
        /// </summary>
        private void RemoveContactDialog(ContactInfoNS contactInfo)
        {
            if (contactInfo.IsActive)
            {
                string messageBoxText = "Marking a contact inactive removes the contact from the active 'Contacts Library'. It will no longer be available to add to a resident. " + Environment.NewLine + "If this contact has already been added to a resident, it will remain there until it is manually removed.";

                using (var msgInactiveContact = new MessageBoxOKCancel
                {
                    StartPosition = FormStartPosition.CenterParent,
                    Caption = "Deactivate Contact",
                    Text = messageBoxText,
                    OKButtonLabel = "Deactivate",
                    CancelButtonLabel = "Cancel",
                    Size = new Size(450, 300),
                })
                {
                    msgInactiveContact.SetIcon(MessageBoxIcon.Exclamation);
                    if (msgInactiveContact.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                }

                DeactivateContact(contactInfo);
                // Updates the bound item so the badge and icon change without a reload. The row
                // stays listed because the filter predicate does not test IsActive.
                contactInfo.IsActive = false;
            }
            else
            {
                if (contactInfo.CategoryType == ContactCategoryType.CareProvider)
                {
                    ContactsProvider.ActivateCareProvider(contactInfo.Id);
                }
                else if (contactInfo.CategoryType == ContactCategoryType.Company)
                {
                    ContactsProvider.ActivateCompany(contactInfo.Id);
                }
                else
                {
                    return;
                }
                contactInfo.IsActive = true;
            }

            // Clearing the cache makes the next load fetch fresh data, and reassigning the filter
            // re-evaluates and repaints the rows.
            InvalidateCache();
            RefreshFilter();
        }

        /// <summary>
        /// Calls the provider's deactivate method that matches the contact's category; any other
        /// category makes no call.
        /// </summary>
        private void DeactivateContact(ContactInfoNS contactInfo)
        {
            if (contactInfo.CategoryType == ContactCategoryType.Company)
            {
                ContactsProvider.DeactivateCompany(contactInfo.Id);
            }
            else if (contactInfo.CategoryType == ContactCategoryType.CareProvider)
            {
                ContactsProvider.DeactivateCareProvider(contactInfo.Id);
            }
        }

        #endregion
        /// <summary>
        /// Drops the cached ContactInfoNS entries so the next DataCache read reloads them.
        /// </summary>
        private void InvalidateCache()
        {
            DataCache.ClearType<ContactInfoNS>(true);
        }

        /// <summary>
        /// Returns contacts of every category. With remoteFetch set, the cache is cleared first so
        /// the data is fetched again; otherwise cached data may be returned.
        /// </summary>
        private IEnumerable<ContactInfoNS> GetContacts(bool remoteFetch)
        {
            if (remoteFetch)
            {
                InvalidateCache();
            }

            return DataCache.GetAllOrganizationContacts();
        }

        #region Drawing Methods
        /// <summary>
        /// Gives the header row a minimum height of 30 and each data cell a minimum height of 24;
        /// AutoSizeRows lets rows grow beyond that for longer content.
        /// </summary>
        private void GridView_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement is GridHeaderCellElement)
            {
                ((GridViewTableHeaderRowInfo)e.CellElement.RowInfo).MinHeight = 30;
                return;
            }

            e.CellElement.MinSize = new Size(0, 24);
        }

        /// <summary>
        /// Runs for data rows only. The name column gets a 62x18 inactive badge drawn 64 pixels in
        /// from the cell's right edge. The action column gets a 16x16 deactivate or activate icon
        /// at (4,4) and a matching tooltip.
        /// </summary>
        private void GridView_CellPaint(object sender, GridViewCellPaintEventArgs e)
        {
            if (e.Cell == null || !(e.Cell.RowInfo is GridViewDataRowInfo))
            {
                return;
            }

            string columnName = e.Cell.ColumnInfo.Name;
            if (columnName == _nameColumn.Name)
            {
                if (!(e.Cell.Value as ContactInfoNS).IsActive)
                {
                    e.Graphics.DrawImage(Resources.inactive, e.Cell.ColumnInfo.Width - 64, 3, 62, 18);
                }
            }
            else if (_editAllowed)
            {
                if (columnName == _removeContactColumn?.Name)
                {
                    // Draw Edit Column Buttons
                    ContactInfoNS contactInfo = e.Cell.Value as ContactInfoNS;
                    e.Graphics.DrawImage(contactInfo.IsActive ? Resources.deactivate : Resources.activate, 4, 4, 16, 16);
                    e.Cell.ToolTipText = contactInfo.IsActive ? "Deactivate Contact" : "Reactivate Contact";
                }
            }
        }
        #endregion

        /// <summary>
        /// Reloads from the cache without a remote fetch, because the inactive filter lives in
        /// ReloadData's query and not in the grid predicate.
        /// </summary>
        private void ShowInactiveCheckboxClick(object sender, EventArgs e)
        {
            ReloadData(false);
        }

        /// <summary>
        /// Each text change reapplies the search filter.
        /// </summary>
        private void OnSearchUserBoxTextChanged(object sender, System.EventArgs e)
        {
            RefreshFilter();
        }

        /// <summary>
        /// Reads the current search text and passes it to FilterItems.
        /// </summary>
        private void RefreshFilter()
        {
            string search = txtSearchBox.Text;
            FilterItems(search);
        }

        /// <summary>
        /// A null id clears the selection, and an id with no matching row also leaves CurrentRow
        /// null because of FirstOrDefault. A found row is scrolled into view.
        /// </summary>
        private void SelectRowByContactId(Guid? id)
        {
            lstRecords.CurrentRow = id.HasValue
                ? lstRecords.Rows.FirstOrDefault(r => (r.DataBoundItem as ContactInfoNS)?.Id == id)
                : null;
            lstRecords.CurrentRow?.EnsureVisible();
        }

        /// <summary>
        /// Replaces the grid's predicate inside BeginUpdate/EndUpdate so the grid re-filters once,
        /// clearing the current row first. Blank or whitespace search shows every contact row.
        /// Otherwise a row matches when any field contains the text, ignoring case.
        /// </summary>
        private void FilterItems(string search)
        {
            try
            {
                lstRecords.BeginUpdate();
                lstRecords.CurrentRow = null;
                lstRecords.MasterTemplate.FilterPredicate = (row) =>
                {
                    if (!(row.DataBoundItem is ContactInfoNS info))
                    {
                        return false;
                    }

                    if (string.IsNullOrWhiteSpace(search))
                    {
                        return true;
                    }

                    var values = new List<string>
                    {
                        info.DisplayName,
                        info.ContactType,
                        info.Phone,
                        info.FullAddress,
                    };

                    // Only the care provider view also searches the specialty and company text;
                    // the other views search the four base fields. For example, "card" matches a
                    // provider whose specialty is "Cardiology" even when its name does not contain
                    // it.
                    if (_categoryType == ContactCategoryType.CareProvider)
                    {
                        var specialty = string.Join(", ",
                            info.SpecialtyIds
                                .Select(id => _specialties.ContainsKey(id) ? _specialties[id].Name : string.Empty)
                                .OrderBy(n => n));

                        values.Add(specialty);

                        if (info.PrimaryContactId.HasValue)
                        {
                            if (_companies.ContainsKey(info.PrimaryContactId.Value))
                            {
                                var company = _companies[info.PrimaryContactId.Value].DisplayName;
                                values.Add(company);
                            }
                        }
                    }

                    return values.Any(
                        x => !string.IsNullOrWhiteSpace(x) && x.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0);
                };
            }
            finally
            {
                lstRecords.EndUpdate();
            }
        }

        #region ShowContactDialog

        /// <summary>
        /// Picks the view/edit mode from the contact's own category; anything other than
        /// CareProvider opens as a company.
        /// </summary>
        private void ShowContactDialog(ContactInfoNS contactInfo)
        {
            ShowContactDialog(contactInfo.CategoryType == ContactCategoryType.CareProvider
                ? ContactDialogMode.ViewEditCareProvider
                : ContactDialogMode.ViewEditCompany, contactInfo);
        }

        /// <summary>
        /// Re-reads the bound values so converter columns show data copied into the items.
        /// </summary>
        private void RefreshRecords()
        {
            lstRecords.MasterTemplate.Refresh();
        }

        /// <summary>
        /// Runs the dialog inside ExecuteLongOperation, which returns its DialogResult. Any result
        /// other than OK skips the cache clear and refresh at the end. View/edit loads the full
        /// contact from the provider and opens it read-only without the edit right. Add modes
        /// append the new contact to the bound collection.
        /// </summary>
        private void ShowContactDialog(ContactDialogMode showDialogMode, ContactInfoNS contactInfo = null)
        {
            var result = this.ExecuteLongOperation(() =>
                {
                    switch (showDialogMode)
                    {
                        case ContactDialogMode.ViewEditCareProvider:
                        case ContactDialogMode.ViewEditCompany:
                            {
                                using (var dialog = new EditContactDialog())
                                {
                                    if (showDialogMode == ContactDialogMode.ViewEditCareProvider)
                                    {
                                        var contact = ContactsProvider.GetCareProviderContact(contactInfo.Id);
                                        Relocate(contactInfo, contact);
                                        dialog.ShowDialogForViewEditCareProvider(ParentForm, contact, readOnly: !_editAllowed);
                                        // A merge reloads the whole list from a fresh fetch and
                                        // selects the surviving contact, and the copy-back below
                                        // is skipped.
                                        if (dialog.ContactWasMerged)
                                        {
                                            ReloadData();
                                            SelectRowByContactId(dialog.Contact?.Id);
                                        }
                                        else if (dialog.DialogResult != DialogResult.OK)
                                        {
                                            return dialog.DialogResult;
                                        }
                                    }
                                    else if (showDialogMode == ContactDialogMode.ViewEditCompany)
                                    {
                                        var contact = ContactsProvider.GetCompanyContact(contactInfo.Id);
                                        Relocate(contactInfo, contact);
                                        if (dialog.ShowDialogForViewEditCompany(ParentForm, contact, readOnly: !_editAllowed) != DialogResult.OK)
                                        {
                                            return dialog.DialogResult;
                                        }
                                    }

                                    if (!dialog.ContactWasMerged)
                                    {
                                        // Copies the saved contact back into the bound item so the
                                        // row shows the edited values.
                                        contactInfo.CopyFrom(dialog.Contact);
                                    }
                                }
                            }

                            break;
                        case ContactDialogMode.AddCareProvider:
                        case ContactDialogMode.AddCompany:
                            {
                                using (var dialog = new EditContactDialog())
                                {
                                    if (showDialogMode == ContactDialogMode.AddCompany)
                                    {
                                        if (dialog.ShowDialogForAddNewCompany(ParentForm) != DialogResult.OK)
                                        {
                                            return dialog.DialogResult;
                                        }

                                        var newContact = new ContactInfoNS(dialog.Contact, ContactCategoryType.Company);
                                        // New companies also go into _companies so care providers
                                        // that point to them show the company name; Dictionary.Add
                                        // throws if the Id is already present.
                                        _companies.Add(newContact.Id, newContact);
                                        _contacts.Add(newContact);
                                    }
                                    else if (showDialogMode == ContactDialogMode.AddCareProvider)
                                    {
                                        if (dialog.ShowDialogForAddNewCareProvider(ParentForm) != DialogResult.OK)
                                        {
                                            return dialog.DialogResult;
                                        }

                                        var newContact = new ContactInfoNS(dialog.Contact, ContactCategoryType.CareProvider);
                                        _contacts.Add(newContact);
                                    }
                                }
                            }
                            break;
                    }

                    return DialogResult.OK;


                    // Refreshes the list item from the freshly fetched contact before the dialog
                    // opens and invalidates the current row so it repaints with that data.
                    void Relocate(ContactInfoNS info, ContactNS contact)
                    {
                        info.CopyFrom(contact);
                        lstRecords.CurrentRow?.InvalidateRow();
                    }

                }
            );

            // Cancel or any other non-OK result leaves the cache and grid untouched.
            if (result != DialogResult.OK)
            {
                return;
            }

            InvalidateCache();
            RefreshRecords();
            RefreshFilter();
        }
        #endregion

        #region Load data, UI Events

        /// <summary>
        /// By default clears the cache and fetches again. The work is marshalled to the UI thread
        /// with Invoke inside the long operation. For example, 3 companies and 5 care providers (1
        /// inactive) in the CareProvider view with Show Inactive unchecked give 3 entries in
        /// _companies and 4 rows, ordered by DisplayName.
        /// </summary>
        private void ReloadData(bool remoteFetch = true)
        {
            this.ExecuteLongOperation(() => { Invoke((Action)(() =>
            {
                var data = GetContacts(remoteFetch);
                _companies = data
                    .Where(x => x.CategoryType == ContactCategoryType.Company)
                    .ToDictionary(x => x.Id, x => x);

                // All keeps every category. Rows are kept only when active unless Show Inactive is
                // checked, and ToDictionary above throws on duplicate Ids.
                lstRecords.DataSource = _contacts = new ObservableCollection<ContactInfoNS>(data
                    .Where(x => (_categoryType == ContactCategoryType.All || x.CategoryType == _categoryType) && (chkShowInactive.Checked || x.IsActive))
                    .OrderBy(x => x.DisplayName).ToList());
                lstRecords.CurrentRow = null;

                UpdateControlsState();
            })); });
        }

        /// <summary>
        /// The refresh button always forces a fresh fetch.
        /// </summary>
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            ReloadData();
        }

        /// <summary>
        /// Button states follow the current row.
        /// </summary>
        private void onLstRecordsRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            UpdateControlsState();
        }

        /// <summary>
        /// Button states and the empty-list message are recomputed after each rebinding.
        /// </summary>
        private void onLstRecordsDataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {
            UpdateControlsState();
        }

        /// <summary>
        /// Refresh and Add are disabled while offline, and Add also needs the edit right. Print
        /// needs at least one row left after filtering. View/Edit needs a current row, online state
        /// and visible rows.
        /// </summary>
        private void UpdateControlsState()
        {
            btnRefresh.Enabled = !_offline;
            int allRowsCount = _contacts.Count();
            int visibleRowsCount = lstRecords.ChildRows.Count;
            btnPrint.Enabled = visibleRowsCount > 0;
            btnAddContact.Enabled = !_offline && _editAllowed;
            btnViewEditContact.Enabled = lstRecords.CurrentRow != null && !_offline && visibleRowsCount > 0;

            // The empty-grid message appears only when the bound collection itself is empty, not
            // when the search hides every row; its wording comes from the category's
            // Description().
            lstRecords.TableElement.Text = allRowsCount == 0
                ? "No " + _categoryType.Description() + " contacts available for this organization"
                : string.Empty;
        }
        #endregion

        #region Export Methods

        /// <summary>
        /// Prints the grid with the two-line header and a centered title.
        /// </summary>
        private void btnPrint_PrintClick(object sender, System.EventArgs e)
        {
            ExportRecords((l, h) =>
            {
                RadGridViewHelper.PrintGrid(ParentForm, l, h, ReportPrinter.TitleAlign.Center);
            });
        }

        /// <summary>
        /// Writes the grid and header out through RadGridViewHelper.ExportToCSV.
        /// </summary>
        private void btnPrint_ExportCSVClick(object sender, System.EventArgs e)
        {
            ExportRecords(RadGridViewHelper.ExportToCSV);
        }

        /// <summary>
        /// Builds the header before the long operation. During the export it shows the report-only
        /// columns and hides the action column, and the finally block restores both even when the
        /// export throws. Suspending updates keeps the screen from redrawing between the two
        /// states.
        /// </summary>
        private void ExportRecords(Action<RadGridView, string> export)
        {
            string header = GenerateHeader();
            this.ExecuteLongOperation(() =>
            {
                try
                {
                    lstRecords.SuspendUpdate();
                    _reportColumns?.ForEach(x => x.IsVisible = true);
                    if (_removeContactColumn != null)
                    {
                        _removeContactColumn.IsVisible = false;
                    }

                    export(lstRecords, header);
                }
                finally
                {
                    _reportColumns?.ForEach(x => x.IsVisible = false);
                    if (_removeContactColumn != null)
                    {
                        _removeContactColumn.IsVisible = true;
                    }

                    lstRecords.ResumeUpdate();
                }
            });
        }

        /// <summary>
        /// Produces two lines, the Title and then the center's name; _alc must be set by Init
        /// first.
        /// </summary>
        private string GenerateHeader()
        {
            return Title + "\n" + _alc.Name;
        }
        #endregion

        /// <summary>
        /// The base call records the offline state, and then the whole control is disabled while
        /// offline.
        /// </summary>
        public override void SetOfflineState(bool offline)
        {
            base.SetOfflineState(offline);
            this.Enabled = !offline;
        }

        /// <summary>
        /// Ignores the passed contact and reloads the full list with a fresh fetch.
        /// </summary>
        public void RefreshContactList(ContactNS contact)
        {
            ReloadData();
        }

        /// <summary>
        /// Disposes designer-created components before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chkShowInactive = new System.Windows.Forms.CheckBox();
            this.txtSearchBox = new DortaRex.GalsaNex.Controls.Simple.SearchTextBox();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.btnPrint = new DortaRex.GalsaNex.Controls.Simple.PrintExportButton();
            this.btnRefresh = new Telerik.WinControls.UI.RadButton();
            this.pnlFiltration = new System.Windows.Forms.Panel();
            this.btnAddContact = new Telerik.WinControls.UI.RadButton();
            this.btnViewEditContact = new Telerik.WinControls.UI.RadButton();
            this.btnMergeContact = new Telerik.WinControls.UI.RadButton();
            this.tlpBaseLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lstRecords = new Telerik.WinControls.UI.RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddContact)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewEditContact)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMergeContact)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRecords.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchBox)).BeginInit();
            this.tlpBaseLayout.SuspendLayout();
            this.pnlFiltration.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkShowInactive
            // 
            this.chkShowInactive.AutoSize = true;
            this.chkShowInactive.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.chkShowInactive.Location = new System.Drawing.Point(320, 7);
            this.chkShowInactive.Name = "chkShowInactive";
            this.chkShowInactive.TabIndex = 1;
            this.chkShowInactive.Text = "Show Inactive";
            this.chkShowInactive.UseVisualStyleBackColor = true;
            this.chkShowInactive.Click += new System.EventHandler(this.ShowInactiveCheckboxClick);
            // 
            // txtSearchBox
            // 
            this.txtSearchBox.AutoSize = false;
            this.txtSearchBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.txtSearchBox.Location = new System.Drawing.Point(10, 3);
            this.txtSearchBox.Name = "txtSearchBox";
            this.txtSearchBox.Size = new System.Drawing.Size(300, 24);
            this.txtSearchBox.TabIndex = 0;
            this.txtSearchBox.NullText = "Search";
            this.txtSearchBox.TextChanged += new System.EventHandler(this.OnSearchUserBoxTextChanged);
            // 
            // pnlFiltration
            // 
            this.pnlFiltration.Controls.Add(this.txtSearchBox);
            this.pnlFiltration.Controls.Add(this.chkShowInactive);
            this.pnlFiltration.Controls.Add(this.btnMergeContact);
            this.pnlFiltration.Controls.Add(this.btnViewEditContact);
            this.pnlFiltration.Controls.Add(this.btnAddContact);
            this.pnlFiltration.Controls.Add(this.btnRefresh);
            this.pnlFiltration.Controls.Add(this.btnPrint);
            this.pnlFiltration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltration.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltration.Name = "pnlFilter";
            this.pnlFiltration.Size = new System.Drawing.Size(884, 30);
            this.pnlFiltration.TabIndex = 1;
            // 
            // btnMergeContact
            // 
            this.btnMergeContact.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnMergeContact.AutoSize = false;
            this.btnMergeContact.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnMergeContact.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btnMergeContact.ForeColor = System.Drawing.Color.Black;
            this.btnMergeContact.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMergeContact.Location = new System.Drawing.Point(720, 3);
            this.btnMergeContact.Name = "btnMergeContact";
            this.btnMergeContact.Size = new System.Drawing.Size(60, 24);
            this.btnMergeContact.TabIndex = 3;
            this.btnMergeContact.Text = "Merge";
            this.btnMergeContact.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMergeContact.Visible = false;
            // 
            // btnAddContact
            // 
            this.btnAddContact.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnAddContact.AutoSize = false;
            this.btnAddContact.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnAddContact.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btnAddContact.ForeColor = System.Drawing.Color.Black;
            this.btnAddContact.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddContact.Location = new System.Drawing.Point(720, 3);
            this.btnAddContact.Name = "btnAddContact";
            this.btnAddContact.Size = new System.Drawing.Size(60, 24);
            this.btnAddContact.TabIndex = 3;
            this.btnAddContact.Text = "Add";
            this.btnAddContact.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddContact.Click += new System.EventHandler(this.btnAddContact_Click);
            // 
            // btnViewEditContact
            // 
            this.btnViewEditContact.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnViewEditContact.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnViewEditContact.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btnViewEditContact.ForeColor = System.Drawing.Color.Black;
            this.btnViewEditContact.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnViewEditContact.Location = new System.Drawing.Point(610, 3);
            this.btnViewEditContact.Name = "btnViewEditContact";
            this.btnViewEditContact.Size = new System.Drawing.Size(100, 24);
            this.btnViewEditContact.TabIndex = 3;
            this.btnViewEditContact.Text = "View/Edit...";
            this.btnViewEditContact.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnViewEditContact.Click += new System.EventHandler(this.btnViewEditContact_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.AutoSize = false;
            this.btnRefresh.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnRefresh.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnRefresh.ForeColor = System.Drawing.Color.Black;
            this.btnRefresh.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.refresh;
            this.btnRefresh.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRefresh.Location = new System.Drawing.Point(798, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(28, 24);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.AutoSize = false;
            this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrint.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnPrint.ForeColor = System.Drawing.Color.Black;
            this.btnPrint.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.btnPrint.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Location = new System.Drawing.Point(836, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(34, 24);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "Print";
            this.btnPrint.PrintClick += new System.EventHandler(this.btnPrint_PrintClick);
            this.btnPrint.ExportCSVClick += new System.EventHandler(this.btnPrint_ExportCSVClick);
            // 
            // tlpBaseLayout
            // 
            this.tlpBaseLayout.ColumnCount = 1;
            this.tlpBaseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBaseLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBaseLayout.Location = new System.Drawing.Point(0, 0);
            this.tlpBaseLayout.Name = "tlpBaseLayout";
            this.tlpBaseLayout.Controls.Add(this.pnlFiltration, 0, 0);
            this.tlpBaseLayout.Controls.Add(this.lstRecords, 0, 1);
            this.tlpBaseLayout.RowCount = 2;
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBaseLayout.Size = new System.Drawing.Size(666, 510);
            this.tlpBaseLayout.TabIndex = 0;
            // 
            // lstRecords
            // 
            this.lstRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstRecords.Location = new System.Drawing.Point(0, 30);
            this.lstRecords.MultiSelect = false;
            this.lstRecords.AutoSizeRows = true;
            this.lstRecords.StandardTab = true;
            this.lstRecords.ThemeName = "GalsaNex_Theme";
            this.lstRecords.MasterTemplate.AutoExpandGroups = true;
            this.lstRecords.MasterTemplate.AllowAddNewRow = false;
            this.lstRecords.MasterTemplate.AllowDeleteRow = false;
            this.lstRecords.MasterTemplate.AllowCellContextMenu = false;
            this.lstRecords.MasterTemplate.AllowColumnChooser = false;
            this.lstRecords.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.lstRecords.MasterTemplate.AllowColumnReorder = false;
            this.lstRecords.MasterTemplate.AllowColumnResize = true;
            this.lstRecords.MasterTemplate.AllowDeleteRow = false;
            this.lstRecords.MasterTemplate.AllowDragToGroup = false;
            this.lstRecords.MasterTemplate.AllowEditRow = false;
            this.lstRecords.MasterTemplate.AllowRowResize = false;
            this.lstRecords.MasterTemplate.AutoGenerateColumns = false;
            this.lstRecords.TabIndex = 0;
            this.lstRecords.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.lstRecords.CurrentRowChanged += new Telerik.WinControls.UI.CurrentRowChangedEventHandler(this.onLstRecordsRowChanged);
            this.lstRecords.DataBindingComplete += new Telerik.WinControls.UI.GridViewBindingCompleteEventHandler(this.onLstRecordsDataBindingComplete);
            this.lstRecords.Name = "lstRecords";
            this.lstRecords.TableElement.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lstRecords.ShowGroupPanel = false;
            this.lstRecords.Size = new System.Drawing.Size(884, 421);
            this.lstRecords.TabIndex = 1;
            // 
            // ContactListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpBaseLayout);
            this.Name = "ContactsLibraryControl";
            ((System.ComponentModel.ISupportInitialize)(this.btnMergeContact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddContact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewEditContact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRecords.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchBox)).EndInit();
            this.pnlFiltration.ResumeLayout(false);
            this.pnlFiltration.PerformLayout();
            this.tlpBaseLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
