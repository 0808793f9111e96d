/*
 * Lists an organization's duplicate contact groups in a grid with a search box, refresh, print/CSV
 * export and merge actions. Init has to run before rows appear: it stores the center, snapshots
 * specialties and companies from DataCache into id dictionaries, reads the EditContact right and
 * adds the grid columns, whose converters and the search filter both read those dictionaries.
 * OnLoad then binds data through ReloadData(false), and the refresh button reloads with a server
 * fetch. A double-click or Merge opens the merge wizard; on OK the list is refetched, the merged
 * contact opens for editing and DuplicatesMerged is raised. UpdateControlsState runs after
 * binding, filtering and row changes to keep the buttons in step with the offline flag, the
 * current row and the visible row count.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using DortaRex.GalsaNex.Objects.ReadOnly.Contacts;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Controls.Util;
using System.Collections.ObjectModel;
using Telerik.WinControls.Data;
using GalsaNex.CSMIntegration.Poviders.Contacts;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Controls.Util.TypeConverters;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Simple.Contacts;
using DortaRex.GalsaNex.Core.CSLACore;

namespace DortaRex.GalsaNex.Controls.Contacts
{
    /// <summary>
    /// Duplicate Contact List Control
    /// </summary>
    public partial class DuplicateContactListControl : global::DortaRex.GalsaNex.Controls.BaseControls.Base
    {
        private AssistedLivingCenter _alc = null;
        /// <summary>
        /// Specialty lookup by id, built in Init; the Specialties column and the search filter turn
        /// each contact's specialty ids into names through it.
        /// </summary>
        private IDictionary<Guid, Specialty> _specialties = null;
        private Guid? _contactCategoryId = null;
        private ContactCategoryType _categoryType = ContactCategoryType.Unknown;
        /// <summary>
        /// The bound collection, replaced on every reload; its unfiltered count decides whether the
        /// empty-list message is shown.
        /// </summary>
        private ObservableCollection<DuplicateContactNS> _contacts = null;       
        /// <summary>
        /// Company lookup by id, built in Init; a contact's PrimaryContactId is resolved through it
        /// for the Company column and the search.
        /// </summary>
        private IDictionary<Guid, ContactInfoNS> _companies = null;
        /// <summary>
        /// Set from the EditContact right in Init; when false, the Merge button is hidden and
        /// ShowMergeContactsWizard returns without opening anything.
        /// </summary>
        private bool _editAllowed = false;
        /// <summary>
        /// Columns made visible only for the length of an export and hidden again afterwards.
        /// </summary>
        private List<GridViewTextBoxColumn> _reportColumns = new List<GridViewTextBoxColumn>();
        private GridViewTextBoxColumn _nameColumn;        
        /// <summary>
        /// When set, hidden during an export and shown again once it ends.
        /// </summary>
        private GridViewTextBoxColumn _removeContactColumn = null;
        /// <summary>
        /// A cursor waiting to be restored; the next mouse move over the grid puts it back and
        /// clears this field.
        /// </summary>
        private Cursor _originalCursor = null;
        /// <summary>
        /// Raised after a merge with the contact returned by the edit dialog.
        /// </summary>
        public event EventHandler<SavedEventArgs> DuplicatesMerged = null;

        public DuplicateContactListControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Inits list records control.
        /// </summary>
        private void InitListRecordsControl()
        {
            //Count
            GridViewColumn col = lstRecords.AddGridTextColumn("Count", "#", 20, ContentAlignment.MiddleLeft);
            
            col.MinWidth = 50;            

            //Name
            _nameColumn = lstRecords.AddGridTextColumn("this", "Name", 120, ContentAlignment.MiddleLeft);
            _nameColumn.MinWidth = 100;            
            // Columns bound to "this" receive the whole DuplicateContactNS, so the converter picks
            // the text; sorting through the converter makes the column sort by DisplayName rather
            // than by the object.
            _nameColumn.DataTypeConverter = new GenericDataTypeConverter<DuplicateContactNS, string>(x => x.DisplayName);
            _nameColumn.UseDataTypeConverterWhenSorting = true;

            //Type
            GridViewColumn typeColumn = lstRecords.AddGridTextColumn("ContactType", "Type", 120, ContentAlignment.MiddleLeft);
            typeColumn.MinWidth = 100;
            typeColumn.MaxWidth = 200;
            
            //Specialties
            var specialtiesColumn = lstRecords.AddGridTextColumn("this", "Specialties", 140, ContentAlignment.MiddleLeft);
            specialtiesColumn.MinWidth = 100;
            
            // Names are sorted and joined, so ids resolving to Podiatry and Cardiology show
            // "Cardiology, Podiatry"; an id missing from the lookup adds an empty name, which
            // sorts first and gives ", Cardiology".
            specialtiesColumn.DataTypeConverter = new GenericDataTypeConverter<DuplicateContactNS, string>(x => string.Join(", ", x.Specialties
                .Select(specialty => { return _specialties.ContainsKey(specialty.SpecialtyId) ? _specialties[specialty.SpecialtyId].Name : string.Empty; })
                .OrderBy(n => n))
            );
            specialtiesColumn.UseDataTypeConverterWhenSorting = true;

            //Company
            var companyColumn = lstRecords.AddGridTextColumn("this", "Company", 140, ContentAlignment.MiddleLeft);
            companyColumn.MinWidth = 100;
            // Empty when the contact has no PrimaryContactId or that id is not among the
            // organization's companies.
            companyColumn.DataTypeConverter = new GenericDataTypeConverter<DuplicateContactNS, string>(x =>
                x.PrimaryContactId.HasValue ? (_companies.ContainsKey(x.PrimaryContactId.Value) ? _companies[x.PrimaryContactId.Value].DisplayName : string.Empty) : string.Empty
            );
            companyColumn.UseDataTypeConverterWhenSorting = true;

            //Phone
            var phoneColumn = lstRecords.AddGridTextColumn("this", "Phone", 120, ContentAlignment.MiddleLeft);
            // Uses the phone whose Id equals PrimaryPhoneId, otherwise the first phone, otherwise
            // null, and formats the result; MinWidth and MaxWidth of 120 below fix the column
            // width.
            phoneColumn.DataTypeConverter = new GenericDataTypeConverter<DuplicateContactNS, string>(x =>
                StringToPhoneConverter.PhoneNumber(
                    (x.Phones.Any(p => p.Id == x.PrimaryPhoneId)) ? x.Phones.Where(p => p.Id == x.PrimaryPhoneId).First().Phone : x.Phones.FirstOrDefault()?.Phone
                )
            );
            phoneColumn.UseDataTypeConverterWhenSorting = true;
            phoneColumn.MinWidth = 120;
            phoneColumn.MaxWidth = 120;

            //Address
            var addressColumn = lstRecords.AddGridTextColumn("FullAddress", "Address", 120, ContentAlignment.MiddleLeft);
            addressColumn.MinWidth = 100;            
 

            lstRecords.AutoSizeRows = true;

            // Initial ascending sort on the Name column, which through its converter orders rows
            // by DisplayName.
            lstRecords.MasterTemplate.SortDescriptors.Add(new SortDescriptor(_nameColumn.Name, System.ComponentModel.ListSortDirection.Ascending));
            lstRecords.MouseMove += LstRecords_MouseMove;
            // Fill mode stretches the columns across the grid width, within each column's MinWidth
            // and MaxWidth.
            lstRecords.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            lstRecords.EnableCustomDrawing = true;

            lstRecords.ViewCellFormatting += GridView_CellFormatting;
            lstRecords.CellClick += GridView_CellClick;
            lstRecords.CellDoubleClick += LstRecords_CellDoubleClick;

            lstRecords.ToolTipTextNeeded += LstRecords_ToolTipTextNeeded;

            lstRecords.SelectionMode = GridViewSelectionMode.FullRowSelect;

            // Filtering must be on for the FilterPredicate set in FilterItems to apply; the filter
            // row stays hidden so only the search box drives it.
            lstRecords.EnableFiltering = true;
            lstRecords.ShowFilteringRow = false;
        }

        private void LstRecords_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            // Moves the tooltip 10 pixels up from its default place.
            e.Offset = new Size(0, -10);
        }

        /// <summary>
        /// Inits the control for the specified organization.
        /// </summary>
        public void Init(AssistedLivingCenter alc, string title)
        {
            _alc = alc;
            // The dictionaries are snapshots taken here; a refresh does not rebuild them, so cache
            // changes reach the columns only when Init runs again.
            _specialties = DataCache.GetSpecialties()?.ToDictionary(x => x.Id, x => x);
            _companies = DataCache.GetOrganizationCompanies()?.ToDictionary(x => x.Id, x => x);
            this.Title = title;

            _editAllowed = IsAllowed(global::GalsaNex.Security.SecurityRight.EditContact);
            btnMergeContact.Visible = _editAllowed;

            InitListRecordsControl();
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Passing false binds whatever DataCache holds without invalidating it first.
            this.ReloadData(false);
        }

        public string Title { get; set; }

        private void LstRecords_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            // A negative RowIndex means the click was not on a data row, so nothing opens.
            if (e.Row == null || e.RowIndex < 0)
            {
                return;
            }

            var contact = e.Row.DataBoundItem as DuplicateContactNS;
            if (contact == null)
            {
                return;
            }

            this.ShowMergeContactsWizard(contact);

        }

        private void LstRecords_MouseMove(object sender, MouseEventArgs e)
        {
            // Finds the data cell under the pointer, either the hit element itself or its nearest
            // data-cell ancestor.
            var element = lstRecords.RootElement.ElementTree.GetElementAtPoint(e.Location);

            var cell = (element is GridDataCellElement) ? (GridDataCellElement)element : (element != null) ? element.FindAncestor<GridDataCellElement>() : null;
            string columnName = (cell != null) ? cell.ColumnInfo?.Name : null;          

            if (_originalCursor != null)
            {
                lstRecords.Cursor = _originalCursor;
                _originalCursor = null;
            }
        }

        private void GridView_CellClick(object sender, GridViewCellEventArgs e)
        {
            if (e.Row == null)
            {
                return;
            }

            var index = e.RowIndex;
            if (index < 0)
            {
                return;
            }
        }

        private void btnMergeContact_Click(object sender, EventArgs e)
        {
            // The Merge button is only enabled while CurrentRow is not null, as set in
            // UpdateControlsState.
            var contact = lstRecords.CurrentRow.DataBoundItem as DuplicateContactNS;
            if (contact == null)
            {
                return;
            }

            this.ShowMergeContactsWizard(contact);
        }

        private void InvalidateCache()
        {
            // Clears cached DuplicateContactNS entries so the next GetDuplicateContactGroups call
            // fetches them again.
            DataCache.ClearType<DuplicateContactNS>(true);
        }

        private IEnumerable<DuplicateContactNS> GetContacts(bool remoteFetch = true)
        {
            if (remoteFetch) InvalidateCache();
            return DataCache.GetDuplicateContactGroups();            
        }

        private void GridView_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement is GridHeaderCellElement)
            {
                // Make the size of the header cell a bit bigger.
                ((GridViewTableHeaderRowInfo)e.CellElement.RowInfo).MinHeight = 30;
                return;
            }

            e.CellElement.MinSize = new Size(0, 24);
        }

        private void OnSearchUserBoxTextChanged(object sender, EventArgs e)
        {
            this.RefreshFilter();
        }
        private void RefreshFilter()
        {
            string filter = txtSearchBox.Text;
            this.FilterItems(filter);

        }
        private void FilterItems(string search)
        {
            try
            {

                lstRecords.BeginUpdate();
                // Clearing the current row keeps the selection off a row the new filter may hide,
                // and leaves Merge disabled until a row is picked again.
                lstRecords.CurrentRow = null;

                // The predicate captures this search string: rows without a DuplicateContactNS are
                // hidden and a blank search shows every row.
                lstRecords.MasterTemplate.FilterPredicate = row =>
                {
                    var contactInfo = row.DataBoundItem as DuplicateContactNS;
                    if (contactInfo == null) return false;
                    if (String.IsNullOrWhiteSpace(search)) return true;

                    var specialties = string.Join(", ", contactInfo.Specialties
                        .Select(specialty => _specialties.ContainsKey(specialty.SpecialtyId) ? _specialties[specialty.SpecialtyId].Name : string.Empty)
                        .OrderBy(n => n));

                    // Built the same way as the Phone column, so the search compares against the
                    // formatted text the user sees.
                    var phoneNumber = StringToPhoneConverter.PhoneNumber(
                        (contactInfo.Phones.Any(p => p.Id == contactInfo.PrimaryPhoneId)) ? contactInfo.Phones.Where(p => p.Id == contactInfo.PrimaryPhoneId).First().Phone : contactInfo.Phones.FirstOrDefault()?.Phone
                    );

                    var checkAttributes = new List<string>() { contactInfo.DisplayName, contactInfo.ContactType, contactInfo.FullAddress };
                    checkAttributes.Add(specialties);
                    checkAttributes.Add(phoneNumber);
                    if (contactInfo.PrimaryContactId.HasValue)
                    {
                        if (_companies.ContainsKey(contactInfo.PrimaryContactId.Value))
                        {
                            var company = _companies[contactInfo.PrimaryContactId.Value].DisplayName;
                            checkAttributes.Add(company);
                        }
                    }

                    // check to ensure none of the attributes are null, and get the first index of the string search, if none is found return -1
                    return checkAttributes.Any(x => (!String.IsNullOrWhiteSpace(x) && x.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0));
                };
            }
            finally
            {
                // Runs in finally so the grid resumes drawing even if setting the predicate fails,
                // and the buttons reflect the filtered row count.
                lstRecords.EndUpdate();
                UpdateControlsState();
            }
        }

        #region List Control Actions
        /// <summary>
        /// Reloads the data.
        /// </summary>
        /// <param name="remoteFetch">if set to <c>true</c> will fetch server data.</param>
        private void ReloadData(bool remoteFetch = true)
        {
            // Invoke marshals the fetch and the binding onto the UI thread, where the grid may be
            // touched.
            this.ExecuteLongOperation(() =>
            {
                this.Invoke((Action)(() =>
                {
                    var contacts = GetContacts(remoteFetch);
                    // Sorted by DisplayName before binding; _contacts keeps the unfiltered list so
                    // UpdateControlsState can tell "no duplicates" from "all rows filtered out".
                    lstRecords.DataSource = _contacts = new ObservableCollection<DuplicateContactNS>(contacts.OrderBy(x => x.DisplayName).ToList());
                    lstRecords.CurrentRow = null;

                    UpdateControlsState();
                }));
            });
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ReloadData();
        }
        private void onLstRecordsRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            UpdateControlsState();
        }

        private void onLstRecordsDataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {
            UpdateControlsState();
        }

        /// <summary>
        /// Updates the state of the controls.
        /// </summary>
        private void UpdateControlsState()
        {
            // Refresh and Merge need the server, so both are disabled while offline.
            btnRefresh.Enabled = !_offline;
            var itemCount = _contacts?.Count() ?? 0;
            // ChildRows holds the rows left after filtering, so Print and Merge depend on what is
            // actually visible.
            var childItemCount = lstRecords.ChildRows.Count;

            btnPrint.Enabled = childItemCount > 0;
            btnMergeContact.Enabled = lstRecords.CurrentRow != null && !_offline && childItemCount > 0;
            // The message appears only when the organization has no duplicate groups at all, not
            // when the search hides every row.
            lstRecords.TableElement.Text = itemCount == 0 ? "No duplicate contacts for this organization" : string.Empty;
        }


        private void btnPrint_PrintClick(object sender, EventArgs e)
        {
            // Prints with the parent form as owner and the generated header centered as the title.
            ExportRecords((l, h) => RadGridViewHelper.PrintGrid(this.ParentForm, l, h, Util.ReportPrinter.TitleAlign.Center));
        }

        private void btnPrint_ExportCSVClick(object sender, EventArgs e)
        {
            this.ExportRecords(RadGridViewHelper.ExportToCSV);
        }

        private void ExportRecords(Action<RadGridView, string> export)
        {
            // Built before the long operation starts so the export gets the title and center name
            // as they are now.
            var header = GenerateHeader();
            this.ExecuteLongOperation(() =>
            {
                try
                {
                    lstRecords.SuspendUpdate();
                    // Columns are swapped for the export and swapped back in finally, so the grid
                    // returns to its screen layout even if the export throws; SuspendUpdate holds
                    // redraws meanwhile.
                    _reportColumns?.ForEach(x => x.IsVisible = true);
                    if (_removeContactColumn != null) _removeContactColumn.IsVisible = false;
                    export(lstRecords, header);

                }
                finally
                {
                    _reportColumns?.ForEach(x => x.IsVisible = false);
                    if (_removeContactColumn != null) _removeContactColumn.IsVisible = true;
                    lstRecords.ResumeUpdate();
                }
            });
        }

        private string GenerateHeader()
        {
            // Two lines, e.g. Title "Duplicates" and center "North" give "Duplicates\nNorth"; _alc
            // comes from Init.
            return this.Title + "\n" + this._alc.Name;
        }
        #endregion

        #region Offline
        /// <summary>
        /// Sets the offline state.
        /// </summary>
        /// <param name="offline">if set to <c>true</c> [offline].</param>
        public override void SetOfflineState(bool offline)
        {
            base.SetOfflineState(offline);
            // Besides the base class handling, the whole control is disabled while offline.
            this.Enabled = !offline;
        }
        #endregion

        #region Actions
        private void ShowMergeContactsWizard(DuplicateContactNS contact)
        {
            // Without the edit right, a contact, or a contact Id, the call ends silently.
            if (!_editAllowed || contact == null || !contact.Id.HasValue) return;
            this.ExecuteLongOperation(() =>
            {
                using (var frm = new MergeContactsWizardDialog(contact, false))
                {
                    
                    frm.ShowDialog();

                    if (frm.DialogResult == DialogResult.OK)
                    {
                        // Only an OK result refetches from the server, so merged records leave the
                        // list before the merged contact opens for editing.
                        this.ReloadData(true);
                        this.ShowEditContactDialog(frm.NewContactId);
                    }
                }
            });
        }

        private void ShowEditContactDialog(Guid? newContactId)
        {
            if (newContactId != null)
            {
                // The merged contact is loaded by id and opened in the edit dialog; this is
                // reached only from the wizard, which requires _editAllowed, so the read-only flag
                // passed is false.
                var contact = this.ExecuteLongOperation(() =>
                {
                    using (var frm = new EditContactDialog())
                    {
                        var newlyMerged = ContactsProvider.GetCareProviderContact(newContactId.Value);

                        frm.ShowDialogForViewEditCareProvider(this.ParentForm, newlyMerged, null, null, !_editAllowed);
                        return frm.Contact;
                    }
                });

                // Passes on the contact the dialog returns; a null contact raises nothing.
                this.OnDuplicatesMerged(contact);
            }
        }

        private void OnDuplicatesMerged(ContactNS contact)
        {
            if (contact != null)
            {
                // No handlers attached means nothing is raised.
                this.DuplicatesMerged?.Invoke(this, new SavedEventArgs(contact));
            }
        }
        #endregion
    }
}
