/*
 * A modal dialog for creating or editing one physician record. Callers open it through one of two
 * ShowDlg overloads: one splits a typed name into first and last parts and marks the record new,
 * the other loads an existing PhysicianInfo. Both copy the values into the edit boxes before the
 * dialog shows. Text changes in the name, NPI, phone, fax and email boxes decide whether Save is
 * enabled. Saving validates the boxes, asks before a name change on an existing record is applied
 * everywhere, sends the trimmed values to UpdatePhysicianInfoCommand, clears cached physician info
 * and replaces Info with the saved values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Commands;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using DortaRex.GalsaNex.Objects.Utils;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class PhysicianDialog : SkinnedFormBase
    {
        /// <summary>
        /// True when the dialog was opened from a bare name; on save, only a record that is not new
        /// asks to confirm a name change.
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// The record being edited. After a successful save this points to a new object holding the
        /// stored values and the Id returned by the update command, not to the object the caller
        /// passed in.
        /// </summary>
        private GetPhysicianInfoCommand.PhysicianInfo _info;

        private IContainer components;
        private TableLayoutPanel tlpBase;
        private Label lblFirstName;
        private Label lblLastName;
        private RadTextBox edtFirstName;
        private RadTextBox edtLastName;
        private Label lblNPI;
        private RadTextBox edtNPI;
        private RadMaskedEditBox edtPhoneNumber;
        private RadMaskedEditBox edtFaxNumber;
        private RadTextBox edtEmail;
        private Label lblPhoneNumber;
        private Label lblFaxNumber;
        private Label lblEmail;
        private FlowLayoutPanel flowLayoutPanel1;
        private RadButton btnCancel;
        private RadButton btnSave;
        private ErrorProvider errorProvider;
        private RadTextBox edtAddress;
        private RadTextBox edtCity;
        private RadTextBox edtDeaNumber;
        private Label lblDeanNumber;
        private Label lblCity;
        private Label lblAddress;
        private Panel pnlState;
        private RadTextBox edtState;
        private Label lblState;
        private Panel pnlZipCode;
        private RadTextBox edtZipCode;
        private Label lblZipCode;

        public PhysicianDialog()
        {
            InitializeComponent();

            string mask = Strings.Get("PhoneNumbersMask", "000-000-0000");

            Caption = Glossary.ApplyGlossary("$(Physician) Information");

            edtPhoneNumber.Mask = mask;
            edtFaxNumber.Mask = mask;

            // In UK mode the NPI row is hidden and the DEA label and box move into its place in
            // row 1. The box spans columns 1 to 3, so it fills the width NPI and its own cell
            // used.
            if (EnvironmentInfo.FeatureList.UKOperatingMode)
            {
                lblNPI.Visible = edtNPI.Visible = false;
                tlpBase.SetCellPosition(lblDeanNumber, new TableLayoutPanelCellPosition(0, 1));
                tlpBase.SetCellPosition(edtDeaNumber, new TableLayoutPanelCellPosition(1, 1));
                tlpBase.SetColumnSpan(edtDeaNumber, 3);
            }
        }

        /// <summary>
        /// Opens the dialog for a new record seeded only with the parsed name. The wait cursor
        /// covers only the setup, because ShowDialog blocks until the dialog closes.
        /// </summary>
        public DialogResult ShowDlg(Form parent, string name)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                _isNew = true;
                string first, last;

                ParseName(name, out first, out last);
                _info = new GetPhysicianInfoCommand.PhysicianInfo()
                    {
                        FirstName = first, LastName = last
                    };

                FillControls();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            return ShowDialog(parent);
        }

        /// <summary>
        /// Opens the dialog for an existing record. Its Id is carried into the update on save.
        /// </summary>
        public DialogResult ShowDlg(Form parent, GetPhysicianInfoCommand.PhysicianInfo info)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                _isNew = false;
                _info = info;

                FillControls();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            return ShowDialog(parent);
        }

        public GetPhysicianInfoCommand.PhysicianInfo Info
        {
            get { return _info; }
        }

        /// <summary>
        /// Must run after _info is assigned, because setting each Text raises edtAny_TextChanged,
        /// which reads Info.
        /// </summary>
        private void FillControls()
        {
            edtFirstName.Text = Info.FirstName;
            edtLastName.Text = Info.LastName;
            edtNPI.Text = Info.NPI;
            edtPhoneNumber.Text = Info.PhoneNumber;
            edtFaxNumber.Text = Info.FaxNumber;
            edtEmail.Text = Info.Email;
            edtDeaNumber.Text = Info.DeaNumber;
            edtAddress.Text = Info.Address1;
            edtCity.Text = Info.City;
            edtState.Text = Info.State;
            edtZipCode.Text = Info.ZipCode;
        }

        /// <summary>
        /// name must not be null, or Trim throws. "Smith, John" gives last "Smith" and first
        /// "John". "John Paul Smith" gives first "John Paul" and last "Smith". A single word
        /// "Smith" gives last "Smith" and an empty first name.
        /// </summary>
        private void ParseName(string name, out string firstName, out string lastName)
        {
            string input = name.Trim();

            int ind = input.IndexOf(',');
            if (ind == -1)
            {
                int lastInd = input.LastIndexOf(' ');
                if (lastInd == -1)
                {
                    lastName = input;
                    firstName = "";
                    return;
                }
                else
                {
                    firstName = input.Substring(0, lastInd);
                    firstName = firstName.Trim(new[] {' ', '\t', ';'});
                    lastName = input.Substring(lastInd + 1);
                    lastName = lastName.Trim(new[] {' ', '\t', ';'});
                    return;
                }
            }

            lastName = input.Substring(0, ind);
            // Only the first comma splits, so "Smith, John, Jr" gives last "Smith" and first
            // "John, Jr".
            lastName = lastName.Trim(new[] { ' ', ',', '\t', ';'});
            firstName = input.Substring(ind + 1);
            firstName = firstName.Trim(new[] { ' ', ',', '\t', ';' });
        }

        private void edtAny_TextChanged(object sender, EventArgs e)
        {
            // Returns while no record is loaded, since every comparison below reads a property of
            // Info.
            if (Info == null) return;

            btnSave.Enabled =
                edtFirstName.Text.CompareTo(Info.FirstName) != 0 ||
                edtLastName.Text.CompareTo(Info.LastName) != 0 ||
                edtNPI.Text.CompareTo(Info.NPI) != 0 ||
                edtPhoneNumber.Text.CompareTo(Info.PhoneNumber) != 0 ||
                edtFaxNumber.Text.CompareTo(Info.FaxNumber) != 0 ||
                edtEmail.Text.CompareTo(Info.Email) != 0 ||
                edtDeaNumber.Text.CompareTo(Info.DeaNumber) != 0 ||
                edtAddress.Text.CompareTo(Info.Address1) != 0 ||
                edtCity.Text.CompareTo(Info.City) != 0 ||
                edtState.Text.CompareTo(Info.State) != 0 ||
                edtZipCode.Text.CompareTo(Info.ZipCode) != 0;
        }

        /// <summary>
        /// Checks every rule instead of stopping at the first failure, so each bad box gets its own
        /// error marker. Clearing first removes markers from boxes the user has since corrected.
        /// Empty email, NPI, phone and fax are accepted.
        /// </summary>
        private bool ValidateData()
        {
            bool result = true;
            errorProvider.Clear();
            if (string.IsNullOrWhiteSpace(edtFirstName.Text))
            {
                result = false;

                errorProvider.SetError(edtFirstName, "Field First Name shouldn't be empty.");
            }

            if (string.IsNullOrWhiteSpace(edtLastName.Text))
            {
                result = false;

                errorProvider.SetError(edtLastName, "Field Last Name shouldn't be empty.");
            }

           if (!string.IsNullOrWhiteSpace(edtEmail.Text) && !DataValidators.BasicEMailsValidation(edtEmail.Text, DataValidators.EmailPattern))
            {
                result = false;
                errorProvider.SetError(edtEmail, "Field EMail requires a valid E-Mail address.");
            }

            if (!string.IsNullOrWhiteSpace(edtNPI.Text))
            {
                // After trimming, the text must be exactly ten digits. "123456789" (nine digits)
                // fails.
                if (!Regex.IsMatch(edtNPI.Text.Trim(), "^[0-9]{10}$"))
                {
                    result = false;
                    errorProvider.SetError(edtNPI, "NPI number is invalid. Valid NPI numbers have 10 digits.");
                }
            }

            // Removing the dashes, mask prompts and spaces turns an untouched mask "___-___-____"
            // into an empty string, so an unfilled box counts as no number rather than as an
            // invalid one.
            var phone = edtPhoneNumber.Text.Replace("-", "").Replace("_", "").Replace(" ", "");
            if (!string.IsNullOrWhiteSpace(phone))
            {
                // "201-345-678_" strips to "201345678", which has only nine digits and fails.
                if (!Regex.IsMatch(phone, "[0-9]{10}"))
                {
                    result = false;
                    errorProvider.SetError(edtPhoneNumber, "Phone number must include area code and contain only numbers (example: 2013456789 )");
                }
            }

            // The fax box follows the same rule and shows the same message as the phone box.
            phone = edtFaxNumber.Text.Replace("-", "").Replace("_", "").Replace(" ", "");
            if (!string.IsNullOrWhiteSpace(phone))
            {
                if (!Regex.IsMatch(phone, "[0-9]{10}"))
                {
                    result = false;
                    errorProvider.SetError(edtFaxNumber, "Phone number must include area code and contain only numbers (example: 2013456789 )");
                }
            }

            return result;
        }

        /// <summary>
        /// On a validation failure it returns without setting DialogResult, so the dialog stays
        /// open with the error markers shown. The finally block still restores the cursor.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                if (!ValidateData())
                {
                    return;
                }

                // Compares the raw box text with the loaded names, before trimming.
                bool isNameChanged =
                    edtFirstName.Text.CompareTo(Info.FirstName) != 0 ||
                    edtLastName.Text.CompareTo(Info.LastName) != 0;

                bool applyToHistory = false;

                // The object built here carries the edited values and the existing Id into the
                // update. Info keeps the loaded values until the update succeeds.
                GetPhysicianInfoCommand.PhysicianInfo oldValue = new GetPhysicianInfoCommand.PhysicianInfo();
                oldValue.Id = Info.Id;

                // Declining the prompt leaves the dialog open and sends nothing. Accepting sets
                // applyToHistory, which is passed to the update command.
                if (!_isNew && isNameChanged)
                {
                    if (MessageBoxYesNo.ShowMessageBox("Confirmation",
                            "$(Physician) name will be updated in all places where it is used",
                            this)
                        != DialogResult.Yes)
                    {
                        return;
                    }
                    applyToHistory = true;
                }

                oldValue.LastName = edtLastName.Text.Trim();
                oldValue.FirstName = edtFirstName.Text.Trim();
                oldValue.NPI = edtNPI.Text.Trim();
                // Dashes, spaces and mask placeholders are removed before storing, so "201-345-6789"
                // is saved as "2013456789".
                oldValue.PhoneNumber = edtPhoneNumber.Text.Trim().Replace("-", "").Replace("_", "").Replace(" ", "");
                oldValue.FaxNumber = edtFaxNumber.Text.Trim().Replace("-", "").Replace("_", "").Replace(" ", "");
                oldValue.Email = edtEmail.Text.Trim();
                oldValue.DeaNumber = edtDeaNumber.Text.Trim();
                oldValue.Address1 = edtAddress.Text.Trim();
                oldValue.City = edtCity.Text.Trim();
                oldValue.State = edtState.Text.Trim();
                oldValue.ZipCode = edtZipCode.Text.Trim();

                var orgId = EnvironmentInfo.CurrentOrganization.OrganizationGUID;

                // The return value of the update replaces the Id, so Info afterwards carries the
                // Id the command reports.
                oldValue.Id = UpdatePhysicianInfoCommand.UpdatePhysicianInfo(oldValue, applyToHistory, orgId);

                // Clears cached PhysicianInfo data after the write, so later lookups through the
                // cache do not reuse values from before the save.
                Util.DataCache.ClearType<GetPhysicianInfoCommand.PhysicianInfo>();
                _info = oldValue;
                // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
                DialogResult = DialogResult.OK;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shared by the phone and fax boxes. Replacing space and dash keystrokes with '\0' keeps
        /// them from being entered, so the mask alone places the separators.
        /// </summary>
        private void edtPhoneNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ' || e.KeyChar == '-')
            {
                e.KeyChar = '\0';
            }
        }

        /// <summary>
        /// The components container owns the error provider, which is created with it in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 5-column, 9-row grid with labels in columns 0 and 2, boxes in columns 1 and 3,
        /// and column 4 as a fixed 8-pixel margin. Row 3 is an 8-pixel spacer, and row 7 stretches
        /// to push the button row to the bottom. The constructor's UK layout relies on DEA sitting
        /// in row 1. The phone and fax masks set here are overwritten by the constructor. Cancel
        /// closes the dialog through its DialogResult, while Save has none and leaves closing to
        /// btnSave_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tlpBase = new TableLayoutPanel();
            this.edtAddress = new RadTextBox();
            this.edtCity = new RadTextBox();
            this.edtDeaNumber = new RadTextBox();
            this.lblFirstName = new Label();
            this.lblLastName = new Label();
            this.edtFirstName = new RadTextBox();
            this.edtLastName = new RadTextBox();
            this.lblNPI = new Label();
            this.edtNPI = new RadTextBox();
            this.edtPhoneNumber = new RadMaskedEditBox();
            this.edtFaxNumber = new RadMaskedEditBox();
            this.edtEmail = new RadTextBox();
            this.lblPhoneNumber = new Label();
            this.lblFaxNumber = new Label();
            this.lblEmail = new Label();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.btnCancel = new RadButton();
            this.btnSave = new RadButton();
            this.lblDeanNumber = new Label();
            this.lblCity = new Label();
            this.lblAddress = new Label();
            this.pnlState = new Panel();
            this.edtState = new RadTextBox();
            this.lblState = new Label();
            this.pnlZipCode = new Panel();
            this.edtZipCode = new RadTextBox();
            this.lblZipCode = new Label();
            this.errorProvider = new ErrorProvider(this.components);
            this.contentPanel.SuspendLayout();
            this.tlpBase.SuspendLayout();
            ((ISupportInitialize)(this.edtAddress)).BeginInit();
            ((ISupportInitialize)(this.edtCity)).BeginInit();
            ((ISupportInitialize)(this.edtDeaNumber)).BeginInit();
            ((ISupportInitialize)(this.edtFirstName)).BeginInit();
            ((ISupportInitialize)(this.edtLastName)).BeginInit();
            ((ISupportInitialize)(this.edtNPI)).BeginInit();
            ((ISupportInitialize)(this.edtPhoneNumber)).BeginInit();
            ((ISupportInitialize)(this.edtFaxNumber)).BeginInit();
            ((ISupportInitialize)(this.edtEmail)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.btnCancel)).BeginInit();
            ((ISupportInitialize)(this.btnSave)).BeginInit();
            this.pnlState.SuspendLayout();
            ((ISupportInitialize)(this.edtState)).BeginInit();
            this.pnlZipCode.SuspendLayout();
            ((ISupportInitialize)(this.edtZipCode)).BeginInit();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tlpBase);
            this.contentPanel.Padding = new Padding(8, 0, 0, 4);
            this.contentPanel.Size = new Size(530, 215);
            // 
            // tlpBase
            // 
            this.tlpBase.ColumnCount = 5;
            this.tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            this.tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8F));
            this.tlpBase.Controls.Add(this.edtAddress, 1, 5);
            this.tlpBase.Controls.Add(this.edtCity, 1, 6);
            this.tlpBase.Controls.Add(this.edtDeaNumber, 3, 1);
            this.tlpBase.Controls.Add(this.lblFirstName, 0, 0);
            this.tlpBase.Controls.Add(this.lblLastName, 2, 0);
            this.tlpBase.Controls.Add(this.edtFirstName, 1, 0);
            this.tlpBase.Controls.Add(this.edtLastName, 3, 0);
            this.tlpBase.Controls.Add(this.lblNPI, 0, 1);
            this.tlpBase.Controls.Add(this.edtNPI, 1, 1);
            this.tlpBase.Controls.Add(this.edtPhoneNumber, 1, 2);
            this.tlpBase.Controls.Add(this.edtFaxNumber, 3, 2);
            this.tlpBase.Controls.Add(this.edtEmail, 1, 4);
            this.tlpBase.Controls.Add(this.lblPhoneNumber, 0, 2);
            this.tlpBase.Controls.Add(this.lblFaxNumber, 2, 2);
            this.tlpBase.Controls.Add(this.lblEmail, 0, 4);
            this.tlpBase.Controls.Add(this.flowLayoutPanel1, 3, 8);
            this.tlpBase.Controls.Add(this.lblDeanNumber, 2, 1);
            this.tlpBase.Controls.Add(this.lblCity, 0, 6);
            this.tlpBase.Controls.Add(this.lblAddress, 0, 5);
            this.tlpBase.Controls.Add(this.pnlState, 2, 6);
            this.tlpBase.Controls.Add(this.pnlZipCode, 3, 6);
            this.tlpBase.Dock = DockStyle.Fill;
            this.tlpBase.Location = new Point(8, 0);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.Padding = new Padding(3, 3, 3, 0);
            this.tlpBase.RowCount = 9;
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tlpBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.Size = new Size(522, 211);
            this.tlpBase.TabIndex = 0;
            // 
            // edtAddress
            // 
            this.tlpBase.SetColumnSpan(this.edtAddress, 3);
            this.edtAddress.Dock = DockStyle.Fill;
            this.edtAddress.Location = new Point(91, 118);
            this.edtAddress.MaxLength = 100;
            this.edtAddress.Name = "edtAddress";
            this.edtAddress.Size = new Size(416, 20);
            this.edtAddress.TabIndex = 8;
            // 
            // edtCity
            // 
            this.edtCity.Dock = DockStyle.Fill;
            this.edtCity.Location = new Point(91, 144);
            this.edtCity.MaxLength = 50;
            this.edtCity.Name = "edtCity";
            this.edtCity.Size = new Size(165, 20);
            this.edtCity.TabIndex = 9;
            // 
            // edtDeaNumber
            // 
            this.edtDeaNumber.Dock = DockStyle.Fill;
            this.edtDeaNumber.Location = new Point(342, 32);
            this.edtDeaNumber.MaxLength = 20;
            this.edtDeaNumber.Name = "edtDeaNumber";
            this.edtDeaNumber.Size = new Size(165, 20);
            this.edtDeaNumber.TabIndex = 3;
            // 
            // lblFirstName
            // 
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.Dock = DockStyle.Fill;
            this.lblFirstName.Location = new Point(6, 6);
            this.lblFirstName.Margin = new Padding(3, 3, 3, 0);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new Size(79, 23);
            this.lblFirstName.TabIndex = 0;
            this.lblFirstName.Text = "First Name";
            this.lblFirstName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblLastName
            // 
            this.lblLastName.AutoSize = true;
            this.lblLastName.Dock = DockStyle.Fill;
            this.lblLastName.Location = new Point(262, 6);
            this.lblLastName.Margin = new Padding(3, 3, 3, 0);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new Size(74, 23);
            this.lblLastName.TabIndex = 1;
            this.lblLastName.Text = "Last Name";
            this.lblLastName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // edtFirstName
            // 
            this.edtFirstName.Dock = DockStyle.Fill;
            this.edtFirstName.Location = new Point(91, 6);
            this.edtFirstName.Name = "edtFirstName";
            this.edtFirstName.Size = new Size(165, 20);
            this.edtFirstName.TabIndex = 0;
            this.edtFirstName.TextChanged += new EventHandler(this.edtAny_TextChanged);
            // 
            // edtLastName
            // 
            this.edtLastName.Dock = DockStyle.Fill;
            this.edtLastName.Location = new Point(342, 6);
            this.edtLastName.Name = "edtLastName";
            this.edtLastName.Size = new Size(165, 20);
            this.edtLastName.TabIndex = 1;
            this.edtLastName.TextChanged += new EventHandler(this.edtAny_TextChanged);
            // 
            // lblNPI
            // 
            this.lblNPI.AutoSize = true;
            this.lblNPI.Dock = DockStyle.Fill;
            this.lblNPI.Location = new Point(6, 32);
            this.lblNPI.Margin = new Padding(3, 3, 3, 0);
            this.lblNPI.Name = "lblNPI";
            this.lblNPI.Size = new Size(79, 23);
            this.lblNPI.TabIndex = 4;
            this.lblNPI.Text = "NPI";
            this.lblNPI.TextAlign = ContentAlignment.MiddleRight;
            // 
            // edtNPI
            // 
            this.edtNPI.Dock = DockStyle.Fill;
            this.edtNPI.Location = new Point(91, 32);
            this.edtNPI.Name = "edtNPI";
            this.edtNPI.Size = new Size(165, 20);
            this.edtNPI.TabIndex = 2;
            this.edtNPI.TextChanged += new EventHandler(this.edtAny_TextChanged);
            // 
            // edtPhoneNumber
            // 
            this.edtPhoneNumber.Dock = DockStyle.Fill;
            this.edtPhoneNumber.Location = new Point(91, 58);
            this.edtPhoneNumber.Mask = "000-000-0000";
            this.edtPhoneNumber.MaskType = MaskType.Standard;
            this.edtPhoneNumber.Name = "edtPhoneNumber";
            this.edtPhoneNumber.Size = new Size(165, 20);
            this.edtPhoneNumber.TabIndex = 4;
            this.edtPhoneNumber.TabStop = false;
            this.edtPhoneNumber.Text = "___-___-____";
            this.edtPhoneNumber.KeyPress += new KeyPressEventHandler(this.edtPhoneNumber_KeyPress);
            this.edtPhoneNumber.TextChanged += new EventHandler(this.edtAny_TextChanged);
            // 
            // edtFaxNumber
            // 
            this.edtFaxNumber.Dock = DockStyle.Fill;
            this.edtFaxNumber.Location = new Point(342, 58);
            this.edtFaxNumber.Mask = "000-000-0000";
            this.edtFaxNumber.MaskType = MaskType.Standard;
            this.edtFaxNumber.Name = "edtFaxNumber";
            this.edtFaxNumber.Size = new Size(165, 20);
            this.edtFaxNumber.TabIndex = 5;
            this.edtFaxNumber.TabStop = false;
            this.edtFaxNumber.Text = "___-___-____";
            this.edtFaxNumber.KeyPress += new KeyPressEventHandler(this.edtPhoneNumber_KeyPress);
            this.edtFaxNumber.TextChanged += new EventHandler(this.edtAny_TextChanged);
            // 
            // edtEmail
            // 
            this.edtEmail.Dock = DockStyle.Fill;
            this.edtEmail.Location = new Point(91, 92);
            this.edtEmail.Name = "edtEmail";
            this.edtEmail.Size = new Size(165, 20);
            this.edtEmail.TabIndex = 6;
            this.edtEmail.TextChanged += new EventHandler(this.edtAny_TextChanged);
            // 
            // lblPhoneNumber
            // 
            this.lblPhoneNumber.AutoSize = true;
            this.lblPhoneNumber.Dock = DockStyle.Fill;
            this.lblPhoneNumber.Location = new Point(6, 58);
            this.lblPhoneNumber.Margin = new Padding(3, 3, 3, 0);
            this.lblPhoneNumber.Name = "lblPhoneNumber";
            this.lblPhoneNumber.Size = new Size(79, 23);
            this.lblPhoneNumber.TabIndex = 9;
            this.lblPhoneNumber.Text = "Phone Number";
            this.lblPhoneNumber.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblFaxNumber
            // 
            this.lblFaxNumber.AutoSize = true;
            this.lblFaxNumber.Dock = DockStyle.Fill;
            this.lblFaxNumber.Location = new Point(262, 58);
            this.lblFaxNumber.Margin = new Padding(3, 3, 3, 0);
            this.lblFaxNumber.Name = "lblFaxNumber";
            this.lblFaxNumber.Size = new Size(74, 23);
            this.lblFaxNumber.TabIndex = 10;
            this.lblFaxNumber.Text = "Fax Number";
            this.lblFaxNumber.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Dock = DockStyle.Fill;
            this.lblEmail.Location = new Point(6, 92);
            this.lblEmail.Margin = new Padding(3, 3, 3, 0);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new Size(79, 23);
            this.lblEmail.TabIndex = 11;
            this.lblEmail.Text = "Email";
            this.lblEmail.TextAlign = ContentAlignment.MiddleRight;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.btnSave);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new Point(339, 182);
            this.flowLayoutPanel1.Margin = new Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(171, 29);
            this.flowLayoutPanel1.TabIndex = 12;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(93, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Cancel";
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(12, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 20;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // lblDeanNumber
            // 
            this.lblDeanNumber.AutoSize = true;
            this.lblDeanNumber.Dock = DockStyle.Fill;
            this.lblDeanNumber.Location = new Point(262, 29);
            this.lblDeanNumber.Name = "lblDeanNumber";
            this.lblDeanNumber.Size = new Size(74, 26);
            this.lblDeanNumber.TabIndex = 13;
            this.lblDeanNumber.Text = "$(DEA) #";
            this.lblDeanNumber.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.Dock = DockStyle.Fill;
            this.lblCity.Location = new Point(6, 141);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new Size(79, 25);
            this.lblCity.TabIndex = 15;
            this.lblCity.Text = "City";
            this.lblCity.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Dock = DockStyle.Fill;
            this.lblAddress.Location = new Point(6, 115);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new Size(79, 26);
            this.lblAddress.TabIndex = 16;
            this.lblAddress.Text = "Address";
            this.lblAddress.TextAlign = ContentAlignment.MiddleRight;
            // 
            // pnlState
            // 
            this.pnlState.Controls.Add(this.edtState);
            this.pnlState.Controls.Add(this.lblState);
            this.pnlState.Dock = DockStyle.Fill;
            this.pnlState.Location = new Point(261, 143);
            this.pnlState.Margin = new Padding(2);
            this.pnlState.Name = "pnlState";
            this.pnlState.Padding = new Padding(0, 1, 0, 0);
            this.pnlState.Size = new Size(76, 21);
            this.pnlState.TabIndex = 10;
            // 
            // edtState
            // 
            this.edtState.Dock = DockStyle.Fill;
            this.edtState.Location = new Point(32, 1);
            this.edtState.MaxLength = 2;
            this.edtState.Name = "edtState";
            this.edtState.Size = new Size(44, 20);
            this.edtState.TabIndex = 10;
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Dock = DockStyle.Left;
            this.lblState.Location = new Point(0, 1);
            this.lblState.Name = "lblState";
            this.lblState.Padding = new Padding(0, 3, 0, 0);
            this.lblState.Size = new Size(32, 16);
            this.lblState.TabIndex = 19;
            this.lblState.Text = "$(State)";
            this.lblState.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlZipCode
            // 
            this.pnlZipCode.Controls.Add(this.edtZipCode);
            this.pnlZipCode.Controls.Add(this.lblZipCode);
            this.pnlZipCode.Dock = DockStyle.Fill;
            this.pnlZipCode.Location = new Point(341, 143);
            this.pnlZipCode.Margin = new Padding(2);
            this.pnlZipCode.Name = "pnlZipCode";
            this.pnlZipCode.Padding = new Padding(0, 1, 0, 0);
            this.pnlZipCode.Size = new Size(167, 21);
            this.pnlZipCode.TabIndex = 11;
            // 
            // edtZipCode
            // 
            this.edtZipCode.Dock = DockStyle.Fill;
            this.edtZipCode.Location = new Point(50, 1);
            this.edtZipCode.MaxLength = 10;
            this.edtZipCode.Name = "edtZipCode";
            this.edtZipCode.Size = new Size(117, 20);
            this.edtZipCode.TabIndex = 11;
            // 
            // lblZipCode
            // 
            this.lblZipCode.AutoSize = true;
            this.lblZipCode.Dock = DockStyle.Left;
            this.lblZipCode.Location = new Point(0, 1);
            this.lblZipCode.Name = "lblZipCode";
            this.lblZipCode.Padding = new Padding(0, 3, 0, 0);
            this.lblZipCode.Size = new Size(50, 16);
            this.lblZipCode.TabIndex = 18;
            this.lblZipCode.Text = "$(Zip Code)";
            this.lblZipCode.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // PhysicianDialog
            // 
            this.AllowResize = false;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Caption = "Physician Information";
            this.ClientSize = new Size(542, 271);
            this.Name = "PhysicianDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Physician Information";
            this.contentPanel.ResumeLayout(false);
            this.tlpBase.ResumeLayout(false);
            this.tlpBase.PerformLayout();
            ((ISupportInitialize)(this.edtAddress)).EndInit();
            ((ISupportInitialize)(this.edtCity)).EndInit();
            ((ISupportInitialize)(this.edtDeaNumber)).EndInit();
            ((ISupportInitialize)(this.edtFirstName)).EndInit();
            ((ISupportInitialize)(this.edtLastName)).EndInit();
            ((ISupportInitialize)(this.edtNPI)).EndInit();
            ((ISupportInitialize)(this.edtPhoneNumber)).EndInit();
            ((ISupportInitialize)(this.edtFaxNumber)).EndInit();
            ((ISupportInitialize)(this.edtEmail)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.btnCancel)).EndInit();
            ((ISupportInitialize)(this.btnSave)).EndInit();
            this.pnlState.ResumeLayout(false);
            this.pnlState.PerformLayout();
            ((ISupportInitialize)(this.edtState)).EndInit();
            this.pnlZipCode.ResumeLayout(false);
            this.pnlZipCode.PerformLayout();
            ((ISupportInitialize)(this.edtZipCode)).EndInit();
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
