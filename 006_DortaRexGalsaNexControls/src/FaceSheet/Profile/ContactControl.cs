/*
 * Shows and edits one PatientContact under a bold caption taken from the face sheet field's title.
 * Its ten text boxes are built in code by AddField into a four-column table, with label and box
 * pairs side by side. Initialize must run before UpdateContactData, since that method writes into
 * the contact Initialize was given. CheckDataCorrectness marks the name box through the error
 * provider when other boxes hold text but the name is blank.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using DortaRex.GalsaNex.Controls.FaceSheet.Classes;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Profile
{
    /// <summary>
    /// One personal contact field of a resident's face sheet: name, duties, three phones, address
    /// and notes. As for a provider, the name is required once anything else is entered.
    /// </summary>
    public class ContactControl : UserControl, IFaceSheetControl<PatientContact>
    {
        private FaceSheetField _field;
        private PatientContact _contact;

        private System.ComponentModel.IContainer components;
        private ErrorProvider errProvider;
        private TableLayoutPanel tlpFields;
        private Label lblCaption;
        private TextBox tbName;
        private TextBox tbDuties;
        private TextBox tbPhone1;
        private TextBox tbPhone2;
        private TextBox tbMobile;
        private TextBox tbAddress;
        private TextBox tbCity;
        private TextBox tbState;
        private TextBox tbZip;
        private TextBox tbNotes;

        /// <summary>
        /// Without a field the caption stays "Caption".
        /// </summary>
        public ContactControl()
        {
            InitializeComponent();
        }

        public ContactControl(FaceSheetField field) : this()
        {
            if (field == null) throw new ArgumentNullException("field");

            _field = field;
            lblCaption.Text = _field.Title;
        }

        public void Initialize(PatientContact contact)
        {
            if (contact == null) throw new ArgumentNullException("contact");

            _contact = contact;
            tbName.Text = _contact.Name;
            tbDuties.Text = _contact.Duties;
            tbPhone1.Text = _contact.PhoneNumber1;
            tbPhone2.Text = _contact.PhoneNumber2;
            tbMobile.Text = _contact.MobileNumber;
            tbAddress.Text = _contact.Address1;
            tbCity.Text = _contact.City;
            tbState.Text = _contact.State;
            tbZip.Text = _contact.Zip;
            tbNotes.Text = _contact.Notes;
        }

        public bool CheckDataCorrectness()
        {
            // Earlier marks are cleared first, so a corrected name no longer shows an error.
            errProvider.Clear();
            // An all-blank contact passes: IsEmpty counts the name box too, so only a partly
            // filled contact needs a name.
            if (!IsEmpty() && String.IsNullOrWhiteSpace(tbName.Text))
            {
                errProvider.SetError(tbName, "Field Name shouldn't be empty.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The type is set to Contact, the type ContactsControl loads.
        /// </summary>
        public void UpdateContactData()
        {
            _contact.ContactType = ContactType.Contact;
            _contact.Name = tbName.Text;
            _contact.Duties = tbDuties.Text;
            _contact.PhoneNumber1 = tbPhone1.Text;
            _contact.PhoneNumber2 = tbPhone2.Text;
            _contact.MobileNumber = tbMobile.Text;
            _contact.Address1 = tbAddress.Text;
            _contact.City = tbCity.Text;
            _contact.State = tbState.Text;
            _contact.Zip = tbZip.Text;
            _contact.Notes = tbNotes.Text;
        }

        public PatientContact Entity { get { return _contact; } }

        public bool IsOneControlAtRow
        {
            get { return true; }
        }

        public bool IsEmpty()
        {
            // Every text box in the table is checked, name included, and whitespace counts as
            // empty.
            return tlpFields.Controls.OfType<TextBox>().All(tb => String.IsNullOrWhiteSpace(tb.Text));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts a left-anchored label at (column, row) and a filling text box one column to its
        /// right, returning the box; maxLength caps what can be typed.
        /// </summary>
        private TextBox AddField(string label, int column, int row, int maxLength)
        {
            var textBox = new TextBox { MaxLength = maxLength, Dock = DockStyle.Fill };
            tlpFields.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, column, row);
            tlpFields.Controls.Add(textBox, column + 1, row);
            return textBox;
        }

        /// <summary>
        /// Rows 0 to 4 pair two fields each: name and duties, the two phones, mobile and address,
        /// city and state, zip and notes. The state and zip labels pass through the glossary.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblCaption = new System.Windows.Forms.Label();
            this.tlpFields = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.SuspendLayout();
            this.errProvider.ContainerControl = this;
            this.lblCaption.AutoSize = true;
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCaption.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Text = "Caption";
            this.tlpFields.AutoSize = true;
            this.tlpFields.ColumnCount = 4;
            // The captions take their width; the two columns of boxes share the rest.
            foreach (var percent in new[] { 0F, 50F, 0F, 50F })
                this.tlpFields.ColumnStyles.Add(percent == 0 ? new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize) : new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, percent));
            this.tlpFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpFields.Name = "tlpFields";
            this.tbName = AddField("Name:", 0, 0, 100);
            this.tbDuties = AddField("Duties:", 2, 0, 100);
            this.tbPhone1 = AddField("Phone:", 0, 1, 50);
            this.tbPhone2 = AddField("Other Phone:", 2, 1, 50);
            this.tbMobile = AddField("Mobile:", 0, 2, 50);
            this.tbAddress = AddField("Address:", 2, 2, 100);
            this.tbCity = AddField("City:", 0, 3, 50);
            this.tbState = AddField(Localization.Glossary.ApplyGlossary("$(State):"), 2, 3, 50);
            this.tbZip = AddField(Localization.Glossary.ApplyGlossary("$(Zip Code):"), 0, 4, 20);
            this.tbNotes = AddField("Notes:", 2, 4, 500);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tlpFields);
            this.Controls.Add(this.lblCaption);
            this.Name = "ContactControl";
            this.Size = new System.Drawing.Size(467, 150);
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
