/*
 * Callers open the dialog through one of the two ShowDialogFor methods. Each sets the caption and
 * calls ShowPicker, which loads the candidates once, fills the list and shows the dialog modally.
 * Typing in the search box filters that in-memory list again on each change. OK links every
 * checked contact through ContactsProvider before the dialog closes, so the links already exist
 * when the caller reads Contacts. Add New also returns OK, so callers tell it apart from a pick by
 * RequestAddNewContact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.ReadOnly.Contacts;
using GalsaNex.CSMIntegration.Poviders.Contacts;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Contacts
{
    /// <summary>
    /// Picks care providers (or companies) of the organization's contact library for a resident's
    /// care team: OK links the checked ones to the resident. "Add New" closes the dialog asking
    /// the caller to open the editor of a new contact instead.
    /// </summary>
    public class AddCareTeamDialog : SkinnedFormBase
    {
        /// <summary>
        /// Chooses which link call OK makes: company or care provider.
        /// </summary>
        private bool _companies;
        private Guid _patientId;
        /// <summary>
        /// The full candidate list before the search filter; FillList only reads it.
        /// </summary>
        private List<ContactInfoNS> _candidates = new List<ContactInfoNS>();

        private TextBox tbSearch;
        private CheckedListBox lstContacts;
        private RadButton btnAddNew;
        private RadButton btnOK;
        private RadButton btnCancel;

        public AddCareTeamDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The contacts linked to the resident by OK.
        /// </summary>
        public IEnumerable<ContactInfoNS> Contacts { get; private set; } = Enumerable.Empty<ContactInfoNS>();

        /// <summary>
        /// True when Add New closed the dialog; Contacts then stays empty although the result is
        /// OK.
        /// </summary>
        public bool RequestAddNewContact { get; private set; }

        public DialogResult ShowDialogForAddCareProvider(Form parent, Guid patientId, Guid organizationId,
            IEnumerable<Guid> excludedIds, bool addNewAllowed)
        {
            Caption = "Add Care Provider";
            return ShowPicker(parent, false, patientId, organizationId, DataCache.GetCareProviderCategoryId(), excludedIds, addNewAllowed);
        }

        public DialogResult ShowDialogForAddCompany(Form parent, Guid patientId, Guid organizationId,
            IEnumerable<Guid> excludedIds, bool addNewAllowed)
        {
            Caption = "Add Company";
            return ShowPicker(parent, true, patientId, organizationId, DataCache.GetCompanyCategoryId(), excludedIds, addNewAllowed);
        }

        /// <summary>
        /// Lists the organization's active contacts of the category that the resident does not
        /// have yet.
        /// </summary>
        private DialogResult ShowPicker(Form parent, bool companies, Guid patientId, Guid organizationId, Guid? categoryId,
            IEnumerable<Guid> excludedIds, bool addNewAllowed)
        {
            _companies = companies;
            _patientId = patientId;
            // A null exclusion list counts as none, and duplicate ids do no harm in the set.
            var excluded = new HashSet<Guid>(excludedIds ?? Enumerable.Empty<Guid>());
            _candidates = ContactInfoListNS.GetByOrganization(organizationId, categoryId, true)
                .Where(c => !excluded.Contains(c.Id))
                .OrderBy(c => c.DisplayName)
                .ToList();
            // When adding is not allowed, only picking from the library is offered.
            btnAddNew.Enabled = addNewAllowed;
            FillList();
            return ShowDialog(parent);
        }

        private void FillList()
        {
            var search = tbSearch.Text.Trim();
            // The match ignores case anywhere in the name, so "ann" finds "Joanne". A contact with
            // no name counts as an empty string and shows only while the search box is empty.
            var shown = _candidates.Where(c => search.Length == 0
                || (c.DisplayName ?? string.Empty).IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0);
            // Only contacts listed right now keep their check. One hidden by the search and shown
            // again comes back unchecked, and OK links only what is listed and checked.
            var checkedIds = new HashSet<Guid>(lstContacts.CheckedItems.Cast<ContactInfoNS>().Select(c => c.Id));
            lstContacts.BeginUpdate();
            lstContacts.Items.Clear();
            foreach (var contact in shown)
            {
                lstContacts.Items.Add(contact, checkedIds.Contains(contact.Id));
            }
            lstContacts.EndUpdate();
        }

        private void OnOKClick(object sender, EventArgs e)
        {
            // The checked items are copied first so the link calls work from a fixed list.
            var chosen = lstContacts.CheckedItems.Cast<ContactInfoNS>().ToList();
            foreach (var contact in chosen)
            {
                if (_companies)
                    ContactsProvider.LinkCompanyToResident(contact.Id, _patientId);
                else
                    ContactsProvider.LinkCareProviderToResident(contact.Id, _patientId);
            }
            Contacts = chosen;
            // Setting DialogResult closes the modal dialog, and the ShowDialog call in ShowPicker
            // returns OK.
            DialogResult = DialogResult.OK;
        }

        private void OnAddNewClick(object sender, EventArgs e)
        {
            // OK rather than Cancel, so the caller goes on to open the editor of a new contact.
            RequestAddNewContact = true;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.lstContacts = new System.Windows.Forms.CheckedListBox();
            this.btnAddNew = new Telerik.WinControls.UI.RadButton();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbSearch
            // 
            this.tbSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbSearch.Location = new System.Drawing.Point(8, 8);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(362, 20);
            this.tbSearch.TabIndex = 0;
            this.tbSearch.TextChanged += (s, e) => this.FillList();
            // 
            // lstContacts
            // 
            this.lstContacts.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lstContacts.CheckOnClick = true;
            this.lstContacts.DisplayMember = "DisplayName";
            this.lstContacts.Location = new System.Drawing.Point(8, 34);
            this.lstContacts.Name = "lstContacts";
            this.lstContacts.Size = new System.Drawing.Size(362, 290);
            this.lstContacts.TabIndex = 1;
            // 
            // btnAddNew
            // 
            this.btnAddNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnAddNew.Location = new System.Drawing.Point(8, 334);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new System.Drawing.Size(90, 28);
            this.btnAddNew.TabIndex = 2;
            this.btnAddNew.Text = "Add New...";
            this.btnAddNew.Click += new System.EventHandler(this.OnAddNewClick);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(214, 334);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.OnOKClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(295, 334);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Size = new System.Drawing.Size(378, 374);
            this.contentPanel.Controls.Add(this.tbSearch);
            this.contentPanel.Controls.Add(this.lstContacts);
            this.contentPanel.Controls.Add(this.btnAddNew);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // AddCareTeamDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Caption = "Add Care Team Member";
            this.ClientSize = new System.Drawing.Size(390, 420);
            this.Name = "AddCareTeamDialog";
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
