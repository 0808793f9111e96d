/*
 * Shows one contact's details in the top labels and lists its active possible duplicates in a
 * grid, where the user ticks the ones to merge. On load, PrepareSharedData first builds the
 * specialty and company lookups, UpdateCurrentContactInfo fills the labels from Contact using
 * them, and ReloadData fetches the duplicates on a background operation before binding them on the
 * UI thread. The grid's checkbox column writes each item's Selected flag, which SelectedContacts
 * then filters. Contact, with its Id, and IsConversion must be set before the control loads.
 */
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Controls.Util.TypeConverters;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly.Contacts;
using GalsaNex.CSMIntegration.Poviders.Contacts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Contacts
{
	/// <summary>
	/// Displays the current contact together with the list of its possible duplicates
	/// </summary>
	public partial class DuplicateContactsFrm : UserControl
	{
		/// <summary>
		/// Specialty lookup keyed by specialty Id, filled on each load and shared by the grid
		/// converter and the specialties label.
		/// </summary>
		IDictionary<Guid, Specialty> _specialties;
		IDictionary<Guid, ContactInfoNS> _companies;

		/// <summary>
		/// Active duplicates sorted by display name; assigned only inside ReloadData's UI-thread
		/// callback.
		/// </summary>
		IEnumerable<DuplicateContactNS> _contacts;

		/// <summary>
		/// Gets and sets current contact
		/// </summary>
		public ContactNS Contact
		{
			get; set;
		}

		/// <summary>
		/// Reads the checkbox directly; UpdateCurrentContactInfo shows it only for a non-shared
		/// contact in conversion mode.
		/// </summary>
		public bool NoMatchListed
		{
			get
			{
				return chkNoMatchListed.Checked;
			}
		}

		/// <summary>
		/// Checks if the duplicates will be displayed for conversiom or match check purposes
		/// </summary>
		public bool IsConversion { get; set; }

		/// <summary>
		/// Returns the list of selected contacts
		/// </summary>
		public IEnumerable<DuplicateContactNS> SelectedContacts
		{
			get
			{
				// Deferred query, so each enumeration reflects the check states at that moment.
				return _contacts.Where(x => x.Selected);
			}
		}

		public DuplicateContactsFrm()
		{
			InitializeComponent();
			// Runs after InitializeComponent because it adds columns to the grid that method
			// creates.
			InitListContactsControl();
		}

		/// <summary>
		/// Sets up the columns of the duplicate contacts list
		/// </summary>
		private void InitListContactsControl()
		{
			// Bound to Selected; OnValueChange commits a click at once, so the tick reaches the
			// item without leaving the cell.
			GridViewCheckBoxColumn checkBoxColumn = RadGridViewHelper.AddGridCheckBoxColumn(lstDuplicateContacts, "Selected", 30, false);
			checkBoxColumn.MinWidth = 30;
			checkBoxColumn.EditMode = EditMode.OnValueChange;

			GridViewTextBoxColumn lnColumn = RadGridViewHelper.AddGridTextColumn(lstDuplicateContacts, nameof(Contact.DisplayName), "Name", 120);
			lnColumn.MinWidth = 100;

			GridViewColumn typeColumn = RadGridViewHelper.AddGridTextColumn(lstDuplicateContacts, "ContactType", "Type", 120);
			typeColumn.MinWidth = 100;
			typeColumn.MaxWidth = 200;

			// "this" hands the whole DuplicateContactNS to the converter: unknown ids become empty
			// names, the rest are sorted and joined, e.g. Oncology and Cardiology give
			// "Cardiology, Oncology", and sorting uses this text.
			GridViewTextBoxColumn specColumn = RadGridViewHelper.AddGridTextColumn(lstDuplicateContacts, "this", "Specialties", 140);
			specColumn.MinWidth = 100;
			specColumn.DataTypeConverter = new GenericDataTypeConverter<DuplicateContactNS, string>((x) => {
				return string.Join(", ", x.Specialties.Select((specialty) => {
					return (_specialties.ContainsKey(specialty.SpecialtyId)) ? _specialties[specialty.SpecialtyId].Name : string.Empty;
				}).OrderBy((n) => n));
			});
			specColumn.UseDataTypeConverterWhenSorting = true;

			GridViewColumn npiColumn = RadGridViewHelper.AddGridTextColumn(lstDuplicateContacts, nameof(Contact.NPI), "NPI", 120);
			npiColumn.MinWidth = 100;
			npiColumn.MaxWidth = 200;

			GridViewColumn deaColumn = RadGridViewHelper.AddGridTextColumn(lstDuplicateContacts, nameof(Contact.DEA), "DEA", 120);
			deaColumn.MinWidth = 100;
			deaColumn.MaxWidth = 200;

			GridViewTextBoxColumn compColumn = RadGridViewHelper.AddGridTextColumn(lstDuplicateContacts, "this", "Primary Company", 140);
			compColumn.MinWidth = 200;
			// Empty text when the contact has no primary company id or the id is not in the
			// lookup.
			compColumn.DataTypeConverter = new GenericDataTypeConverter<DuplicateContactNS, string>((x) => {
				if (x.PrimaryContactId.HasValue)
				{
					if (!_companies.ContainsKey(x.PrimaryContactId.Value))
						return string.Empty;
					return _companies[x.PrimaryContactId.Value].DisplayName;
				}
				return string.Empty;
			});
			compColumn.UseDataTypeConverterWhenSorting = true;

			GridViewTextBoxColumn phoneColumn = RadGridViewHelper.AddGridTextColumn(lstDuplicateContacts, "this", "Phone", 120);
			phoneColumn.DataTypeConverter = new GenericDataTypeConverter<DuplicateContactNS, string>((x) => {
				// Prefers the phone whose Id equals PrimaryPhoneId, else the first phone; with no
				// phones, null is passed to PhoneNumber.
				return StringToPhoneConverter.PhoneNumber((x.Phones.Any((p) => p.Id == x.PrimaryPhoneId)) ? x.Phones.Where((p) => p.Id == x.PrimaryPhoneId).First().Phone : x.Phones.FirstOrDefault()?.Phone);
			});
			phoneColumn.MinWidth = 120;
			phoneColumn.MaxWidth = 120;
			phoneColumn.UseDataTypeConverterWhenSorting = true;


			GridViewColumn phoneAddressColumn = RadGridViewHelper.AddGridTextColumn(lstDuplicateContacts, nameof(Contact.FullAddress), "Address", 120);
			phoneAddressColumn.MinWidth = 100;

			GridViewColumn emailColumn = RadGridViewHelper.AddGridTextColumn(lstDuplicateContacts, "EmailAddress", "Email", 120);
			emailColumn.MinWidth = 80;

			// Initial sort is by the Name column, ascending.
			lstDuplicateContacts.MasterTemplate.SortDescriptors.Add(new SortDescriptor(lnColumn.Name, ListSortDirection.Ascending));

			lstDuplicateContacts.ViewCellFormatting += GridView_CellFormatting;
			lstDuplicateContacts.ToolTipTextNeeded += LstRecords_ToolTipTextNeeded;
		}

		private void LstRecords_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
		{
			// Moves the tooltip 10 pixels up from its default position.
			e.Offset = new Size(0, -10);
		}

		/// <summary>
		/// Header rows get at least 30 pixels of height and other cells at least 24; data cells
		/// show their full text as a tooltip.
		/// </summary>
		private void GridView_CellFormatting(object sender, CellFormattingEventArgs e)
		{
			if (e.CellElement is GridHeaderCellElement)
			{
				((GridViewTableHeaderRowInfo)e.CellElement.RowInfo).MinHeight = 30;
			}
			else
			{
				e.CellElement.MinSize = new Size(0, 24);
			}

			if (e.Row is GridViewDataRowInfo)
			{
				e.CellElement.ToolTipText = e.CellElement.Text;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Must precede UpdateCurrentContactInfo, whose specialty and company labels read these
			// dictionaries.
			PrepareSharedData();
			UpdateCurrentContactInfo();
		
			//and complete reloading contact data
			this.ReloadData(true);
		}

		private IEnumerable<DuplicateContactNS> GetContacts()
		{
			// Contact.Id.Value throws if Id is unset, so Contact must carry an Id before load.
			return ContactsProvider.GetDuplicateContacts(Contact.Id.Value);
		}

		private void PrepareSharedData()
		{
			// Null-conditional calls leave a dictionary null when the cache returns null; the
			// label code checks for that with ?. guards.
			_specialties = DataCache.GetSpecialties()?.ToDictionary((x) => x.Id, (x) => x);
			_companies = DataCache.GetOrganizationCompanies()?.ToDictionary(x => x.Id, x => x);
		}

		private void UpdateCurrentContactInfo()
		{
			txtDisplayName.Text = Contact?.DisplayName;
			txtContactType.Text = Contact?.ContactTypeName;
			// No specialties gives empty text; unknown ids yield empty names, sorted like the grid
			// column.
			txtSpecialties.Text = (Contact?.Specialties == null) ? string.Empty : string.Join(", ", 
				Contact?.Specialties?.Select(x => x.SpecialtyId)?.Select((id) => {
					return ((_specialties?.ContainsKey(id) ?? false) ? _specialties[id].Name : string.Empty);
				})?.OrderBy((n) => n));
			txtNPI.Text = Contact?.NPI;
			txtDEA.Text = Contact?.DEA;
			// Empty unless the contact has a primary company id found in the company lookup.
			txtCompany.Text = (Contact?.PrimaryContactId.HasValue ?? false) ? (_companies?.ContainsKey(Contact.PrimaryContactId.Value) ?? false) ? _companies[Contact.PrimaryContactId.Value].DisplayName : string.Empty : string.Empty;

			txtAddress.Text = Contact?.FullAddress;


			// First phone of each type; a missing type passes null to PhoneNumber.
			txtMobilePhone.Text = StringToPhoneConverter.PhoneNumber(Contact?.Phones?.FirstOrDefault((x) => (x.PhoneType == ContactPhoneType.Mobile))?.Phone);
			txtWorkPhone.Text = StringToPhoneConverter.PhoneNumber(Contact?.Phones?.FirstOrDefault((x) => (x.PhoneType == ContactPhoneType.Work))?.Phone);
			txtFax.Text = StringToPhoneConverter.PhoneNumber(Contact?.Phones?.FirstOrDefault((x) => (x.PhoneType == ContactPhoneType.Fax))?.Phone);

			txtEmail.Text = Contact?.Email?.EmailAddress;

			chkNoMatchListed.Visible = (Contact != null) && ((!Contact.IsShared) && IsConversion);
		}

		private void ReloadData(bool remoteFetch = true)
		{
			//fetch data if needed
			this.ExecuteLongOperation(() => {
				// The list is fetched and filtered once, off the UI thread.
				var contacts = GetContacts().Where(x => x.IsActive).OrderBy(x => x.DisplayName).ToList();
				// Grid binding must happen on the UI thread, so the binding is
				// marshalled back through Invoke.
				this.Invoke(new Action(() => {
					_contacts = contacts;
					// The grid gets its own list object; clearing CurrentRow leaves no row
					// highlighted after binding.
					lstDuplicateContacts.DataSource = _contacts.ToList();
					lstDuplicateContacts.CurrentRow = null;
				}));
			});
		}

		private void chkNoMatchListed_CheckStateChanged(object sender, EventArgs e)
		{
			// Fires on every check state change, checked or unchecked.
			NoMatchListedChanged?.Invoke(this, new EventArgs());
		}

		public event EventHandler NoMatchListedChanged;
	}
}
