/*
 * Shows what will happen to a set of duplicate contacts before the user confirms: the details of
 * the contact to be created and a grid of residents linked to the duplicates. Callers pass the
 * contact and the duplicate ids to Show. Show builds the specialty and company lookups, fills the
 * read-only labels from the contact, then loads the residents into the grid. Grid columns, sorting
 * and cell formatting are set up once, in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CSM = GalsaNex.CSMIntegration.Poviders.Contacts;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Controls.Util.TypeConverters;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly.Contacts;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Contacts
{
    public partial class DuplicateContactsConfirmationFrm : UserControl
    {
        public DuplicateContactsConfirmationFrm()
        {
            InitializeComponent();
            // This must come after InitializeComponent, because it adds columns to
            // lstAffectedResidents, which InitializeComponent creates.
            InitListContactsControl();
        }

        public ContactNS Contact { get; set; }
        public IEnumerable<Guid> DuplicateContactIds { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// The order of these calls matters: PrepareSharedData fills _specialties and _companies,
        /// which UpdateCurrentContactInfo reads. With the lookups not yet built, specialty and
        /// company names come out empty. Each call to Show replaces all shown data.
        /// </summary>
        public void Show(ContactNS contact, IEnumerable<Guid> duplicateContactIds)
        {
            Contact = contact;
            DuplicateContactIds = duplicateContactIds;

            PrepareSharedData();
            UpdateCurrentContactInfo();
            LoadResidentInfo();
        }

        private void InitListContactsControl()
        {
            var colResident = lstAffectedResidents.AddGridTextColumn("Resident", "Resident", 120, ContentAlignment.MiddleLeft);
            colResident.MinWidth = 100;

            var colCart = lstAffectedResidents.AddGridTextColumn("Cart", "Cart", 120, ContentAlignment.MiddleLeft);
            colCart.MinWidth = 100;
            colCart.MaxWidth = 200;

            var colRelationship = lstAffectedResidents.AddGridTextColumn("RelationShip", "Relationship", 140, ContentAlignment.MiddleLeft);
            colRelationship.MinWidth = 100;

            // Residents are listed by name in ascending order.
            lstAffectedResidents.MasterTemplate.SortDescriptors.Add(new SortDescriptor(colResident.Name, ListSortDirection.Ascending));

            lstAffectedResidents.ViewCellFormatting += GridView_CellFormatting;
            lstAffectedResidents.ToolTipTextNeeded += LstRecords_ToolTipTextNeeded;
        }

        private void LstRecords_ToolTipTextNeeded(object sender, Telerik.WinControls.ToolTipTextNeededEventArgs e)
        {
            e.Offset = new Size(0, -10);
        }

        /// <summary>
        /// Header rows get a minimum height of 30 and other cells a minimum height of 24. Each data
        /// cell's tooltip copies its own text, so clipped values can be read on hover.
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

        private void PrepareSharedData()
        {
            // If a cache call returns null, the dictionary stays null and every lookup through it
            // yields an empty string. ToDictionary throws if two items share an Id.
            _specialties = DataCache.GetSpecialties()?.ToDictionary(x => x.Id, x => x);
            _companies = DataCache.GetOrganizationCompanies()?.ToDictionary(x => x.Id, x => x);
        }

        private IDictionary<Guid, Specialty> _specialties;
        private IDictionary<Guid, ContactInfoNS> _companies;

        /// <summary>
        /// The ?? binds tighter than ?:, so a null dictionary or an unknown id gives string.Empty
        /// rather than an exception.
        /// </summary>
        private string GetSpecialtyName(Guid id) => _specialties?.ContainsKey(id) ?? false ? _specialties[id].Name : string.Empty;

        private void UpdateCurrentContactInfo()
        {
            txtDisplayName.Text = Contact?.DisplayName;
            txtContactType.Text = Contact?.ContactTypeName;
            // Like the other fields, this line checks Contact for null before reading Specialties. Names are
            // sorted after lookup, so unknown ids become empty entries that sort first.
            txtSpecialties.Text = Contact?.Specialties == null ? string.Empty : string.Join(", ", Contact?.Specialties?.Select(x => x.SpecialtyId)?.Select(id => GetSpecialtyName(id))?.OrderBy(n => n));
            txtNPI.Text = Contact?.NPI;
            txtDEA.Text = Contact?.DEA;

            // The contact's company is resolved in steps: a null contact or no PrimaryContactId
            // gives empty; an id missing from _companies gives empty; otherwise the company's
            // DisplayName is shown.
            txtCompany.Text = Contact?.PrimaryContactId == null ? string.Empty : _companies?.ContainsKey(Contact.PrimaryContactId.Value) ?? false ? _companies[Contact.PrimaryContactId.Value].DisplayName : string.Empty; ;

            txtAddress.Text = Contact?.FullAddress;

            // Only the first phone of each type is shown; any others of that type are ignored.
            txtMobilePhone.Text = StringToPhoneConverter.PhoneNumber(Contact?.Phones?.FirstOrDefault(x => x.PhoneType == ContactPhoneType.Mobile)?.Phone);
            txtWorkPhone.Text = StringToPhoneConverter.PhoneNumber(Contact?.Phones?.FirstOrDefault(x => x.PhoneType == ContactPhoneType.Work)?.Phone);
            txtFax.Text = StringToPhoneConverter.PhoneNumber(Contact?.Phones?.FirstOrDefault(x => x.PhoneType == ContactPhoneType.Fax)?.Phone);

            txtEmail.Text = Contact?.Email?.EmailAddress;
        }

        #region Affected Residents Section methods

        private void LoadResidentInfo()
        {
            // The provider call and the grid binding both run inside Invoke, on the thread that
            // owns the control.
            this.ExecuteLongOperation(() =>
            {
                this.Invoke(new Action(() =>
                {
                    _residents = CSM.ContactsProvider.GetResidentsByContactIds(DuplicateContactIds).OrderBy(x => x.Resident);

                    lstAffectedResidents.DataSource = _residents.ToList();
                    lstAffectedResidents.CurrentRow = null; // clear selection by default
                }));
            });
        }

        /// <summary>
        /// This holds the OrderBy query, not a list. The grid binds to the separate list that
        /// ToList made from it.
        /// </summary>
        private IEnumerable<ResidentContactInfo> _residents;

        #endregion

    }
}
