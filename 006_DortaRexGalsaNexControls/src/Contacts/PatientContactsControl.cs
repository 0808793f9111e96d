/*
 * Shows a patient's contacts (personal, care provider and company) in a grouped grid and edits the
 * selected one in the embedded EditContactFrm. SetPatient stores the patient, rebuilds the duty
 * and specialty lookups from DataCache and calls ReloadData, which fetches the contacts, rebinds
 * the grid and reconciles the selected row with freshly fetched detail. Changing the current row
 * runs AskToSaveChanges and then opens the editor in a mode chosen by the contact's category. The
 * editor's save handlers patch the shared _contacts list and the tracked primary and PCP contacts
 * in place instead of reloading. The row-change handlers are attached only inside
 * SilentSelectRowByContactId, so grid selection drives the editor only after the first reload.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Util.TypeConverters;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly.Contacts;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using GalsaNex.Security;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Simple.Contacts;
using DortaRex.GalsaNex.Controls.Properties;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using GalsaNex.CSMIntegration.Poviders.Contacts;
using DortaRex.GalsaNex.Objects.Business.Enums;
using System.Security.Cryptography;
using System.Xml.Linq;
using DortaRex.GalsaNex.Controls.Util;
using Telerik.WinControls.Enumerations;
using System.Drawing;

namespace DortaRex.GalsaNex.Controls.Contacts
{
	public partial class PatientContactsControl : Base
	{
		#region Class Data

		/// <summary>
		/// Null until SetPatient runs. The two derived properties then fall back to Guid.Empty and
		/// an empty string, and Guid.Empty keeps Refresh and Add disabled in UpdateControlsState.
		/// </summary>
		private Patient _patient;
		private Guid _patientId { get => _patient?.GUID ?? Guid.Empty; }
		private string _patientName { get => _patient?.FullNameReverse ?? string.Empty; }

		/// <summary>
		/// Passed to the care team dialog when a company or care provider is added.
		/// </summary>
		private Guid _organizationId = Guid.Empty;

		/// <summary>
		/// Both lookups are keyed by Id and rebuilt on every SetPatient. The Type column converter
		/// reads them to turn duty and specialty ids into names.
		/// </summary>
		private IDictionary<Guid, ContactDuty> _duties;
		private IDictionary<Guid, Specialty> _specialties;
		/// <summary>
		/// Rebuilt on every ReloadData from the organization's companies, keyed by Id.
		/// </summary>
		private IDictionary<Guid, ContactInfoNS> _companies;

		/// <summary>
		/// Bound as the grid's data source. ReloadData replaces it, while the add, save and remove
		/// paths change it in place and then call RefreshRecords.
		/// </summary>
		private ObservableCollection<ContactInfoNS> _contacts;

		/// <summary>
		/// The personal contact flagged primary and the non-personal one flagged primary (shown as
		/// "PCP"). Both are set by ReloadData, kept current by ProcessIsPrimaryContact and
		/// RemoveContact, and handed to the editor frame.
		/// </summary>
		private ContactInfoNS _primaryContactInfo;
		private ContactInfoNS _pcpContactInfo;

		/// <summary>
		/// Read once in the constructor. _editAllowed gates the remove column, the Add button and
		/// the editor's read-only state, and _editSharedContactAllowed is required to edit shared
		/// contacts.
		/// </summary>
		private bool _editAllowed;
		private bool _editSharedContactAllowed;

		/// <summary>
		/// _removeContactColumn stays null when editing is not allowed, so every use of it goes
		/// through a null check.
		/// </summary>
		private GridViewTextBoxColumn _nameColumn;
		private GridViewTextBoxColumn _removeContactColumn;

		/// <summary>
		/// Columns kept hidden in the grid and shown only while ExportRecords runs.
		/// </summary>
		private List<GridViewTextBoxColumn> _reportColumns = new List<GridViewTextBoxColumn>();

		#endregion

		#region Class Properties

		/// <summary>
		/// When true, the next SetPatient resets the editor and reloads from the server even for
		/// the same patient, then clears the flag.
		/// </summary>
		public bool ForceReloadData { get; set; }

		#endregion

		#region Events

		/// <summary>
		/// Raised with the patient as sender when the non-personal primary contact changes or a
		/// primary care provider is unlinked.
		/// </summary>
		public event EventHandler PatientNeededReload;

		#endregion

		#region Constructor

		public PatientContactsControl() : base()
		{
			InitializeComponent();

			// In the designer nothing past InitializeComponent runs, so no security or grid setup
			// happens there.
			if (InDesignMode(this)) return;

			_editSharedContactAllowed = IsUserAllowed(SecurityRight.EditContact);
			_editAllowed = IsUserAllowed(SecurityRight.EditResidents);

			InitListRecordsControl(_editAllowed);
			UpdateControlsState();
		}

		/// <summary>
		/// Builds the grid columns by hand, since AutoGenerateColumns is off in the designer, and
		/// attaches the grid's painting, formatting and click handlers.
		/// </summary>
		private void InitListRecordsControl(bool editAllowed = false)
		{
			// Add Management Columns
			var groupColumn = lstRecords.AddGridTextColumn("GroupType", "Group", 120);
			// Binding to "this" makes the cell value the whole ContactInfoNS. The converter shows
			// DisplayName, and GridView_CellPaint reads the object to draw its badges.
			_nameColumn = lstRecords.AddGridTextColumn("this", "Name", 120);
			_nameColumn.MinWidth = 100;
			_nameColumn.DataTypeConverter = new Util.TypeConverters.GenericDataTypeConverter<ContactInfoNS, string>(x => x.DisplayName);
			_nameColumn.UseDataTypeConverterWhenSorting = true;

			// Status, Shared, Primary and Email start hidden and appear only in printed and
			// exported output.
			var statusColumn = lstRecords.AddGridTextColumn("this", "Status", 50);
			statusColumn.DataTypeConverter = new GenericDataTypeConverter<ContactInfoNS, string>(x => x.IsActive ? "Active" : "Inactive");
			statusColumn.UseDataTypeConverterWhenSorting = true;
			statusColumn.IsVisible = false;
			statusColumn.MinWidth = 50;
			statusColumn.MaxWidth = 50;
			_reportColumns.Add(statusColumn);

			var sharedColumn = lstRecords.AddGridTextColumn("this", "Shared", 50);
			sharedColumn.DataTypeConverter = new GenericDataTypeConverter<ContactInfoNS, string>(x => x.IsShared ? "Yes" : "No");
			sharedColumn.UseDataTypeConverterWhenSorting = true;
			sharedColumn.IsVisible = false;
			sharedColumn.MinWidth = 50;
			sharedColumn.MaxWidth = 50;
			_reportColumns.Add(sharedColumn);

			var primaryColumn = lstRecords.AddGridTextColumn("this", "Primary", 50);
			// A primary personal contact shows "Primary", a primary non-personal one shows "PCP",
			// and any other contact shows "No".
			primaryColumn.DataTypeConverter = new GenericDataTypeConverter<ContactInfoNS, string>(x => x.IsPrimary ? x.IsPersonal ? "Primary" : "PCP" : "No");
			primaryColumn.UseDataTypeConverterWhenSorting = true;
			primaryColumn.IsVisible = false;
			primaryColumn.MinWidth = 50;
			primaryColumn.MaxWidth = 50;
			_reportColumns.Add(primaryColumn);

			// Add Contact Display Columns
			var typeColumn = lstRecords.AddGridTextColumn("this", "Type", 120);
			typeColumn.MinWidth = 100;
			// Companies show their ContactType, other non-personal contacts show sorted specialty
			// names, and personal contacts show sorted duty names. Ids missing from the lookup
			// become empty names that sort first, so ids for "Nurse" and an unknown id give ",
			// Nurse".
			typeColumn.DataTypeConverter = new GenericDataTypeConverter<ContactInfoNS, string>(x => {
				if (!x.IsPersonal)
				{
					if (x.CategoryType == ContactCategoryType.Company)
						return x.ContactType;
					else
						return string.Join(", ", x.SpecialtyIds.Select(id => _specialties.ContainsKey(id) ? _specialties[id].Name : string.Empty).OrderBy(n => n));
				}
				else
					return string.Join(", ", x.DutyIds.Select(id => _duties.ContainsKey(id) ? _duties[id].Name : string.Empty).OrderBy(n => n));
			});
			typeColumn.UseDataTypeConverterWhenSorting = true;

			var relationshipColumn = lstRecords.AddGridTextColumn("Relationship", "Relationship", 80);
			relationshipColumn.MinWidth = 80;

			var phoneColumn = lstRecords.AddGridTextColumn("Phone", "Phone", 80);
			// The phone converter also drives sorting, so rows sort by the formatted text.
			phoneColumn.DataTypeConverter = new StringToPhoneConverter();
			phoneColumn.UseDataTypeConverterWhenSorting = true;
			phoneColumn.MinWidth = 80;

			var addressColumn = lstRecords.AddGridTextColumn("FullAddress", "Address", 120);
			addressColumn.MinWidth = 100;

			var emailColumn = lstRecords.AddGridTextColumn("EmailAddress", "Email", 120);
			emailColumn.IsVisible = false;
			emailColumn.MinWidth = 80;
			_reportColumns.Add(emailColumn);

			// The remove column has no text of its own. Its converter returns an empty string, and
			// GridView_CellPaint draws the icon instead.
			if (editAllowed)
			{
				// Add Remove contact column
				_removeContactColumn = lstRecords.AddGridTextColumn("this", string.Empty, 24);
				_removeContactColumn.DataTypeConverter = new GenericDataTypeConverter<ContactInfoNS, string>(x => string.Empty);
				_removeContactColumn.MinWidth = 24;
				_removeContactColumn.MaxWidth = 24;
			}

			// Rows are grouped by GroupType in descending order and sorted by name inside each
			// group. The designer's AutoExpandGroups keeps the groups open.
			lstRecords.MasterTemplate.GroupDescriptors.Add(new GroupDescriptor(new SortDescriptor[] { new SortDescriptor(groupColumn.Name, System.ComponentModel.ListSortDirection.Descending) }));
			lstRecords.AutoSizeRows = true;

			lstRecords.MasterTemplate.SortDescriptors.Add(new SortDescriptor(_nameColumn.Name, System.ComponentModel.ListSortDirection.Ascending));

			lstRecords.MouseMove += LstRecords_MouseMove;

			// Format "{1}" makes group headers show only the group value.
			lstRecords.GroupSummaryEvaluate += (s, e) => {
				e.FormatString = "{1}";
			};
			lstRecords.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
			lstRecords.EnableCustomDrawing = true;
			lstRecords.CellPaint += GridView_CellPaint;
			lstRecords.ViewCellFormatting += GridView_CellFormatting;
			lstRecords.CellClick += GridView_CellClick;
			// With cell selection, a click on the remove cell reaches GridView_CellClick and also
			// makes that row current.
			lstRecords.SelectionMode = GridViewSelectionMode.CellSelect;
		}

		/// <summary>
		/// Holds the cursor to restore and is non-null only while the pointer is over the remove
		/// column.
		/// </summary>
		private Cursor _originalCursor = null;
		/// <summary>
		/// Finds the data cell under the pointer, either the element hit or its nearest
		/// GridDataCellElement ancestor. It switches to a hand cursor on entering the remove column
		/// and restores the saved cursor on leaving it.
		/// </summary>
		private void LstRecords_MouseMove(object sender, MouseEventArgs e)
		{
			RadElement element = lstRecords.RootElement.ElementTree.GetElementAtPoint(e.Location);

			var hitInfo = element as GridDataCellElement;
			if (hitInfo == null && element != null)
				hitInfo = element.FindAncestor<GridDataCellElement>();

			var columnName = hitInfo?.ColumnInfo?.Name;

			if (_editAllowed)
				if (columnName == _removeContactColumn?.Name)
				{
					if (_originalCursor == null)
					{
						_originalCursor = lstRecords.Cursor;
						lstRecords.Cursor = Cursors.Hand;
					}
				}
				else
				{
					if (_originalCursor != null)
					{
						lstRecords.Cursor = _originalCursor;
						_originalCursor = null;
					}
				}
		}

		/// <summary>
		/// Header and filter rows have negative indexes and are ignored. Only a click in the remove
		/// column on a row bound to a ContactInfoNS starts removal.
		/// </summary>
		private void GridView_CellClick(object sender, GridViewCellEventArgs e)
		{
			if (e.Row == null) return;
			if (e.RowIndex < 0) return;

			if (_editAllowed)
				if (e.ColumnIndex == _removeContactColumn?.Index)
				{
					if (!(e.Row.DataBoundItem is ContactInfoNS contactInfo)) return;

					RemoveContactDialog(contactInfo);
				}
		}

		/// <summary>
		/// Header rows are kept at least 30 pixels high and data cells at least 24, which leaves
		/// room for the 18 pixel badges drawn in GridView_CellPaint.
		/// </summary>
		private void GridView_CellFormatting(object sender, CellFormattingEventArgs e)
		{
			if (e.CellElement is GridHeaderCellElement)
			{
				var headerCellElement = (GridViewTableHeaderRowInfo)e.CellElement.RowInfo;
				headerCellElement.MinHeight = 30;
				return;
			}

			e.CellElement.MinSize = new System.Drawing.Size(0, 24);

		}

		/// <summary>
		/// Badges are drawn right to left from the name cell's right edge, with incX holding the
		/// distance used so far. For a personal primary contact with a warning, the info icon goes
		/// at width-20 and the primary badge at width-84 (20+62+2). For an unshared, inactive
		/// company that is primary, the images go at width-16, width-56 and width-120.
		/// </summary>
		private void GridView_CellPaint(object sender, GridViewCellPaintEventArgs e)
		{
			// Only data rows carry a ContactInfoNS value, so group and header rows are skipped.
			if (e.Cell == null || !(e.Cell.RowInfo is GridViewDataRowInfo)) return;

			var columnName = e.Cell.ColumnInfo.Name;
			if (columnName == _nameColumn.Name)
			{
				var contactInfo = e.Cell.Value as ContactInfoNS;

				int incX = 0;
				if (!contactInfo.IsPersonal && !contactInfo.IsShared)
				{
					incX = 16;
					e.Graphics.DrawImage(Resources.unlink, e.Cell.ColumnInfo.Width - incX, 5, 14, 14);
				}

				if (contactInfo.IsPersonal && contactInfo.UnrecognizedInfoWarn)
				{
					incX = 20;
					e.Graphics.DrawImage(Resources.info_circle, e.Cell.ColumnInfo.Width - incX, 3, 18, 18);
				}

				if (contactInfo.IsPrimary)
				{
					var iImage = contactInfo.IsPersonal ? Resources.primary : Resources.pcp;
					var width = contactInfo.IsPersonal ? 62 : 38;
					incX = incX + width + 2;
					e.Graphics.DrawImage(iImage, e.Cell.ColumnInfo.Width - incX, 3, width, 18);
				}
				
				if(!contactInfo.IsPersonal && !contactInfo.IsActive)
				{
					int iWidth = 62;
					incX = incX + iWidth + 2;
					e.Graphics.DrawImage(Resources.inactive, e.Cell.ColumnInfo.Width - incX, 3, iWidth, 18);
				}
			}
			else if (_editAllowed)
			{
				if (columnName == _removeContactColumn?.Name)
				{
					// Draws the remove icon and sets its tooltip, because the cell itself has no
					// text.
					e.Graphics.DrawImage(Resources.clean, 4, 2, 15, 20);
					e.Cell.ToolTipText = "Remove Contact";
				}
			}

		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Offline state is one of the inputs UpdateControlsState uses to enable Refresh and Add,
		/// so the buttons are re-evaluated here.
		/// </summary>
		public override void SetOfflineState(bool offline)
		{
			base.SetOfflineState(offline);
			UpdateControlsState();
		}

		public void SetPatient(Guid organizationGuid, Patient patient)
		{
			// The editor is cleared before the new patient is stored, so a half-edited contact of
			// the previous patient is not left on screen.
			if (_patientId != patient?.GUID || ForceReloadData)
			{ // Patient changed
				ResetContactEditor(); // Reset editor when changing to another patient and/or a forced reload data
			}

			_patient = patient;
			_organizationId = organizationGuid;

			// The lookups are rebuilt before ReloadData, so the Type column converts ids with the
			// current duty and specialty lists.
			_duties = DataCache.GetContactDuties()?.ToDictionary(x => x.Id, x => x) ?? null;
			_specialties = DataCache.GetSpecialties()?.ToDictionary(x => x.Id, x => x) ?? null;

			// Without ForceReloadData the contacts come from DataCache as they are, and only a
			// forced reload invalidates the cache first.
			ReloadData(ForceReloadData);

			ForceReloadData = false;
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Cancel, which includes a failed save, stops the refresh. Yes, No and Ignore all go on to
		/// a full remote reload.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			if (AskToSaveChanges() == DialogResult.Cancel) return;

			ReloadData(true);
		}

		/// <summary>
		/// The print and CSV buttons both go through ExportRecords, so the hidden report columns
		/// are shown for the output.
		/// </summary>
		private void btnPrint_PrintClick(object sender, EventArgs e)
		{
			ExportRecords(new Action<RadGridView, string>((l, h) => RadGridViewHelper.PrintGrid(this.ParentForm, l, h, Util.ReportPrinter.TitleAlign.Center)));
		}

		private void btnPrint_ExportCSVClick(object sender, EventArgs e)
		{
			ExportRecords(RadGridViewHelper.ExportToCSV);
		}

		#endregion

		#region Data Handling Methods

		/// <summary>
		/// Drops DataCache's ContactInfoNS entries. It runs after each save, removal or merge, and
		/// before a remote fetch.
		/// </summary>
		private void InvalidateCache()
		{
			DataCache.ClearType<ContactInfoNS>(true);
		}

		/// <summary>
		/// With remoteFetch true the cache is cleared first, so the later DataCache read does not
		/// reuse earlier contact entries.
		/// </summary>
		private IEnumerable<ContactInfoNS> GetContacts(Guid patientId, bool remoteFetch)
		{
			if (remoteFetch)
				InvalidateCache();

			return DataCache.GetPatientContacts(patientId);
		}

		/// <summary>
		/// Returns null when there is no current row or the current row has no ContactInfoNS, for
		/// example a group row.
		/// </summary>
		private Guid? GetSelectedContactId() => (lstRecords.CurrentRow?.DataBoundItem as ContactInfoNS)?.Id;

		/// <summary>
		/// The work runs inside ExecuteLongOperation and is marshalled onto the UI thread with
		/// Invoke. The previous selection is restored, then checked against freshly fetched detail.
		/// </summary>
		private void ReloadData(bool remoteFetch = true)
		{
			this.ExecuteLongOperation(() => {
				// The sort key puts personal contacts first because "False" sorts before "True",
				// then orders by name. Personal "Ann" gives "False Ann" and company "Acme" gives
				// "True Acme".
				Invoke(new Action(() => {
					// Fetch Patient Organization Grid Data
					var data = GetContacts(_patientId, remoteFetch)?.OrderBy(x => $"{!x.IsPersonal} {x.DisplayName}")?.ToList();

					// Get all organization companies list
					_companies = DataCache.GetOrganizationCompanies().ToDictionary(x => x.Id, x => x);

					// Load contacts in the grid
					_contacts = new ObservableCollection<ContactInfoNS>(data);
					// The selected id is read before the data source is replaced, so the same
					// contact can be selected again in the new list.
					var selContactId = GetSelectedContactId();
					// Rebinding and reselecting silently avoids the save prompt and avoids
					// reopening the editor for the row that was already shown.
					SilentSelectRowByContactId(selContactId, _contacts); // Set grid items source

					// Recomputed from the new list, so removals and changes made elsewhere replace
					// the tracked primary and PCP contacts.
					_primaryContactInfo = data?.FirstOrDefault(p => p.IsPersonal && p.IsPrimary);
					_pcpContactInfo = data?.FirstOrDefault(p => !p.IsPersonal && p.IsPrimary);

					// Update Controls
					UpdateControlsState();

					// Check selected contact and if necessary, show the editor frame
					if (selContactId != null)
					{
						// Looks the contact up by Id, because the reloaded list holds new objects.
						var contact = _contacts?.FirstOrDefault(x => x.Id == selContactId.Value);
						if (contact == null) // Clear selection - list changed after reload, most likely was deleted
						{
							ResetContactEditor();
							return; //early exit
						}

						// Refetch current selected contact, so we have always updated contact info
						var contactNS = GetContact(contact);
						// The list can still hold a contact whose detail fetch returns nothing or
						// deleted. That row is removed locally and the editor is cleared.
						if (contactNS == null || contactNS.IsDeleted)
						{ // Current selected contact is null - was removed - remove from grid
							_contacts.Remove(contact);
							RefreshRecords();
							ResetContactEditor();
							return; // early exit
						}

						// Update list info with the new contact info
						UpdateContactInfo(contact, contactNS);
						// The frame is reinitialised only when its contact differs from the one
						// just fetched.
						if (frmContact.Contact != contactNS)
							frmContact.Reinit(contactNS);
					}
				}));
			});
		}
		#endregion

		#region Remove Contacts

		/// <summary>
		/// Personal and unshared contacts get a permanent-removal warning. Shared non-personal
		/// contacts are told they stay in the facility's Contact Library. Anything but OK aborts
		/// the removal.
		/// </summary>
		private void RemoveContactDialog(ContactInfoNS contactInfo)
		{
			string message = contactInfo.IsPersonal || !contactInfo.IsShared ? $"Are you sure you want to permanently remove '{contactInfo.DisplayName}' from resident's contact list?" :
							"Removing a contact will eliminate it from the resident's contact list, but not from the facility managed 'Contact Library'. " +
							Environment.NewLine +
							"Are you sure you want to proceed?";

			using (MessageBoxOKCancel dialog = new MessageBoxOKCancel()
			{
				StartPosition = FormStartPosition.CenterParent,
				Caption = "Remove Contact",
				Text = message,
				OKButtonLabel = "Yes, Delete",
				CancelButtonLabel = "Cancel",
				Size = new Size(450, 300)
			})
			{
				dialog.SetIcon(MessageBoxIcon.Exclamation);
				if (dialog.ShowDialog(this) != DialogResult.OK) return;
			}

			// After removal the editor is cleared and the cache dropped, so later reads of this
			// contact go back past DataCache.
			RemoveContact(contactInfo);
			ResetContactEditor();
			InvalidateCache();
			RefreshRecords();
		}

		/// <summary>
		/// Personal contacts are deleted, while companies and care providers are only unlinked from
		/// this patient. A tracked primary or PCP that matches the removed contact is cleared, and
		/// removing a primary care provider raises PatientNeededReload.
		/// </summary>
		private void RemoveContact(ContactInfoNS contactInfo)
		{
			if (contactInfo.CategoryType == ContactCategoryType.Personal)
			{
				ContactsProvider.DeleteContact(contactInfo.Id);
				_primaryContactInfo = _primaryContactInfo?.Id == contactInfo.Id ? null : _primaryContactInfo;
			}
			else if (contactInfo.CategoryType == ContactCategoryType.Company)
			{
				ContactsProvider.UnLinkCompanyFromResident(contactInfo.Id, _patientId);
			}
			else if (contactInfo.CategoryType == ContactCategoryType.CareProvider)
			{
				ContactsProvider.UnlinkCareProviderFromResident(contactInfo.Id, _patientId);
				_pcpContactInfo = _pcpContactInfo?.Id == contactInfo.Id ? null : _pcpContactInfo;
				if (contactInfo.IsPrimary)
					OnPatientNeededReload(); // Update Patient Screen
			}

			// Removes the item from the bound collection. The caller then refreshes the grid.
			_contacts.Remove(contactInfo);
		}

		/// <summary>
		/// Re-evaluates the template so converters, grouping and sorting reflect contacts changed
		/// in place.
		/// </summary>
		private void RefreshRecords()
		{
			lstRecords.MasterTemplate.Refresh();
		}
		#endregion

		#region Contact Frame Manipulation

		/// <summary>
		/// Disables and clears the editor, then clears the selection silently so the row-change
		/// handlers do not prompt or reopen the editor.
		/// </summary>
		private void ResetContactEditor()
		{
			frmContact.Enabled = false;
			frmContact.Reset();
			SilentClearSelection();
		}

		/// <summary>
		/// Picks the view/edit mode from the contact's category. Any other category leaves the
		/// editor as it is.
		/// </summary>
		private void ShowContactFrame(ContactInfoNS contactInfo)
		{
			if (contactInfo.CategoryType == ContactCategoryType.Personal)
				ShowContactFrame(ContactDialogMode.ViewEditPersonalContact, contactInfo);
			else if (contactInfo.CategoryType == ContactCategoryType.CareProvider)
				ShowContactFrame(ContactDialogMode.ViewEditCareProvider, contactInfo);
			else if (contactInfo.CategoryType == ContactCategoryType.Company)
				ShowContactFrame(ContactDialogMode.ViewEditCompany, contactInfo);
		}

		/// <summary>
		/// Opens the care team picker for a company or care provider and excludes the non-personal
		/// contacts already linked. Any result other than OK leaves everything unchanged. Picking
		/// contacts triggers a remote reload, and asking to create a new one opens the editor in
		/// the same add mode.
		/// </summary>
		private void ShowContactDialog(ContactDialogMode showDialogMode)
		{
			bool anyContactsSelected = false;
			bool requestAddNewContact = false;

			if (this.ExecuteLongOperation(() => {
				using (AddCareTeamDialog dialog = new AddCareTeamDialog())
				{
					var providedExcludedIds = _contacts.Where(x => !x.IsPersonal).Select(x => x.Id);
					if (showDialogMode == ContactDialogMode.AddCompany)
					{
						if (dialog.ShowDialogForAddCompany(this.ParentForm, _patientId, _organizationId, providedExcludedIds, _editSharedContactAllowed) != DialogResult.OK)
							return dialog.DialogResult; //Exit
					}
					else if (showDialogMode == ContactDialogMode.AddCareProvider)
					{
						if (dialog.ShowDialogForAddCareProvider(this.ParentForm, _patientId, _organizationId, providedExcludedIds, _editSharedContactAllowed) != DialogResult.OK)
							return dialog.DialogResult; //Exit
					}
					requestAddNewContact = dialog.RequestAddNewContact;
					anyContactsSelected = dialog.Contacts.Any();
				}
				return DialogResult.OK;
			}) != DialogResult.OK) return;

			if (anyContactsSelected)
				ReloadData(true);

			if(requestAddNewContact)
				ShowContactFrame(showDialogMode);
		}

		/// <summary>
		/// Clears and enables the editor, sets it up for the given mode and subscribes the save,
		/// cancel or merge handlers that keep _contacts and the primary tracking in step.
		/// </summary>
		private void ShowContactFrame(ContactDialogMode showDialogMode, ContactInfoNS contactInfo = null)
		{
			this.ExecuteLongOperation(() => {
				var frameContact = frmContact;

				// Clean contact fields
				frameContact.Reset();

				frameContact.Enabled = true;
				if (showDialogMode == ContactDialogMode.AddPersonalContact)
				{
					// The silent clear stops the grid from pointing at another contact while a new
					// one is being entered.
					SilentClearSelection();
					frameContact.ShowFrameForAddNewPersonalContact(_patientId, _primaryContactInfo);

					// The saved contact is wrapped as a new ContactInfoNS, any primary change is
					// applied, and the wrapper is appended and selected.
					frameContact.SaveClicked += (s,e) => {
						InvalidateCache();
						var newContact = new ContactInfoNS((s as EditContactFrm).Contact, ContactCategoryType.Personal);
						// Process new is primary
						_primaryContactInfo = ProcessIsPrimaryContact(_primaryContactInfo, newContact);

						_contacts.Add(newContact);
						// This selection is not silent. If the row is found, the row-change
						// handlers run and reopen the editor in view/edit mode for the new
						// contact.
						SelectRowByContactId(newContact.Id);

						RefreshRecords();
					};
					frameContact.CancelClicked += (s, e) => ResetContactEditor();
				}
				else if (showDialogMode == ContactDialogMode.ViewEditPersonalContact)
				{
					// The full contact is fetched first and copied into the grid item, so the row
					// and the editor show the same data.
					var contactNS = GetContact(contactInfo);
					UpdateContactInfo(contactInfo, contactNS);

					frameContact.ShowFrameForViewEditPersonalContact(contactNS, _patientId, _primaryContactInfo);
					frameContact.SetReadOnly(!_editAllowed);

					frameContact.SaveClicked += (s,e) => {
						InvalidateCache();
						var frmCnt = s as EditContactFrm;

						// The list item and the frame's contact are separate objects, so the item
						// is found by Id and updated with CopyFrom.
						var updatedContactInfo = _contacts.FirstOrDefault(x => x.Id == frmCnt.Contact.Id);
						if (updatedContactInfo != null)
						{
							updatedContactInfo.CopyFrom(frmCnt.Contact);
							// Process new is primary info
							_primaryContactInfo = ProcessIsPrimaryContact(_primaryContactInfo, updatedContactInfo);
						}

						RefreshRecords();
					};
				}
				else if (showDialogMode == ContactDialogMode.AddCareProvider)
				{
					SilentClearSelection();
					frameContact.ShowFrameForAddNewCareProvider(_patientId, _pcpContactInfo);
					// A new care provider can be edited only with the shared-contact right. The
					// primary flag follows _editAllowed, and the last argument is false because a
					// new contact is not yet primary.
					frameContact.SetReadOnly(!_editSharedContactAllowed, _editAllowed, false); // New contact, so shared and primary can be edited, when user has the right

					frameContact.SaveClicked += (s, e) => {
						InvalidateCache();
						var newContact = new ContactInfoNS((s as EditContactFrm).Contact, ContactCategoryType.CareProvider);
						// Process new is primary
						_pcpContactInfo = ProcessIsPrimaryContact(_pcpContactInfo, newContact);

						_contacts.Add(newContact);
						SelectRowByContactId(newContact.Id);

						RefreshRecords();
					};

					// On cancel, the frame can ask for the care provider picker to reopen, so the
					// user goes back to choosing an existing provider.
					frameContact.CancelClicked += (s, e) => {
						ResetContactEditor();
						if ((s as EditContactFrm).ShowCareProviderDialog)
							ShowContactDialog(ContactDialogMode.AddCareProvider);
					};
				}
				else if (showDialogMode == ContactDialogMode.ViewEditCareProvider)
				{
					var contactNS = GetContact(contactInfo);
					UpdateContactInfo(contactInfo, contactNS);

					frameContact.ShowFrameForViewEditCareProvider(contactNS, _patientId, _pcpContactInfo, null, true);
					// Shared providers need the EditContact right and unshared ones need
					// EditResidents. The current primary flag is passed through as well.
					frameContact.SetReadOnly(!(contactNS.IsShared ? _editSharedContactAllowed : _editAllowed), _editAllowed, contactNS.IsPrimary);

					frameContact.SaveClicked += (s, e) => {
						InvalidateCache();
						var frmCnt = s as EditContactFrm;

						var updatedContactInfo = _contacts.FirstOrDefault(x => x.Id == frmCnt.Contact.Id);
						if (updatedContactInfo != null)
						{
							updatedContactInfo.CopyFrom(frmCnt.Contact);
							// Process new is primary info
							_pcpContactInfo = ProcessIsPrimaryContact(_pcpContactInfo, updatedContactInfo);
						}

						RefreshRecords();
					};
					// A merge can replace or remove list entries, so the whole list is reloaded
					// from the server and the merged contact is selected.
					frameContact.ContactMerged += (s,e) => {
						InvalidateCache();
						var mergedContact = (s as EditContactFrm).Contact;
						ReloadData(true);
						SelectRowByContactId(mergedContact.Id);
					};
				}
				else if (showDialogMode == ContactDialogMode.ViewEditCompany)
				{
					var contactNS = GetContact(contactInfo);
					UpdateContactInfo(contactInfo, contactNS);

					frameContact.ShowFrameForViewEditCompany(contactNS);
					// The same rule as for care providers: shared companies need the
					// shared-contact right.
					frameContact.SetReadOnly(!(contactNS.IsShared ? _editSharedContactAllowed : _editAllowed));

					frameContact.SaveClicked += (s, e) => {
						InvalidateCache();
						var frmCnt = s as EditContactFrm;

						var updatedContactInfo = _contacts.FirstOrDefault(x => x.Id == frmCnt.Contact.Id);
						if (updatedContactInfo != null)
							updatedContactInfo.CopyFrom(frmCnt.Contact);

						RefreshRecords();
					};
				}
				else if (showDialogMode == ContactDialogMode.AddCompany)
				{
					SilentClearSelection();
					// A new company has no primary handling, so its save handler only adds and
					// selects the row.
					frameContact.ShowFrameForAddNewCompany(_patientId);
					frameContact.SetReadOnly(!_editSharedContactAllowed); // New contact, so shared field can be edited, if user has the right

					frameContact.SaveClicked += (s, e) => {
						InvalidateCache();
						var newContact = new ContactInfoNS((s as EditContactFrm).Contact, ContactCategoryType.Company);
						_contacts.Add(newContact);
						SelectRowByContactId(newContact.Id);

						RefreshRecords();
					};

					frameContact.CancelClicked += (s, e) => ResetContactEditor();
				}

				// Repaints the control after the editor has been set up.
				Refresh();
			});
		}

		/// <summary>
		/// Fetches the full contact for the item's category. Care provider and personal lookups are
		/// scoped to the current patient. A null item or any other category returns null.
		/// </summary>
		private ContactNS GetContact(ContactInfoNS contactInfo)
		{
			if (contactInfo == null) return null;

			if (contactInfo.CategoryType == ContactCategoryType.CareProvider)
				return ContactsProvider.GetCareProviderContact(contactInfo.Id, _patientId);
			else if (contactInfo.CategoryType == ContactCategoryType.Company)
				return ContactsProvider.GetCompanyContact(contactInfo.Id);
			else if (contactInfo.CategoryType == ContactCategoryType.Personal)
				return ContactsProvider.GetPersonalContact(contactInfo.Id, _patientId);

			return null;
		}

		/// <summary>
		/// Only the current row is invalidated, so callers pass the item of the selected row.
		/// </summary>
		private void UpdateContactInfo(ContactInfoNS info, ContactNS contact)
		{
			// Update contact in the list
			info.CopyFrom(contact);
			lstRecords.CurrentRow?.InvalidateRow();
		}

		#endregion

		#region Select Grid Row

		/// <summary>
		/// Sets CurrentRow to the first row bound to a contact with this id, or to none when the id
		/// is null or not found. If the row-change handlers are attached they fire.
		/// </summary>
		private void SelectRowByContactId(Guid? id)
		{
			bool SelectRowByContactId(GridViewRowInfo r)
			{
				var dataContact = r.DataBoundItem as ContactInfoNS;
				if (dataContact == null)
					return (id == null);
				return (dataContact.Id == id);
			}

			lstRecords.CurrentRow = id != null ? lstRecords.Rows.FirstOrDefault(SelectRowByContactId) : null;
			lstRecords.CurrentRow?.EnsureVisible();
		}

		private void SilentClearSelection() => SilentSelectRowByContactId(null);

		/// <summary>
		/// Detaches the row-change handlers, optionally rebinds the data source, selects, then
		/// attaches them again. Removing a handler that was never added does nothing, so the first
		/// call leaves each handler attached exactly once.
		/// </summary>
		private void SilentSelectRowByContactId(Guid? id, ObservableCollection<ContactInfoNS> dataSource = null)
		{
			lstRecords.CurrentRowChanging -= onLstRecordsRowChanging;
			lstRecords.CurrentRowChanged -= onLstRecordsRowChanged;
			if (dataSource != null)
				lstRecords.DataSource = dataSource;
			SelectRowByContactId(id);
			lstRecords.CurrentRowChanging += onLstRecordsRowChanging;
			lstRecords.CurrentRowChanged += onLstRecordsRowChanged;
		}

		#endregion

		#region Control States

		/// <summary>
		/// Refresh needs an online control and a patient, Print needs at least one row, and Add
		/// also needs the edit right. An empty list shows a message in the grid's table area.
		/// </summary>
		private void UpdateControlsState()
		{
			btnRefresh.Enabled = !_offline && _patientId != Guid.Empty;

			int recordsCount = _contacts?.Count() ?? 0;
			btnPrint.Enabled = recordsCount > 0;

			btnAddContact.Enabled = !_offline && _editAllowed && _patientId != Guid.Empty;

			lstRecords.TableElement.Text = recordsCount == 0 ? "No 'Personal' and 'Care provider' contacts available for this resident" : string.Empty;
		}

		#endregion

		#region Header

		/// <summary>
		/// The title goes on the first line and the patient's reversed full name on the second.
		/// </summary>
		private string GenerateHeader() => lblTitle.Text + "\n" + _patientName;

		#endregion

		#region Check for chenged contact

		/// <summary>
		/// Prompts only when the editor is enabled and has unsaved changes, and otherwise returns
		/// Ignore. Yes saves and returns Cancel if the save fails, No discards the edits, and
		/// Cancel is returned unchanged. Callers stop only on Cancel.
		/// </summary>
		public DialogResult AskToSaveChanges()
		{
			if (frmContact.Enabled && frmContact.HaveUnsavedChanges)
			{
				// A null or empty contact name is shown as "<Empty Name>".
				var contactName = (frmContact?.ContactName ?? string.Empty) == string.Empty ? "<Empty Name>" : frmContact?.ContactName;
				var message = $"You have unsaved changes for the following Contact:\r\n\r\n{contactName}\r\n\r\n Save them now?";
				var result = MessageBoxYesNoCancel.ShowMessageBox("Unsaved Changes", message, this.ParentForm);

				if (result == DialogResult.Yes)
				{
					if (!frmContact.Save())
					{
						return DialogResult.Cancel;
					}
				}
				else if (result == DialogResult.No)
					frmContact.Cancel();

				return result;
			}

			return DialogResult.Ignore;
		}

		/// <summary>
		/// Vetoing the change keeps the current row and the editor, so unsaved edits are not lost.
		/// </summary>
		private void onLstRecordsRowChanging(object sender, CurrentRowChangingEventArgs e)
		{
			if (AskToSaveChanges() == DialogResult.Cancel)
				e.Cancel = true;
		}

		/// <summary>
		/// A cleared selection or a non-data row resets the editor. Any other row opens the editor
		/// for its contact.
		/// </summary>
		private void onLstRecordsRowChanged(object sender, CurrentRowChangedEventArgs e)
		{
			var contactInfo = (e.CurrentRow as GridViewDataRowInfo)?.DataBoundItem as ContactInfoNS;
			if (contactInfo == null)
			{ // Clear selection
				ResetContactEditor();
				return;
			}

			ShowContactFrame(contactInfo);
		}

		#endregion

		#region Export List

		/// <summary>
		/// Waits for any pending save first. The hidden report columns are shown and the remove
		/// column hidden only for the export, and the finally block restores them even if the
		/// export throws.
		/// </summary>
		private void ExportRecords(Action<RadGridView, string> export)
		{
			if (AskToSaveChanges() == DialogResult.Cancel) return;
			var header = GenerateHeader();

			this.ExecuteLongOperation(() => {
				try
				{
					lstRecords.SuspendUpdate();

					_reportColumns?.ForEach(x => x.IsVisible = true);
					if(_removeContactColumn != null)
						_removeContactColumn.IsVisible = false;

					export(lstRecords, header);
				}
				finally
				{
					_reportColumns?.ForEach(x => x.IsVisible = false);
					if (_removeContactColumn != null)
						_removeContactColumn.IsVisible = true;

					lstRecords.ResumeUpdate();
				}
			});

		}

		#endregion

		#region PCP provider functionality

		/// <summary>
		/// Returns the contact to track as primary after the applicant has been saved. A new
		/// primary demotes the old one in memory, and removing the flag from the tracked contact
		/// returns null. Non-personal changes raise PatientNeededReload. For example, with PCP X
		/// tracked and Y saved as primary, X.IsPrimary becomes false, the event fires and Y is
		/// returned.
		/// </summary>
		private ContactInfoNS ProcessIsPrimaryContact(ContactInfoNS currPrimaryContact, ContactInfoNS applicant)
		{
			if (applicant.IsPrimary)
			{ // New contact / changed 
				if (applicant.Id != currPrimaryContact?.Id)
				{
					if(currPrimaryContact !=null) 
						currPrimaryContact.IsPrimary = false;
					if (!applicant.IsPersonal)
						OnPatientNeededReload();
				}
				return applicant;
			}
			else
			{
				if (applicant.Id == currPrimaryContact?.Id)
				{
					if (currPrimaryContact != null && !currPrimaryContact.IsPersonal)
						OnPatientNeededReload();
					return null;
				}
			}
			return currPrimaryContact;
		}

		#endregion

		#region Add Button

		/// <summary>
		/// The clicked menu item's Tag holds its ContactDialogMode, set in the designer. Personal
		/// contacts go straight to the editor, while companies and care providers go through the
		/// picker dialog first.
		/// </summary>
		private void miAddContact_Click(object sender, EventArgs e)
		{
			if (AskToSaveChanges() == DialogResult.Cancel) return;

			// The nullable cast yields null for a missing or non-matching Tag, and nothing is
			// opened.
			var showDialogMode = ((sender as RadMenuItem)?.Tag as ContactDialogMode?) ?? null;
			if (showDialogMode != null)
			{
				if (showDialogMode == ContactDialogMode.AddPersonalContact)
					ShowContactFrame(showDialogMode.Value);
				else
					ShowContactDialog(showDialogMode.Value);
			}
		}

		#endregion

		#region Events Invocation

		/// <summary>
		/// The patient, not this control, is passed as the sender.
		/// </summary>
		protected virtual void OnPatientNeededReload()
		{
			PatientNeededReload?.Invoke(_patient, new EventArgs());
		}

		#endregion
	}
}
