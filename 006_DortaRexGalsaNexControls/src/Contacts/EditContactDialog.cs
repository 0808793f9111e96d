using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Simple.Contacts;
using DortaRex.GalsaNex.Objects.ReadOnly.Contacts;

namespace DortaRex.GalsaNex.Controls.Contacts
{
    /// <summary>
    /// The contact editor (EditContactFrm) in a dialog of its own: its Save closes the dialog with
    /// OK once the contact is stored (it keeps the dialog open while an entry is wrong), its Cancel
    /// closes it with Cancel.
    /// </summary>
    public class EditContactDialog : SkinnedFormBase
    {
        private EditContactFrm frmContact;

        public EditContactDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The contact as saved (or as shown, when nothing was saved).
        /// </summary>
        public ContactNS Contact
        {
            get { return frmContact.Contact; }
        }

        /// <summary>
        /// True when the shown contact was merged into another; Contact is then the merged one.
        /// </summary>
        public bool ContactWasMerged
        {
            get { return frmContact.ContactWasMerged; }
        }

        public DialogResult ShowDialogForViewEditCareProvider(Form parent, ContactNS contact, Guid? patientId = null,
            ContactInfoNS pcpContactInfo = null, bool readOnly = false)
        {
            Caption = "Care Provider Contact";
            frmContact.ShowFrameForViewEditCareProvider(contact, patientId, pcpContactInfo, this, true);
            frmContact.SetReadOnly(readOnly);
            return ShowDialog(parent);
        }

        public DialogResult ShowDialogForViewEditCompany(Form parent, ContactNS contact, bool readOnly = false)
        {
            Caption = "Company Contact";
            frmContact.ShowFrameForViewEditCompany(contact, this);
            frmContact.SetReadOnly(readOnly);
            return ShowDialog(parent);
        }

        public DialogResult ShowDialogForAddNewCareProvider(Form parent, Guid? patientId = null, ContactInfoNS pcpContactInfo = null)
        {
            Caption = "New Care Provider Contact";
            frmContact.ShowFrameForAddNewCareProvider(patientId, pcpContactInfo, this);
            return ShowDialog(parent);
        }

        public DialogResult ShowDialogForAddNewCompany(Form parent, Guid? patientId = null)
        {
            Caption = "New Company Contact";
            frmContact.ShowFrameForAddNewCompany(patientId, this);
            return ShowDialog(parent);
        }

        private void InitializeComponent()
        {
            this.frmContact = new DortaRex.GalsaNex.Controls.Simple.Contacts.EditContactFrm();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // frmContact
            // 
            this.frmContact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frmContact.Name = "frmContact";
            this.frmContact.TabIndex = 0;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.frmContact);
            // 
            // EditContactDialog
            // 
            this.Caption = "Contact";
            this.ClientSize = new System.Drawing.Size(640, 600);
            this.Name = "EditContactDialog";
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
